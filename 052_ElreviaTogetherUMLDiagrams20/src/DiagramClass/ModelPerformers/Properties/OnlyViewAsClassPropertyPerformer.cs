using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Properties
{
	/// <summary>
	/// "view_as_class" of an interface reference shown inside a classifier or namespace: always
	/// "true" (only the class view fits there) and not settable. Holds no state, so one instance
	/// serves both registrations. Written from its callers (the class 2.0 model provider).
	/// </summary>
	internal class OnlyViewAsClassPropertyPerformer : ViewAsClassPropertyPerformer
	{
		protected override string GetValue(Element element, string propName)
		{
			return "true";
		}

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			return false;
		}
	}
}
