/*
 * Narrows the inherited attribute-creation action so that it is not offered when the subject is a
 * reference whose collection has the CompositeStructureDiagram20 metaclass; every other subject
 * follows the base rule alone.
 */
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.Actions;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils;


namespace Elrevia.Together.UMLDiagrams20.DiagramClass.Actions
{
	internal class CreateAttribute20Action : CreateAttributeAction
	{
		public CreateAttribute20Action (AbstractAction.ActionInitializer initializer, string regClass) : base (initializer, regClass)
		{
		}

		public override bool IsApplicable(IActionContext objContext)
		{
			bool ret = false;
            if (base.IsApplicable(objContext))
            {
                if (objContext.Subject is Reference)
                {
                    // The metaclass is read from the reference collection's unique name, so a
                    // reference held in a CompositeStructureDiagram20 collection makes the action
                    // inapplicable.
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
