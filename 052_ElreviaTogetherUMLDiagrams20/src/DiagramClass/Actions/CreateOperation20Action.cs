/*
 * Node-creation action for operations that applies the same check as the attribute action: when
 * the subject is a reference, its collection must not carry the CompositeStructureDiagram20
 * metaclass.
 */
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.Diagram.Basics;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.Actions
{
	internal class CreateOperation20Action : BaseCreateNodeAction
	{
		public CreateOperation20Action(AbstractAction.ActionInitializer initializer, string regClass)
			: base(initializer, regClass)
		{
		}

		public override bool IsApplicable(IActionContext objContext)
		{
			bool ret = false;
			if (base.IsApplicable(objContext))
			{
                // Subjects that are not references are accepted whenever the base action accepts
                // them, and the metaclass test runs only after the base check has passed.
                if (objContext.Subject is Reference)
                {
                    ret = ("CompositeStructureDiagram20" != ((Reference)objContext.Subject).getReferenceCollection().getUniqueName().getMetaclass());
                }
                else
                {
                    ret = true;
                }
			}
			return ret;
		}
	}
}
