/*
 * Creates a RealizationLinkShape20 for each realization link and builds the list of satellite
 * descriptors for it. DiagramProvider registers those descriptors under "Realization20", next to
 * this viewmap.
 */
using System.Collections;

using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.Shapes {
	public class RealizationLinkViewmap : LinkViewmap {

		public RealizationLinkViewmap() {
		}
		
        protected override IDiagramElement createShape( Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest )
		{
			return new RealizationLinkShape20(reference, parent, source, dest);
		}

        public static ICollection getSatelliteViewmapDescriptors()
        {
            // The list is built on the first call and the same list is returned afterwards. It is
            // held in the static field declared at the end of the class.
            if (aSatelliteViewmapDescriptors == null)
            {
                aSatelliteViewmapDescriptors = new ArrayList();
                aSatelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("@label", 3));
                aSatelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("@stereotype", DiagramLinkShape.StereotypeSatellitePropertyProvider.Instance, 2));
                aSatelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("@clientRole", 1));
                aSatelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("@supplierRole", 5));
                // Unlike the four descriptors above, this one is keyed "realization" without the
                // "@" prefix and takes an extra true argument.
                aSatelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("realization", 2, true));
            }

            return aSatelliteViewmapDescriptors;
        }

		private static ArrayList aSatelliteViewmapDescriptors;
	}
}
