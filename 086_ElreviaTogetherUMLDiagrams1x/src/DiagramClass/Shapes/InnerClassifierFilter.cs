using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Util;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes
{
	/// <summary>
	/// Hides the classifiers nested in another element, such as an enclosing class (written from
	/// the diagram provider, which gives it the ShowMembers option).
	/// </summary>
	public class InnerClassifierFilter : BaseFilter
	{
		public InnerClassifierFilter(string category) : base(category)
		{
		}

		public override bool isToHide(IDiagramElement diagramElement)
		{
			return isInner(diagramElement);
		}

		public static bool isInner(IDiagramElement diagramElement)
		{
			return diagramElement.ElementEntity.getParent() != null && !TopClassifierFilter.isTopLevel(diagramElement);
		}
	}
}
