using System;
using Autodesk.Revit.DB;

namespace AlviVex
{
  /// <summary>
  /// A family type that can be placed, stored in MainCodeCommon.mInsertItems under its key name
  /// </summary>
  public class InsertItem
  {
    #region Member Variables
    public String mName;  // key name: "Category: Family: Type"
    public FamilySymbol mFamilySymbol;  // Revit family type to place
    #endregion // Member Variables

    #region Constructor
    public InsertItem(String name)
    {
      mName = name;
    }
    #endregion // Constructor
  }
}
