using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Properties
{
	/// <summary>
	/// An interface 2.0 reference's "$circleView" (the 1.x name, set by the create-interface-as-circle
	/// action): the other side of "view_as_class", present while the interface is drawn as a circle;
	/// setting it sets "view_as_class" to its opposite. Written from its callers (the class 2.0 model
	/// provider, 052's CreateInterfaceAsCircleAction, 086's InterfaceExternalLabelPropertyPerformer).
	/// </summary>
	internal class CircleView20PropertyPerformer : BooleanPropertyPerformer
	{
		public CircleView20PropertyPerformer() : base("$circleView", "view_as_class")
		{
		}

		protected override string GetValue(Element element, string propName)
		{
			return base.GetValue(element, propName) == "true" ? null : "true";
		}

		protected override Property SetValue(Element element, string propName, string propValue, Element template)
		{
			base.SetValue(element, propName, DMPerformerUtil.IsTrueValue(propValue) ? null : "true", template);
			return new Elrevia.Together.OpenAPI3.Model.Utils.Properties.PropertyAdapter(propName, GetValue(element, propName), element);
		}

		/// <summary>"view_as_class" stays the reference's own property (its own performer's).</summary>
		protected override ICollection GetInternalPropertyNames(Element element)
		{
			return EMPTY_STRING_COLLECTION;
		}
	}
}
