/*
 * Edits a ForeignKeyConstraint on a DataTable through a modal form built on RelationBaseDialog.
 * AddConstraint and EditConstraint store the target table (and, for edits, the existing
 * constraint), call InitDialog and show the form; PrepareForAdd or PrepareForEdit fill the name,
 * table, column-grid and rule controls. FinalizeRelation checks the grid, builds a new constraint
 * and puts it into the table's Constraints, restoring the old one if that fails. The Constraint
 * property returns the new object only after a successful finish.
 */
using System;
using System.Data;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Resources;

namespace Elrevia.Studio.TypeMappings
{
    public class ForeignKeyConstraintDialog : RelationBaseDialog
    {
        /// <summary>
        /// Existing constraint being edited; when it is set, FinalizeRelation lets the name match
        /// this constraint and removes it before adding the replacement.
        /// </summary>
        private ForeignKeyConstraint constraint;
        /// <summary>
        /// Constraint built by FinalizeRelation; both entry points clear it, so Constraint returns
        /// null until a finish succeeds.
        /// </summary>
        private ForeignKeyConstraint foreignKeyConstraint;
        /// <summary>
        /// Table whose Constraints collection is searched for name clashes and receives the result;
        /// for edits it is the existing constraint's Table.
        /// </summary>
        private DataTable dataTable;

        private System.ComponentModel.IContainer components = null;
    
        /// <summary>
        /// Creates the form without a service provider or editor service; only the help keyword is
        /// set beyond the layout.
        /// </summary>
        public ForeignKeyConstraintDialog()
        {
            this.InitializeComponent();
            this.HelpKeyword = "hc_DADONETEditForeignKeyConstraint";
        }
        
        /// <summary>
        /// Passes the provider to the base dialog and stores editorService in the inherited
        /// EditorService property.
        /// </summary>
        public ForeignKeyConstraintDialog(IServiceProvider provider, IWindowsFormsEditorService editorService)
            :base(provider)
        {
            this.InitializeComponent();
            this.EditorService = editorService;

            this.HelpKeyword = "hc_DADONETEditForeignKeyConstraint";
        }
        
        /// <summary>
        /// Disposes the component container only on explicit disposal, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            
            base.Dispose( disposing );
        }

