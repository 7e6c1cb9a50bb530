/*
 * Draws a plain rectangle whose four corners trace the display box exactly, and reports itself as
 * rectangular.
 */
using System.Drawing;

namespace Elrevia.Together.DrawingSurface.Shapes.Figure
{
  public class RectangleFigure : AbstractFigure 
  {
    public RectangleFigure() 
    {
    }

    public void setColNumber(int n)
    {
      this.nCol = n;
    }

    /// <summary>
    /// AbstractFigure answers false here. This outline is exactly the display box, so this class
    /// answers true.
    /// </summary>
    public override bool isRectangular() 
    {
      return true;
    }

    public override void paintShadow(IDrawingGraphics g) 
    {
      base.paintShadow(g);
    }

    public override void paintBorder(IDrawingGraphics g) 
    {
      base.paintBorder(g);
    }

    protected override void fillPath(Rectangle bounds, PathContainer pathContainer, IDrawingGraphics g) 
    {
      // Corners are added clockwise on screen, starting at the top-left, using the box edges with
      // no margin, unlike the circle's 3-pixel inset.
      pathContainer.addPoint(bounds.Left,  bounds.Top);
      pathContainer.addPoint(bounds.Right,  bounds.Top);
      pathContainer.addPoint(bounds.Right,  bounds.Bottom);
      pathContainer.addPoint(bounds.Left,  bounds.Bottom);
    }

    protected override AbstractFigure cloneFigure() 
    {
      return new RectangleFigure();
    }
    private int nCol = 1;
  }
}
