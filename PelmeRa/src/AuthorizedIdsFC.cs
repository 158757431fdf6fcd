/*
 * Edits a fixed table of ID slots that live in unmanaged memory. The caller registers each slot as
 * a pointer plus wildcard mask through AddItem or AddItemExtended, and adds one timestamp per row
 * through AddTimestamp, before the form loads. On load the checkbox state picks one of the two
 * slot lists into ptrTab and builds one grid row per slot. fromPtr renders each slot as hex,
 * decimal and ASCII, and fc_timestamp supplies the date column. Each keystroke in a cell is
 * written straight back to memory through toPtr and the row's other cells are re-rendered; input
 * that fails to convert is reverted. On close, duplicates are reported and the caller reads masks
 * and timestamps back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;

namespace PelmeRa
{
    public class AuthorizedIdsFC : Form
    {
        /// <summary>
        /// Nested type, so inside this form it takes precedence over the System.IO type of the same
        /// name; it is the one exception the edit handler treats as "reject this keystroke".
        /// </summary>
        class InvalidDataException : ApplicationException
        {
            public InvalidDataException() : base("Invalid data")
            {
            }
        }

        /// <summary>
        /// One ID slot: the unmanaged address of itemSize bytes, plus a mask whose set bits mark
        /// wildcard positions.
        /// </summary>
        class PointerWithMask
        {
            public IntPtr Pointer { get; private set; }
            /// <summary>
            /// Hex uses one bit per digit and ASCII uses two bits per byte, with the lowest bits
            /// always describing the rightmost digit or first stored byte.
            /// </summary>
            public uint Mask { get; set; }

            public PointerWithMask(IntPtr ptr, uint mask)
            {
                Pointer = ptr;
                Mask = mask;
            }
        }

        class HexParser
        {
            public int Mask { get; private set; }
            public byte[] Bytes { get; private set; }

            HexParser() { }

            public static HexParser Parse(string hex)
            {
                return new HexParser();
            }
        }

        readonly int itemSize;
        object editControl;
        List<PointerWithMask> pointers = new List<PointerWithMask>();
        List<PointerWithMask> pointers_extended = new List<PointerWithMask>();
        List<UInt32> fc_timestamp = new List<UInt32>();
        int shortListSize = 500;
        long[] longBuffer = new long[1];
        string acceptableText = "";
        /// <summary>
        /// Array of the slot list currently shown; grid row i edits ptrTab[i], so it must have as
        /// many entries as the grid has rows.
        /// </summary>
        PointerWithMask[] ptrTab;
        /// <summary>
        /// The cell being edited and the caret position captured before each keystroke, used to
        /// restore the text box when an edit is rejected.
        /// </summary>
        int editRow, editColumn, selectionStart, selectionLength;
        bool isZentaTro;
        /// <summary>
        /// Scratch buffers of exactly itemSize bytes; zeroArray stays all zero and is copied out to
        /// clear slots.
        /// </summary>
        byte[] buffer, zeroArray;
        IntPtr zeroIntPtr;
        byte[] bigBuffer;
        /// <summary>
        /// Indexed by grid column 0–2 (hex, decimal, ASCII); the two arrays must keep the same
        /// column order.
        /// </summary>
        Func<PointerWithMask, string>[] fromPtr;
        Action<PointerWithMask, string>[] toPtr;
        /// <summary>
        /// Per row, false when the slot's bytes cannot be shown as ASCII text; drives the red
        /// warning label.
        /// </summary>
        bool[] isGoodString;
        /// <summary>
        /// Re-entrancy guard: resetting the text box inside TextChanged raises TextChanged again.
        /// </summary>
        bool changingText = false;

        IContainer components;
        Button button_RemoveAll;
        CheckBox checkBox_1wireRFID;
        Button button_Close;
        Label label_Debug;
        Label label_Warning;
        Label label1;
        Label label_Decimal;
        Label label_ASCII;
        Button IDs_export_csv;
        Button IDs_import_csv;
        CheckBox expandedList;
        Label idLengthLabel;
        Label usedSlotsLabel;
        Label usedSlotsValueLabel;
        Label idLengthValueLabel;
        DataGridView grid;
        DataGridViewTextBoxColumn Hexadecimal;
        DataGridViewTextBoxColumn Decimal;
        DataGridViewTextBoxColumn asciiText;
        DataGridViewTextBoxColumn timestampText;
        Label timestampLabel;

        public AuthorizedIdsFC(int itemSize)
        {
            this.itemSize = itemSize;

            buffer = new byte[itemSize];
            zeroArray = new byte[itemSize];
            zeroIntPtr = Marshal.AllocHGlobal(itemSize);
            Marshal.Copy(zeroArray, 0, zeroIntPtr, itemSize);
            bigBuffer = new byte[itemSize + 1];

            fromPtr = new Func<PointerWithMask, string>[] { ptrToHexString, ptrToDecimal, ptrToString };
            toPtr = new Action<PointerWithMask, string>[] { hexToPtr, decToPtr, stringToPtr };

            // Controls must exist before the lines below touch them; the MaxInputLength values set
            // in the designer code are replaced right after this with limits derived from
            // itemSize.
            InitializeComponent();

            Icon = AppStyleS.AppIcon;

            label_Warning.Text = "For Wireless registration please use [a-z A-Z 0-9] only!";

            ((DataGridViewTextBoxColumn)grid.Columns[0]).MaxInputLength = itemSize * 2;
            ((DataGridViewTextBoxColumn)grid.Columns[1]).MaxInputLength = (int)Math.Ceiling(Math.Log(Math.Pow(256.0, itemSize)));
            ((DataGridViewTextBoxColumn)grid.Columns[2]).MaxInputLength = itemSize;

            // The decimal and ASCII labels are shown only when the current hardware is not
            // reported as Eco.
            var isDebug = !HardwareVersion.Current.IsEco();
            label_ASCII.Visible = isDebug;
            label_Decimal.Visible = isDebug;

            expandedList.Visible = HardwareVersion.Current.IsAnyOf(HW.Tco4HCV, HW.Tco4LCV, HW.Pro4, HW.Eco4S_T, HW.Eco4T_RS, HW.HCV5, HW.LCV5, HW.PRO5,
                HW.SM5, HW.FTE, HW.HCV5Lite, HW.Smart5);
        }

        public bool IsOneWireRFID
        {
            get { return checkBox_1wireRFID.Checked; }
            set { checkBox_1wireRFID.Checked = value; }
        }

        public int Is250or500
        {
            set { shortListSize = value; }
        }

        public bool IsFC
        {
            set { isZentaTro = value; }
        }

        public bool IsExpandedList
        {
            get
            {
                return expandedList.Checked;
            }
            set
            {
                // disable event when set externally to load not twice
                expandedList.CheckedChanged -= expandedList_CheckedChanged;
                expandedList.Checked = value;
                expandedList.CheckedChanged += expandedList_CheckedChanged;
            }
        }

        /// <summary>
        /// Stores the complement of the caller's mask, so the default uint.MaxValue becomes 0,
        /// meaning no wildcards; GetMask inverts it back.
        /// </summary>
        public void AddItem(IntPtr ptr, uint mask = uint.MaxValue)
        {
            pointers.Add(new PointerWithMask(ptr, ~mask));
        }

        public void AddItemExtended(IntPtr ptr, uint mask = uint.MaxValue)
        {
            pointers_extended.Add(new PointerWithMask(ptr, ~mask));
        }

        /// <summary>
        /// Timestamps are matched to rows by position, so one must be added per row of whichever
        /// list is shown.
        /// </summary>
        public void AddTimestamp(uint timestamp)
        {
            fc_timestamp.Add(timestamp);
        }

        /// <summary>
        /// Reads the cell text, not fc_timestamp, so rows cleared by removeEmptyTimestamps or
        /// duplicate removal report 0 here.
        /// </summary>
        public uint GetTimestamp(int index)
        {
            return DateToUnix(grid.Rows[index].Cells[3].Value.ToString());
        }

        private void AuthorizedIdsFC_Load(object sender, EventArgs e)
        {
            // Rebuilds the whole grid; it runs on first show and again whenever the expanded
            // checkbox changes.
            grid.Rows.Clear();
            if (expandedList.Checked)
                ptrTab = pointers_extended.ToArray();
            else
                ptrTab = pointers.ToArray();
            grid.Rows.Add(ptrTab.Length);
            // Allocated before loadRows because loadCell writes into it for every row.
            isGoodString = new bool[ptrTab.Length];
            loadRows();
            updateLabelVisibility();
            idLengthValueLabel.Text = itemSize.ToString() + "B";
        }

        private void loadRows()
        {
            foreach (var row in grid.Rows.Cast<DataGridViewRow>())
            {
                row.HeaderCell.Value = (row.Index + 1).ToString();
                foreach (var cell in row.Cells.Cast<DataGridViewCell>())
                    loadCell(cell);
            }
            countUsed();
        }

        /// <summary>
        /// Seconds since the Unix epoch, formatted with the current culture's "G" pattern; 0 gives
        /// 1970-01-01 00:00:00 in that format.
        /// </summary>
        internal static string UnixToDate(UInt32 timestamp)
        {
            DateTime origin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return origin.AddSeconds(timestamp).ToString("G");
        }

        /// <summary>
        /// Inverse of UnixToDate; parsing uses the current culture, so the text must be in the same
        /// format UnixToDate produced.
        /// </summary>
        internal static UInt32 DateToUnix(string date)
        {
            DateTime origin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return (UInt32)(DateTime.Parse(date) - origin).TotalSeconds;
        }

        /// <summary>
        /// Fills one cell from memory, or from fc_timestamp for column 3, which needs at least as
        /// many timestamps as rows.
        /// </summary>
        void loadCell(DataGridViewCell cell)
        {
            if (cell.ColumnIndex == 3)
            {
                cell.Value = UnixToDate(fc_timestamp[cell.RowIndex]);
                return;
            }
            // Only ptrToString returns null here; a null marks the row as unreadable text and
            // paints the cell red.
            var s = fromPtr[cell.ColumnIndex](ptrTab[cell.RowIndex]);
            if (s == null)
            {
                isGoodString[cell.RowIndex] = false;
                cell.Value = "";
                cell.Style.BackColor = Color.Red;
                return;
            }
            // Columns load in order 0 to 2, so the ASCII column decides isGoodString for the row.
            if (cell.ColumnIndex == 2)
                isGoodString[cell.RowIndex] = true;
            cell.Value = s;
            cell.Style.BackColor = SystemColors.Window;
        }

        void removeEmptyTimestamps()
        {
            // Rows with no ID in any of the three columns get their date cell set to the epoch,
            // which GetTimestamp then reads as 0.
            foreach (var row in grid.Rows.Cast<DataGridViewRow>()
                .Where(r => r.Cells[0].Value.ToString().Equals("") &&
                            r.Cells[1].Value.ToString().Equals("") &&
                            r.Cells[2].Value.ToString().Equals("")).ToList())
            {
                row.Cells[3].Value = UnixToDate(0);
            }
        }

        /// <summary>
        /// Marks or clears rows that repeat an earlier row; returns whether any duplicate group
        /// exists.
        /// </summary>
        bool checkForDuplicates(bool remove)
        {
            // Resets the grey duplicate highlight but keeps red, which flags unreadable text.
            foreach (DataGridViewRow r in grid.Rows)
            {
                foreach (DataGridViewCell cell in r.Cells)
                {
                    if (cell.Style.BackColor != Color.Red)
                        cell.Style.BackColor = SystemColors.Window;
                }
            }

            // Empty rows are excluded; the grouping key includes the date, so the same ID with
            // different timestamps is not a duplicate.
            var duplicates = grid.Rows
                .Cast<DataGridViewRow>()
                .Where(r => !r.Cells[0].Value.ToString().Equals("") ||
                            !r.Cells[1].Value.ToString().Equals("") ||
                            !r.Cells[2].Value.ToString().Equals(""))
                .GroupBy(x => new { text = x.Cells[0].Value, dec = x.Cells[1].Value, ascii = x.Cells[2].Value, timestamp = x.Cells[3].Value })
                 .Where(g => g.Count() > 1)
                 .ToList();

            if (duplicates.Count() > 0)
            {
                foreach (var group in duplicates)
                {
                    // The first row of each group is kept; only the later copies are marked or
                    // cleared.
                    foreach (var row in group.Skip(1))
                    {
                        foreach (DataGridViewCell cell in row.Cells)
                        {
                            // Clearing runs hex, then decimal, then ASCII: hexToPtr("") zeroes the
                            // value and mask first, so decToPtr("") no longer returns early and
                            // also writes zero. Memory is cleared but the grid cells are not
                            // reloaded here.
                            if (remove)
                            {
                                if(cell.ColumnIndex == 3)
                                    cell.Value = UnixToDate(0);
                                else
                                    toPtr[cell.ColumnIndex](ptrTab[cell.RowIndex], "");
                            }
                            else if (cell.Style.BackColor != Color.Red)
                                cell.Style.BackColor = Color.LightGray;
                        }
                    }
                }
                return true;
            }
            return false;
        }

        void updateLabelVisibility()
        {
            // With no rows All returns true, so the warning stays hidden.
            var isGood = isGoodString.All(b => b);
            if (label_Warning.Visible == isGood)
                label_Warning.Visible = !isGood;
        }

        bool IsValidChar(char c)
        {
            return c <= 127 && !char.IsControl(c);
        }

        /// <summary>
        /// Returns null when the bytes are not a valid right-padded ASCII string.
        /// </summary>
        string ptrToString(PointerWithMask ptr)
        {
            try
            {
                Marshal.Copy(ptr.Pointer, buffer, 0, itemSize);
                // Byte i is paired with mask bits 2i and 2i+1; a pair of 3 shows '*', 0 shows the
                // byte, and 1 or 2 throws, which the catch below turns into null.
                var r = buffer.Zip(getBitPairs(ptr.Mask).Select(IsPairWildcard), (b, w) => w ? '*' : (char)b);
                // After the first NUL every remaining byte must be NUL, otherwise the slot holds
                // binary data.
                if (!r.SkipWhile(c => c != '\0').All(c => c == '\0'))
                    return null;
                // Text is stored last character first, so {'C','B','A',0} reads as "ABC".
                var text = r.TakeWhile(c => c != '\0').Reverse();
                if (!text.All(IsValidChar))
                    return null;
                return new string(text.ToArray());
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Reads itemSize bytes as a little-endian number; the extra zero byte keeps it
        /// non-negative, so {0xFF} gives 255 rather than -1.
        /// </summary>
        BigInteger ptrToBigInt(IntPtr ptr)
        {
            Marshal.Copy(ptr, buffer, 0, itemSize);
            return new BigInteger(buffer.Concat(new byte[1]).ToArray());
        }

        /// <summary>
        /// Infinite sequence of bits, lowest first; callers must bound it with Take or Zip.
        /// </summary>
        IEnumerable<bool> getBits(uint val)
        {
            while (true)
            {
                yield return (val & 1) != 0;
                val >>= 1;
            }
        }

        /// <summary>
        /// Only 0 (literal byte) and 3 (wildcard) are legal two-bit mask values.
        /// </summary>
        bool IsPairWildcard(uint pair)
        {
            switch(pair)
            {
                case 0: return false;
                case 3: return true;
                default:
                    throw new ApplicationException();
            }
        }

        /// <summary>
        /// Infinite sequence of two-bit groups, lowest first; bounded by the Zip with the byte
        /// buffer.
        /// </summary>
        IEnumerable<uint> getBitPairs(uint val)
        {
            while (true)
            {
                yield return val & 3;
                val >>= 2;
            }
        }

        /// <summary>
        /// Renders exactly itemSize*2 hex digits, with '*' where the mask bit for that digit is
        /// set.
        /// </summary>
        string ptrToHexString(PointerWithMask ptr)
        {
            var x = ptrToBigInt(ptr.Pointer);
            // An all-zero slot without wildcards counts as empty.
            if (x == 0 && ptr.Mask == 0)
                return "";
            // ToString("X") may add a leading '0' sign digit (255 gives "0FF"), so the string is
            // padded and then cut to the last itemSize*2 digits; with itemSize 2 that is "00FF".
            var hex = x.ToString("X").PadLeft(itemSize * 2, '0');
            // Mask bits are reversed so bit 0 maps to the last digit: value 0x1200 with mask
            // 0b0011 shows "12**".
            var r = hex
                .Substring(hex.Length - itemSize * 2, itemSize * 2)
                .Zip(getBits(ptr.Mask).Take(itemSize * 2).Reverse(), (c, b) => b ? '*' : c);
            return new string(r.ToArray());
        }

        /// <summary>
        /// A wildcard slot has no single number, so it shows empty, and so does zero.
        /// </summary>
        string ptrToDecimal(PointerWithMask ptr)
        {
            if (ptr.Mask != 0)
                return "";
            var x = ptrToBigInt(ptr.Pointer);
            if (x == 0)
                return "";
            return x.ToString();
        }

        /// <summary>
        /// Any character outside 7-bit printable ASCII rejects the edit through
        /// InvalidDataException.
        /// </summary>
        void stringToPtr(PointerWithMask ptr, string s)
        {
            if (s == null)
                return;
            if (!s.All(IsValidChar))
                throw new InvalidDataException();

            // Two mask bits per character, the first character shifted highest, so the last
            // character's pair ends in bits 0–1.
            uint mask = 0;
            foreach (var c in s)
            {
                mask <<= 2;
                if (c == '*')
                    mask |= 3;
            }

            // Text is right-aligned in the buffer and then reversed on copy: itemSize 4 and "AB"
            // give buffer {0,0,'A','B'} and memory {'B','A',0,0}, the layout ptrToString expects.
            zeroArray.CopyTo(buffer, 0);
            Encoding.ASCII.GetBytes(s, 0, s.Length, buffer, itemSize - s.Length);

            Marshal.Copy(buffer.Reverse().ToArray(), 0, ptr.Pointer, itemSize);
            ptr.Mask = mask;
        }

        /// <summary>
        /// Writes val as itemSize little-endian bytes, zero-filling the top; a value wider than
        /// itemSize makes Array.Copy throw, which the edit handler turns into a reverted edit.
        /// </summary>
        void bigIntToPtr(IntPtr ptr, BigInteger val)
        {
            var x = val.ToByteArray();
            // Drops the trailing sign byte ToByteArray adds for positive values whose top bit is
            // set, such as 255 giving {0xFF,0x00}.
            var len = x.Last() != 0 ? x.Length : x.Length - 1;
            Array.Copy(x, buffer, len);
            for (int i = len; i < itemSize; ++i)
                buffer[i] = 0;
            Marshal.Copy(buffer, 0, ptr, itemSize);
        }

        /// <summary>
        /// A successful number clears all wildcards; unparsable text throws and the edit is
        /// reverted.
        /// </summary>
        void decToPtr(PointerWithMask ptr, string s)
        {
            // Clearing the decimal cell of a wildcard slot leaves the slot untouched, since that
            // cell was empty anyway.
            if (s == "" && ptr.Mask != 0)
                return;
            if (s == string.Empty)
            {
                bigIntToPtr(ptr.Pointer, 0);
                return;
            }
            var x = BigInteger.Parse(s);
            bigIntToPtr(ptr.Pointer, x);
            ptr.Mask = 0;
        }

        /// <summary>
        /// Text longer than the slot throws ApplicationException, which the edit handler rethrows
        /// and the CSV import reports as a bad line.
        /// </summary>
        void hexToPtr(PointerWithMask ptr, string s)
        {
            if (s.Length > itemSize * 2)
                throw new ApplicationException("Invalid format");
            uint mask = 0;
            // Left-padding with '0' makes short input name the low digits; the mask takes one bit
            // per digit, rightmost digit in bit 0.
            var padded = s.PadLeft(itemSize * 2, '0');
            foreach (var c in padded)
            {
                mask <<= 1;
                if (c == '*')
                    mask |= 1;
            }

            var digits = padded.Replace('*', '0');
            // Wildcard digits are stored as 0; the "0" prefix keeps a leading digit of 8–F from
            // being read as a negative number.
            var value = BigInteger.Parse("0" + digits, System.Globalization.NumberStyles.HexNumber);
            bigIntToPtr(ptr.Pointer, value);
            ptr.Mask = mask;
        }

        /// <summary>
        /// The cell's current text becomes the fallback restored if the first keystroke is
        /// rejected.
        /// </summary>
        private void grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            editRow = e.RowIndex;
            editColumn = e.ColumnIndex;
            acceptableText = Convert.ToString(grid.Rows[editRow].Cells[editColumn].Value);
            grid.Rows[editRow].Cells[editColumn].Style.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// A row counts as used when any of the three ID cells is non-empty; the timestamp is
        /// ignored.
        /// </summary>
        private void countUsed()
        {
            var usedSlots = 0;
            var used = false;
            foreach (DataGridViewRow row in grid.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.ColumnIndex != 3 && cell.Value != null && cell.Value.ToString() != "")
                    {
                        used = true;
                        break;
                    }
                }
                if (used == true)
                    usedSlots++;
                used = false;
            }
            usedSlotsValueLabel.Text = usedSlots.ToString() + " / " + grid.Rows.Count.ToString();
        }

        /// <summary>
        /// Writes every keystroke straight to memory and re-renders the row's other columns, so all
        /// views stay in sync while typing.
        /// </summary>
        private void EditControl_TextChanged(object sender, EventArgs e)
        {
            if (changingText)
                return;
            changingText = true;
            TextBox tb = sender as TextBox;
            try
            {
                var row = grid.Rows[editRow];
                // The date column only updates fc_timestamp; an unparsable date falls to the final
                // catch and is reverted.
                if (editColumn == 3)
                {
                    acceptableText = tb.Text;
                    fc_timestamp[editRow] = DateToUnix(tb.Text);
                }
                else if (editColumn != 2 || tb.Text != "" || isGoodString[editRow])
                {
                    // Skipped when emptying an ASCII cell that never held readable text, so the
                    // slot's raw bytes are not wiped by that.
                    toPtr[editColumn](ptrTab[editRow], tb.Text);
                    foreach (var cell in row.Cells.Cast<DataGridViewCell>())
                        if (cell.ColumnIndex != editColumn)
                            loadCell(cell);
                    acceptableText = tb.Text;
                }
                // A successful ASCII write has just replaced the unreadable bytes, so the row's
                // warning state is cleared.
                if (editColumn == 2 && !isGoodString[editRow] && tb.Text != "")
                {
                    isGoodString[editRow] = true;
                    tb.BackColor = SystemColors.Window;
                }
            }
            catch (InvalidDataException)
            {
                // text setter throws exception -> don't add character
                tb.Text = acceptableText;
                tb.SelectionStart = selectionStart;
                tb.SelectionLength = selectionLength;
            }
            catch (ApplicationException)
            {
                // Catches are ordered so InvalidDataException, a subclass, is handled first; any
                // other ApplicationException, such as over-long hex, propagates.
                throw;
            }
            catch
            {
                tb.Text = acceptableText;
                tb.SelectionStart = selectionStart;
                tb.SelectionLength = selectionLength;
            }
            finally
            {
                updateLabelVisibility();
                changingText = false;
            }
            countUsed();
        }

        private void grid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            TextBox ctl = (TextBox)e.Control;
            // The grid can reuse the same editing TextBox, so handlers are attached only once per
            // control instance.
            if (editControl == null || editControl != ctl)
            {
                editControl = ctl;
                ctl.TextChanged += EditControl_TextChanged;
                ctl.KeyPress += Edit_KeyPress;
            }
        }

        /// <summary>
        /// Runs before the key changes the text, so the saved selection is where the caret belongs
        /// if the edit is reverted.
        /// </summary>
        void Edit_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            selectionStart = tb.SelectionStart;
            selectionLength = tb.SelectionLength;
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// EndEdit commits a pending cell edit before duplicates are checked.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            grid.EndEdit();
            // Yes clears the later copies and closes; No cancels the close. Empty timestamps are
            // still reset either way.
            if (checkForDuplicates(false))
            {
                var r = messageBoxHelper.msgBoxShow(this, "Duplicates found, delete them and close?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (r == DialogResult.Yes)
                    checkForDuplicates(true);
                else
                    e.Cancel = true;
            }
            removeEmptyTimestamps();
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Clears only the short list and leaves timestamps alone; clearAllExtended also zeroes
        /// every timestamp.
        /// </summary>
        void clearAll()
        {
            foreach (var ptr in pointers)
            {
                Marshal.Copy(zeroArray, 0, ptr.Pointer, itemSize);
                ptr.Mask = 0;
            }
        }

        void clearAllTimestamps()
        {
            for (int i = 0; i < fc_timestamp.Count; i++)
                fc_timestamp[i] = 0;
        }

        void clearAllExtended()
        {
            foreach (var ptr in pointers_extended)
            {
                Marshal.Copy(zeroArray, 0, ptr.Pointer, itemSize);
                ptr.Mask = 0;
            }
            clearAllTimestamps();
        }

        /// <summary>
        /// Both lists are wiped whichever is shown; ptrTab holds the same slot objects, so
        /// reloading shows the cleared memory.
        /// </summary>
        private void button_RemoveAll_Click(object sender, EventArgs e)
        {
            grid.EndEdit();
            clearAll();
            clearAllExtended();
            loadRows();
            updateLabelVisibility();
        }

        /// <summary>
        /// Reloading from memory normalises what was typed, for example padding hex to full width.
        /// </summary>
        private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            loadCell(cell);
            countUsed();
            checkForDuplicates(false);
        }

        /// <summary>
        /// Also points ptrTab at the short list, which changes the slots that later grid edits and
        /// imports write to.
        /// </summary>
        public uint GetMask(int index)
        {
            ptrTab = pointers.ToArray();
            return ~ptrTab[index].Mask;
        }

        public uint GetMaskExtended(int index)
        {
            ptrTab = pointers_extended.ToArray();
            return ~ptrTab[index].Mask;
        }

        /// <summary>
        /// The dialog's selection, 1 to 3, picks the column format used to parse each line; 0 means
        /// cancelled.
        /// </summary>
        private void IDs_import_csv_Click(object sender, EventArgs e)
        {
            var typeDialog = new AuthorizedIdsCSVtype();
            typeDialog.ShowDialog();
            if (typeDialog.selection != 0)
            {
                string line;
                int count = 0;
                int removed = 0;
                var texts = new List<string>();
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "CSV file|*.csv";

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // The shown list is cleared before reading, so slots not filled by the file
                    // end up empty.
                    if (IsExpandedList)
                        clearAllExtended();
                    else
                        clearAll();
                    StreamReader sr = new StreamReader(ofd.FileName);
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (grid.Rows.Count <= count)
                        {
                            messageBoxHelper.msgBoxShow(this, "CSV file has too many rows", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;
                        }
                        // Repeated non-empty lines are skipped and counted; empty lines are never
                        // recorded, so several blank lines all import.
                        if (texts.Contains(line))
                        {
                            removed++;
                            continue;
                        }
                        try
                        {
                            toPtr[typeDialog.selection - 1](ptrTab[count], line);
                        }
                        catch
                        {
                            // count only advances on accepted lines, so the number shown is the
                            // slot being filled, not the file line.
                            messageBoxHelper.msgBoxShow(this, "Bad CSV format at line: " + (count + 1).ToString(), "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        }
                        if (line != "")
                            texts.Add(line);
                        count++;
                    }
                    loadRows();
                    updateLabelVisibility();
                    sr.Close();
                }
                if (removed > 0)
                {
                    messageBoxHelper.msgBoxShow(this, "Found and removed duplicates: " + removed.ToString(), "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Writes the chosen column's text, one line per row, empty rows included, so the file
        /// lines up with the slots for re-import.
        /// </summary>
        private void IDs_export_csv_Click(object sender, EventArgs e)
        {
            var typeDialog = new AuthorizedIdsCSVtype();
            typeDialog.ShowDialog();
            if (typeDialog.selection != 0)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.FileName = $"export.csv";
                sfd.Filter = "CSV file|*.csv";

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    StreamWriter sw = new StreamWriter(sfd.FileName);
                    foreach (DataGridViewRow row in grid.Rows)
                        sw.WriteLine(row.Cells[typeDialog.selection - 1].Value);
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Committing the edit first writes it to the old list before ptrTab is rebuilt from the
        /// other one.
        /// </summary>
        private void expandedList_CheckedChanged(object sender, EventArgs e)
        {
            grid.EndEdit();
            AuthorizedIdsFC_Load(null, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the column MaxInputLength values set here are overwritten in the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(AuthorizedIdsFC));
            var headerStyle = new DataGridViewCellStyle();
            var cellStyle = new DataGridViewCellStyle();
            var rowHeaderStyle = new DataGridViewCellStyle();
            button_RemoveAll = new Button();
            checkBox_1wireRFID = new CheckBox();
            button_Close = new Button();
            label_Debug = new Label();
            label_Warning = new Label();
            label1 = new Label();
            label_Decimal = new Label();
            label_ASCII = new Label();
            IDs_export_csv = new Button();
            IDs_import_csv = new Button();
            expandedList = new CheckBox();
            idLengthLabel = new Label();
            usedSlotsLabel = new Label();
            usedSlotsValueLabel = new Label();
            idLengthValueLabel = new Label();
            grid = new DataGridView();
            Hexadecimal = new DataGridViewTextBoxColumn();
            Decimal = new DataGridViewTextBoxColumn();
            asciiText = new DataGridViewTextBoxColumn();
            timestampText = new DataGridViewTextBoxColumn();
            timestampLabel = new Label();
            ((ISupportInitialize)grid).BeginInit();
            SuspendLayout();

            resources.ApplyResources(button_RemoveAll, "button_RemoveAll");
            button_RemoveAll.Name = "button_RemoveAll";
            button_RemoveAll.UseVisualStyleBackColor = true;
            button_RemoveAll.Click += button_RemoveAll_Click;

            resources.ApplyResources(checkBox_1wireRFID, "checkBox_1wireRFID");
            checkBox_1wireRFID.Name = "checkBox_1wireRFID";
            checkBox_1wireRFID.UseVisualStyleBackColor = true;

            resources.ApplyResources(button_Close, "button_Close");
            button_Close.Name = "button_Close";
            button_Close.UseVisualStyleBackColor = true;
            button_Close.Click += button_Close_Click;

            resources.ApplyResources(label_Debug, "label_Debug");
            label_Debug.Name = "label_Debug";

            resources.ApplyResources(label_Warning, "label_Warning");
            label_Warning.ForeColor = Color.Red;
            label_Warning.Name = "label_Warning";

            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";

            resources.ApplyResources(label_Decimal, "label_Decimal");
            label_Decimal.Name = "label_Decimal";

            resources.ApplyResources(label_ASCII, "label_ASCII");
            label_ASCII.Name = "label_ASCII";

            resources.ApplyResources(IDs_export_csv, "IDs_export_csv");
            IDs_export_csv.Name = "IDs_export_csv";
            IDs_export_csv.UseVisualStyleBackColor = true;
            IDs_export_csv.Click += IDs_export_csv_Click;

            resources.ApplyResources(IDs_import_csv, "IDs_import_csv");
            IDs_import_csv.Name = "IDs_import_csv";
            IDs_import_csv.UseVisualStyleBackColor = true;
            IDs_import_csv.Click += IDs_import_csv_Click;

            resources.ApplyResources(expandedList, "expandedList");
            expandedList.Name = "expandedList";
            expandedList.UseVisualStyleBackColor = true;
            expandedList.CheckedChanged += expandedList_CheckedChanged;

            resources.ApplyResources(idLengthLabel, "idLengthLabel");
            idLengthLabel.Name = "idLengthLabel";

            resources.ApplyResources(usedSlotsLabel, "usedSlotsLabel");
            usedSlotsLabel.Name = "usedSlotsLabel";

            resources.ApplyResources(usedSlotsValueLabel, "usedSlotsValueLabel");
            usedSlotsValueLabel.Name = "usedSlotsValueLabel";

            resources.ApplyResources(idLengthValueLabel, "idLengthValueLabel");
            idLengthValueLabel.Name = "idLengthValueLabel";

            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeColumns = false;
            grid.AllowUserToResizeRows = false;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 186);
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            grid.ColumnHeadersDefaultCellStyle = headerStyle;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid.Columns.AddRange(new DataGridViewColumn[] { Hexadecimal, Decimal, asciiText, timestampText });
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("Courier New", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = SystemColors.Highlight;
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            grid.DefaultCellStyle = cellStyle;
            resources.ApplyResources(grid, "grid");
            grid.Name = "grid";
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            rowHeaderStyle.BackColor = SystemColors.Control;
            rowHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            rowHeaderStyle.ForeColor = SystemColors.WindowText;
            rowHeaderStyle.NullValue = null;
            rowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            grid.RowHeadersDefaultCellStyle = rowHeaderStyle;
            grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grid.ShowCellErrors = false;
            grid.ShowCellToolTips = false;
            grid.ShowEditingIcon = false;
            grid.ShowRowErrors = false;
            grid.CellBeginEdit += grid_CellBeginEdit;
            grid.CellEndEdit += grid_CellEndEdit;
            grid.EditingControlShowing += grid_EditingControlShowing;

            resources.ApplyResources(Hexadecimal, "Hexadecimal");
            Hexadecimal.MaxInputLength = 16;
            Hexadecimal.Name = "Hexadecimal";
            Hexadecimal.Resizable = DataGridViewTriState.False;
            Hexadecimal.SortMode = DataGridViewColumnSortMode.NotSortable;

            resources.ApplyResources(Decimal, "Decimal");
            Decimal.MaxInputLength = 20;
            Decimal.Name = "Decimal";
            Decimal.Resizable = DataGridViewTriState.False;
            Decimal.SortMode = DataGridViewColumnSortMode.NotSortable;

            resources.ApplyResources(asciiText, "asciiText");
            asciiText.MaxInputLength = 8;
            asciiText.Name = "asciiText";
            asciiText.Resizable = DataGridViewTriState.False;
            asciiText.SortMode = DataGridViewColumnSortMode.NotSortable;

            resources.ApplyResources(timestampText, "timestampText");
            timestampText.Name = "timestampText";

            resources.ApplyResources(timestampLabel, "timestampLabel");
            timestampLabel.Name = "timestampLabel";

            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(timestampLabel);
            Controls.Add(usedSlotsValueLabel);
            Controls.Add(usedSlotsLabel);
            Controls.Add(idLengthValueLabel);
            Controls.Add(idLengthLabel);
            Controls.Add(expandedList);
            Controls.Add(IDs_import_csv);
            Controls.Add(IDs_export_csv);
            Controls.Add(label_ASCII);
            Controls.Add(label_Decimal);
            Controls.Add(label1);
            Controls.Add(grid);
            Controls.Add(checkBox_1wireRFID);
            Controls.Add(button_RemoveAll);
            Controls.Add(label_Warning);
            Controls.Add(button_Close);
            Controls.Add(label_Debug);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AuthorizedIdsFC";
            Load += AuthorizedIdsFC_Load;
            ((ISupportInitialize)grid).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
