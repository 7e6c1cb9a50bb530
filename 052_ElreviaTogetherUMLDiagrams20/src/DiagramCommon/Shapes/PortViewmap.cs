/*
 * Draws a port as a small rectangle node. The viewmap creates a PortShape20 with one section per
 * port, and the shape sizes itself and its rectangle figure's columns from that section count. Its
 * in-place editing uses the "$inplace_string" property name instead of the base class's.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using Elrevia.Together.OpenAPI3.Model.Elements;

using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Shapes {
  public class PortViewmap : BaseViewmap {

    public PortViewmap() { }

    public override IDiagramElement createDiagramElement(Reference reference, IDiagramElement parent, string view) {
      return new PortShape20(reference, parent, 1);
    }

  }

  public class PortShape20 : TopShape {
    /// <summary>
    /// Set once by the constructor; each section adds 10 to the width.
    /// </summary>
    private int numSections;

    public PortShape20(Reference reference, IDiagramElement parent, int numSections) :
      base(reference, parent) {
      this.numSections = numSections;

      // With the one section the viewmap passes, minimum and preferred size are both 10 by 10;
      // three sections would give 30 by 10.
      MinimumSize = new Size(10 * numSections, 10);
      PreferredSize = new Size(10 * numSections, 10);

      (GeomFigure as RectangleFigure).setColNumber(numSections);
    }

    protected override string InplacePropertyName {
      get {
        return "$inplace_string";
      }
    }

    sealed class NameLabelStyle : DynamicShapeStyle {
      private static Hashtable initialState;

      static NameLabelStyle() {
        initialState = new Hashtable(4, 1.0f);
        initialState[ShapeStyleProperties.BackColor] = System.Drawing.Color.Transparent;
        initialState[ShapeStyleProperties.DrawShadow] = false;
        initialState[ShapeStyleProperties.DrawBorder] = false;
      }

      protected override Hashtable getInitialState() {
        return initialState;
      }
    }
  }

}
