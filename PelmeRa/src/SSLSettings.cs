/*
 * Shows, uploads and removes the certificate and key files stored on a connected device over an
 * ICommunication port, and hands the OCSP and hostname-validation checkbox states back to the
 * caller. Status and remove commands run on one BackgroundWorker and file uploads on another. Each
 * button handler starts a worker and then sits in the shared action dialog's ShowDialog until a
 * completion handler hides it. A successful upload or remove chains into a fresh checksum query,
 * so the rows refresh after every change. Any failure sends ssl_cancel, reports the error unless
 * the user cancelled, and resets every row to Unknown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using Communication;
using FMConfiguration;

namespace PelmeRa
{
    /// <summary>
    /// The public properties read and write the checkboxes directly, so the caller can set them
    /// before showing the form and read them back after it closes.
    /// </summary>
    public class SSLSettings : Form
    {
        /// <summary>
        /// One instance serves every operation. Its Text and Message are overwritten before each
        /// ShowDialog, and loadStatus and the completion handlers read its IsCancelled flag to skip
        /// follow-ups and error boxes.
        /// </summary>
        private ActionDialog actionDialog = new ActionDialog(true);
        /// <summary>
        /// 5 * 60 * 1000 = 300000 ms. This is the per-attempt timeout for each status or remove
        /// command.
        /// </summary>
        private readonly int CommandTimeout = 5 * 60 * 1000;


        /// <summary>
        /// The two flags seed the ID-string properties, which the OCSP checkbox handlers may later
        /// switch to true. The Canceled subscription is made once here, so OnCancel runs for every
        /// operation the dialog hosts.
        /// </summary>
        public SSLSettings(bool IsOCSPparamIncludedInIDstringParam, bool IsDynamicIDstringEnabledParam)
        {
            IsOCSPparamIncludedInIDstring = IsOCSPparamIncludedInIDstringParam;
            IsDynamicIDstringEnabled = IsDynamicIDstringEnabledParam;
            actionDialog.Canceled += OnCancel;
            // This must run before the Icon and label assignments below, because it creates those
            // controls.
            InitializeComponent();
            Icon = AppStyleS.AppIcon;
            // Replaces the designer's "N/A" with blanks until a status reply fills them.
            label_CRC0.Text = label_CRC1.Text = label_CRCC.Text = label_CRCK.Text = "";
        }

        /// <summary>
        /// Setting this to true after construction raises cbOCSP1_CheckedChanged, because that
        /// handler is wired in InitializeComponent, so the caller gets the same prompts a user
        /// would.
        /// </summary>
        public bool Server1OCSP
        {
            get { return cbOCSP1.Checked; }
            set { cbOCSP1.Checked = value; }
        }
        /// <summary>
        /// Same as Server1OCSP, but for the second server's checkbox, which is wired to
        /// cbOCSP2_CheckedChanged.
        /// </summary>
        public bool Server2OCSP
        {
            get { return cbOCSP2.Checked; }
            set { cbOCSP2.Checked = value; }
        }

        /// <summary>
        /// No handler is attached to this checkbox, so setting it never prompts. On non-Ftx
        /// hardware the value is still stored, even though the box is hidden.
        /// </summary>
        public bool Server1HostnameValidation
        {
            get { return cbHostnameValidation1.Checked; }
            set { cbHostnameValidation1.Checked = value; }
        }
        public bool Server2HostnameValidation
        {
            get { return cbHostnameValidation2.Checked; }
            set { cbHostnameValidation2.Checked = value; }
        }

        /// <summary>
        /// Read by both workers on their own threads and by the cancel paths on the UI thread.
        /// </summary>
        public ICommunication Communication { get; set; }
        /// <summary>
        /// The OCSP handlers may switch this and IsDynamicIDstringEnabled to true when the user
        /// accepts the prompt, but no code here ever sets them back to false.
        /// </summary>
        public bool IsOCSPparamIncludedInIDstring { get; set; }
        public bool IsDynamicIDstringEnabled { get; set; }

        /// <summary>
        /// Visibility is decided here, not in the constructor, from HardwareVersion.Current at the
        /// moment the form loads.
        /// </summary>
        private void SSLSettings_Load(object sender, EventArgs e)
        {
            // On MC610-feature hardware, the client certificate and private key rows are hidden
            // entirely.
            bool isNot620cad = HardwareVersion.Current.HasFeatureMC610() == false;
            label5.Visible = isNot620cad;
            label_StatusCC.Visible = isNot620cad;
            label_CRCC.Visible = isNot620cad;
            button_LoadClient.Visible = isNot620cad;
            label6.Visible = isNot620cad;
            label_StatusPK.Visible = isNot620cad;
            label_CRCK.Visible = isNot620cad;
            button_LoadKey.Visible = isNot620cad;

            // OCSP controls are hidden on the listed hardware types, which include Ftx. Hostname
            // validation, in contrast, is shown only on Ftx.
            var showOcsp = !HardwareVersion.Current.IsAnyOf(new[]
            {
                HW.Trace5NA, HW.HCV5, HW.LCV5, HW.PRO5, HW.SM5, HW.Eco4S_T,
                HW.Eco4T_RS, HW.FTE, HW.Trace5, HW.HCV5Lite, HW.Ftx
            });

            bool IsFtx = HardwareVersion.Current.IsAnyOf(new[]
            {
                HW.Ftx
            });

            // Disabling the checkbox as well as hiding it stops it from being toggled, while
            // Checked keeps whatever value the caller set.
            cbOCSP1.Enabled = showOcsp;
            cbOCSP1.Visible = showOcsp;
            cbOCSP2.Enabled = showOcsp;
            cbOCSP2.Visible = showOcsp;
            lblOCSP.Visible = showOcsp;

            // Hostname validation is for FTx only
            cbHostnameValidation1.Enabled = IsFtx;
            cbHostnameValidation1.Visible = IsFtx;
            cbHostnameValidation2.Enabled = IsFtx;
            cbHostnameValidation2.Visible = IsFtx;
            lblHostnameValidation.Visible = IsFtx;

            // Status is queried at load only when a port is already open. Otherwise every row
            // keeps showing Unknown.
            if ((Communication != null) && Communication.isOpen)
            {
                // This opens the modal action dialog, so Load does not return until the status
                // reply has been handled.
                justLoadStatus();
            }

        }


        /// <summary>
        /// Succeeds when the first received byte is 0x06, fails on any other first byte, and keeps
        /// waiting while nothing has arrived.
        /// </summary>
        private class ACKParser : Parser
        {
            /// <summary>
            /// Called with all bytes received so far. Only the first byte decides the result, and
            /// any later bytes are ignored.
            /// </summary>
            protected override ParserResult onInputUpdate(List<byte> input)
            {
                if (!input.Any())
                    return ParserResult.Parsing;
                return input.First() == 0x06 ? ParserResult.Completed : ParserResult.Error;
            }
            /// <summary>
            /// Nothing needs clearing, because the decision is made from the input list alone.
            /// </summary>
            protected override void onReset() { }
        }

        /// <summary>
        /// Only the exact text "0" counts as Empty. Any other field, such as "1a2b", shows
        /// Uploaded.
        /// </summary>
        private string getStatus(string crc)
        {
            return crc == "0" ? "Empty" : "Uploaded";
        }

        private string getCRC(string crc)
        {
            // "0" means no file is stored and shows as blank. Otherwise the device's hex text is
            // shown upper-cased with a prefix, for example "1a2b" becomes "0x1A2B".
            return crc == "0" ? "" : "0x" + crc.ToUpper();
        }

        /// <summary>
        /// Sends ssl_cancel with a 200 ms timeout and ignores any failure, so the original error is
        /// what gets reported to the user.
        /// </summary>
        private void OnException()
        {
            // Cancel SSL setting because the exception may be
            // caused by a timeout
            try
            {
                // This runs on the UI thread, because OnException is called only from completion
                // handlers and from StatusRequestDone.
                Communication.executeCommand("ssl_cancel\r\n", new ParserTextLine(), 200);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Carries the command text to the worker and, through WhenDone, the step to run on the UI
        /// thread once the reply arrives. HideBox defaults to true, which closes the action dialog
        /// before WhenDone runs.
        /// </summary>
        private class StatusRequestArgs
        {
            public readonly string Command;
            public readonly Action<StatusRequestResult> WhenDone;
            public readonly bool HideBox;

            public StatusRequestArgs(string command, Action<StatusRequestResult> whenDone = null, bool hideBox = true)
            {
                Command = command;
                WhenDone = whenDone;
                HideBox = hideBox;
            }
        }

        /// <summary>
        /// Adds the chosen file path, and the file itself is read on the worker thread. The
        /// inherited WhenDone and HideBox are never read by the upload completion handler.
        /// </summary>
        private class FileUploadArgs : StatusRequestArgs
        {
            public readonly string FileName;

            public FileUploadArgs(string command, string fileName, Action<StatusRequestResult> whenDone = null)
                : base(command, whenDone)
            {
                FileName = fileName;
            }
        }


        /// <summary>
        /// Pairs the raw reply text with the args that produced it, so the completion handler can
        /// decide whether to hide the dialog and which continuation to run.
        /// </summary>
        private class StatusRequestResult
        {
            public readonly string Result;
            private readonly StatusRequestArgs Args;
            public bool HideBox
            {
                get { return Args.HideBox; }
            }

            public StatusRequestResult(string result, StatusRequestArgs args)
            {
                Result = result;
                Args = args;
            }

            /// <summary>
            /// Without a WhenDone the reply is dropped. Both requests made in this form supply one.
            /// </summary>
            public void Done()
            {
                Args.WhenDone?.Invoke(this);
            }
        }

        /// <summary>
        /// Runs on the UI thread through Done, after the status completion handler has already
        /// hidden the dialog, so any message box here appears over the form itself.
        /// </summary>
        private void StatusRequestDone(StatusRequestResult r)
        {
            try
            {
                string s = r.Result;
                // The reply must be "ssl_chksm=" (10 characters) followed by exactly four
                // comma-separated checksums. They come in the order server 1 CA, server 2 CA,
                // client certificate, private key. Anything else is treated as an error and all
                // rows show Unknown.
                if (!s.StartsWith("ssl_chksm="))
                    throw new ApplicationException("Invalid response");
                // For "ssl_chksm=1a2b, 0, 0, 0" the parts are "1a2b", "0", "0" and "0". Row one
                // then shows 0x1A2B and Uploaded, and the rest show blank and Empty. Trim also
                // strips any CR or LF left on the last field.
                var arr = s.Substring(10).Split(',').Select(x => x.Trim()).ToArray();
                if (arr.Length != 4)
                    throw new ApplicationException("Invalid response");
                label_CRC0.Text = getCRC(arr[0]);
                label_StatusC0.Text = getStatus(arr[0]);
                label_CRC1.Text = getCRC(arr[1]);
                label_StatusC1.Text = getStatus(arr[1]);
                label_CRCC.Text = getCRC(arr[2]);
                label_StatusCC.Text = getStatus(arr[2]);
                label_CRCK.Text = getCRC(arr[3]);
                label_StatusPK.Text = getStatus(arr[3]);
            }
            catch (Exception ex)
            {
                OnException();
                // When the user cancelled, the box is skipped and only the rows are reset.
                if (!actionDialog.IsCancelled)
                    messageBoxHelper.msgBoxShow(this, ex.Message,"", MessageBoxButtons.OK, MessageBoxIcon.None);
                setUnknownStatus();
            }
        }

        /// <summary>
        /// Restores the state before any query, with blank CRCs as set in the constructor and the
        /// designer's Unknown status text.
        /// </summary>
        private void setUnknownStatus()
        {
            label_CRC0.Text = "";
            label_StatusC0.Text = "Unknown";
            label_CRC1.Text = "";
            label_StatusC1.Text = "Unknown";
            label_CRCC.Text = "";
            label_StatusCC.Text = "Unknown";
            label_CRCK.Text = "";
            label_StatusPK.Text = "Unknown";
        }

        /// <summary>
        /// This is the shared follow-up for uploads, remove and refresh. The action dialog must
        /// already be shown or about to be shown, because the status completion handler is what
        /// hides it.
        /// </summary>
        private void loadStatus()
        {
            // If the user cancelled during an earlier step, such as an upload or remove, the
            // follow-up query is skipped. The dialog is closed and all rows are marked Unknown.
            if (actionDialog.IsCancelled)
            {
                actionDialog.Hide();
                setUnknownStatus();
                return;
            }
            // The reply goes to StatusRequestDone with HideBox left true, so the dialog closes
            // before the labels are filled.
            RequestStatusAsync(new StatusRequestArgs("ssl_chksm", StatusRequestDone));
        }

        private void justLoadStatus()
        {
            // The request is started before ShowDialog because ShowDialog blocks until a
            // completion handler hides the dialog.
            actionDialog.Text = "Refresh status";
            actionDialog.Message = "Requesting SSL status from FM, please wait.";
            loadStatus();
            actionDialog.ShowDialog(this);
        }

        // Refresh status
        private void button_LoadStatus_Click(object sender, EventArgs e)
        {
            justLoadStatus();
        }

        // Remove certificate
        private void button_Remove_Click(object sender, EventArgs e)
        {
            actionDialog.Text = "Remove certificates";
            actionDialog.Message = "Removing certificates from FM, please wait.";
            // The remove reply itself is not parsed. Once it arrives, a fresh checksum query
            // updates the rows.
            RequestStatusAsync(new StatusRequestArgs("ssl_remove", r => { loadStatus(); }, false));
            // Returns once the follow-up status query hides the dialog, or once a failed remove
            // hides it in the completion handler.
            actionDialog.ShowDialog(this);
        }

        /// <summary>
        /// Returns null when the picker is closed without a choice, and uploadFileAsync turns that
        /// into a skipped upload. The same OpenFileDialog is reused, so the filter is reset on
        /// every call.
        /// </summary>
        private string loadFile(string filter)
        {
            openFileDialog.Filter = filter;
            return openFileDialog.ShowDialog(this) == DialogResult.OK ? openFileDialog.FileName : null;
        }

        private string loadCertificate()
        {
            return loadFile("Certificate file (*.crt)|*.crt");
        }

        private string loadKey()
        {
            return loadFile("Private key file (*.key)|*.key");
        }

        private void button_LoadSrv1_Click(object sender, EventArgs e)
        {
            actionDialog.Text = "Loading certificate";
            actionDialog.Message = "Certificate transfer in progress, please wait.";
            // The command text ssl_ca0 is never sent to the device. fileUploader_DoWork maps it to
            // the server 1 write command after the packets are sent.
            if (!uploadFileAsync("ssl_ca0", loadCertificate()))
                return;
            actionDialog.ShowDialog(this);
        }

        private void button_LoadSrv2_Click(object sender, EventArgs e)
        {
            actionDialog.Text = "Loading certificate";
            actionDialog.Message = "Certificate transfer in progress, please wait.";
            // ssl_ca1 selects the server 2 write command in fileUploader_DoWork.
            if (!uploadFileAsync("ssl_ca1", loadCertificate()))
                return;
            actionDialog.ShowDialog(this);
        }

        private void button_LoadClient_Click(object sender, EventArgs e)
        {
            actionDialog.Text = "Loading certificate";
            actionDialog.Message = "Certificate transfer in progress, please wait.";
            // ssl_cc selects the client certificate write command.
            if (!uploadFileAsync("ssl_cc", loadCertificate()))
                return;
            actionDialog.ShowDialog(this);
        }

        private void button_LoadKey_Click(object sender, EventArgs e)
        {
            actionDialog.Text = "Loading key";
            actionDialog.Message = "Private key transfer in progress, please wait.";
            // ssl_ck selects the private key write command, and the picker filters for .key files
            // instead of .crt.
            if (!uploadFileAsync("ssl_ck", loadKey()))
                return;
            actionDialog.ShowDialog(this);
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Returns at once. The command runs on statusRequester's thread, and its outcome comes
        /// back on the UI thread through statusRequester_RunWorkerCompleted.
        /// </summary>
        private void RequestStatusAsync(StatusRequestArgs args)
        {
            statusRequester.RunWorkerAsync(args);
        }

        private void statusRequester_DoWork(object sender, DoWorkEventArgs e)
        {
            var args = (StatusRequestArgs)e.Argument;
            string s;
            // The device answers "fail_busy" while it is still occupied. The same command is then
            // resent every 2 s with no retry limit. Communication is checked again on each pass,
            // because it is a settable property.
            while (true)
            {
                if (Communication == null)
                    throw new ApplicationException("Port is closed");
                // Each attempt waits up to CommandTimeout, so a silent device takes five minutes
                // to fail, plus 2 s for every busy reply before that.
                var b = Communication.executeCommand(args.Command + "\r\n", new ParserTextLine(), CommandTimeout);
                // The busy marker is searched for anywhere in the decoded text, not only at its
                // start.
                s = Encoding.ASCII.GetString(b);
                if (!s.Contains("fail_busy"))
                    break;
                System.Threading.Thread.Sleep(2000);
            }
            // The args travel with the reply, so the UI thread knows which continuation to run.
            e.Result = new StatusRequestResult(s, args);
        }

        private void statusRequester_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var error = e.Error;
            // The short-circuit matters here. When the worker threw, e.Result is never read,
            // because reading it would raise the stored error instead. The remove request passes
            // HideBox false so the dialog stays up while the follow-up status query runs.
            if (error != null || ((StatusRequestResult)e.Result).HideBox)
                actionDialog.Hide();
            if (error != null)
            {
                OnException();
                if (!actionDialog.IsCancelled)
                    messageBoxHelper.msgBoxShow(this, e.Error.Message, "", MessageBoxButtons.OK, MessageBoxIcon.None);
                setUnknownStatus();
                return;
            }
            ((StatusRequestResult)e.Result).Done();
        }

        /// <summary>
        /// Returns false when the file dialog was dismissed. The caller then skips ShowDialog,
        /// since no worker would ever hide the action dialog.
        /// </summary>
        private bool uploadFileAsync(string command, string fileName)
        {
            if (fileName == null)
                return false;
            // No WhenDone is given, because fileUploader_RunWorkerCompleted calls loadStatus
            // directly on success.
            fileUploader.RunWorkerAsync(new FileUploadArgs(command, fileName));
            return true;
        }

        /// <summary>
        /// One byte of a reflected CRC-16 using 0x8408, the bit-reversed form of 0x1021, with the
        /// low bit shifted out first. For example, starting from 0 with byte 0x01 gives 0x1189. The
        /// value only ever shifts right or XORs with a 16-bit constant, so it stays within
        /// 0..0xFFFF.
        /// </summary>
        private static int byteCrc(int crc, byte b)
        {
            int poly = 0x8408;

            // The byte is folded into the low 8 bits before the shifts, which is what makes the
            // bits go out LSB first.
            crc ^= b;
            for (int j = 0; j < 8; j++)
            {
                int carry = crc & 1;
                crc >>= 1;
                if (carry != 0)
                    crc ^= poly;
            }

            return crc;
        }

        /// <summary>
        /// Used on each chunk's data bytes in fileUploader_DoWork.
        /// </summary>
        private static int crc16(IEnumerable<byte> pucData)
        {
            // The seed is 0 and there is no final XOR, so an empty sequence yields 0.
            return pucData.Aggregate(0x0000, byteCrc);
        }

        /// <summary>
        /// Frames the file for the device: 512-byte chunks, each sent as "|FU_PCK*", a 2-byte
        /// little-endian length, a 2-byte little-endian packet number starting at 1, the chunk, a
        /// 2-byte little-endian CRC and CRLF. An empty file gives no packets, but the start and
        /// write commands are still sent.
        /// </summary>
        private void fileUploader_DoWork(object sender, DoWorkEventArgs e)
        {
            FileUploadArgs args = e.Argument as FileUploadArgs;
            // The whole file is read into memory on the worker thread. A missing or unreadable
            // file throws here and reaches the completion handler as e.Error.
            byte[] data = File.ReadAllBytes(args.FileName);
            List<byte[]> split_data = new List<byte[]>();
            int remaining_len = data.Length, buf_idx = 0;
            while (remaining_len > 0)
            {
                // A 1300-byte file gives chunks of 512, 512 and 276 bytes.
                int cur_chunk_len = remaining_len > 512 ? 512 : remaining_len;
                byte[] cur_chunk = new byte[cur_chunk_len];
                Array.Copy(data, buf_idx, cur_chunk, 0, cur_chunk_len);
                split_data.Add(cur_chunk);
                remaining_len -= cur_chunk_len;
                buf_idx += cur_chunk_len;
            }

            List<byte[]> split_data_with_commands = new List<byte[]>();
            // Packet numbers go out as two bytes, low byte first, and count up by one per chunk.
            int packet_num = 1;
            //Byte array of command string
            byte[] u8_fw_write_cmd = Encoding.ASCII.GetBytes("|FU_PCK*");
            //Command len + length, packet number, CRC and CRLF
            int total_len_of_output_data = u8_fw_write_cmd.Length + 8;
            foreach (byte[] chunk in split_data)
            {
                // A full chunk gives 16 + 512 = 528 bytes: an 8-byte prefix, 2 bytes of length, 2
                // of packet number, 512 of data, 2 of CRC and 2 of CRLF.
                int cur_total_len = total_len_of_output_data + chunk.Length;
                // This is 8, the offset just past the prefix, where the length field begins.
                int buf_idx2 = u8_fw_write_cmd.Length;
                byte[] cur_chunk_with_command = new byte[cur_total_len];
                u8_fw_write_cmd.CopyTo(cur_chunk_with_command, 0);

                // The length field counts the packet number, chunk and CRC but not the prefix or
                // CRLF. For example, 512 + 6 = 518 = 0x0206 is sent as 0x06, 0x02.
                int cur_payload_len = chunk.Length + 6;
                // The CRC follows the chunk. With a 512-byte chunk it sits at 8 + 4 + 512 = 524,
                // and CRLF sits at 526 and 527.
                int crc_idx = buf_idx2 + 4 + chunk.Length;
                cur_chunk_with_command[buf_idx2] = (byte)(cur_payload_len & 0xFF);
                cur_chunk_with_command[buf_idx2 + 1] = (byte)((cur_payload_len >> 8) & 0xFF);

                // Packet 300 (0x012C) is sent as 0x2C followed by 0x01.
                cur_chunk_with_command[buf_idx2 + 2] = (byte)(packet_num & 0xFF);
                cur_chunk_with_command[buf_idx2 + 3] = (byte)((packet_num >> 8) & 0xFF);

                // The data starts at offset 12, after the prefix, the length and the packet
                // number.
                chunk.CopyTo(cur_chunk_with_command, buf_idx2 + 4);
                // The CRC covers only the chunk bytes, not the header. The cast keeps every bit,
                // because byteCrc never grows past 16 bits.
                UInt16 u16_crc_16 = (UInt16)crc16(chunk);
                cur_chunk_with_command[crc_idx] = (byte)(u16_crc_16 & 0xFF);
                cur_chunk_with_command[crc_idx + 1] = (byte)((u16_crc_16 >> 8) & 0xFF);

                cur_chunk_with_command[crc_idx + 2] = 0x0D;
                cur_chunk_with_command[crc_idx + 3] = 0x0A;
                split_data_with_commands.Add(cur_chunk_with_command);
                packet_num++;
            }

            // These hardware types take a different start command than the others. Both are sent
            // with a 30 s timeout before any packet goes out.
            if (HardwareVersion.Current.IsAnyOf(new[] { HW.Eco5, HW.Ftx }))
            {
                Communication.executeCommand("|FU_STRT_S*\r\n", new ParserFWSend(), 30000);
            }
            else
            {
                Communication.executeCommand("|FU_STRT*\r\n", new ParserFWSend(), 30000);
            }

            // Transfer file in multiple packets
            packet_num = 1;
            // Packets go out in order, with one reply awaited for each packet, up to 5 s, before
            // the next one is sent.
            foreach (byte[] chunk in split_data_with_commands)
            {
                //Send data packet to device
                var rep = Communication.executeCommand(chunk, new ParserFWSend(), 5000);

                // The device echoes the packet number little-endian in bytes 7 and 8 of its reply,
                // in the same byte order it was sent. Any mismatch aborts the whole transfer, and
                // the completion handler then sends ssl_cancel.
                int PacketNoRx = rep[7] + (rep[8] << 8);
                if (packet_num != PacketNoRx)
                {
                    // This message is what the completion handler shows in the message box.
                    throw new ApplicationException("Fwwriteerror");
                }
                packet_num++;
            }

            // A single parser instance serves the one write command this switch can send.
            ParserFWSend writeParser = new ParserFWSend();
            // The upload command decides which slot the device writes the received data into. A
            // command not listed here sends no write at all.
            switch (args.Command)
            {
                case "ssl_ca0": Communication.executeCommand("|FU_WRITE_S1*\r\n", writeParser, 30000); break;
                case "ssl_ca1": Communication.executeCommand("|FU_WRITE_S2*\r\n", writeParser, 30000); break;
                case "ssl_cc": Communication.executeCommand("|FU_WRITE_CC*\r\n", writeParser, 30000); break;
                case "ssl_ck": Communication.executeCommand("|FU_WRITE_PK*\r\n", writeParser, 30000); break;
            }
        }

        /// <summary>
        /// On failure, cancel is sent to the device, and the message box is shown only if the user
        /// did not cancel. On success, the checksum query runs next and hides the dialog when it
        /// finishes.
        /// </summary>
        private void fileUploader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                OnException();

                if (!actionDialog.IsCancelled)
                    messageBoxHelper.msgBoxShow(this, e.Error.Message, "", MessageBoxButtons.OK, MessageBoxIcon.None);

                // Hiding the dialog here lets the button handler's ShowDialog return.
                actionDialog.Hide();
                setUnknownStatus();
            }
            else
            {
                loadStatus();
            }
        }

        /// <summary>
        /// Raised by the action dialog's cancel. The command is only sent without waiting for a
        /// reply, and any exception is ignored.
        /// </summary>
        private void OnCancel(object sender, EventArgs e)
        {
            // Cancel any ongoing SSL setting, if needed
            try
            {
                // The worker's own command may still be waiting. Its reply or failure arrives
                // later through the usual completion handler, where IsCancelled keeps the error
                // box from showing.
                Communication.sendCommand(Encoding.ASCII.GetBytes("ssl_cancel\r\n"));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns true only for Yes. Any other result counts as No.
        /// </summary>
        private bool showMsgBoxQuestion()
        {
            var result = messageBoxHelper.msgBoxShow(this,
                "In order for OCSP validation to work properly, Dynamic ID string and OCSP status should be enabled.\r\n\r\nDo you want to enable these parameters?",
                "Warning!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            return (result == DialogResult.Yes);
        }
        /// <summary>
        /// Both OCSP handlers show this before showMsgBoxQuestion, and a No here skips the second
        /// prompt.
        /// </summary>
        private bool showMsgBoxQuestionTemporary()
        {
            var result = messageBoxHelper.msgBoxShow(this,
                "OCSP verification functionality is for TESTING purposes only!\r\n\r\nDo you want to continue?",
                "Warning!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            return (result == DialogResult.Yes);
        }

        /// <summary>
        /// The testing warning comes first, then the ID-string prompt. Setting Checked to false
        /// re-enters this handler with Checked false, and that pass falls through both branches.
        /// Answering Yes sets both ID-string properties, which the caller can read back after the
        /// dialog closes.
        /// </summary>
        private void cbOCSP1_CheckedChanged(object sender, EventArgs e)
        {
            if ((cbOCSP1.Checked) && (showMsgBoxQuestionTemporary() == false))
            {
                cbOCSP1.Checked = false;
                return;
            }

            if (cbOCSP1.Checked)
            {
                // No ID-string prompt appears when both flags are already true, so checking the
                // box then needs only the testing warning.
                if ((IsOCSPparamIncludedInIDstring == false) || (IsDynamicIDstringEnabled == false))
                {
                    if (showMsgBoxQuestion() == true)
                    {
                        // This changes only the properties the caller reads back. Nothing is sent
                        // to the device.
                        IsOCSPparamIncludedInIDstring = true;
                        IsDynamicIDstringEnabled = true;
                    }
                    else
                    {
                        cbOCSP1.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as server 1: the testing warning, then the ID-string prompt. Unchecking here
        /// re-enters the handler harmlessly.
        /// </summary>
        private void cbOCSP2_CheckedChanged(object sender, EventArgs e)
        {
            if ((cbOCSP2.Checked) && (showMsgBoxQuestionTemporary() == false))
            {
                cbOCSP2.Checked = false;
                return;
            }

            if (cbOCSP2.Checked)
            {
                // The flags are shared with server 1, so once either box has accepted the prompt,
                // the other skips it.
                if ((IsOCSPparamIncludedInIDstring == false) || (IsDynamicIDstringEnabled == false))
                {
                    if (showMsgBoxQuestion() == true)
                    {
                        IsOCSPparamIncludedInIDstring = true;
                        IsDynamicIDstringEnabled = true;
                    }
                    else
                    {
                        cbOCSP2.Checked = false;
                    }
                }
            }
        }

        private IContainer components = null;

        /// <summary>
        /// Disposes the components container when it is set, then lets Form dispose its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds three tables. The outer one stacks the certificate grid, the Refresh and Remove
        /// row, and the Close button. The grid has a header row and four item rows across six
        /// columns: name, status, CRC, Load, OCSP and hostname validation. All button, checkbox,
        /// worker and Load handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_LoadStatus = new System.Windows.Forms.Button();
            this.button_Remove = new System.Windows.Forms.Button();
            this.button_LoadSrv1 = new System.Windows.Forms.Button();
            this.button_LoadSrv2 = new System.Windows.Forms.Button();
            this.button_LoadKey = new System.Windows.Forms.Button();
            this.button_LoadClient = new System.Windows.Forms.Button();
            this.button_Close = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label_StatusC0 = new System.Windows.Forms.Label();
            this.label_StatusC1 = new System.Windows.Forms.Label();
            this.label_StatusCC = new System.Windows.Forms.Label();
            this.label_StatusPK = new System.Windows.Forms.Label();
            this.label_CRC0 = new System.Windows.Forms.Label();
            this.label_CRC1 = new System.Windows.Forms.Label();
            this.label_CRCC = new System.Windows.Forms.Label();
            this.label_CRCK = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.fileUploader = new System.ComponentModel.BackgroundWorker();
            this.statusRequester = new System.ComponentModel.BackgroundWorker();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbOCSP1 = new System.Windows.Forms.CheckBox();
            this.cbOCSP2 = new System.Windows.Forms.CheckBox();
            this.lblOCSP = new System.Windows.Forms.Label();
            this.lblHostnameValidation = new System.Windows.Forms.Label();
            this.cbHostnameValidation1 = new System.Windows.Forms.CheckBox();
            this.cbHostnameValidation2 = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_LoadStatus
            // 
            this.button_LoadStatus.AutoSize = true;
            this.button_LoadStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button_LoadStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_LoadStatus.Location = new System.Drawing.Point(10, 10);
            this.button_LoadStatus.Margin = new System.Windows.Forms.Padding(10);
            this.button_LoadStatus.Name = "button_LoadStatus";
            this.button_LoadStatus.Size = new System.Drawing.Size(199, 23);
            this.button_LoadStatus.TabIndex = 0;
            this.button_LoadStatus.Text = "Refresh status";
            this.button_LoadStatus.UseVisualStyleBackColor = true;
            this.button_LoadStatus.Click += new System.EventHandler(this.button_LoadStatus_Click);
            // 
            // button_Remove
            // 
            this.button_Remove.AutoSize = true;
            this.button_Remove.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button_Remove.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_Remove.Location = new System.Drawing.Point(229, 10);
            this.button_Remove.Margin = new System.Windows.Forms.Padding(10);
            this.button_Remove.Name = "button_Remove";
            this.button_Remove.Size = new System.Drawing.Size(199, 23);
            this.button_Remove.TabIndex = 1;
            this.button_Remove.Text = "Remove all certificates";
            this.button_Remove.UseVisualStyleBackColor = true;
            this.button_Remove.Click += new System.EventHandler(this.button_Remove_Click);
            // 
            // button_LoadSrv1
            // 
            this.button_LoadSrv1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button_LoadSrv1.AutoSize = true;
            this.button_LoadSrv1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button_LoadSrv1.Location = new System.Drawing.Point(291, 29);
            this.button_LoadSrv1.Name = "button_LoadSrv1";
            this.button_LoadSrv1.Size = new System.Drawing.Size(41, 23);
            this.button_LoadSrv1.TabIndex = 3;
            this.button_LoadSrv1.Text = "Load";
            this.button_LoadSrv1.UseVisualStyleBackColor = true;
            this.button_LoadSrv1.Click += new System.EventHandler(this.button_LoadSrv1_Click);
            // 
            // button_LoadSrv2
            // 
            this.button_LoadSrv2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button_LoadSrv2.AutoSize = true;
            this.button_LoadSrv2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button_LoadSrv2.Location = new System.Drawing.Point(291, 58);
            this.button_LoadSrv2.Name = "button_LoadSrv2";
            this.button_LoadSrv2.Size = new System.Drawing.Size(41, 23);
            this.button_LoadSrv2.TabIndex = 5;
            this.button_LoadSrv2.Text = "Load";
            this.button_LoadSrv2.UseVisualStyleBackColor = true;
            this.button_LoadSrv2.Click += new System.EventHandler(this.button_LoadSrv2_Click);
            // 
            // button_LoadKey
            // 
            this.button_LoadKey.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button_LoadKey.AutoSize = true;
            this.button_LoadKey.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button_LoadKey.Location = new System.Drawing.Point(291, 116);
            this.button_LoadKey.Name = "button_LoadKey";
            this.button_LoadKey.Size = new System.Drawing.Size(41, 23);
            this.button_LoadKey.TabIndex = 10;
            this.button_LoadKey.Text = "Load";
            this.button_LoadKey.UseVisualStyleBackColor = true;
            this.button_LoadKey.Click += new System.EventHandler(this.button_LoadKey_Click);
            // 
            // button_LoadClient
            // 
            this.button_LoadClient.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button_LoadClient.AutoSize = true;
            this.button_LoadClient.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button_LoadClient.Location = new System.Drawing.Point(291, 87);
            this.button_LoadClient.Name = "button_LoadClient";
            this.button_LoadClient.Size = new System.Drawing.Size(41, 23);
            this.button_LoadClient.TabIndex = 8;
            this.button_LoadClient.Text = "Load";
            this.button_LoadClient.UseVisualStyleBackColor = true;
            this.button_LoadClient.Click += new System.EventHandler(this.button_LoadClient_Click);
            // 
            // button_Close
            // 
            this.button_Close.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button_Close.Location = new System.Drawing.Point(204, 237);
            this.button_Close.Margin = new System.Windows.Forms.Padding(3, 20, 3, 20);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(75, 23);
            this.button_Close.TabIndex = 11;
            this.button_Close.Text = "Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 34);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 0, 20, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Server 1 CA";
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 63);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 0, 20, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Server 2 CA";
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 92);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 0, 20, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(82, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Client certificate";
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 121);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 0, 20, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Private key";
            // 
            // label_StatusC0
            // 
            this.label_StatusC0.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_StatusC0.AutoSize = true;
            this.label_StatusC0.Location = new System.Drawing.Point(108, 34);
            this.label_StatusC0.Margin = new System.Windows.Forms.Padding(3);
            this.label_StatusC0.Name = "label_StatusC0";
            this.label_StatusC0.Size = new System.Drawing.Size(53, 13);
            this.label_StatusC0.TabIndex = 6;
            this.label_StatusC0.Text = "Unknown";
            // 
            // label_StatusC1
            // 
            this.label_StatusC1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_StatusC1.AutoSize = true;
            this.label_StatusC1.Location = new System.Drawing.Point(108, 63);
            this.label_StatusC1.Margin = new System.Windows.Forms.Padding(3);
            this.label_StatusC1.Name = "label_StatusC1";
            this.label_StatusC1.Size = new System.Drawing.Size(53, 13);
            this.label_StatusC1.TabIndex = 7;
            this.label_StatusC1.Text = "Unknown";
            // 
            // label_StatusCC
            // 
            this.label_StatusCC.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_StatusCC.AutoSize = true;
            this.label_StatusCC.Location = new System.Drawing.Point(108, 92);
            this.label_StatusCC.Margin = new System.Windows.Forms.Padding(3);
            this.label_StatusCC.Name = "label_StatusCC";
            this.label_StatusCC.Size = new System.Drawing.Size(53, 13);
            this.label_StatusCC.TabIndex = 8;
            this.label_StatusCC.Text = "Unknown";
            // 
            // label_StatusPK
            // 
            this.label_StatusPK.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_StatusPK.AutoSize = true;
            this.label_StatusPK.Location = new System.Drawing.Point(108, 121);
            this.label_StatusPK.Margin = new System.Windows.Forms.Padding(3);
            this.label_StatusPK.Name = "label_StatusPK";
            this.label_StatusPK.Size = new System.Drawing.Size(53, 13);
            this.label_StatusPK.TabIndex = 9;
            this.label_StatusPK.Text = "Unknown";
            // 
            // label_CRC0
            // 
            this.label_CRC0.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_CRC0.AutoSize = true;
            this.label_CRC0.Location = new System.Drawing.Point(167, 34);
            this.label_CRC0.Name = "label_CRC0";
            this.label_CRC0.Size = new System.Drawing.Size(27, 13);
            this.label_CRC0.TabIndex = 10;
            this.label_CRC0.Text = "N/A";
            // 
            // label_CRC1
            // 
            this.label_CRC1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_CRC1.AutoSize = true;
            this.label_CRC1.Location = new System.Drawing.Point(167, 63);
            this.label_CRC1.Name = "label_CRC1";
            this.label_CRC1.Size = new System.Drawing.Size(27, 13);
            this.label_CRC1.TabIndex = 11;
            this.label_CRC1.Text = "N/A";
            // 
            // label_CRCC
            // 
            this.label_CRCC.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_CRCC.AutoSize = true;
            this.label_CRCC.Location = new System.Drawing.Point(167, 92);
            this.label_CRCC.Name = "label_CRCC";
            this.label_CRCC.Size = new System.Drawing.Size(27, 13);
            this.label_CRCC.TabIndex = 12;
            this.label_CRCC.Text = "N/A";
            // 
            // label_CRCK
            // 
            this.label_CRCK.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_CRCK.AutoSize = true;
            this.label_CRCK.Location = new System.Drawing.Point(167, 121);
            this.label_CRCK.Name = "label_CRCK";
            this.label_CRCK.Size = new System.Drawing.Size(27, 13);
            this.label_CRCK.TabIndex = 13;
            this.label_CRCK.Text = "N/A";
            // 
            // fileUploader
            // 
            this.fileUploader.DoWork += new System.ComponentModel.DoWorkEventHandler(this.fileUploader_DoWork);
            this.fileUploader.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.fileUploader_RunWorkerCompleted);
            // 
            // statusRequester
            // 
            this.statusRequester.DoWork += new System.ComponentModel.DoWorkEventHandler(this.statusRequester_DoWork);
            this.statusRequester.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.statusRequester_RunWorkerCompleted);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.button_Close, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel5, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(20);
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(484, 258);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.button_LoadStatus, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.button_Remove, 1, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(23, 171);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(438, 43);
            this.tableLayoutPanel4.TabIndex = 12;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.ColumnCount = 6;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.Controls.Add(this.button_LoadKey, 3, 4);
            this.tableLayoutPanel5.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.button_LoadClient, 3, 3);
            this.tableLayoutPanel5.Controls.Add(this.button_LoadSrv2, 3, 2);
            this.tableLayoutPanel5.Controls.Add(this.button_LoadSrv1, 3, 1);
            this.tableLayoutPanel5.Controls.Add(this.label4, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.label_CRCK, 2, 4);
            this.tableLayoutPanel5.Controls.Add(this.label_CRCC, 2, 3);
            this.tableLayoutPanel5.Controls.Add(this.label_CRC1, 2, 2);
            this.tableLayoutPanel5.Controls.Add(this.label_CRC0, 2, 1);
            this.tableLayoutPanel5.Controls.Add(this.label_StatusPK, 1, 4);
            this.tableLayoutPanel5.Controls.Add(this.label_StatusCC, 1, 3);
            this.tableLayoutPanel5.Controls.Add(this.label_StatusC1, 1, 2);
            this.tableLayoutPanel5.Controls.Add(this.label_StatusC0, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.label6, 0, 4);
            this.tableLayoutPanel5.Controls.Add(this.label5, 0, 3);
            this.tableLayoutPanel5.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.cbOCSP1, 4, 1);
            this.tableLayoutPanel5.Controls.Add(this.cbOCSP2, 4, 2);
            this.tableLayoutPanel5.Controls.Add(this.lblOCSP, 4, 0);
            this.tableLayoutPanel5.Controls.Add(this.lblHostnameValidation, 5, 0);
            this.tableLayoutPanel5.Controls.Add(this.cbHostnameValidation1, 5, 1);
            this.tableLayoutPanel5.Controls.Add(this.cbHostnameValidation2, 5, 2);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(23, 23);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 5;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.Size = new System.Drawing.Size(438, 142);
            this.tableLayoutPanel5.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(108, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 26);
            this.label1.TabIndex = 14;
            this.label1.Text = "Status";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(167, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 26);
            this.label2.TabIndex = 15;
            this.label2.Text = "CRC";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbOCSP1
            // 
            this.cbOCSP1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.cbOCSP1.AutoSize = true;
            this.cbOCSP1.Location = new System.Drawing.Point(348, 29);
            this.cbOCSP1.Name = "cbOCSP1";
            this.cbOCSP1.Size = new System.Drawing.Size(15, 23);
            this.cbOCSP1.TabIndex = 16;
            this.cbOCSP1.UseVisualStyleBackColor = true;
            this.cbOCSP1.CheckedChanged += new System.EventHandler(this.cbOCSP1_CheckedChanged);
            // 
            // cbOCSP2
            // 
            this.cbOCSP2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.cbOCSP2.AutoSize = true;
            this.cbOCSP2.Location = new System.Drawing.Point(348, 58);
            this.cbOCSP2.Name = "cbOCSP2";
            this.cbOCSP2.Size = new System.Drawing.Size(15, 23);
            this.cbOCSP2.TabIndex = 17;
            this.cbOCSP2.UseVisualStyleBackColor = true;
            this.cbOCSP2.CheckedChanged += new System.EventHandler(this.cbOCSP2_CheckedChanged);
            // 
            // lblOCSP
            // 
            this.lblOCSP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lblOCSP.AutoSize = true;
            this.lblOCSP.Location = new System.Drawing.Point(338, 0);
            this.lblOCSP.Name = "lblOCSP";
            this.lblOCSP.Size = new System.Drawing.Size(36, 26);
            this.lblOCSP.TabIndex = 18;
            this.lblOCSP.Text = "OCSP";
            this.lblOCSP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHostnameValidation
            // 
            this.lblHostnameValidation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lblHostnameValidation.AutoSize = true;
            this.lblHostnameValidation.Location = new System.Drawing.Point(380, 0);
            this.lblHostnameValidation.Name = "lblHostnameValidation";
            this.lblHostnameValidation.Size = new System.Drawing.Size(55, 26);
            this.lblHostnameValidation.TabIndex = 19;
            this.lblHostnameValidation.Text = "Hostname\r\nvalidation";
            this.lblHostnameValidation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbHostnameValidation1
            // 
            this.cbHostnameValidation1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.cbHostnameValidation1.AutoSize = true;
            this.cbHostnameValidation1.Location = new System.Drawing.Point(400, 29);
            this.cbHostnameValidation1.Name = "cbHostnameValidation1";
            this.cbHostnameValidation1.Size = new System.Drawing.Size(15, 23);
            this.cbHostnameValidation1.TabIndex = 20;
            this.cbHostnameValidation1.UseVisualStyleBackColor = true;
            // 
            // cbHostnameValidation2
            // 
            this.cbHostnameValidation2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.cbHostnameValidation2.AutoSize = true;
            this.cbHostnameValidation2.Location = new System.Drawing.Point(400, 58);
            this.cbHostnameValidation2.Name = "cbHostnameValidation2";
            this.cbHostnameValidation2.Size = new System.Drawing.Size(15, 23);
            this.cbHostnameValidation2.TabIndex = 21;
            this.cbHostnameValidation2.UseVisualStyleBackColor = true;
            // 
            // SSLSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(484, 258);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SSLSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SSL Settings";
            this.Load += new System.EventHandler(this.SSLSettings_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button_LoadStatus;
        private System.Windows.Forms.Button button_Remove;
        private System.Windows.Forms.Button button_LoadSrv1;
        private System.Windows.Forms.Button button_LoadSrv2;
        private System.Windows.Forms.Button button_LoadKey;
        private System.Windows.Forms.Button button_LoadClient;
        private System.Windows.Forms.Button button_Close;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// The status and CRC labels come in the row order server 1 CA, server 2 CA, client
        /// certificate, private key, which matches the four fields of the checksum reply.
        /// </summary>
        private System.Windows.Forms.Label label_StatusC0;
        private System.Windows.Forms.Label label_StatusC1;
        private System.Windows.Forms.Label label_StatusCC;
        private System.Windows.Forms.Label label_StatusPK;
        private System.Windows.Forms.Label label_CRC0;
        private System.Windows.Forms.Label label_CRC1;
        private System.Windows.Forms.Label label_CRCC;
        private System.Windows.Forms.Label label_CRCK;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        /// <summary>
        /// Neither worker enables progress reporting or cancellation, so a cancel reaches the
        /// device through ssl_cancel instead.
        /// </summary>
        private System.ComponentModel.BackgroundWorker fileUploader;
        private System.ComponentModel.BackgroundWorker statusRequester;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// The OCSP and hostname checkboxes exist only for the two server rows, not for the client
        /// certificate or key.
        /// </summary>
        private System.Windows.Forms.CheckBox cbOCSP1;
        private System.Windows.Forms.CheckBox cbOCSP2;
        private System.Windows.Forms.Label lblOCSP;
        private System.Windows.Forms.Label lblHostnameValidation;
        private System.Windows.Forms.CheckBox cbHostnameValidation1;
        private System.Windows.Forms.CheckBox cbHostnameValidation2;
    }
}
