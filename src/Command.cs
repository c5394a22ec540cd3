using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace AlviVex
{
  /// <summary>
  /// External command named in RandomInsert.addin: shows the dialog on the active document and,
  /// when it closes with OK, places the checked families
  /// </summary>
  [Transaction(TransactionMode.Manual)]
  public class Command : IExternalCommand
  {
    #region Execute
    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
      UIApplication uiapp = commandData.Application;
      UIDocument uidoc = uiapp.ActiveUIDocument;

      using (MainFormRevit form = new MainFormRevit(uidoc, uiapp))
      {
        if (form.ShowDialog() != DialogResult.OK)
          return Result.Cancelled;

        form.mMainCode.InsertFamilies();
      }
      return Result.Succeeded;
    }
    #endregion // Execute
  }
}
