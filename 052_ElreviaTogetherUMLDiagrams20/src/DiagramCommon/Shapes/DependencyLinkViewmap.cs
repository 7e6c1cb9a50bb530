/*
 * Maps dependency links to DependencyLinkShape20. On first request it builds a static list of four
 * satellite descriptors, which DiagramProvider registers under "Dependency20".
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Shapes {
	using System.Collections;
	using Elrevia.Together.Diagram.Basics.Diagram;
	using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
	using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using DiagramElement = Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement;

	public class DependencyLinkViewmap : LinkViewmap {
		
		public DependencyLinkViewmap() : base() {
		}
		
		protected override DiagramElement createShape(Reference reference, DiagramElement parent, DiagramElement source, DiagramElement dest) {
			return new DependencyLinkShape20(reference, parent, source, dest);
		}
		
		private static ArrayList c_satelliteViewmapDescriptors = null;
		
		/// <summary>
		/// Later calls return the same ArrayList instance, so anything added to it is seen by every
		/// later caller.
		/// </summary>
		public static new ICollection getSatelliteViewmapDescriptors() {
			if (c_satelliteViewmapDescriptors == null) {
				c_satelliteViewmapDescriptors = new ArrayList();
				c_satelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("@label", 3));
				c_satelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("@stereotype",
																					 DiagramLinkShape.StereotypeSatellitePropertyProvider.Instance, 2));
				// The client and supplier roles take the integers 1 and 5, the same pair the
				// association viewmap gives its role entries.
				c_satelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("@clientRole", 1));
				c_satelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("@supplierRole", 5));
			}
			return c_satelliteViewmapDescriptors;
		}
	}
}
