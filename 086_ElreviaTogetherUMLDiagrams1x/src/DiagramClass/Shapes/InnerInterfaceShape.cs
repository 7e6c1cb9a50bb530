/*
 * Draws an interface nested inside another classifier as a member row whose style starts italic,
 * without a shadow or border.
 */
using System.Collections;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes {
   public class InnerInterfaceShape : Elrevia.Together.Diagram.Basics.Diagram.Shapes.InnerMemberShape {
      public InnerInterfaceShape(Reference reference, IDiagramElement parent)
         :base(reference, parent, true){ }

      protected override ShapeStyle createStyle() {
		 return new InnerInterfaceStyle();
	  }

	  /// <summary>
	  /// The initial-state table is built once in the static constructor, and the same instance is
	  /// returned to every style, so all nested interface rows share one table.
	  /// </summary>
	  private class InnerInterfaceStyle:DynamicShapeStyle{
		 private static Hashtable initialState;

		 static InnerInterfaceStyle()
		 {
			initialState = new Hashtable(4, 1f);
			initialState.Add(ShapeStyleProperties.FontStyleItalic, true);
			initialState.Add(ShapeStyleProperties.DrawShadow, false);
			initialState.Add(ShapeStyleProperties.DrawBorder, false);
		 }

		 protected override Hashtable getInitialState()
		 {
			return initialState;
		 }
	  }
   }//InnerInterfaceShape

}//namespace
