/*
 * Diagram shape that SupportsLinkViewmap creates for supports links, with all drawing and behavior
 * inherited from DiagramLinkShape.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.Shapes
{
    using Elrevia.Together.Diagram.Basics.Diagram;
    using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    
    public class SupportsLinkShape : DiagramLinkShape
    {
        public SupportsLinkShape(Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest)
            : base(reference, parent, source, dest)
        {
        }
    }
}
