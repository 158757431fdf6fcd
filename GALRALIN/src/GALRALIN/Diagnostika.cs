/*
 * Dialog that edits two fields of the configuration that Module1.cfg points to: a diagnostics
 * flag, stored as 1 or 0, and a period in seconds up to 65535. The controls start from the current
 * values. The period is editable only while the box is checked, and both values are written back
 * only when OK is pressed.
 */
using System.Windows.Forms;

namespace GALRALIN
{
    /// <summary>
    /// Diagnostics of the configuration: whether the device records its own diagnostic data, and
    /// how often.
    /// </summary>
    public unsafe class Diagnostika : DialogBase
    {
        private readonly CheckBox enabled;
        private readonly NumericUpDown period;

        public Diagnostika(string culture)
            : base(culture, "Diagnostics", 340, 110)
        {
            config* c = Module1.cfg;
            enabled = add(new CheckBox { Checked = c->diagnostics != 0 }, "DiagnosticRecords", 10, 12, 320);
            add(new Label(), "DiagnosticPeriod", 10, 42, 160);
            period = add(new NumericUpDown { Maximum = ushort.MaxValue, Value = c->diagPeriod }, null, 175, 40, 80);
            add(new Label(), "Seconds", 260, 42, 60);
            enabled.CheckedChanged += (s, e) => period.Enabled = enabled.Checked;
            // The handler fires only on later changes, so the initial state is set here.
            period.Enabled = enabled.Checked;
            addOKCancel(save);
        }

        private void save()
        {
            Module1.cfg->diagnostics = (byte)(enabled.Checked ? 1 : 0);
            Module1.cfg->diagPeriod = (ushort)period.Value;
        }
    }
}
