using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Properties
{
	/// <summary>
	/// An interface reference's "view_as_class": kept on the reference's design element and present
	/// only while "true" (the provided and required interface viewmaps draw a lollipop while the
	/// reference has no such property); "false" removes it. Written from its callers (the class 2.0
	/// model provider, ViewAsClassPropertyFactory's boolean editor).
	/// </summary>
	internal class ViewAsClassPropertyPerformer : BooleanPropertyPerformer
	{
		public ViewAsClassPropertyPerformer() : base("view_as_class")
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
}
