/*
 * Viewmap whose inner shape comes from the base createInnerShape with false, cast to
 * InnerMemberShape; other shapes give null.
 */
using Elrevia.Together.DiagramBasics.Shapes.Node;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;

class InnerMemberViewmap : ClassMemberLabelStyle
{
	protected override IElementShape createInnerShape(IDiagramElement diagel)
	{
		InnerMemberShape retVal = base.createInnerShape(diagel,false) as InnerMemberShape;
		return retVal;
	}
}
