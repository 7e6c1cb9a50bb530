/*
 * Adds nothing to the path container, which leaves this figure's outline empty. Clones are new
 * transparent figures.
 */
using System.Drawing;

namespace Elrevia.Together.DrawingSurface.Shapes.Figure
{
  public class TransparentFigure : AbstractFigure 
  {
    protected override void fillPath(Rectangle bounds, PathContainer pathContainer, IDrawingGraphics g) 
    {
    }

    protected override AbstractFigure cloneFigure() 
    {
      return new TransparentFigure();
    }
  }
}
