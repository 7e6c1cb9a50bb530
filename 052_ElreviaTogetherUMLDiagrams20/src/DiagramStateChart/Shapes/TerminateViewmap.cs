/*
 * Maps Terminate pseudostates to diagram nodes; only shape creation differs from the base viewmap.
 */
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes
{
    /// <summary>
    /// Viewmap implementation for Terminate pseudostates
    /// </summary>
    public class TerminateViewmap : MutableNodeViewmap
    {
        public TerminateViewmap()
            : base() { }

        protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
        {
            // Each call builds a new fixed 50 by 30 shape drawn as a filled cross.
            return new TerminateShape20(reference, parent);
        }

    }
}
