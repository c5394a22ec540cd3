using JR.Utils.GUI.Forms;
using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Events;
using BuildingCoder;

namespace AlviVex
{
  public class MainCodeRevit : MainCodeCommon
  {
    #region Revit Member Variables

    public IList<Element> mElementList;
    public Document mDoc;   // Revit document
    public UIDocument mUiDoc;
    public UIApplication mUiApp;
    IntPtr _revit_window;
    List<ElementId> _added_element_ids
      = new List<ElementId>();
    #endregion // Revit Member Variables

    #region Revit constructor
    public MainCodeRevit(UIDocument theUiDoc, UIApplication theUiApp, MainFormRevit theForm)
    {
      mDoc = theUiDoc.Document;
      mUiDoc = theUiDoc;
      mUiApp = theUiApp;
      mForm = theForm;
    }
    #endregion // Revit constructor
    #region Revit ReadRevitFamilies

    public void ReadRevitFamilies()
    {
      //  Retrieve elements in the current document

      mInsertItems = new Dictionary<string, InsertItem>();
      FilteredElementCollector collector = new FilteredElementCollector(mDoc);
      collector.OfClass(typeof(FamilySymbol));
      mElementList = collector.ToElements();  // All elements in the Revit document

      foreach (Element element in mElementList)
      {
        FamilySymbol fs = element as FamilySymbol;
        if (null != fs)
        {
          Category category = fs.Category;

          if ((null != category) &&
              (category.CategoryType == CategoryType.Model))
          {
            String key = fs.Category.Name + ": " + fs.FamilyName + ": " + fs.Name;

            InsertItem insertItem = new InsertItem(key);
            insertItem.mFamilySymbol = fs;
            mInsertItems.Add(key, insertItem);
          }
        }
      }
    }
    #endregion // ReadRevitFamilies
    #region Revit InsertFamilies
    public void InsertFamilies()
    {
      InsertCommon(); // Store orthogonal angles

      System.Random rndCatalog = new System.Random();
      System.Random rndRotateAngle = new System.Random();

      int insertCount = 0;

      while (true)
      {
        //  Get family symbol from randomly selected family name

        int randomIndex = rndCatalog.Next(mInsertNames.Count);
        String insertName = mInsertNames[randomIndex];
        FamilySymbol fs = mInsertItems[insertName].mFamilySymbol;

        //
        //  Calculate and set random rotation angle
        //

        double rAngle = mRotation;
        if (mRotationRandom)
        {
          if (mVertical || mHorizontal)
          {
            int index = new Random().Next(mOrthoAngles.Count);
            rAngle = Utils.DtoR(mOrthoAngles[index]);
          }
          else
          {
            double factor = rndRotateAngle.NextDouble();
            rAngle = 2 * Math.PI * factor;
          }
        }

        if (PlaceFamilyInstance(fs, rAngle))
          ++insertCount;
        else
          break;
      }
    }


