/*
 * Supplies the association link's shape and the descriptors for its satellites. createShape builds
 * an AssociationLinkShape20. The static getter builds its descriptor list on the first call and
 * returns that same list afterwards, and DiagramProvider hands the list to ViewmapRegistrationUtil
 * under "KernelAssociation20".
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Shapes {
	using System.Collections;
	using Elrevia.Together.Diagram.Basics.Diagram;
	using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
	using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
	using Elrevia.Together.OpenAPI3.Model.Elements;

	public class AssociationLinkViewmap20 : LinkViewmap {
		
		/// <summary>
		/// Stays null until the first getSatelliteViewmapDescriptors call. After that it holds nine
		/// descriptors, shared by every caller.
		/// </summary>
		private static ArrayList c_satelliteViewmapDescriptors = null;
		
		public AssociationLinkViewmap20() {
		}

		protected override IDiagramElement createShape(Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest) {
			return new AssociationLinkShape20(reference, parent, source, dest);
		}
		
		public static ICollection getSatelliteViewmapDescriptors() {
			if (c_satelliteViewmapDescriptors == null) {
				c_satelliteViewmapDescriptors = new ArrayList();
				
				c_satelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("@label", 2));
				c_satelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("@associationAsClass", 3));
				c_satelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("@stereotype",
																					 DiagramLinkShape.StereotypeSatellitePropertyProvider.Instance, 2));
				// The two cardinality entries and the two end-properties entries pass true as a
				// third argument. Client-side entries use 0 and 1, and supplier-side entries use 4
				// and 5.
				c_satelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("clientCardinality", 0, true));
				c_satelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("supplierCardinality", 4, true));
				
				c_satelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("$associationRoleClientInplace", 1));
				c_satelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("$associationRoleSupplierInplace", 5));
				c_satelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("$associationEndClientPropertiesInplace", 1, true));
				c_satelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("$associationEndSupplierPropertiesInplace", 5, true));
			}
			return c_satelliteViewmapDescriptors;
		}
	}
}
