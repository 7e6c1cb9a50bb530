using System;
using System.Windows.Forms;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.service.ui;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Elrevia.Together.Refactoring.Platform.Diagnostic;
using System.Resources;
using System.Drawing;

namespace Elrevia.Together.Refactoring.Plugins.UI.Util
{
	/// <summary>
	/// Summary description for RefactoringDialogBase.
	/// </summary>
	internal abstract partial class RefactoringDialogBase : Form, com.elrevia.refactoring.service.ui.RefactoringDialog
	{
		/// <summary>
		/// The resource manager
		/// </summary>
		private System.Resources.ResourceManager resourceManager = null;

		/// <summary>
		/// Check if the dialog has been initialized.
		/// </summary>
		private bool isInitilizationDone = false;

		/// <summary>
		/// The worker to get the dialog for.
		/// </summary>
		private RefactoringWorker refactoringWorker;

		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button helpButton;
		private System.Windows.Forms.CheckBox cbPreview;

		protected RefactoringDialogBase()
		{
		}

		/// <summary>
		/// The worker is stored as given. Worker, CheckState and the OK handler all read it, so it
		/// must be set before display.
		/// </summary>
		public virtual void setWorker(RefactoringWorker worker)
		{
			refactoringWorker = worker;
		}

		public virtual bool display()
		{
			// initialize and CheckState run only on the first display of this instance. Later
			// calls reuse the controls as they were left. The flag is set before initialize runs.
			if (!isInitilizationDone)
			{
				isInitilizationDone = true;
				initialize();
				CheckState();
			}

			CenterToParent();
			ShowDialog();

			// This returns true when the dialog closed with DialogResult.OK.
			return DialogResult == System.Windows.Forms.DialogResult.OK;
		}

		/// <summary>
		/// Gets the worker for this dialog.
		/// </summary>
		protected RefactoringWorker Worker
		{
			get
			{
				return refactoringWorker;
			}
		}

		/// <summary>
		/// Gets a notifier that checks the state of the dialog on changes.
		/// </summary>
		protected ChangesNotifier CheckStateChangesNotifier
		{
			get
			{
				// A new notifier is created on each access, and each one calls CheckState.
				return new ChangesNotifier(CheckState);
			}
		}

		/// <summary>
		/// Checks the validity of the shown setting (from the checker).
		/// </summary>
		protected void CheckState()
		{
			// OK is enabled exactly when the worker accepts the current parameters.
			getOkButton().Enabled = Worker.checkParameters();
		}

		/// <summary>
		/// Adjust the size of the dialog based on the contents.
		/// </summary>
		protected virtual void adjustClientSize()
		{
		}

		/// <summary>
		/// relative gap inside the panel
		/// </summary>
		protected int Gap
		{
			get
			{
				return 13;
			}
		}

		/// <summary>
		///  Adds all the components for the dialog.
		/// </summary>
		/// <param name="root">The panel holding the components.</param>
		protected virtual void addComponents(System.Windows.Forms.Panel root)
		{
		}

		/// <summary>
		/// Gets the next tab index.
		/// </summary>
		/// <returns></returns>
		protected int getNextTabIndex()
		{
			// Numbering starts at 100, and the value is returned before it is incremented, so
			// calls yield 100, 101, 102 and so on.
			return nextTabIndex++;
		}

		private void setComponentsSize()
		{
			AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			ClientSize = new System.Drawing.Size(292, 88);
			Icon = (System.Drawing.Icon)getResourceManager().GetObject("$this.Icon");
			this.Name = "RefactoringDialogBase";
		}

		/// <summary>
		/// Get the okButtonText.
		/// </summary>
		/// <returns></returns>
		protected virtual String getOkButtonText()
		{
			return getResourceManager().GetString("btnOk.Text");
		}

		/// <summary>
		/// Get the button width.
		/// </summary>
		protected virtual int getButtonWidth()
		{
			return 80;
		}

		/// <summary>
		///  Makes the cbPreview invisible.
		/// </summary>
		protected void hideCbPreview()
		{
			getCbPreview().Visible = false;
		}

		/// <summary>
		///  Gets the cbPreview.
		/// </summary>
		protected CheckBox getCbPreview()
		{
			return cbPreview;
		}

		/// <summary>
		///  Gets the ok button of the dialog.
		/// </summary>
		protected System.Windows.Forms.Button getOkButton()
		{
			return okButton;
		}

		/// <summary>
		///  Gets the cancel button of the dialog.
		/// </summary>
		protected System.Windows.Forms.Button getCancelButton()
		{
			return cancelButton;
		}

		/// <summary>
		/// Returns the resource manager for this dialog.
		/// </summary>
		private ResourceManager getResourceManager()
		{
			if (resourceManager == null)
			{
				resourceManager = new ResourceManager(typeof (RefactoringDialogBase));
			}

			return resourceManager;
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			try
			{
				com.elrevia.refactoring.service.ProblemList problemList = Worker.getProblems();
				// With reported problems, the dialog closes only if ProblemDialog.ShowProblems
				// returns true. Otherwise it stays open for further edits.
				if (problemList.isEmpty() || ProblemDialog.ShowProblems(problemList, this))
				{
					DialogResult = System.Windows.Forms.DialogResult.OK;
					Close();
				}
			}
			catch (Exception ex)
			{
				// An exception is logged and the dialog stays open without a result.
				Logger.getLogger().severe( new JavaThrowable(ex));
			}
		}

		private void ShowHelp()
		{
			IIdeService _ideService = ServiceProvider.Instance.GetService(typeof (IIdeService)) as IIdeService;
			_ideService.ShowHelpTopicFromKeyword(HelpTopicKey);
		}

		/// <summary>
		///   Method to provide the key for the help topic.
		/// </summary>
		protected abstract string HelpTopicKey { get; }

		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			ShowHelp();
			// Marking the event handled keeps it from passing on to default help processing after
			// the topic has been shown.
			hevent.Handled = true;
		}

		private void OnHelpClick(Object sender, EventArgs e)
		{
			ShowHelp();
		}


		private int nextTabIndex = 100;
	}
}
