/*
 * Builds both fork and join nodes as the state chart SyncBarShape, whatever the view, so forks and
 * joins are drawn as the same bar.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes
{
	using Elrevia.Together.Diagram.Basics.Diagram;
	using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Shapes;

	public class ForkJoinViewmap : BaseViewmap
	{
		public override IDiagramElement createDiagramElement(Reference reference, IDiagramElement parent, string view)
		{
			return new SyncBarShape(reference, parent);
		}
	}
}
