/*
 * Holds one manifest firmware entry (archive paths, device, type, cpu2, version) plus its bin and
 * dat bytes, which are set from outside but read only through getBinBytes and getDatBytes.
 */
using System;
using System.Security;
using System.Security.Cryptography;

namespace FWPProcessor
{
    enum HField { FW_TYPE = 0x1, FW_LENGTH, FW_CRC, FW_VER }
 
    enum FwType { FM = 0x1, BLE_APP, BLE_BL, BLE_SD, BLE_PROV }

    class FWData
    {
        public string bin { get; set; }
        public string dat { get; set; }

        public byte[] datBytes { private get; set; }
        public byte[] binBytes { private get; set; }

        public string device { get; set; }
        public string type { get; set; }
        public string cpu2 { get; set; }
        public string version { get; set; }

        ushort crc { get; set; }
        uint length { get; set; }
        FwType fwType { get; set; }

        public FWData()
        {
        }

        /// <summary>
        /// Appends one field as a tag byte, with the field ID in the high four bits and the data
        /// length in the low bits, followed by the data. Example: FW_CRC (3) with 2 bytes gives tag
        /// 0x32. Byte 1 is then set to the new total length, so header must already hold at least
        /// two bytes.
        /// </summary>
        private byte[] AddHeaderField(byte[] header, HField field, byte[] data)
        {
            int offset = header.Length;
            int newLength = data.Length + 1; //header byte [fieldID][fieldLength]

            Array.Resize<byte>(ref header, offset + newLength);
            byte fieldID = (byte)field;
            UInt32 fieldLength = (byte)data.Length;

            UInt32 fieldHeader = (((UInt32)fieldID) << 4) | fieldLength;

            header[offset] = (byte)fieldHeader;
            System.Array.Copy(data, 0, header, offset + 1, data.Length);

            header[1] = (byte)header.Length;

            return header;
        }

        public byte[] getBinBytes()
        {
            return binBytes;
        }

        public byte[] getDatBytes()
        {
            return datBytes;
        }
    }
}
