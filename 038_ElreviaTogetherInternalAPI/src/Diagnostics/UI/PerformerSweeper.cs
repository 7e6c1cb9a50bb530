/*
 * Lets a user pick a performer group and an optional category from a PerformerMiningDevice, set up
 * to five parameter filters, and view the matches as a tree. Assigning Device fills the group box,
 * and selecting a group fills the category box and rebuilds the filter labels and value lists from
 * that group's parameters. A change to the category, a filter or the query mode re-runs
 * mineForPerformers. selectedPerformers holds the group the filters were built from, and the query
 * and the filter count both depend on it.
 */
namespace Elrevia.Together.InternalAPI.Diagnostics.UI
{
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.Drawing;
   using System.Windows.Forms;


   [System.ComponentModel.DesignerCategoryAttribute("Code")]
   public class PerformerSweeper : UserControl
   {
      public PerformerSweeper()
         : base()
      {
         this.InitializeComponent();

         // These two lists are index-aligned: parameter i of the selected group uses label i and
         // combo box i. They are built here because InitializeComponent must create the controls
         // first.
         this.performerFilterLbls = new List<Label>(new Label[] { this.labelA, this.labelB, this.labelC, this.labelD, this.labelE });
         this.performerFilters = new List<ComboBox>(new ComboBox[] { this.parameterA, this.parameterB, this.parameterC, this.parameterD, this.parameterE });

         // Category, filter and query-mode changes all re-run the query. A group change goes
         // through updatePerformerCategories first, so the filters are rebuilt before the query
         // runs.
         this.performerCategoryBox.SelectedValueChanged += this.updateMinedResults;
         this.performerGroupBox.SelectedValueChanged += this.updatePerformerCategories;

         this.parameterA.SelectedValueChanged += this.updateMinedResults;
         this.parameterB.SelectedValueChanged += this.updateMinedResults;
         this.parameterC.SelectedValueChanged += this.updateMinedResults;
         this.parameterD.SelectedValueChanged += this.updateMinedResults;
         this.parameterE.SelectedValueChanged += this.updateMinedResults;

         // The items are the enum names, and getQueryMode maps the selected text back by comparing
         // it with these same names.
         this.queryMode.Items.Add(QueryType.AllSuitable.ToString());
         this.queryMode.Items.Add(QueryType.HighPriority.ToString());
         this.queryMode.Items.Add(QueryType.Exact.ToString());
         this.queryMode.SelectedValueChanged += this.updateMinedResults;

         Bitmap bitmap = null;
         try
         {
            // A failure anywhere in loading the image is swallowed, which leaves bitmap null. The
            // labels then get no image list, and mandatory parameters are marked only by the "!"
            // suffix.
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager("Elrevia.Together.InternalAPI.Images", this.GetType().Assembly);
            System.Resources.ResourceSet resourceSet = resources.GetResourceSet(System.Globalization.CultureInfo.InvariantCulture, true, false);
            try
            {
               bitmap = resourceSet.GetObject("manda") as Bitmap;
            }
            finally
            {
               if (resourceSet != null)
               {
                  resourceSet.Dispose();
               }
            }
         }
         catch (Exception)
         {
         }

         if (bitmap != null)
         {
            // Pure green pixels become transparent. The image list holds one image, so ImageIndex
            // 0 in updateFilterLabels always refers to it.
            bitmap.MakeTransparent(Color.FromArgb(255, 0, 255, 0));
            ImageList imageList = new ImageList();
            imageList.Images.Add(bitmap);
            foreach (Label label in this.performerFilterLbls)
            {
               label.ImageList = imageList;
            }
         }
      }

      /// <summary>
      /// Runs when the group box changes. If the group has no category list, the category box and
      /// filters are left as they were, but the query still re-runs.
      /// </summary>
      private void updatePerformerCategories(object sender, EventArgs e)
      {
         RegistrationData performerGroup = this.getsSelectedPerformerGroup();

         if (performerGroup != null)
         {
            if (performerGroup.categories != null)
            {
               this.addPerformerCategories(performerGroup);
               this.updateFilterLabels(performerGroup);
            }

            // This explicit re-query runs after selectedPerformers and the filters have been
            // reset. The query that fires when addPerformerCategories selects "<group>" runs
            // before that reset.
            this.updateMinedResults(null, null);
         }
      }

