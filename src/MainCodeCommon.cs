/*
 * Holds the shared dialog logic for a random family-insertion tool. It fills a three-level
 * Category > Family > Type tree from mInsertItems and filters it by comma-separated keywords. When
 * Insert is pressed, the checked leaves and the rotation controls become mInsertNames, mRotation
 * and the random and orthogonal flags. The expected order is: a subclass fills mInsertItems and
 * mForm, CommonDialogLoad builds the sorted mAllNames and restores saved settings, and
 * CommonInsertBlocksButton_Click validates the input and sets DialogResult OK. InsertCommon then
 * prepares the orthogonal angle list that MainCodeRevit.InsertFamilies draws from;
 * CommonFormClosing writes the form size and rotation back to settings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Specialized;
using JR.Utils.GUI.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Electrical;

namespace AlviVex
{
  /// <summary>
  /// MainCodeRevit extends this class by reading FamilySymbols into mInsertItems and placing
  /// instances. mForm must be set before any method that touches controls runs.
  /// </summary>
  public class MainCodeCommon
  {

    #region Common Member Variables


    public MainFormRevit mForm;
    //
    // Insert options
    //

    // Mapping of family name to insert item

    public Dictionary<string, InsertItem> mInsertItems;

    // List of names from the Families To Insert tree view

    public List<string> mInsertNames; // list of names to insert

    // List of default Family names read from settings

    public StringCollection mDefaultInsertNames;
    //
    // Variables used to filter the Family List tree view
    //

    public List<string> mAllNames;  // list of all names

    //
    // Scaling and Rotation options
    //

    public bool mScaleRandom;
    /// <summary>
    /// InsertFamilies reads this flag; when it is false, every instance gets mRotation.
    /// </summary>
    public bool mRotationRandom;

    public double mScale = 1.0;  // Constant scale
    public double mScaleMin = 0.5;  // Random scale min value
    public double mScaleMax = 1.0;  // Random scale max value
    /// <summary>
    /// After CommonInsertBlocksButton_Click converts the degree text, this holds the fixed angle in
    /// Revit internal units (radians). For example, 90 entered becomes about 1.5708.
    /// </summary>
    public double mRotation = 1.0;

    public double mRotationMax = 2 * Math.PI;
    public double mRotationMin = 0.0;

    /// <summary>
    /// Holds degree values, not radians. InsertCommon fills it, and InsertFamilies picks one entry
    /// at random and passes it through Utils.DtoR.
    /// </summary>
    protected List<double> mOrthoAngles = new List<double>();  // List of angles to use with Horizontal and Vertical options

    /// <summary>
    /// Set from the check boxes on Insert; InsertFamilies consults these only when mRotationRandom
    /// is true.
    /// </summary>
    public bool mHorizontal;
    public bool mVertical;


    // Tooltip objects

    ToolTip mToolTipSelectItems = new ToolTip();
    ToolTip mToolTipCheckAll = new ToolTip();
    ToolTip mToolTipCheckNone = new ToolTip();
    ToolTip mToolTipFilter = new ToolTip();
    ToolTip mToolTipItemList = new ToolTip();
    ToolTip mToolTipOptionsGroupBox = new ToolTip();
    ToolTip mToolTipExpandTree = new ToolTip();
    ToolTip mToolTipCollapseTree = new ToolTip();
    ToolTip mToolTipScaleTextBox = new ToolTip();
    ToolTip mToolTipRotationTextBox = new ToolTip();
    ToolTip mToolTipScaleRandomCheckBox = new ToolTip();
    ToolTip mToolTipRotationRandomCheckBox = new ToolTip();
    ToolTip mToolTipScaleMinTextBox = new ToolTip();
    ToolTip mToolTipScaleMaxTextBox = new ToolTip();
    ToolTip mToolTipHorizontalCheckBox = new ToolTip();
    ToolTip mToolTipVerticalCheckBox = new ToolTip();

    #endregion // Common Member Variables

    #region Common Virtual methods

    #region Common Constructor
    public MainCodeCommon()
    {
      // Starts as an empty map so CommonDialogLoad can run before any families are read;
      // MainCodeRevit.ReadRevitFamilies replaces it with a new dictionary.
      mInsertItems = new Dictionary<string, InsertItem>();
    }
    #endregion // Common Constructor
    #region InsertCommon

    public void InsertCommon()
    {
      // The list is rebuilt on every call so flags from an earlier run leave no stale angles. With
      // both boxes checked it holds 0, 180, 90 and 270, each equally likely. With neither checked
      // it stays empty, and InsertFamilies only draws from it when one flag is set.
      mOrthoAngles = new List<double>();

      if (mHorizontal)
      {
        mOrthoAngles.Add(0);
        mOrthoAngles.Add(180);
      }

      if (mVertical)
      {
        mOrthoAngles.Add(90);
        mOrthoAngles.Add(270);
      }
    }
    #endregion
    #region CommonDialogLoad
    /// <summary>
    /// load dialog box form
    /// </summary>
    public void CommonDialogLoad()
    {
      double uiRotation;

      // Restores the last size saved by CommonFormClosing.
      mForm.Width = Properties.Settings.Default.Width;
      mForm.Height = Properties.Settings.Default.Height;

      // Appends the version and date resources, in brackets, to the existing caption.
      mForm.Text = mForm.Text + String.Format(" [{0} {1}]", Properties.Resources.Version, Properties.Resources.Date);

      //
      // initialize tooltip controls
      //

      mToolTipSelectItems.SetToolTip(mForm.mFamilyTreeView, "Select one or more families\nThen specify Rotation options");

      mToolTipCheckAll.SetToolTip(mForm.mCheckAllPictureBox, "Check all (expanded family names only)");

      mToolTipCheckNone.SetToolTip(mForm.mCheckNonePictureBox, "Check None");

      mToolTipCollapseTree.SetToolTip(mForm.mTreeViewCollapsePictureBox, "Collapse the Family List tree view");

      mToolTipExpandTree.SetToolTip(mForm.mTreeViewExpandPictureBox, "Expand the Family List tree view");

      String tooltip = "Enter one or more keywords (seperated by a comma) to filter the Family List by name.\nThe Family List will be updated after leaving textbox";
      mToolTipFilter.SetToolTip(mForm.mFilesFilterPictureBox, tooltip);
      mToolTipFilter.SetToolTip(mForm.mFilterTextBox, tooltip);

      mToolTipRotationTextBox.SetToolTip(mForm.mRotationTextBox, "Specify a fixed rotation angle");

      mToolTipRotationRandomCheckBox.SetToolTip(mForm.mRotationRandomCheckBox, "Check to enable random rotation angles");

      mToolTipHorizontalCheckBox.SetToolTip(mForm.mHorizontalCheckBox, "Randomly select either 0 or 180 degree rotation angle");

      mToolTipVerticalCheckBox.SetToolTip(mForm.mVerticalCheckBox, "Randomly select either 90 or 270 degree rotation angle");

      mForm.mFilterClearPictureBox.Visible = false;

      //
      // Load block names and read settings
      //

      mForm.mMainCode.mAllNames = new List<string>();
      // mAllNames is rebuilt from the current mInsertItems keys and sorted. This lets
      // CommonBuildInsertTree index mInsertItems with every name and add nodes in key order.
      foreach (var kvp in mForm.mMainCode.mInsertItems)
      {
        mForm.mMainCode.mAllNames.Add(kvp.Key);

      }
      mForm.mMainCode.mAllNames.Sort();

      // The tree is built before the rotation settings are restored. The AfterCheck handler is
      // then called with null arguments, so it must not depend on sender or e.
      mForm.BuildInsertList();
      mForm.mFamilyTreeView_AfterCheck(null, null);

      mForm.mRotationRandomCheckBox.Checked = Properties.Settings.Default.RotationRandom;
      mForm.mHorizontalCheckBox.Checked = Properties.Settings.Default.RotationHorizontal;
      mForm.mVerticalCheckBox.Checked = Properties.Settings.Default.RotationVertical;

      // The saved rotation is kept in internal units (radians) and shown in degrees with at most
      // two decimals; for example, 0.7854 shows as 45.
      uiRotation = UnitUtils.ConvertFromInternalUnits(Properties.Settings.Default.Rotation, DisplayUnitType.DUT_DECIMAL_DEGREES);
      mForm.mRotationTextBox.Text = String.Format("{0:0.##}", uiRotation);

      // The handler is called directly because setting Checked raises CheckedChanged only when the
      // value changes. Without this call, an unchanged saved value would leave the enabled state
      // of the rotation controls out of step.
      mForm.mRotationRandomCheckBox_CheckedChanged(null, null);

      mForm.mMainCode.mDefaultInsertNames = Properties.Settings.Default.BlockNames;
    }
    #endregion // CommonDialogLoad
    #region LinkClicked

    /// <summary>
    /// Click Label with AlviVex link
    /// </summary>
    public void CommonLinkClicked()
    {
      String linkString = "https://www.alvivex.com";

      // UseShellExecute lets the shell open the target with its registered default handler instead
      // of starting it as an executable.
      Process.Start(new ProcessStartInfo
      {
        UseShellExecute = true,
        FileName = linkString
      });

    }
    #endregion // LinkClicked
    #region SaveCheckedNames

    /// <summary>
    /// Save checked item names in Family List tree view
    /// </summary>
    public void SaveCheckedNames()
    {
      // Only resets the collection to empty; CommonInsertBlocksButton_Click refills it from the
      // checked leaves.
      mDefaultInsertNames = new StringCollection();
    }
    #endregion //SaveCheckedNames
    #region CommonBuildInsertList
    public void CommonBuildInsertList()
    {
    }
    #endregion // CommonBuildInsertList
    #region CommonBuildInsertTree
    /// <summary>
    /// Build the Family List tree view
    /// </summary>
    public void CommonBuildInsertTree()
    {
      SaveCheckedNames(); // Save existing check boxes

      mInsertNames = new List<string>();
      // Clearing the nodes drops every check mark, and AddItemToTree creates fresh unchecked
      // nodes, so a filter change leaves all families unchecked.
      mForm.mFamilyTreeView.Nodes.Clear();
      // The filter is uppercased here and again inside ContainsFilterWord. An empty filter shows
      // every item, but a filter made only of commas matches nothing.
      String filter = mForm.mFilterTextBox.Text.Trim().ToUpper(); // Select all insert names for filter

      foreach (String name in mAllNames) // iterate through all block names
      {
        // This lookup throws if mAllNames holds a name missing from mInsertItems, which is why
        // CommonDialogLoad derives the names from the same dictionary.
        InsertItem insertItem = mInsertItems[name];

        if (filter.Equals("") || ContainsFilterWord(insertItem.mName, filter))
        {
          AddItemToTree(insertItem);
        }
      }
    }
    /// <summary>
    /// Places one item under Category &gt; Family nodes, creating each level on first use. Matching
    /// uses exact, case-sensitive text and a linear scan of the sibling nodes.
    /// </summary>
    private void AddItemToTree(InsertItem insertItem)
    {
      String category = insertItem.mFamilySymbol.Category.Name;
      String family = insertItem.mFamilySymbol.FamilyName;
      String name = insertItem.mFamilySymbol.Name;

      TreeNode tn1 = null;

      foreach (TreeNode tn in mForm.mFamilyTreeView.Nodes)
      {
        if (tn.Text.Equals(category))
        {
          tn1 = tn;
          break;
        }
      }

      if (tn1 == null)
      {
        tn1 = new TreeNode(category);
        mForm.mFamilyTreeView.Nodes.Add(tn1);
      }

      TreeNode tn2 = null;
      foreach (TreeNode tn in tn1.Nodes)
      {
        if (tn.Text.Equals(family))
        {
          tn2 = tn;
          break;
        }
      }

      if (tn2 == null)
      {
        tn2 = new TreeNode(family);
        tn1.Nodes.Add(tn2);
      }

      TreeNode tn3 = new TreeNode(name);
      // Only leaves carry a Tag, and CommonInsertBlocksButton_Click reads the InsertItem back from
      // it. The item's mName must equal its mInsertItems key for the later lookup in
      // InsertFamilies to succeed.
      tn3.Tag = insertItem;
      tn2.Nodes.Add(tn3);
    }
    #endregion CommonBuildInsertTree
    #region CommonScaleRandomCheckBox_CheckedChanged
    public void CommonScaleRandomCheckBox_CheckedChanged()
    {
    }
    #endregion // CommonScaleRandomCheckBox_CheckedChanged
    #region CommonEnableRotationControls

    /// <summary>
    /// Enable/disable the Rotation TextBox, Horizontal and Vertical CheckBox controls according to state of RotationRandomCheckBox
    /// </summary>
    public void CommonEnableRotationControls()
    {
      // Random mode disables the fixed-angle box and enables the orthogonal choices; fixed mode
      // does the reverse.
      mForm.mRotationTextBox.Enabled = !mForm.mRotationRandomCheckBox.Checked;
      mForm.mHorizontalCheckBox.Enabled = mForm.mRotationRandomCheckBox.Checked;
      mForm.mVerticalCheckBox.Enabled = mForm.mRotationRandomCheckBox.Checked;
    }
    #endregion //CommonEnableRotationControls
    #region Common Button click methods
    #region CheckAllButton_Click
    public void CommonCheckAllButton_Click()
    {
      foreach (TreeNode tn1 in mForm.mFamilyTreeView.Nodes)
      {
        // iterate through level 2 nodes
        foreach (TreeNode tn2 in tn1.Nodes)
        {
          foreach (TreeNode tn3 in tn2.Nodes)
          {
            // Each type leaf takes its family node's expanded state, so leaves under collapsed
            // families become unchecked rather than staying as they were. Category and family
            // nodes are not changed.
            tn3.Checked = tn2.IsExpanded;
          }
        }
      }
    }
    #endregion // CheckAllButton_Click
    #region Common UnheckButton_Click
    public void CommonUncheckButton_Click()
    {
      foreach (TreeNode tn1 in mForm.mFamilyTreeView.Nodes)
      {
        // Unlike check-all, this clears all three levels, including the category and family nodes.
        tn1.Checked = false;
        // iterate through level 2 nodes
        foreach (TreeNode tn2 in tn1.Nodes)
        {
          tn2.Checked = false;
          foreach (TreeNode tn3 in tn2.Nodes)
          {
            tn3.Checked = false;
          }
        }
      }
    }
    #endregion // UnheckButton_Click
    #endregion // Common Button click methods
    #region Common FormClosing
    /// <summary>
    /// Save form size and rotation settings
    /// </summary>
    public void CommonFormClosing()
    {

      String strRotation;

      Properties.Settings.Default.Width = mForm.Width;
      Properties.Settings.Default.Height = mForm.Height;

      // An empty or unparsable angle leaves the previously saved Rotation unchanged. The parse
      // error is swallowed so the size is still saved.
      strRotation = mForm.mRotationTextBox.Text.Trim();
      if (!strRotation.Equals(""))
      {
        double uiRotation = 0.0;

        try
        {
          uiRotation = Convert.ToDouble(strRotation);
          Properties.Settings.Default.Rotation = UnitUtils.ConvertToInternalUnits(uiRotation, DisplayUnitType.DUT_DECIMAL_DEGREES);
        }
        catch { }
      }

      // Persists all in-memory settings, including those that CommonInsertBlocksButton_Click
      // assigns without saving.
      Properties.Settings.Default.Save();
    }

    #endregion // FormClosing
    #region ContainsFilterWord
    /// <summary>
    /// Does name contain filter?
    /// </summary>
    /// <param name="name"></param>
    /// <param name="filter"></param>
    /// <returns></returns>
    public bool ContainsFilterWord(String name, String filter)
    {
      // Both sides are uppercased for a case-insensitive substring test. For example, the filter
      // "door, win" splits into "DOOR" and " WIN"; after trimming, a name containing "WINDOWS"
      // matches on "WIN". Empty words from doubled or trailing commas are skipped, and the result
      // is false when no word matches.
      String[] filterWords = filter.Trim().ToUpper().Split(',');

      String upperName = name.ToUpper();
      foreach (String filterWord in filterWords)
      {
        String trimmedWord = filterWord.Trim();

        if (!trimmedWord.Equals("") && upperName.Contains(trimmedWord)) return true;
      }

      return false;
    }
    #endregion ContainsFilterWord
    #region CommonInsertBlocksButton_Click
    /// <summary>
    /// Insert button
    /// Update member variables from control values
    /// </summary>
    /// <returns></returns>
    public bool CommonInsertBlocksButton_Click()
    {
      // Save the check box names and settings for next use

      mDefaultInsertNames = new StringCollection();

      //
      // Determine how many families are checked
      //

      mInsertNames = new List<string>();
      foreach (TreeNode tn1 in mForm.mFamilyTreeView.Nodes)
      {
        // iterate through level 2 nodes
        foreach (TreeNode tn2 in tn1.Nodes)
        {
          foreach (TreeNode tn3 in tn2.Nodes)
          {
            if (tn3.Checked)
            {
              InsertItem insertItem = (InsertItem)tn3.Tag;
              // Only third-level leaves are read; a checked leaf without an InsertItem tag is
              // skipped.
              if (insertItem != null)
              {
                mInsertNames.Add(insertItem.mName);
                // Both lists get the same names: mInsertNames drives InsertFamilies, while
                // mDefaultInsertNames is stored as BlockNames.
                mDefaultInsertNames.Add(insertItem.mName);
              }
            }
          }
        }
      }

      // With nothing checked, no settings are changed and DialogResult is not set.
      if (mInsertNames.Count == 0)
      {
        MessageBox.Show("No families selected",
            "Random Insert",
            MessageBoxButtons.OK,
            MessageBoxIcon.Warning);

        return false;
      }

      //
      // Save options in settings
      //

      Properties.Settings.Default.BlockNames = mDefaultInsertNames;

      mRotationRandom = mForm.mRotationRandomCheckBox.Checked;
      mHorizontal = mForm.mHorizontalCheckBox.Checked;
      mVertical = mForm.mVerticalCheckBox.Checked;
      // In random mode the text box is ignored, and mRotation and the saved Rotation keep their
      // previous values.
      if (!mRotationRandom)
      {
        String strRotation = mForm.mRotationTextBox.Text.Trim();
        // BlockNames is assigned before this validation, so returning false here still leaves the
        // new names in the in-memory settings.
        if (strRotation.Equals("")) { MessageBox.Show("No Rotation specified", "Random Insert", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); return false; }
        mRotation = 0;
        try { mRotation = Convert.ToDouble(strRotation); }
        catch { MessageBox.Show("Invalid Rotation specified", "Random Insert", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); return false; }
        // The text is read as degrees and converted to internal units (radians); for example, 90
        // becomes about 1.5708.
        mRotation = UnitUtils.ConvertToInternalUnits(mRotation, DisplayUnitType.DUT_DECIMAL_DEGREES);
        Properties.Settings.Default.Rotation = mRotation;
      }

      // Save settings


      Properties.Settings.Default.RotationRandom = mRotationRandom;
      Properties.Settings.Default.RotationHorizontal = mHorizontal;
      Properties.Settings.Default.RotationVertical = mVertical;



      // Indicate success
      mForm.DialogResult = System.Windows.Forms.DialogResult.OK;
      // The DialogResult set just before closes a modally shown form. InsertFamilies later reads
      // mInsertNames, mRotation and the three rotation flags set here.
      return true;
    }
    #endregion
    #endregion // Common Virtual methods
  }
}
