/*
 * An abstract modal base for refactoring dialogs. It keeps a RefactoringWorker, enables OK from
 * the worker's parameter check and opens help from a subclass key. Callers must call setWorker
 * before display, because display initializes the dialog once and then queries the worker.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using com.elrevia.refactoring.service;
using com.elrevia.refactoring.service.ui;

using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Elrevia.Together.Refactoring.Platform.UI;

/// <summary>
/// Summary description for RefactoringDialog.
/// </summary>
internal abstract partial class RefactoringDialog : System.Windows.Forms.Form, com.elrevia.refactoring.service.ui.RefactoringDialog
{
	private RefactoringWorker	worker;

	private ResourceManager		resources;

	private bool				loaded = false;
	/// <summary>
	/// This counter starts at 100 and is handed out by GetNextIndex.
	/// </summary>
	private int					posY = 100;

	private Button				btnOk;
	private Button				btnHelp;
	private Button				btnCancel;
	private CheckBox			chkPreview;

	public RefactoringDialog()
	{
	}

	// RefactoringDialog
	public virtual void setWorker(RefactoringWorker worker)
	{
		this.worker = worker;
	}

	// RefactoringDialog
	public virtual bool display()
	{
		// The loaded flag makes setup and the first OK check run only on the first display, so a
		// dialog can be shown again without rebuilding it.
		if (!loaded)
		{
			loaded = true;

			initialize();
			UpdateOkButtonState();
		}

		CenterToParent();
		ShowDialog();

		// True only when the dialog closed with OK. Cancel or closing the window gives false.
		return DialogResult == DialogResult.OK;
	}

	protected abstract string HelpTopicKey
	{
		get;
	}

	protected RefactoringWorker GetWorker()
	{
		return worker;
	}

	protected VoidAction CreateValidationCallback()
	{
		// Subclasses pass this callback to input controls so every edit re-checks the parameters
		// and updates OK.
		return new VoidAction(UpdateOkButtonState);
	}

	protected void UpdateOkButtonState()
	{
		// Throws if no worker has been set.
		btnOk.Enabled = GetWorker().checkParameters();
	}

	protected virtual void adjustClientSize()
	{
	}

	protected int GetVerticalSpacing()
	{
		return 13;
	}

	protected virtual void addComponents(Panel root)
	{
	}

	protected int GetNextIndex()
	{
		// Each call returns the current value, then increments it, so successive calls give 100,
		// 101, 102 and so on.
		return posY++;
	}

	private void InitializeComponent()
	{
		this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
		this.ClientSize = new System.Drawing.Size(292, 88);
		this.Icon = ((System.Drawing.Icon)(getResources().GetObject("$this.Icon")));
		this.Name = "RefactoringDialogBase";
	}

	protected virtual string getOkButtonText()
	{
		return getResources().GetString("btnOk.Text");
	}
	protected virtual int getButtonWidth()
	{
		return 80;
	}

	protected void HideOptionCheckBox()
	{
		GetOptionCheckBox().Visible = false;
	}

	protected CheckBox GetOptionCheckBox() { return chkPreview; }
	protected Button GetOkButton() { return btnOk; }
	protected Button GetCancelButton() { return btnCancel; }

	private ResourceManager getResources()
	{
		if (resources == null)
		{
			resources = new ResourceManager(typeof(RefactoringDialog));
		}
		return resources;
	}

	private void HandleClickOnHelpButton(object sender, System.EventArgs e)
	{
		IIdeService ideService = ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;
		// The help service is looked up from the service provider on every click.
		ideService.ShowHelpTopicFromKeyword(HelpTopicKey);
	}
}
