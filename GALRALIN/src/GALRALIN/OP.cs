using System.Linq;
using System.Windows.Forms;

namespace GALRALIN
{
    /// <summary>
    /// The operator list of the profile Module1.profile_to_configure names: the networks (MCC and
    /// MNC as one code, e.g. 24601) on which the device uses this profile; up to Module1.OPERATORS.
    /// </summary>
    public unsafe class OP : DialogBase
    {
        private readonly ListBox list;
        private readonly TextBox code;

        public OP(string culture)
            : base(culture, "Operators", 320, 300)
        {
            Text += " - " + T("Profile") + " " + Module1.profile_to_configure;
            profile* p = (profile*)Module1.profile_for_config;
            list = add(new ListBox(), null, 10, 10, 180, 240);
            for (int i = 0; i < Module1.OPERATORS; i++)
                if (p->operators[i] != 0)
                    list.Items.Add(p->operators[i]);
            add(new Label(), "OperatorCode", 200, 10, 110);
            code = add(new TextBox(), null, 200, 32, 110);
            add(new Button(), "Add", 200, 62, 110, 26).Click += (s, e) => addCode();
            add(new Button(), "Delete", 200, 94, 110, 26).Click += (s, e) => list.Items.Remove(list.SelectedItem);
            code.KeyPress += (s, e) => e.Handled = !char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back;
            addOKCancel(save);
        }

        private void addCode()
        {
            uint value;
            if (uint.TryParse(code.Text, out value) && value != 0 && !list.Items.Contains(value) && list.Items.Count < Module1.OPERATORS)
                list.Items.Add(value);
            code.Text = "";
        }

        private void save()
        {
            profile* p = (profile*)Module1.profile_for_config;
            uint[] codes = list.Items.Cast<uint>().ToArray();
            for (int i = 0; i < Module1.OPERATORS; i++)
                p->operators[i] = i < codes.Length ? codes[i] : 0;
        }
    }
}
