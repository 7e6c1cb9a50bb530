using System;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.ModelView;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.OpenAPI3.ServiceProvider;

namespace Elrevia.Together.DiagramClass.Actions
{
	/// <summary>
	/// Selects the class instantiated by a classifier role in the model view.
	/// </summary>
	public class SelectInModelViewAction : BaseDiagramAction
	{
		public SelectInModelViewAction(AbstractAction.ActionInitializer initializer) : base (initializer)
		{
		}

		/// <summary>
		/// The action is applicable only for classifier roles having a reference to a classifier.
		/// </summary>
		/// <param name="context">the context of the action.</param>
		/// <returns><code>true</code> if this action is applicable in the specified context.</returns>
		public override bool IsApplicable(IActionContext context) 
		{
			bool result = false;
			if(base.IsApplicable(context))
			{
				var subject = context.Subject;
				if (subject != null)
				{
					var fullName = subject.getPropertyValue("$Instantiates");
					// A blank or whitespace-only "$Instantiates" hides the action, since there is
					// no class to select.
					if (fullName != null && fullName.Trim().Length > 0)
					{
						result = true;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Select in the model tree the class this classifier role intances.
		/// </summary>
		/// <param name="context">the context of the action</param>
		public override void PostApply(IActionContext context) 
		{
			var subject = context.Subject;
			if (subject != null)
			{
				var fullName = subject.getPropertyValue("$Instantiates");
				// The class is looked up by its full name relative to the subject; if it is not
				// found, nothing is selected and the explorer is not shown.
				var classifier = SciHelperAccess.SciHelper.FindClassByFQName(fullName, subject);
				if (classifier != null)
				{
					ModelViewAccess.GetInstance().ModelViewTree.Selection.SetSelection(classifier.getUniqueName().getID());
					var ideService = ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;     
					// The model explorer is shown after setting the selection so the selected
					// class is visible.
					ideService.ShowModelExplorer(true);
				}
			}
		}
	}
}
