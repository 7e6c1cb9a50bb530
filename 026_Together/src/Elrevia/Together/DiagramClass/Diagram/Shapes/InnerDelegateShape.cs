using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

namespace Elrevia.Together.DiagramClass.Diagram.Shapes
{
	/// <summary>
	/// Nested delegate member shape; it relies fully on the base class for its label and styling.
	/// </summary>
	public class InnerDelegateShape : Elrevia.Together.Diagram.Basics.Diagram.Shapes.InnerMemberShape
	{
		public InnerDelegateShape(Reference reference, IDiagramElement parent)
			: base(reference, parent, true)
		{
		}
	}
}
