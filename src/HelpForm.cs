using System;
using System.IO;
using System.Windows.Forms;

namespace AlviVex
{
  /// <summary>
  /// Help window showing an RTF file from the add-in's own folder, read-only
  /// </summary>
  public class HelpForm : Form
  {
    #region Member Variables
    public RichTextBox mHelpRichTextBox;
    #endregion // Member Variables

    #region Constructor
    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="fileName">name of the RTF file beside the add-in assembly</param>
    public HelpForm(String fileName)
    {
      mHelpRichTextBox = new RichTextBox();
      mHelpRichTextBox.Dock = DockStyle.Fill;
      mHelpRichTextBox.ReadOnly = true;
      mHelpRichTextBox.LoadFile(Path.Combine(Path.GetDirectoryName(typeof(HelpForm).Assembly.Location), fileName));

      Controls.Add(mHelpRichTextBox);
      ClientSize = new System.Drawing.Size(500, 400);
      StartPosition = FormStartPosition.CenterParent;
      Text = "Random Insert Help";
    }
    #endregion // Constructor
  }
}
