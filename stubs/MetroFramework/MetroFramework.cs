/*
 * Stand-in for the MetroFramework library, which NuGet does not serve: the enums and the message
 * box that the program uses. The message box hands on to the WinForms one.
 */
using System.Windows.Forms;

namespace MetroFramework
{
    /// <summary>
    /// Accent colours of the tiles; each name is also a known System.Drawing colour.
    /// </summary>
    public enum MetroColorStyle { Blue, Green, Red, Orange, Purple, Teal, Pink, Brown, Lime, Magenta, Silver, Yellow, Black }

    public enum MetroThemeStyle { Light, Dark }

    public enum MetroLabelSize { Small, Medium, Tall }

    public static class MetroMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
