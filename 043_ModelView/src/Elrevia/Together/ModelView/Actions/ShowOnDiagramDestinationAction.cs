using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.ModelView.Actions
{
    /// <summary>Class to show on diagram link's destination.</summary>
    internal class ShowOnDiagramDestinationAction : AbstractAction
    {
        /// <summary>Constructor.</summary>
        /// <param name="initializer">Given ActionInitializer.</param>
        public ShowOnDiagramDestinationAction(AbstractAction.ActionInitializer initializer) : base(initializer)
        {}

        /// <summary>Determines if Action can be applied for passed IActionContext.</summary>
        /// <param name="context">Passed IActionContext.</param>
        /// <returns>True if uderlying model of context.Subject is Link.</returns>
        public override bool IsApplicable(IActionContext context)
        {
            // Only links are offered, even when the destination is missing; CanApply then disables
            // them.
            Link link = ModelSearchHelper.GetEntity(context.Subject) as Link;
            return link != null;
        }

        /// <summary>Determines if Action can be applied for passed IActionContext.</summary>
        /// <param name="context">Passed IActionContext.</param>
        /// <returns>True if uderlying model of context.Subject is Link and it's Destination can be resolved.</returns>
        public override bool CanApply(IActionContext context)
        {
            Link link = ModelSearchHelper.GetEntity(context.Subject) as Link;
            // A link with no resolvable destination stays visible but disabled.
            return link != null && link.Destination!=null;
        }

        /// <summary>Applies main Action logic (does nothing).</summary>
        /// <param name="context">Passed IActionContext.</param>
        /// <returns>True.</returns>
        public override bool Apply(IActionContext context)
        {
            return true;
        }

        /// <summary>Post-Applies Action for passed IActionContext.</summary>
        /// <param name="context">Passed IActionContext.</param>
        public override void PostApply(IActionContext context)
        {
            // Checked again here because the model may have changed since CanApply.
            Link link = ModelSearchHelper.GetEntity(context.Subject) as Link;
            if (link != null && link.Destination != null)
            {
                DiagramManagerAccess.Manager.showElementOnDiagram(link.Destination);
            }
        }
    }
}
