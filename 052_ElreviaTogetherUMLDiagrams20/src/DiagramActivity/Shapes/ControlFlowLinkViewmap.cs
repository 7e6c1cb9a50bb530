/*
 * Creates ControlFlowLinkShape20 shapes for control flow links. It also supplies one shared list
 * of satellite descriptors for the link's label, guard and weight.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes
{
	using System.Collections;
	using Elrevia.Together.Diagram.Basics.Diagram;
	using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
	using Elrevia.Together.OpenAPI3.Model.Elements;

	public class ControlFlowLinkViewmap : LinkViewmap
	{
		private static ArrayList satelliteViewmaps;

		protected override IDiagramElement createShape(Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest)
		{
			return new ControlFlowLinkShape20(reference, parent, source, dest);
		}

		public static ICollection getSatelliteViewmapDescriptors()
		{
			// Built on the first call only; later calls return the same static list, so every
			// caller shares it.
			if (satelliteViewmaps == null)
			{
				satelliteViewmaps = new ArrayList();
				// The label has no provider, while guard and weight use the singleton formatters
				// of ControlFlowLinkShape20.
				satelliteViewmaps.Add(new LinkSatelliteViewmapDescriptor("@label", 2));
				satelliteViewmaps.Add(new LinkSatelliteViewmapDescriptor("@guard", ControlFlowLinkShape20.GuardSatellitePropertyProvider.Instance, 1));
				satelliteViewmaps.Add(new LinkSatelliteViewmapDescriptor("@weight", ControlFlowLinkShape20.WeightSatellitePropertyProvider.Instance, 3));
			}
			return ControlFlowLinkViewmap.satelliteViewmaps;
		}
	}
}
