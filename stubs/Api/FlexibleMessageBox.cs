/*
 * Replacement of FlexibleMessageBox (JR.Utils.GUI.Forms), outside code that no registry serves: shows the
 * message through WinForms' MessageBox with the same text, caption, buttons and icon.
 */
using System.Windows.Forms;

namespace JR.Utils.GUI.Forms
{
  public static class FlexibleMessageBox
  {
    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
      return MessageBox.Show(text, caption, buttons, icon);
    }
  }
}
