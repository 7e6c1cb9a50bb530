using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes
{
	/// <summary>
	/// Hides the classifiers that stand directly in a package or the project (written from the
	/// diagram provider, which gives it the ShowClasses and ShowInterfaces options).
	/// </summary>
	public class TopClassifierFilter : BaseFilter
	{
		public TopClassifierFilter(string category) : base(category)
		{
		}

		public override bool isToHide(IDiagramElement diagramElement)
		{
			return isTopLevel(diagramElement);
		}

		/// <summary>
		/// True when the element's parent is a package or the project; an element with no parent
		/// is neither top-level nor nested.
		/// </summary>
		public static bool isTopLevel(IDiagramElement diagramElement)
		{
			Entity parent = diagramElement.ElementEntity.getParent();
			if (parent == null)
				return false;
			string metaclass = parent.getUniqueName().getMetaclass();
			return "Package".Equals(metaclass) || "Project".Equals(metaclass);
		}
	}
}
