/*
 * Decides how children of a State are viewed and passes their addition and removal to StateShape,
 * the top shape this viewmap creates.
 */
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Shapes {
    public class StateViewmap : MutableNodeViewmap {
        public override string getChildShapeView(IDiagramElement parent, Reference reference) {
            // Under a parent viewed as "Top", Deferred Event and Internal Transition children
            // become "Inner" rows and every other metaclass becomes "Top". A parent with any other
            // view gives "Nothing".
            if ("Top" == parent.ShapeView) {
                string result = "Top";
                string uniqueMetaclass = reference.getEntity().getUniqueName().getMetaclass();
                
                switch(uniqueMetaclass) {
                    case "Deferred Event":     return "Inner";
                    case "Internal Transition":     return "Inner";
                }

                return result;
            }
            return "Nothing";
        }

        public override bool addChildElement(IDiagramElement parent, IDiagramElement child) {            
            // The cast throws InvalidCastException unless the parent is a StateShape, as
            // createTopShape produces.
            return ((StateShape)parent).addDiagramElement(child);
        }
        
        public override bool removeChildElement(IDiagramElement parent, IDiagramElement child) {
            return ((StateShape)parent).removeDiagramElement(child);
        }
        
        protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent) {
            return new StateShape(reference, parent);
        }        
    }
}
