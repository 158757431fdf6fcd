using System.Windows.Forms;

namespace GALRALIN
{
    class messageBoxHelperCPP
    {
        public static DialogResult msgBoxShow(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // The service must be created before MessageBox.Show so the box is centred on owner
            // while it is open.
            new DialogCenteringService(owner); // use the centering service to center message box to parent
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
