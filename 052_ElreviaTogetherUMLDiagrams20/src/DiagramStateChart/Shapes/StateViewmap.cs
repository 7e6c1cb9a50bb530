using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes
{
    /// <summary>
    /// Viewmap for State elements.
    /// </summary>
    public class StateViewmap : MutableNodeViewmap
    {
        public StateViewmap()
            : base() { }

        /// <summary>
        /// Gets the type of the viewmap.
        /// </summary>
        /// <param name="parent">the parent of the element with view map defined for</param>
        /// <param name="reference">the child entity in relationship with the parent</param>
        /// <returns>The child's view map type</returns>
        public override string getChildShapeView(IDiagramElement parent, Reference reference)
        {
            // Inside a top view, internal transitions become inner list entries and every other
            // child is a top shape. Outside a top view, nothing is shown.
            if ("Top" == parent.ShapeView)
            {
                string result = "Top";
                // Assumes the reference's entity is an Element. Any other entity makes the cast
                // throw.
                string metaclass = ((Element)reference.getEntity()).getUniqueName().getMetaclass();
                if ("InternalTransition20" == metaclass)
                    result = "Inner";

                return result;
            }
            return "Nothing";
        }

        /// <summary>
        /// Creates a top Diagram Element based on the parameters provided 
        /// </summary>
        /// <param name="reference">the Reference to the Element represented by the new shape</param>
        /// <param name="parent">the parent Diagram Element</param>
        /// <returns> a Diagram Element that is the child of the given parent</returns>
        protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
        {
            return new StateShape20(reference, parent);
        }

        /// <summary>
        /// The Viewmap's implementation for adding a child to this parent.  
        /// </summary>
        /// <returns>true if the child element was added successfully</returns>
        public override bool addChildElement(IDiagramElement parent, IDiagramElement child)
        {
            // The cast assumes the parent is a StateShape20.
            return ((StateShape20)parent).addDiagramElement(child);
        }

        /// <summary>
        /// The Viewmap's implementation for removing a child Diagram Element from the given parent.
        /// </summary>
        public override bool removeChildElement(IDiagramElement parent, IDiagramElement child)
        {
            return ((StateShape20)parent).removeDiagramElement(child);
        }
    }
}
