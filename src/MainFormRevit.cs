/*
 * Hosts the family-placement dialog and hands almost every action to a MainCodeRevit object, which
 * the constructor creates with this form and then uses to read the families. Load fetches defaults
 * through it, the insert button closes the form when its handler returns true, and FormClosing
 * asks it to save settings. The tree has three levels: checkboxes are hidden on the top two while
 * drawing, so only level-2 nodes can be checked. The tree is rebuilt only when the trimmed filter
 * text differs from the text used for the last build, which mFilterForLastTreeBuild remembers
 * between calls.
 */
using System;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using AlviVex.Properties;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using TreeView = System.Windows.Forms.TreeView;

namespace AlviVex
{
    /// <summary>
    /// This is the main Form class for the Revit version
    /// </summary>
    public class MainFormRevit : System.Windows.Forms.Form
    {                       
        //tells me what the filter was for the last BuildInsertList run
        private string mFilterForLastTreeBuild;
        
        //my reference to my code for this application
        public MainCodeRevit mMainCode;

        //Designer code
        private IContainer components;
        private GroupBox mBlockSelectionGroupBox;
        private GroupBox groupBox1;
        private Label label2;
        private Button mCloseButton;
        public TextBox mFilterTextBox;
        public CheckBox mVerticalCheckBox;
        public CheckBox mHorizontalCheckBox;
        public CheckBox mRotationRandomCheckBox;
        public TextBox mRotationTextBox;
        public LinkLabel mLinkLabel;
        public Button mInsertBlocksButton;  
        /// <summary>
        /// Visible only while the trimmed filter text is non-empty; mFilterTextBox_TextChanged
        /// keeps this in step.
        /// </summary>
        public PictureBox mFilterClearPictureBox;
        public PictureBox mFilesFilterPictureBox;
        public PictureBox mCheckNonePictureBox;
        public PictureBox mCheckAllPictureBox;
        /// <summary>
        /// Owner-drawn text is set up in MainFormRevit_Load, not in InitializeComponent; AfterCheck
        /// and Leave are wired in InitializeComponent.
        /// </summary>
        public TreeView mFamilyTreeView;
        public PictureBox mTreeViewExpandPictureBox;
        public PictureBox mTreeViewCollapsePictureBox;
        private PictureBox mHelpPictureBox;

        /// <summary>
        /// consructor
        /// </summary>
        public MainFormRevit(UIDocument theUiDoc, UIApplication uiapp)
        {
            // Controls must exist before MainCodeRevit receives this form, otherwise its public
            // control fields would still be null.
            InitializeComponent();

            //create my main code object
            mMainCode = new MainCodeRevit(theUiDoc, uiapp, this);
            // Families are read in the constructor, before Load runs CommonDialogLoad, so they are
            // already loaded when defaults are applied.
            mMainCode.ReadRevitFamilies();
        }

        /// <summary>
        /// Draw and mouse handlers are attached here rather than in InitializeComponent; each Load
        /// adds them once more.
        /// </summary>
        private void MainFormRevit_Load(object sender, EventArgs e)
        {
            //get the default settings
            mMainCode.CommonDialogLoad();

            //draw the text
            mFamilyTreeView.DrawMode = TreeViewDrawMode.OwnerDrawText;
            // With OwnerDrawText the default text is not painted, so myTreeView_DrawNode is the
            // only thing that paints node text.
            mFamilyTreeView.DrawNode += myTreeView_DrawNode;

            // Selects the node under the pointer for any mouse button, so a right click also
            // changes SelectedNode.
            mFamilyTreeView.MouseDown += myTreeView_MouseDown;

            //warning
            mFilterTextBox.Leave += mFilterTextBox_Leave;

            //center
            CenterToParent();
        }

        /// <summary>
        /// Rebuilds the insert tree when the filter has changed since the last build
        /// </summary>
        public void BuildInsertList()
        {
            // Trimming makes "abc " and "abc" the same filter, so adding spaces alone never
            // triggers a rebuild.
            string theFilter = mFilterTextBox.Text.Trim();
            // The null test makes the first call always build, even when the filter is empty;
            // after that, leaving the box twice with "abc" rebuilds only once.
            if (mFilterForLastTreeBuild == null || !mFilterForLastTreeBuild.Equals(theFilter))
            {
                // Recorded before building, so the stored filter changes even if
                // CommonBuildInsertTree throws.
                mFilterForLastTreeBuild = theFilter;
                // The filter is not passed here; this method only decides whether a rebuild
                // happens.
                mMainCode.CommonBuildInsertTree();
            }
        }

