using System.Drawing;
using System.Windows.Forms;

namespace PelmeRa
{
    /// <summary>
    /// Asks which column of the authorized IDs a CSV file holds: selection is 1 for hex, 2 for
    /// decimal, 3 for text, and stays 0 when the box is closed without a choice.
    /// </summary>
    public class AuthorizedIdsCSVtype : Form
    {
        public int selection;

        public AuthorizedIdsCSVtype()
        {
            Text = "CSV format";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(270, 80);
            Icon = AppStyleS.AppIcon;
            Controls.Add(new Label { Text = "IDs in the file are:", Bounds = new Rectangle(12, 12, 246, 20) });
            string[] names = { "Hex", "Decimal", "Text" };
            for (int i = 0; i < names.Length; i++)
            {
                int choice = i + 1;
                var b = new Button { Text = names[i], Bounds = new Rectangle(12 + i * 84, 42, 78, 25) };
                b.Click += (s, e) => { selection = choice; DialogResult = DialogResult.OK; };
                Controls.Add(b);
            }
        }
    }
}
