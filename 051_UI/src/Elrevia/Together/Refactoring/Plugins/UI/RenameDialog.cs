using System;
using System.Windows.Forms;
using com.elrevia.refactoring.plugins.rename;

namespace Elrevia.Together.Refactoring.Plugins.UI
{
	/// <summary>
	/// The newer rename dialog (in no file of the first commit, written from its subclasses, the
	/// rename member and rename operation dialogs, which name its label and box and place the
	/// buttons below them): the new name, which the worker's parameters take as it is typed, OK
	/// enabled while the worker accepts it.
	/// </summary>
	internal class RenameDialog : Util.RefactoringDialogBaseNew
	{
		protected Label lblName = new Label();
		protected TextBox txtName = new TextBox();

		public RenameDialog()
		{
			lblName.Name = "lblName";
			txtName.Name = "txtName";
			cbPreview.Name = "cbPreview";
			lblName.Text = "New name:";
			lblName.SetBounds(8, 8, 300, 16);
			txtName.SetBounds(8, 26, 300, 20);
			txtName.TextChanged += new EventHandler(OnNameChanged);
			Controls.AddRange(new Control[] { lblName, txtName });
			// The buttons below the box; a subclass's designer code places them anew.
			btnOk.SetBounds(8, 56, 75, 23);
			btnCancel.SetBounds(88, 56, 75, 23);
			btnHelp.SetBounds(168, 56, 75, 23);
			cbPreview.SetBounds(8, 86, 300, 24);
			ClientSize = new System.Drawing.Size(316, 116);
			Text = "Rename";
		}

		protected override void fillControls()
		{
			txtName.Text = getParameters().getNewName();
			txtName.SelectAll();
		}

		private void OnNameChanged(object sender, EventArgs e)
		{
			getParameters().setNewName(txtName.Text);
			CheckState();
		}

		private RenameParameters getParameters()
		{
			return (RenameParameters)Worker.getParameters();
		}

		protected override string HelpTopicKey
		{
			get { return "Help.Topic.RenameDialog"; }
		}
	}
}
