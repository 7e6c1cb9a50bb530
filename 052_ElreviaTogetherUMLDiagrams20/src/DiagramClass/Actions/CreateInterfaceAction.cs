/*
 * Declares the interface-creation action by passing the registration class rc:design:Interface20,
 * the uml20 profile and a true flag to the generic node-creation action.
 */
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.UMLDiagrams1x.Common.Actions;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.Actions
{
	internal class CreateInterfaceAction : CreateUmlNodeAction
	{
		public CreateInterfaceAction(AbstractAction.ActionInitializer initializer) 
			: base (initializer, "rc:design:Interface20", "uml20", true)
		{
		}
	}
}
