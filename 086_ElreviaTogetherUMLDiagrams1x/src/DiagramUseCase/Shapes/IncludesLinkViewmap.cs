/*
 * Creates IncludesLinkShape instances and lists two satellites for an includes link: its label and
 * an "includes" entry.
 */
using System.Collections;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.Shapes
{
	public class IncludesLinkViewmap : LinkViewmap
    {
		public IncludesLinkViewmap()
		{
			
		}

		protected override IDiagramElement createShape(Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest)
        {
			return new IncludesLinkShape(reference, parent, source, dest);
        }

		/// <summary>
		/// Filled on the first request and shared with every later caller.
		/// </summary>
		private static ArrayList correspondence;
		public static ICollection getSatelliteViewmapDescriptors()
		{
			if(correspondence == null)
			{
				correspondence = new ArrayList();
				correspondence.Add(new LinkSatelliteViewmapDescriptor("@label", null, 3));
				// Uses the constructor form that takes a flag, like the "extend" entry of extends
				// links.
				correspondence.Add(new LinkSatelliteViewmapDescriptor("includes", 2, true));
			}
			return correspondence;
		}
	}
}
