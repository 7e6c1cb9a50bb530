/*
 * Maps connector links to ConnectorLinkShape20. It lazily builds a static list of two satellite
 * descriptors, label and stereotype, which DiagramProvider registers under "rc:connector20".
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Shapes {
	using System.Collections;
	using Elrevia.Together.Diagram.Basics.Diagram;
	using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
	using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
	using DiagramElement = Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement;
	using Elrevia.Together.OpenAPI3.Model.Elements;

	public class ConnectorLinkViewmap : LinkViewmap {
		
		public ConnectorLinkViewmap() : base() { }
		
		protected override DiagramElement createShape(Reference reference, DiagramElement parent, DiagramElement source, DiagramElement dest) {
			return new ConnectorLinkShape20(reference, parent, source, dest);
		}
		
		private static ArrayList c_satelliteViewmapDescriptors = null;
		
		/// <summary>
		/// Declared with new, so it hides any inherited member of that name. A call made through
		/// LinkViewmap does not reach this list.
		/// </summary>
		public static new ICollection getSatelliteViewmapDescriptors() {
			if (c_satelliteViewmapDescriptors == null) {
				c_satelliteViewmapDescriptors = new ArrayList();
				c_satelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("@label", 3));
				c_satelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("@stereotype",
																					 DiagramLinkShape.StereotypeSatellitePropertyProvider.Instance, 2));
			}
			return c_satelliteViewmapDescriptors;
		}
	}
}
