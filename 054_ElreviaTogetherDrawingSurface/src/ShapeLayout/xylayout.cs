using System;
using System.Drawing;
using Elrevia.Together.DrawingSurface.Shapes.Node;

namespace Elrevia.Together.DrawingSurface.ShapeLayout
{
  /// <summary>
  /// Lets shapes keep their own positions and only pulls each shape back inside the container
  /// bounds. Shape sizes are never changed.
  /// </summary>
  public class XYLayout : IShapeLayout
  {
    
    /// <summary>
    /// Create new xy layout
    /// </summary>
    public XYLayout()
      : base()
    {
    }
    
    /// <summary>
    /// Calculates minimum layout size.
    /// </summary>
    /// <returns>minimum layout size.</returns>
    public Size getMinimumLayoutSize(IShapeCollection container, Size size)
    {
      // No minimum and the largest allowed maximum, so a container using this layout can be
      // resized freely.
      return Size.Empty;
    }
    
    /// <summary>
    /// Calculates maximum layout size.
    /// </summary>
    /// <returns>maximum layout size.</returns>
    public Size getMaximumLayoutSize(IShapeCollection container, Size size)
    {
      return ViewConstants.MAX_SIZE;
    }
    
    /// <summary>
    /// Calculates preferrred layout size.
    /// </summary>
    /// <returns>preferrred layout size.</returns>
    public Size getPreferredLayoutSize(IShapeCollection container, Size size)
    {
      // The preferred size is the extent from the container's origin to the furthest right and
      // bottom edges of the shapes' light-border areas.
      return GetXYLocationSize(container).Size;
    }
    
    /// <summary>
    /// False tells callers that shapes are placed freely, not by the layout.
    /// </summary>
    public bool FixedLayoutPolicy
    {
      get { return false;}
    }
    
    /**
     * Causes the shapes to lay out the components in this drawing surface
     * using the default space calculation.
     * @see Layout
     */
    public void layout(IShapeCollection container) 
    {
      if (container.ShapeCount == 0) // nothing to layout
        return;
      
      Rectangle displayBox = container.getBounds();
      
      System.Collections.IEnumerator enumer = container.Shapes.GetEnumerator();
      while (enumer.MoveNext()) 
      {
        INodeShape layoutShape = enumer.Current as INodeShape;
        if (layoutShape != null) 
        {
          Point location;
          Point shapeLocation = layoutShape.Location;
          // A shape at (0,0) is treated as not yet placed and moved to the container's top-left
          // corner.
          if (shapeLocation.IsEmpty) 
          {
            layoutShape.Location = displayBox.Location;
          }
          location = layoutShape.Location;
          
          Rectangle shapeDispBox = layoutShape.DisplayBox;
          // The right and bottom corrections use the shape's current display box. The left and top
          // clamps come after them, so a shape larger than the container ends up aligned to the
          // left or top edge.
          if (shapeDispBox.Right > displayBox.Right) 
          {
            location.X = displayBox.Right - layoutShape.DisplayBox.Width;
          }
          
          Rectangle displayBox2 = layoutShape.DisplayBox;
          if (displayBox2.Bottom > displayBox.Bottom) 
          {
            location.Y = displayBox.Bottom - layoutShape.DisplayBox.Height;
          }
          
          if (location.X < displayBox.X) 
            location.X = displayBox.X;
          if (location.Y < displayBox.Y) 
            location.Y = displayBox.Y;
          // Assigns the location only when it differs, which avoids setting an unchanged value.
          if (!layoutShape.Location.Equals(location))
            layoutShape.Location = location;
        }
      }
    }
    
    /**
     * Gets the smallest rectangle including all the 
     * children of a drawing surface.
     */
    private Rectangle GetXYLocationSize(IShapeCollection container) 
    {
      Rectangle dispBox = container.getBounds();
      int origX = dispBox.Left;
      int origY = dispBox.Top;
      
      // init width && height.
      int width = origX;
      int height = origY;
      
      System.Collections.IEnumerator enumer = container.Shapes.GetEnumerator();
      while (enumer.MoveNext()) 
      {
        INodeShape shape = enumer.Current as INodeShape;
        if (shape != null) 
        {
          // Uses the light-border layer's visible area, so the preferred size covers the dashed
          // light border as well as the shape.
          Rectangle visibleRect = ((IVisibleObject)shape).getVisibleRect(ShapeLayer.SHAPE_LAYER_LIGHT_BORDER);
          width = Math.Max(visibleRect.Right, width);
          height = Math.Max(visibleRect.Bottom, height);
        }
      }
      return Rectangle.FromLTRB(origX, origY, width, height);
    }    	
  }
}
