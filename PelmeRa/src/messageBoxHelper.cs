/*
 * Shows a message box owned by the given window, or with no owner when it is null, and returns the
 * user's choice.
 */
using System.Windows.Forms;

namespace PelmeRa
{
    public static class messageBoxHelper
    {
        public static DialogResult msgBoxShow(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return owner == null ? MessageBox.Show(text, caption, buttons, icon) : MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
