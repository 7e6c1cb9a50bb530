/*
 * Creates fork and join nodes through the partition-aware child-node action. It first adds an
 * "@vertical" element property to the context, so the property goes with the create request into
 * base Apply.
 */
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Utils;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Actions
{
	internal class ForkJoinCreateAction : CreateActivityChildNodeAction
	{
		public ForkJoinCreateAction(AbstractAction.ActionInitializer initializer, string metaclassToCreate)
			: base(initializer, metaclassToCreate)
		{
		}

		public override bool Apply(IActionContext context)
		{
			AddElementPropertyToContext(context, "@vertical", "");

			return base.Apply(context);
		}
	}
}
