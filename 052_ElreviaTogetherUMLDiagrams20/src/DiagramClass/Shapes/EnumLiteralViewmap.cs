/*
 * Supplies the viewmap that creates an EnumLiteralShape for each enumeration literal shown inside
 * its parent's compartment.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;


namespace Elrevia.Together.UMLDiagrams20.DiagramClass.Shapes
{
	public class EnumLiteralViewmap: InnerNodeViewmap
	{
			public EnumLiteralViewmap() : base()
			{
			}

			protected override IDiagramElement createInnerDiagramElement(Reference reference, IDiagramElement parent)
			{
			return (IDiagramElement)(new EnumLiteralShape(reference, parent));
			}

	} //end viewmap
}
