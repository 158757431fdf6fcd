using System;
using System.Drawing;
using System.Windows.Forms;

namespace GALRALIN
{
    /// <summary>
    /// The modal progress window of a transfer. Its setters may be called from a worker thread;
    /// the user can close it only after setCanBeClosed = true (or with Cancel when offered).
    /// </summary>
    public class progressForm : Form
    {
        private readonly Label info = new Label();
        private readonly ProgressBar bar = new ProgressBar();
        private readonly Button cancel = new Button();
        private bool canBeClosed = true;

        public progressForm()
        {
            Text = "";
            ClientSize = new Size(360, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ControlBox = false;
            ShowInTaskbar = false;
            info.SetBounds(12, 10, 336, 20);
            bar.SetBounds(12, 36, 336, 22);
            cancel.SetBounds(273, 70, 75, 26);
            cancel.Text = "Cancel";
            cancel.Click += (s, e) => { canBeClosed = true; DialogResult = DialogResult.Cancel; };
            Controls.AddRange(new Control[] { info, bar, cancel });
            FormClosing += (s, e) => e.Cancel = !canBeClosed;
        }

        private void onUI(Action action)
        {
            if (InvokeRequired && IsHandleCreated)
                BeginInvoke(action);
            else
                action();
        }

        public string setCaptionText { set { onUI(() => Text = value); } }

        public bool setCancelAvailable { set { onUI(() => cancel.Visible = value); } }

        public string setInfoText { set { onUI(() => info.Text = value); } }

        public ProgressBarStyle setProgressStyle { set { onUI(() => bar.Style = value); } }

        public bool setCanBeClosed { set { canBeClosed = value; } }

        /// <summary>The bar's end: the packets of a transfer (100 for percents).</summary>
        public int setPacketCount { set { onUI(() => { bar.Value = 0; bar.Maximum = Math.Max(1, value); }); } }

        /// <summary>Progress so far, in the unit of setPacketCount.</summary>
        public int setPercents { set { onUI(() => bar.Value = Math.Max(0, Math.Min(bar.Maximum, value))); } }
    }
}
