using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Communication;

namespace GALRALIN
{
    /// <summary>
    /// The parameter lock of the connected device: which of the server IP, port and APN settings
    /// the device keeps as they are (the main window disables those fields on connect). Reads the
    /// locks with "?plockinfo" and sets them with "?plockset:IP,PORT,APN" (flags 0 or 1); the
    /// device answers both with "plockinfo: IP,PORT,APN".
    /// </summary>
    public class pLockForm : DialogBase
    {
        private readonly ICommunication port;
        private readonly CheckBox[] locks = new CheckBox[3];

        public pLockForm(ICommunication port, string culture, string imei)
            : base(culture, "ParameterLock", 300, 190)
        {
            this.port = port;
            add(new Label(), "IMEI", 10, 14, 80);
            add(new TextBox { ReadOnly = true, Text = imei }, null, 100, 11, 190);
            string[] keys = { "LockIP", "LockPort", "LockAPN" };
            for (int i = 0; i < locks.Length; i++)
                locks[i] = add(new CheckBox(), keys[i], 10, 44 + 26 * i, 280);
            addOKCancel(save);
            try
            {
                show(execute("?plockinfo"));
            }
            catch (Exception ex)
            {
                // Without the device's answer there is nothing to set: the dialog only tells why.
                foreach (CheckBox box in locks)
                    box.Enabled = false;
                ((Button)AcceptButton).Enabled = false;
                add(new Label { ForeColor = System.Drawing.Color.Red }, null, 10, 124, 280).Text = ex.Message;
            }
        }

        /// <summary>The device's "plockinfo" answer to a command; throws when it gives none.</summary>
        private string execute(string command)
        {
            if (port == null || !port.isOpen)
                throw new InvalidOperationException(T("NotConnected"));
            port.discardInBuffer();
            byte[] answer = port.executeCommand(command + "\r\n", new ParserTextLine(), 2000);
            Dictionary<string, string> dict = kvParser.parse(Encoding.ASCII.GetString(answer));
            string value;
            if (!dict.TryGetValue("plockinfo", out value) || value.Split(',').Length != locks.Length)
                throw new InvalidOperationException(T("NoAnswer"));
            return value;
        }

        private void show(string value)
        {
            string[] flags = value.Split(',');
            for (int i = 0; i < locks.Length; i++)
                locks[i].Checked = flags[i].Trim() == "1";
        }

        private void save()
        {
            string wanted = string.Join(",", Array.ConvertAll(locks, box => box.Checked ? "1" : "0"));
            string value = execute("?plockset:" + wanted);
            show(value);
            if (value.Replace(" ", "") != wanted)
                throw new InvalidOperationException(T("ParameterLockRefused"));
        }
    }
}
