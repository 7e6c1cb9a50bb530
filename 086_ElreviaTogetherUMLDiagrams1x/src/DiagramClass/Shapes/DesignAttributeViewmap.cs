/*
 * Builds an AttributeShape for each attribute element placed inside a design class node, passing
 * the element's reference and parent shape straight through.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes
{
    public class DesignAttributeViewmap : InnerNodeViewmap
    {
        public DesignAttributeViewmap()
        {
        }

        protected override IDiagramElement createInnerDiagramElement( Reference reference, IDiagramElement parent )
        {
            return new AttributeShape( reference, parent );
        }
    }
}
