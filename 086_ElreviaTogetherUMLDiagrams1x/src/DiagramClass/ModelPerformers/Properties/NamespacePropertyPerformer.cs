using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties
{
	/// <summary>
	/// "$Namespace": the qualified name of the package the element stands in (its nearest enclosing
	/// design package), read-only. Written from its callers (the class model providers; 086's
	/// common property provider shows it read-only).
	/// </summary>
	public class NamespacePropertyPerformer : PropertyPerformer
	{
		public NamespacePropertyPerformer() : base("$Namespace")
		{
		}

		protected override string GetValue(Element element, string propName)
		{
			IDSElement dsElement = DMPerformerUtil.FindDSElement(element);
			for (IDSElement cur = dsElement == null ? null : dsElement.Parent; cur != null; cur = cur.Parent)
			{
				if (cur is IDSPackage)
					return ((IDSPackage)cur).QualifiedName;
			}
			return null;
		}

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			return false;
		}
	}
}
