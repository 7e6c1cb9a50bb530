using System;
using System.Drawing;
using System.Windows.Forms;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.service;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Elrevia.Together.Refactoring.Platform.Diagnostic;

namespace Elrevia.Together.Refactoring.Plugins.UI.Util
{
	/// <summary>
	/// The base of the newer refactoring dialogs (in no file of the first commit, written from
	/// its callers, the safe delete and change signature dialogs): the OK, Cancel and Help buttons
	/// and the preview check box, which each dialog's designer code places; the first display
	/// fills the dialog's controls from the worker's parameters. OK shows the worker's problems
	/// first and closes only when there are none or the user goes on despite them; the check box
	/// tells the parameters whether to preview.
	/// </summary>
	public abstract class RefactoringDialogBaseNew : Form, com.elrevia.refactoring.service.ui.RefactoringDialog
	{
		protected Button btnOk = new Button();
		protected Button btnCancel = new Button();
		protected Button btnHelp = new Button();
		protected CheckBox cbPreview = new CheckBox();

		private RefactoringWorker refactoringWorker;
		private bool filled = false;

		protected RefactoringDialogBaseNew()
		{
			btnOk.Text = "OK";
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnHelp.Text = "Help";
			cbPreview.Text = "Preview";
			cbPreview.Checked = true;
			btnOk.Click += new EventHandler(OnOkClick);
			btnHelp.Click += new EventHandler(OnHelpClick);
			Controls.AddRange(new Control[] { btnOk, btnCancel, btnHelp, cbPreview });
			AcceptButton = btnOk;
			CancelButton = btnCancel;
		}

		public virtual void setWorker(RefactoringWorker worker)
		{
			refactoringWorker = worker;
		}

		public virtual bool display()
		{
			if (!filled)
			{
				filled = true;
				fillControls();
				CheckState();
			}
			CenterToParent();
			ShowDialog();
			return DialogResult == DialogResult.OK;
		}

		protected RefactoringWorker Worker
		{
			get { return refactoringWorker; }
		}

		/// <summary>Fills the dialog's controls from the worker's parameters.</summary>
		protected abstract void fillControls();

		protected abstract string HelpTopicKey { get; }

		/// <summary>OK is enabled exactly when the worker accepts the parameters.</summary>
		protected virtual void CheckState()
		{
			btnOk.Enabled = Worker.checkParameters();
		}

		/// <summary>The width the buttons' texts need.</summary>
		protected virtual int getMaxBtnWidth()
		{
			using (Graphics g = CreateGraphics())
			{
				int width = 0;
				foreach (Button button in new Button[] { btnOk, btnCancel, btnHelp })
					width = Math.Max(width, (int)g.MeasureString(button.Text, button.Font).Width + 10);
				return width;
			}
		}

		protected void setOkButtonText(string text)
		{
			btnOk.Text = text;
			int width = getMaxBtnWidth();
			foreach (Button button in new Button[] { btnOk, btnCancel, btnHelp })
				button.Width = Math.Max(button.Width, width);
		}

		protected CheckBox getCbPreview()
		{
			return cbPreview;
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			try
			{
				Worker.getParameters().setShowPreview(cbPreview.Checked);
				ProblemList problems = Worker.getProblems();
				if (problems.isEmpty() || ProblemDialog.ShowProblems(problems, this))
				{
					DialogResult = DialogResult.OK;
					Close();
				}
			}
			catch (Exception ex)
			{
				Logger.getLogger().severe(new JavaThrowable(ex));
			}
		}

		private void OnHelpClick(object sender, EventArgs e)
		{
			IIdeService ideService = ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;
			if (ideService != null)
				ideService.ShowHelpTopicFromKeyword(HelpTopicKey);
		}
	}
}
