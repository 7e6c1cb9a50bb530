/*
 * Draws a rectangle with rounded corners, each a quarter arc inside a 20×20 square at one corner
 * of the display box.
 */
using System.Drawing;

namespace Elrevia.Together.DrawingSurface.Shapes.Figure
{
  public class RoundRectFigure :AbstractFigure
  {
    protected override void fillPath(Rectangle bounds, PathContainer pathContainer, IDrawingGraphics g) 
    {
      // Corners are added clockwise from the top-left, and each sweeps 90 degrees.
      pathContainer.addArc(bounds.Left, bounds.Top, 20, 20, 180, 90);
      pathContainer.addArc(bounds.Right - 20, bounds.Top, 20, 20, -90, 90);
      pathContainer.addArc(bounds.Right - 20, bounds.Bottom - 20, 20, 20, 0, 90);
      pathContainer.addArc(bounds.Left, bounds.Bottom - 20, 20, 20, 90, 90);
    }

    protected override AbstractFigure cloneFigure() 
    {
      return new RoundRectFigure();
    }
  }
}
