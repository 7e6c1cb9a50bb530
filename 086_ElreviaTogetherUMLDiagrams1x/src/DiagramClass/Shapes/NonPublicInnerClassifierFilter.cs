using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Util;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes
{
	/// <summary>
	/// Hides the nested classifiers that are not public (written from the diagram provider, which
	/// gives it the ShowNonPublicMembers option).
	/// </summary>
	public class NonPublicInnerClassifierFilter : BaseFilter
	{
		public NonPublicInnerClassifierFilter(string category) : base(category)
		{
		}

		public override bool isToHide(IDiagramElement diagramElement)
		{
			return InnerClassifierFilter.isInner(diagramElement) && NonPublicFilter.isNonPublic(diagramElement);
		}
	}
}
