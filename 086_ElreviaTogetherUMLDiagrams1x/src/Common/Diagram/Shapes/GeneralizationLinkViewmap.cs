/*
 * Creates generalization link shapes and publishes the satellite labels such links carry. These
 * are a label, a stereotype, and client and supplier role texts, each at its own position along
 * the link.
 */
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;
using System.Collections;
using Elrevia.Together.DrawingSurface.Shapes.Link;

namespace Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes
{
	public class GeneralizationLinkViewmap : LinkViewmap
	{
		private static ArrayList satVMDescriptors;
		public GeneralizationLinkViewmap()
		{
		}
		protected override IDiagramElement createShape(Reference reference, IDiagramElement parent,
			IDiagramElement source, IDiagramElement dest)
		{
			return new GeneralizationLinkShape(reference, parent, source, dest);
		}

		public static ICollection getSatelliteViewmapDescriptors()
		{
		
			// The list is built on the first call, and every later call returns that same
			// instance.
			if (satVMDescriptors == null)
			{
				satVMDescriptors = new ArrayList();
				satVMDescriptors.Add(new LinkSatelliteViewmapDescriptor("@label", null, LinkLabelPosition.CB_POSITION));
                // Only the stereotype satellite gets a property provider; the other descriptors
                // pass null.
                satVMDescriptors.Add(new LinkSatelliteViewmapDescriptor("@stereotype", DiagramLinkShape.StereotypeSatellitePropertyProvider.Instance,
				  LinkLabelPosition.CT_POSITION));
                satVMDescriptors.Add(new LinkSatelliteViewmapDescriptor("@clientRole", null, LinkLabelPosition.ST_POSITION));
				satVMDescriptors.Add(new LinkSatelliteViewmapDescriptor("@supplierRole", null, LinkLabelPosition.ET_POSITION));
			}
			return satVMDescriptors;
		
		}
	}
}
