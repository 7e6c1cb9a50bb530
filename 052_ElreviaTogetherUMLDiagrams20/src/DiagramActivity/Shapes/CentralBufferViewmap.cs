/*
 * Viewmap whose top shape for each reference is a CentralBufferShape20; everything else comes from
 * MutableNodeViewmap.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes
{
	public class CentralBufferViewmap : MutableNodeViewmap
	{
		public CentralBufferViewmap() : base()
		{
		}

		protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
        {
			return new CentralBufferShape20(reference, parent);
        }
	}
}
