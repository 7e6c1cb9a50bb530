/*
 * Inserts an attribute member with Integer as its default type name, placing $typeName in the
 * context before the base member-creation action runs.
 */
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Actions;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Actions
{
	public class InsertAttributeAction : BaseCreateMemberAction
	{
		public InsertAttributeAction (AbstractAction.ActionInitializer initializer, string regClass) : base (initializer, regClass)
		{
		}

		public override bool Apply (IActionContext context)
		{
			AddElementPropertyToContext (context, "$typeName", "Integer");
			return base.Apply (context);
		}
	}
}
