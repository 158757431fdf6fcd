/*
 * A Windows Forms dialog edits up to eight parsing rules for one custom BLE sensor slot, one grid
 * row per rule. Each row holds an AD type, an offset, a length, an action (save or match), a hex
 * match value, an IO element, endianness, multiplier, constant and sign. Fixed dictionaries supply
 * the combo-box choices, and the cell-change handlers clamp values while the user edits.
 * ReadRulesFromGrid turns rows into a CustomSensorConfig, and LoadRulesIntoGrid does the reverse.
 * A CSV load fills rows raw and then has CsvFinalize normalise them. After row changes,
 * UpdateAvailableIoNumbers rebuilds each row's IO list so that an IO number held by one row is not
 * offered to another.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace PelmeRa
{
    /// <summary>
    /// Rule editor for one sensor slot. Callers construct it with the slot, may preload rules with
    /// LoadRulesIntoGrid, and read the result back through GetConfig.
    /// </summary>
    public class CustomBleCfgTable : System.Windows.Forms.Form
    {
        /// <summary>
        /// Caps the grid rows. Add and Insert do nothing once this many rows exist, and the CSV
        /// load reads at most this many lines after the header.
        /// </summary>
        private const int MAX_RULE_CNT = 8;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView dgvCustomSensor;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TableLayoutPanel tlpEditButtons;
        private System.Windows.Forms.Button bDeleteRule;
        private System.Windows.Forms.Button bInsertRule;
        private System.Windows.Forms.Button bAddRule;
        private System.Windows.Forms.Label lSensor;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private NumericUpDownColumn numericUpDownColumn1;
        private NumericUpDownColumn numericUpDownColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private NumericUpDownColumn numericUpDownColumn3;
        private NumericUpDownColumn numericUpDownColumn4;
        private NumericUpDownColumn numericUpDownColumn5;
        private System.Windows.Forms.Button bDeleteAll;
        private System.Windows.Forms.TableLayoutPanel tlpCsvButtons;
        private System.Windows.Forms.Button bLoadCSV;
        private System.Windows.Forms.Button bSaveCSV;
        private System.Windows.Forms.DataGridViewTextBoxColumn cAdType;
        private NumericUpDownColumn cOffset;
        private NumericUpDownColumn cLength;
        private System.Windows.Forms.DataGridViewComboBoxColumn cAction;
        private System.Windows.Forms.DataGridViewTextBoxColumn cValue;
        private System.Windows.Forms.DataGridViewComboBoxColumn cIoNumber;
        private System.Windows.Forms.DataGridViewComboBoxColumn cEndianness;
        private System.Windows.Forms.DataGridViewTextBoxColumn cMultiplier;
        private NumericUpDownColumn cConstant;
        private System.Windows.Forms.DataGridViewComboBoxColumn cSign;
        private System.Windows.Forms.Button bSaveAndClose;

        /// <summary>
        /// Set by the constructor. It is shown in the label, passed to each CustomSensorConfig
        /// built from the grid, and used in the default CSV file name.
        /// </summary>
        public int slot { get; set; }

        /// <summary>
        /// Maps display text to the stored action code. The combo column shows the key and stores
        /// the int value in the cell, so code elsewhere compares cell values against
        /// actions["Match"] and actions["Save"].
        /// </summary>
        private Dictionary<string, int> actions = new Dictionary<string, int>
        {
            { "Save", 0 },
            { "Match", 1 }
        };

        /// <summary>
        /// Endianness choices. Code 2, "Hex String", makes the row lock and reset its multiplier
        /// and constant.
        /// </summary>
        private Dictionary<string, int> endianness = new Dictionary<string, int>
        {
            { "Big Endian", 0 },
            { "Little Endian", 1 },
            { "Hex String", 2 }
        };

        private Dictionary<string, int> sign = new Dictionary<string, int>
        {
            { "Unsigned Integer", 0 },
            { "Signed Integer", 1 }
        };

        /// <summary>
        /// IO choices for the IO column. The empty entry maps to 0, meaning "no IO". It is offered
        /// in every row's list and is never counted as used by UpdateAvailableIoNumbers.
        /// </summary>
        private Dictionary<string, int> ioNumbers = new Dictionary<string, int>
        {
            { "", 0 },
            { "Bluetooth temperature sensor, 2B", 600 },
            { "Bluetooth Humidity sensor, 2B", 605 },
            { "Beacon battery, 1B", 764 },
            { "Beacon battery voltage, 1B", 769 },
            { "Beacon state, 1B", 774 },
            { "Beacon sensor, 2B", 779 },
            { "Beacon frequency, 4B", 784 },
            { "Beacon additional info, 4B", 789 },
            { "Beacon DTC, 8B", 794 },
            { "Beacon angle, 8B", 799 }
        };

        /// <summary>
        /// Byte size of each IO number, matching the size in its label. It caps the Length cell
        /// (for example, 764 allows 1 byte) and fills CustomRule.IoLength. IO 0 is absent, so it
        /// gives no cap and an IoLength of 0.
        /// </summary>
        private Dictionary<int, int> ioLen = new Dictionary<int, int>
        {
            { 600, 2 },
            { 605, 2 },
            { 764, 1 },
            { 769, 1 },
            { 774, 1 },
            { 779, 2 },
            { 784, 4 },
            { 789, 4 },
            { 794, 8 },
            { 799, 8 }
        };

        /// <summary>
        /// InitializeComponent must run before InitValues because it creates the columns and label.
        /// The slot must be set first because InitValues writes it into the label.
        /// </summary>
        public CustomBleCfgTable(int SensorSlot)
        {
            slot = SensorSlot;
            InitializeComponent();
            InitValues();
        }

        private void InitValues()
        {
            lSensor.Text = "Custom Sensor " + slot.ToString();

            // Columns are looked up by their designer Name strings. Renaming a column or changing
            // its type breaks these lookups and casts.
            DataGridViewComboBoxColumn actionColumn = (DataGridViewComboBoxColumn)dgvCustomSensor.Columns["cAction"];
            DataGridViewComboBoxColumn endiannessColumn = (DataGridViewComboBoxColumn)dgvCustomSensor.Columns["cEndianness"];
            DataGridViewComboBoxColumn signColumn = (DataGridViewComboBoxColumn)dgvCustomSensor.Columns["cSign"];
            DataGridViewComboBoxColumn ioColumn = (DataGridViewComboBoxColumn)dgvCustomSensor.Columns["cIoNumber"];
            NumericUpDownColumn constantColumn = (NumericUpDownColumn)dgvCustomSensor.Columns["cConstant"];

            ((NumericUpDownCell)constantColumn.CellTemplate).Minimum = int.MinValue;
            ((NumericUpDownCell)constantColumn.CellTemplate).Maximum = int.MaxValue;

            // ToList turns each dictionary into KeyValuePair items, so ValueMember "Value" and
            // DisplayMember "Key" bind to the pair's properties. Cell values are therefore ints,
            // which is why other code writes int codes into these cells.
            actionColumn.DataSource = actions.ToList();
            actionColumn.ValueMember = "Value";
            actionColumn.DisplayMember = "Key";

            endiannessColumn.DataSource = endianness.ToList();
            endiannessColumn.ValueMember = "Value";
            endiannessColumn.DisplayMember = "Key";

            signColumn.DataSource = sign.ToList();
            signColumn.ValueMember = "Value";
            signColumn.DisplayMember = "Key";

            // This column-wide list is later replaced per cell with filtered lists by
            // UpdateAvailableIoNumbers.
            ioColumn.DataSource = ioNumbers.ToList();
            ioColumn.ValueMember = "Value";
            ioColumn.DisplayMember = "Key";
        }

        /// <summary>
        /// Builds a config for this slot from the rows in display order, one CustomRule per row.
        /// Cells are read with Convert, so they must already hold numeric values by this point.
        /// </summary>
        public CustomSensorConfig ReadRulesFromGrid()
        {
            CustomSensorConfig config = new CustomSensorConfig(slot);

            foreach (DataGridViewRow row in dgvCustomSensor.Rows)
            {
                if (row.IsNewRow)
                    continue;

                object adType = row.Cells["cAdType"].Value;
                // Rows with an empty or "00" AD type are dropped here. These are the rows that
                // bSaveAndClose counts and warns about. The text is compared as is, not trimmed.
                if (adType == null || adType.ToString() == "00" || adType.ToString() == "")
                    continue;

                CustomRule rule = new CustomRule();
                rule.AdType = Convert.ToString(row.Cells["cAdType"].Value);
                rule.Offset = Convert.ToByte(row.Cells["cOffset"].Value);
                rule.Length = Convert.ToByte(row.Cells["cLength"].Value);
                rule.Action = Convert.ToByte(row.Cells["cAction"].Value);
                rule.MatchValue = Convert.ToString(row.Cells["cValue"].Value);
                rule.IoNumber = Convert.ToUInt16(row.Cells["cIoNumber"].Value);
                // IoLength comes from ioLen rather than from the row. IO 0 or any IO not listed
                // there gives 0.
                int ioNumber = Convert.ToInt32(row.Cells["cIoNumber"].Value);
                rule.IoLength = (byte)(ioLen.ContainsKey(ioNumber) ? ioLen[ioNumber] : 0);
                rule.Endianness = Convert.ToByte(row.Cells["cEndianness"].Value);
                double multiplier;
                // The multiplier text is parsed with the current culture, which matches the G15
                // strings stored by CellEndEdit and CsvFinalize. If parsing fails, the multiplier
                // is left at 0.
                double.TryParse(Convert.ToString(row.Cells["cMultiplier"].Value), out multiplier);
                rule.Multiplier = multiplier;
                rule.Constant = Convert.ToInt32(row.Cells["cConstant"].Value);
                rule.Sign = Convert.ToByte(row.Cells["cSign"].Value);

                config.Rules.Add(rule);
            }

            return config;
        }

        /// <summary>
        /// Defaults for a new row: offset 0, length 1, Save, Big Endian, Unsigned Integer, constant
        /// 0, and multiplier "1" as text because that column is a text column. AD type and IO stay
        /// empty, so the row counts as invalid until an AD type is entered.
        /// </summary>
        private void SetDefaultRuleValues(DataGridViewRow row)
        {
            row.Cells["cOffset"].Value = 0;
            row.Cells["cLength"].Value = 1;
            row.Cells["cConstant"].Value = 0;
            row.Cells["cAction"].Value = 0;
            row.Cells["cEndianness"].Value = 0;
            row.Cells["cSign"].Value = 0;
            row.Cells["cMultiplier"].Value = "1";
        }

        private void bAddRule_Click(object sender, EventArgs e)
        {
            // AllowUserToAddRows is off, so Rows.Count holds only real rules and no placeholder
            // row.
            if (dgvCustomSensor.Rows.Count < MAX_RULE_CNT)
            {
                int index = dgvCustomSensor.Rows.Add();
                DataGridViewRow row = dgvCustomSensor.Rows[index];
                SetDefaultRuleValues(row);
            }
            // Refreshes the IO lists so the new row's combo excludes numbers that other rows
            // already use.
            UpdateAvailableIoNumbers();
        }

        private void bDeleteRule_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid is empty or no cell is current. In that case
            // nothing is removed.
            if (dgvCustomSensor.CurrentRow != null && !dgvCustomSensor.CurrentRow.IsNewRow)
            {
                dgvCustomSensor.Rows.Remove(dgvCustomSensor.CurrentRow);
            }
            UpdateAvailableIoNumbers();
        }

        private void bInsertRule_Click(object sender, EventArgs e)
        {
            // Insert obeys the same row cap as Add.
            if (dgvCustomSensor.Rows.Count >= MAX_RULE_CNT)
                return;

            // The new row goes before the current row. For example, if the current row is at index
            // 2, the insert puts the new row at 2 and moves the old row to 3, so CurrentRow.Index
            // - 1 points back at the new row.
            if (dgvCustomSensor.Rows.Count > 0 && dgvCustomSensor.CurrentRow != null)
            {
                dgvCustomSensor.Rows.Insert(dgvCustomSensor.CurrentRow.Index, new object[0]);
                DataGridViewRow insertedRow = dgvCustomSensor.Rows[dgvCustomSensor.CurrentRow.Index - 1];
                SetDefaultRuleValues(insertedRow);
            }
            else
            {
                // With no rows or no current row, Insert acts like Add and appends at the end.
                int index = dgvCustomSensor.Rows.Add();
                DataGridViewRow addedRow = dgvCustomSensor.Rows[index];
                SetDefaultRuleValues(addedRow);
            }
            UpdateAvailableIoNumbers();
        }

        private void bDeleteAll_Click(object sender, EventArgs e)
        {
            // Clears every rule. The refresh that follows has no rows left to update.
            dgvCustomSensor.Rows.Clear();
            UpdateAvailableIoNumbers();
        }

        /// <summary>
        /// Runs when the user leaves an edited cell. It rewrites the multiplier into a canonical
        /// form, pads the hex match value, and then refreshes the IO lists.
        /// </summary>
        private void dgvCustomSensor_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell cell = dgvCustomSensor.Rows[e.RowIndex].Cells[e.ColumnIndex];
            string columnName = dgvCustomSensor.Columns[e.ColumnIndex].Name;

            // A cleared cell skips all normalisation, including the IO list refresh.
            if (cell.Value == null)
                return;

            if (columnName == "cMultiplier")
            {
                double multiplier;
                // Both ',' and '.' first become '.', then '.' becomes the current culture's
                // decimal separator before a current-culture parse. For example, with a comma
                // culture, "0.5" becomes "0,5" and parses as 0.5.
                if (double.TryParse((cell.Value?.ToString() ?? "1").Replace(',', '.').Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), NumberStyles.Float, CultureInfo.CurrentCulture, out multiplier))
                {
                    // Positive values below 2e-09 are raised to 2e-09, and values above 1e15 are
                    // lowered to 1e15. Zero and negative values pass unchanged. For example, 1e-12
                    // is stored as "2E-09".
                    double minMultiplier = 2e-09;
                    if (multiplier > 0d && multiplier < minMultiplier)
                        multiplier = minMultiplier;
                    if (multiplier > 1e+15)
                        multiplier = 1e+15;
                    dgvCustomSensor.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = multiplier.ToString("G15");
                }
                else
                {
                    // Text that cannot be parsed falls back to a multiplier of "1".
                    dgvCustomSensor.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "1";
                }
            }

            // Pads an odd-length value with a trailing zero and upper-cases it. For example, "abc"
            // becomes "ABC0". Non-hex characters have already been stripped by CellValueChanged.
            if (columnName == "cValue")
            {
                string value = cell.Value.ToString();
                if (!string.IsNullOrEmpty(value))
                {
                    if (value.Length % 2 != 0)
                        value += "0";
                    cell.Value = value.ToUpper();
                }
            }

            UpdateAvailableIoNumbers();
        }

        /// <summary>
        /// Replaces the grid with one row per rule, in the rule order. The row cap is not applied
        /// here. Action, Endianness and Sign are read through .Value, so they must be set on each
        /// rule.
        /// </summary>
        public void LoadRulesIntoGrid(CustomSensorConfig config)
        {
            dgvCustomSensor.Rows.Clear();

            foreach (CustomRule rule in config.Rules)
            {
                int index = dgvCustomSensor.Rows.Add();
                DataGridViewRow row = dgvCustomSensor.Rows[index];

                row.Cells["cAdType"].Value = rule.AdType;
                row.Cells["cOffset"].Value = rule.Offset;
                row.Cells["cLength"].Value = rule.Length;
                // Cast to int so the cell value matches the int values bound to the combo column.
                row.Cells["cAction"].Value = (int)rule.Action.Value;

                // Match rows show their value unless it is empty or all zeros, which shows as
                // blank. For example, "0000" shows as an empty cell. Save rows get no value.
                if (rule.Action == 1)
                {
                    row.Cells["cValue"].Value = !string.IsNullOrEmpty(rule.MatchValue) && !rule.MatchValue.All(c => c == '0')
                        ? rule.MatchValue
                        : "";
                }
                else
                {
                    row.Cells["cValue"].Value = null;
                }

                // A missing IoNumber becomes 0, the "no IO" entry.
                row.Cells["cIoNumber"].Value = (int)rule.IoNumber.GetValueOrDefault();
                row.Cells["cEndianness"].Value = (int)rule.Endianness.Value;
                // The multiplier is stored as a double here, while the editing paths store
                // strings. ReadRulesFromGrid converts either form through Convert.ToString.
                row.Cells["cMultiplier"].Value = rule.Multiplier;
                row.Cells["cConstant"].Value = rule.Constant;
                row.Cells["cSign"].Value = (int)rule.Sign.Value;
            }

            UpdateAvailableIoNumbers();
        }

        /// <summary>
        /// Returns a fresh config built from the current grid contents each time it is called.
        /// </summary>
        public CustomSensorConfig GetConfig()
        {
            return ReadRulesFromGrid();
        }

        /// <summary>
        /// Writes a header and then one line per row, with ten fields in the fixed order that
        /// bLoadCSV reads by position. Fields are not quoted, and empty cells become empty fields.
        /// </summary>
        private void bSaveCSV_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog saveDialog = new SaveFileDialog
                {
                    Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*",
                    FilterIndex = 1,
                    DefaultExt = "csv",
                    FileName = string.Format("CustomSensor_{0}_Config.csv", slot)
                };

                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    StringBuilder csv = new StringBuilder();
                    csv.AppendLine("AdType,Offset,Length,Action,MatchValue,IoNumber,Endianness,Multiplier,Constant,Sign");

                    foreach (DataGridViewRow row in dgvCustomSensor.Rows)
                    {
                        if (row.IsNewRow)
                            continue;

                        List<string> fields = new List<string>();
                        fields.Add(row.Cells["cAdType"].Value?.ToString() ?? "");
                        fields.Add(row.Cells["cOffset"].Value?.ToString() ?? "");
                        fields.Add(row.Cells["cLength"].Value?.ToString() ?? "");
                        fields.Add(row.Cells["cAction"].Value?.ToString() ?? "");
                        fields.Add(row.Cells["cValue"].Value?.ToString() ?? "");
                        fields.Add(row.Cells["cIoNumber"].Value?.ToString() ?? "");
                        fields.Add(row.Cells["cEndianness"].Value?.ToString() ?? "");
                        // Decimal commas in the multiplier become dots. This keeps the line at ten
                        // fields and lets the loader parse with the invariant culture. For
                        // example, "0,5" is written as "0.5".
                        fields.Add(row.Cells["cMultiplier"].Value?.ToString().Replace(',', '.') ?? "");
                        fields.Add(row.Cells["cConstant"].Value?.ToString() ?? "");
                        fields.Add(row.Cells["cSign"].Value?.ToString() ?? "");
                        csv.AppendLine(string.Join(",", fields));
                    }

                    // Any existing file at the chosen path is overwritten.
                    File.WriteAllText(saveDialog.FileName, csv.ToString());
                }
            }
            catch (Exception ex)
            {
                // Dialog or write errors are shown to the user, and the grid is left unchanged.
                MessageBox.Show("Error saving CSV: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Normalises every row after a CSV load. Each field is parsed and clamped, with defaults
        /// for values that cannot be parsed or are unknown. Cells are then locked or unlocked
        /// according to the action and endianness. A second pass clears duplicate IO numbers, and
        /// the IO lists are rebuilt last.
        /// </summary>
        private void CsvFinalize()
        {
            foreach (DataGridViewRow row in dgvCustomSensor.Rows)
            {
                if (row.IsNewRow)
                    continue;

                string adType = row.Cells["cAdType"].Value?.ToString() ?? "";
                // Keeps only hex digits, then the first two, upper-cased. For example, "0x1g6"
                // becomes "016" and then "01". The result is invalid unless it is exactly two
                // characters and not "00". Invalid cells are marked red but kept, and
                // ReadRulesFromGrid drops them later.
                adType = Regex.Replace(adType, "[^0-9A-Fa-f]", "");
                if (adType.Length > 2)
                    adType = adType.Substring(0, 2);
                adType = adType.ToUpper();
                row.Cells["cAdType"].Value = adType;

                bool validAdType = !string.IsNullOrEmpty(adType) && adType.Length == 2 && adType != "00";
                if (!validAdType)
                {
                    row.Cells["cAdType"].ErrorText = "Invalid characters found and stripped";
                    row.Cells["cAdType"].Style.BackColor = Color.Red;
                }
                else
                {
                    row.Cells["cAdType"].ErrorText = "";
                    row.Cells["cAdType"].Style.BackColor = Color.White;
                }

                int action;
                // A missing or unknown action becomes Save.
                if (!int.TryParse(row.Cells["cAction"].Value?.ToString(), out action) || !actions.ContainsValue(action))
                {
                    row.Cells["cAction"].Value = actions["Save"];
                    action = actions["Save"];
                }

                byte offset;
                // Offsets that are not a valid byte (negative, above 255, or not a number) become
                // 0. Offsets above 30 are then capped at 30.
                if (!byte.TryParse(row.Cells["cOffset"].Value?.ToString(), out offset))
                {
                    offset = 0;
                    row.Cells["cOffset"].Value = offset;
                }
                if (offset > 30)
                {
                    offset = 30;
                    row.Cells["cOffset"].Value = offset;
                }

                byte length;
                // Length is forced into 1..8 and then cut so offset plus length stays within 31.
                // For example, offset 28 with length 8 becomes length 3.
                if (!byte.TryParse(row.Cells["cLength"].Value?.ToString(), out length) || length < 1)
                {
                    length = 1;
                    row.Cells["cLength"].Value = length;
                }
                if (length > 8)
                {
                    length = 8;
                    row.Cells["cLength"].Value = length;
                }
                if (offset + length > 31)
                {
                    length = (byte)(31 - offset);
                    row.Cells["cLength"].Value = length;
                }

                int ioNumber;
                // An unknown or unparsable IO number becomes 0.
                if (!int.TryParse(row.Cells["cIoNumber"].Value?.ToString(), out ioNumber) || !ioNumbers.ContainsValue(ioNumber))
                {
                    ioNumber = 0;
                    row.Cells["cIoNumber"].Value = ioNumber;
                }

                // The Length cell is lowered to the IO's byte size. For example, IO 764 with
                // length 4 gets length 1.
                if (ioLen.ContainsKey(ioNumber))
                {
                    byte maxLength = (byte)ioLen[ioNumber];
                    if (length > maxLength)
                        row.Cells["cLength"].Value = maxLength;
                }

                int endiannessValue;
                // An unknown endianness becomes 0 (Big Endian).
                if (!int.TryParse(row.Cells["cEndianness"].Value?.ToString(), out endiannessValue) || !endianness.ContainsValue(endiannessValue))
                {
                    endiannessValue = 0;
                    row.Cells["cEndianness"].Value = endiannessValue;
                }

                double multiplier;
                // Commas become dots before an invariant-culture parse, and a failed parse gives
                // 1. The same clamps as in CellEndEdit follow. G15 formatting then writes the
                // value back in the current culture.
                if (!double.TryParse(row.Cells["cMultiplier"].Value?.ToString()?.Replace(',', '.') ?? "1", NumberStyles.Float, CultureInfo.InvariantCulture, out multiplier))
                {
                    multiplier = 1d;
                }
                double minMultiplier = 2e-09;
                if (multiplier > 0d && multiplier < minMultiplier)
                    multiplier = minMultiplier;
                if (multiplier > 1e+15)
                    multiplier = 1e+15;
                row.Cells["cMultiplier"].Value = multiplier.ToString("G15");

                int constant;
                // A constant that is not a valid int becomes 0.
                if (!int.TryParse(row.Cells["cConstant"].Value?.ToString(), out constant))
                {
                    constant = 0;
                    row.Cells["cConstant"].Value = constant;
                }

                int signValue;
                // An unknown sign becomes 0 (Unsigned Integer).
                if (!int.TryParse(row.Cells["cSign"].Value?.ToString(), out signValue) || !sign.ContainsValue(signValue))
                {
                    signValue = 0;
                    row.Cells["cSign"].Value = signValue;
                }

                // For a Match row, the value is stripped to hex, padded to even length and cut to
                // length*2 characters. For example, length 2 with "abcdef" gives "ABCD", and an
                // empty result is stored as null. The IO, multiplier, constant and sign cells are
                // zeroed and locked.
                if (action == actions["Match"])
                {
                    string matchValue = Regex.Replace(row.Cells["cValue"].Value?.ToString() ?? "", "[^0-9A-Fa-f]", "");
                    if (matchValue.Length % 2 != 0)
                        matchValue += "0";
                    int maxChars = length * 2;
                    if (matchValue.Length > maxChars)
                        matchValue = matchValue.Substring(0, maxChars);
                    row.Cells["cValue"].Value = string.IsNullOrEmpty(matchValue) ? null : matchValue.ToUpper();

                    row.Cells["cIoNumber"].Value = 0;
                    row.Cells["cMultiplier"].Value = 0;
                    row.Cells["cConstant"].Value = 0;
                    row.Cells["cSign"].Value = 0;
                    row.Cells["cIoNumber"].ReadOnly = true;
                    row.Cells["cMultiplier"].ReadOnly = true;
                    row.Cells["cConstant"].ReadOnly = true;
                    row.Cells["cSign"].ReadOnly = true;
                    row.Cells["cMultiplier"].Style.BackColor = Color.LightGray;
                    row.Cells["cConstant"].Style.BackColor = Color.LightGray;
                    row.Cells["cValue"].ReadOnly = false;
                    row.Cells["cValue"].Style.BackColor = Color.White;
                }
                else if (action == actions["Save"])
                {
                    row.Cells["cValue"].Value = "";
                    row.Cells["cValue"].ReadOnly = true;
                    row.Cells["cValue"].Style.BackColor = Color.LightGray;
                    row.Cells["cIoNumber"].ReadOnly = false;
                    row.Cells["cSign"].ReadOnly = false;

                    bool isHexString = endiannessValue == endianness["Hex String"];
                    row.Cells["cMultiplier"].ReadOnly = isHexString;
                    row.Cells["cConstant"].ReadOnly = isHexString;
                    row.Cells["cMultiplier"].Style.BackColor = isHexString ? Color.LightGray : Color.White;
                    row.Cells["cConstant"].Style.BackColor = isHexString ? Color.LightGray : Color.White;
                    if (isHexString)
                    {
                        row.Cells["cMultiplier"].Value = 0;
                        row.Cells["cConstant"].Value = 0;
                    }
                }
            }

            // HashSet.Add returns false on a repeat, so only the first row keeps a given IO
            // number. For example, if rows 1 and 3 both hold 600, row 3 is reset to 0. IO 0 is
            // never treated as a duplicate.
            HashSet<int> usedIoNumbers = new HashSet<int>();
            foreach (DataGridViewRow row in dgvCustomSensor.Rows)
            {
                if (row.IsNewRow)
                    continue;

                int ioNumber;
                if (int.TryParse(row.Cells["cIoNumber"].Value?.ToString(), out ioNumber) && ioNumber != 0 && !usedIoNumbers.Add(ioNumber))
                {
                    row.Cells["cIoNumber"].Value = 0;
                }
            }

            UpdateAvailableIoNumbers();
        }

        /// <summary>
        /// The file must have a header line plus at least one more line, or it is rejected before
        /// the grid is touched. The first line is skipped as the header without being checked.
        /// </summary>
        private void bLoadCSV_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog openDialog = new OpenFileDialog
                {
                    Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*",
                    FilterIndex = 1
                };

                if (openDialog.ShowDialog() == DialogResult.OK)
                {
                    string[] lines = File.ReadAllLines(openDialog.FileName);
                    if (lines.Length < 2)
                    {
                        MessageBox.Show("CSV file is empty or invalid.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    dgvCustomSensor.Rows.Clear();

                    for (int lineIndex = 1; lineIndex < lines.Length && lineIndex <= MAX_RULE_CNT; lineIndex++)
                    {
                        string line = lines[lineIndex].Trim();
                        if (string.IsNullOrEmpty(line))
                            continue;

                        // A plain comma split with no quote handling. Lines with fewer than ten
                        // fields are skipped, and extra fields are ignored.
                        string[] fields = line.Split(',');
                        if (fields.Length < 10)
                            continue;

                        int index = dgvCustomSensor.Rows.Add();
                        DataGridViewRow row = dgvCustomSensor.Rows[index];

                        // The AD type is copied raw. CsvFinalize cleans and validates it.
                        row.Cells["cAdType"].Value = fields[0];

                        byte offset;
                        // A field that fails to parse leaves its cell empty, and CsvFinalize fills
                        // in the default.
                        if (byte.TryParse(fields[1], out offset))
                            row.Cells["cOffset"].Value = offset;

                        byte length;
                        if (byte.TryParse(fields[2], out length))
                            row.Cells["cLength"].Value = length;

                        int action;
                        if (int.TryParse(fields[3], out action))
                            row.Cells["cAction"].Value = action;

                        row.Cells["cValue"].Value = string.IsNullOrEmpty(fields[4]) ? null : fields[4];

                        int ioNumber;
                        if (int.TryParse(fields[5], out ioNumber))
                            row.Cells["cIoNumber"].Value = ioNumber;

                        int endiannessValue;
                        if (int.TryParse(fields[6], out endiannessValue))
                            row.Cells["cEndianness"].Value = endiannessValue;

                        double multiplier;
                        // The parsed multiplier is written back with '.' replaced by ','.
                        // CsvFinalize turns commas back into dots before its invariant parse. For
                        // example, "0.25" becomes "0,25" and then 0.25 again.
                        if (double.TryParse(fields[7], NumberStyles.Float, CultureInfo.InvariantCulture, out multiplier))
                            row.Cells["cMultiplier"].Value = multiplier.ToString().Replace('.', ',');

                        int constant;
                        if (int.TryParse(fields[8], out constant))
                            row.Cells["cConstant"].Value = constant;

                        int signValue;
                        if (int.TryParse(fields[9], out signValue))
                            row.Cells["cSign"].Value = signValue;
                    }
                }
            }
            catch (Exception ex)
            {
                // CsvFinalize still runs after an error or a cancelled dialog. Only the
                // too-short-file path returns before it.
                messageBoxHelper.msgBoxShow(this, "Error loading CSV: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            CsvFinalize();
        }

        /// <summary>
        /// The first pass collects every positive IO number in use. The second pass gives each
        /// row's combo cell its own list: the empty entry, the row's own number, and any number no
        /// other row uses. For example, if rows A=600 and B=605, A's list omits 605 and B's list
        /// omits 600.
        /// </summary>
        private void UpdateAvailableIoNumbers()
        {
            HashSet<int> usedIoNumbers = new HashSet<int>();
            foreach (DataGridViewRow row in dgvCustomSensor.Rows)
            {
                if (row.IsNewRow)
                    continue;

                object value = row.Cells["cIoNumber"].Value;
                int ioNumber;
                if (value != null && int.TryParse(value.ToString(), out ioNumber) && ioNumber > 0)
                    usedIoNumbers.Add(ioNumber);
            }

            foreach (DataGridViewRow row in dgvCustomSensor.Rows)
            {
                if (row.IsNewRow)
                    continue;

                DataGridViewComboBoxCell ioCell = row.Cells["cIoNumber"] as DataGridViewComboBoxCell;
                if (ioCell == null)
                    continue;

                object value = ioCell.Value;
                int currentIoNumber = 0;
                int parsed;
                if (value != null && int.TryParse(value.ToString(), out parsed))
                    currentIoNumber = parsed;

                List<KeyValuePair<string, int>> available = ioNumbers
                    .Where(kv => kv.Value == 0 || kv.Value == currentIoNumber || !usedIoNumbers.Contains(kv.Value))
                    .ToList();

                ioCell.DataSource = available;
                ioCell.ValueMember = "Value";
                ioCell.DisplayMember = "Key";
                // The value is set again after the list is swapped so the selection is kept. An
                // empty cell becomes 0.
                ioCell.Value = currentIoNumber;
            }
        }

        /// <summary>
        /// Fires for user edits and for programmatic assignments alike, so writes made here
        /// re-enter this handler for the written column. Header-row events with index -1 are
        /// ignored.
        /// </summary>
        private void dgvCustomSensor_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            DataGridViewColumn column = dgvCustomSensor.Columns[e.ColumnIndex];
            DataGridViewRow row = dgvCustomSensor.Rows[e.RowIndex];

            if (column.Name == "cAdType")
            {
                // "00" is flagged red with a tooltip but kept. bSaveAndClose and ReadRulesFromGrid
                // deal with it later.
                if (row.Cells["cAdType"].Value.ToString() == "00")
                {
                    row.Cells["cAdType"].ErrorText = "00 is an invalid AD type and this rule will be discarded when saving";
                    row.Cells["cAdType"].Style.BackColor = Color.Red;
                }
                else
                {
                    row.Cells["cAdType"].ErrorText = "";
                    row.Cells["cAdType"].Style.BackColor = Color.White;
                }
            }

            // Choosing an IO lowers Length to the IO's byte size when Length is larger.
            if (column.Name == "cIoNumber")
            {
                object value = row.Cells["cIoNumber"].Value;
                int ioNumber;
                if (value != null && int.TryParse(value.ToString(), out ioNumber) && ioLen.ContainsKey(ioNumber))
                {
                    byte maxLength = (byte)ioLen[ioNumber];
                    if (row.Cells["cLength"].Value != null && Convert.ToByte(row.Cells["cLength"].Value) > maxLength)
                        row.Cells["cLength"].Value = maxLength;
                }
            }

            byte offset;
            // Offset is capped at 30, and then pulled back so offset plus length stays within 31,
            // with a warning. For example, offset 30 with length 4 becomes 27. The check uses the
            // offset as entered.
            if (column.Name == "cOffset" && row.Cells["cOffset"].Value != null && byte.TryParse(row.Cells["cOffset"].Value.ToString(), out offset))
            {
                if (offset > 30)
                    row.Cells["cOffset"].Value = 30;

                byte length;
                if (row.Cells["cLength"].Value != null && byte.TryParse(row.Cells["cLength"].Value.ToString(), out length) && offset + length > 31)
                {
                    row.Cells["cOffset"].Value = (byte)(31 - length);
                    messageBoxHelper.msgBoxShow(this, "Offset and Length combined cannot exceed BLE advertisement size: 31B", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }

            byte newLength;
            // Length is capped at 8, and then cut to 31 minus the offset, with a warning. For
            // example, offset 26 with length 8 becomes 5.
            if (column.Name == "cLength" && row.Cells["cLength"].Value != null && byte.TryParse(row.Cells["cLength"].Value.ToString(), out newLength))
            {
                if (newLength > 8)
                    row.Cells["cLength"].Value = 8;

                byte currentOffset;
                if (row.Cells["cOffset"].Value != null && byte.TryParse(row.Cells["cOffset"].Value.ToString(), out currentOffset) && currentOffset + newLength > 31)
                {
                    row.Cells["cLength"].Value = (byte)(31 - currentOffset);
                    messageBoxHelper.msgBoxShow(this, "Offset and Length combined cannot exceed BLE advertisement size: 31B", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }

            // Non-hex characters are removed. The write happens only when something changed, so
            // the re-entered event finds clean text and stops.
            if (column.Name == "cValue" && row.Cells["cValue"].Value != null)
            {
                string original = row.Cells["cValue"].Value.ToString();
                string cleaned = Regex.Replace(original, "[^0-9A-Fa-f]", "");
                if (cleaned != original)
                    row.Cells["cValue"].Value = cleaned;
            }

            // Switching to Match caps length at 4 and resets and locks the IO, multiplier,
            // constant and sign cells. Switching to Save locks the value cell and unlocks the
            // rest, except that Hex String endianness keeps the multiplier and constant locked.
            if (column.Name == "cAction")
            {
                DataGridViewCell actionCell = row.Cells["cAction"];
                if (actionCell.Value == null)
                    return;

                int action = Convert.ToInt32(actionCell.Value);
                if (action == actions["Match"])
                {
                    byte length;
                    if (row.Cells["cLength"].Value != null && byte.TryParse(row.Cells["cLength"].Value.ToString(), out length))
                    {
                        // Match values are limited to 4 bytes, the same limit that
                        // EditingControlShowing sets on the numeric editor.
                        if (length > 4)
                            length = 4;
                        row.Cells["cLength"].Value = length;
                    }

                    row.Cells["cIoNumber"].Value = 0;
                    row.Cells["cMultiplier"].Value = "1";
                    row.Cells["cConstant"].Value = 0;
                    row.Cells["cSign"].Value = 0;
                    row.Cells["cIoNumber"].ReadOnly = true;
                    row.Cells["cMultiplier"].ReadOnly = true;
                    row.Cells["cConstant"].ReadOnly = true;
                    row.Cells["cSign"].ReadOnly = true;
                    row.Cells["cMultiplier"].Style.BackColor = Color.LightGray;
                    row.Cells["cConstant"].Style.BackColor = Color.LightGray;
                    row.Cells["cValue"].ReadOnly = false;
                    row.Cells["cValue"].Style.BackColor = Color.White;
                }
                else if (action == actions["Save"])
                {
                    row.Cells["cValue"].Value = "";
                    row.Cells["cValue"].ReadOnly = true;
                    row.Cells["cValue"].Style.BackColor = Color.LightGray;
                    row.Cells["cIoNumber"].ReadOnly = false;
                    row.Cells["cSign"].ReadOnly = false;

                    DataGridViewCell endiannessCell = row.Cells["cEndianness"];
                    bool isHexString = endiannessCell.Value != null && Convert.ToInt32(endiannessCell.Value) == endianness["Hex String"];
                    row.Cells["cMultiplier"].ReadOnly = isHexString;
                    row.Cells["cConstant"].ReadOnly = isHexString;
                    row.Cells["cMultiplier"].Style.BackColor = isHexString ? Color.LightGray : Color.White;
                    row.Cells["cConstant"].Style.BackColor = isHexString ? Color.LightGray : Color.White;
                }
            }

            // Hex String resets the multiplier to "1" and the constant to 0 and locks both. Other
            // endianness values unlock them only on Save rows, so Match rows stay locked.
            if (column.Name == "cEndianness")
            {
                DataGridViewCell endiannessCell = row.Cells["cEndianness"];
                if (endiannessCell.Value == null)
                    return;

                if (Convert.ToInt32(endiannessCell.Value) == endianness["Hex String"])
                {
                    row.Cells["cMultiplier"].Value = "1";
                    row.Cells["cConstant"].Value = 0;
                    row.Cells["cMultiplier"].ReadOnly = true;
                    row.Cells["cConstant"].ReadOnly = true;
                    row.Cells["cMultiplier"].Style.BackColor = Color.LightGray;
                    row.Cells["cConstant"].Style.BackColor = Color.LightGray;
                    return;
                }

                DataGridViewCell actionCell = row.Cells["cAction"];
                if (actionCell.Value != null && Convert.ToInt32(actionCell.Value) == actions["Save"])
                {
                    row.Cells["cMultiplier"].ReadOnly = false;
                    row.Cells["cConstant"].ReadOnly = false;
                    row.Cells["cMultiplier"].Style.BackColor = Color.White;
                    row.Cells["cConstant"].Style.BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Lets control keys through, such as backspace and clipboard shortcuts. Any non-hex
        /// character is swallowed by setting Handled. It is used for both the AD type editor and
        /// the match value editor.
        /// </summary>
        private void AdType_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
                return;

            if (!Uri.IsHexDigit(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// Allows only digits and control keys.
        /// </summary>
        private void OnlyNumeric_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// Allows digits, both decimal separators and a minus sign. CellEndEdit turns the text into
        /// a number.
        /// </summary>
        private void Multiplier_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
                return;

            if (!(char.IsDigit(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == ',' || e.KeyChar == '-'))
                e.Handled = true;
        }

        /// <summary>
        /// The grid reuses editing controls across cells, so all three key filters are detached
        /// first. Otherwise, a text box would carry filters and limits over from the previous
        /// column. Text columns without their own rule get the default MaxLength of 32767.
        /// </summary>
        private void dgvCustomSensor_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            TextBox textBox = e.Control as TextBox;
            if (textBox != null)
            {
                string columnName = dgvCustomSensor.CurrentCell.OwningColumn.Name;

                textBox.KeyPress -= OnlyNumeric_KeyPress;
                textBox.KeyPress -= AdType_KeyPress;
                textBox.KeyPress -= Multiplier_KeyPress;

                if (columnName == "cAdType")
                {
                    textBox.MaxLength = 2;
                    textBox.KeyPress += AdType_KeyPress;
                }
                else if (columnName == "cValue")
                {
                    // The hex value editor allows two characters per byte of Length, with Length
                    // capped at 4. For example, length 3 allows 6 characters, and an unreadable
                    // length allows 8.
                    object lengthValue = dgvCustomSensor.CurrentRow.Cells["cLength"].Value;
                    int length;
                    if (lengthValue != null && int.TryParse(lengthValue.ToString(), out length))
                    {
                        if (length > 4)
                            length = 4;
                        textBox.MaxLength = length * 2;
                    }
                    else
                    {
                        textBox.MaxLength = 8;
                    }
                    textBox.KeyPress += AdType_KeyPress;
                }
                else if (columnName == "cMultiplier")
                {
                    // The multiplier text is limited to 11 characters while typing.
                    textBox.MaxLength = 11;
                    textBox.KeyPress += Multiplier_KeyPress;
                }
                else
                {
                    textBox.MaxLength = 32767;
                }
            }

            // The numeric editor's range depends on the column: offset 0..30, and length 1..4 for
            // Match or 1..8 otherwise.
            NumericUpDown numericUpDown = e.Control as NumericUpDown;
            if (numericUpDown != null)
            {
                string columnName = dgvCustomSensor.CurrentCell.OwningColumn.Name;
                if (columnName == "cOffset")
                {
                    numericUpDown.Minimum = 0;
                    numericUpDown.Maximum = 30;
                }
                else if (columnName == "cLength")
                {
                    // An empty action converts to 0, so it is treated as Save.
                    if (Convert.ToInt16(dgvCustomSensor.CurrentRow.Cells["cAction"].Value) == actions["Match"])
                    {
                        numericUpDown.Minimum = 1;
                        numericUpDown.Maximum = 4;
                    }
                    else
                    {
                        numericUpDown.Minimum = 1;
                        numericUpDown.Maximum = 8;
                    }
                }
            }
        }

        private void bSaveAndClose_Click(object sender, EventArgs e)
        {
            // Commits any pending edit and moves focus out of the grid. This lets the end-edit and
            // value-changed handlers run before the rows are checked.
            dgvCustomSensor.EndEdit();
            dgvCustomSensor.CurrentCell = null;

            // Counts rows with the same test that ReadRulesFromGrid uses to drop rules.
            int invalidCount = 0;
            foreach (DataGridViewRow row in dgvCustomSensor.Rows)
            {
                if (row.IsNewRow)
                    continue;

                object adType = row.Cells["cAdType"].Value;
                if (adType == null)
                    invalidCount++;
                else if (adType.ToString() == "00" || adType.ToString() == "")
                    invalidCount++;
            }

            // Answering No keeps the dialog open for corrections. Closing does not read the grid
            // itself; the rules stay in the grid for GetConfig.
            if (invalidCount > 0 && messageBoxHelper.msgBoxShow(this, string.Format("There are {0} rules with invalid AD type that will be discarded. Do you want to continue?", invalidCount), "Invalid Rules", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                return;

            Close();
        }

        /// <summary>
        /// Raised when a cell value cannot be shown or parsed, for example a combo value missing
        /// from its list. The cell is reset to its column default and the exception is suppressed.
        /// For a column not listed, the field name stays empty and ThrowException is left
        /// unchanged.
        /// </summary>
        private void dgvCustomSensor_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            DataGridViewCell cell = dgvCustomSensor.Rows[e.RowIndex].Cells[e.ColumnIndex];
            string columnName = cell.OwningColumn.Name;
            string fieldName = "";

            if (columnName == "cAdType")
            {
                cell.Value = "";
                e.ThrowException = false;
                fieldName = "AD Type";
            }
            else if (columnName == "cOffset")
            {
                cell.Value = 0;
                e.ThrowException = false;
                fieldName = "Offset";
            }
            else if (columnName == "cLength")
            {
                cell.Value = 1;
                e.ThrowException = false;
                fieldName = "Length";
            }
            else if (columnName == "cAction")
            {
                cell.Value = 0;
                e.ThrowException = false;
                fieldName = "Action";
            }
            else if (columnName == "cIoNumber")
            {
                cell.Value = 0;
                e.ThrowException = false;
                fieldName = "IO Number";
            }
            else if (columnName == "cEndianness")
            {
                cell.Value = 0;
                e.ThrowException = false;
                fieldName = "Endianness";
            }
            else if (columnName == "cMultiplier")
            {
                cell.Value = "1";
                e.ThrowException = false;
                fieldName = "Multiplier";
            }
            else if (columnName == "cConstant")
            {
                cell.Value = 0;
                e.ThrowException = false;
                fieldName = "Constant";
            }
            else if (columnName == "cSign")
            {
                cell.Value = 0;
                e.ThrowException = false;
                fieldName = "Sign";
            }

            messageBoxHelper.msgBoxShow(this, "Invalid value for:" + fieldName + ". Reseting to default", "Invalid Parameters", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container when it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomBleCfgTable));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tlpCsvButtons = new System.Windows.Forms.TableLayoutPanel();
            this.bLoadCSV = new System.Windows.Forms.Button();
            this.bSaveCSV = new System.Windows.Forms.Button();
            this.dgvCustomSensor = new System.Windows.Forms.DataGridView();
            this.cAdType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cOffset = new PelmeRa.NumericUpDownColumn();
            this.cLength = new PelmeRa.NumericUpDownColumn();
            this.cAction = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.cValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cIoNumber = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.cEndianness = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.cMultiplier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cConstant = new PelmeRa.NumericUpDownColumn();
            this.cSign = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.tlpEditButtons = new System.Windows.Forms.TableLayoutPanel();
            this.bDeleteRule = new System.Windows.Forms.Button();
            this.bInsertRule = new System.Windows.Forms.Button();
            this.bAddRule = new System.Windows.Forms.Button();
            this.lSensor = new System.Windows.Forms.Label();
            this.bDeleteAll = new System.Windows.Forms.Button();
            this.bSaveAndClose = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.numericUpDownColumn1 = new PelmeRa.NumericUpDownColumn();
            this.numericUpDownColumn2 = new PelmeRa.NumericUpDownColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.numericUpDownColumn3 = new PelmeRa.NumericUpDownColumn();
            this.numericUpDownColumn4 = new PelmeRa.NumericUpDownColumn();
            this.numericUpDownColumn5 = new PelmeRa.NumericUpDownColumn();
            this.panel1.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.tlpCsvButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomSensor)).BeginInit();
            this.tlpEditButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.Controls.Add(this.tlpMain);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1099, 450);
            this.panel1.TabIndex = 0;
            // 
            // tlpMain
            // 
            this.tlpMain.AutoSize = true;
            this.tlpMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMain.Controls.Add(this.tlpCsvButtons, 0, 2);
            this.tlpMain.Controls.Add(this.dgvCustomSensor, 0, 1);
            this.tlpMain.Controls.Add(this.tlpEditButtons, 0, 0);
            this.tlpMain.Controls.Add(this.bSaveAndClose, 0, 3);
            this.tlpMain.Location = new System.Drawing.Point(12, 12);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 4;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.Size = new System.Drawing.Size(971, 319);
            this.tlpMain.TabIndex = 0;
            // 
            // tlpCsvButtons
            // 
            this.tlpCsvButtons.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlpCsvButtons.AutoSize = true;
            this.tlpCsvButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpCsvButtons.ColumnCount = 2;
            this.tlpCsvButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpCsvButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpCsvButtons.Controls.Add(this.bLoadCSV, 1, 0);
            this.tlpCsvButtons.Controls.Add(this.bSaveCSV, 0, 0);
            this.tlpCsvButtons.Location = new System.Drawing.Point(379, 254);
            this.tlpCsvButtons.Name = "tlpCsvButtons";
            this.tlpCsvButtons.RowCount = 1;
            this.tlpCsvButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCsvButtons.Size = new System.Drawing.Size(212, 31);
            this.tlpCsvButtons.TabIndex = 1;
            // 
            // bLoadCSV
            // 
            this.bLoadCSV.Location = new System.Drawing.Point(109, 3);
            this.bLoadCSV.Name = "bLoadCSV";
            this.bLoadCSV.Size = new System.Drawing.Size(100, 25);
            this.bLoadCSV.TabIndex = 1;
            this.bLoadCSV.Text = "Load from CSV";
            this.bLoadCSV.UseVisualStyleBackColor = true;
            this.bLoadCSV.Click += new System.EventHandler(this.bLoadCSV_Click);
            // 
            // bSaveCSV
            // 
            this.bSaveCSV.Location = new System.Drawing.Point(3, 3);
            this.bSaveCSV.Name = "bSaveCSV";
            this.bSaveCSV.Size = new System.Drawing.Size(100, 25);
            this.bSaveCSV.TabIndex = 0;
            this.bSaveCSV.Text = "Save as CSV";
            this.bSaveCSV.UseVisualStyleBackColor = true;
            this.bSaveCSV.Click += new System.EventHandler(this.bSaveCSV_Click);
            // 
            // dgvCustomSensor
            // 
            this.dgvCustomSensor.AllowUserToAddRows = false;
            this.dgvCustomSensor.AllowUserToDeleteRows = false;
            this.dgvCustomSensor.AllowUserToResizeColumns = false;
            this.dgvCustomSensor.AllowUserToResizeRows = false;
            this.dgvCustomSensor.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCustomSensor.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cAdType,
            this.cOffset,
            this.cLength,
            this.cAction,
            this.cValue,
            this.cIoNumber,
            this.cEndianness,
            this.cMultiplier,
            this.cConstant,
            this.cSign});
            this.dgvCustomSensor.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvCustomSensor.Location = new System.Drawing.Point(3, 38);
            this.dgvCustomSensor.Name = "dgvCustomSensor";
            this.dgvCustomSensor.Size = new System.Drawing.Size(965, 210);
            this.dgvCustomSensor.TabIndex = 1;
            this.dgvCustomSensor.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCustomSensor_CellEndEdit);
            this.dgvCustomSensor.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCustomSensor_CellValueChanged);
            this.dgvCustomSensor.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvCustomSensor_DataError);
            this.dgvCustomSensor.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvCustomSensor_EditingControlShowing);
            // 
            // cAdType
            // 
            this.cAdType.HeaderText = "AD Type";
            this.cAdType.Name = "cAdType";
            this.cAdType.Width = 80;
            // 
            // cOffset
            // 
            this.cOffset.HeaderText = "Offset";
            this.cOffset.Name = "cOffset";
            this.cOffset.Width = 60;
            // 
            // cLength
            // 
            this.cLength.HeaderText = "Length";
            this.cLength.Name = "cLength";
            this.cLength.Width = 60;
            // 
            // cAction
            // 
            this.cAction.HeaderText = "Action";
            this.cAction.Name = "cAction";
            // 
            // cValue
            // 
            this.cValue.HeaderText = "Value (HEX)";
            this.cValue.Name = "cValue";
            // 
            // cIoNumber
            // 
            this.cIoNumber.HeaderText = "IO";
            this.cIoNumber.Name = "cIoNumber";
            this.cIoNumber.Width = 180;
            // 
            // cEndianness
            // 
            this.cEndianness.HeaderText = "Endianness";
            this.cEndianness.Name = "cEndianness";
            // 
            // cMultiplier
            // 
            this.cMultiplier.HeaderText = "Multiplier";
            this.cMultiplier.Name = "cMultiplier";
            this.cMultiplier.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.cMultiplier.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cMultiplier.Width = 60;
            // 
            // cConstant
            // 
            this.cConstant.HeaderText = "Constant";
            this.cConstant.Name = "cConstant";
            this.cConstant.Width = 60;
            // 
            // cSign
            // 
            this.cSign.HeaderText = "Sign";
            this.cSign.Name = "cSign";
            this.cSign.Width = 120;
            // 
            // tlpEditButtons
            // 
            this.tlpEditButtons.AutoSize = true;
            this.tlpEditButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpEditButtons.ColumnCount = 5;
            this.tlpEditButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpEditButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpEditButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpEditButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpEditButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpEditButtons.Controls.Add(this.bDeleteRule, 3, 0);
            this.tlpEditButtons.Controls.Add(this.bInsertRule, 2, 0);
            this.tlpEditButtons.Controls.Add(this.bAddRule, 1, 0);
            this.tlpEditButtons.Controls.Add(this.lSensor, 0, 0);
            this.tlpEditButtons.Controls.Add(this.bDeleteAll, 4, 0);
            this.tlpEditButtons.Location = new System.Drawing.Point(3, 3);
            this.tlpEditButtons.Name = "tlpEditButtons";
            this.tlpEditButtons.RowCount = 1;
            this.tlpEditButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpEditButtons.Size = new System.Drawing.Size(406, 29);
            this.tlpEditButtons.TabIndex = 2;
            // 
            // bDeleteRule
            // 
            this.bDeleteRule.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bDeleteRule.Location = new System.Drawing.Point(248, 3);
            this.bDeleteRule.Name = "bDeleteRule";
            this.bDeleteRule.Size = new System.Drawing.Size(74, 23);
            this.bDeleteRule.TabIndex = 5;
            this.bDeleteRule.Text = "Delete Rule";
            this.bDeleteRule.UseVisualStyleBackColor = true;
            this.bDeleteRule.Click += new System.EventHandler(this.bDeleteRule_Click);
            // 
            // bInsertRule
            // 
            this.bInsertRule.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bInsertRule.Location = new System.Drawing.Point(168, 3);
            this.bInsertRule.Name = "bInsertRule";
            this.bInsertRule.Size = new System.Drawing.Size(74, 23);
            this.bInsertRule.TabIndex = 4;
            this.bInsertRule.Text = "Insert Rule";
            this.bInsertRule.UseVisualStyleBackColor = true;
            this.bInsertRule.Click += new System.EventHandler(this.bInsertRule_Click);
            // 
            // bAddRule
            // 
            this.bAddRule.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bAddRule.Location = new System.Drawing.Point(87, 3);
            this.bAddRule.Name = "bAddRule";
            this.bAddRule.Size = new System.Drawing.Size(75, 23);
            this.bAddRule.TabIndex = 3;
            this.bAddRule.Text = "Add Rule";
            this.bAddRule.UseVisualStyleBackColor = true;
            this.bAddRule.Click += new System.EventHandler(this.bAddRule_Click);
            // 
            // lSensor
            // 
            this.lSensor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lSensor.AutoSize = true;
            this.lSensor.Location = new System.Drawing.Point(3, 8);
            this.lSensor.Name = "lSensor";
            this.lSensor.Size = new System.Drawing.Size(78, 13);
            this.lSensor.TabIndex = 3;
            this.lSensor.Text = "Custom Sensor";
            // 
            // bDeleteAll
            // 
            this.bDeleteAll.Location = new System.Drawing.Point(328, 3);
            this.bDeleteAll.Name = "bDeleteAll";
            this.bDeleteAll.Size = new System.Drawing.Size(75, 23);
            this.bDeleteAll.TabIndex = 6;
            this.bDeleteAll.Text = "Delete All";
            this.bDeleteAll.UseVisualStyleBackColor = true;
            this.bDeleteAll.Click += new System.EventHandler(this.bDeleteAll_Click);
            // 
            // bSaveAndClose
            // 
            this.bSaveAndClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bSaveAndClose.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bSaveAndClose.Location = new System.Drawing.Point(435, 291);
            this.bSaveAndClose.Name = "bSaveAndClose";
            this.bSaveAndClose.Size = new System.Drawing.Size(100, 25);
            this.bSaveAndClose.TabIndex = 3;
            this.bSaveAndClose.Text = "Save and Close";
            this.bSaveAndClose.UseVisualStyleBackColor = true;
            this.bSaveAndClose.Click += new System.EventHandler(this.bSaveAndClose_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "AD Type";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 60;
            // 
            // numericUpDownColumn1
            // 
            this.numericUpDownColumn1.HeaderText = "Offset";
            this.numericUpDownColumn1.Name = "numericUpDownColumn1";
            this.numericUpDownColumn1.Width = 60;
            // 
            // numericUpDownColumn2
            // 
            this.numericUpDownColumn2.HeaderText = "Length";
            this.numericUpDownColumn2.Name = "numericUpDownColumn2";
            this.numericUpDownColumn2.Width = 60;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Value (HEX)";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // numericUpDownColumn3
            // 
            this.numericUpDownColumn3.HeaderText = "IO Length";
            this.numericUpDownColumn3.Name = "numericUpDownColumn3";
            this.numericUpDownColumn3.Width = 60;
            // 
            // numericUpDownColumn4
            // 
            this.numericUpDownColumn4.HeaderText = "Multiplier";
            this.numericUpDownColumn4.Name = "numericUpDownColumn4";
            this.numericUpDownColumn4.Width = 60;
            // 
            // numericUpDownColumn5
            // 
            this.numericUpDownColumn5.HeaderText = "Constant";
            this.numericUpDownColumn5.Name = "numericUpDownColumn5";
            this.numericUpDownColumn5.Width = 60;
            // 
            // CustomBleCfgTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(10, 0);
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(1099, 450);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomBleCfgTable";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Custom Sensor Configuration";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.tlpCsvButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomSensor)).EndInit();
            this.tlpEditButtons.ResumeLayout(false);
            this.tlpEditButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}  // Closing PelmeRa
