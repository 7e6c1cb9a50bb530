/*
 * Draws one attribute row inside a class compartment and, on each update, copies the element's
 * "@Static" property into the row's style.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.ShapeLayout;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.DiagramClass.Diagram.Shapes {
  public class AttributeShape : InnerMemberShape
  {
	public AttributeShape(Reference reference, IDiagramElement parent) : 
		base(reference, parent, true) {
	}

	/// <summary>
	/// Both the underline and the STATIC style state are set on every update, so an attribute that
	/// stops being static has both cleared rather than left over from an earlier update.
	/// </summary>
	protected override void doSpecificUpdate() {
	  bool bStatic = ViewmapUtil.convertFromString( ((PropertyMap)this.ElementEntity).getPropertyValue("@Static") );
		this.Style.FontStyleUnderline = bStatic;
		if( bStatic )
			this.Style.fixState( StyleStates.STATIC );
		else
			this.Style.cancelState( StyleStates.STATIC );
	}
  }
}
