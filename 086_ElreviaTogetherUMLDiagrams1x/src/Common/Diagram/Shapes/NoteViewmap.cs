/*
 * Creates a NoteShape as the top shape for each note element on a diagram, passing the element's
 * reference and parent through unchanged.
 */
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes
{
    public class NoteViewmap : MutableNodeViewmap
    {
        public NoteViewmap()
        {
        }

        protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
        {
            return new NoteShape(reference, parent);
        }
    }
}
