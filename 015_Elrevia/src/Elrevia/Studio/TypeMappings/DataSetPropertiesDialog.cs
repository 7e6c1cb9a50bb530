/*
 * Builds a dialog with a tree of the DataSet's parts on the left and a property grid on the right.
 * Every tree node keeps the DataSet, table, column, constraint or relation it stands for in its
 * Tag. Selecting a node hands that object to the grid, which shows its properties.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Elrevia.Studio.TypeMappings
{
    /// <summary>
    /// The DataSet designer's "view DataSet properties" dialog: the DataSet's tables with their
    /// columns and constraints, and its relations, in a tree; the property grid shows the item
    /// picked in it.
    /// </summary>
    public class DataSetPropertiesDialog : DesignerBaseDialog
    {
        private TreeView tree = new TreeView();
        private PropertyGrid grid = new PropertyGrid();

        public DataSetPropertiesDialog(DataSet dataSet, IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
            Button closeButton = new Button();
            tree.SetBounds(8, 8, 220, 320);
            grid.SetBounds(236, 8, 300, 320);
            grid.ToolbarVisible = false;
            closeButton.Text = RM.GetString("STR_Close");
            closeButton.SetBounds(461, 336, 75, 23);
            closeButton.DialogResult = DialogResult.OK;
            // One Close button serves as both AcceptButton and CancelButton, so Enter and Esc both
            // close the dialog with OK.
            Controls.AddRange(new Control[] { tree, grid, closeButton });
            AcceptButton = closeButton;
            CancelButton = closeButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(544, 367);
            Text = RM.GetString("DSD_ViewDataSetPropertiesVerb");

            TreeNode root = Add(tree.Nodes, dataSet.DataSetName, dataSet);
            foreach (DataTable table in dataSet.Tables)
            {
                TreeNode tableNode = Add(root.Nodes, table.TableName, table);
                foreach (DataColumn column in table.Columns)
                    Add(tableNode.Nodes, column.ColumnName, column);
                foreach (Constraint constraint in table.Constraints)
                    Add(tableNode.Nodes, constraint.ConstraintName, constraint);
            }
            // Relations hang under the root beside the tables, after all of them.
            foreach (DataRelation relation in dataSet.Relations)
                Add(root.Nodes, relation.RelationName, relation);
            root.Expand();
            // The handler is attached before the root is selected, so the grid shows the DataSet
            // as soon as the dialog opens.
            tree.AfterSelect += new TreeViewEventHandler(OnAfterSelect);
            tree.SelectedNode = root;
        }

        /// <summary>
        /// Returns the new node so that a table's node can take its columns and constraints as
        /// children.
        /// </summary>
        private static TreeNode Add(TreeNodeCollection nodes, string text, object item)
        {
            TreeNode node = nodes.Add(text);
            node.Tag = item;
            return node;
        }

        private void OnAfterSelect(object sender, TreeViewEventArgs e)
        {
            grid.SelectedObject = e.Node.Tag;
        }
    }
}
