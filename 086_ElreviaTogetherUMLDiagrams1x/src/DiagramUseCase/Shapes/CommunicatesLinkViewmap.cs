/*
 * Creates CommunicatesLinkShape instances and lists the five satellite descriptors for a
 * communicates link: label, both cardinalities and both roles.
 */
using System.Collections;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.Shapes
{
	public class CommunicatesLinkViewmap : LinkViewmap
    {
		public CommunicatesLinkViewmap()
		{
		}

		protected override IDiagramElement createShape(Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest)
        {
			return new CommunicatesLinkShape(reference, parent, source, dest);
        }
  
		/// <summary>
		/// Filled on the first request, then the same list is returned to every caller.
		/// </summary>
		private static ArrayList correspondence;

		public static ICollection getSatelliteViewmapDescriptors()
		{
			if(correspondence == null)
			{
				correspondence = new ArrayList();
			
				//client-supplier labels included
				correspondence.Add(new LinkSatelliteViewmapDescriptor("@label", null, 2));
				correspondence.Add(new LinkSatelliteViewmapDescriptor("@clientCardinality", null, 0));
				correspondence.Add(new LinkSatelliteViewmapDescriptor("@supplierCardinality", null, 4));
				correspondence.Add(new LinkSatelliteViewmapDescriptor("@clientRole", null, 1));
				correspondence.Add(new LinkSatelliteViewmapDescriptor("@supplierRole", null, 5));
			}
			
			return correspondence;
		}
	}
}
