/*
 * Draws a box in oblique view: a front face with a same-size back face offset 15 up and to the
 * right. fillPath traces the six-corner silhouette that the base class fills, shadows and strokes.
 * paintBorder then adds the front face's top and right edges and the diagonal that joins the two
 * faces.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using Elrevia.Together.DrawingSurface.Util;

namespace Elrevia.Together.DrawingSurface.Shapes.Figure
{
  public class CubicFigure : AbstractFigure 
  {
    /// <summary>
    /// Depth offset. correctInsets adds the same amount to the top and right so content stays on
    /// the front face.
    /// </summary>
    private int diff = 15;

    public CubicFigure()
    {
    }
    
    public override Insets correctInsets(Insets oldInsets, Size size, bool outContainer) 
    {
      return new Insets(oldInsets.top + diff, oldInsets.left, oldInsets.bottom, oldInsets.right + diff);
    }

    private Rectangle[] getBoundingRects(Rectangle displayBox) 
    {
      // Example: box (0,0,100,80) gives back face (15,0,85,65) and front face (0,15,85,65).
      Rectangle outerBounds = new Rectangle(displayBox.X + diff, displayBox.Y, displayBox.Width - diff, displayBox.Height - diff);
      Rectangle innerBounds = new Rectangle(displayBox.X, displayBox.Y + diff, displayBox.Width - diff, displayBox.Height - diff);
      Rectangle[] outerAndInner = new Rectangle[2];
      outerAndInner[0] = outerBounds;
      outerAndInner[1] = innerBounds;
      return outerAndInner;
    }

    public override void paintBorder(IDrawingGraphics g) 
    {
      base.paintBorder(g);

      Rectangle[] boundingRects = getBoundingRects(Bounds);
      g.DrawLine(BorderPen, 
        boundingRects[1].Left, boundingRects[1].Top, 
        boundingRects[1].Right, boundingRects[1].Top);
      g.DrawLine(BorderPen, 
        boundingRects[1].Right, boundingRects[1].Top, 
        boundingRects[1].Right, boundingRects[1].Bottom);
      // Joins the front face's top-right corner, (85,15) in the example, to the back face's
      // top-right corner at (100,0).
      g.DrawLine(BorderPen, 
        boundingRects[1].Right, boundingRects[1].Top, 
        boundingRects[0].Right, boundingRects[0].Top);
    }

    protected override void fillPath(Rectangle bounds, PathContainer pathContainer, IDrawingGraphics g) 
    {
      Rectangle[] boundingRects = getBoundingRects(bounds);
      // With the example box, the outline runs (0,80), (0,15), (15,0), (100,0), (100,65), (85,80).
      pathContainer.addPoint(boundingRects[1].Left,  boundingRects[1].Bottom);
      pathContainer.addPoint(boundingRects[1].Left,  boundingRects[1].Top);
      pathContainer.addPoint(boundingRects[0].Left,  boundingRects[0].Top);
      pathContainer.addPoint(boundingRects[0].Right,  boundingRects[0].Top);	
      pathContainer.addPoint(boundingRects[0].Right,  boundingRects[0].Bottom);
      pathContainer.addPoint(boundingRects[1].Right,  boundingRects[1].Bottom);
    }

    protected override AbstractFigure cloneFigure() 
    {
      return new CubicFigure();
    }
  }
}
