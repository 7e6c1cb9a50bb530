/*
 * Maps flow final nodes to ExitShape20 from the state chart shapes, whatever view is requested, so
 * each flow final is drawn with that shape.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes
{
	using Elrevia.Together.Diagram.Basics.Diagram;
	using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes;

	public class FlowFinalViewmap : BaseViewmap
	{
		public override IDiagramElement createDiagramElement(Reference reference, IDiagramElement parent, string view)
		{
			return new ExitShape20(reference, parent);
		}
	}
}