      private void updateMinedResults(object sender, EventArgs e)
      {
         this.mineForPerformers();
      }

      /// <summary>
      /// Returns the selected group itself when the category text is "&lt;group&gt;", null or
      /// blank. Otherwise it returns the group's category whose PerformerCategory matches the text,
      /// or null when none matches; mineForPerformers then falls back to selectedPerformers.
      /// </summary>
      private RegistrationData getsSelectedPerformerCategory()
      {
         string category = this.performerCategoryBox.Text;
         if (category == null || "<group>".Equals(category) || string.Empty.Equals(category.Trim()))
         {
            return this.getsSelectedPerformerGroup();
         }

         RegistrationData performerGroup = this.getsSelectedPerformerGroup();
         if (performerGroup != null && performerGroup.categories != null)
         {
            foreach (RegistrationData group in performerGroup.categories)
            {
               // string.Compare here is culture-sensitive and case-sensitive, so "Foo" does not
               // match "foo".
               if (string.Compare(group.PerformerCategory, category) == 0)
               {
                  return group;
               }
            }
         }

         return null;
      }

      /// <summary>
      /// Finds the device's group whose PerformerCategory equals the selected group text. Returns
      /// null when no device is set or no group matches.
      /// </summary>
      private RegistrationData getsSelectedPerformerGroup()
      {
         if (this.performerMiningDevice != null)
         {
            foreach (RegistrationData data in this.performerMiningDevice.performerCategoryGroups())
            {
               if (string.Compare(data.PerformerCategory, this.performerGroupBox.SelectedItem as string) == 0)
               {
                  return data;
               }
            }
         }

         return null;
      }

      /// <summary>
      /// Any unrecognised text maps to AllSuitable, including the empty text shown before a mode is
      /// chosen.
      /// </summary>
      private QueryType getQueryMode(string modeType)
      {
         QueryType mode = QueryType.AllSuitable;

         if (modeType == QueryType.AllSuitable.ToString())
         {
            mode = QueryType.AllSuitable;
         }
         else if (modeType == QueryType.HighPriority.ToString())
         {
            mode = QueryType.HighPriority;
         }
         else if (modeType == QueryType.Exact.ToString())
         {
            mode = QueryType.Exact;
         }

         return mode;
      }

      /// <summary>
      /// Setting the device refills the group box. Selecting index 0 there raises
      /// SelectedValueChanged, which starts the category, filter and query refresh.
      /// </summary>
      public PerformerMiningDevice Device
      {
         set
         {
            this.performerMiningDevice = value;
            this.fillRegistrationGroups();
         }
      }

      /// <summary>
      /// The first entry, "&lt;group&gt;", stands for the whole group, and
      /// getsSelectedPerformerCategory treats it that way. Setting SelectedIndex to 0 raises the
      /// change event and so runs a query.
      /// </summary>
      private void addPerformerCategories(RegistrationData performerGroup)
      {
         this.performerCategoryBox.Enabled = false;
         this.performerCategoryBox.Items.Clear();
         this.performerCategoryBox.Items.Add("<group>");
         if (this.performerMiningDevice != null)
         {
            foreach (RegistrationData data in performerGroup.categories)
            {
               this.performerCategoryBox.Items.Add(data.PerformerCategory);
            }
         }
         this.performerCategoryBox.SelectedIndex = 0;
         this.performerCategoryBox.Enabled = true;
      }

      /// <summary>
      /// Clearing the items resets SelectedIndex to -1. Setting it to 0 afterwards therefore always
      /// raises a change when at least one group exists.
      /// </summary>
      private void fillRegistrationGroups()
      {
         this.performerGroupBox.Enabled = false;
         this.performerGroupBox.Items.Clear();
         if (this.performerMiningDevice != null)
         {
            foreach (RegistrationData data in this.performerMiningDevice.performerCategoryGroups())
            {
               this.performerGroupBox.Items.Add(data.PerformerCategory);
            }
         }
         if (this.performerGroupBox.Items.Count > 0)
         {
            this.performerGroupBox.SelectedIndex = 0;
         }
         this.performerGroupBox.Enabled = true;
      }
      private List<Label> performerFilterLbls;
      private List<ComboBox> performerFilters;

