using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties
{
	/// <summary>
	/// An interface reference's "$circleView", kept on the reference's design element: present
	/// (and "true") only while the interface is drawn as a circle, as LollyPopAction, InterfaceShape,
	/// ImplementationLinkShape and InterfaceExternalLabelPropertyPerformer test it by hasProperty;
	/// setting "false" removes it. Written from its callers (the class model provider; 052's
	/// CircleView20PropertyPerformer mirrors it).
	/// </summary>
	public class CircleViewPropertyPerformer : BooleanPropertyPerformer
	{
		public CircleViewPropertyPerformer() : base("$circleView")
		{
		}

		protected override string GetValue(Element element, string propName)
		{
			return base.GetValue(element, propName) == "true" ? "true" : null;
		}

		protected override Property SetValue(Element element, string propName, string propValue, Element template)
		{
			return base.SetValue(element, propName, DMPerformerUtil.IsTrueValue(propValue) ? "true" : null, template);
		}
	}

	/// <summary>
	/// "$circleView" of an interface reference shown inside a namespace or classifier: never
	/// present (only the class view fits there) and not settable. Holds no state. Written from its
	/// callers (the class model provider; 052's OnlyViewAsClassPropertyPerformer mirrors it).
	/// </summary>
	public class NoCircleViewPropertyPerformer : CircleViewPropertyPerformer
	{
		protected override string GetValue(Element element, string propName)
		{
			return null;
		}

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			return false;
		}
	}
}
