/*
 * Maps note links on a diagram to NoteLinkShape instances, passing each link's reference, parent,
 * source and destination through unchanged. No satellite label descriptors are declared here.
 */
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes
{
	public class NoteLinkViewmap : LinkViewmap
	{
		public NoteLinkViewmap()
		{
		}
		protected override IDiagramElement createShape(Reference reference, IDiagramElement parent,
			IDiagramElement source, IDiagramElement dest)
		{
			return new NoteLinkShape(reference, parent, source, dest);
		}
	}
}
