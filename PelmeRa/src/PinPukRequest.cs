/*
 * Builds a fixed-size modal dialog in code with masked boxes for the PIN and, in PUK mode, the
 * PUK; the caller reads PIN and PUK after ShowDialog, and PIN can be set first to prefill the box.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace PelmeRa
{
    /// <summary>
    /// Asks for the SIM PIN, or for the PUK and a new PIN, showing the attempts left.
    /// </summary>
    public class PinPukRequest : Form
    {
        public enum Mode
        {
            PinRequest,
            PukRequest
        }

        private readonly TextBox pin = new TextBox();
        private readonly TextBox puk = new TextBox();

        public string PIN
        {
            get { return pin.Text; }
            set { pin.Text = value; }
        }

        public string PUK => puk.Text;

        public PinPukRequest(ResourceManager rm, Mode mode, int attemptsLeft)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(300, 130);
            Icon = AppStyleS.AppIcon;

            int y = 12;
            // In PUK mode the PUK row takes y 12 and the PIN row moves to 42; otherwise the PIN
            // row sits at 12. The attempts label stays at 72 either way.
            if (mode == Mode.PukRequest)
            {
                AddRow(rm.GetString("EnterPUK") ?? "PUK", puk, y);
                y += 30;
            }
            AddRow(rm.GetString("EnterPIN") ?? "PIN", pin, y);
            Controls.Add(new Label { Text = "Attempts left: " + attemptsLeft, Bounds = new Rectangle(12, 72, 200, 20) });

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(132, 98, 75, 25) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(213, 98, 75, 25) };
            Controls.Add(ok);
            Controls.Add(cancel);
            // Enter and Escape close the dialog through the buttons' DialogResult values.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void AddRow(string caption, TextBox box, int y)
        {
            // Both boxes hide what is typed.
            box.UseSystemPasswordChar = true;
            box.Bounds = new Rectangle(132, y, 156, 20);
            Controls.Add(new Label { Text = caption, Bounds = new Rectangle(12, y + 3, 118, 20) });
            Controls.Add(box);
        }
    }
}
