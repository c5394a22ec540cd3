/*
 * Stand-in for Revit's API (the Autodesk.Revit.DB and ApplicationServices namespaces). Revit is a CAD host
 * that this machine lacks and no registry serves its assemblies. Only the types and members that the add-in
 * calls are here, working on a document held in memory, plus the public constructors and Document.AddElement
 * that the stand-in host (stubs/Host) uses to build that document, since Revit would load it from a file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.DB
{
  public class ElementId
  {
    public ElementId(int id) { IntegerValue = id; }
    public int IntegerValue { get; }
  }

  public class ElementSet
  {
  }

  public class Element
  {
    public ElementId Id { get; internal set; }
    public string Name { get; protected set; }
    public Category Category { get; protected set; }
    public Location Location { get; protected set; }
  }

  public enum CategoryType { Model, Annotation }

  public class Category
  {
    public Category(string name, CategoryType categoryType)
    {
      Name = name;
      CategoryType = categoryType;
    }

    public string Name { get; }
    public CategoryType CategoryType { get; }
  }

  public enum FamilyPlacementType { OneLevelBased, OneLevelBasedHosted, TwoLevelsBased, WorkPlaneBased, ViewBased }

  public class Family : Element
  {
    public Family(string name, FamilyPlacementType placementType)
    {
      Name = name;
      FamilyPlacementType = placementType;
    }

    public FamilyPlacementType FamilyPlacementType { get; }
  }

  public class FamilySymbol : Element
  {
    public FamilySymbol(Category category, Family family, string name)
    {
      Category = category;
      Family = family;
      Name = name;
    }

    public Family Family { get; }
    public string FamilyName { get { return Family.Name; } }
  }

  public class FamilyInstance : Element
  {
    public FamilyInstance(FamilySymbol symbol, XYZ point)
    {
      Symbol = symbol;
      Category = symbol.Category;
      Name = symbol.Name;
      Location = new LocationPoint { Point = point };
    }

    public FamilySymbol Symbol { get; }
  }

  public enum ViewType { FloorPlan, ThreeD, Walkthrough }

  public class View : Element
  {
    public View(ViewType viewType) { ViewType = viewType; }
    public ViewType ViewType { get; }
  }

  public class Location
  {
  }

  public class LocationPoint : Location
  {
    public XYZ Point { get; internal set; }
    /// <summary>Angle about the vertical axis, in radians</summary>
    public double Rotation { get; internal set; }
  }

  public class XYZ
  {
    public XYZ(double x, double y, double z)
    {
      X = x;
      Y = y;
      Z = z;
    }

    public double X { get; }
    public double Y { get; }
    public double Z { get; }
  }

  public class Line
  {
    public XYZ Origin { get; private set; }
    public XYZ Direction { get; private set; }

    public static Line CreateUnbound(XYZ origin, XYZ direction)
    {
      return new Line { Origin = origin, Direction = direction };
    }
  }

  public class Document
  {
    internal readonly List<Element> mElements = new List<Element>();
    internal readonly Autodesk.Revit.ApplicationServices.Application mApplication
      = new Autodesk.Revit.ApplicationServices.Application();
    internal bool mModifiable;

    /// <summary>Stand-in only: adds an element to the document and gives it the next id</summary>
    public ElementId AddElement(Element element)
    {
      element.Id = new ElementId(mElements.Count + 1);
      mElements.Add(element);
      return element.Id;
    }

    public Element GetElement(ElementId id)
    {
      return mElements.FirstOrDefault(e => e.Id.IntegerValue == id.IntegerValue);
    }
  }

  public class FilteredElementCollector
  {
    private readonly Document mDocument;
    private Type mClass;

    public FilteredElementCollector(Document document) { mDocument = document; }

    public FilteredElementCollector OfClass(Type type)
    {
      mClass = type;
      return this;
    }

    public IList<Element> ToElements()
    {
      return mDocument.mElements.Where(e => e.GetType() == mClass).ToList();
    }
  }

  public enum DisplayUnitType { DUT_DECIMAL_DEGREES }

  /// <summary>Internal angles are radians; the one display unit here is decimal degrees</summary>
  public static class UnitUtils
  {
    public static double ConvertToInternalUnits(double value, DisplayUnitType displayUnit)
    {
      return value * Math.PI / 180.0;
    }

    public static double ConvertFromInternalUnits(double value, DisplayUnitType displayUnit)
    {
      return value * 180.0 / Math.PI;
    }
  }

  public class Transaction : IDisposable
  {
    private readonly Document mDocument;

    public Transaction(Document document, string name) { mDocument = document; }

    public void Start() { mDocument.mModifiable = true; }
    public void Commit() { mDocument.mModifiable = false; }
    public void Dispose() { mDocument.mModifiable = false; }
  }

  public static class ElementTransformUtils
  {
    /// <summary>
    /// Rotates the element's location point about the axis and adds the angle to its rotation
    /// </summary>
    public static void RotateElement(Document document, ElementId elementId, Line axis, double angle)
    {
      if (!document.mModifiable)
        throw new InvalidOperationException("Modification of the document is forbidden outside a transaction.");

      LocationPoint lp = (LocationPoint)document.GetElement(elementId).Location;
      XYZ o = axis.Origin;
      XYZ k = axis.Direction;
      double len = Math.Sqrt(k.X * k.X + k.Y * k.Y + k.Z * k.Z);
      double kx = k.X / len, ky = k.Y / len, kz = k.Z / len;
      double vx = lp.Point.X - o.X, vy = lp.Point.Y - o.Y, vz = lp.Point.Z - o.Z;
      double cos = Math.Cos(angle), sin = Math.Sin(angle);
      double dot = (kx * vx + ky * vy + kz * vz) * (1 - cos);

      // Rodrigues' rotation of v about the unit axis k
      lp.Point = new XYZ(
        o.X + vx * cos + (ky * vz - kz * vy) * sin + kx * dot,
        o.Y + vy * cos + (kz * vx - kx * vz) * sin + ky * dot,
        o.Z + vz * cos + (kx * vy - ky * vx) * sin + kz * dot);
      lp.Rotation += angle;
    }
  }
}

namespace Autodesk.Revit.DB.Events
{
  public class DocumentChangedEventArgs : EventArgs
  {
    private readonly ICollection<ElementId> mAdded;

    internal DocumentChangedEventArgs(ICollection<ElementId> added) { mAdded = added; }

    public ICollection<ElementId> GetAddedElementIds() { return new List<ElementId>(mAdded); }
  }
}

// The add-in imports these two namespaces but calls nothing in them; each holds one type so that it exists.
namespace Autodesk.Revit.DB.Structure
{
  public enum StructuralType { NonStructural }
}

namespace Autodesk.Revit.DB.Electrical
{
  public enum ElectricalSystemType { UndefinedSystemType }
}

namespace Autodesk.Revit.ApplicationServices
{
  public class Application
  {
    public event EventHandler<DocumentChangedEventArgs> DocumentChanged;

    internal void RaiseDocumentChanged(Autodesk.Revit.DB.ElementId added)
    {
      DocumentChanged?.Invoke(this, new DocumentChangedEventArgs(new[] { added }));
    }
  }
}

namespace Autodesk.Revit.Attributes
{
  public enum TransactionMode { Manual }

  [AttributeUsage(AttributeTargets.Class)]
  public class TransactionAttribute : Attribute
  {
    public TransactionAttribute(TransactionMode mode) { Mode = mode; }
    public TransactionMode Mode { get; }
  }
}
