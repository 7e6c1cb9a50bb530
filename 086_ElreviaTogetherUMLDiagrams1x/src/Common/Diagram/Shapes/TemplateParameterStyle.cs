/*
 * Supplies the template parameter style: a dotted border using the line pattern {1, 2}, no shadow
 * and non-bold text. The static constructor builds the table once, and getInitialState returns it
 * for every instance.
 */
using System.Collections;
using System.Drawing.Drawing2D;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;

namespace Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes
{
  public class TemplateParameterStyle : DynamicShapeStyle
  {
    private static Hashtable hash;

    static TemplateParameterStyle()
    {
      hash = new Hashtable( 6, 1 );
      hash[ ShapeStyleProperties.DrawShadow ] = false;
      hash[ ShapeStyleProperties.DrawBorder ] = true;
      hash[ ShapeStyleProperties.LineStyle ] = DashStyle.Dot;
      hash[ ShapeStyleProperties.LinePattern ] = new float[] { 1.0f, 2.0f };
      hash[ ShapeStyleProperties.FontStyleBold ] = false;
    }

    protected override Hashtable getInitialState()
    {
      return hash;
    }
  }
}
