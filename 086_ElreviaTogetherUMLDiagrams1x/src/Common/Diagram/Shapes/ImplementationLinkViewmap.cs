/*
 * Creates implementation link shapes and supplies the same four satellite labels as generalization
 * links: label, stereotype, client role and supplier role, at the CB, CT, ST and ET positions.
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
	public class ImplementationLinkViewmap : LinkViewmap
	{
		private static ArrayList satVMDescriptors;
		public ImplementationLinkViewmap()
		{
		}
		protected override IDiagramElement createShape(Reference reference, IDiagramElement parent,
			IDiagramElement source, IDiagramElement dest)
		{
			return new ImplementationLinkShape(reference, parent, source, dest);
		}

		public static ICollection getSatelliteViewmapDescriptors()
		{
			// The list is built on the first call, and later calls return the same list.
			if (satVMDescriptors == null)
			{
				satVMDescriptors = new ArrayList();
				// The two-argument descriptor constructor is used where no property provider is
				// needed; only the stereotype entry supplies one.
				satVMDescriptors.Add(new LinkSatelliteViewmapDescriptor("@label", LinkLabelPosition.CB_POSITION));
                satVMDescriptors.Add(new LinkSatelliteViewmapDescriptor("@stereotype", DiagramLinkShape.StereotypeSatellitePropertyProvider.Instance,
				  LinkLabelPosition.CT_POSITION));
				satVMDescriptors.Add(new LinkSatelliteViewmapDescriptor("@clientRole", LinkLabelPosition.ST_POSITION));
				satVMDescriptors.Add(new LinkSatelliteViewmapDescriptor("@supplierRole", LinkLabelPosition.ET_POSITION));
            }
			return satVMDescriptors;
		}
	}
}
