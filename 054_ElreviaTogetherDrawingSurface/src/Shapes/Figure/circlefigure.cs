/*
 * Draws a circle centred in the display box, 6 pixels smaller than its shorter side, and adjusts
 * insets so content either fits inside that circle or the circle grows to enclose it. With the
 * outline flag set, which is the default, no shadow is painted, and a clone copies the flag.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Elrevia.Together.DrawingSurface.Shapes.Figure
{
  public class CircleFigure : AbstractFigure 
  {
    public CircleFigure() 
      : this(true) 
    {
    }

    public  CircleFigure(bool outline) 
    {
      simple = outline;
    }

    public override Insets correctInsets(Insets oldInsets, Size size, bool outContainer) 
    {
      double sqrttwo = 1.414213562373095;
      int xDiff = 0, yDiff = 0;

      // Outside the container, a circle that covers the padded content is taken as √(w²+h²)
      // across, and half the overflow is added on each side. Inside the box, the content is kept
      // within a square inscribed in the largest circle that fits.
      if (outContainer) 
      {
        // Example: content 30×40 with zero-sized insets has a 50-wide diagonal, so xDiff =
        // ceil(20/2) = 10 and yDiff = ceil(10/2) = 5.
        Size sz = new Size(size.Width + oldInsets.width, size.Height + oldInsets.height);
        double squaresize = Math.Sqrt((double)sz.Width * sz.Width + (double)sz.Height * sz.Height);
        xDiff = (int)Math.Ceiling((squaresize - size.Width - oldInsets.width) / 2);
        yDiff = (int)Math.Ceiling((squaresize - size.Height - oldInsets.height) / 2);
      } 
      else 
      {
        // Example: a 100×60 box gives square 60, circle 42.43 and diff 8.79, so xDiff = (int)(8.79
        // + 40/2) = 28 and yDiff = 8, with the fractions truncated.
        double squaresize = Math.Min(size.Width, size.Height);
        double circlesize = squaresize / sqrttwo;
        double diff = (squaresize - circlesize) / 2;
        xDiff = (int)(diff + Math.Ceiling(size.Width - squaresize) / 2);
        yDiff = (int)(diff + Math.Ceiling(size.Height - squaresize) / 2);
      }
      return new Insets(oldInsets.top + yDiff, oldInsets.left + xDiff, oldInsets.bottom + yDiff, oldInsets.right + xDiff);
    }	

    private static Rectangle getBoundingRect(Rectangle dispBox) 
    {
      // Example: box (0,0,100,60) gives diameter 60 centred at (50,30), shrunk by 3 on each side
      // to (23,3,54,54).
      int circleDiameter = Math.Min(dispBox.Width, dispBox.Height);
      Point center = new Point((int)(dispBox.X + dispBox.Width/2f), (int)(dispBox.Y + dispBox.Height/2f));
      return new Rectangle((int)(center.X - circleDiameter / 2f) + 3, (int)(center.Y - circleDiameter / 2f) + 3, circleDiameter - 6, circleDiameter - 6);
    }

    public override void paintShadow(IDrawingGraphics g) 
    {
      if (!simple)
        base.paintShadow (g);
    }

    protected override void fillPath(Rectangle bounds, PathContainer pathContainer, IDrawingGraphics g) 
    {
      pathContainer.addArc(getBoundingRect(bounds), 0, 360);
    }

    protected override AbstractFigure cloneFigure() 
    {
      return new CircleFigure(simple);
    }

    private bool simple;
  }
}
