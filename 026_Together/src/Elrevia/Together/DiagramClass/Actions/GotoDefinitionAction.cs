/*
 * Opens the definition of the selected member in the IDE. It looks up the member's SciMember and
 * passes its Definition to the IIdeService. Library elements are refused.
 */
using Elrevia.SCI;
using Elrevia.Together.InternalAPI;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.OpenAPI3.ServiceProvider;

namespace Elrevia.Together.DiagramClass.Actions
{
	/// <summary>
	/// Opens the source definition of the selected member.
	/// </summary>
	internal class GotoDefinitionAction: BaseDiagramAction
	{
		public GotoDefinitionAction(AbstractAction.ActionInitializer initializer)
			: base(initializer)
		{
		}

		#region IAction implementation
		public override bool CanApply(IActionContext context) 
		{ 
			// Applicable for any subject that LibraryUtils does not report as a library element.
			return !LibraryUtils.IsLibraryElement(context.Subject);
		}
		
		/// <summary>
		/// Each step stops silently, so nothing opens when no entity is found for the subject, when
		/// the SCI element is not a SciMember, or when it has no Definition.
		/// </summary>
		public override void PostApply(IActionContext context)
		{
			var member = ModelSearchHelper.GetEntity(context.Subject);
			if(member != null)
			{
				// The service is fetched before it is known whether a definition exists; it is
				// only used once one is found.
				var ideService = ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;
			    
			    var relatedSCI = SciHelperAccess.SciHelper.FindSciElement(member) as SciMember;

			    if (relatedSCI != null)
			    {
			        var element = relatedSCI.Definition;
			        if (element != null)
			        {
			            ideService.OpenSourceFile(element);
			        }
			    }
			}
		}
		#endregion
	}
}
