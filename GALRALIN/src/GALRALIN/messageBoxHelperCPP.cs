using System.Windows.Forms;

namespace GALRALIN
{
    class messageBoxHelperCPP
    {
        public static DialogResult msgBoxShow(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            DialogResult result;

            // The service must be created before MessageBox.Show so the box is centred on owner
            // while it is open.
            DialogCenteringService centeringService = new DialogCenteringService(owner); // use the centering service to center message box to parent
            result = MessageBox.Show(owner, text, caption, buttons, icon);

            return result;
        }
    }
}
