/*
 * Creates an event element with a caller-given metaclass and hides the action for "delphi"
 * parents.
 */
namespace Elrevia.Together.DiagramClass.Actions
{
	using Elrevia.Together.OpenAPI3.Actions;
	using Elrevia.Together.OpenAPI3.Actions.Utils;
	using Elrevia.Together.OpenAPI3.Model.Elements;

	public class AddEventAction : BaseCreateCodeElementAction
	{
		public AddEventAction(AbstractAction.ActionInitializer initializer, string sMetaclass )
			: base(initializer, sMetaclass)
		{
		}
		
		public override bool CanApply(IActionContext context)
		{
			if (!base.CanApply(context))
			{
				return false;
			}
			Entity owner = GetRealParent(context);
		
			// The parent comes from the base GetRealParent, so a selected diagram is checked
			// through its owning element.
			return owner.getPropertyValue("$language") != "delphi";
		}
	}
}
