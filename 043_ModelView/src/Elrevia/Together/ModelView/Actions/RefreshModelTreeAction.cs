using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.ModelView;

namespace Elrevia.Together.ModelView.Actions
{
    /// <summary>Class to Refresh ModelTree.</summary>
    internal class RefreshModelTreeAction : AbstractAction
    {
        /// <summary>Constructor.</summary>
        /// <param name="initializer">Passed ActionInitializer.</param>
        public RefreshModelTreeAction(AbstractAction.ActionInitializer initializer)
            : base(initializer)
        { }

        /// <summary>Determines if Action can be applied for passed IActionContext.</summary>
        /// <param name="context">Passed IActionContext.</param>
        /// <returns>True if Action can be applied for passed IActionContext.</returns>
        public override bool IsApplicable(IActionContext context)
        {
            // Applies regardless of context, because it is used on the toolbar.
            return true;
        }

        /// <summary>Applies Action for passed IActionContext.</summary>
        /// <param name="context">Passed IActionContext.</param>
        /// <returns>True if Action applied for passed IActionContext.</returns>
        public override bool Apply(IActionContext context)
        {
            return true;
        }

        /// <summary>Post-Applies Action for passed IActionContext.</summary>
        /// <param name="context">Passed IActionContext.</param>
        public override void PostApply(IActionContext context)
        {
            // The model view may not exist, so a null instance is skipped.
            IModelView view = ModelViewAccess.GetInstance();
            if (view != null)
            {
                view.ModelViewTree.Rebuild();
            }
        }
    }
}
