/*
 * Attributes always get the rc:design:Attribute20 registration class; neither override looks at
 * the element, its project, the metaclass, the template or the parent.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.BasicPerformers;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers
{
	internal class AttributeRegPropertyPerformer : RegistrationClassPropertyPerformer
	{
		protected override string GetRegistrationClassForElement(Element element)
		{
			return "rc:design:Attribute20";
		}

		protected override string GetRegistrationClassForMetaclass(string metaClass, Element template, Elrevia.Together.OpenAPI3.Model.Elements.Entity parent)
		{
			return "rc:design:Attribute20";
		}
	}

}
