using System;
using com.elrevia.refactoring.plugins.test;
using com.elrevia.tg.sci;

namespace Elrevia.Together.Refactoring.Plugins.UI
{
	/// <summary>
	/// Summary description for TestRefactoringDialog.
	/// </summary>
	internal class TestRefactoringDialog : Util.RefactoringDialogBase
	{
		private System.Windows.Forms.CheckBox cbOpenSelected;

		public TestRefactoringDialog() : base()
		{
		}

		protected override String getOkButtonText()
		{
			// This is a fixed caption and is not read from resources like the base implementation.
			return "Test";
		}

		private TestParameters getParameters()
		{
			// This cast assumes the worker is a TestWorker. Any other worker throws
			// InvalidCastException here.
			return ((TestWorker) Worker).getTestParameters();
		}

		/// <summary>
		///   Method to provide the key for the help topic.
		/// </summary>
		protected override string HelpTopicKey
		{
			get
			{
				return string.Empty;
			}
		}
	}
}
