/*
 * Creates SupportsLinkShape for supports links and publishes one satellite descriptor, a label
 * bound to "@label", shared across all instances.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.Shapes
{
    using Elrevia.Together.Diagram.Basics.Diagram;
    using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    using System.Collections;

    public class SupportsLinkViewmap : LinkViewmap
    {
        /// <summary>
        /// Built on first request and then reused, so the same list instance is returned every
        /// time.
        /// </summary>
        private static ArrayList satelliteDescriptors = null;

        #region constructors
        public SupportsLinkViewmap()
            : base()
        {
        }
        #endregion
        #region internal methods
        protected override IDiagramElement createShape(Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest)
        {
            return new SupportsLinkShape(reference, parent, source, dest);
        }
        #endregion
        #region methods

        /// <summary>
        /// The new modifier hides the base static method, so callers get this list only when they
        /// call it through SupportsLinkViewmap.
        /// </summary>
        public static new ICollection getSatelliteViewmapDescriptors()
        {
            if (satelliteDescriptors == null)
            {
                satelliteDescriptors = new ArrayList();
                satelliteDescriptors.Add(new LinkSatelliteViewmapDescriptor("@label", null, 2));
            }
            return satelliteDescriptors;
        }

        #endregion
    }
}
