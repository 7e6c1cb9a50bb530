/*
 * Row shape that EnumerationViewmap uses for the inner form of an enumeration; it adds nothing to
 * InnerMemberShape beyond passing true as the third constructor argument.
 */
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using Elrevia.Together.OpenAPI3.Utils;

namespace Elrevia.Together.DiagramClass.Diagram.Shapes {
  public class InnerEnumerationShape : InnerMemberShape {
	public InnerEnumerationShape(Reference reference, IDiagramElement parent) : 
		base(reference, parent, true) {
	}
  }
}
