/*
 * Adapts the dynamic show-on-diagram action for the model view; the base is built with a true
 * flag. For the single-action case it supplies its own caption, priority 5 and group
 * "$source_navigation". That group name matches the one the provider passes when creating its
 * show-on-diagram group. In all other cases the base class values are used unchanged.
 */
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.ModelView.Actions
{
    /// <summary>
    /// Class to show elements on diagram.
    /// </summary>
    internal class ShowOnDiagramAction : ShowOnDiagramDynamicAction
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="initializer">Passed AbstractAction.ActionInitializer.</param>
        public ShowOnDiagramAction(AbstractAction.ActionInitializer initializer) :
            base(initializer, true)
        {}
        
        protected override string getDynamicActionCaption(Reference reference, IActionContext context, bool isSingleAction)
        {
            if (isSingleAction)
            {
                // The single-action caption reuses the resource key the provider uses for its
                // show-on-diagram group caption.
                return ResourcesAccess.ResManager.CoreResourceProvider().GetString("mv_menu_text_show_element_on_diagram");
            }
            else return base.getDynamicActionCaption(reference, context, isSingleAction);
        }

        protected override int getDynamicActionPriority(IActionContext context, bool isSingleAction)
        {
            if (isSingleAction)
            {
                // Priority 5 applies only to the single-action case.
                return 5;
            }
            else return base.getDynamicActionPriority(context, isSingleAction);
        }

        protected override string getDynamicActionsGroup(IActionContext context, bool isSingleAction)
        {
            if(isSingleAction)
            {
                // This is the same name passed as the last argument of the group created in
                // ModelViewActionsExtensionProvider.
                return "$source_navigation";
            }
            else
            return base.getDynamicActionsGroup(context, isSingleAction);
        }
    }
}
