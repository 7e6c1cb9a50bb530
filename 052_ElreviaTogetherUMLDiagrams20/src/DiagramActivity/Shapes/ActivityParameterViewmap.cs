/*
 * Viewmap that creates an ActivityParameterShape20 for every reference, whatever view string is
 * passed in.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes
{
	public class ActivityParameterViewmap : BaseViewmap
	{
		public ActivityParameterViewmap()
		{
		}
		
		public override IDiagramElement createDiagramElement(Reference reference, IDiagramElement parent, string view)
		{
			return new ActivityParameterShape20(reference, parent);
		}
	}
}
