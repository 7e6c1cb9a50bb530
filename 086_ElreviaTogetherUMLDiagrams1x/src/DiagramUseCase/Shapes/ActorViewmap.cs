/*
 * Maps actor elements to ActorShape as their top shape.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.Shapes
{
    public class ActorViewmap : MutableNodeViewmap
	{
		public ActorViewmap()
		{
		}

		/// <summary>
		/// Returns a new ActorShape on each call, built for the given reference and parent.
		/// </summary>
		protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
        {
			return new ActorShape(reference, parent);
        }
	}
}
