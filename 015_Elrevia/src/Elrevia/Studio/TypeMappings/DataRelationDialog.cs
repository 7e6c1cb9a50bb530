namespace Elrevia.Studio.TypeMappings
{
    using System;
    using System.Text;
    using System.Collections;
    using System.Data;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    /// <summary>An extended version of DataRelationDialog the enables the user to select the related tables.</summary>
    public class DataRelationDialog : RelationBaseDialog {
        /// <summary>Holds the generated relationship.</summary>
        private DataRelation newRelation;
        /// <summary>The data relationship that is edited by this dialog.</summary>
        private DataRelation currentRelation;
        /// <summary>Logically paired with designer.</summary>
        private IContainer components;

        /// <summary>Default constructor for new instance of <see cref="DataRelationDialog" />.</summary>
        public DataRelationDialog()
        {
            InitializeComponent();
            this.HelpKeyword = "hc_DADONETEditRelation";
        }

        /// <summary>Preferred constructor for use in design-time environment.</summary>
        public DataRelationDialog(IServiceProvider provider, IWindowsFormsEditorService editorService)
            : base(provider) {
            InitializeComponent();
            EditorService = editorService;
            this.HelpKeyword = "hc_DADONETEditRelation";
        }

        /// <summary>Dispose of the dialog and all child controls.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //NOTE: required method for Designer support -- do not edit contents using the code editor!
        private void InitializeComponent() {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataRelationDialog));
      ((System.ComponentModel.ISupportInitialize)(this.columnsGrid)).BeginInit();
      this.SuspendLayout();
      // 
      // helpButton
      // 
      this.helpButton.Visible = ((bool)(resources.GetObject("helpButton.Visible")));
      // 
      // cancelButton
      // 
      this.cancelButton.Visible = ((bool)(resources.GetObject("cancelButton.Visible")));
      // 
      // OKButton
      // 
      this.OKButton.Visible = ((bool)(resources.GetObject("OKButton.Visible")));
      // 
      // acceptRejectRuleComboBox
      // 
      this.acceptRejectRuleComboBox.Visible = ((bool)(resources.GetObject("acceptRejectRuleComboBox.Visible")));
      // 
      // deleteRuleComboBox
      // 
      this.deleteRuleComboBox.Visible = ((bool)(resources.GetObject("deleteRuleComboBox.Visible")));
      // 
      // updateRuleComboBox
      // 
      this.updateRuleComboBox.Visible = ((bool)(resources.GetObject("updateRuleComboBox.Visible")));
      // 
      // acceptRejectRuleLabel
      // 
      this.acceptRejectRuleLabel.Visible = ((bool)(resources.GetObject("acceptRejectRuleLabel.Visible")));
      // 
      // deleteRuleLabel
      // 
      this.deleteRuleLabel.Visible = ((bool)(resources.GetObject("deleteRuleLabel.Visible")));
      // 
      // updateRuleLabel
      // 
      this.updateRuleLabel.Visible = ((bool)(resources.GetObject("updateRuleLabel.Visible")));
      // 
      // columnsLabel
      // 
      this.columnsLabel.Visible = ((bool)(resources.GetObject("columnsLabel.Visible")));
      // 
      // parentTableLabel
      // 
      this.parentTableLabel.Visible = ((bool)(resources.GetObject("parentTableLabel.Visible")));
      // 
      // childTableLabel
      // 
      this.childTableLabel.Visible = ((bool)(resources.GetObject("childTableLabel.Visible")));
      // 
      // msgLabel
      // 
      this.msgLabel.Visible = ((bool)(resources.GetObject("msgLabel.Visible")));
      // 
      // relationNameLabel
      // 
      this.relationNameLabel.Visible = ((bool)(resources.GetObject("relationNameLabel.Visible")));
      // 
      // columnsGrid
      // 
      this.columnsGrid.AccessibleName = resources.GetString("columnsGrid.AccessibleName");
      this.columnsGrid.AccessibleRole = System.Windows.Forms.AccessibleRole.Table;
      this.columnsGrid.Visible = ((bool)(resources.GetObject("columnsGrid.Visible")));
      // 
      // childTableComboBox
      // 
      this.childTableComboBox.Visible = ((bool)(resources.GetObject("childTableComboBox.Visible")));
      // 
      // parentTableComboBox
      // 
      this.parentTableComboBox.Visible = ((bool)(resources.GetObject("parentTableComboBox.Visible")));
      // 
      // relationNameTextBox
      // 
      this.relationNameTextBox.Visible = ((bool)(resources.GetObject("relationNameTextBox.Visible")));
      // 
      // DataRelationDialog
      // 
      this.AcceptButton = this.OKButton;
      this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
      this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
      this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
      this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.helpButton,
            this.cancelButton,
            this.OKButton,
            this.acceptRejectRuleComboBox,
            this.deleteRuleComboBox,
            this.updateRuleComboBox,
            this.acceptRejectRuleLabel,
            this.deleteRuleLabel,
            this.updateRuleLabel,
            this.columnsLabel,
            this.parentTableLabel,
            this.childTableLabel,
            this.msgLabel,
            this.relationNameLabel,
            this.columnsGrid,
            this.childTableComboBox,
            this.parentTableComboBox,
            this.relationNameTextBox});
      this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.KeyPreview = true;
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.MaximizeBox = false;
      this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
      this.MinimizeBox = false;
      this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
      this.Name = "DataRelationDialog";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
      this.Text = resources.GetString("$this.Text");
      this.Visible = ((bool)(resources.GetObject("$this.Visible")));
      ((System.ComponentModel.ISupportInitialize)(this.columnsGrid)).EndInit();
      this.ResumeLayout(false);

    }

        #region public Properties

        /// <summary>Returns the generated relationship.</summary>
        public DataRelation DataRelation
        {
            get { return this.newRelation; }
        }

        #endregion

        #region public Methods

        /// <summary>Adds a new <see cref="DataRelation" /> to a <see cref="System.Data.DataSet" />.</summary>
        public bool AddRelation(DataSet dataSet)
        {
            if (dataSet == null)
                throw new ArgumentNullException("dataSet", RM.GetString("DRD_SpecifyDataSet"));

            newRelation = null;
            InitDialog(false, dataSet, null, null);

            return (ShowDialog() == DialogResult.OK);
        }

        /// <summary>Edits an existing <see cref="DataRelation" /> to a <see cref="System.Data.DataSet" />.</summary>
        public bool EditRelation(DataRelation dataRelation)
        {
            if (dataRelation == null)
                throw new ArgumentNullException("dataRelation", RM.GetString("DRD_SpecifyDataRelation"));

            this.newRelation = null;
            this.currentRelation = dataRelation;

            InitDialog(true, dataRelation.DataSet, currentRelation.ParentTable, currentRelation.ChildTable);

            return (ShowDialog() == DialogResult.OK);
        }

        #endregion

        #region Protected methods

        /// <summary>Allows child class to change editability of child relation.</summary>
        protected override bool ChildTableIsReadOnly()
        {
            return false;
        }

        /// <summary>
        /// Initializes dialog fields for new relation. Guaranteed to be executed after 
        /// initializing ParentTable comboBox.
        /// </summary>
        protected override void PrepareForAdd()
        {
            relationNameTextBox.Text = CreateUniqueName(RM.GetString("DRD_Relation"), DataSet.Relations);
            parentTableComboBox.SelectedIndex = 0;
            childTableComboBox.SelectedIndex = (childTableComboBox.Items.Count == 1) ? 0 : 1;
            updateRuleComboBox.SelectedItem = Rule.Cascade;
            deleteRuleComboBox.SelectedItem = Rule.Cascade;
            acceptRejectRuleComboBox.SelectedItem = AcceptRejectRule.None;
        }

        /// <summary>
        /// Initializes dialog fields for relation being edited. Guaranteed to be executed after 
        /// initializing ParentTable comboBox.
        /// </summary>
        protected override void PrepareForEdit()
        {
            relationNameTextBox.Text = currentRelation.RelationName;
            parentTableComboBox.SelectedItem = ParentTable;
            childTableComboBox.SelectedItem = ChildTable;
            for (int i = 0; i < currentRelation.ParentColumns.Length; i++)
            {
                GridDataSrc.Rows.Add(new object[] { currentRelation.ParentColumns[i], currentRelation.ChildColumns[i] });
            }

            if (currentRelation.ChildKeyConstraint != null) 
            {
                updateRuleComboBox.SelectedItem = currentRelation.ChildKeyConstraint.UpdateRule;
                deleteRuleComboBox.SelectedItem = currentRelation.ChildKeyConstraint.DeleteRule;
                acceptRejectRuleComboBox.SelectedItem = currentRelation.ChildKeyConstraint.AcceptRejectRule;
            }
            else 
            {
                updateRuleComboBox.SelectedItem = Rule.Cascade;
                deleteRuleComboBox.SelectedItem = Rule.Cascade;
                acceptRejectRuleComboBox.SelectedItem = AcceptRejectRule.None;
            }
        }

        /// <summary>
        /// Verifies results of dialog and creates the relation.
        /// </summary>
        protected override void FinalizeRelation()
        {
            string relname = relationNameTextBox.Text.Trim();
            DataRelation relation = DataSet.Relations[relname];
            if ((relation != null) && 
                ((currentRelation == null) || (!object.ReferenceEquals(currentRelation, relation))))
            {
                ShowErrorRes("DRD_DuplicateRelationName", relname );
                DialogResult = DialogResult.None;
                return;
            }

            //process user-defined keys.
            int count = GridDataSrc.Rows.Count;
            Hashtable selectedColumns  = new Hashtable(count);
            Hashtable refedColumns = new Hashtable(count);
            ArrayList primaryKeys = new ArrayList(count);
            ArrayList foreignKeys = new ArrayList(count);
            DataColumn curPKColumn  = null;
            DataColumn curFKColumn  = null;
            int firstNullIndex = -1;

            for(int i = 0; i < count; i++)
            {
                if (!(GridDataSrc.Rows[i][KeyColumnsID] is DBNull))
                {
                    firstNullIndex++;
                    curPKColumn  = (DataColumn)GridDataSrc.Rows[i][KeyColumnsID];
                    primaryKeys.Add(curPKColumn );
                    curFKColumn = GridDataSrc.Rows[i][FKeyColumnsID] as DataColumn;
                    if (curFKColumn == null)
                    {
                        DialogResult = DialogResult.None;
                        return;
                    }
                    foreignKeys.Add(curFKColumn );

                    //duplicate columns between two tables while the other columns are correct.
                    if (selectedColumns.Contains(curPKColumn))
                    {
                        ShowErrorRes("DRD_ColumnListedMoreThanOnce", curPKColumn.ColumnName, curPKColumn.Table.TableName);
                        DialogResult = DialogResult.None;
                        return;
                    }
                    else
                    {
                        selectedColumns.Add(curPKColumn , curPKColumn );
                    }

                    //duplicate columns in destination tables while the other columns are correct.
                    if (refedColumns.Contains(curFKColumn))
                    {
                        ShowErrorRes("DRD_ColumnListedMoreThanOnce", curFKColumn .ColumnName, curFKColumn .Table.TableName);
                        DialogResult = DialogResult.None;
                        return;
                    }
                    else
                    {
                        refedColumns.Add(curFKColumn , curFKColumn );
                    }
                    //a column could not reference itself.
                    if ((curPKColumn .Table==curFKColumn .Table)&&(curPKColumn ==curFKColumn))
                    {
                        ShowErrorRes("DRD_ColumnReferencesItself", curPKColumn .ColumnName, curPKColumn .Table.TableName);
                        DialogResult = DialogResult.None;
                        return;
                    }
                    //All columns in the relationship must to be the same type.
                    if (curPKColumn.DataType != curFKColumn.DataType)
                    {
                        ShowErrorRes("DRD_ColumnsDifferentTypes",
                                    curPKColumn.ColumnName, curPKColumn.Table.TableName,
                                    curFKColumn.ColumnName, curFKColumn.Table.TableName);
                        DialogResult = DialogResult.None;
                        return;
                    }
                }
            }

            //Create the DataRelation and FKConstraint.
            try 
            {
                DataColumn[] parents = (DataColumn[])primaryKeys.ToArray(typeof(DataColumn));
                DataColumn[] childs = (DataColumn[])foreignKeys.ToArray(typeof(DataColumn));
                newRelation = new DataRelation(relname, parents, childs);

                if (currentRelation!=null)
                {
                    int oldIndex = DataSet.Relations.IndexOf(currentRelation);
                    DataSet.Relations.RemoveAt(oldIndex);
                }
                try 
                {
                    // Could fail with constraint exception.
                    DataSet.Relations.Add(newRelation);
                }
                catch (Exception exc) 
                {
                    // Failure leaves relation collection unchanged.
                    if (DataSet.Relations.IndexOf(newRelation) != -1)
                    {
                        DataSet.Relations.Remove(newRelation);
                    }
                    if (currentRelation!=null && DataSet.Relations.IndexOf(currentRelation) == -1) 
                    {
                        try 
                        {
                            DataSet.Relations.Add(currentRelation);
                        }
                        catch 
                        {}
                    }
                    throw exc;
                }

                if (newRelation.ChildKeyConstraint!=null)
                {
                    newRelation.ChildKeyConstraint.UpdateRule = (Rule)updateRuleComboBox.SelectedItem;
                    newRelation.ChildKeyConstraint.DeleteRule = (Rule)deleteRuleComboBox.SelectedItem;
                    newRelation.ChildKeyConstraint.AcceptRejectRule = (AcceptRejectRule)acceptRejectRuleComboBox.SelectedItem;
                }
                else 
                {
                    ShowErrorRes("DRD_FKConstraintNotCreated");
                }
                DialogResult = DialogResult.OK;
            }
            catch (Exception exc)
            {
                string resourceName = ((currentRelation == null) ? "DRD_FailedToAdd" : "DRD_FailedToUpdate");
                ShowErrorRes(resourceName, exc.Message);
                DialogResult = DialogResult.None;
            }
        }

        #endregion
    }
}
