using System;
using System.Drawing;
using System.Windows.Forms;
using com.elrevia.refactoring.plugins.movemem;
using Elrevia.Together.Refactoring.Plugins.UI.Util;

/// <summary>
/// The base of the extract interface and extract superclass dialogs (in no file of the first
/// commit, written from them and the extract parameters): the new type's name (lblName, which
/// each dialog labels) and namespace, and the members grid (MMPBridge) to pick what goes into
/// it; each change goes to the worker's parameters and rechecks OK.
/// </summary>
internal abstract class ExtractDialogBase : RefactoringDialogBaseNew
{
	protected Label lblName = new Label();
	protected TextBox txtName = new TextBox();
	protected Label lblNamespace = new Label();
	protected TextBox txtNamespace = new TextBox();
	private DataGrid dgMembers = new DataGrid();

	protected ExtractParameters Parameters
	{
		get { return (ExtractParameters)Worker.getParameters(); }
	}

	/// <summary>Lays the controls out from the parameters: name, namespace, members, then the buttons.</summary>
	protected override void fillControls()
	{
		SuspendLayout();
		ClientSize = new Size(404, 360);
		lblName.Text = "Name:";
		lblName.SetBounds(8, 8, 120, 20);
		txtName.Name = "txtName";
		txtName.SetBounds(132, 8, 264, 20);
		txtName.Text = Parameters.getClassName();
		txtName.TextChanged += new EventHandler(OnNameChanged);
		lblNamespace.Text = "Namespace:";
		lblNamespace.SetBounds(8, 36, 120, 20);
		txtNamespace.Name = "txtNamespace";
		txtNamespace.SetBounds(132, 36, 264, 20);
		txtNamespace.Text = Parameters.getNamespaceName();
		txtNamespace.TextChanged += new EventHandler(OnNamespaceChanged);
		dgMembers.Name = "dgMembers";
		dgMembers.SetBounds(8, 64, 388, 224);
		Controls.AddRange(new Control[] { lblName, txtName, lblNamespace, txtNamespace, dgMembers });
		MMPBridge bridge = new MMPBridge(Parameters);
		bridge.OnColumnChanged += new ChangesNotifier(CheckState);
		bridge.setupGrid(dgMembers);
		bridge.spreadColumns();
		cbPreview.SetBounds(8, 296, 200, 24);
		int x = ClientSize.Width;
		foreach (Button button in new Button[] { btnHelp, btnCancel, btnOk })
		{
			x -= button.Width + 8;
			button.Location = new Point(x, 328);
		}
		ResumeLayout(false);
	}

	private void OnNameChanged(object sender, EventArgs e)
	{
		Parameters.setClassName(txtName.Text);
		CheckState();
	}

	private void OnNamespaceChanged(object sender, EventArgs e)
	{
		Parameters.setNamespaceName(txtNamespace.Text);
		CheckState();
	}
}
