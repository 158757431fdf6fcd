/*
 * Edits a table of custom CAN message definitions, one row per symbol and at most symbolsCount
 * rows, or instead holds a whole encrypted configuration file as raw bytes. The public
 * initNewSymbol, set and get methods give index-based access to each row, and CSV import and
 * export go through those same methods, so a CSV line and a row carry the same fields. Grid event
 * handlers keep hex IDs and multiplexer values padded to the width that the message type or
 * multiplexer length allows, and they cap bit positions so that start plus length stays within 64.
 * They also offer in the destination drop-down only destinations that no other row uses. The data
 * source combo switches between the editable table and the encrypted-file controls. The encrypted
 * file is only checked for its header and record counts, kept in diffContent, and tracked through
 * encCfgUsed and delEncCfg.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PelmeRa
{
    public partial class CustomCan : Form
    {
        /// <summary>
        /// Inclusive bounds of the parameter indices that ImportEncrypted counts as custom CAN
        /// records; set through setEngCCParamId, and both stay 0 until it is called.
        /// </summary>
        private int d_id_eng_custom_can_str;
        private int d_id_eng_custom_can_end;

        /// <summary>
        /// Index into CustomCanCfgSources: 0 is the table, 1 the encrypted file. Setting it from
        /// code does not raise SelectionChangeCommitted, which fires only for user selection, so
        /// the matching visibility is applied later by CustomCan_Load.
        /// </summary>
        public int cfgSrc { get { return cbCustomCanCfgSource.SelectedIndex; } set { cbCustomCanCfgSource.SelectedIndex = value; } }

        /// <summary>
        /// Values match the positions in MsgTypes and in the MsgTypeData item list, so a cast enum
        /// indexes either one, and getMsgType returns the same numbers.
        /// </summary>
        private enum MsgTypesEnums { Standard = 0, Extended = 1, J1939 = 2 };
        /// <summary>
        /// Hex digit counts for a message ID of each type, not counting the 0x prefix: three digits
        /// reach 0x7FF, four reach 0xFFFF and eight reach 0x1FFFFFFF.
        /// </summary>
        const int STANDARD_LENGTH = 3;
        const int J1939_LENGTH = 4;
        const int EXTENDED_LENGTH = 8;

        const uint STANDARD_MAX = 0x7ff;    // 2047
        const uint J1939_MAX = 0xffff;      // 65535
        const uint EXTENDED_MAX = 0x1fffffff;// 536 870 911

        /// <summary>
        /// The order of these arrays defines the numbers stored per row: getMsgType, getMsgFormat
        /// and getChannel return positions in them and the matching setters take the same
        /// positions, so reordering changes what exported CSV numbers mean.
        /// </summary>
        private string[] MsgTypes = { "Standard", "Extended", "J1939" };
        private string[] MsgFormats = { "Little-endian", "Big-endian" };
        /// <summary>
        /// Entry 1 is compared by text in cbCustomCanCfgSource_SelectionChangeCommitted and entry 0
        /// in CustomCan_FormClosing.
        /// </summary>
        private string[] CustomCanCfgSources = { "Configuration", "Encrypted file" };
        /// <summary>
        /// Entry i is tied to four-bit field i of the cansChecked constructor argument.
        /// </summary>
        private string[] CanChannels = { "CAN1", "CAN2" };

        /// <summary>
        /// Row limit: initNewSymbol refuses to add beyond it and CustomCanTable_CheckRowCount
        /// disables the add button when it is reached.
        /// </summary>
        private int symbolsCount;
        /// <summary>
        /// Numeric columns built in code rather than in the designer; the create methods insert
        /// them between designer columns, and cells are afterwards found by each column's Name.
        /// </summary>
        private NumericUpDownColumn FactorData;
        private NumericUpDownColumn OffsetData;
        private NumericUpDownColumn FilterMinData;
        private NumericUpDownColumn FilterMaxData;
        private NumericUpDownColumn StartData;
        private NumericUpDownColumn LengthData;
        private NumericUpDownColumn MultStartData;
        private NumericUpDownColumn MultLengthData;
        /// <summary>
        /// Set when the user erases the encrypted data and cleared by a successful encrypted
        /// import; exposed through getDelEncCfg.
        /// </summary>
        private bool delEncCfg = false;




        /// <summary>
        /// Maps each destination string back to the key it was listed under, for getDestId. It is
        /// filled with Dictionary.Add, so the same string under two keys throws in the constructor.
        /// </summary>
        Dictionary<string, int> invDestIo = new Dictionary<string, int>();
        /// <summary>
        /// Key-ordered copy of destIo; setDestId turns a key and part into a string through it, and
        /// getDestId finds a string's position in its list.
        /// </summary>
        Dictionary<int, List<string>> localDestIo;

        /// <summary>
        /// Message ID and multiplexer value cells hold text such as 0x1A3; each reader and fixer
        /// strips these two characters before parsing the rest as hex.
        /// </summary>
        private const string hexPrefix = "0x";
        /// <summary>
        /// Placeholder destination for new rows. It is not in invDestIo, so getDestId finds no key
        /// for it, and InvalidRowsWarning asks before closing while any row still has it.
        /// </summary>
        private const string defaultDest = "0; default";
        /// <summary>
        /// delDestIoStr is scratch space rebuilt for every destination drop-down; allDestIoStr
        /// keeps the full list, default first, in the order the combo column was filled.
        /// </summary>
        private List<string> delDestIoStr = new List<string>();
        private List<string> allDestIoStr = new List<string>();


        /// <summary>
        /// destIo maps a destination key to its display strings; cansChecked packs one four-bit
        /// field per CAN channel, with the lowest bits for CAN1.
        /// </summary>
        public CustomCan(int symbolsCount, Dictionary<Int32, List<string>> destIo, byte cansChecked)
        {
            InitializeComponent();

            Icon = AppStyleS.AppIcon;
            Text = "Custom CAN configuration";
            this.symbolsCount = symbolsCount;

            // Ordered copy so the destination lists below are filled key by key, e.g. keys 5 and 2
            // are listed with 2 first.
            localDestIo = destIo.OrderBy(tempDestIo => tempDestIo.Key).ToDictionary(tempDestIo => tempDestIo.Key, tempDestIo => tempDestIo.Value);

            // Layout stays suspended while eight columns are inserted and the item lists are
            // filled, and it is resumed at the end of the constructor.
            this.SuspendLayout();

            // Extremely important to avoid crash
            CustomCanTable.AllowUserToAddRows = false;

            // create columns
            createFactorColumn();
            // Each create method inserts relative to the current index of a designer column, so
            // this call order matters. The resulting order is Destination, Interface, Message
            // type, Message ID, Start bit, Length, Data format, Filter min, Filter max, Factor,
            // Offset, Multiplexer value, Multiplexer start bit, Multiplexer length.
            createOffsetColumn();
            createFilterMinColumn();
            createFilterMaxColumn();
            createStartColumn();
            createLengthColumn();
            createMultStartColumn();
            createMultLengthColumn();

            // Only user-initiated adds and deletes refresh the add button here; rows added from
            // code through initNewSymbol do not raise UserAddedRow.
            CustomCanTable.UserAddedRow += CustomCanTable_CheckRowCount;
            CustomCanTable.UserDeletedRow += CustomCanTable_CheckRowCount;

            // Commits each edit as soon as a cell turns dirty, so combo choices and typed hex take
            // effect without leaving the cell.
            CustomCanTable.CurrentCellDirtyStateChanged += CustomCanTable_CurrentCellDirtyStateChanged;

            // EditingControlShowing fits the editor to the cell (hex key filter, destination list,
            // bit-range maximum); CellFormatting handles colours and the multiplexer read-only
            // state.
            CustomCanTable.EditingControlShowing += CustomCanTable_EditingControlShowing;
            CustomCanTable.CellFormatting += CustomCanTable_CellFormatting;

            // Entering a hex cell starts editing at once, with the digits after 0x selected.
            CustomCanTable.CellEnter += CustomCanTable_CellEnter;

            CustomCanTable.AllowUserToResizeRows = false;

            // add CAN channels
            for (int i = 0; i < CanChannels.Length; i++)
            {
                // A channel is offered when its four-bit field is non-zero. For example,
                // cansChecked 0x10 gives 0 for CAN1 and 1 for CAN2, so only CAN2 is listed; it
                // becomes Items[0], the default for new rows.
                if (((cansChecked >> (i * 4)) & 0xF) > 0)
                {
                    CanChannel.Items.Add(CanChannels[i]);
                }
            }

            // Items are added in array order, so SelectedIndex equals the array index that cfgSrc
            // exposes.
            foreach (string cust in CustomCanCfgSources)
            {
                cbCustomCanCfgSource.Items.Add(cust);
            }

            // The handler is also called directly from CustomCan_Load with null arguments, so it
            // must not use sender or e.
            cbCustomCanCfgSource.SelectionChangeCommitted += cbCustomCanCfgSource_SelectionChangeCommitted;

            // Item order equals MsgFormats order, which getMsgFormat and setMsgFormat rely on when
            // they convert between index and text.
            foreach (string format in MsgFormats)
            {
                MsgFormatData.Items.Add(format);
            }
            // Item order equals MsgTypes and MsgTypesEnums order, which setMsgType indexes and
            // getMsgType searches.
            foreach (string type in MsgTypes)
            {
                MsgTypeData.Items.Add(type);
            }

            // Dest parameter set ON
            DestData.Items.Add(defaultDest);
            // The default entry comes first in both the combo column and allDestIoStr, so
            // DestDataFixSelectedVisibility always lists it first.
            allDestIoStr.Add(defaultDest);
            // Strings are listed by key, then in their order inside each key's list; that inner
            // position plus one is the part number used by setDestId and getDestId.
            foreach (KeyValuePair<Int32, List<string>> dest in localDestIo)
            {
                foreach (string destIoStr in dest.Value)
                {
                    DestData.Items.Add(destIoStr);
                    invDestIo.Add(destIoStr, dest.Key);
                    allDestIoStr.Add(destIoStr);
                }

            }
            this.ResumeLayout(false);
        }


        /// <summary>
        /// Factor column, displayed with six decimals, with a range of ±65535 taken from the cell
        /// Minimum and Maximum that setFactor clamps to.
        /// </summary>
        private void createFactorColumn()
        {
            FactorData = new NumericUpDownColumn(-65535, 65535, "F6");
            FactorData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            FactorData.HeaderText = "Factor";
            FactorData.MinimumWidth = 70;
            FactorData.Name = "FactorData";
            // Insert after MsgFormatData
            CustomCanTable.Columns.Insert(CustomCanTable.Columns.IndexOf(MsgFormatData) + 1, FactorData);
        }

        /// <summary>
        /// Offset column with three decimals and the same ±65535 range. The +2 places it right
        /// after Factor, which sits at +1.
        /// </summary>
        private void createOffsetColumn()
        {
            OffsetData = new NumericUpDownColumn(-65535, 65535, "F3");
            OffsetData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            OffsetData.HeaderText = "Offset";
            OffsetData.MinimumWidth = 70;
            OffsetData.Name = "OffsetData";
            // Insert after MsgFormatData
            CustomCanTable.Columns.Insert(CustomCanTable.Columns.IndexOf(MsgFormatData) + 2, OffsetData);
        }

        /// <summary>
        /// Integer filter bounds over the whole uint range. Inserted at +1 once Factor and Offset
        /// exist, so Filter min ends up before both of them.
        /// </summary>
        private void createFilterMinColumn()
        {
            FilterMinData = new NumericUpDownColumn(uint.MinValue, uint.MaxValue, "F0");
            FilterMinData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            FilterMinData.HeaderText = "Filter min";
            FilterMinData.MinimumWidth = 70;
            FilterMinData.Name = "FilterMinData";
            // Insert after MsgFormatData
            CustomCanTable.Columns.Insert(CustomCanTable.Columns.IndexOf(MsgFormatData) + 1, FilterMinData);
        }

        /// <summary>
        /// Inserted at +2, right after Filter min, giving the sequence Data format, Filter min,
        /// Filter max, Factor, Offset.
        /// </summary>
        private void createFilterMaxColumn()
        {
            FilterMaxData = new NumericUpDownColumn(uint.MinValue, uint.MaxValue, "F0");
            FilterMaxData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            FilterMaxData.HeaderText = "Filter max";
            FilterMaxData.MinimumWidth = 70;
            FilterMaxData.Name = "FilterMaxData";
            // Insert after MsgFormatData
            CustomCanTable.Columns.Insert(CustomCanTable.Columns.IndexOf(MsgFormatData) + 2, FilterMaxData);
        }
        /// <summary>
        /// Start bit 0..63; the editor narrows the maximum further in
        /// CustomCanTable_EditingControlShowing. The cell Name is MsgStartData, and lookups use
        /// that name rather than the field name.
        /// </summary>
        private void createStartColumn()
        {
            StartData = new NumericUpDownColumn(0, 63, "F0");
            StartData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            StartData.HeaderText = "Start bit";
            StartData.MinimumWidth = 40;
            StartData.Name = "MsgStartData";
            // Insert after MsgIdData
            CustomCanTable.Columns.Insert(CustomCanTable.Columns.IndexOf(MsgIdData) + 1, StartData);
        }

        /// <summary>
        /// Length 0..64 bits, with cell Name MsgLengthData; a 0 here is painted red and triggers
        /// InvalidRowsWarning.
        /// </summary>
        private void createLengthColumn()
        {
            LengthData = new NumericUpDownColumn(0, 64, "F0");
            LengthData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            LengthData.HeaderText = "Length, bits";
            LengthData.MinimumWidth = 40;
            LengthData.Name = "MsgLengthData";
            // Insert after MsgIdData
            CustomCanTable.Columns.Insert(CustomCanTable.Columns.IndexOf(MsgIdData) + 2, LengthData);
        }
        /// <summary>
        /// Multiplexer start bit 0..63, placed right after Multiplexer value.
        /// </summary>
        private void createMultStartColumn()
        {
            MultStartData = new NumericUpDownColumn(0, 63, "F0");
            MultStartData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            MultStartData.HeaderText = "Multiplexer start bit";
            MultStartData.MinimumWidth = 40;
            MultStartData.Name = "MultStartData";
            // Insert after MultValueData
            CustomCanTable.Columns.Insert(CustomCanTable.Columns.IndexOf(MultValueData) + 1, MultStartData);
        }

        /// <summary>
        /// Multiplexer length 0..16 bits. A 0 makes CellFormatting lock the value and start cells,
        /// and 8 or less narrows the value to two hex digits in multValueFixLength.
        /// </summary>
        private void createMultLengthColumn()
        {
            MultLengthData = new NumericUpDownColumn(0, 16, "F0");
            MultLengthData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            MultLengthData.HeaderText = "Multiplexer length, bits";
            MultLengthData.MinimumWidth = 40;
            MultLengthData.Name = "MultLengthData";
            // Insert after MultValueData
            CustomCanTable.Columns.Insert(CustomCanTable.Columns.IndexOf(MultValueData) + 2, MultLengthData);
        }


        /// <summary>
        /// Enables the add button while rows remain below symbolsCount: 9 rows of 10 enables it, 10
        /// of 10 disables it. sender and e are unused, so CustomCan_Load can pass nulls.
        /// </summary>
        private void CustomCanTable_CheckRowCount(Object sender, EventArgs e)
        {
            if (CustomCanTable.Rows.Count < symbolsCount)
            {
                bAddSymbol.Enabled = true;
            }
            else
            {
                bAddSymbol.Enabled = false;
            }
        }


        /// <summary>
        /// Rewrites a row's multiplexer value as 0x plus exactly two hex digits when its
        /// multiplexer length is 8 or less, or four otherwise. It also sets the whole column's
        /// MaxInputLength to match, so that limit follows the last row fixed.
        /// </summary>
        private void multValueFixLength(int rowIndex)
        {
            // A null cell is treated as empty and becomes 0x00 or 0x0000 after padding.
            string strMultValue = (CustomCanTable.Rows[rowIndex].Cells["MultValueData"].Value == null) ? ("") : (CustomCanTable.Rows[rowIndex].Cells["MultValueData"].Value.ToString());
            // remove 0x
            if (strMultValue.StartsWith(hexPrefix))
            {
                strMultValue = strMultValue.Substring(hexPrefix.Length, strMultValue.Length - hexPrefix.Length);
            }

            // max MultValue length depends on MultLength
            if (Convert.ToInt64(CustomCanTable.Rows[rowIndex].Cells["MultLengthData"].Value) <= 8)
            {
                ((DataGridViewTextBoxColumn)CustomCanTable.Columns["MultValueData"]).MaxInputLength = 2 + hexPrefix.Length;
            }
            else
            {
                ((DataGridViewTextBoxColumn)CustomCanTable.Columns["MultValueData"]).MaxInputLength = 4 + hexPrefix.Length;
            }
            // adjust length
            if (strMultValue.Length > (((DataGridViewTextBoxColumn)CustomCanTable.Columns["MultValueData"]).MaxInputLength) - hexPrefix.Length)
            {
                // Text that is too long keeps its rightmost digits: with length 8 the limit is two
                // digits, so 1A3 becomes A3. Shorter text is left-padded, so with length 12 a
                // value of 5 becomes 0005.
                strMultValue = strMultValue.Substring(strMultValue.Length - (((DataGridViewTextBoxColumn)CustomCanTable.Columns["MultValueData"]).MaxInputLength - hexPrefix.Length), ((DataGridViewTextBoxColumn)CustomCanTable.Columns["MultValueData"]).MaxInputLength - hexPrefix.Length);
            }
            else
            {
                // add 0 from left
                for (int i = strMultValue.Length; i < (((DataGridViewTextBoxColumn)CustomCanTable.Columns["MultValueData"]).MaxInputLength) - hexPrefix.Length; i++)
                {
                    strMultValue = strMultValue.Insert(0, "0");
                }
            }
            // The prefix is put back so the cell always starts with 0x, which the Substring calls
            // in the getters expect.
            strMultValue = hexPrefix + strMultValue;
            CustomCanTable.Rows[rowIndex].Cells["MultValueData"].Value = strMultValue;

        }
        /// <summary>
        /// Rewrites a row's message ID as 0x plus the digit count of its type (3 for Standard, 4
        /// for J1939, 8 for Extended). It clamps Standard and Extended IDs to their maximum and
        /// sets the column MaxInputLength for that type.
        /// </summary>
        private void msgIdFixLength(int rowIndex)
        {
            string strMsgId;
            uint intMsgId;

            strMsgId = (CustomCanTable.Rows[rowIndex].Cells["MsgIdData"].Value == null) ? ("") : (CustomCanTable.Rows[rowIndex].Cells["MsgIdData"].Value.ToString());

            // remove 0x
            if (strMsgId.StartsWith(hexPrefix))
            {
                strMsgId = strMsgId.Substring(hexPrefix.Length, strMsgId.Length - hexPrefix.Length);
            }
            // Empty text after the prefix becomes 0, so the hex parse has input and the result
            // pads to all zeros, e.g. 0x000 for Standard.
            if (strMsgId == "")
            {
                strMsgId = "0";
            }

            // MsgTypeData must already hold a value; setMsgId and the dirty-state handler both
            // reach this after the type is set.
            if (CustomCanTable.Rows[rowIndex].Cells["MsgTypeData"].Value.ToString() == MsgTypes[(int)MsgTypesEnums.Standard])
            {
                ((DataGridViewTextBoxColumn)CustomCanTable.Columns["MsgIdData"]).MaxInputLength = STANDARD_LENGTH + hexPrefix.Length;

                // A value above the limit is replaced by the maximum rather than trimmed: 0x9FF is
                // 2559, above 2047, so it becomes 7FF.
                intMsgId = Convert.ToUInt32(strMsgId, 16);
                if (intMsgId > STANDARD_MAX)
                {
                    strMsgId = STANDARD_MAX.ToString("X");
                }

            }
            else if (CustomCanTable.Rows[rowIndex].Cells["MsgTypeData"].Value.ToString() == MsgTypes[(int)MsgTypesEnums.J1939])
            {
                ((DataGridViewTextBoxColumn)CustomCanTable.Columns["MsgIdData"]).MaxInputLength = J1939_LENGTH + hexPrefix.Length;
            }
            else
            {
                ((DataGridViewTextBoxColumn)CustomCanTable.Columns["MsgIdData"]).MaxInputLength = EXTENDED_LENGTH + hexPrefix.Length;

                // J1939 IDs get no value check and are only cut to four digits below. Extended IDs
                // such as 12 are padded to 00000012, and anything above 1FFFFFFF becomes 1FFFFFFF.
                intMsgId = Convert.ToUInt32(strMsgId, 16);
                if (intMsgId > EXTENDED_MAX)
                {
                    strMsgId = EXTENDED_MAX.ToString("X");
                }

            }
            // adjust length

            if (strMsgId.Length > (((DataGridViewTextBoxColumn)CustomCanTable.Columns["MsgIdData"]).MaxInputLength) - hexPrefix.Length)
            {
                // Excess digits are dropped from the left, so a J1939 ID typed as 12345 keeps
                // 2345.
                strMsgId = strMsgId.Substring(strMsgId.Length - (((DataGridViewTextBoxColumn)CustomCanTable.Columns["MsgIdData"]).MaxInputLength - hexPrefix.Length), ((DataGridViewTextBoxColumn)CustomCanTable.Columns["MsgIdData"]).MaxInputLength - hexPrefix.Length);
            }
            else
            {
                // add 0 from left
                for (int i = strMsgId.Length; i < (((DataGridViewTextBoxColumn)CustomCanTable.Columns["MsgIdData"]).MaxInputLength) - hexPrefix.Length; i++)
                {
                    strMsgId = strMsgId.Insert(0, "0");
                }
            }
            strMsgId = hexPrefix + strMsgId;
            CustomCanTable.Rows[rowIndex].Cells["MsgIdData"].Value = strMsgId;
        }



        /// <summary>
        /// Runs whenever the current cell turns dirty. Committing clears the dirty flag, so the
        /// next change raises the event again, and the fix-up methods run on each change rather
        /// than only when the cell is left.
        /// </summary>
        private void CustomCanTable_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            int currRowIdx = CustomCanTable.CurrentCell.RowIndex;
            int currColIdx = CustomCanTable.CurrentCell.ColumnIndex;


            if (CustomCanTable.IsCurrentCellDirty)
            {
                // Commit first so msgIdFixLength reads the newly chosen type or typed text, not
                // the previous value. A type change re-pads the existing ID, e.g. Standard 0x7FF
                // switched to Extended becomes 0x000007FF.
                if ((CustomCanTable.Columns["MsgTypeData"].Index == currColIdx) || (CustomCanTable.Columns["MsgIdData"].Index == currColIdx))
                {
                    CustomCanTable.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    msgIdFixLength(currRowIdx);
                }
            }

            if (CustomCanTable.IsCurrentCellDirty)
            {
                // Same pattern for the multiplexer: a length change re-pads the value, e.g. 0xA3
                // becomes 0x00A3 when the length goes from 8 to 12.
                if ((CustomCanTable.Columns["MultValueData"].Index == currColIdx) || (CustomCanTable.Columns["MultLengthData"].Index == currColIdx))
                {
                    CustomCanTable.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    multValueFixLength(currRowIdx);
                }
            }
            // Commits edits in every other column, such as destination, channel and the numeric
            // cells, as soon as they change.
            CustomCanTable.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Adjusts the editing control about to be shown for the current cell; the grid reuses
        /// these controls, so each setting here is reapplied on every edit.
        /// </summary>
        private void CustomCanTable_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            int currColIdx = CustomCanTable.CurrentCell.ColumnIndex;
            int currRowIdx = CustomCanTable.CurrentCell.RowIndex;

            if ((currColIdx == CustomCanTable.Columns["MsgIdData"].Index) || (currColIdx == CustomCanTable.Columns["MultValueData"].Index))
            {
                DataGridViewTextBoxEditingControl tb = (DataGridViewTextBoxEditingControl)e.Control;
                // Detach before attaching, because the same text-box editor is reused for each
                // text cell; without this, every edit would add one more handler.
                tb.KeyPress -= new KeyPressEventHandler(HexData_KeyPress);
                tb.KeyPress += new KeyPressEventHandler(HexData_KeyPress);
                // Puts the caret after the 0x prefix.
                tb.SelectionStart = hexPrefix.Length;
            }
            else if (currColIdx == CustomCanTable.Columns["DestData"].Index)
            {
                DataGridViewComboBoxEditingControl dataGridViewComboBoxEditingControl = (DataGridViewComboBoxEditingControl)e.Control;
                // Narrows the destination list before the drop-down opens.
                DestDataFixSelectedVisibility(dataGridViewComboBoxEditingControl);
            }
            else if (currColIdx == CustomCanTable.Columns["MsgStartData"].Index)
            {
                NumericUpDownEditingControl num = (NumericUpDownEditingControl)e.Control;
                // The start maximum is 64 minus the length, with a zero length counted as one so
                // the start never passes 63: length 8 allows starts up to 56, length 0 up to 63.
                int length = (Convert.ToByte(CustomCanTable.Rows[currRowIdx].Cells["MsgLengthData"].Value) != 0) ?
                    (Convert.ToByte(CustomCanTable.Rows[currRowIdx].Cells["MsgLengthData"].Value)) : (1);
                num.Maximum = 64 - length;

            }
            else if (currColIdx == CustomCanTable.Columns["MsgLengthData"].Index)
            {
                NumericUpDownEditingControl num = (NumericUpDownEditingControl)e.Control;
                // The length maximum is 64 minus the current start, so start 60 allows at most 4
                // bits.
                num.Maximum = 64 - Convert.ToByte(CustomCanTable.Rows[currRowIdx].Cells["MsgStartData"].Value);
            }
            else if (currColIdx == CustomCanTable.Columns["MultStartData"].Index)
            {
                NumericUpDownEditingControl num = (NumericUpDownEditingControl)e.Control;
                // Same rule for the multiplexer start: multiplexer length 16 allows starts up to
                // 48, length 0 up to 63.
                int length = (Convert.ToByte(CustomCanTable.Rows[currRowIdx].Cells["MultLengthData"].Value) != 0) ?
                    (Convert.ToByte(CustomCanTable.Rows[currRowIdx].Cells["MultLengthData"].Value)) : (1);
                num.Maximum = 64 - length;

            }
            else if (currColIdx == CustomCanTable.Columns["MultLengthData"].Index)
            {
                NumericUpDownEditingControl num = (NumericUpDownEditingControl)e.Control;
                // The multiplexer length is capped both by the 16-bit column limit and by the room
                // left: start 56 allows 8, start 10 allows 16.
                num.Maximum = Math.Min(16, 64 - Convert.ToByte(CustomCanTable.Rows[currRowIdx].Cells["MultStartData"].Value));
            }

        }
        /// <summary>
        /// Accepts control keys such as Backspace, digits, and the letters a to f in either case;
        /// any other key is marked handled and never reaches the text box. Char.IsDigit also
        /// accepts decimal digits from other scripts.
        /// </summary>
        private void HexData_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar)
               && !Char.IsDigit(e.KeyChar) &&
               (e.KeyChar != 'a')
               && (e.KeyChar != 'b') && (e.KeyChar != 'c') && (e.KeyChar != 'd') &&
               (e.KeyChar != 'e') && (e.KeyChar != 'f') && (e.KeyChar != 'A') && (e.KeyChar != 'B') &&
               (e.KeyChar != 'C') && (e.KeyChar != 'D') && (e.KeyChar != 'E') && (e.KeyChar != 'F'))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// When a hex cell that is not read-only is entered, editing starts straight away with the
        /// digits after 0x selected, so typing replaces the value while the prefix stays.
        /// </summary>
        private void CustomCanTable_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int currColIdx = CustomCanTable.CurrentCell.ColumnIndex;
            int currRowIdx = CustomCanTable.CurrentCell.RowIndex;

            if ((currColIdx == CustomCanTable.Columns["MsgIdData"].Index) || (currColIdx == CustomCanTable.Columns["MultValueData"].Index))
            {

                // The multiplexer value is read-only when the multiplexer length is 0, as set by
                // CustomCanTable_CellFormatting; such cells are not put into edit mode.
                if (!CustomCanTable.Rows[currRowIdx].Cells[currColIdx].ReadOnly)
                {
                    CustomCanTable.BeginEdit(false);
                    ((System.Windows.Forms.TextBox)CustomCanTable.EditingControl).Select(hexPrefix.Length, ((System.Windows.Forms.TextBox)CustomCanTable.EditingControl).Text.Length - hexPrefix.Length);
                }
            }
        }

        /// <summary>
        /// Fills the destination editor with each destination that no other row uses, plus the
        /// default and the row's own value. Example: other rows hold B and the default, and the
        /// current row holds A; only B is left out.
        /// </summary>
        private void DestDataFixSelectedVisibility(DataGridViewComboBoxEditingControl cb)
        {
            string currDest = CustomCanTable.CurrentCell.Value.ToString();
            delDestIoStr.Clear();
            foreach (DataGridViewRow row in CustomCanTable.Rows)
            {
                // Calls ToString on each row's DestData, so each row needs a non-null destination;
                // rows made by CustomCanTable_DefaultValuesNeeded start with the default.
                if (row.Cells["DestData"].Value.ToString() != defaultDest && row.Cells["DestData"].Value.ToString() != currDest)
                {
                    delDestIoStr.Add(row.Cells["DestData"].Value.ToString());
                }
            }

            // The editing control's own item list is replaced, not the column's, so other rows
            // keep the full list for display.
            cb.Items.Clear();
            foreach (string i in allDestIoStr)
            {
                if (!delDestIoStr.Contains(i))
                {
                    cb.Items.Add(i);
                }
            }

            // Reselects the row's value, because clearing the items drops the selection.
            cb.SelectedItem = currDest;

        }

        /// <summary>
        /// Runs each time a cell is painted, so colours and read-only state follow values set from
        /// code as well as by the user.
        /// </summary>
        private void CustomCanTable_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value == null)
            {
                return;
            }
            // Red marks the two states that InvalidRowsWarning treats as invalid: length 0 and the
            // default destination.
            if (e.ColumnIndex == CustomCanTable.Columns["MsgLengthData"].Index)
            {
                if (Convert.ToByte(e.Value) == 0)
                {
                    e.CellStyle.BackColor = Color.Red;
                }
                else
                {
                    e.CellStyle.BackColor = Color.White;
                }
            }

            else if (e.ColumnIndex == CustomCanTable.Columns["DestData"].Index)
            {
                if (e.Value.ToString() == defaultDest)
                {
                    e.CellStyle.BackColor = Color.Red;
                }
                else
                {
                    e.CellStyle.BackColor = Color.White;
                }
            }
            else if (e.ColumnIndex == CustomCanTable.Columns["MultLengthData"].Index)
            {
                // A multiplexer length of 0 locks and greys the row's value and start cells; any
                // other length unlocks them and restores normal colours.
                if (Convert.ToByte(e.Value) == 0)
                {
                    CustomCanTable.Rows[e.RowIndex].Cells["MultValueData"].ReadOnly = true;
                    CustomCanTable.Rows[e.RowIndex].Cells["MultValueData"]
                                                                      .Style.BackColor = SystemColors.Control;
                    CustomCanTable.Rows[e.RowIndex].Cells["MultValueData"]
                                                                      .Style.ForeColor = SystemColors.GrayText;

                    CustomCanTable.Rows[e.RowIndex].Cells["MultStartData"].ReadOnly = true;
                    CustomCanTable.Rows[e.RowIndex].Cells["MultStartData"]
                                                                      .Style.BackColor = SystemColors.Control;
                    CustomCanTable.Rows[e.RowIndex].Cells["MultStartData"]
                                                                      .Style.ForeColor = SystemColors.GrayText;
                }
                else
                {
                    CustomCanTable.Rows[e.RowIndex].Cells["MultValueData"].ReadOnly = false;
                    CustomCanTable.Rows[e.RowIndex].Cells["MultValueData"]
                                                                      .Style.BackColor = SystemColors.Window;
                    CustomCanTable.Rows[e.RowIndex].Cells["MultValueData"]
                                                                      .Style.ForeColor = SystemColors.ControlText;

                    CustomCanTable.Rows[e.RowIndex].Cells["MultStartData"].ReadOnly = false;
                    CustomCanTable.Rows[e.RowIndex].Cells["MultStartData"]
                                                                      .Style.BackColor = SystemColors.Window;
                    CustomCanTable.Rows[e.RowIndex].Cells["MultStartData"]
                                                                      .Style.ForeColor = SystemColors.ControlText;
                }
            }
        }

        /// <summary>
        /// Despite its name, this is not the DataGridView event: it is called by hand after
        /// initNewSymbol, so index must be a real row. The defaults leave length 0 and the default
        /// destination, so a new row stays red until both are filled. The ID and multiplexer texts
        /// already match the Standard and four-digit widths.
        /// </summary>
        private void CustomCanTable_DefaultValuesNeeded(int index)
        {
            // Uses the first offered channel, which is CAN2 when only CAN2 is enabled.
            CustomCanTable.Rows[index].Cells["CanChannel"].Value = CanChannel.Items[0];
            CustomCanTable.Rows[index].Cells["FactorData"].Value = 1;
            CustomCanTable.Rows[index].Cells["OffsetData"].Value = 0;
            CustomCanTable.Rows[index].Cells["FilterMinData"].Value = 0;
            CustomCanTable.Rows[index].Cells["FilterMaxData"].Value = 0;
            CustomCanTable.Rows[index].Cells["DestData"].Value = defaultDest;
            CustomCanTable.Rows[index].Cells["MsgIdData"].Value = "0x000";
            CustomCanTable.Rows[index].Cells["MsgTypeData"].Value = MsgTypeData.Items[(int)MsgTypesEnums.Standard];
            CustomCanTable.Rows[index].Cells["MsgStartData"].Value = 0;
            CustomCanTable.Rows[index].Cells["MsgLengthData"].Value = 0;
            CustomCanTable.Rows[index].Cells["MsgFormatData"].Value = MsgFormatData.Items[0];
            CustomCanTable.Rows[index].Cells["MultValueData"].Value = "0x0000";
            CustomCanTable.Rows[index].Cells["MultStartData"].Value = 0;
            CustomCanTable.Rows[index].Cells["MultLengthData"].Value = 0;
        }

        /// <summary>
        /// Only the table's visibility changes; its rows and values are kept while it is hidden.
        /// </summary>
        private void CustomCanTable_Enabled(bool state)
        {
            if (state)
            {
                CustomCanTable.Visible = true;
            }
            else
            {
                CustomCanTable.Visible = false;
            }
        }


        /// <summary>
        /// Entry 1 hides the table and shows only the encrypted-file buttons; any other choice
        /// shows the table with its CSV and row buttons. Reads SelectedItem, so a source must be
        /// selected before this runs, including the call from CustomCan_Load.
        /// </summary>
        private void cbCustomCanCfgSource_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cbCustomCanCfgSource.SelectedItem.ToString() == CustomCanCfgSources[1])
            {
                bCustomCanImportCsv.Visible = false;
                bCustomCanExportCsv.Visible = false;
                bAddSymbol.Visible = false;
                bDelSymbol.Visible = false;
                CustomCanTable_Enabled(false);
                bDelEncCfg.Visible = true;
                bImportEncrCustomCan.Visible = true;
                // The loaded label follows encCfgUsed, which setEncCfgUsed, ImportEncrypted and
                // bDelEncCfg_Click change.
                if (encCfgUsed)
                {
                    lEncFileLoaded.Visible = true;
                }
                else
                {
                    lEncFileLoaded.Visible = false;
                }
            }
            else
            {
                bCustomCanImportCsv.Visible = true;
                bCustomCanExportCsv.Visible = true;
                bAddSymbol.Visible = true;
                bDelSymbol.Visible = true;
                CustomCanTable_Enabled(true);
                bDelEncCfg.Visible = false;
                lEncFileLoaded.Visible = false;
                bImportEncrCustomCan.Visible = false;
            }
    
        }
        /// <summary>
        /// Clamps into the cell's Minimum and Maximum before storing as decimal: 70000 is stored as
        /// 65535 and -1e6 as -65535.
        /// </summary>
        public void setFactor(float value, byte index)
        {
            decimal max = ((NumericUpDownCell)CustomCanTable.Rows[index].Cells["FactorData"]).Maximum;
            decimal min = ((NumericUpDownCell)CustomCanTable.Rows[index].Cells["FactorData"]).Minimum;
            decimal _value = Convert.ToDecimal(value);
            _value = (_value > max) ? max : _value;
            _value = (_value < min) ? min : _value;
            CustomCanTable.Rows[index].Cells["FactorData"].Value = _value;

        }
        /// <summary>
        /// Same clamp as setFactor, against the Offset column range.
        /// </summary>
        public void setOffset(float value, byte index)
        {
            decimal max = ((NumericUpDownCell)CustomCanTable.Rows[index].Cells["OffsetData"]).Maximum;
            decimal min = ((NumericUpDownCell)CustomCanTable.Rows[index].Cells["OffsetData"]).Minimum;
            decimal _value = Convert.ToDecimal(value);
            _value = (_value > max) ? max : _value;
            _value = (_value < min) ? min : _value;
            CustomCanTable.Rows[index].Cells["OffsetData"].Value = _value;
        }

        /// <summary>
        /// Clamps a 64-bit value into the uint range of the filter columns, so 5000000000 is stored
        /// as 4294967295.
        /// </summary>
        public void setFilterMin(UInt64 value, byte index)
        {
            decimal max = ((NumericUpDownCell)CustomCanTable.Rows[index].Cells["FilterMinData"]).Maximum;
            decimal min = ((NumericUpDownCell)CustomCanTable.Rows[index].Cells["FilterMinData"]).Minimum;
            decimal _value = Convert.ToDecimal(value);
            _value = (_value > max) ? max : _value;
            _value = (_value < min) ? min : _value;
            CustomCanTable.Rows[index].Cells["FilterMinData"].Value = _value;
        }
        public void setFilterMax(UInt64 value, byte index)
        {
            decimal max = ((NumericUpDownCell)CustomCanTable.Rows[index].Cells["FilterMaxData"]).Maximum;
            decimal min = ((NumericUpDownCell)CustomCanTable.Rows[index].Cells["FilterMaxData"]).Minimum;
            decimal _value = Convert.ToDecimal(value);
            _value = (_value > max) ? max : _value;
            _value = (_value < min) ? min : _value;
            CustomCanTable.Rows[index].Cells["FilterMaxData"].Value = _value;
        }

        /// <summary>
        /// Turns a destination key and part into the displayed string. Part 0 picks the key's first
        /// string, or the default when the key is unknown. Part n picks the nth string, falling
        /// back to the first when that entry is null or empty; for example, key 3 with two strings
        /// and part 2 selects the second.
        /// </summary>
        public void setDestId(UInt32 key, int part, byte index)
        {
            string dest;

            List<string> intDestIo;
            // An unknown key leaves intDestIo null; with part 0 this gives the default
            // destination.
            localDestIo.TryGetValue(Convert.ToInt32(key), out intDestIo);

            if (part != 0)
            {
                if (intDestIo[part - 1] != null && intDestIo[part - 1] != "")
                {
                    dest = intDestIo[part - 1];
                }
                else
                {
                    dest = intDestIo[0];
                }
            }
            else
            {
                if (intDestIo != null)
                {
                    dest = intDestIo[0];
                }
                else
                {
                    dest = defaultDest;
                }
            }
            CustomCanTable.Rows[index].Cells["DestData"].Value = dest;
        }

        /// <summary>
        /// For J1939 the passed value carries the ID shifted left eight bits, so it is shifted
        /// right for display: 0xFEF100 becomes 0xFEF1. The row's type must already be set, which is
        /// why ImportUnencrypted calls setMsgType first.
        /// </summary>
        public void setMsgId(UInt32 value, byte index)
        {
            // check type
            if (CustomCanTable.Rows[index].Cells["MsgTypeData"].Value.ToString() == (MsgTypes[(int)MsgTypesEnums.J1939]))
            {
                value = value >> 8;

            }
            // X2 gives at least two hex digits; msgIdFixLength then pads, trims or clamps the text
            // to the width of the type.
            string _value = hexPrefix + value.ToString("X2");
            CustomCanTable.Rows[index].Cells["MsgIdData"].Value = _value;

            msgIdFixLength(index);

        }
        /// <summary>
        /// Clamps an index into the MsgTypeData items, so 5 selects J1939 and 0 selects Standard.
        /// </summary>
        public void setMsgType(byte value, byte index)
        {
            int minValue = 0;
            int maxValue = MsgTypeData.Items.Count - 1;
            int _value = value;
            _value = (_value > maxValue) ? maxValue : _value;
            _value = (_value < minValue) ? minValue : _value;
            CustomCanTable.Rows[index].Cells["MsgTypeData"].Value = MsgTypeData.Items[_value];

        }
        /// <summary>
        /// Clamps only to the column range 0..63; the start-plus-length limit from the editor does
        /// not apply here.
        /// </summary>
        public void setMsgStart(byte value, byte index)
        {
            decimal max = ((NumericUpDownCell)CustomCanTable.Rows[index].Cells["MsgStartData"]).Maximum;
            decimal min = ((NumericUpDownCell)CustomCanTable.Rows[index].Cells["MsgStartData"]).Minimum;
            decimal _value = Convert.ToDecimal(value);
            _value = (_value > max) ? max : _value;
            _value = (_value < min) ? min : _value;
            CustomCanTable.Rows[index].Cells["MsgStartData"].Value = _value;
        }
        public void setMsgLength(byte value, byte index)
        {
            decimal max = ((NumericUpDownCell)CustomCanTable.Rows[index].Cells["MsgLengthData"]).Maximum;
            decimal min = ((NumericUpDownCell)CustomCanTable.Rows[index].Cells["MsgLengthData"]).Minimum;
            decimal _value = Convert.ToDecimal(value);
            _value = (_value > max) ? max : _value;
            _value = (_value < min) ? min : _value;
            CustomCanTable.Rows[index].Cells["MsgLengthData"].Value = _value;
        }
        /// <summary>
        /// Index 0 is little-endian and 1 big-endian; larger values clamp to 1.
        /// </summary>
        public void setMsgFormat(byte value, byte index)
        {
            int minValue = 0;
            int maxValue = MsgFormatData.Items.Count - 1;
            int _value = value;
            _value = (_value > maxValue) ? maxValue : _value;
            _value = (_value < minValue) ? minValue : _value;
            CustomCanTable.Rows[index].Cells["MsgFormatData"].Value = MsgFormatData.Items[_value];
        }
        /// <summary>
        /// No width fixing happens here, so the text has at least two hex digits, e.g. 0x1A or
        /// 0x1234, until an edit runs multValueFixLength.
        /// </summary>
        public void setMultValue(UInt64 value, byte index)
        {
            string _value = hexPrefix + value.ToString("X2");
            CustomCanTable.Rows[index].Cells["MultValueData"].Value = _value;
        }
        public void setMultStart(byte value, byte index)
        {
            decimal max = ((NumericUpDownCell)CustomCanTable.Rows[index].Cells["MultStartData"]).Maximum;
            decimal min = ((NumericUpDownCell)CustomCanTable.Rows[index].Cells["MultStartData"]).Minimum;
            decimal _value = Convert.ToDecimal(value);
            _value = (_value > max) ? max : _value;
            _value = (_value < min) ? min : _value;
            CustomCanTable.Rows[index].Cells["MultStartData"].Value = _value;
        }
        public void setMultLength(byte value, byte index)
        {
            decimal max = ((NumericUpDownCell)CustomCanTable.Rows[index].Cells["MultLengthData"]).Maximum;
            decimal min = ((NumericUpDownCell)CustomCanTable.Rows[index].Cells["MultLengthData"]).Minimum;
            decimal _value = Convert.ToDecimal(value);
            _value = (_value > max) ? max : _value;
            _value = (_value < min) ? min : _value;
            CustomCanTable.Rows[index].Cells["MultLengthData"].Value = _value;
        }
        /// <summary>
        /// The index is clamped to CAN1 or CAN2 and kept only if that channel was offered in the
        /// constructor. Otherwise the cell becomes null, and dataIsValid later removes such rows.
        /// </summary>
        public void setChannel(byte value, byte index)
        {
            int minValue = 0;
            int maxValue = CanChannels.Length - 1;
            int _value = value;
            _value = (_value > maxValue) ? maxValue : _value;
            _value = (_value < minValue) ? minValue : _value;
            if (CanChannel.Items.Cast<string>().Contains(CanChannels[_value]))
            {
                CustomCanTable.Rows[index].Cells["CanChannel"].Value = CanChannel.Items[CanChannel.Items.IndexOf(CanChannels[_value])];
            }
            else { CustomCanTable.Rows[index].Cells["CanChannel"].Value = null; }
        }

        /// <summary>
        /// Converts the decimal cell value through double to float, so the result keeps only about
        /// seven significant digits.
        /// </summary>
        public float getFactor(int index)
        {
            return (float)Convert.ToDouble(Convert.ToDecimal(CustomCanTable.Rows[index].Cells["FactorData"].Value));
        }
        public float getOffset(int index)
        {
            return (float)Convert.ToDouble(Convert.ToDecimal(CustomCanTable.Rows[index].Cells["OffsetData"].Value));
        }

        public UInt64 getFilterMin(int index)
        {
            return Convert.ToUInt64(CustomCanTable.Rows[index].Cells["FilterMinData"].Value);
        }
        public UInt64 getFilterMax(int index)
        {
            return Convert.ToUInt64(CustomCanTable.Rows[index].Cells["FilterMaxData"].Value);
        }

        /// <summary>
        /// Inverse of setDestId, returning {key, part}: the key the row's string was listed under,
        /// and its 1-based position when that key has more than one string, otherwise 0. The
        /// default or an unknown string finds no key, so destKey stays 0, and unless destIo has key
        /// 0 the result is {0, 0}.
        /// </summary>
        public int[] getDestId(int index)
        {
            int[] dest = new int[2];
            int destKey;

            var valueOfDestData = CustomCanTable.Rows[index].Cells["DestData"].Value;

            if (valueOfDestData != null)
            {
                invDestIo.TryGetValue(CustomCanTable.Rows[index].Cells["DestData"].Value.ToString(), out destKey);

                List<string> destStrings;
                localDestIo.TryGetValue(destKey, out destStrings);

                if (destStrings != null)
                {
                    dest[0] = destKey;

                    if (destStrings.Count() > 1)
                    {
                        dest[1] = destStrings.IndexOf(CustomCanTable.Rows[index].Cells["DestData"].Value.ToString()) + 1;
                    }
                }
            }

            return dest;
        }
        /// <summary>
        /// Parses the hex after 0x and, for J1939, shifts it left eight bits to restore the passed
        /// form: 0xFEF1 gives 0xFEF100. Empty or unparsable text returns 0.
        /// </summary>
        public UInt32 getMsgId(int index)
        {
            UInt32 i = 0;
            var valueOfCustomCanTable = CustomCanTable.Rows[index].Cells["MsgIdData"].Value;

            if (valueOfCustomCanTable != null)
            {
                if (valueOfCustomCanTable.ToString() != "" && UInt32.TryParse(valueOfCustomCanTable.ToString().Substring(hexPrefix.Length),

                    System.Globalization.NumberStyles.HexNumber, CultureInfo.CurrentCulture, out i))
                {
                    if (CustomCanTable.Rows[index].Cells["MsgTypeData"].Value.ToString() == (MsgTypes[(int)MsgTypesEnums.J1939]))
                    {
                        i = i << 8;
                    }
                    return i;
                }
            }
            return 0;
        }
        /// <summary>
        /// Returns the position of the cell text in MsgTypes, or 0 for an empty cell.
        /// </summary>
        public byte getMsgType(int index)
        {
            var valueOfCustomCanTable = CustomCanTable.Rows[index].Cells["MsgTypeData"].Value;

            if (valueOfCustomCanTable != null)
            {
                return Convert.ToByte(Array.IndexOf(MsgTypes, valueOfCustomCanTable.ToString()));
            }

            return 0;
        }
        public byte getMsgStart(int index)
        {
            return Convert.ToByte(CustomCanTable.Rows[index].Cells["MsgStartData"].Value);
        }
        public byte getMsgLength(int index)
        {
            return Convert.ToByte(CustomCanTable.Rows[index].Cells["MsgLengthData"].Value);
        }
        public byte getMsgFormat(int index)
        {

            var valueOfCustomCanTable = CustomCanTable.Rows[index].Cells["MsgFormatData"].Value;

            if (valueOfCustomCanTable != null)
            {
                return Convert.ToByte(Array.IndexOf(MsgFormats, valueOfCustomCanTable.ToString()));
            }

            return 0;
        }

        /// <summary>
        /// Parses the hex after 0x as a 64-bit value, so 0x00A3 gives 163; empty or unparsable text
        /// returns 0.
        /// </summary>
        public ulong getMultValue(int index)
        {
            ulong i = 0;
            var valueOfCustomCanTable = CustomCanTable.Rows[index].Cells["MultValueData"].Value;

            if (valueOfCustomCanTable != null)
            {
                if (valueOfCustomCanTable.ToString() != "" && UInt64.TryParse(valueOfCustomCanTable.ToString().Substring(hexPrefix.Length),

                                  System.Globalization.NumberStyles.HexNumber, CultureInfo.CurrentCulture, out i))
                {
                    return i;
                }
            }
            return 0;
        }

        public byte getMultStart(int index)
        {
            return Convert.ToByte(CustomCanTable.Rows[index].Cells["MultStartData"].Value);
        }
        public byte getMultLength(int index)
        {
            return Convert.ToByte(CustomCanTable.Rows[index].Cells["MultLengthData"].Value);
        }
        /// <summary>
        /// Returns the position in CanChannels, not in the item list, so CAN2 is 1 even when it is
        /// the only offered channel and sits at item 0.
        /// </summary>
        public int getChannel(int index)
        {
            var valueOfCustomCanTable = CustomCanTable.Rows[index].Cells["CanChannel"].Value;

            if (valueOfCustomCanTable != null)
            {
                return Convert.ToByte(Array.IndexOf(CanChannels, valueOfCustomCanTable.ToString()));
            }
            return 0;
        }

        /// <summary>
        /// Adds one row and returns its index, or -1 once symbolsCount rows exist. The new row's
        /// cells stay empty until CustomCanTable_DefaultValuesNeeded or the setters fill them.
        /// </summary>
        public int initNewSymbol()
        {
            if (CustomCanTable.Rows.Count < symbolsCount)
            {
                return(CustomCanTable.Rows.Add(1));
            }

            else
            {
                return -1;
            }
        }

        public int getSymbolCnt()
        {
            return CustomCanTable.Rows.Count;
        }

        /// <summary>
        /// Sets the inclusive parameter index range that ImportEncrypted counts records against.
        /// </summary>
        public void setEngCCParamId(int start, int end)
        {
            d_id_eng_custom_can_str = start;
            d_id_eng_custom_can_end = end;
        }

        private string diffFilter;

        /// <summary>
        /// Dialog filter for the encrypted import, passed to OpenFileDialog.Filter as given.
        /// </summary>
        public void setCCCFilter(string filter)
        {
            diffFilter = filter;
        }

        private byte[] diffContent;

        /// <summary>
        /// Raw bytes of the last accepted encrypted file, or null after a rejected one. They stay
        /// set even after the user erases the encrypted data, which getDelEncCfg signals
        /// separately.
        /// </summary>
        public byte[] getCCCDiffContent()
        {
            return diffContent;
        }

        /// <summary>
        /// Removes each row whose channel is null, meaning setChannel found that channel not
        /// offered, and tells the user once. Returns true when nothing was removed.
        /// </summary>
        private bool dataIsValid()
        {
            bool delSymbol = false;
            int rowIndex = 0;
            // The index advances only when the row is kept, because RemoveAt moves the next row
            // into the current index.
            while (rowIndex < CustomCanTable.Rows.Count)
            {
                bool isCurRowInvalid = false;
                if (CustomCanTable.Rows[rowIndex].Cells["CanChannel"].Value == null) isCurRowInvalid = true;
                if (isCurRowInvalid)
                {
                    delSymbol = true;
                    CustomCanTable.Rows.RemoveAt(CustomCanTable.Rows[rowIndex].Index);
                }
                else rowIndex++;
            }
            if (delSymbol)
            {
                MessageBox.Show("Some symbols are uncompatible with current CAN setting and will be deleted.", "Uncompatible settings", MessageBoxButtons.OK);
            }
            if (!delSymbol) return true;
            return false;
        }


        /// <summary>
        /// After the user confirms, replaces the whole table from a semicolon-separated file with
        /// one row per line and 15 fields. Reading stops at the first line with the wrong field
        /// count or an unparsable field, keeping the rows already read.
        /// </summary>
        private void ImportUnencrypted(OpenFileDialog OpenFileCC)
        {
            if (OpenFileCC.ShowDialog() == DialogResult.OK)
            {
                if (MessageBox.Show("All current Custom CAN data will be removed. Continue?", "Are you sure", MessageBoxButtons.YesNo) == DialogResult.No) return;
                CustomCanTable.Rows.Clear();
                CustomCanTable.Refresh();
                char delimiter = ';';
                CustomCanTable.SuspendLayout();
                // File.ReadLines streams the file line by line, so a break part way does not read
                // the rest.
                foreach (string str in File.ReadLines(OpenFileCC.FileName))
                {
                    string[] words = str.Split(delimiter);

                    if(words.Length != 15)
                    {
                        MessageBox.Show("Bad data inside file", "Bad data", MessageBoxButtons.OK);
                        break;
                    }

                    int newRow = initNewSymbol();
                    CustomCanTable_DefaultValuesNeeded(newRow);

                    if (newRow == -1) break;

                    try
                    {
                        // Field positions come from cCCFindexes. setMsgType runs before setMsgId
                        // because the ID's J1939 shift and width depend on the row type.
                        // float.Parse uses the current culture, as does ToString in the export, so
                        // numbers are read back with the decimal separator they were written with.
                        setFactor(float.Parse(words[(int)cCCFindexes.Factor]), (byte)newRow);
                        setOffset(float.Parse(words[(int)cCCFindexes.Offset]), (byte)newRow);
                        setFilterMin(Convert.ToUInt64(words[(int)cCCFindexes.FilterMin]), (byte)newRow);
                        setFilterMax(Convert.ToUInt64(words[(int)cCCFindexes.FilterMax]), (byte)newRow);
                        setDestId(Convert.ToUInt32(words[(int)cCCFindexes.StorageId]), Convert.ToInt32(words[(int)cCCFindexes.Part]), (byte)newRow);
                        setMsgType(Convert.ToByte(words[(int)cCCFindexes.MsgType]), (byte)newRow);
                        setMsgId(Convert.ToUInt32(words[(int)cCCFindexes.MsgId]), (byte)newRow);
                        setMsgStart(Convert.ToByte(words[(int)cCCFindexes.MsgStart]), (byte)newRow);
                        setMsgLength(Convert.ToByte(words[(int)cCCFindexes.MsgLen]), (byte)newRow);
                        setMsgFormat(Convert.ToByte(words[(int)cCCFindexes.MsgFormat]), (byte)newRow);
                        setMultValue(Convert.ToUInt64(words[(int)cCCFindexes.MultValue]), (byte)newRow);
                        setMultStart(Convert.ToByte(words[(int)cCCFindexes.MultStart]), (byte)newRow);                           
                        setMultLength(Convert.ToByte(words[(int)cCCFindexes.MultLength]), (byte)newRow);
                        setChannel(Convert.ToByte(words[(int)cCCFindexes.Channel]), (byte)newRow);
                    }
                    catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                    {
                        // Only FormatException and OverflowException are caught here; the
                        // half-filled row is removed before stopping.
                        CustomCanTable.Rows.RemoveAt(newRow);
                        MessageBox.Show("Bad data inside file", "Bad data", MessageBoxButtons.OK);
                        break;
                    }
                    // When the table is full, rows with unavailable channels are dropped first,
                    // and reading stops only if it is still full. Example: with a limit of 10, ten
                    // rows read with two unavailable channels leaves 8, so reading goes on.
                    if (CustomCanTable.RowCount >= symbolsCount)
                    {
                        dataIsValid();
                        if (CustomCanTable.RowCount >= symbolsCount)
                        {
                            MessageBox.Show("Max symbols count is reached", "Max symbols", MessageBoxButtons.OK);
                            break;
                        }
                    }
                }
                // The final pass removes unavailable-channel rows read after the last full-table
                // check.
                dataIsValid();
                CustomCanTable.ResumeLayout();
            }
        }


        /// <summary>
        /// True while an encrypted file counts as loaded; it decides whether the loaded label shows
        /// when the encrypted source is chosen.
        /// </summary>
        private bool encCfgUsed = false;
        /// <summary>
        /// Drops the bytes read so far, so getCCCDiffContent returns null for a rejected file.
        /// </summary>
        private void warningBadCCC()
        {
            diffContent = null;
            MessageBox.Show("Bad encrypted file.", "Bad file", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Reads the whole chosen file into diffContent and checks its structure without decrypting
        /// it or touching the table. The header holds the total length in bytes 0-1, a version that
        /// must be 1 in byte 2, and a record count of at least 30 in bytes 3-4; both multi-byte
        /// fields are low byte first.
        /// </summary>
        private void ImportEncrypted(OpenFileDialog OpenFileCC)
        {
            if (OpenFileCC.ShowDialog() == DialogResult.OK)
            {
                System.IO.Stream inputStream = OpenFileCC.OpenFile();
                diffContent = new byte[inputStream.Length];
                inputStream.Read(diffContent, 0, diffContent.Length);
                inputStream.Close();

                List<byte> buff_lst = new List<byte>(diffContent);
                if (buff_lst.Count < 5)
                {
                    warningBadCCC();
                    return;
                }
                // Low byte first: bytes 0x40 and 0x01 give 0x0140 = 320. ePackCnt must lie between
                // 5 and the file length, and bytes past it are ignored.
                int ePackCnt = (buff_lst[1] << 8) + buff_lst[0];
                int paramCnt = (buff_lst[4] << 8) + buff_lst[3];
                int versionCCC = buff_lst[2];
                int inRangeCnt = 0;

                if (paramCnt < 30 || versionCCC != 1 || ePackCnt < 5 || ePackCnt > buff_lst.Count)
                {
                    warningBadCCC();
                    return;
                }

                // Records start after the five header bytes and end at ePackCnt.
                List<byte> CCCFile = buff_lst.GetRange(5, ePackCnt - 5);

                // Each record is a two-byte low-byte-first parameter index, a length byte, and
                // that many data bytes; it is checked to fit and then removed. Records whose index
                // falls in the setEngCCParamId range are counted, and at least 30 are required.
                while (paramCnt > 0)
                {
                    // Checks that the three-byte record head and its data fit in what remains; a
                    // length byte of 4 needs at least 7 bytes.
                    if (CCCFile.Count < 3 || CCCFile.Count < CCCFile[2] + 3)
                    {
                        warningBadCCC();
                        return;
                    }
                    int paramIndex = (CCCFile[1] << 8) + CCCFile[0];
                    int lenCCC = CCCFile[2];
                    CCCFile.RemoveRange(0, lenCCC + 3);
                    if ((paramIndex >= d_id_eng_custom_can_str) && (paramIndex <= d_id_eng_custom_can_end)) inRangeCnt++;
                    paramCnt--;
                }
                if (inRangeCnt < 30)
                {
                    warningBadCCC();
                    return;
                }

                // Acceptance marks the file as loaded and cancels any earlier erase request.
                encCfgUsed = true;
                delEncCfg = false;
                lEncFileLoaded.Visible = true;
            }
        }
        /// <summary>
        /// Builds the dialog with the filter given to setCCCFilter and hands it to ImportEncrypted,
        /// which shows it.
        /// </summary>
        private void bImportEncrCustomCan_Click(object sender, EventArgs e)
        {
            OpenFileDialog OpenFileCC = new OpenFileDialog();
            OpenFileCC.Filter = diffFilter;
            OpenFileCC.Title = "Import Custom CAN file";
            OpenFileCC.CheckFileExists = true;
            OpenFileCC.CheckPathExists = true;
            ImportEncrypted(OpenFileCC);
        }

        /// <summary>
        /// Same pattern for CSV, using a fixed CSV and all-files filter.
        /// </summary>
        private void bCustomCanImportCsv_Click(object sender, EventArgs e)
        {
            OpenFileDialog OpenFileCC = new OpenFileDialog();
            OpenFileCC.Filter = "CSV file (*.csv)|*.csv| All Files (*.*)|*.*";
            OpenFileCC.Title = "Import CSV file";
            OpenFileCC.CheckFileExists = true;
            OpenFileCC.CheckPathExists = true;
            ImportUnencrypted(OpenFileCC);
        }

        /// <summary>
        /// Writes one CR LF terminated line per row with fifteen semicolon-separated fields:
        /// factor, offset, filter min, filter max, destination key, message ID, type, start,
        /// length, format, multiplexer value, multiplexer start, multiplexer length, destination
        /// part, channel.
        /// </summary>
        private void bCustomCanExportCsv_Click(object sender, EventArgs e)
        {
            SaveFileDialog SaveFileCC = new SaveFileDialog();
            SaveFileCC.Filter = "CSV file (*.csv)|*.csv| All Files (*.*)|*.*";
            SaveFileCC.Title = "Save Custom CAN file";
            SaveFileCC.ShowDialog();
   
            // Cancelling the dialog leaves FileName empty, so nothing is written.
            if (SaveFileCC.FileName != "")
            {
                System.IO.FileStream fs = (System.IO.FileStream)SaveFileCC.OpenFile();

                for(int rowCount = CustomCanTable.Rows.Count, i = 0; i < rowCount; i++)
                {
                    // Key and part come from one lookup: the key goes in the fifth field and the
                    // part near the end, cut to its low four bits, so a part of 17 would be
                    // written as 1.
                    int[] destIoAddrPart = getDestId(i);

                    // Numbers are written in decimal, including the message ID (for J1939 already
                    // shifted left eight bits by getMsgId) and the multiplexer value; setMsgId and
                    // setMultValue turn these back into hex on import.
                    string csvLine = getFactor(i).ToString() + 
                                ";" + getOffset(i).ToString() +
                                ";" + getFilterMin(i).ToString() +
                                ";" + getFilterMax(i).ToString() +
                                ";" + destIoAddrPart[0].ToString() +

                                ";" + getMsgId(i).ToString() +
                                ";" + getMsgType(i).ToString() +
                                ";" + getMsgStart(i).ToString() +
                                ";" + getMsgLength(i).ToString() +
                                ";" + getMsgFormat(i).ToString() +
                                ";" + getMultValue(i).ToString() +
                                ";" + getMultStart(i).ToString() +
                                ";" + getMultLength(i).ToString() +
                                ";" + ((destIoAddrPart[1]) & 0xF).ToString() +
                                ";" + getChannel(i).ToString() +
                                "\r\n";

                    fs.Write(Encoding.ASCII.GetBytes(csvLine), 0, csvLine.Length);
                }
                fs.Close();
            }
        }


        /// <summary>
        /// Only marks the encrypted data for erasure and clears the loaded state; diffContent is
        /// left as it was.
        /// </summary>
        private void bDelEncCfg_Click(object sender, EventArgs e)
        {
            lEncFileLoaded.Visible = false;
            delEncCfg = true;
            encCfgUsed = false;
        }


        public bool getDelEncCfg()
        {
            return delEncCfg;
        }

        /// <summary>
        /// Only sets the flag; the label follows it the next time the source selection handler
        /// runs, such as on load.
        /// </summary>
        public void setEncCfgUsed(bool state)
        {
            encCfgUsed = state;
        }

        /// <summary>
        /// Runs when the form first shows. It drops rows whose channel was not offered, sets the
        /// add button for the current row count, and applies the visibility for the source chosen
        /// through cfgSrc.
        /// </summary>
        private void CustomCan_Load(object sender, EventArgs e)
        {
            dataIsValid();
            CustomCanTable_CheckRowCount(null, null);
            cbCustomCanCfgSource_SelectionChangeCommitted(null, null);
            
        }
        /// <summary>
        /// Asks for confirmation when any row has length 0 or still has the default destination;
        /// answering No cancels the close. It only asks and removes nothing.
        /// </summary>
        private void InvalidRowsWarning(FormClosingEventArgs e)
        {
            bool lostDest = false;
            for (int i = 0; i < CustomCanTable.Rows.Count; i++)
            {
                if (Convert.ToInt32(CustomCanTable.Rows[i].Cells["MsgLengthData"].Value) == 0 || CustomCanTable.Rows[i].Cells["DestData"].Value.ToString() == defaultDest)
                {
                    lostDest = true;
                }
            }

            if (lostDest)
            {
                if (MessageBox.Show("Rows containing invalid data will be removed upon closing this window.\r\nAre you sure that you want to continue?", "Warning", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// The check applies only with the Configuration source; closing with the encrypted source
        /// selected skips it.
        /// </summary>
        private void CustomCan_FormClosing(object sender, FormClosingEventArgs e)
        {                 
            CustomCanTable.ClearSelection();
            // Clearing the current cell ends any edit, so its value is committed before
            // InvalidRowsWarning reads it.
            CustomCanTable.CurrentCell = null;
            if (cbCustomCanCfgSource.SelectedItem.ToString() == CustomCanCfgSources[0])
            {
                InvalidRowsWarning(e);
            }
        }

        /// <summary>
        /// Adds a row with defaults while under symbolsCount; at the limit initNewSymbol returns -1
        /// and nothing happens.
        /// </summary>
        private void bAddSymbol_Click(object sender, EventArgs e)
        {
            int newRow = initNewSymbol();

            if (newRow >= 0)
            {            
                CustomCanTable_DefaultValuesNeeded(newRow);               
            }
        }

        /// <summary>
        /// Removes each fully selected row; a row with only a cell selected is not in SelectedRows
        /// and stays.
        /// </summary>
        private void bDelSymbol_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in CustomCanTable.SelectedRows)
            {
                CustomCanTable.Rows.RemoveAt(row.Index);
            }
        }
    }
}
