using System;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using PelmeRa;


namespace GALRALIN
{
    public class GALRALINHelpers
    {
        public static byte[] GetFirmwareById()
        {
            System.IO.Stream FirmwareFileStream  = null;
            byte[] Firmware = null;

            try
            {
                // Get an Input Stream of the file containing Vector firmware from the embedded resources
                FirmwareFileStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("ReleasePack.fwp");

                // Create an array large enough to hold the file contents
                int         FirmwareLength  = (int)FirmwareFileStream.Length;
                // The array is sized from the stream length, which assumes the resource fits in an
                // int.
                Firmware                    = new byte[FirmwareLength];

                // Load the entire firmware file into memory
                FirmwareFileStream.Read(Firmware, 0, FirmwareLength);
            }
            finally
            {
                // Ensure that the firmware file gets closed properly
                if (FirmwareFileStream != null)
                {
                    FirmwareFileStream.Close();
                }
            }
            return Firmware;
        }

        /// <summary>
        /// fwId is cast to HW and used as a key into Form1.firmwareNames, so it must match a
        /// defined entry there.
        /// </summary>
        public static byte[] GetFirmwareById(uint fwId)
        {
            System.IO.Stream FirmwareFileStream  = null;
            byte[] Firmware = null;
            try
            {
                // Get an Input Stream of the file containing Vector firmware from the embedded resources
                FirmwareFileStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(Form1.firmwareNames[(HW)fwId]);

                // Create an array large enough to hold the file contents
                int FirmwareLength = (int)FirmwareFileStream.Length;
                Firmware = new byte[FirmwareLength];

                // Load the entire firmware file into memory
                FirmwareFileStream.Read(Firmware, 0, FirmwareLength);
            }
            finally
            {
                // Ensure that the firmware file gets closed properly
                if (FirmwareFileStream != null)
                {
                    FirmwareFileStream.Close();
                }
            }
            return Firmware;
        }
        /// <summary>
        /// The result is returned as Object, so callers must cast it back to LCV.
        /// </summary>
        public static Object GetLCVSelectModels(HardwareVersion hwVer, LCVInterface iface1, LCVInterface iface2)
        {
            // Set up a new little object that will give us the list of IOs
            LCV lcv = new LCV();
            
            // Set up the LCV
            lcv.HardwareVersion = hwVer;
            // The first interface always goes to the internal CAN port and the second to the
            // external one, so swapping the arguments swaps the ports.
            lcv.SetCANInterface(CanPort.INTERNAL, iface1);
            lcv.SetCANInterface(CanPort.EXERNAL, iface2);
            return lcv;

        }

        public static Object GetLCVIOs(String subgroup, HardwareVersion hwVer, LCVInterface iface1, LCVInterface iface2, String cfgPath)
        {
            // Set up a new little object that will give us the list of IOs
            LCV lcv = new LCV();
            int i, j, count;

            // Set up the LCV
            lcv.HardwareVersion = hwVer;
            lcv.SetCANInterface(CanPort.INTERNAL, iface1);
            lcv.SetCANInterface(CanPort.EXERNAL, iface2);

            List<string> models = new List<string>();
            models.Add("LCV5-LTM-GL-BT");
            // The Form1 is built only so that its assembly can back the resource manager that
            // IO_id uses to look up names. It starts on its first device type: the names are
            // those of hwVer's.
            HW device = hwVer.DeviceType;
            Form1 form = new Form1(true, "", models, null);
            HardwareVersion.Current.DeviceType = device;
            IO_id.RM = new System.Resources.ResourceManager("GALRALIN.Messages", form.GetType().Assembly);
            IO_id.UpdateLCVMap();
            // With the LCVSelected set to "", populate the availableNames array with
            // only standard VAN IOs.
            IO_id.LCVSelected = "";
            String[] allVANNames = IO_id.GetAvailableIONames();

            // Now that the LCVSelected is set, the availableIONames array would get
            // populated with standard VAN IOs + LCVs IOs specific to the LCV
            IO_id.LCVSelected = subgroup;
                      
            // Get the updated names array.
            String[] availableNames = IO_id.GetAvailableIONames();

            // Subtract all the true VAN IOs from the names array.  What is left is the
            // the LCV-specific IO names.
            String[] onlyIONames = new String[500];
            count = 0;
            for (i = 0; i < availableNames.Length; i++)
            {
                for (j = 0; j < allVANNames.Length; j++)
                {
                    if (allVANNames[j] == availableNames[i])
                    {
                        //We found one of the VAN IO names in the complete names list, skip it.
                        break;
                    }
                }
                // j reaches allVANNames.Length only when the inner loop ran to the end without a
                // break, so the name was not found among the standard VAN names.
                if (j == allVANNames.Length)
                {
                    //The current name from the first list is *NOT* part of the list of VAN names
                    onlyIONames[count] = availableNames[i];
                    count++;
                }

            }

            // An XmlException from building the dictionary is swallowed, so the name lists are
            // still returned when that XML cannot be parsed.
            try
            {
                IO_id.GetAvailableIONamesDictionary();
            }
            catch (XmlException) {
            }

            IO_id.getLCVIOList();
            IO_id.getLCVOnlyIOList();

            return onlyIONames;

        }
    }
}
