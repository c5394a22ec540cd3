/*
 * Stand-in for Revit, the host program: it does Revit's part and no more. It reads the add-in's .addin
 * manifest, loads the named assembly and creates the named command through reflection, builds a document
 * from a plain text list of family types (category, category type, family, type, placement type; one a
 * line), hands the document's UI the pick points given on the command line as x,y, runs the command and
 * prints its result and every instance in the document.
 *
 * Usage: Host.exe MANIFEST.addin FAMILIES.txt [x,y ...]
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Host
{
  public static class Program
  {
    [STAThread]
    public static int Main(string[] args)
    {
      if (args.Length < 2)
      {
        Console.Error.WriteLine("Usage: Host.exe MANIFEST.addin FAMILIES.txt [x,y ...]");
        return 2;
      }

      XElement addIn = XDocument.Load(args[0]).Root.Element("AddIn");
      string assemblyPath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(args[0])), (string)addIn.Element("Assembly"));
      // Like Revit, find what the add-in needs in the add-in's own folder
      AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
      {
        string path = Path.Combine(Path.GetDirectoryName(assemblyPath), new AssemblyName(e.Name).Name + ".dll");
        return File.Exists(path) ? Assembly.LoadFrom(path) : null;
      };
      IExternalCommand command = (IExternalCommand)Assembly.LoadFrom(assemblyPath).CreateInstance((string)addIn.Element("FullClassName"));

      Document doc = new Document();
      foreach (string line in File.ReadAllLines(args[1]).Where(l => l.Trim().Length > 0))
      {
        string[] f = line.Split(',').Select(s => s.Trim()).ToArray();
        Category category = new Category(f[0], (CategoryType)Enum.Parse(typeof(CategoryType), f[1]));
        Family family = new Family(f[2], (FamilyPlacementType)Enum.Parse(typeof(FamilyPlacementType), f[4]));
        doc.AddElement(new FamilySymbol(category, family, f[3]));
      }

      var picks = args.Skip(2).Select(p => p.Split(',').Select(c => double.Parse(c, CultureInfo.InvariantCulture)).ToArray());
      UIApplication uiapp = new UIApplication(doc, ViewType.FloorPlan, picks.Select(c => new XYZ(c[0], c[1], 0)));

      string message = "";
      Result result = command.Execute(new ExternalCommandData(uiapp), ref message, new ElementSet());
      Console.WriteLine("Result: {0} {1}", result, message);

      foreach (FamilyInstance fi in new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).ToElements())
      {
        LocationPoint lp = (LocationPoint)fi.Location;
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: {1}: {2} at ({3:0.##}, {4:0.##}, {5:0.##}) rotated {6:0.##} degrees",
          fi.Category.Name, fi.Symbol.FamilyName, fi.Name, lp.Point.X, lp.Point.Y, lp.Point.Z,
          UnitUtils.ConvertFromInternalUnits(lp.Rotation, DisplayUnitType.DUT_DECIMAL_DEGREES)));
      }
      return result == Result.Failed ? 1 : 0;
    }
  }
}
