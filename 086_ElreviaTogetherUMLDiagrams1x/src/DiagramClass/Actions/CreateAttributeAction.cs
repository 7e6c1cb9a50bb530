/*
 * Creates an attribute node with Integer as its default type name: $typeName is added to the
 * action context before the base creation runs, which is why it comes first.
 */
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.Actions;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Actions
{
	public class CreateAttributeAction : CreateUmlNodeAction
	{
		public CreateAttributeAction (AbstractAction.ActionInitializer initializer, string regClass) : base (initializer, regClass)
		{
		}

		public override bool Apply (IActionContext context)
		{
			AddElementPropertyToContext(context, "$typeName", "Integer");
			return base.Apply (context);
		}
	}
}
