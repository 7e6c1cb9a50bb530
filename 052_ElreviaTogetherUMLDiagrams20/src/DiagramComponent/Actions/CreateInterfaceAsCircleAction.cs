/*
 * Creates an INTERFACE_20 node through the base action. If a reference was created, it then sets
 * "$circleView" to "True" on that reference.
 */
using System;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils;

namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.Actions
{

	internal
	class CreateInterfaceAsCircleAction : BaseCreateNodeAction
	{
		public CreateInterfaceAsCircleAction(AbstractAction.ActionInitializer initializer)
			: base(initializer, RegistrationClasses.INTERFACE_20)
		{
		}

		public override bool Apply(IActionContext context)
		{
			bool applyResult = base.Apply(context);

			if (CreatedReference != null)
			{
				// A VetoException on that property is swallowed, so the action still returns the
				// base result and keeps the created node.
				try
				{
					((PropertyMap) CreatedReference).setPropertyValue("$circleView", Boolean.TrueString);
				}
				catch (Elrevia.Together.OpenAPI3.Model.Elements.VetoException)
				{
				}
			}

			return applyResult;
		}
	}
}
