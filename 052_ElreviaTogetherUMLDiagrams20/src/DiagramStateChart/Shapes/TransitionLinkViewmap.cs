/*
 * Builds transition links between a source and a destination element as TransitionLinkShape20
 * instances, and exposes one shared, lazily built list of satellite descriptors with a single
 * entry bound to the "@__trigger" property.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;
using System.Collections;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes
{
    /// <summary>
    /// Viewmap for the Transition Links.
    /// </summary>
    public class TransitionLinkViewmap : LinkViewmap
    {
        /// <summary>
        /// Shared by all instances, and stays null until the first descriptor request.
        /// </summary>
        private static ArrayList satelliteViewmaps = null;

        public TransitionLinkViewmap()
            : base() { }

        protected override IDiagramElement createShape(
            Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest)
        {
            TransitionLinkShape20 newSatellite = new TransitionLinkShape20(reference, parent, source, dest);
            return newSatellite;
        }

        public static ICollection getSatelliteViewmapDescriptors()
        {
            // Filled only on the first call, and every later call gets the same list object.
            if (satelliteViewmaps == null)
            {
                satelliteViewmaps = new ArrayList();
                satelliteViewmaps.Add(new LinkSatelliteViewmapDescriptor("@__trigger", 3));
            }
            return satelliteViewmaps;
        }
    }
}
