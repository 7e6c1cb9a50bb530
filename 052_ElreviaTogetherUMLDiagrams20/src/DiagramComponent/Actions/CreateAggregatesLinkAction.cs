using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.Utils.ProxyMapping;
using Elrevia.Together.OpenAPI3.Utils.ProxyMapping.Constants;

namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.Actions
{
	/// <summary>
	/// Creates a kernel association and marks it as an aggregation through the context.
	/// </summary>
	internal
	class CreateAggregatesLinkAction : BaseCreateLinkAction
	{
		public CreateAggregatesLinkAction(AbstractAction.ActionInitializer initializer)
			: base(initializer, UmlProxyConstants2.KERNEL_ASSOCIATION)
		{
		}

		/// <summary>
		/// The aggregation property is put into the context before the base check, so the check
		/// sees an aggregation and not a plain association.
		/// </summary>
		public override bool CanApply(IActionContext context)
		{
			AddElementPropertyToContext(context, ContextElementKeys.LINK, UmlProxyConstants2.AGGREGATION);

			return base.CanApply(context);
		}

		public override bool Apply(IActionContext context)
		{
			AddElementPropertyToContext(context, ContextElementKeys.LINK, UmlProxyConstants2.AGGREGATION);

			return base.Apply(context);
		}
	}
}
