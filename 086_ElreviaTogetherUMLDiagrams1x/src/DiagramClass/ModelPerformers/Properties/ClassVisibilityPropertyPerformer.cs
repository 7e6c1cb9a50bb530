using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties
{
	/// <summary>
	/// "@visibility" of a design classifier or member, kept on its design element as the common
	/// visibility performer keeps it; a member of an interface is public and its visibility is not
	/// set (the class visibility property shows it read-only there). Written from its callers (the
	/// class model provider, ClassVisibilityPropertyFactory).
	/// </summary>
	public class ClassVisibilityPropertyPerformer : VisibilityPropertyPerformer
	{
		protected override string GetValue(Element element, string propName)
		{
			return IsInterfaceMember(element) ? "public" : base.GetValue(element, propName);
		}

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			return !IsInterfaceMember(element) && base.CanSetValue(element, propName, propValue, template);
		}

		private static bool IsInterfaceMember(Element element)
		{
			Entity parent = element is Entity ? ((Entity)element).getParent() : null;
			return parent != null && MetaInfoUtils.GetMetaType(parent) == "mt:design:Interface";
		}
	}
}
