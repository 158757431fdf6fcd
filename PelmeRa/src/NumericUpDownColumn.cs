/*
 * Gives a DataGridView a column whose cells store decimals, show them with the cell style's format
 * and are edited in a NumericUpDown the grid hosts. The column constructor sets range and format
 * on the template cell, and Clone carries the range to cells copied from it. When editing starts,
 * InitializeEditingControl copies decimal places, range and the clamped value into the editing
 * control. The control marks the cell dirty on each change and hands its value back as text with
 * the same decimal places.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace PelmeRa
{
    /// <summary>
    /// A DataGridView column whose cells hold a decimal edited with a NumericUpDown. The format
    /// ("F0", "F3" ...) sets the decimal places shown and edited.
    /// </summary>
    public class NumericUpDownColumn : DataGridViewColumn
    {
        public NumericUpDownColumn() : base(new NumericUpDownCell())
        {
        }

        /// <summary>
        /// Stored values outside the range are left as they are and are clamped only when the cell
        /// is edited.
        /// </summary>
        public NumericUpDownColumn(decimal minimum, decimal maximum, string format) : this()
        {
            var cell = (NumericUpDownCell)CellTemplate;
            cell.Minimum = minimum;
            cell.Maximum = maximum;
            cell.Style.Format = format;
        }
    }

    public class NumericUpDownCell : DataGridViewCell
    {
        public decimal Minimum { get; set; } = 0;
        public decimal Maximum { get; set; } = 100;

        public override Type EditType => typeof(NumericUpDownEditingControl);
        public override Type ValueType => typeof(decimal);
        public override Type FormattedValueType => typeof(string);
        /// <summary>
        /// Clamps 0 into the range: minimum 5, maximum 10 gives 5; minimum -10, maximum -2 gives
        /// -2.
        /// </summary>
        public override object DefaultNewRowValue => Math.Max(Minimum, Math.Min(Maximum, 0m));

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter,
            DataGridViewDataErrorContexts context)
        {
            // Example: 3.14159m with "F3" shows "3.142" in the current culture; null shows "".
            return value is IFormattable f ? f.ToString(cellStyle.Format, CultureInfo.CurrentCulture) : value == null ? "" : value.ToString();
        }

        protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds,
            int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The text is drawn here: Mono's base cell fails to paint content it did not format.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle,
                paintParts & ~DataGridViewPaintParts.ContentForeground);
            // No text is drawn while editing, as the editing control covers the cell.
            if ((paintParts & DataGridViewPaintParts.ContentForeground) != 0 && !IsInEditMode)
            {
                bool selected = (cellState & DataGridViewElementStates.Selected) != 0;
                TextRenderer.DrawText(graphics, formattedValue as string ?? "", cellStyle.Font ?? DataGridView.Font, cellBounds,
                    selected ? cellStyle.SelectionForeColor : cellStyle.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
        }

        /// <summary>
        /// Minimum and Maximum are copied by hand so cells made from the column template keep the
        /// range.
        /// </summary>
        public override object Clone()
        {
            var cell = (NumericUpDownCell)base.Clone();
            cell.Minimum = Minimum;
            cell.Maximum = Maximum;
            return cell;
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            var ctl = (NumericUpDownEditingControl)DataGridView.EditingControl;
            string format = dataGridViewCellStyle.Format ?? "";
            // "F3" gives 3 places and "F0" 0; an empty format, a lone "F" or another format letter
            // gives 0.
            ctl.DecimalPlaces = format.Length > 1 && format[0] == 'F' ? int.Parse(format.Substring(1)) : 0;
            ctl.Minimum = Minimum;
            ctl.Maximum = Maximum;
            // A null or DBNull value starts from DefaultNewRowValue; then the value is clamped, so
            // 150 in a 0..100 cell starts at 100.
            decimal value = Value == null || Value == DBNull.Value ? (decimal)DefaultNewRowValue : Convert.ToDecimal(Value);
            ctl.Value = Math.Max(Minimum, Math.Min(Maximum, value));
        }
    }

    public class NumericUpDownEditingControl : NumericUpDown, IDataGridViewEditingControl
    {
        public DataGridView EditingControlDataGridView { get; set; }
        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get; set; }
        public Cursor EditingPanelCursor => Cursors.Default;
        public bool RepositionEditingControlOnValueChange => false;

        public object EditingControlFormattedValue
        {
            get
            {
                // Typed text becomes Value only once it is validated.
                ValidateEditText();
                // Example: 2.5 with 2 decimal places returns "2.50".
                return Value.ToString("F" + DecimalPlaces, CultureInfo.CurrentCulture);
            }
            set
            {
                // Text that does not parse leaves Value unchanged; a parsed number is clamped into
                // the range.
                if (decimal.TryParse(value as string, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal d))
                    Value = Math.Max(Minimum, Math.Min(Maximum, d));
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            ForeColor = dataGridViewCellStyle.ForeColor;
            BackColor = dataGridViewCellStyle.BackColor;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Caret, spin and delete keys stay with the control so the text can be edited; other
            // keys go to the grid when it wants them.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left: case Keys.Right: case Keys.Up: case Keys.Down:
                case Keys.Home: case Keys.End: case Keys.Delete: case Keys.Back:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll)
                Select(0, Text.Length);
        }

        /// <summary>
        /// Both value and text changes mark the cell dirty, so typed text that is not yet validated
        /// also counts as a change.
        /// </summary>
        protected override void OnValueChanged(EventArgs e)
        {
            MarkChanged();
            base.OnValueChanged(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            MarkChanged();
            base.OnTextChanged(e);
        }

        private void MarkChanged()
        {
            EditingControlValueChanged = true;
            // The grid may not be attached yet, in which case only the flag is set.
            EditingControlDataGridView?.NotifyCurrentCellDirty(true);
        }
    }
}
