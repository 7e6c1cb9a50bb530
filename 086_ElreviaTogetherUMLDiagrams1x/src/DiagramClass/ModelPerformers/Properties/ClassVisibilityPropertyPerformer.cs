using System;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties
{
	/// <summary>
	/// "@visibility" of a design classifier or member, kept on its design element: one of the
	/// values the visibility editors offer (public, protected, package, private), "public" while
	/// unset. A member of an interface stays public (the visibility property shows it read-only).
	/// Written from its callers (the class model provider, ClassVisibilityPropertyFactory,
	/// ClassVisibilityEditor).
	/// </summary>
	public class ClassVisibilityPropertyPerformer : PropertyPerformer
	{
		private static readonly string[] visibilities = { "public", "protected", "package", "private" };

		public ClassVisibilityPropertyPerformer() : base("@visibility")
		{
		}

		protected override string GetValue(Element element, string propName)
		{
			string value = IsInterfaceMember(element) ? null : base.GetValue(element, propName);
			return value == null || value.Length == 0 ? "public" : value;
		}

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			return Array.IndexOf(visibilities, propValue) >= 0 && !IsInterfaceMember(element)
				&& base.CanSetValue(element, propName, propValue, template);
		}

		private static bool IsInterfaceMember(Element element)
		{
			Entity parent = element is Entity ? ((Entity)element).getParent() : null;
			return parent != null && MetaInfoUtils.GetMetaType(parent) == "mt:design:Interface";
		}
	}
}
