using System.Windows.Forms;

namespace GALRALIN
{
    /// <summary>
    /// SMS settings of the configuration: the login and password SMS commands must carry, the
    /// phone numbers the device takes them from, and whether SMS events are kept while they can't
    /// be sent (offered only where the device lets it be set).
    /// </summary>
    public unsafe class Form2 : DialogBase
    {
        private readonly TextBox login, password;
        private readonly TextBox[] numbers = new TextBox[Module1.SMS_NUMBERS];
        private readonly CheckBox storage;

        public Form2(string culture, bool smsStorageConfigurable)
            : base(culture, "SMSSettings", 360, 120 + 28 * Module1.SMS_NUMBERS + 40)
        {
            config* c = Module1.cfg;
            add(new Label(), "SMSLogin", 10, 14, 140);
            login = add(new TextBox { Text = Module1.getText(c->smsLogin) }, null, 160, 11, 190);
            add(new Label(), "SMSPassword", 10, 42, 140);
            password = add(new TextBox { Text = Module1.getText(c->smsPassword) }, null, 160, 39, 190);
            add(new Label(), "AuthorizedNumbers", 10, 72, 340);
            for (int i = 0; i < numbers.Length; i++)
                numbers[i] = add(new TextBox { Text = Module1.getText(c->smsNumbers + Module1.TEXT_SIZE * i) }, null, 160, 94 + 28 * i, 190);
            storage = add(new CheckBox { Checked = c->smsStorage != 0, Enabled = smsStorageConfigurable }, "SMSStorage", 10, 100 + 28 * numbers.Length, 340);
            addOKCancel(save);
        }

        private void save()
        {
            config* c = Module1.cfg;
            Module1.setText(c->smsLogin, login.Text);
            Module1.setText(c->smsPassword, password.Text);
            for (int i = 0; i < numbers.Length; i++)
                Module1.setText(c->smsNumbers + Module1.TEXT_SIZE * i, numbers[i].Text);
            c->smsStorage = (byte)(storage.Checked ? 1 : 0);
        }
    }
}