        /// <summary>
        /// Save the checked filenames
        /// </summary>
        private void SaveCheckedNames()
        {            
            //create my collection
            mMainCode.mDefaultInsertNames = new System.Collections.Specialized.StringCollection();
        }

        /// <summary>
        /// Enables disables the rotation textbox when the user checks or unchecks the mRotationRandomCheckBox
        /// </summary>
        public void mRotationRandomCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on every check change, both from the user and from code setting Checked.
            mMainCode.CommonEnableRotationControls();
        }

        /// <summary>
        /// Opens the website when the user clicks the link
        /// </summary>
        private void mLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mMainCode.CommonLinkClicked();
        }

        private void mFilterTextBox_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only text such as "   " trims to empty and hides the clear icon.
            mFilterClearPictureBox.Visible = !mFilterTextBox.Text.Trim().Equals("");
        }

        /// <summary>
        /// Insert the blocks when the user clicks the mInsertBlocksButton
        /// </summary>
        private void mInsertBlocksButton_Click(object sender, EventArgs e)
        {
            //call the common click handler
            if (mMainCode.CommonInsertBlocksButton_Click())
            {
                //close if return true
                Close();
            }
        }

        /// <summary>
        /// Check All samples when the user clicks the mCheckAllPictureBox
        /// </summary>
        private void mCheckAllPictureBox_Click(object sender, EventArgs e)
        {
            // Detached so the bulk check does not raise AfterCheck once per node.
            mFamilyTreeView.AfterCheck -= mFamilyTreeView_AfterCheck;
            mMainCode.CommonCheckAllButton_Click();
            // Runs the handler once after the bulk change; it ignores sender and e, so null
            // arguments are allowed.
            mFamilyTreeView_AfterCheck(null, null);
            // Reattached last; skipping this would leave later user checks unhandled.
            mFamilyTreeView.AfterCheck += mFamilyTreeView_AfterCheck;
        }

        /// <summary>
        /// Uncheck All samples when the user clicks the mCheckNonePictureBox
        /// </summary>
        private void mCheckNonePictureBox_Click(object sender, EventArgs e)
        {
            // Same detach, run once, reattach order as the check-all handler, for the same reason.
            mFamilyTreeView.AfterCheck -= mFamilyTreeView_AfterCheck;
            mMainCode.CommonUncheckButton_Click();
            mFamilyTreeView_AfterCheck(null, null);
            mFamilyTreeView.AfterCheck += mFamilyTreeView_AfterCheck;
        }

        private void mFilterClearPictureBox_Click(object sender, EventArgs e)
        {
            // Setting Text raises TextChanged, which hides the clear icon.
            mFilterTextBox.Text = "";
            // Rebuilds straight away instead of waiting for the box to lose focus; nothing happens
            // if the filter was already empty.
            BuildInsertList();
        }

        /// <summary>
        /// Replace the normal tree nodes with better looking ones without checkboxes for the top 2 levels
        /// </summary>
        private void mFamilyTreeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            //replace the top 2 levels
            if (e.Node.Level == 0 || e.Node.Level == 1)
            {
                //hide the checkbox
                TreeViewExtensions.HideCheckBox(e.Node);
            }

            //draw the node anyway for all cases
            e.DrawDefault = true;
        }

        /// <summary>
        /// Converts from System.Drawing.Color to System.Windows.Media.Color
        /// </summary>
        private System.Windows.Media.Color ConvertColorType(System.Drawing.Color color)
        {
            return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// This fixes the issue with the nodes highlighted after you click on them
        /// </summary>
        private void myTreeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            //the bounds of the text
            System.Drawing.Rectangle theStringRectangle;

            //replace the top 2 levels
            if (e.Node.Level == 0 || e.Node.Level == 1)
            {
                //hide the checkbox
                TreeViewExtensions.HideCheckBox(e.Node);

                //the bounds
                theStringRectangle = e.Bounds;
            }
            else
            {
                //the bounds of the node
                theStringRectangle = new System.Drawing.Rectangle(e.Bounds.X + 5, e.Bounds.Y, e.Bounds.Width + 5, e.Bounds.Height);

                //replace it when not selected for all cases
                if ((e.State & TreeNodeStates.Selected) != 0)
                {
                    //fill the rectangle highlighting colour
                    System.Drawing.Brush theBrush = new System.Drawing.SolidBrush(System.Drawing.SystemColors.Highlight);

                    //fill the rectangle that will contain the text
                    e.Graphics.FillRectangle(theBrush, theStringRectangle);
                    theBrush.Dispose();
                }
            }

            //This stops the selected node from being highlighted like normal
            System.Drawing.Font theNodeFont = e.Node.NodeFont ?? ((TreeView)sender).Font;

            // Text is painted only when the node's bounds start right of x = 5, so nodes whose
            // bounds start at or before x = 5 show no text in this pass; all text is painted in
            // black.
            if (e.Bounds.X > 5)
            {
                //draw the text
                e.Graphics.DrawString(e.Node.Text, theNodeFont, System.Drawing.Brushes.Black, theStringRectangle);
            }
        }

        /// <summary>
        /// Currently used to select the level 2 node when the user right clicks it
        /// </summary>
        private void myTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            // GetNodeAt returns null over empty space, so clicking below the last node clears the
            // selection.
            mFamilyTreeView.SelectedNode = mFamilyTreeView.GetNodeAt(e.X, e.Y);
        }

        /// <summary>
        /// Redraws the tree when the user clicks somewhere else
        /// </summary>
        private void mFamilyTreeView_Leave(object sender, EventArgs e)
        {
            // Repaints the tree so the owner-drawn selection fill is redrawn once focus has moved
            // elsewhere.
            mFamilyTreeView.Refresh();
        }

        /// <summary>
        /// Starts a new bit of build code if the filter is different
        /// </summary>
        private void mFilterTextBox_Leave(object sender, EventArgs e)
        {
            // Leaving the filter box is the usual trigger for a rebuild; BuildInsertList skips it
            // when the filter has not changed.
            BuildInsertList();
        }

        /// <summary>
        /// starts off a new search when the user clicks the search button
        /// </summary>
        private void mFilesFilterPictureBox_Click(object sender, EventArgs e)
        {
            // Only asks for focus on the picture box; any rebuild comes from mFilterTextBox_Leave
            // when the filter box loses focus.
            mFilesFilterPictureBox.Focus();
        }

        /// <summary>
        /// Collapses the tree
        /// </summary>
        private void mTreeViewCollapsePictureBox_Click(object sender, EventArgs e)
        {
            mFamilyTreeView.CollapseAll();
        }

        /// <summary>
        /// Expands the tree
        /// </summary>
        private void mTreeViewExpandPictureBox_Click(object sender, EventArgs e)
        {
            mFamilyTreeView.ExpandAll();
        }

        /// <summary>
        /// completely remove this dialog from memory, called when the user clicks the mCloseButton
        /// </summary>
        private void mCloseButton_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so settings are saved through MainFormRevit_FormClosing on
            // this path as well.
            Close();
        }

        /// <summary>
        /// Saves Form settings, called when the user clicks the mCloseButton
        /// </summary>
        private void MainFormRevit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every way of closing, including after a successful insert and the window's
            // own close box.
            mMainCode.CommonFormClosing();
        }

        /// <summary>
        /// Looks for the first checked type node after a check changes
        /// </summary>
        public void mFamilyTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            bool theFoundChecked = false;
            // Walks levels 0, 1 and 2 in that order; only level-2 nodes have visible checkboxes,
            // so only they are tested.
            foreach (TreeNode theCategoryNode in mFamilyTreeView.Nodes)
            {
                foreach (TreeNode theFamilyNode in theCategoryNode.Nodes)
                {
                    foreach (TreeNode theTypeNode in theFamilyNode.Nodes)
                    {
                        if (theTypeNode.Checked)
                        {
                            theFoundChecked = true;
                            break;
                        }
                    }
                    // Carries the inner break out to the family loop; without it the walk would
                    // go on to the next family.
                    if (theFoundChecked)
                    {
                        break;
                    }
                }
                // Leaves the method at the first checked type; when nothing is checked, all
                // three loops run to the end.
                if (theFoundChecked)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Listens for the user to click the mHelpPictureBox
        /// </summary>
        private void mHelpPictureBox_Click(object sender, EventArgs e)
        {
            //the filename
            const string theFileName = "Random Insert Revit Help.rtf";

            //create my form
            HelpForm theHelpForm = new HelpForm(theFileName);

            //show the dialog
            theHelpForm.ShowDialog();
            theHelpForm.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // Components in the container are released only on an explicit Dispose, not during
            // finalization.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the family tree and its group box are anchored on all four sides so
        /// they grow with the form, the buttons and icons are anchored to the bottom, and
        /// MinimumSize stops the form shrinking below 515 by 336.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFormRevit));
            this.mBlockSelectionGroupBox = new System.Windows.Forms.GroupBox();
            this.mTreeViewExpandPictureBox = new System.Windows.Forms.PictureBox();
            this.mTreeViewCollapsePictureBox = new System.Windows.Forms.PictureBox();
            this.mFamilyTreeView = new System.Windows.Forms.TreeView();
            this.mFilterClearPictureBox = new System.Windows.Forms.PictureBox();
            this.mFilesFilterPictureBox = new System.Windows.Forms.PictureBox();
            this.mCheckNonePictureBox = new System.Windows.Forms.PictureBox();
            this.mCheckAllPictureBox = new System.Windows.Forms.PictureBox();
            this.mFilterTextBox = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mVerticalCheckBox = new System.Windows.Forms.CheckBox();
            this.mHorizontalCheckBox = new System.Windows.Forms.CheckBox();
            this.mRotationRandomCheckBox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.mRotationTextBox = new System.Windows.Forms.TextBox();
            this.mLinkLabel = new System.Windows.Forms.LinkLabel();
            this.mCloseButton = new System.Windows.Forms.Button();
            this.mInsertBlocksButton = new System.Windows.Forms.Button();
            this.mHelpPictureBox = new System.Windows.Forms.PictureBox();
            this.mBlockSelectionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTreeViewExpandPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTreeViewCollapsePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFilterClearPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFilesFilterPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCheckNonePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCheckAllPictureBox)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mHelpPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mBlockSelectionGroupBox
            // 
            this.mBlockSelectionGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mBlockSelectionGroupBox.Controls.Add(this.mTreeViewExpandPictureBox);
            this.mBlockSelectionGroupBox.Controls.Add(this.mTreeViewCollapsePictureBox);
            this.mBlockSelectionGroupBox.Controls.Add(this.mFamilyTreeView);
            this.mBlockSelectionGroupBox.Controls.Add(this.mFilterClearPictureBox);
            this.mBlockSelectionGroupBox.Controls.Add(this.mFilesFilterPictureBox);
            this.mBlockSelectionGroupBox.Controls.Add(this.mCheckNonePictureBox);
            this.mBlockSelectionGroupBox.Controls.Add(this.mCheckAllPictureBox);
            this.mBlockSelectionGroupBox.Controls.Add(this.mFilterTextBox);
            this.mBlockSelectionGroupBox.Location = new System.Drawing.Point(11, 11);
            this.mBlockSelectionGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.mBlockSelectionGroupBox.Name = "mBlockSelectionGroupBox";
            this.mBlockSelectionGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.mBlockSelectionGroupBox.Size = new System.Drawing.Size(508, 313);
            this.mBlockSelectionGroupBox.TabIndex = 4;
            this.mBlockSelectionGroupBox.TabStop = false;
            this.mBlockSelectionGroupBox.Text = "Family Selection";
            // 
            // mTreeViewExpandPictureBox
            // 
            this.mTreeViewExpandPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mTreeViewExpandPictureBox.Image = global::AlviVex.Properties.Resources.TreeExpand;
            this.mTreeViewExpandPictureBox.InitialImage = global::AlviVex.Properties.Resources.TreeExpand;
            this.mTreeViewExpandPictureBox.Location = new System.Drawing.Point(149, 271);
            this.mTreeViewExpandPictureBox.Name = "mTreeViewExpandPictureBox";
            this.mTreeViewExpandPictureBox.Size = new System.Drawing.Size(25, 25);
            this.mTreeViewExpandPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.mTreeViewExpandPictureBox.TabIndex = 104;
            this.mTreeViewExpandPictureBox.TabStop = false;
            this.mTreeViewExpandPictureBox.Tag = "ProgressControl";
            this.mTreeViewExpandPictureBox.Click += new System.EventHandler(this.mTreeViewExpandPictureBox_Click);
            // 
            // mTreeViewCollapsePictureBox
            // 
            this.mTreeViewCollapsePictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mTreeViewCollapsePictureBox.Image = global::AlviVex.Properties.Resources.TreeCollapse;
            this.mTreeViewCollapsePictureBox.InitialImage = global::AlviVex.Properties.Resources.TreeCollapse;
            this.mTreeViewCollapsePictureBox.Location = new System.Drawing.Point(118, 271);
            this.mTreeViewCollapsePictureBox.Name = "mTreeViewCollapsePictureBox";
            this.mTreeViewCollapsePictureBox.Size = new System.Drawing.Size(25, 25);
            this.mTreeViewCollapsePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.mTreeViewCollapsePictureBox.TabIndex = 103;
            this.mTreeViewCollapsePictureBox.TabStop = false;
            this.mTreeViewCollapsePictureBox.Tag = "ProgressControl";
            this.mTreeViewCollapsePictureBox.Click += new System.EventHandler(this.mTreeViewCollapsePictureBox_Click);
            // 
            // mFamilyTreeView
            // 
            this.mFamilyTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mFamilyTreeView.BackColor = System.Drawing.SystemColors.Window;
            this.mFamilyTreeView.CheckBoxes = true;
            this.mFamilyTreeView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mFamilyTreeView.Indent = 19;
            this.mFamilyTreeView.Location = new System.Drawing.Point(5, 18);
            this.mFamilyTreeView.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.mFamilyTreeView.Name = "mFamilyTreeView";
            this.mFamilyTreeView.Size = new System.Drawing.Size(498, 237);
            this.mFamilyTreeView.TabIndex = 102;
            this.mFamilyTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.mFamilyTreeView_AfterCheck);
            this.mFamilyTreeView.Leave += new System.EventHandler(this.mFamilyTreeView_Leave);
            // 
            // mFilterClearPictureBox
            // 
            this.mFilterClearPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mFilterClearPictureBox.ErrorImage = global::AlviVex.Properties.Resources.Cancel;
            this.mFilterClearPictureBox.Image = global::AlviVex.Properties.Resources.Cancel;
            this.mFilterClearPictureBox.InitialImage = global::AlviVex.Properties.Resources.Cancel;
            this.mFilterClearPictureBox.Location = new System.Drawing.Point(484, 276);
            this.mFilterClearPictureBox.Name = "mFilterClearPictureBox";
            this.mFilterClearPictureBox.Size = new System.Drawing.Size(15, 15);
            this.mFilterClearPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.mFilterClearPictureBox.TabIndex = 101;
            this.mFilterClearPictureBox.TabStop = false;
            this.mFilterClearPictureBox.Tag = "";
            this.mFilterClearPictureBox.Click += new System.EventHandler(this.mFilterClearPictureBox_Click);
            // 
            // mFilesFilterPictureBox
            // 
            this.mFilesFilterPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mFilesFilterPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("mFilesFilterPictureBox.Image")));
            this.mFilesFilterPictureBox.InitialImage = ((System.Drawing.Image)(resources.GetObject("mFilesFilterPictureBox.InitialImage")));
            this.mFilesFilterPictureBox.Location = new System.Drawing.Point(315, 271);
            this.mFilesFilterPictureBox.Name = "mFilesFilterPictureBox";
            this.mFilesFilterPictureBox.Size = new System.Drawing.Size(25, 25);
            this.mFilesFilterPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.mFilesFilterPictureBox.TabIndex = 100;
            this.mFilesFilterPictureBox.TabStop = false;
            this.mFilesFilterPictureBox.Tag = "ProgressControl";
            this.mFilesFilterPictureBox.Click += new System.EventHandler(this.mFilesFilterPictureBox_Click);
            // 
            // mCheckNonePictureBox
            // 
            this.mCheckNonePictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mCheckNonePictureBox.Image = global::AlviVex.Properties.Resources.CheckNone;
            this.mCheckNonePictureBox.InitialImage = global::AlviVex.Properties.Resources.CheckNone;
            this.mCheckNonePictureBox.Location = new System.Drawing.Point(36, 271);
            this.mCheckNonePictureBox.Name = "mCheckNonePictureBox";
            this.mCheckNonePictureBox.Size = new System.Drawing.Size(25, 25);
            this.mCheckNonePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.mCheckNonePictureBox.TabIndex = 99;
            this.mCheckNonePictureBox.TabStop = false;
            this.mCheckNonePictureBox.Tag = "ProgressControl";
            this.mCheckNonePictureBox.Click += new System.EventHandler(this.mCheckNonePictureBox_Click);
            // 
            // mCheckAllPictureBox
            // 
            this.mCheckAllPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mCheckAllPictureBox.Image = global::AlviVex.Properties.Resources.CheckAll;
            this.mCheckAllPictureBox.InitialImage = global::AlviVex.Properties.Resources.CheckAll;
            this.mCheckAllPictureBox.Location = new System.Drawing.Point(5, 271);
            this.mCheckAllPictureBox.Name = "mCheckAllPictureBox";
            this.mCheckAllPictureBox.Size = new System.Drawing.Size(25, 25);
            this.mCheckAllPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.mCheckAllPictureBox.TabIndex = 98;
            this.mCheckAllPictureBox.TabStop = false;
            this.mCheckAllPictureBox.Tag = "ProgressControl";
            this.mCheckAllPictureBox.Click += new System.EventHandler(this.mCheckAllPictureBox_Click);
            // 
            // mFilterTextBox
            // 
            this.mFilterTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mFilterTextBox.Location = new System.Drawing.Point(348, 273);
            this.mFilterTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.mFilterTextBox.Name = "mFilterTextBox";
            this.mFilterTextBox.Size = new System.Drawing.Size(126, 20);
            this.mFilterTextBox.TabIndex = 2;
            this.mFilterTextBox.TextChanged += new System.EventHandler(this.mFilterTextBox_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.mVerticalCheckBox);
            this.groupBox1.Controls.Add(this.mHorizontalCheckBox);
            this.groupBox1.Controls.Add(this.mRotationRandomCheckBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.mRotationTextBox);
            this.groupBox1.Location = new System.Drawing.Point(11, 340);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(508, 59);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Insert Options";
            // 
            // mVerticalCheckBox
            // 
            this.mVerticalCheckBox.AutoSize = true;
            this.mVerticalCheckBox.Location = new System.Drawing.Point(358, 27);
            this.mVerticalCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.mVerticalCheckBox.Name = "mVerticalCheckBox";
            this.mVerticalCheckBox.Size = new System.Drawing.Size(113, 17);
            this.mVerticalCheckBox.TabIndex = 15;
            this.mVerticalCheckBox.Text = "Vertical (90°/270°)";
            this.mVerticalCheckBox.UseVisualStyleBackColor = true;
            // 
            // mHorizontalCheckBox
            // 
            this.mHorizontalCheckBox.AutoSize = true;
            this.mHorizontalCheckBox.Location = new System.Drawing.Point(237, 27);
            this.mHorizontalCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.mHorizontalCheckBox.Name = "mHorizontalCheckBox";
            this.mHorizontalCheckBox.Size = new System.Drawing.Size(119, 17);
            this.mHorizontalCheckBox.TabIndex = 14;
            this.mHorizontalCheckBox.Text = "Horizontal (0°/180°)";
            this.mHorizontalCheckBox.UseVisualStyleBackColor = true;
            // 
            // mRotationRandomCheckBox
            // 
            this.mRotationRandomCheckBox.AutoSize = true;
            this.mRotationRandomCheckBox.Location = new System.Drawing.Point(160, 27);
            this.mRotationRandomCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.mRotationRandomCheckBox.Name = "mRotationRandomCheckBox";
            this.mRotationRandomCheckBox.Size = new System.Drawing.Size(66, 17);
            this.mRotationRandomCheckBox.TabIndex = 5;
            this.mRotationRandomCheckBox.Text = "Random";
            this.mRotationRandomCheckBox.UseVisualStyleBackColor = true;
            this.mRotationRandomCheckBox.CheckedChanged += new System.EventHandler(this.mRotationRandomCheckBox_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 28);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Rotation:";
            // 
            // mRotationTextBox
            // 
            this.mRotationTextBox.Location = new System.Drawing.Point(67, 24);
            this.mRotationTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.mRotationTextBox.Name = "mRotationTextBox";
            this.mRotationTextBox.Size = new System.Drawing.Size(76, 20);
            this.mRotationTextBox.TabIndex = 1;
            // 
            // mLinkLabel
            // 
            this.mLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mLinkLabel.AutoSize = true;
            this.mLinkLabel.Location = new System.Drawing.Point(41, 421);
            this.mLinkLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.mLinkLabel.Name = "mLinkLabel";
            this.mLinkLabel.Size = new System.Drawing.Size(113, 13);
            this.mLinkLabel.TabIndex = 11;
            this.mLinkLabel.TabStop = true;
            this.mLinkLabel.Text = "www.alvivex.com";
            this.mLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mLinkLabel_LinkClicked);
            // 
            // mCloseButton
            // 
            this.mCloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCloseButton.Location = new System.Drawing.Point(459, 416);
            this.mCloseButton.Margin = new System.Windows.Forms.Padding(2);
            this.mCloseButton.Name = "mCloseButton";
            this.mCloseButton.Size = new System.Drawing.Size(56, 23);
            this.mCloseButton.TabIndex = 9;
            this.mCloseButton.Text = "Close";
            this.mCloseButton.UseVisualStyleBackColor = true;
            this.mCloseButton.Click += new System.EventHandler(this.mCloseButton_Click);
            // 
            // mInsertBlocksButton
            // 
            this.mInsertBlocksButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mInsertBlocksButton.BackColor = System.Drawing.Color.MediumSpringGreen;
            this.mInsertBlocksButton.Location = new System.Drawing.Point(343, 416);
            this.mInsertBlocksButton.Margin = new System.Windows.Forms.Padding(2);
            this.mInsertBlocksButton.Name = "mInsertBlocksButton";
            this.mInsertBlocksButton.Size = new System.Drawing.Size(103, 23);
            this.mInsertBlocksButton.TabIndex = 8;
            this.mInsertBlocksButton.Text = "Place Families >";
            this.mInsertBlocksButton.UseVisualStyleBackColor = false;
            this.mInsertBlocksButton.Click += new System.EventHandler(this.mInsertBlocksButton_Click);
            // 
            // mHelpPictureBox
            // 
            this.mHelpPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mHelpPictureBox.Image = global::AlviVex.Properties.Resources.Help;
            this.mHelpPictureBox.InitialImage = global::AlviVex.Properties.Resources.Help;
            this.mHelpPictureBox.Location = new System.Drawing.Point(11, 415);
            this.mHelpPictureBox.Name = "mHelpPictureBox";
            this.mHelpPictureBox.Size = new System.Drawing.Size(25, 25);
            this.mHelpPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.mHelpPictureBox.TabIndex = 96;
            this.mHelpPictureBox.TabStop = false;
            this.mHelpPictureBox.Tag = "ProgressControl";
            this.mHelpPictureBox.Click += new System.EventHandler(this.mHelpPictureBox_Click);
            // 
            // MainFormRevit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 449);
            this.Controls.Add(this.mHelpPictureBox);
            this.Controls.Add(this.mLinkLabel);
            this.Controls.Add(this.mCloseButton);
            this.Controls.Add(this.mInsertBlocksButton);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.mBlockSelectionGroupBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(515, 336);
            this.Name = "MainFormRevit";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Text = "Random Insert";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFormRevit_FormClosing);
            this.Load += new System.EventHandler(this.MainFormRevit_Load);
            this.mBlockSelectionGroupBox.ResumeLayout(false);
            this.mBlockSelectionGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTreeViewExpandPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTreeViewCollapsePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFilterClearPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFilesFilterPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCheckNonePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCheckAllPictureBox)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mHelpPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
