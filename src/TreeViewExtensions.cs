using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AlviVex
{
  /// <summary>
  /// Tree view helpers that WinForms does not offer
  /// </summary>
  public static class TreeViewExtensions
  {
    #region Win32
    private const int TVIF_STATE = 0x8;
    private const int TVIS_STATEIMAGEMASK = 0xF000;
    private const int TVM_SETITEM = 0x1100 + 63;

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    private struct TVITEM
    {
      public int mask;
      public IntPtr hItem;
      public int state;
      public int stateMask;
      [MarshalAs(UnmanagedType.LPTStr)]
      public string lpszText;
      public int cchTextMax;
      public int iImage;
      public int iSelectedImage;
      public int cChildren;
      public IntPtr lParam;
    }

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref TVITEM lParam);
    #endregion // Win32

    #region HideCheckBox
    /// <summary>
    /// Hide the checkbox of a node by setting its state image to 0. Only Windows has the tree view's
    /// item-state message; elsewhere (Mono) the node is left as it is.
    /// </summary>
    public static void HideCheckBox(this TreeNode node)
    {
      if (Environment.OSVersion.Platform != PlatformID.Win32NT || node.TreeView == null)
        return;

      TVITEM tvi = new TVITEM();
      tvi.hItem = node.Handle;
      tvi.mask = TVIF_STATE;
      tvi.stateMask = TVIS_STATEIMAGEMASK;
      tvi.state = 0;
      SendMessage(node.TreeView.Handle, TVM_SETITEM, IntPtr.Zero, ref tvi);
    }
    #endregion // HideCheckBox
  }
}
