/*
 * Maps component references to ComponentShape on the diagram. A component's children get the "Top"
 * view only when the component itself is shown as "Top", and "Nothing" otherwise. Child elements
 * are added to or removed from the component shape.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.Shapes
{
    using Elrevia.Together.Diagram.Basics.Diagram;
    using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
    using Elrevia.Together.OpenAPI3.Model.Elements;

    public class ComponentViewmap : MutableNodeViewmap
    {
        public ComponentViewmap()
        {
        }

        public override string getChildShapeView(IDiagramElement parent, Reference reference)
        {
            string childShapeView = "Nothing";
            if ("Top" == parent.ShapeView)
            {
                childShapeView = "Top";
            }
            return childShapeView;
        }

        protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
        {
            IDiagramElement ret = new ComponentShape(reference, parent);
            return ret;
        }

        public override bool addChildElement(IDiagramElement parent, IDiagramElement child)
        {
            // The cast requires a parent created by createTopShape; any other parent type throws
            // InvalidCastException.
            return ((ComponentShape)parent).addDiagramElement(child);
        }

        public override bool removeChildElement(IDiagramElement parent, IDiagramElement child)
        {
            return ((ComponentShape)parent).removeDiagramElement(child);
        }
    }
}
