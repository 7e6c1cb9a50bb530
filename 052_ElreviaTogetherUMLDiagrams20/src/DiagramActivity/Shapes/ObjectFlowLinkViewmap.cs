/*
 * Creates ObjectFlowLinkShape20 shapes for object flow links. It also builds, on first call, one
 * shared list of satellite descriptors for the label, guard, weight and effect, using the shape's
 * provider singletons.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes
{
	using System.Collections;
	using Elrevia.Together.Diagram.Basics.Diagram;
	using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
	using Elrevia.Together.OpenAPI3.Model.Elements;

	public class ObjectFlowLinkViewmap : LinkViewmap
	{
		private static ArrayList satelliteViewmaps;

		protected override IDiagramElement createShape(Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest)
		{
			return new ObjectFlowLinkShape20(reference, parent, source, dest);
		}

		public static ICollection getSatelliteViewmapDescriptors()
		{
			// Built on the first call only; later calls return the same static list.
			if (satelliteViewmaps == null)
			{
				satelliteViewmaps = new ArrayList();
				// The label has no provider; the null is cast so the call picks the constructor
				// overload that takes a provider.
				satelliteViewmaps.Add(new LinkSatelliteViewmapDescriptor("@label", (ISatellitePropertyProvider)null, 2));
				satelliteViewmaps.Add(new LinkSatelliteViewmapDescriptor("@guard", ObjectFlowLinkShape20.GuardSatellitePropertyProvider.Instance, 1));
				satelliteViewmaps.Add(new LinkSatelliteViewmapDescriptor("@weight", ObjectFlowLinkShape20.WeightSatellitePropertyProvider.Instance, 3));
				satelliteViewmaps.Add(new LinkSatelliteViewmapDescriptor("@effect", ObjectFlowLinkShape20.EffectSatellitePropertyProvider.Instance, 3));
			}
			return ObjectFlowLinkViewmap.satelliteViewmaps;
		}
	}
}
