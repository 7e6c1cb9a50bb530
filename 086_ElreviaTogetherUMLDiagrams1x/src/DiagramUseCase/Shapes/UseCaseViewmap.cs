/*
 * Maps use case elements to UseCaseShape and passes child additions and removals to that shape.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.Shapes
{
	public class UseCaseViewmap : MutableNodeViewmap
	{
		public UseCaseViewmap()
		{
		}

		protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
        {
			return new UseCaseShape(reference, parent);
        }


		/// <summary>
		/// The parent must be a UseCaseShape; any other type makes the cast throw
		/// InvalidCastException.
		/// </summary>
		public override bool addChildElement (IDiagramElement parent, IDiagramElement child)
		{	
			return ((UseCaseShape)parent).addDiagramElement(child);
		}

		
		/// <summary>
		/// Same cast rule as addChildElement.
		/// </summary>
		public override bool removeChildElement (IDiagramElement parent, IDiagramElement child)
		{	
			return ((UseCaseShape)parent).removeDiagramElement(child);
		}
	}
}
