/*
 * Draws an ellipse that fills the whole display box, and scales insets by √2 so content either
 * fits inside the ellipse or the ellipse grows to enclose it. Connection points and the highlight
 * follow the ellipse, not the box.
 */
using System;
using System.Drawing;

using Elrevia.Together.DrawingSurface.Util;

namespace Elrevia.Together.DrawingSurface.Shapes.Figure
{
  public class EllipseFigure : AbstractFigure
  {
    public EllipseFigure()
    {
    }
    
    public override Insets correctInsets(Insets oldInsets, Size size, bool outContainer) 
    {
      double sqrttwo = 1.414213562373095;
      int xDiff = 0, yDiff = 0;
      Insets insets = Insets.Empty;
      
      if (outContainer) 
      {
        // Example: content 40×20 with zero-sized insets grows to 57×29, so xDiff = ceil(17/2) = 9
        // and yDiff = ceil(9/2) = 5.
        Size sz = new Size((int)Math.Ceiling((size.Width + oldInsets.width) * sqrttwo), (int)Math.Ceiling((size.Height + oldInsets.height) * sqrttwo));
        xDiff = (int)Math.Ceiling((sz.Width - size.Width - oldInsets.width) / 2.0);
        yDiff = (int)Math.Ceiling((sz.Height - size.Height - oldInsets.height) / 2.0);
      } 
      else 
      {
        // Example: a 100×60 box shrinks to 71×43, so xDiff = ceil(29/2) = 15 and yDiff =
        // ceil(17/2) = 9.
        Size sz = new Size((int)Math.Ceiling(size.Width / sqrttwo), (int)Math.Ceiling(size.Height / sqrttwo));
        xDiff = (int)Math.Ceiling((size.Width - sz.Width) / 2.0);
        yDiff = (int)Math.Ceiling((size.Height - sz.Height) / 2.0);
      }
      insets = new Insets(oldInsets.top + yDiff, oldInsets.left + xDiff, oldInsets.bottom + yDiff, oldInsets.right + xDiff);
      return insets;
    }

    public override Point getConnectionPoint(Point fromPoint, Rectangle displayBox) 
    {
      // Uses the oval mapping so the point lies on the ellipse rather than on the box edge.
      return Geom.OvalAngleToPoint(displayBox, Geom.PointToAngle(displayBox, fromPoint));
    }

    public override void paintHighlightBorder(IDrawingGraphics g, Rectangle bounds, Pen hlPen) 
    {
      g.DrawEllipse(hlPen, bounds);
    }
    protected override void fillPath(Rectangle bounds, PathContainer pathContainer, IDrawingGraphics g) 
    {
      pathContainer.addArc(bounds, 0, 360);
    }

    protected override AbstractFigure cloneFigure() 
    {
      return new EllipseFigure();
    }
  }
}
