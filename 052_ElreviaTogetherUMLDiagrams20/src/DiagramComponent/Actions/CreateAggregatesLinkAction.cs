/*
 * Creates an ASSOCIATION20 link through the base link action, first writing "@link" =
 * "aggregation" into the context. CanApply and Apply both add this property before delegating to
 * the base.
 */
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils;

namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.Actions
{
	internal
	class CreateAggregatesLinkAction : BaseCreateLinkAction
	{
		public CreateAggregatesLinkAction(AbstractAction.ActionInitializer initializer)
			: base(initializer, RegistrationClasses.ASSOCIATION20)
		{
		}

		public override bool CanApply(IActionContext context)
		{
			AddElementPropertyToContext(context, "@link", "aggregation");

			return base.CanApply(context);
		}

		public override bool Apply(IActionContext context)
		{
			// The property is set again here, so Apply still passes it on when the context never
			// went through CanApply.
			AddElementPropertyToContext(context, "@link", "aggregation");

			return base.Apply(context);
		}
	}
}
