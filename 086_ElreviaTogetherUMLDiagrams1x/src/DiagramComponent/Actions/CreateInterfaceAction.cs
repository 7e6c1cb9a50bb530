/*
 * Passes element type "Component" to ComponentCreateAction and, only in Apply, first adds an
 * "interface" stereotype property to the context, so inherited CanApply checks run without it.
 */
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;

namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.Actions
{
    class CreateInterfaceAction : ComponentCreateAction
    {
        public CreateInterfaceAction(AbstractAction.ActionInitializer objInitializer) : base(objInitializer, "Component")
        {
        }

        public override bool Apply(IActionContext context)
        {
            AddElementPropertyToContext(context, "@stereotype", "interface");
            return base.Apply(context);
        }
    }
}
