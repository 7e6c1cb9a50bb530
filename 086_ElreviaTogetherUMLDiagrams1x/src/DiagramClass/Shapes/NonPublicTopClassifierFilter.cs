using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Util;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes
{
	/// <summary>
	/// Hides the top-level classifiers that are not public (written from the diagram provider,
	/// which gives it the ShowNonPublicClasses option).
	/// </summary>
	public class NonPublicTopClassifierFilter : BaseFilter
	{
		public NonPublicTopClassifierFilter(string category) : base(category)
		{
		}

		public override bool isToHide(IDiagramElement diagramElement)
		{
			return TopClassifierFilter.isTopLevel(diagramElement) && NonPublicFilter.isNonPublic(diagramElement);
		}
	}
}
