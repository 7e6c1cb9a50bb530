using System;
using System.Windows.Forms;
using Elrevia.Together.Refactoring.Platform.UI;

namespace Elrevia.Together.Refactoring.Plugins.UI.Util
{
	/// <summary>
	/// A dialog that offers a tree of elements and returns the element (the Tag) of the node the
	/// user picks with OK or a double click; null on cancel (in no file of the first commit,
	/// written from its caller, the namespace chooser).
	/// </summary>
	internal abstract class TreeChooser : Form
	{
		private TreeView tree = new TreeView();
		private Button btnOk = new Button();
		private Button btnCancel = new Button();
		private TreeNode picked;

		protected TreeChooser()
		{
			tree.Dock = DockStyle.Fill;
			tree.ImageList = RefactoringImages.Instance.ImageList;
			tree.HideSelection = false;
			tree.DoubleClick += new EventHandler(OnPick);
			Panel buttons = new Panel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 36;
			btnOk.Text = "OK";
			btnOk.Click += new EventHandler(OnPick);
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Dock = btnOk.Dock = DockStyle.Right;
			buttons.Controls.AddRange(new Control[] { btnOk, btnCancel });
			Controls.Add(tree);
			Controls.Add(buttons);
			AcceptButton = btnOk;
			CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size(320, 360);
			StartPosition = FormStartPosition.CenterParent;
		}

		protected TreeView Tree
		{
			get { return tree; }
		}

		protected abstract void fillTree();

		protected abstract string getTitle();

		/// <summary>Shows the tree; the picked node's element, or null.</summary>
		protected object doChoose(Form parent)
		{
			Text = getTitle();
			tree.Nodes.Clear();
			fillTree();
			tree.ExpandAll();
			picked = null;
			// The node picked is kept as it is picked (the tree may drop its selection once closed).
			if (ShowDialog(parent) != DialogResult.OK || picked == null)
				return null;
			return picked.Tag;
		}

		private void OnPick(object sender, EventArgs e)
		{
			if (tree.SelectedNode == null)
				return;
			picked = tree.SelectedNode;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
