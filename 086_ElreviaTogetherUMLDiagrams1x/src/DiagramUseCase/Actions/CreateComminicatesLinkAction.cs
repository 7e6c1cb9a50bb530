/*
 * Creates a use-case link of the "rc:design:AssociationLink" kind and adds "@stereotype" =
 * "communicate" to the action context.
 */
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Actions;

namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.Actions
{
	internal class CreateComminicatesLinkAction : BaseCreateLinkAction
	{
		public CreateComminicatesLinkAction( AbstractAction.ActionInitializer initializer ) : base( initializer, "rc:design:AssociationLink" )
		{
		}

		public override bool Apply(IActionContext context)
		{
			// Runs before base.Apply, so the stereotype is already in the context when the base
			// action creates the link.
			AddElementPropertyToContext( context, "@stereotype", "communicate" );
			return base.Apply( context );
		}
    }
}
