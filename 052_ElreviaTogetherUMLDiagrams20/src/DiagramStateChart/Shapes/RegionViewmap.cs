using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes
{
    /// <summary>
    /// Viewmap for Region elements.
    /// </summary>
    public class RegionViewmap : MutableNodeViewmap
    {
        public RegionViewmap()
            : base() { }
        
        /// <summary>
        /// Gets the type of the viewmap.
        /// </summary>
        /// <param name="parent">the parent of the element with view map defined for</param>
        /// <param name="reference">the child entity in relationship with the parent</param>
        /// <returns>The child's view map type</returns>
        public override string getChildShapeView(IDiagramElement parent, Reference reference)
        {
            // Regions are only shown as top shapes when their parent is one too. Under any other
            // parent view they are given "Nothing".
            if ("Top" == parent.ShapeView)
            {
                return "Top";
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
            return new RegionShape20(reference, parent);
        }

        /// <summary>
        /// The Viewmap's implementation for adding a child to this parent.  
        /// </summary>
        public override bool addChildElement(IDiagramElement parent, IDiagramElement child)
        {
            // The cast assumes the parent is always a RegionShape20. Any other parent type throws
            // InvalidCastException.
            return ((RegionShape20)parent).addDiagramElement(child);
        }

        /// <summary>
        /// The Viewmap's implementation for removing a child Diagram Element from the given parent.
        /// </summary>
        public override bool removeChildElement(IDiagramElement parent, IDiagramElement child)
        {
            return ((RegionShape20)parent).removeDiagramElement(child);
        }
    }
}
