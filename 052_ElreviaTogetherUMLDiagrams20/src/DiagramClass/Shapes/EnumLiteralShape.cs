using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.Shapes
{
	/// <summary>
	/// An enumeration literal in its enumeration's compartment: an inner member edited in place by
	/// its name, as the slot's.
	/// </summary>
	public class EnumLiteralShape : Elrevia.Together.Diagram.Basics.Diagram.Shapes.InnerMemberShape
	{
		public EnumLiteralShape(Reference reference, IDiagramElement parent) : base(reference, parent, true)
		{
		}
	}
}
