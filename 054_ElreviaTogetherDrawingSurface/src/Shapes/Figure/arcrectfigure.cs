/*
 * Outlines a box with rounded ends built from two arcs, and widens the side insets so content
 * avoids those ends.
 */
using System.Drawing;

namespace Elrevia.Together.DrawingSurface.Shapes.Figure
{
  public class ArcRectFigure :AbstractFigure
  {
    public override Insets correctInsets(Insets oldInsets, Size size, bool outContainer) 
    {
      // Adding 12, half of the 24-wide arc, on each side keeps content off the curved ends.
      return new Insets(oldInsets.top, oldInsets.left + 12, oldInsets.bottom, oldInsets.right + 12);
    }

    protected override void fillPath(Rectangle bounds, PathContainer pathContainer, IDrawingGraphics g) 
    {
      pathContainer.addArc(bounds.Left, bounds.Top, 24, bounds.Height, 90, 180);
      pathContainer.addArc(bounds.Right - 24, bounds.Top, 24, bounds.Height, -90, 180);
    }

    protected override AbstractFigure cloneFigure() 
    {
      return new ArcRectFigure();
    }
  }
}
