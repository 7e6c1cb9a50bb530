using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Properties
{
	/// <summary>
	/// The name label of an interface 2.0 reference: the 1.x interface label, shown while the
	/// interface is drawn as a circle, that is while its reference has no "view_as_class". Written
	/// from its callers (the class 2.0 model provider).
	/// </summary>
	internal class Interface20ExternalLabelPropertyPerformer : InterfaceExternalLabelPropertyPerformer
	{
		protected override bool hasExternalLabel(Element element)
		{
			Reference reference = element as Reference;
			if (reference != null && element.getPropertyValue("referenced_property") != null)
				reference = reference.getParentReference();
			return reference != null && !reference.hasProperty("view_as_class");
		}
	}
}
