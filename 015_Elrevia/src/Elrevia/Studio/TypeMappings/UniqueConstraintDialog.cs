/*
 * Lets the user name a unique constraint, pick its columns from a checked list and mark it as
 * primary key, then writes it into the table. AddConstraint and EditConstraint each set the table,
 * the constraint being edited and a cleared result, fill the controls through InitDialog and show
 * the dialog modally. Both return true only when OK succeeded. The OK handler validates the input,
 * swaps the old constraint for the new one and leaves the new one in Constraint.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Elrevia.Studio.TypeMappings
{
    /// <summary>
    /// Adds a unique constraint to a DataTable or edits one: its name, its columns and whether it
    /// is the table's primary key. As ForeignKeyConstraintDialog does, it puts the constraint in
    /// the table itself when the user accepts.
    /// </summary>
    public class UniqueConstraintDialog : DesignerBaseDialog
    {
        private TextBox nameTextBox = new TextBox();
        private CheckedListBox columnsListBox = new CheckedListBox();
        private CheckBox primaryKeyCheckBox = new CheckBox();
        public Button OKButton = new Button();
        public Button cancelButton = new Button();
        private DataTable dataTable;
        /// <summary>
        /// The constraint being edited; null when adding.
        /// </summary>
        private UniqueConstraint constraint;
        /// <summary>
        /// The constraint written on OK, read through Constraint; null until OK succeeds.
        /// </summary>
        private UniqueConstraint uniqueConstraint;

        public UniqueConstraintDialog(IServiceProvider provider, IWindowsFormsEditorService editorService)
            : base(provider)
        {
            Label nameLabel = new Label();
            nameLabel.Text = RM.GetString("UCD_Name");
            nameLabel.SetBounds(8, 12, 80, 20);
            nameTextBox.SetBounds(90, 8, 190, 20);
            columnsListBox.SetBounds(8, 36, 272, 150);
            columnsListBox.CheckOnClick = true;
            primaryKeyCheckBox.Text = RM.GetString("UCD_PrimaryKey");
            primaryKeyCheckBox.SetBounds(8, 192, 272, 20);
            OKButton.Name = "OKButton";
            OKButton.Text = RM.GetString("STR_OK");
            OKButton.SetBounds(124, 222, 75, 23);
            OKButton.DialogResult = DialogResult.OK;
            OKButton.Click += new EventHandler(OnOKButtonClick);
            cancelButton.Name = "cancelButton";
            cancelButton.Text = RM.GetString("STR_Cancel");
            cancelButton.SetBounds(205, 222, 75, 23);
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { nameLabel, nameTextBox, columnsListBox, primaryKeyCheckBox, OKButton, cancelButton });
            AcceptButton = OKButton;
            CancelButton = cancelButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(288, 253);
            Text = RM.GetString("UCD_DialogTitle");
        }

        public UniqueConstraint Constraint
        {
            get { return uniqueConstraint; }
        }

        public bool AddConstraint(DataTable dataTable)
        {
            if (dataTable == null)
                throw new ArgumentNullException("dataTable", RM.GetString("FKD_SpecifyDataTable"));
            this.dataTable = dataTable;
            this.constraint = null;
            this.uniqueConstraint = null;
            string name = RM.GetString("FKD_Constraint");
            int i = 1;
            // Picks the first unused number after the base name; with suffixes 1 and 2 taken, the
            // name ends in 3.
            while (dataTable.Constraints.Contains(name + i))
                i++;
            // The primary-key box starts checked only when the table has no primary key yet.
            InitDialog(name + i, new DataColumn[0], dataTable.PrimaryKey.Length == 0);
            return ShowDialog() == DialogResult.OK;
        }

        public bool EditConstraint(UniqueConstraint uniqueConstraint)
        {
            if (uniqueConstraint == null)
                throw new ArgumentNullException("uniqueConstraint");
            this.constraint = uniqueConstraint;
            this.uniqueConstraint = null;
            this.dataTable = uniqueConstraint.Table;
            InitDialog(uniqueConstraint.ConstraintName, uniqueConstraint.Columns, uniqueConstraint.IsPrimaryKey);
            return ShowDialog() == DialogResult.OK;
        }

        private void InitDialog(string name, DataColumn[] columns, bool primaryKey)
        {
            nameTextBox.Text = name;
            columnsListBox.Items.Clear();
            // The list holds column names, each checked when the constraint already covers that
            // column. OnOKButtonClick maps the names back to columns.
            foreach (DataColumn column in dataTable.Columns)
                columnsListBox.Items.Add(column.ColumnName, Array.IndexOf(columns, column) >= 0);
            primaryKeyCheckBox.Checked = primaryKey;
        }

        /// <summary>
        /// Checks the name and the columns, then replaces the edited constraint by the new one.
        /// On an error the dialog stays open (DialogResult None).
        /// </summary>
        private void OnOKButtonClick(object sender, EventArgs e)
        {
            string name = nameTextBox.Text.Trim();
            Constraint found = dataTable.Constraints[name];
            // A constraint found under the name is allowed only when it is the one being edited,
            // so keeping the same name works.
            if (found != null && found != constraint)
            {
                ShowErrorRes("FKD_DuplicateConstraintName", name);
                // The OK button's click sets the form's DialogResult to OK before this handler
                // runs, and resetting it to None keeps the dialog open.
                DialogResult = DialogResult.None;
                return;
            }
            ArrayList columns = new ArrayList();
            // Columns come in list order, which is the table's column order, not the order in
            // which they were checked.
            foreach (string columnName in columnsListBox.CheckedItems)
                columns.Add(dataTable.Columns[columnName]);
            if (columns.Count == 0)
            {
                ShowErrorRes("UCD_NoColumns");
                DialogResult = DialogResult.None;
                return;
            }
            try
            {
                // The old constraint goes first so the new one can take its name and, if asked,
                // the primary key. A primary key is dropped by clearing PrimaryKey, and any other
                // constraint by removing it.
                if (constraint != null)
                {
                    if (constraint.IsPrimaryKey)
                        dataTable.PrimaryKey = new DataColumn[0];
                    else
                        dataTable.Constraints.Remove(constraint);
                }
                uniqueConstraint = new UniqueConstraint(name, (DataColumn[])columns.ToArray(typeof(DataColumn)), primaryKeyCheckBox.Checked);
                dataTable.Constraints.Add(uniqueConstraint);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // On failure the result is cleared and the old constraint is put back if its name
                // is free again. The dialog then stays open showing the message.
                uniqueConstraint = null;
                if (constraint != null && !dataTable.Constraints.Contains(constraint.ConstraintName))
                    dataTable.Constraints.Add(constraint);
                ShowError(ex.Message);
                DialogResult = DialogResult.None;
            }
        }
    }
}
