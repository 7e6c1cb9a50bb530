/*
 * A rename dialog that takes its title, OK text and help key from its own resources. Parameters
 * come from the worker as RenameParameters.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using com.elrevia.refactoring.plugins.rename;

/// <summary>
/// Summary description for RenameDialog.
/// </summary>
internal class RenameDialog : RefactoringDialog
{
	private System.Windows.Forms.Label lblName;
	private System.Windows.Forms.TextBox txtName;
	private ResourceManager resources = null;
	public RenameDialog()
	{
	}

	protected override string getOkButtonText()
	{
		// Overrides the base button text with the string from this class's resources under the
		// same key.
		return getResources().GetString("btnOk.Text");
	}

	private void InitializeComponent()
	{
		// 
		// RenameDialog
		// 
		this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
		this.ClientSize = new System.Drawing.Size(292, 268);
		this.Name = "RenameDialog";
		this.Text = getResources().GetString("RenameDialog.Title");
	}

	private RenameParameters getParameters()
	{
		// This cast throws if the worker's parameters are not RenameParameters.
		return (RenameParameters)GetWorker().getParameters();
	}

	private ResourceManager getResources()
	{
		if (resources == null)
		{
			// Uses this type's resources, not the base dialog's, so the same keys can hold
			// different text.
			resources = new ResourceManager(typeof(RenameDialog));
		}
		return resources;
	}

	protected override string HelpTopicKey
	{
		get { return "Help.Topic.RenameDialog"; }
	}
}
