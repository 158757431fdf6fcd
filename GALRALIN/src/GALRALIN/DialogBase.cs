using System;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace GALRALIN
{
    /// <summary>
    /// What the main window's dialogs (Form2, OP, IO_evt, Sched, Diagnostika, pLockForm, psw_check)
    /// share: their texts from GALRALIN.Messages in the culture they were opened with, the
    /// placing of their controls, and OK / Cancel, where OK stores the dialog's values first.
    /// </summary>
    public class DialogBase : Form
    {
        protected static readonly ResourceManager rm = new ResourceManager("GALRALIN.Messages", typeof(DialogBase).Assembly);
        private readonly CultureInfo culture;

        protected DialogBase(string culture, string titleKey, int width, int height)
        {
            this.culture = new CultureInfo(culture ?? "");
            Text = T(titleKey);
            ClientSize = new Size(width, height);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
        }

        /// <summary>The text of a Messages key; the key itself where Messages lacks it.</summary>
        protected string T(string key)
        {
            return rm.GetString(key, culture) ?? key;
        }

        /// <summary>Places a control on the dialog (or in parent); the text is the Messages key's (none when textKey is null).</summary>
        protected C add<C>(C control, string textKey, int x, int y, int width, int height = 23, Control parent = null) where C : Control
        {
            if (textKey != null)
                control.Text = T(textKey);
            control.SetBounds(x, y, width, height);
            (parent ?? this).Controls.Add(control);
            return control;
        }

        /// <summary>
        /// OK (runs save, then closes; where save throws, tells why and stays open) and Cancel
        /// (closes, nothing stored) at the bottom right.
        /// </summary>
        protected void addOKCancel(Action save)
        {
            Button ok = add(new Button(), "OK", ClientSize.Width - 176, ClientSize.Height - 36, 80, 26);
            Button cancel = add(new Button { DialogResult = DialogResult.Cancel }, "Cancel", ClientSize.Width - 88, ClientSize.Height - 36, 80, 26);
            ok.Click += (s, e) =>
            {
                try
                {
                    save();
                    DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    messageBoxHelperCPP.msgBoxShow(this, ex.Message, T("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            };
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
