using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties
{
	/// <summary>
	/// A parameter's "$shortType": its "$typeName" without the namespace part, read-only. Written
	/// from its callers (the class model providers, the inplace resources naming "$shortType").
	/// </summary>
	public class ParameterShortTypePropertyPerformer : PropertyPerformer
	{
		public ParameterShortTypePropertyPerformer() : base("$shortType")
		{
		}

		protected override string GetValue(Element element, string propName)
		{
			string typeName = base.GetValue(element, "$typeName");
			return typeName == null ? null : typeName.Substring(typeName.LastIndexOf('.') + 1);
		}

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			return false;
		}
	}
}
