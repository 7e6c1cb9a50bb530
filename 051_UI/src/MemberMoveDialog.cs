/*
 * Shared dialog for moving class members along an inheritance hierarchy. It fills the panel with a
 * grid that MMPBridge binds to the worker's UpDownParameters, and a class tree docked beneath it.
 * Selecting a class in the tree sets it as the destination and refreshes the OK button. The accept
 * button closes the dialog only when the worker reports no problems or the user accepts them in
 * the problem dialog.
 */
using System.Windows.Forms;
using System.Drawing;
using Elrevia.Together.Refactoring.Plugins.UI.Util;
using com.elrevia.refactoring.plugins.movemem;
using com.elrevia.refactoring.service.inheritance;
using Elrevia.Together.Refactoring.Platform.UI;
using Elrevia.Together.Refactoring.Platform.Diagnostic;
using com.elrevia.tg.sci;
using com.elrevia.refactoring.api;
internal abstract class MemberMoveDialog : RefactoringDialog
{
	protected override void initialize()
	{
		base.initialize();
		Button acceptButton = base.AcceptButton as Button;
		if (acceptButton != null)
		{
			// With DialogResult set to None, clicking accept no longer closes the form by itself,
			// so OnAcceptButtonClick decides whether to close.
			acceptButton.DialogResult = DialogResult.None;
			acceptButton.Click += new System.EventHandler(this.OnAcceptButtonClick);
		}
	}
	protected override void adjustClientSize()
	{
		// Adds 256 pixels of height to make room for the grid and the class tree.
		base.ClientSize = new Size(base.ClientSize.Width, base.ClientSize.Height + 256);
	}
	protected override void addComponents(Panel root)
	{
		DataGrid dataGrid = new DataGrid();
		dataGrid.BeginInit();
		dataGrid.Dock = DockStyle.Fill;
		dataGrid.DataMember = "";
		dataGrid.TabIndex = this.GetNextIndex();
		dataGrid.EndInit();
		MMPBridge bridge = new MMPBridge(this.GetParameters());
		// Any edit to a grid column runs the dialog's validation callback.
		bridge.OnColumnChanged += new ChangesNotifier(this.CreateValidationCallback());
		bridge.setupGrid(dataGrid);
		root.Controls.Add(dataGrid);
		bridge.spreadColumns();
		TreeView treeView = new TreeView();
		treeView.ImageList = RefactoringImages.Instance.ImageList;
		InheritanceNode inheritanceNode = this.GetParameters().createInheritanceTree();
		// The root node is not shown; its children become the top-level entries, and each
		// InheritanceTreeNode adds its own descendants.
		InheritanceNodeIterator childNodes = inheritanceNode.getChildNodes();
		while (childNodes.hasNext())
		{
			treeView.Nodes.Add(new MemberMoveDialog.InheritanceTreeNode(childNodes.nextNode()));
		}
		treeView.Dock = DockStyle.Bottom;
		treeView.ExpandAll();
		// This needs at least one child class, or indexing Nodes[0] throws. The AfterSelect
		// handler is attached below, so this first selection does not call OnTreeAfterSelect.
		treeView.SelectedNode = treeView.Nodes[0];
		// Keeps the chosen class highlighted while focus is in the grid.
		treeView.HideSelection = false;
		treeView.AfterSelect += new TreeViewEventHandler(this.OnTreeAfterSelect);
		root.Controls.Add(treeView);
	}
	private UpDownParameters GetParameters()
	{
		return (UpDownParameters)base.GetWorker().getParameters();
	}
	private void OnTreeAfterSelect(object sender, TreeViewEventArgs e)
	{
		MemberMoveDialog.InheritanceTreeNode node = e.Node as MemberMoveDialog.InheritanceTreeNode;
		// Nodes of any other type leave the destination unchanged.
		if (node != null)
		{
			this.GetParameters().setDstClass(node.GetSciClass());
			this.UpdateOkButtonState();
		}
	}
	private void OnAcceptButtonClick(object sender, System.EventArgs e)
	{
		try
		{
			com.elrevia.refactoring.service.ProblemList problems = base.GetWorker().getProblems();
			// The short-circuit shows the problem dialog only when problems exist, and its result
			// decides whether the dialog closes.
			if (problems.isEmpty() || ProblemDialog.ShowProblems(problems, this))
			{
				base.DialogResult = DialogResult.OK;
				base.Close();
			}
		}
		catch (System.Exception t)
		{
			// A failure is logged as severe, and the dialog stays open.
			Logger.getLogger().severe(new JavaThrowable(t));
		}
	}
	/// <summary>
	/// Tree node that mirrors one inheritance subtree, showing the class's qualified name with the
	/// same icon whether selected or not.
	/// </summary>
	protected class InheritanceTreeNode : TreeNode
	{
		private InheritanceNode inheritanceNode;
		public InheritanceTreeNode(InheritanceNode inheritanceNode)
		{
			this.inheritanceNode = inheritanceNode;
			base.Text = inheritanceNode.getSciClass().getQualifiedName();
			base.ImageIndex = (base.SelectedImageIndex = RefactoringImages.Instance.getElementImageIndex(inheritanceNode.getSciClass()));
			InheritanceNodeIterator childNodes = inheritanceNode.getChildNodes();
			while (childNodes.hasNext())
			{
				base.Nodes.Add(new MemberMoveDialog.InheritanceTreeNode(childNodes.nextNode()));
			}
		}
		public SciClass GetSciClass()
		{
			return this.inheritanceNode.getSciClass();
		}
	}
}