        /// <summary>
        /// Applies per-control visibility and the form's layout, font, icon and text from the
        /// resource set named after this type; BeginInit/EndInit on the grid and
        /// SuspendLayout/ResumeLayout batch the changes so layout runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (ForeignKeyConstraintDialog));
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
            this.columnsGrid.AccessibleRole = ((System.Windows.Forms.AccessibleRole)(resources.GetObject("columnsGrid.AccessibleRole")));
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
            // ForeignKeyConstraintDialog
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
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "ForeignKeyConstraintDialog";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            ((System.ComponentModel.ISupportInitialize)(this.columnsGrid)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Gets the <see cref="DataTable"/> associated with the constraint.
        /// </summary>
        public DataTable DataTable
        {
            get { return dataTable; }
        }

        /// <summary>
        /// Gets the <see cref="ForeignKeyConstraint"/> that this dialog edits.
        /// </summary>
        public ForeignKeyConstraint Constraint
        {
            get { return this.foreignKeyConstraint; }
        }
        
        /// <summary>
        /// Adds a new constraint to the specified <see cref="DataTable"/>.
        /// </summary>
        public bool AddConstraint(DataTable dataTable)
        {
            // Null is refused up front because the table's DataSet and Constraints are needed both
            // to fill the form and to save the result.
            if (dataTable == null)
            {
                throw new ArgumentNullException("dataTable", RM.GetString("FKD_SpecifyDataTable"));
            }
            this.dataTable = dataTable;
            // Clearing the previous result means a cancelled dialog leaves Constraint null.
            this.foreignKeyConstraint = null;
            // No tables are passed here, unlike EditConstraint, which passes the constraint's
            // RelatedTable and Table.
            InitDialog(false, dataTable.DataSet, null, null);
            // True only when the form closes with OK, which FinalizeRelation sets after the
            // constraint is in place.
            return this.ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// Edits an existing <see cref="ForeignKeyConstraint"/>.
        /// </summary>
        public bool EditConstraint(ForeignKeyConstraint foreignKeyConstraint)
        {
            if (foreignKeyConstraint == null)
            {
                throw new ArgumentNullException("foreignKeyConstraint", RM.GetString("FKD_SpecifyFKConstraint"));
            }
            // The edited constraint is kept in constraint while foreignKeyConstraint waits for the
            // replacement built on OK.
            this.foreignKeyConstraint = null;
            this.constraint = foreignKeyConstraint;
            this.dataTable = this.constraint.Table;
            // dataTable is taken from the constraint, so the edit happens in the table that
            // already owns it.
            InitDialog(true, dataTable.DataSet, this.constraint.RelatedTable, this.constraint.Table);
            return this.ShowDialog() == DialogResult.OK;
        }

        protected override bool ChildTableIsReadOnly()
        {
            // Returns true in both modes; the child table is always the one held in dataTable.
            return true;
        }

        /// <summary>
        /// Performs initialization tasks that are valid only for adding a new relation.
        /// </summary>
        protected override void PrepareForAdd()
        {
            // Proposes a name from a resource prefix that is unique within this table's
            // Constraints.
            this.relationNameTextBox.Text =
                CreateUniqueName(RM.GetString("FKD_Constraint"),
                                 DataTable.Constraints);

            // Index 0 picks the first parent table in the list, which needs the combo box to hold
            // at least one item.
            parentTableComboBox.SelectedIndex = 0;
            childTableComboBox.SelectedItem = DataTable;
            // New constraints default to cascading updates and deletes and no accept/reject rule.
            updateRuleComboBox.SelectedItem = Rule.Cascade;
            deleteRuleComboBox.SelectedItem = Rule.Cascade;
            acceptRejectRuleComboBox.SelectedItem = AcceptRejectRule.None;
        }

        /// <summary>
        /// Performs initialization tasks that are valid only for editing an existing relation.
        /// </summary>
        protected override void PrepareForEdit()
        {
            // init name
            this.relationNameTextBox.Text = this.constraint.ConstraintName;
            
            // init tables
            this.parentTableComboBox.SelectedItem = this.constraint.RelatedTable;
            this.childTableComboBox.SelectedItem = this.constraint.Table;

            // init columns grid.
            for (int i = 0; i < this.constraint.Columns.Length; i++)
            {
                // Each grid row pairs RelatedColumns[i] with Columns[i]; ForeignKeyConstraint
                // keeps both arrays the same length, so indexing by Columns.Length stays in range.
                this.GridDataSrc.Rows.Add(
                    new object[2] {
                                      this.constraint.RelatedColumns[i],
                                      this.constraint.Columns[i]});
            }

            // Rules are copied from the existing constraint so an edit that leaves them alone
            // keeps them.
            updateRuleComboBox.SelectedItem = this.constraint.UpdateRule;
            deleteRuleComboBox.SelectedItem = this.constraint.DeleteRule;
            acceptRejectRuleComboBox.SelectedItem = this.constraint.AcceptRejectRule;
        }

    
        /// <summary>
        /// Runs when the user confirms: on a failed check it sets DialogResult to None so the form
        /// stays open; on success the table holds a new constraint and DialogResult is OK.
        /// </summary>
        protected override void FinalizeRelation()
        {
            string constraintName = this.relationNameTextBox.Text.Trim();
            
            // is the name unique?
            Constraint found = dataTable.Constraints[constraintName];
            // A match is allowed only when it is the constraint being edited: saving "FK1" under
            // its own name finds itself and passes, while renaming it to another existing name
            // fails.
            if ((found != null) && ((this.constraint == null) || this.constraint != found))
            {
                ShowErrorRes("FKD_DuplicateConstraintName", new object[]{constraintName});
                this.DialogResult = DialogResult.None;
                return;
            }

            // The count includes rows left blank, which the loop skips.
            int count = GridDataSrc.Rows.Count;

            // Create a hashtable, using the number of columns
              // specified as the hashtable's initial capacity.
            Hashtable columnHashTable     = new Hashtable(count);
            // Both tables are keyed by DataColumn reference, so the same column twice on one side
            // is caught even when another table has a column of that name.
            Hashtable foreignColumnHashTable = new Hashtable(count);

            // make sure we don't get duplicates
            // make sure the column and foreign column aren't the same
            // make sure the column and foreign column are the same type
            ArrayList childColumns = new ArrayList(count);
            ArrayList parentColumns = new ArrayList(count);
            DataColumn childColumn = null;
            DataColumn parentColumn = null;
            int rowIndex = -1;

        
            for (int i = 0; i < count; i++)
            {
                // Rows with an empty first cell are ignored; a row with a first column but no
                // second ends the finish without any message.
                if (GridDataSrc.Rows[i][KeyColumnsID] is System.DBNull)
                {
                    continue;
                }
                else if (GridDataSrc.Rows[i][FKeyColumnsID] is System.DBNull)
                {
                    // Leaves the form open with no message; the incomplete row has to be filled or
                    // cleared.
                    this.DialogResult = DialogResult.None;
                    return;
                }
                else
                {   
                    rowIndex++;
                    childColumn = (DataColumn)GridDataSrc.Rows[i][KeyColumnsID];
                    childColumns.Add(childColumn);

                    parentColumn = (DataColumn)GridDataSrc.Rows[i][FKeyColumnsID];
                    parentColumns.Add(parentColumn);

                    // Duplicates are checked on each side separately: a column may appear once per
                    // side, but twice on one side is refused.
                    if (columnHashTable.Contains(childColumn))
                    {
                        ShowErrorRes("DRD_ColumnListedMoreThanOnce",
                                     new object[] {childColumn.ColumnName,
                                                      childColumn.Table.TableName});
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                
                    columnHashTable.Add(childColumn, childColumn);

                    if (foreignColumnHashTable.Contains(parentColumn))
                    {
                        ShowErrorRes("DRD_ColumnListedMoreThanOnce",
                                     new object[] {parentColumn.ColumnName,
                                                      parentColumn.Table.TableName});
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                
                    foreignColumnHashTable.Add(parentColumn, parentColumn);

                    // A row naming the same column in both cells would make that column reference
                    // itself.
                    if ((childColumn.Table == parentColumn.Table) &&
                        childColumn == parentColumn)
                    {
                        ShowErrorRes("DRD_ColumnReferencesItself",
                                     new object[] {childColumn.ColumnName,
                                                      childColumn.Table.TableName});
                        this.DialogResult = DialogResult.None;
                        return;
                    }

                    // Types must match exactly, so Int32 against Int64 is refused.
                    if (childColumn.DataType != parentColumn.DataType)
                    {
                        ShowErrorRes("DRD_ColumnsDifferentTypes",
                                     new object[] {childColumn.ColumnName,
                                                      childColumn.Table.TableName,
                                                      parentColumn.ColumnName,
                                                      parentColumn.Table.TableName});
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }
            }

            // Records whether the old constraint was already taken out, so the catch knows whether
            // it must be put back.
            bool removed = false;
            try
            {
                DataColumn[] children = (DataColumn[])childColumns.ToArray(typeof(DataColumn));
                DataColumn[] parents = (DataColumn[])parentColumns.ToArray(typeof(DataColumn));
                // A new object is built even for edits; the old constraint is replaced, not
                // modified.
                this.foreignKeyConstraint = new ForeignKeyConstraint(constraintName, children, parents);
                if (this.constraint != null)
                {
                    int ndx = this.DataTable.Constraints.IndexOf(this.constraint);
                    this.DataTable.Constraints.RemoveAt(ndx);
                    removed = true;
                }

                // Adding can throw, for example when existing rows break the new key; the catch
                // then restores the old constraint.
                this.DataTable.Constraints.Add(this.foreignKeyConstraint);
                
                // Rules are set after the constraint is in the collection; a failure here still
                // reaches the rollback below.
                this.foreignKeyConstraint.UpdateRule = (Rule)updateRuleComboBox.SelectedItem;
                this.foreignKeyConstraint.DeleteRule = (Rule)deleteRuleComboBox.SelectedItem;
                this.foreignKeyConstraint.AcceptRejectRule = (AcceptRejectRule)acceptRejectRuleComboBox.SelectedItem;
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Rollback for edits: drop the replacement if it got in, then re-add the original,
                // which goes to the end of the collection rather than its old index.
                if (removed)
                {
                    if (this.DataTable.Constraints.IndexOf(this.foreignKeyConstraint) >= 0)
                    {
                        this.DataTable.Constraints.Remove(this.foreignKeyConstraint);
                    }
                    this.DataTable.Constraints.Add(this.constraint);
                }
                // The exception text is shown and the form stays open for another attempt.
                ShowError(ex.Message);
                this.DialogResult = DialogResult.None;
            }
        }
    }
}