      private PerformerMiningDevice performerMiningDevice;
      /// <summary>
      /// The group the current filters were built for. mineForPerformers sizes its filter array
      /// from this group and queries it when no category resolves.
      /// </summary>
      private RegistrationData selectedPerformers;
      private RegistrationData selectedPerformerCategory;

      /// <summary>
      /// Resets all five filter rows to "-//-", with no image and disabled, then fills the first N
      /// rows from the group's N parameters. For example, with 2 parameters rows A and B are
      /// enabled and rows C to E stay disabled. Each filter starts with no selection, so its
      /// SelectedItem is null.
      /// </summary>
      private void updateFilterLabels(RegistrationData performerGroup)
      {
         this.selectedPerformers = performerGroup;

         this.performerFilterLbls.ForEach(delegate(Label elem) { elem.Text = "-//-"; elem.ImageIndex = -1; });
         this.performerFilters.ForEach(delegate(ComboBox elem) { elem.Items.Clear(); elem.Enabled = false; });

         int i = 0;
         foreach (RegistrationData.Parameters parameter in performerGroup.parameters)
         {
            string displayName = parameter.Name;
            if (parameter.IsMandatory)
            {
               displayName = displayName + "!";
               this.performerFilterLbls[i].ImageIndex = 0;
            }
            this.performerFilterLbls[i].Text = displayName;

            foreach (Object par in parameter.ValueSet)
            {
               this.performerFilters[i].Items.Add(par);
            }
            this.performerFilters[i].SelectedIndex = -1;
            this.performerFilters[i].Enabled = true;
            i++;
         }
      }


      /// <summary>
      /// Does nothing until a group is selected and the filters have been built. A "&lt;Bupkis&gt;"
      /// node is shown first and stays in place when the query returns nothing.
      /// </summary>
      private void mineForPerformers()
      {
         int count = 0;
         if (this.performerGroupBox.SelectedIndex == -1 || this.selectedPerformers == null)
         {
            return;
         }
         // One entry per parameter of the group, taken from the matching combo box. The entry is
         // null where the user has chosen no value.
         Object[] filters = new Object[this.selectedPerformers.parameters.Length];
         for (int i = 0; i < filters.Length; i++)
         {
            filters[i] = this.performerFilters[i].SelectedItem;
         }
         RegistrationData perfCategory = this.getsSelectedPerformerCategory();
         this.resultView.Nodes.Clear();
         this.resultView.Nodes.Add("<Bupkis>");

         // Queries the resolved category, or the whole group when the category text matches no
         // category.
         ICollection result = this.performerMiningDevice.query(perfCategory == null ? this.selectedPerformers : perfCategory,
                                                               filters,
                                                               getQueryMode(this.queryMode.Text));
         if (result.Count != 0)
         {
            this.resultView.Nodes.Clear();
         }

         foreach (Elrevia.Together.InternalAPI.Registrator.RegistryPair minedPair in result)
         {
            TreeNodeCollection nodeCollection = this.resultView.Nodes;

            // Builds one nested chain per result, from the item's runtime type up to its base
            // types, stopping before Object. For an item of type C deriving from B deriving from
            // A, the nodes are "C values", then a child "B", then a grandchild "A". Only the
            // most-derived node carries getValuesAsString.
            Type type = minedPair.RegistryItem.GetType();
            while (type != null && type != typeof(Object))
            {
               string instanceData = type.Equals(minedPair.RegistryItem.GetType()) ? minedPair.getValuesAsString() : string.Empty;

               string label = string.Format("{0} {1:-40}", type.FullName, instanceData);
               nodeCollection.Add(new TreeNode(label));
               type = type.BaseType;
               // Moves to the node just added, so the next base type becomes its child.
               nodeCollection = nodeCollection[nodeCollection.Count - 1].Nodes;
            }
            count++;
         }

         // count is the number of result pairs, not the number of tree nodes.
         this.totalPerformerCount.Text = this.getTotalCountLabel(count);
      }

      private string getTotalCountLabel(int count)
      {
         return string.Format("Total: {0}", count);
      }

      private void labelD_Click(object sender, EventArgs e)
      {
      }

      private void labelE_Click(object sender, EventArgs e)
      {
      }

      private void resultView_AfterSelect(object sender, TreeViewEventArgs e)
      {
      }

      private void statusStrip1_Load(object sender, EventArgs e)
      {
      }

