/*
 * Draws a pin as a small rectangle split into a given number of columns, each 10 pixels wide and
 * 10 pixels high.
 */
using System.Drawing;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.ShapeLayout;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes
{
  public class PinShape20 : TopShape
  {
    private int nSections;

    public PinShape20(Reference reference, IDiagramElement parent, int numSections)
      : base(reference, parent)
    {
      nSections = numSections;

      // Example: three sections give a 30 by 10 minimum and preferred size, and zero sections give
      // zero width.
      this.MinimumSize = new System.Drawing.Size(10 * this.nSections, 10);
      this.PreferredSize = new System.Drawing.Size(10 * this.nSections, 10);

      ((RectangleFigure)this.GeomFigure).setColNumber(this.nSections);
    }
  }
}
