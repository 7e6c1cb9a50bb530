using System;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.UMLDiagrams1x.Common.Actions;

namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.Actions
{

	/// <summary>
	/// Creates "Component20" nodes in UML 2.0 notation, always marked as indirectly instantiated.
	/// </summary>
	internal
	class CreateComponentAction : CreateUmlNodeAction
	{
		public CreateComponentAction(AbstractAction.ActionInitializer initializer)
			: base(initializer, "Component20", "uml20")
		{
		}

		/// <summary>
		/// Returns the result of the base Apply, so callers see a failed creation.
		/// </summary>
		public override bool Apply(IActionContext context)
		{
			AddElementPropertyToContext(context, "@isIndirectlyInstantiated", Boolean.TrueString);

			return base.Apply(context);
		}
	}
}
