/*
 * Makes the mutable node viewmap build data store nodes with DataStoreShape20 as their top shape.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes
{
	using Elrevia.Together.Diagram.Basics.Diagram;
	using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
	using Elrevia.Together.OpenAPI3.Model.Elements;

	public class DataStoreViewmap : MutableNodeViewmap
	{
		protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
		{
			return new DataStoreShape20(reference, parent);
		}
	}
}
