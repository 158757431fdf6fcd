using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelmeRa
{
    /// <summary>
    /// A small modal "please wait" box shown while a background job runs; the job hides it when
    /// done. With cancel allowed, its Cancel button raises Canceled and sets IsCancelled, which
    /// stays set until the box is shown again.
    /// </summary>
    public class ActionDialog : Form
    {
        private readonly Label label = new Label();
        private readonly Button cancel = new Button();

        public event EventHandler Canceled;

        public bool IsCancelled { get; private set; }

        public string Message
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        public ActionDialog(bool cancelAllowed)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(340, 90);
            label.SetBounds(12, 12, 316, 36);
            cancel.Text = "Cancel";
            cancel.SetBounds(253, 55, 75, 25);
            cancel.Visible = cancelAllowed;
            cancel.Click += (s, e) =>
            {
                IsCancelled = true;
                Canceled?.Invoke(this, EventArgs.Empty);
                Hide();
            };
            Controls.Add(label);
            Controls.Add(cancel);
        }

        /// <summary>
        /// Hide() ends a modal ShowDialog on Windows; Mono keeps its modal loop running, so there
        /// hiding a modal box closes it through DialogResult.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            if (!value && Modal && DialogResult == DialogResult.None)
                DialogResult = DialogResult.Cancel;
            else
                base.SetVisibleCore(value);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
                IsCancelled = false;
            base.OnVisibleChanged(e);
        }
    }
}
