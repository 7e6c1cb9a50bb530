/*
 * Creates ExtendsLinkShape instances and lists three satellites for an extends link: its label,
 * the bracketed condition and an "extend" entry.
 */
using System.Collections;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.Shapes
{
	public class ExtendsLinkViewmap : LinkViewmap
    {
		public ExtendsLinkViewmap()
		{
		}

		protected override IDiagramElement createShape(Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest)
        {
			return new ExtendsLinkShape(reference, parent, source, dest);
        }

		/// <summary>
		/// Filled once on first request, then the same list goes to every caller.
		/// </summary>
		private static ArrayList correspondence;
		public static System.Collections.ICollection getSatelliteViewmapDescriptors()
		{
			if(correspondence == null)
			{
				correspondence = new ArrayList();
				correspondence.Add(new LinkSatelliteViewmapDescriptor("@label", 3));
				// The condition text comes from the shape's provider, so it appears wrapped in
				// brackets.
				correspondence.Add(new LinkSatelliteViewmapDescriptor("$condition", ExtendsLinkShape.ConditionSatellitePropertyProvider.Instance, 2));
				// Shares the value 2 with the condition entry and uses the constructor form that
				// takes a flag instead of a provider.
				correspondence.Add(new LinkSatelliteViewmapDescriptor("extend", 2, true));
			}
			return correspondence;
		}
	}
}
