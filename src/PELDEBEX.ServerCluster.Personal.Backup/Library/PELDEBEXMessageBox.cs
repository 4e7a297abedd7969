/*
 * Each overload passes its arguments unchanged to the matching MessageBox.Show overload and
 * returns its DialogResult. None adds a caption, icon or owner of its own.
 */
using System.Windows.Forms;

namespace PELDEBEX.Library.FormLibrary
{
    /// <summary>
    /// 消息框
    /// </summary>
    public static class PELDEBEXMessageBox
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        /// <summary>
        /// With an owner, the box is modal to that window; the other overloads leave the owner to
        /// Windows Forms.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
