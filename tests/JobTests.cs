/*
 * Drives the add-in's dialog as a user would, one test per job, by running the command or showing
 * the form on a document from NewDocument and a host with a given number of picks. Every test
 * first calls DefaultSettings, because the saved settings are shared and persist between tests.
 * Tests that run the command pass a callback to WithModals; the callback inspects or fills the
 * modal dialog and then the dialog is closed. Private controls are reached through Field, and
 * clicks and focus loss are raised through reflection, since no real input arrives.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using AlviVex;
using AlviVex.Properties;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;
using static Tests.Helpers;

namespace Tests
{
  /// <summary>One test a job of ../shared/JOBS.md, through the dialog and its code as the command joins them</summary>
  public class JobTests
  {
    /// <summary>
    /// Folder of the add-in assembly, where the manifest and the assembly it names are looked up.
    /// </summary>
    static readonly string Folder = Path.GetDirectoryName(typeof(MainFormRevit).Assembly.Location);

    [Fact]
    public void Start_ManifestCommandOpensDialogOnModelTypesWithSavedOptions()
    {
      DefaultSettings();
      Settings.Default.Width = 600;
      Settings.Default.Height = 520;
      // Rotation is saved in radians, so PI/4 must appear in the dialog as "45".
      Settings.Default.Rotation = Math.PI / 4;
      Settings.Default.RotationRandom = true;
      Settings.Default.RotationVertical = true;

      // What Revit does with the manifest
      XElement addIn = XDocument.Load(Path.Combine(Folder, "RandomInsert.addin")).Root.Element("AddIn");
      IExternalCommand command = (IExternalCommand)Assembly.LoadFrom(Path.Combine(Folder, (string)addIn.Element("Assembly")))
        .CreateInstance((string)addIn.Element("FullClassName"));

      MainFormRevit dialog = null;
      string[] types = null;
      string message = "";
      Result result = Result.Failed;
      // The callback only reads the dialog and presses nothing, so WithModals closes it without OK
      // and Execute must return Cancelled, leaving the single pick unused.
      WithModals(() => result = command.Execute(new ExternalCommandData(NewApp(NewDocument(), 1)), ref message, new ElementSet()),
        f =>
        {
          dialog = (MainFormRevit)f;
          types = Paths(Types(dialog)).ToArray();
          Assert.Equal(string.Format("Random Insert [{0} {1}]", Resources.Version, Resources.Date), dialog.Text);
          Assert.Equal(new System.Drawing.Size(600, 520), dialog.Size);
          Assert.Equal("45", dialog.mRotationTextBox.Text);
          Assert.True(dialog.mRotationRandomCheckBox.Checked && dialog.mVerticalCheckBox.Checked && !dialog.mHorizontalCheckBox.Checked);
          // With random rotation checked, the fixed-angle box is disabled.
          Assert.False(dialog.mRotationTextBox.Enabled);
          Assert.StartsWith("Enter one or more keywords", Field<ToolTip>(dialog.mMainCode, "mToolTipFilter").GetToolTip(dialog.mFilterTextBox));
        });

      Assert.NotNull(dialog);
      Assert.Equal(Result.Cancelled, result);
      // The annotation type Door Tag is missing and the rest sorts by category, family and type,
      // so the 1525 desk comes before the 1830 one.
      Assert.Equal(new[] { @"Furniture\Chair\Task", @"Furniture\Desk\1525 x 762mm", @"Furniture\Desk\1830 x 915mm", @"Lighting Fixtures\Pendant\300mm" }, types);
    }

    [Fact]
    public void Filter_NarrowsTreeOnLeaveAndClearIconRestoresIt()
    {
      DefaultSettings();
      MainFormRevit form = ShowForm(NewApp(NewDocument(), 0));

      // Keywords are separated by commas, and "LIGHT" must match "Lighting Fixtures" whatever the
      // case. The clear icon shows as soon as there is text, but the tree only narrows on Leave.
      form.mFilterTextBox.Text = "desk, LIGHT";
      Assert.True(form.mFilterClearPictureBox.Visible);
      Leave(form.mFilterTextBox);
      Assert.Equal(new[] { @"Furniture\Desk\1525 x 762mm", @"Furniture\Desk\1830 x 915mm", @"Lighting Fixtures\Pendant\300mm" }, Paths(Types(form)));

      Click(form.mFilterClearPictureBox);
      Assert.Equal("", form.mFilterTextBox.Text);
      Assert.False(form.mFilterClearPictureBox.Visible);
      // Four is every model type in NewDocument, so the full tree is back.
      Assert.Equal(4, Types(form).Count);
      form.Close();
    }

    [Fact]
    public void CheckAll_ChecksTypesOfExpandedFamiliesOnly_CheckNoneClearsAll()
    {
      DefaultSettings();
      MainFormRevit form = ShowForm(NewApp(NewDocument(), 0));
      // Expands only the Desk family, so Check All must leave the collapsed Chair and Pendant
      // types unchecked.
      Node(form, @"Furniture\Desk\1525 x 762mm").Parent.Expand();

      Click(form.mCheckAllPictureBox);
      Assert.Equal(new[] { @"Furniture\Desk\1525 x 762mm", @"Furniture\Desk\1830 x 915mm" }, Paths(Types(form).Where(n => n.Checked)));

      Click(form.mCheckNonePictureBox);
      Assert.DoesNotContain(Types(form), n => n.Checked);
      form.Close();
    }

    [Fact]
    public void ExpandAndCollapse_WholeTree()
    {
      DefaultSettings();
      MainFormRevit form = ShowForm(NewApp(NewDocument(), 0));

      Click(form.mTreeViewExpandPictureBox);
      Assert.All(Types(form), n => Assert.True(n.Parent.IsExpanded && n.Parent.Parent.IsExpanded));

      Click(form.mTreeViewCollapsePictureBox);
      Assert.All(Types(form), n => Assert.False(n.Parent.IsExpanded || n.Parent.Parent.IsExpanded));
      form.Close();
    }

    [Fact]
    public void RotationOptions_RandomSwapsAngleBoxForOrthogonalChoices()
    {
      DefaultSettings();
      MainFormRevit form = ShowForm(NewApp(NewDocument(), 0));

      form.mRotationRandomCheckBox.Checked = true;
      Assert.False(form.mRotationTextBox.Enabled);
      Assert.True(form.mHorizontalCheckBox.Enabled && form.mVerticalCheckBox.Enabled);

      form.mRotationRandomCheckBox.Checked = false;
      Assert.True(form.mRotationTextBox.Enabled);
      Assert.False(form.mHorizontalCheckBox.Enabled || form.mVerticalCheckBox.Enabled);
      form.Close();
    }

    [Fact]
    public void PlaceFamilies_OneRotatedInstanceOfACheckedTypeAtEachPick()
    {
      DefaultSettings();
      Document doc = NewDocument();
      UIApplication app = NewApp(doc, 20);
      string message = "";
      Result result = Result.Failed;

      WithModals(() => result = new Command().Execute(new ExternalCommandData(app), ref message, new ElementSet()),
        f =>
        {
          MainFormRevit dialog = (MainFormRevit)f;
          Node(dialog, @"Furniture\Desk\1525 x 762mm").Checked = true;
          Node(dialog, @"Furniture\Chair\Task").Checked = true;
          // 90 degrees must reach both the saved setting and each instance's rotation as PI/2
          // radians. PerformClick on the insert button is what lets Execute go on to place
          // families.
          dialog.mRotationTextBox.Text = "90";
          dialog.mInsertBlocksButton.PerformClick();
        });

      Assert.Equal(Result.Succeeded, result);
      // Compared to 9 decimals because the degree-to-radian conversion is floating point.
      Assert.Equal(Math.PI / 2, Settings.Default.Rotation, 9);
      var instances = Instances(doc);
      Assert.Equal(Enumerable.Range(0, 20).Select(i => 10.0 * i), instances.Select(i => ((LocationPoint)i.Location).Point.X));
      Assert.All(instances, i => Assert.Equal(Math.PI / 2, ((LocationPoint)i.Location).Rotation, 9));
      // Each prompt places one instance of a type drawn anew, so both checked types turn up
      Assert.Equal(new[] { "1525 x 762mm", "Task" }, instances.Select(i => i.Name).Distinct().OrderBy(n => n));
    }

    [Fact]
    public void Close_ButtonAndCloseBoxSaveSizeAndRotation()
    {
      DefaultSettings();
      MainFormRevit form = ShowForm(NewApp(NewDocument(), 0));
      form.Size = new System.Drawing.Size(640, 500);
      form.mRotationTextBox.Text = "30";
      // Closes through the Close button; the next check accepts either a disposed form or a hidden
      // one.
      Field<Button>(form, "mCloseButton").PerformClick();
      Assert.True(form.IsDisposed || !form.Visible);

      // Reload rereads the stored values, so the checks prove the settings were saved, not just
      // changed in memory. "30" degrees is PI/6.
      Settings.Default.Reload();
      Assert.Equal(640, Settings.Default.Width);
      Assert.Equal(500, Settings.Default.Height);
      Assert.Equal(Math.PI / 6, Settings.Default.Rotation, 9);

      // A new dialog shows the saved 30. Closing it with Close(), the close-box path, must save
      // the new width of 700 too.
      form = ShowForm(NewApp(NewDocument(), 0));
      Assert.Equal("30", form.mRotationTextBox.Text);
      form.Width = 700;
      form.Close();
      Settings.Default.Reload();
      Assert.Equal(700, Settings.Default.Width);
    }

    [Fact]
    public void Help_OpensWindowShowingTheHelpFile()
    {
      DefaultSettings();
      MainFormRevit form = ShowForm(NewApp(NewDocument(), 0));
      string text = null;

      // Help opens a modal HelpForm; its text is read in the callback before WithModals closes it.
      WithModals(() => Click(Field<PictureBox>(form, "mHelpPictureBox")), f => text = ((HelpForm)f).mHelpRichTextBox.Text);

      Assert.Contains("Place Families", text);
      form.Close();
    }

    [Fact]
    public void Link_OpensWebAddress()
    {
      // Mono first runs a shell-executed name as a program on PATH: "https://host" is then the
      // file "host" in a folder "https:", which records that it was opened
      string dir = Path.Combine(Path.GetTempPath(), "link-" + Guid.NewGuid().ToString("N"));
      // Builds a temporary folder holding a program whose path matches the link's target, so that
      // running the link finds it.
      Directory.CreateDirectory(Path.Combine(dir, "https:"));
      string opened = Path.Combine(dir, "opened");
      string browser = Path.Combine(dir, "https:", "www.alvivex.com");
      File.WriteAllText(browser, "#!/bin/sh\necho \"$0\" > '" + opened + "'\n");
      // The script must be executable to be run from PATH.
      Process.Start("chmod", "+x '" + browser + "'").WaitForExit();
      string path = Environment.GetEnvironmentVariable("PATH");
      // The folder goes first on PATH, with a colon separator, so it is searched before anything
      // else.
      Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
      try
      {
        DefaultSettings();
        MainFormRevit form = ShowForm(NewApp(NewDocument(), 0));
        typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
          .Invoke(form.mLinkLabel, new object[] { new LinkLabelLinkClickedEventArgs(form.mLinkLabel.Links[0]) });
        form.Close();
        // The link opens in a separate process, so this polls up to 100 times 50 ms, five seconds
        // in all, for the record file.
        for (int i = 0; i < 100 && !File.Exists(opened); i++)
          Thread.Sleep(50);
        // The script writes $0, its own path, which is the folder followed by the link's target.
        Assert.Equal(dir + "/https://www.alvivex.com", File.ReadAllText(opened).Trim());
      }
      finally
      {
        // PATH is restored and the folder removed even when an assertion fails.
        Environment.SetEnvironmentVariable("PATH", path);
        Directory.Delete(dir, true);
      }
    }
  }
}