    /// <summary>
    /// Get user to place family instance
    /// </summary>
    /// <param name="fs">FamilySymbol</param>
    /// <param name="rotation">Angle to rotate new family instance</param>
    /// <returns></returns>
    public bool PlaceFamilyInstance(FamilySymbol fs, double rotation)
    {
      ViewType vTyp = mUiDoc.ActiveView.ViewType;
      bool bInOrthoView = false;
      if (vTyp == ViewType.ThreeD || vTyp == ViewType.Walkthrough)
      {
        bInOrthoView = true;
      }

      FamilyPlacementType fpType = fs.Family.FamilyPlacementType;

      // The UIApplication.PromptForFamilyInstancePlacement method does not
      // offer the flexibility to select an insertion point and a rotation 
      // angle at the same time, it also does not seem to activate automatic 
      // hosting when a Face Based Workplane option is selected.
      // Hence we have little choice but:
      // - Install the DocumentChanged event handler
      // - Start user mouse/keyboard interaction
      // - Remember all elements added to the document since we started
      // - Detach the DocumentChanged event handler
      // - Rotate all added elements, if supported and required.
      //
      _revit_window = mUiApp.MainWindowHandle;

      Autodesk.Revit.ApplicationServices.Application app
        = mUiApp.Application;

      _added_element_ids.Clear();

      app.DocumentChanged += new EventHandler<
        Autodesk.Revit.DB.Events.DocumentChangedEventArgs>(
          OnDocumentChanged);

      try
      {
        PromptForFamilyInstancePlacementOptions familyPlacementOption =
          new PromptForFamilyInstancePlacementOptions();
        switch (fpType)
        {
          case FamilyPlacementType.OneLevelBased:
            familyPlacementOption.FaceBasedPlacementType
              = FaceBasedPlacementType.Default;
            break;
          case FamilyPlacementType.OneLevelBasedHosted:
            familyPlacementOption.FaceBasedPlacementType
              = FaceBasedPlacementType.Default;
            break;
          case FamilyPlacementType.TwoLevelsBased:
            familyPlacementOption.FaceBasedPlacementType
              = FaceBasedPlacementType.Default;
            break;
          case FamilyPlacementType.WorkPlaneBased:
            if (bInOrthoView)
            {
              familyPlacementOption.FaceBasedPlacementType
                = FaceBasedPlacementType.PlaceOnVerticalFace;
            }
            else
            {
              familyPlacementOption.FaceBasedPlacementType
                = FaceBasedPlacementType.PlaceOnFace;

            }
            break;
        }
        mUiDoc.PromptForFamilyInstancePlacement(fs, familyPlacementOption);
      }
      catch (Exception ex)
      {
        if (!ex.Message.Equals(
          "The user aborted the pick operation."))
        {
          String message = fs.Category.Name + " - " + fs.FamilyName + " - " + fs.Name;
          FlexibleMessageBox.Show(String.Format("Exception placing family: '{0}'\n{1}", message, ex.Message),
            "Random Insert",
            System.Windows.Forms.MessageBoxButtons.OK,
            System.Windows.Forms.MessageBoxIcon.Information);
        }
      }

      app.DocumentChanged -= new EventHandler<
        Autodesk.Revit.DB.Events.DocumentChangedEventArgs>(
          OnDocumentChanged);

      int count = _added_element_ids.Count;

      if (fpType == FamilyPlacementType.OneLevelBased
          && !Utils.veryClose(rotation, 0))
      {
        foreach (ElementId id in _added_element_ids)
        {
          FamilyInstance fi = mDoc.GetElement(id) as FamilyInstance;
          if (fi != null)
          {
            LocationPoint lp = fi.Location as LocationPoint;
            XYZ uz = new XYZ(0, 0, 1);
            Line axis = Line.CreateUnbound(lp.Point, uz);

            using (Transaction t = new Transaction(mDoc,
              "Rotate Family Instance"))
            {
              t.Start();
              ElementTransformUtils.RotateElement(mDoc, id,
                axis, rotation);
              t.Commit();
            }
          }
        }
      }

      if (count < 1)
        return false;

      return true;
    }

    private void OnDocumentChanged(
      object sender,
      DocumentChangedEventArgs e)
    {
      ICollection<ElementId> added = e.GetAddedElementIds();

      int n = added.Count;

      _added_element_ids.AddRange(added);

      // The DocumentChanged event gets fired for modified
      // and deleted elements as well. Support for that is
      // currently missing here, so we only record insertions.

      if (0 < n)
      {
        // Send an escape key to the Revit main window to close
        // the insertion dialogue

        Press.PostMessage(_revit_window, (uint)Press.WM_KEYDOWN,
          (uint)System.Windows.Forms.Keys.Escape, 0);

        Press.PostMessage(_revit_window, (uint)Press.WM_KEYDOWN,
          (uint)System.Windows.Forms.Keys.Escape, 0);
      }
    }
    #endregion // InsertFamilies
  }
}
