using System;
using System.Drawing;
using System.Windows.Forms;
using com.elrevia.refactoring.service;
using Elrevia.Together.Refactoring.Platform.Diagnostic;

// The other half of the older dialogs' base (in no file of the first commit, written from its
// callers): the first display lays the dialog out: the dialog's own components in a panel, then
// the preview check box and the OK, Cancel and Help buttons below it. OK hands the check box to
// the parameters, shows the worker's problems and closes only when there are none or the user
// goes on despite them.
internal abstract partial class RefactoringDialog
{
	protected virtual void initialize()
	{
		InitializeComponent();
		SuspendLayout();
		Panel root = new Panel();
		root.Dock = DockStyle.Fill;
		addComponents(root);
		Panel bottom = new Panel();
		bottom.Dock = DockStyle.Bottom;
		bottom.Height = 2 * GetVerticalSpacing() + 24;
		chkPreview = new CheckBox();
		chkPreview.Text = "Preview";
		chkPreview.Checked = GetWorker().getParameters().getShowPreview();
		chkPreview.Location = new Point(GetVerticalSpacing(), GetVerticalSpacing());
		chkPreview.TabIndex = GetNextIndex();
		btnOk = new Button();
		btnOk.Text = getOkButtonText();
		btnOk.Click += new EventHandler(HandleClickOnOkButton);
		btnCancel = new Button();
		btnCancel.Text = "Cancel";
		btnCancel.DialogResult = DialogResult.Cancel;
		btnHelp = new Button();
		btnHelp.Text = "Help";
		btnHelp.Click += new EventHandler(HandleClickOnHelpButton);
		int x = ClientSize.Width;
		foreach (Button button in new Button[] { btnHelp, btnCancel, btnOk })
		{
			button.Width = getButtonWidth();
			x -= button.Width + GetVerticalSpacing();
			button.Location = new Point(x, GetVerticalSpacing());
			button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		}
		btnOk.TabIndex = GetNextIndex();
		btnCancel.TabIndex = GetNextIndex();
		btnHelp.TabIndex = GetNextIndex();
		bottom.Controls.AddRange(new Control[] { chkPreview, btnOk, btnCancel, btnHelp });
		Controls.Add(root);
		Controls.Add(bottom);
		AcceptButton = btnOk;
		CancelButton = btnCancel;
		adjustClientSize();
		ResumeLayout(false);
	}

	private void HandleClickOnOkButton(object sender, EventArgs e)
	{
		try
		{
			GetWorker().getParameters().setShowPreview(chkPreview.Checked);
			ProblemList problems = GetWorker().getProblems();
			if (problems.isEmpty() || Elrevia.Together.Refactoring.Plugins.UI.Util.ProblemDialog.ShowProblems(problems, this))
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}
		catch (Exception ex)
		{
			com.elrevia.refactoring.api.Logger.getLogger().severe(new JavaThrowable(ex));
		}
	}
}
