using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties
{
	/// <summary>
	/// A parameter's "@direction": one of the values the parameter direction editor offers
	/// ("undefined", "in", "inout", "out"); unset or any other stored value reads as "undefined",
	/// the default the parameters editor gives a new parameter. Written from its callers (the class
	/// model provider, ParametersEditor, ParameterDirectionEditor); 052's activity
	/// ParameterDirectionPropertyPerformer is the 2.0 one.
	/// </summary>
	public class ParameterDirectionPropertyPerformer : PropertyPerformer
	{
		public ParameterDirectionPropertyPerformer() : base("@direction")
		{
		}

		protected override string GetValue(Element element, string propName)
		{
			string value = base.GetValue(element, propName);
			return IsDirection(value) ? value : "undefined";
		}

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			return (IsDirection(propValue) || propValue == "undefined") && base.CanSetValue(element, propName, propValue, template);
		}

		private static bool IsDirection(string value)
		{
			return value == "in" || value == "inout" || value == "out";
		}
	}
}
