/*
 * Builds object nodes with ObjectNodeShape20 as their top shape, and passes child adds and removes
 * to that shape's own methods.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes
{
	using Elrevia.Together.Diagram.Basics.Diagram;
	using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
	using Elrevia.Together.OpenAPI3.Model.Elements;

	public class ObjectNodeViewmap : MutableNodeViewmap
	{
		protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
		{
			return new ObjectNodeShape20(reference, parent);
		}

		public override bool addChildElement(IDiagramElement parent, IDiagramElement child)
		{
			// The cast expects a parent built by this viewmap; a parent of any other type throws
			// InvalidCastException.
			return ((ObjectNodeShape20)parent).addDiagramElement(child);
		}

		public override bool removeChildElement(IDiagramElement parent, IDiagramElement child)
		{
			// Same cast as for adding; the result comes from the shape's own removal.
			return ((ObjectNodeShape20)parent).removeDiagramElement(child);
		}
	}
}
