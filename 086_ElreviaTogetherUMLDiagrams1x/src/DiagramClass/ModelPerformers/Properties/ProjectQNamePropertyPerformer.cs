using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties
{
	/// <summary>
	/// A project's "$qualified_name": its root design package's qualified name (empty, so the
	/// qualified names below it start with no prefix), read-only. Written from its callers (the
	/// class model providers).
	/// </summary>
	public class ProjectQNamePropertyPerformer : PropertyPerformer
	{
		public ProjectQNamePropertyPerformer() : base("$qualified_name")
		{
		}

		protected override string GetValue(Element element, string propName)
		{
			IDSPackage package = DMPerformerUtil.FindDSElement(element) as IDSPackage;
			return package == null ? string.Empty : package.QualifiedName;
		}

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			return false;
		}
	}
}
