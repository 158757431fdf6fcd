using System.Windows.Forms;

namespace GALRALIN
{
    /// <summary>
    /// Asks for the device's configuration password (Form1.askPassword reads maskedTextBox1 when
    /// the dialog has closed).
    /// </summary>
    public class psw_check : DialogBase
    {
        public MaskedTextBox maskedTextBox1;

        public psw_check(string culture)
            : base(culture, "PasswordCheck", 300, 100)
        {
            add(new Label(), "EnterConfigPassword", 10, 14, 280);
            maskedTextBox1 = add(new MaskedTextBox { PasswordChar = '*' }, null, 10, 36, 280);
            addOKCancel(() => { });
        }
    }
}
