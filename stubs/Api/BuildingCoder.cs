/*
 * Replacement of the BuildingCoder helpers (Utils, Press) that the add-in calls: outside code that no
 * registry serves. There is no Win32 here, so Press.PostMessage hands the key to the stand-in Revit main
 * window with that handle (see RevitAPIUI.cs) instead of user32's PostMessage.
 */
using System;
using Autodesk.Revit.UI;

namespace BuildingCoder
{
  public static class Utils
  {
    private const double _eps = 1.0e-9;

    /// <summary>Converts degrees to radians</summary>
    public static double DtoR(double degrees)
    {
      return degrees * Math.PI / 180.0;
    }

    /// <summary>Are the two numbers equal within a small tolerance?</summary>
    public static bool veryClose(double a, double b)
    {
      return Math.Abs(a - b) < _eps;
    }
  }

  public static class Press
  {
    public const int WM_KEYDOWN = 0x0100;

    /// <summary>Posts a message to the window with that handle; false when there is none</summary>
    public static bool PostMessage(IntPtr hWnd, uint msg, uint wParam, uint lParam)
    {
      return UIApplication.PostMessage(hWnd, msg, wParam);
    }
  }
}
