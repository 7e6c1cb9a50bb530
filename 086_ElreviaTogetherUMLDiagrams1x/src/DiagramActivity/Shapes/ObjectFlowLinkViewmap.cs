/*
 * Draws object-flow links as lines ending in a pointer arrow, with a custom border style. The
 * viewmap creates the link shape between source and destination, and its static method supplies
 * the descriptors for the satellites placed along the link.
 */
using System.Collections.Generic;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.Shapes
{
    public class ObjectFlowLinkViewmap : LinkViewmap
    {
        protected override IDiagramElement createShape(Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest)
        {            
            return new ObjectFlowLinkShape(reference, parent, source, dest); ;
        }
        
        /// <summary>
        /// Built on the first call to getSatelliteViewmapDescriptors; later calls return the same
        /// list.
        /// </summary>
        private static System.Collections.ArrayList m_satelliteViewmapDescriptors = null;
        public static System.Collections.ICollection getSatelliteViewmapDescriptors()
        {
            if (m_satelliteViewmapDescriptors == null)
            {
                m_satelliteViewmapDescriptors = new System.Collections.ArrayList();
                // The label satellite has no property provider and sits northwest; the stereotype
                // satellite uses the shared stereotype provider and sits north.
                m_satelliteViewmapDescriptors.Add(new LinkViewmap.LinkSatelliteViewmapDescriptor("@label", null, ContainmentLocation.NORTHWEST));
                m_satelliteViewmapDescriptors.Add(new LinkViewmap.LinkSatelliteViewmapDescriptor("@stereotype", DiagramLinkShape.StereotypeSatellitePropertyProvider.Instance, ContainmentLocation.NORTH));
            }
            return m_satelliteViewmapDescriptors;
        }            
    }
    
    public class ObjectFlowLinkShape : DiagramLinkShape
    {
        public ObjectFlowLinkShape(Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest)
        : base(reference, parent, source, dest)
        {
            // The end decoration is set during construction, so every object-flow link points
            // toward its destination element.
            this.setEndDecoration("pointer_arrow");            
        }
        
        protected override DrawingSurface.ShapeStyle createStyle()
        {
            return DrawingSurface.Shapes.StyleFactory.Instance.createCustomBorderStyle();    
        }                
    }
}