      private void splitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
      {
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && this.components != null)
         {
            this.components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Creates and lays out the child controls. The sample items in the parameter boxes are
      /// replaced once updateFilterLabels runs for a group.
      /// </summary>
      private void InitializeComponent()
      {
         this.performerCategoryBox = new ComboBox();
         this.performerCategoryLabel = new Label();
         this.panel1 = new Panel();
         this.categoryGroup = new Label();
         this.performerGroupBox = new ComboBox();
         this.labelE = new Label();
         this.labelD = new Label();
         this.labelC = new Label();
         this.labelB = new Label();
         this.labelA = new Label();
         this.parameterE = new ComboBox();
         this.parameterD = new ComboBox();
         this.parameterC = new ComboBox();
         this.parameterB = new ComboBox();
         this.parameterA = new ComboBox();
         this.resultView = new TreeView();
         this.panel2 = new Panel();
         this.label1 = new Label();
         this.queryMode = new ComboBox();
         this.statusStrip1 = new StatusStrip();
         this.toolStripStatusLabel1 = new ToolStripStatusLabel();
         this.toolStripStatusLabel2 = new ToolStripStatusLabel();
         this.splitContainer1 = new SplitContainer();
         this.totalPerformerCount = new ToolStripStatusLabel();
         this.panel1.SuspendLayout();
         this.panel2.SuspendLayout();
         this.statusStrip1.SuspendLayout();
         this.splitContainer1.Panel1.SuspendLayout();
         this.splitContainer1.Panel2.SuspendLayout();
         this.splitContainer1.SuspendLayout();
         this.SuspendLayout();
         // 
         // performerCategoryBox
         // 
         this.performerCategoryBox.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
         this.performerCategoryBox.FormattingEnabled = true;
         this.performerCategoryBox.Location = new Point(95, 28);
         this.performerCategoryBox.Name = "performerCategory";
         this.performerCategoryBox.Size = new Size(303, 22);
         this.performerCategoryBox.TabIndex = 0;
         // 
         // performerCategoryLabel
         // 
         this.performerCategoryLabel.AutoSize = true;
         this.performerCategoryLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
         this.performerCategoryLabel.Location = new Point(3, 31);
         this.performerCategoryLabel.Name = "performerCategoryLabel";
         this.performerCategoryLabel.Size = new Size(57, 13);
         this.performerCategoryLabel.TabIndex = 1;
         this.performerCategoryLabel.Text = "Category";
         // 
         // panel1
         // 
         this.panel1.BorderStyle = BorderStyle.FixedSingle;
         this.panel1.Controls.Add(this.categoryGroup);
         this.panel1.Controls.Add(this.performerGroupBox);
         this.panel1.Controls.Add(this.labelE);
         this.panel1.Controls.Add(this.labelD);
         this.panel1.Controls.Add(this.labelC);
         this.panel1.Controls.Add(this.labelB);
         this.panel1.Controls.Add(this.labelA);
         this.panel1.Controls.Add(this.parameterE);
         this.panel1.Controls.Add(this.parameterD);
         this.panel1.Controls.Add(this.parameterC);
         this.panel1.Controls.Add(this.parameterB);
         this.panel1.Controls.Add(this.parameterA);
         this.panel1.Controls.Add(this.performerCategoryBox);
         this.panel1.Controls.Add(this.performerCategoryLabel);
         this.panel1.Location = new Point(3, 3);
         this.panel1.Name = "panel1";
         this.panel1.Size = new Size(403, 155);
         this.panel1.TabIndex = 2;
         // 
         // categoryGroup
         // 
         this.categoryGroup.AutoSize = true;
         this.categoryGroup.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
         this.categoryGroup.Location = new Point(3, 9);
         this.categoryGroup.Name = "categoryGroup";
         this.categoryGroup.Size = new Size(41, 13);
         this.categoryGroup.TabIndex = 13;
         this.categoryGroup.Text = "Group";
         // 
         // performerGroupBox
         // 
         this.performerGroupBox.FormattingEnabled = true;
         this.performerGroupBox.Location = new Point(94, 6);
         this.performerGroupBox.Name = "performerGroups";
         this.performerGroupBox.Size = new Size(304, 21);
         this.performerGroupBox.TabIndex = 12;
         // 
         // labelE
         // 
         this.labelE.AutoEllipsis = true;
         this.labelE.Location = new Point(2, 131);
         this.labelE.Name = "labelE";
         this.labelE.Size = new Size(86, 13);
         this.labelE.TabIndex = 11;
         this.labelE.Text = "label5";
         this.labelE.Click += new EventHandler(this.labelE_Click);
         // 
         // labelD
         // 
         this.labelD.AutoEllipsis = true;
         this.labelD.Location = new Point(2, 113);
         this.labelD.Name = "labelD";
         this.labelD.Size = new Size(86, 13);
         this.labelD.TabIndex = 10;
         this.labelD.Text = "label4";
         this.labelD.Click += new EventHandler(this.labelD_Click);
         // 
         // labelC
         // 
         this.labelC.AutoEllipsis = true;
         this.labelC.ImageAlign = ContentAlignment.MiddleRight;
         this.labelC.Location = new Point(2, 95);
         this.labelC.Name = "labelC";
         this.labelC.Size = new Size(86, 13);
         this.labelC.TabIndex = 9;
         this.labelC.Text = "label3";
         // 
         // labelB
         // 
         this.labelB.AutoEllipsis = true;
         this.labelB.ImageAlign = ContentAlignment.MiddleRight;
         this.labelB.Location = new Point(2, 77);
         this.labelB.Name = "labelB";
         this.labelB.Size = new Size(86, 13);
         this.labelB.TabIndex = 8;
         this.labelB.Text = "label2";
         // 
         // labelA
         // 
         this.labelA.AutoEllipsis = true;
         this.labelA.ImageAlign = ContentAlignment.MiddleRight;
         this.labelA.Location = new Point(2, 59);
         this.labelA.Name = "labelA";
         this.labelA.Size = new Size(86, 13);
         this.labelA.TabIndex = 7;
         this.labelA.Text = "label1";
         this.labelA.TextAlign = ContentAlignment.MiddleLeft;
         // 
         // parameterE
         // 
         this.parameterE.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
         this.parameterE.FormattingEnabled = true;
         this.parameterE.Items.AddRange(new object[] { "elit, sed do eiusmod tempor" });
         this.parameterE.Location = new Point(94, 128);
         this.parameterE.Name = "parameterE";
         this.parameterE.Size = new Size(304, 22);
         this.parameterE.TabIndex = 6;
         // 
         // parameterD
         // 
         this.parameterD.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
         this.parameterD.FormattingEnabled = true;
         this.parameterD.Items.AddRange(new object[] { "consectetur adipisicing" });
         this.parameterD.Location = new Point(94, 110);
         this.parameterD.Name = "parameterD";
         this.parameterD.Size = new Size(304, 22);
         this.parameterD.TabIndex = 5;
         // 
         // parameterC
         // 
         this.parameterC.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
         this.parameterC.FormattingEnabled = true;
         this.parameterC.Items.AddRange(new object[] { "dolor sit amet" });
         this.parameterC.Location = new Point(94, 92);
         this.parameterC.Name = "parameterC";
         this.parameterC.Size = new Size(304, 22);
         this.parameterC.TabIndex = 4;
         // 
         // parameterB
         // 
         this.parameterB.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
         this.parameterB.FormattingEnabled = true;
         this.parameterB.Items.AddRange(new object[] { "Ipsum" });
         this.parameterB.Location = new Point(94, 74);
         this.parameterB.Name = "parameterB";
         this.parameterB.Size = new Size(304, 22);
         this.parameterB.TabIndex = 3;
         // 
         // parameterA
         // 
         this.parameterA.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
         this.parameterA.FormattingEnabled = true;
         this.parameterA.Items.AddRange(new object[] { "Lorem" });
         this.parameterA.Location = new Point(94, 56);
         this.parameterA.Name = "parameterA";
         this.parameterA.Size = new Size(304, 22);
         this.parameterA.TabIndex = 2;
         // 
         // resultView
         // 
         this.resultView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         this.resultView.Location = new Point(3, 3);
         this.resultView.Name = "resultView";
         this.resultView.Size = new Size(610, 221);
         this.resultView.TabIndex = 3;
         this.resultView.AfterSelect += new TreeViewEventHandler(this.resultView_AfterSelect);
         // 
         // panel2
         // 
         this.panel2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         this.panel2.Controls.Add(this.label1);
         this.panel2.Controls.Add(this.queryMode);
         this.panel2.Location = new Point(408, 3);
         this.panel2.Name = "panel2";
         this.panel2.Size = new Size(205, 45);
         this.panel2.TabIndex = 4;
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
         this.label1.Location = new Point(3, 6);
         this.label1.Name = "label1";
         this.label1.Size = new Size(75, 13);
         this.label1.TabIndex = 1;
         this.label1.Text = "Query Mode";
         // 
         // queryMode
         // 
         this.queryMode.FormattingEnabled = true;
         this.queryMode.Location = new Point(84, 3);
         this.queryMode.Name = "queryMode";
         this.queryMode.Size = new Size(121, 21);
         this.queryMode.TabIndex = 0;
         // 
         // statusStrip1
         // 
         this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.totalPerformerCount });
         this.statusStrip1.Location = new Point(0, 399);
         this.statusStrip1.Name = "statusStrip1";
         this.statusStrip1.Size = new Size(616, 22);
         this.statusStrip1.TabIndex = 5;
         this.statusStrip1.Text = "statusStrip1";
         // 
         // toolStripStatusLabel1
         // 
         this.toolStripStatusLabel1.AutoSize = false;
         this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
         this.toolStripStatusLabel1.Size = new Size(200, 17);
         this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
         // 
         // toolStripStatusLabel2
         // 
         this.toolStripStatusLabel2.AutoSize = false;
         this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
         this.toolStripStatusLabel2.Size = new Size(200, 17);
         this.toolStripStatusLabel2.Text = "toolStripStatusLabel2";
         // 
         // splitContainer1
         // 
         this.splitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         this.splitContainer1.FixedPanel = FixedPanel.Panel1;
         this.splitContainer1.Location = new Point(0, 3);
         this.splitContainer1.Name = "splitContainer1";
         this.splitContainer1.Orientation = Orientation.Horizontal;
         this.splitContainer1.Panel1.Controls.Add(this.panel1);
         this.splitContainer1.Panel1.Controls.Add(this.panel2);
         this.splitContainer1.Panel1.Paint += new PaintEventHandler(this.splitContainer1_Panel1_Paint);
         this.splitContainer1.Panel2.Controls.Add(this.resultView);
         this.splitContainer1.Size = new Size(616, 393);
         this.splitContainer1.SplitterDistance = 162;
         this.splitContainer1.TabIndex = 6;
         // 
         // totalPerformerCount
         // 
         this.totalPerformerCount.Name = "totalPerformerCount";
         this.totalPerformerCount.Size = new Size(109, 17);
         this.totalPerformerCount.Text = "toolStripStatusLabel3";
         // 
         // PerformerSweeper
         // 
         this.AutoScaleDimensions = new SizeF(6F, 13F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.Controls.Add(this.splitContainer1);
         this.Controls.Add(this.statusStrip1);
         this.Name = "PerformerSweeper";
         this.Size = new Size(616, 421);
         this.Load += new EventHandler(this.statusStrip1_Load);
         this.panel1.ResumeLayout(false);
         this.panel1.PerformLayout();
         this.panel2.ResumeLayout(false);
         this.panel2.PerformLayout();
         this.statusStrip1.ResumeLayout(false);
         this.statusStrip1.PerformLayout();
         this.splitContainer1.Panel1.ResumeLayout(false);
         this.splitContainer1.Panel2.ResumeLayout(false);
         this.splitContainer1.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      private System.ComponentModel.IContainer components;
      private ComboBox performerCategoryBox;
      private Label performerCategoryLabel;
      private Panel panel1;
      private ComboBox parameterD;
      private ComboBox parameterC;
      private ComboBox parameterB;
      private ComboBox parameterA;
      private Label labelE;
      private Label labelD;
      private Label labelC;
      private Label labelB;
      private Label labelA;
      private ComboBox parameterE;
      private TreeView resultView;
      private Panel panel2;
      private Label label1;
      private ComboBox queryMode;
      private Label categoryGroup;
      private ComboBox performerGroupBox;
      private StatusStrip statusStrip1;
      private ToolStripStatusLabel toolStripStatusLabel1;
      private ToolStripStatusLabel toolStripStatusLabel2;
      private SplitContainer splitContainer1;
      private ToolStripStatusLabel totalPerformerCount;
   }
}
