/*
 * Maps system boundary elements to SystemBoundaryShape and passes child additions and removals to
 * that shape.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.Shapes
{
	public class SystemBoundaryViewmap : MutableNodeViewmap
	{
		public SystemBoundaryViewmap()
		{
		}

		/// <summary>
		/// Children get the "Top" view only inside a boundary shown as "Top"; any other parent view
		/// gives "Nothing".
		/// </summary>
		public override string getChildShapeView(IDiagramElement parent, Reference reference)
        {
			if (parent.ShapeView == "Top")
			{
				return "Top";
			}
			else
			{
				return "Nothing";
			}
        }

		public override bool addChildElement(IDiagramElement parent, IDiagramElement child)
		{	
			// The parent must be a SystemBoundaryShape or the cast throws InvalidCastException;
			// the result comes from the shape.
			return ((SystemBoundaryShape)parent).addDiagramElement(child);
		}

		public override bool removeChildElement(IDiagramElement parent, IDiagramElement child)
		{	
			return ((SystemBoundaryShape)parent).removeDiagramElement(child);
		}

		protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
        {
			return new SystemBoundaryShape(reference, parent);
        }
	}
}
