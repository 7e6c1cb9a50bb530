using System.Drawing.Printing;
using System.Windows.Forms;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.DiagramExtensions.Export.Printer;
using Elrevia.Together.InternalAPI.License;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Commands;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.DiagramExtensions.Actions
{
	/// <summary>
	/// Prints the diagram.
	/// </summary>
	internal class PrintAction : BaseDiagramAction
	{	
        /// <summary>
        /// Creates the print action.
        /// </summary>
        /// <param name="initializer"></param>
		public PrintAction (AbstractAction.ActionInitializer initializer) : base (initializer)
		{
        }

        /// <summary>
        /// Checks if the action is applicable to the specified context.
        /// </summary>
        /// <param name="objContext"></param>
        /// <returns>true or false</returns>
		public override bool IsApplicable (IActionContext objContext)
		{
			// On the misc toolbar the action always shows, skipping the base check on the context.
			if (ActionUseArea.InDiagramToolBar == objContext.UseArea)
				return true;

			return base.IsApplicable (objContext);
		}

		/// <summary>
		/// Determines whether it is possible to perform the action now in the given context.
		/// </summary>
		/// <param name="context"></param>
		/// <returns>True or false.</returns>
		public override bool CanApply (IActionContext context)
		{
			bool result = false;

			// Without the print license feature the action stays disabled whatever the base check
			// would say.
			if (LicenseManagerAccess.LicenseManager.IsFeatureAllowed ("license.print.diagram"))
			{
				result = base.CanApply (context);
			}

			return result;
		}

		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="context">The context needed for the execution of the action.</param>
		public override void PostApply (IActionContext context)
		{
			string sTitle;
			
			// The preview dialog is only opened when at least one printer is installed; otherwise
			// the user gets a message box holding the caption resource text.
			if (PrinterSettings.InstalledPrinters.Count > 0)
				CommandProcessorAccess.CommandProcessor.ExecuteCommand (new ShowPrintDialogCommand ());
			else
			{
				sTitle = ResManager.CallerResourceProvider().GetString ("PrintDialog.NoPrintersInstalled.Caption"); 
				MessageBox.Show (sTitle);
			}
		}

		private class ShowPrintDialogCommand : ICommand
		{
            /// <summary>
            /// Shows the print preview dialog.
            /// </summary>
			public void Execute()
			{
				// The dialog is created and shown modally through the command processor and is not
				// disposed here.
				TgPrintPreviewDialog Dlg = new TgPrintPreviewDialog ();
				Dlg.ShowDialog();
			}
		}
	}
}
