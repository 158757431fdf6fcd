using System;
using System.Drawing;
using System.Windows.Forms;

namespace GALRALIN
{
    /// <summary>
    /// Centres the next window that opens on this thread (the message box shown right after this
    /// is made) on its owner, then stops.
    /// </summary>
    public class DialogCenteringService : IDisposable
    {
        private readonly Form owner;
        private readonly int openForms;

        public DialogCenteringService(IWin32Window owner)
        {
            this.owner = owner as Form;
            openForms = Application.OpenForms.Count;
            if (this.owner != null)
                Application.Idle += center;
        }

        private void center(object sender, EventArgs e)
        {
            Dispose();
            if (Application.OpenForms.Count <= openForms)
                return;
            Form dialog = Application.OpenForms[Application.OpenForms.Count - 1];
            Rectangle r = owner.Bounds;
            dialog.Location = new Point(r.Left + (r.Width - dialog.Width) / 2, r.Top + (r.Height - dialog.Height) / 2);
        }

        public void Dispose()
        {
            Application.Idle -= center;
        }
    }
}
