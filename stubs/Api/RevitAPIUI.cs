/*
 * Stand-in for Revit's UI API (Autodesk.Revit.UI). Revit is a CAD host that this machine lacks. The user's
 * clicks in Revit's view are the pick points that the stand-in host hands to UIApplication; Revit's main
 * window is a handle here, to which the BuildingCoder replacement's Press.PostMessage hands posted keys.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
  public enum Result { Failed = -1, Succeeded = 0, Cancelled = 1 }

  public interface IExternalCommand
  {
    Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
  }

  public class ExternalCommandData
  {
    public ExternalCommandData(UIApplication application) { Application = application; }
    public UIApplication Application { get; }
  }

  public class UIApplication
  {
    private const uint WM_KEYDOWN = 0x0100;
    private const uint VK_ESCAPE = 0x1B;
    private static readonly Dictionary<IntPtr, UIApplication> sMainWindows = new Dictionary<IntPtr, UIApplication>();

    internal readonly List<uint> mPostedKeys = new List<uint>();

    /// <summary>Stand-in only: the running host with one open document, its view and the user's picks</summary>
    public UIApplication(Document document, ViewType activeViewType, IEnumerable<XYZ> picks)
    {
      ActiveUIDocument = new UIDocument(this, document, new View(activeViewType), picks);
      MainWindowHandle = new IntPtr(sMainWindows.Count + 1);
      sMainWindows.Add(MainWindowHandle, this);
    }

    public UIDocument ActiveUIDocument { get; }
    public IntPtr MainWindowHandle { get; }
    public Autodesk.Revit.ApplicationServices.Application Application { get { return ActiveUIDocument.Document.mApplication; } }

    /// <summary>Delivers a message posted to a main window; false when no window has that handle</summary>
    internal static bool PostMessage(IntPtr hWnd, uint msg, uint wParam)
    {
      UIApplication app;
      if (!sMainWindows.TryGetValue(hWnd, out app))
        return false;
      if (msg == WM_KEYDOWN)
        app.mPostedKeys.Add(wParam);
      return true;
    }

    internal bool EscapePosted { get { return mPostedKeys.Contains(VK_ESCAPE); } }
  }

  public class UIDocument
  {
    private readonly Queue<XYZ> mPicks;

    internal UIDocument(UIApplication application, Document document, View activeView, IEnumerable<XYZ> picks)
    {
      Application = application;
      Document = document;
      ActiveView = activeView;
      mPicks = new Queue<XYZ>(picks);
    }

    public UIApplication Application { get; }
    public Document Document { get; }
    public View ActiveView { get; }

    /// <summary>
    /// Places an instance of the symbol at each next pick, raising DocumentChanged for each, until an Escape
    /// has been posted to the main window or the picks run out; then ends as a cancelled pick does.
    /// </summary>
    public void PromptForFamilyInstancePlacement(FamilySymbol familySymbol, PromptForFamilyInstancePlacementOptions options)
    {
      if (familySymbol.Id == null || Document.GetElement(familySymbol.Id) != familySymbol)
        throw new ArgumentException("The family symbol is not in this document.");

      try
      {
        while (!Application.EscapePosted && mPicks.Count > 0)
        {
          FamilyInstance instance = new FamilyInstance(familySymbol, mPicks.Dequeue());
          Application.Application.RaiseDocumentChanged(Document.AddElement(instance));
        }
      }
      finally
      {
        // The prompt's own message loop takes every key posted while it ran
        Application.mPostedKeys.Clear();
      }
      throw new OperationCanceledException("The user aborted the pick operation.");
    }
  }

  public enum FaceBasedPlacementType { Default, PlaceOnFace, PlaceOnVerticalFace }

  public class PromptForFamilyInstancePlacementOptions
  {
    public FaceBasedPlacementType FaceBasedPlacementType { get; set; }
  }
}
