/*
 * Draws two equal rectangles, with the back one offset 3 pixels up and to the right of the front
 * one. fillPath traces their combined eight-corner outline, and paintBorder then strokes the whole
 * front rectangle over it.
 */
using System.Drawing;

namespace Elrevia.Together.DrawingSurface.Shapes.Figure
{
  public class TwoRectanglesFigure :AbstractFigure
  {
    /// <summary>
    /// Offset between the two rectangles. correctInsets adds it to the top and right so content
    /// stays inside the front rectangle.
    /// </summary>
    private int diff = 3;
    
    public TwoRectanglesFigure()
    {
    }
    
    public override Insets correctInsets(Insets oldInsets, Size size, bool outContainer) 
    {
      return new Insets(oldInsets.top + diff, oldInsets.left, oldInsets.bottom, oldInsets.right + diff);
    }

    private Rectangle[] getBoundingRects(Rectangle displayBox) 
    {
      // Example: box (0,0,50,40) gives back rectangle (3,0,47,37) and front rectangle (0,3,47,37).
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
      g.DrawRectangle(BorderPen, boundingRects[1]);
    }

    public override void paintLightBorder(IDrawingGraphics g) 
    {
      base.paintLightBorder(g);
    }
    
    protected override void fillPath(Rectangle bounds, PathContainer pathContainer, IDrawingGraphics g) 
    {
      Rectangle[] boundingRects = getBoundingRects(bounds);
      // With the example box, the outline runs (3,0), (50,0), (50,37), (47,37), (47,40), (0,40),
      // (0,3), (3,3).
      pathContainer.addPoint(boundingRects[0].Left, boundingRects[0].Top);
      pathContainer.addPoint(boundingRects[0].Right, boundingRects[0].Top);
      pathContainer.addPoint(boundingRects[0].Right, boundingRects[0].Bottom);
      
      // Taking the front rectangle's X with the back rectangle's Y forms the notch where the two
      // outlines cross.
      pathContainer.addPoint(boundingRects[1].Right, boundingRects[0].Bottom);
      pathContainer.addPoint(boundingRects[1].Right, boundingRects[1].Bottom);
      pathContainer.addPoint(boundingRects[1].Left, boundingRects[1].Bottom);
      pathContainer.addPoint(boundingRects[1].Left, boundingRects[1].Top);
      pathContainer.addPoint(boundingRects[0].Left, boundingRects[1].Top);
    }

    protected override AbstractFigure cloneFigure() 
    {
      return new TwoRectanglesFigure();
    }
  }
}
