/*
 * xUnit tests that drive the Revit family-placing form and its shared code through test helpers,
 * checking filter matching, when the type tree is rebuilt, the warnings before placing, how
 * rotations are chosen and how placing errors are reported. Placement tests share Place, which
 * resets settings, opens a form on a fresh test document with a given number of picks, checks type
 * nodes, sets the rotation options and then inserts as the command does.
 */
using System;
using System.Linq;
using AlviVex;
using Autodesk.Revit.DB;
using Xunit;
using static Tests.Helpers;

namespace Tests
{
  /// <summary>The rules, branches and error paths that the jobs rest on</summary>
  public class RuleTests
  {
    /// <summary>
    /// The filter is split on commas and any word matches regardless of case, so "chair, DESK"
    /// finds "Desk", while " , " holds only blank words and matches nothing.
    /// </summary>
    [Fact]
    public void FilterWord_AnyCommaSeparatedWordMatchesIgnoringCase()
    {
      MainCodeCommon code = new MainCodeCommon();
      Assert.True(code.ContainsFilterWord("Furniture: Desk: 1525 x 762mm", "chair, DESK"));
      Assert.False(code.ContainsFilterWord("Furniture: Desk: 1525 x 762mm", "chair,lamp"));
      Assert.False(code.ContainsFilterWord("Furniture: Desk: 1525 x 762mm", " , "));
    }

    [Fact]
    public void Filter_TreeIsRebuiltOnlyWhenTrimmedFilterChanges()
    {
      // The filter only takes effect when the box is left, so each text change is followed by
      // Leave.
      DefaultSettings();
      MainFormRevit form = ShowForm(NewApp(NewDocument(), 0));
      form.mFilterTextBox.Text = "desk";
      Leave(form.mFilterTextBox);
      Node(form, @"Furniture\Desk\1525 x 762mm").Checked = true;

      // Trimmed, " desk  " equals "desk", so the tree is kept and the check survives.
      form.mFilterTextBox.Text = " desk  ";
      Leave(form.mFilterTextBox);
      Assert.True(Node(form, @"Furniture\Desk\1525 x 762mm").Checked);

      // A real change rebuilds the tree: three type nodes match both words and none keeps a check.
      form.mFilterTextBox.Text = "desk,chair";
      Leave(form.mFilterTextBox);
      Assert.Equal(3, Types(form).Count);
      Assert.DoesNotContain(Types(form), n => n.Checked);
      form.Close();
    }

    [Fact]
    public void PlaceFamilies_WarnsAndStaysOpenWithoutTypesOrAngle()
    {
      DefaultSettings();
      MainFormRevit form = ShowForm(NewApp(NewDocument(), 0));

      // With nothing checked, and then with a checked type but a blank angle, each press shows
      // exactly one warning.
      Assert.Equal(new[] { "No families selected" }, WithModals(() => form.mInsertBlocksButton.PerformClick()));
      Node(form, @"Furniture\Chair\Task").Checked = true;
      form.mRotationTextBox.Text = " ";
      Assert.Equal(new[] { "No Rotation specified" }, WithModals(() => form.mInsertBlocksButton.PerformClick()));

      // Neither warning closes the form or sets an OK result.
      Assert.True(form.Visible);
      Assert.NotEqual(System.Windows.Forms.DialogResult.OK, form.DialogResult);
      form.Close();
    }

    /// <summary>Checks the given types, sets the options, presses Place Families and places as the command does</summary>
    static Document Place(int picks, string angle, bool horizontal, bool vertical, params string[] types)
    {
      DefaultSettings();
      Document doc = NewDocument();
      MainFormRevit form = ShowForm(NewApp(doc, picks));
      foreach (string type in types)
        Node(form, type).Checked = true;
      // A null angle stands for random rotation, with the text box left empty.
      form.mRotationRandomCheckBox.Checked = angle == null;
      form.mRotationTextBox.Text = angle ?? "";
      form.mHorizontalCheckBox.Checked = horizontal;
      form.mVerticalCheckBox.Checked = vertical;
      form.mInsertBlocksButton.PerformClick();
      // Inserting must run without any message box appearing.
      Assert.Empty(WithModals(() => form.mMainCode.InsertFamilies()));
      return doc;
    }

    static double[] Rotations(Document doc)
    {
      // Rounding to nine places before Distinct keeps floating-point noise from counting as
      // separate angles.
      return Instances(doc).Select(i => Math.Round(((LocationPoint)i.Location).Rotation, 9)).Distinct().ToArray();
    }

    [Fact]
    public void RandomOrthogonalAngles_ComeFromTheChosenPair()
    {
      double[] horizontal = Rotations(Place(12, null, true, false, @"Furniture\Chair\Task"));
      // Subset checks that every angle seen is one of the pair: 0 or π when horizontal, π/2 or
      // 3π/2 when vertical.
      Assert.Subset(new[] { 0, Math.Round(Math.PI, 9) }.ToHashSet(), horizontal.ToHashSet());

      double[] vertical = Rotations(Place(12, null, false, true, @"Furniture\Chair\Task"));
      Assert.Subset(new[] { Math.Round(Math.PI / 2, 9), Math.Round(3 * Math.PI / 2, 9) }.ToHashSet(), vertical.ToHashSet());

      // With neither direction chosen, three picks give three distinct angles, each within 0 to
      // 2π.
      double[] free = Rotations(Place(3, null, false, false, @"Furniture\Chair\Task"));
      Assert.All(free, r => Assert.InRange(r, 0, 2 * Math.PI));
      Assert.Equal(3, free.Length);
    }

    [Fact]
    public void FixedAngle_RotatesOnlyOneLevelBasedInstances()
    {
      // 45 degrees becomes π/4 on the chair, while the 300mm pendant stays at 0.
      Document doc = Place(12, "45", false, false, @"Furniture\Chair\Task", @"Lighting Fixtures\Pendant\300mm");
      Assert.All(Instances(doc), i => Assert.Equal(i.Name == "300mm" ? 0 : Math.PI / 4, ((LocationPoint)i.Location).Rotation, 9));
    }

    [Fact]
    public void AbortedPickEndsPlacingQuietly_OtherErrorsAreShown()
    {
      // Picks running out end as a cancelled pick: Place asserts that no box was shown
      Assert.Equal(2, Instances(Place(2, "0", false, false, @"Furniture\Chair\Task")).Count);

      // The second run swaps in a symbol taken from another document so that placing it fails.
      DefaultSettings();
      Document doc = NewDocument();
      MainFormRevit form = ShowForm(NewApp(doc, 2));
      Node(form, @"Furniture\Chair\Task").Checked = true;
      form.mInsertBlocksButton.PerformClick();
      // A type that is not in the document: Revit refuses to place it
      form.mMainCode.mInsertItems["Furniture: Chair: Task"].mFamilySymbol =
        (FamilySymbol)new FilteredElementCollector(NewDocument()).OfClass(typeof(FamilySymbol)).ToElements().First(e => e.Name == "Task");

      Assert.Equal(new[] { "Exception placing family: 'Furniture - Chair - Task'\nThe family symbol is not in this document." },
        WithModals(() => form.mMainCode.InsertFamilies()));
      // After the failure, the document holds no instances at all.
      Assert.Empty(Instances(doc));
    }
  }
}
