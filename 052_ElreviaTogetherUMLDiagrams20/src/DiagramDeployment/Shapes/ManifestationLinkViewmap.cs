/*
 * Supplies the manifestation link viewmap. createShape returns a ManifestationLinkShape20 for each
 * link, and getSatelliteViewmapDescriptors lists the label, stereotype, client role, supplier role
 * and manifestation satellites that DiagramProvider registers for the link key.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramDeployment.Shapes
{
	#region USINGS...

	using Elrevia.Together.Diagram.Basics.Diagram;
	using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
	using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
	using Elrevia.Together.DrawingSurface.Shapes.Link;
	using Elrevia.Together.OpenAPI3.Model.Elements;

	using System.Collections;

	#endregion

	public class ManifestationLinkViewmap : LinkViewmap
	{
		public ManifestationLinkViewmap()
			: base()
		{
		}

		protected override IDiagramElement createShape(Reference reference,
			IDiagramElement parent, IDiagramElement source, IDiagramElement dest)
		{
			return new ManifestationLinkShape20(reference, parent, source, dest);
		}

		/// <summary>
		/// Filled on the first getSatelliteViewmapDescriptors call and then returned unchanged, so
		/// every caller gets the same five-entry list.
		/// </summary>
		private static ArrayList mDescriptors = null;

		public static ICollection getSatelliteViewmapDescriptors()
		{
			if (mDescriptors == null)
			{
				mDescriptors = new ArrayList();
				mDescriptors.Add(new LinkViewmap.LinkSatelliteViewmapDescriptor("@label", 3));
				mDescriptors.Add(new LinkViewmap.LinkSatelliteViewmapDescriptor("@stereotype",
					DiagramLinkShape.StereotypeSatellitePropertyProvider.Instance, 2));
				mDescriptors.Add(new LinkSatelliteViewmapDescriptor("@clientRole", 1));
				mDescriptors.Add(new LinkSatelliteViewmapDescriptor("@supplierRole", 5));
				mDescriptors.Add(new LinkSatelliteViewmapDescriptor("manifestation", 2, true));
			}
			return mDescriptors;
		}
	}
}
