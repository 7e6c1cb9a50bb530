using System.Windows.Forms;

using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.DiagramExtensions.Export.File;
using Elrevia.Together.InternalAPI.License;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.DiagramExtensions.Actions
{
	/// <summary>
    /// Saves the diagram as an image.
	/// </summary>
	internal class SaveAsImageAction : BaseDiagramAction
	{
		/// <summary>
		/// Creates the export pages as image diagram action.
		/// </summary>
		/// <param name="initializer"></param>
		public SaveAsImageAction (AbstractAction.ActionInitializer initializer) : base (initializer)
        {
        }

        /// <summary>
        /// Detects if the action is applicable to the specified context.
        /// </summary>
        /// <param name="objContext"></param>
        /// <returns>True or false.</returns>
        public override bool IsApplicable (IActionContext objContext)
		{
			return base.IsApplicable(objContext);
		}

		/// <summary>
		/// Determines whether it is possible to perform the action now in the given context.
		/// </summary>
		/// <param name="context"></param>
		/// <returns>True or false.</returns>
		public override bool CanApply (IActionContext context)
		{
			bool bIsEnabled = false;

			// Without the image export license feature the action stays disabled whatever the base
			// check would say.
			if( LicenseManagerAccess.LicenseManager.IsFeatureAllowed("license.export.asimagediagram") )
			{
				bIsEnabled = base.CanApply(context);
			}

			return bIsEnabled;
		}


		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="context">The context needed for the execution of the action.</param>
		public override void PostApply (IActionContext context)
		{
			Reference reference;

			// Only a Reference subject is handled; its reference collection is the diagram that
			// gets exported.
			reference = context.Subject as Reference;

			// For any other subject nothing happens and no message is shown.
			if (reference != null)
			{
				ReferenceCollection diagram = reference.getReferenceCollection ();
				SaveToImageDialog saveToImageDialog = new SaveToImageDialog (diagram);

				saveToImageDialog.ShowDialog ();
			}
		}
	}
}
