using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlviVex;
using AlviVex.Properties;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

// One dialog at a time: WinForms and the saved settings are shared
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
  /// <summary>
  /// A document to open the dialog on, ways to drive its controls, and a hand that closes the
  /// modal windows a test opens, since nobody is there to press OK
  /// </summary>
  static class Helpers
  {
    public static Document NewDocument()
    {
      Document doc = new Document();
      Add(doc, "Lighting Fixtures", CategoryType.Model, "Pendant", FamilyPlacementType.WorkPlaneBased, "300mm");
      Add(doc, "Furniture", CategoryType.Model, "Desk", FamilyPlacementType.OneLevelBased, "1830 x 915mm", "1525 x 762mm");
      Add(doc, "Furniture", CategoryType.Model, "Chair", FamilyPlacementType.OneLevelBased, "Task");
      Add(doc, "Door Tags", CategoryType.Annotation, "Door Tag", FamilyPlacementType.ViewBased, "Standard");
      return doc;
    }

    static void Add(Document doc, string category, CategoryType type, string family, FamilyPlacementType placement, params string[] names)
    {
      Family f = new Family(family, placement);
      foreach (string name in names)
        doc.AddElement(new FamilySymbol(new Category(category, type), f, name));
    }

    public static UIApplication NewApp(Document doc, int picks)
    {
      return new UIApplication(doc, ViewType.FloorPlan, Enumerable.Range(0, picks).Select(i => new XYZ(10 * i, 5, 0)));
    }

    /// <summary>Settings as on a first start, so that no test depends on what another saved</summary>
    public static void DefaultSettings()
    {
      Settings s = Settings.Default;
      s.Width = 546;
      s.Height = 488;
      s.Rotation = 0;
      s.RotationRandom = s.RotationHorizontal = s.RotationVertical = false;
    }

    public static MainFormRevit ShowForm(UIApplication app)
    {
      MainFormRevit form = new MainFormRevit(app.ActiveUIDocument, app);
      form.Show();
      Application.DoEvents();
      return form;
    }

    /// <summary>A control that the form keeps private</summary>
    public static T Field<T>(object owner, string name)
    {
      Type type = owner.GetType();
      while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null)
        type = type.BaseType;
      return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    public static void Click(Control c) { Raise(c, "OnClick"); }
    public static void Leave(Control c) { Raise(c, "OnLeave"); }

    static void Raise(Control c, string method)
    {
      typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
    }

    public static List<TreeNode> Types(MainFormRevit form)
    {
      return form.mFamilyTreeView.Nodes.Cast<TreeNode>().SelectMany(c => c.Nodes.Cast<TreeNode>())
        .SelectMany(f => f.Nodes.Cast<TreeNode>()).ToList();
    }

    public static List<string> Paths(IEnumerable<TreeNode> nodes) { return nodes.Select(n => n.FullPath).ToList(); }

    public static TreeNode Node(MainFormRevit form, string path) { return Types(form).Single(n => n.FullPath == path); }

    public static List<FamilyInstance> Instances(Document doc)
    {
      return new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).ToElements().Cast<FamilyInstance>().ToList();
    }

    /// <summary>
    /// Runs the action; each modal window that opens meanwhile (message box, help window, the
    /// command's dialog) is handed to onModal from its own message loop and then closed.
    /// Returns the texts of the message boxes.
    /// </summary>
    public static List<string> WithModals(Action action, Action<Form> onModal = null)
    {
      List<string> messages = new List<string>();
      HashSet<Form> seen = new HashSet<Form>();
      using (Timer timer = new Timer { Interval = 50 })
      {
        timer.Tick += (s, e) =>
        {
          foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && seen.Add(f)).ToList())
          {
            // Mono's message box paints its text itself and keeps it here
            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (text != null)
              messages.Add((string)text.GetValue(f));
            f.BeginInvoke((Action)(() =>
            {
              if (text == null)
                onModal?.Invoke(f);
              if (!f.IsDisposed)
                f.Close();
            }));
          }
        };
        timer.Start();
        action();
      }
      return messages;
    }
  }
}
