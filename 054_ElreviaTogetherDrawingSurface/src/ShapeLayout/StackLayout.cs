using System;
using Elrevia.Together.DrawingSurface.Util;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using System.Drawing;

namespace Elrevia.Together.DrawingSurface.ShapeLayout
{
  /// <summary>
  /// Arranges shapes in a single row or column, each in its
  /// own display area.  Each of the shapes is resized according
  /// to the constraints.
  /// </summary>
  public class StackLayout : IShapeLayout 
  {
    /// Specifies the space between two shapes in the stack (default = 0)
    private int gap = 0;
    /// specify if the alignment of the shapes should be vertical (default = true)
    private bool isVertical = true;
    /// <summary>
    /// Create a new instance of this layout using the default values
    /// of vertical = true and gap = 0, respectively.
    /// </summary>
    public StackLayout()
      : this( 0 )
    {
    }
    /// <summary>
    /// Create a new instance of this layout which uses the specified parameters
    /// for the arrangement of the shapes
    /// </summary>
    /// <param name="gap">the width of the space between two stacked shapes (defaults to 0)</param>
    public StackLayout( int gap )
      : this( true, gap )
    {
    }
    /// <summary>
    /// Create a new instance of this layout which uses the specified parameters
    /// for the arrangement of the shapes
    /// </summary>
    /// <param name="vertical">true if the align is vertical, false if the align is horizontal (defaults to true)</param>
    public StackLayout( bool vertical )
      : this( vertical, 0 )
    {
    }
    /// <summary>
    /// Create a new instance of this layout which uses the specified parameters
    /// for the arrangement of the shapes
    /// </summary>
    /// <param name="vertical">true if the align is vertical, false if the align is horizontal</param>
    /// <param name="gap">the width of the space between two stacked shapes</param>
    public StackLayout(bool vertical, int gap)
    {
      this.isVertical = vertical;
      this.gap = gap;
    }
    /// <summary>
    /// Maps a main-axis coordinate e1 and a cross-axis coordinate e2 to a Point. In vertical mode
    /// the main axis is Y, so the pair is swapped.
    /// </summary>
    private Point createPointByOrientation(int e1, int e2) 
    {
      if (!isVertical)
        return new Point(e1, e2);
      else
        return new Point(e2, e1);
    }
    /// <summary>
    /// Same swap as createPointByOrientation, for sizes: index1 is the extent along the stack and
    /// index2 the extent across it.
    /// </summary>
    private Size createSizeByOrientation(int index1, int index2) 
    {
      if (!isVertical)
        return new Size(index1, index2);
      else
        return new Size(index2, index1);
    }

    /// <summary>
    /// True tells callers that this layout sets every shape's position and size itself.
    /// </summary>
    public bool FixedLayoutPolicy
    {
      get { return true;}
    }

    /**
     * @see LayoutManager#minimumLayoutSize
     * This implementation gets the minimum sizes of the shapes in 
     * this container using that information to return the minimum sizes
     * that this layout needs to display those shapes.  If the orientation
     * is vertical the minimum width is the maximum, computed across all the shapes,
     * of the minimum widths and the minimum height is the sum of the minimum heights.
     * Corresponding actions are taken if orientation is horizontal.
     * The minimum size is then increased by the gap width between shapes.
     */
    public virtual Size getMinimumLayoutSize(IShapeCollection container, Size size) 
    {
      Size minSize = new Size(0 ,0);
      int shapeCounter = 0;
      // In this method and the next two, "width" means the extent along the stack and "height" the
      // extent across it. The Get/Set helpers swap the axes when the stack is vertical, so the
      // inline comments describing width and height swap meaning with orientation.
      foreach (INodeShape s in container.Shapes) 
      {
        if (s != null && s.Visible) 
        {
          Size minSubSize = s.getMinimumSize(size);
          // keep the maximum in width
          SetHeight(ref minSize, Math.Max(GetHeight(minSubSize), GetHeight(minSize)));
          // compute the sum of the heights
          SetWidth(ref minSize, GetWidth(minSize) + GetWidth(minSubSize));
          
          // Only shapes with a nonzero extent along the stack count for gaps. With no such shapes
          // the count stays 0, so gap * -1 is added and the result can drop below zero.
          if (GetWidth(minSubSize) > 0)
            shapeCounter ++;
        }
      }
      // add the forced space between two shapes
      SetWidth(ref minSize, GetWidth(minSize) + gap * (shapeCounter - 1));
      return minSize;
    }

    /**
     * @see LayoutManager#maximumLayoutSize
     * This implementation gets the maximum sizes of the shapes in 
     * this container using that information to return the maximum sizes
     * that this layout needs to display those shapes.  If the orientation
     * is vertical the maximum width is the maximum, computed across all the shapes,
     * of the maximum widths and the maximum height is the sum of the maximum heights.
     * Corresponding actions are taken if orientation is horizontal.
     * The maximum size is then increased by the gap width between shapes.
     */
    public virtual Size getMaximumLayoutSize(IShapeCollection container, Size size) 
    {
      Size maxSize = new Size(0 ,0);
      int shapeCounter = 0;
      foreach (INodeShape s in container.Shapes) 
      {
        if (s != null && s.Visible) 
        {
          Size maxSubSize = s.getMaximumSize(size);
          // keep the maximum in width
          SetHeight(ref maxSize, Math.Max(GetHeight(maxSubSize), GetHeight(maxSize)));
          // compute the sum of the heights
          SetWidth(ref maxSize, GetWidth(maxSize) + GetWidth(maxSubSize));
          
          if (GetWidth(maxSubSize) > 0)
            shapeCounter ++;
        }
      }
      // add the forced space between two shapes
      SetWidth(ref maxSize, GetWidth(maxSize) + gap * (shapeCounter - 1));
      return maxSize;
    }

    public virtual Size getPreferredLayoutSize(IShapeCollection container, Size size) 
    {
      Size prefSize = new Size(0 ,0);
      int shapeCounter = 0;
      foreach (INodeShape s in container.Shapes) 
      {
        if (s != null && s.Visible) 
        {
          Size prefSubSize = s.getPreferredSize(size);
          // keep the maximum in width
          SetHeight(ref prefSize, Math.Max(GetHeight(prefSubSize), GetHeight(prefSize)));
          // compute the sum of the heights
          SetWidth(ref prefSize, GetWidth(prefSize) + GetWidth(prefSubSize));
          
          if (GetWidth(prefSubSize) > 0)
            shapeCounter ++;
        }
      }
      // add the forced space between two shapes
      SetWidth(ref prefSize, GetWidth(prefSize) + gap * (shapeCounter - 1));
      return prefSize;
    }
    /**
     * @see LayoutManager#layoutContainer
     * This implementation first gets all the sizes (minimum, maximum and preferred) of the
     * shapes in this container and then compares them to the available size:
     * if this available size is greater than the sum of the maximum heights (orientation vertical),
     * each shape is expanded to its max size.
     * If this available size is less than the sum of the minimum heights (orientation verticla),
     * each shape is decreased to its min size.
     * If this available size is between the sums of the minimum and the maximum sizes, the resizing
     * will be done using an equal rate from the min and max values of the minimum widths so that the
     * shapes will share the same min space. Note that, if all the min sizes are equal (null for example),
     * they're resized as they are as small as possible and them each extra space is shared and added to
     * each shape size in a fair manner.
     * The spacing is calculated rate by rate using a rate that represents the number of space
     * that lies between every pair of shape.
     */
    public virtual void layout(IShapeCollection container)
    {
      // Return before reading the container bounds, so an empty container is left untouched.
      if (container.ShapeCount == 0) // nothing to layout
        return;
      
      Rectangle displayBox = container.getBounds();
      int preferredWidth = 0;
      int minWidth = 0;
      int maxWidth = 0;
      // Counts shapes whose constraint carries USEEXTRASPACE. In the max and preferred branches
      // these shapes split the leftover length evenly.
      int count_RIGDERS = 0;
      // Number of shapes with "useExtraSpace" atribute set to true
      int count_HRS = 0;
      int spaceRatio =0;
      // Counts shapes that take part in gap spacing: shapes with a nonzero preferred length, plus
      // extra-space shapes even when their preferred length is zero.
      int count_Shapes = 0;
      // An insertion-ordered table, so the sizing loops below visit shapes in container order and
      // each shape's position follows the one before it.
      LinkedHashtable shapes = new LinkedHashtable();
      
      foreach (INodeShape s in container.Shapes) 
      {
        if (s != null && s.Visible) 
        {
          Size prefSubSize = s.getPreferredSize(displayBox.Size);
          Size minSubSize = s.getMinimumSize(displayBox.Size);
          Size maxSubSize = s.getMaximumSize(displayBox.Size);
          
          // Sum saturates at ViewConstants.MAX_SIZE_W instead of wrapping, so a shape reporting a
          // huge maximum cannot turn the totals negative.
          preferredWidth = Sum(preferredWidth, GetWidth(prefSubSize));
          minWidth = Sum(minWidth, GetWidth(minSubSize));
          maxWidth = Sum(maxWidth, GetWidth(maxSubSize));
          bool useExtraSpace = false;
          StackLayout.Constraints constraint = s.Constraints as StackLayout.Constraints;
          if (constraint != null && constraint.checkConstraint(StackLayout.Constraints.USEEXTRASPACE)) 
          {
            count_RIGDERS ++;
            useExtraSpace = true;
          }
          if (GetWidth(prefSubSize) > 0)
          {
            count_HRS ++;
            count_Shapes ++;
          }
          else if(useExtraSpace)
            count_Shapes++;
          
          shapes.Add(s, new ShapeInfo(minSubSize, maxSubSize, prefSubSize, useExtraSpace));
        }
      }	
      {// "fair share extra space" allocation policy...
        int oneRiggerExtraSpace = 0;
        // maxX is the far edge of the box along the stack (Right or Bottom), not its length. X1 is
        // the length left for shapes after the gaps, e.g. 200 - (3 - 1) * 10 = 180.
        int curX = GetX(displayBox), maxX = GetWidth(displayBox),
          curY = GetY(displayBox), Y1 = GetHeight(displayBox.Size),
          X1 = GetWidth(displayBox.Size) - ( count_HRS - 1) * gap;
        
        // The branches are tried in order: minimum sizes, then maximum sizes, then preferred
        // sizes, then sizes shrunk between minimum and preferred. Each branch ends the method, so
        // the first test that matches decides the sizing.
        if (minWidth >= X1)
        {					// each shape is resized to its MIN size.
          foreach (INodeShape s in shapes.Keys)		
          {
            ShapeInfo shapeInfo = (ShapeInfo) shapes[s];
            int shapeWidth = GetWidth(shapeInfo.min);
            // Clips the last shape at the box's far edge. The result can reach zero or go
            // negative, and a non-positive length does not move curX.
            if (curX + shapeWidth > maxX) shapeWidth = maxX - curX;
            s.Location = createPointByOrientation(curX, curY);
            s.Size = createSizeByOrientation(shapeWidth,Y1);
            if (shapeWidth > 0)
              curX += shapeWidth + gap;
          }
          return;
        }
        if (maxWidth <= X1)	
        {					// each shape is resized to its MAX size.
          if (count_RIGDERS > 0) 	// handles the "HORIZONTAL_Rigger" constraint
          {
            // X1 is recomputed with count_Shapes, so zero-length extra-space shapes also get a
            // gap. Each extra-space shape then gets an equal share, truncated: (180 - 150) / 4 =
            // 7.
            X1 = GetWidth(displayBox.Size) - (count_Shapes - 1) * gap;
            oneRiggerExtraSpace = (int) ((float)(X1 - maxWidth) / count_RIGDERS);
          }
          foreach (INodeShape s in shapes.Keys)		
          {
            ShapeInfo shapeInfo = (ShapeInfo) shapes[s];
            int shapeWidth = GetWidth(shapeInfo.max);
            if (shapeInfo.extraSpace_Rigger)
              shapeWidth += oneRiggerExtraSpace;	
            s.Location = createPointByOrientation(curX, curY);
            s.Size = createSizeByOrientation(shapeWidth,Y1);
            if (shapeWidth > 0)
              curX += shapeWidth + gap;
          }
          return;
        }
        if (preferredWidth <= X1)
        {					// each shape is sized to its CALCULATED PREFERRED size
          if (count_RIGDERS > 0) 	// handles the "HORIZONTAL_Rigger" constraint
          {
            X1 = GetWidth(displayBox.Size) - (count_Shapes - 1) * gap;
            oneRiggerExtraSpace = (int) ((float)(X1 - preferredWidth) / count_RIGDERS);
          }
          foreach (INodeShape s in shapes.Keys)		
          {
            ShapeInfo shapeInfo = (ShapeInfo) shapes[s];
            int shapeWidth = GetWidth(shapeInfo.pref);
            if (shapeInfo.extraSpace_Rigger)
              shapeWidth += oneRiggerExtraSpace;			
            // Extra space never pushes a shape past its maximum, so part of the leftover length
            // may stay unused.
            if (shapeWidth > GetWidth(shapeInfo.max))
              shapeWidth = GetWidth(shapeInfo.max);
            s.Location = createPointByOrientation(curX, curY);
            s.Size = createSizeByOrientation(shapeWidth,Y1);
            if (shapeWidth > 0)
              curX += shapeWidth + gap;
          }
          return;
        }
        if (preferredWidth > X1)
        {					// each shape is sized to its SHRINKED PREFERRED size
          // Each shape gets the same fraction of its min-to-preferred range. For example, X1 =
          // 150, min 100 and preferred 200 give a ratio of 0.5, so a shape with min 20 and
          // preferred 60 gets 40. This branch is reached only when minWidth < X1 < preferredWidth,
          // so the divisor is positive.
          double shapeWidthRatio = ((double)(X1 - minWidth)) / ((double)(preferredWidth - minWidth));
          foreach (INodeShape s in shapes.Keys)		
          {
            ShapeInfo shapeInfo = (ShapeInfo) shapes[s];
            
            int MinShapeWidth = GetWidth(shapeInfo.min);
            int MaxShapeWidth = GetWidth(shapeInfo.pref);
            
            int shapeWidth = MinShapeWidth + (int) (shapeWidthRatio * (MaxShapeWidth - MinShapeWidth));					
            s.Location = createPointByOrientation(curX, curY);
            s.Size = createSizeByOrientation(shapeWidth, Y1);
            if (shapeWidth > 0)
              curX += shapeWidth + gap;
          }
        }
      }
    }
    
    /// <summary>
    /// Overflow-checked additions that return MAX_SIZE_W on overflow, so summed sizes saturate
    /// instead of wrapping.
    /// </summary>
    protected int Sum(int a, int b, int c)
    {
      try
      {return checked (a + b +c);}
      catch (System.OverflowException){return ViewConstants.MAX_SIZE_W;}
    }
    
    protected int Sum(int a, int b)
    {
      try
      {return checked (a + b);}
      catch (System.OverflowException){return ViewConstants.MAX_SIZE_W;}
    }
    
    /// <summary>
    /// Represents the constraints associated with shapes manipuled by this object
    /// </summary>
    public class Constraints 
    {
      /// <summary>
      /// A bit set. Constructor flags are ORed in, and checkConstraint tests any overlap with a
      /// given bit.
      /// </summary>
      private int mask = 0;
      public static int USEEXTRASPACE = 1;
      
      /// <summary>
      /// Creates a new instance of constraint
      /// </summary>
      /// <param name="constr">
      /// Defines the constraint (USEEXTRASPACE = is this a good rider that could stick to the other shapes ?)
      /// </param>
      public Constraints(int constr)
      {
        mask |= constr;
      }
      
      /// <summary>
      /// Check whether given bit is in the bitmask of this constraint
      /// </summary>
      /// <param name="constr">the bit to test</param>
      /// <returns>true : given constraint is set, false : not</returns>
      public bool checkConstraint(int constr)
      {
        return ((mask & constr) > 0);
      }
    }
    
    /// <summary>
    /// The Sizes (min, max, preferred) plus a boolean for a specific shape
    /// </summary>
    internal class ShapeInfo
    {
      internal System.Drawing.Size min    = Size.Empty;
      internal System.Drawing.Size max    = Size.Empty;
      internal System.Drawing.Size pref   = Size.Empty;
      internal bool    extraSpace_Rigger  = false;
      
      internal  ShapeInfo(Size minSize, Size maxSize, Size prefSize, bool useExtra)
      {
        min = minSize; max = maxSize; pref = prefSize;
        extraSpace_Rigger = useExtra;
      }
    }
    private int GetX(Rectangle r)
    {
      if (!isVertical)
        return r.Left;
      else
        return r.Top;
    }
    /// <summary>
    /// Returns the far edge (Right or Bottom), not the length. layout uses it as the end coordinate
    /// for clipping.
    /// </summary>
    private int GetWidth(Rectangle r)
    {
      if (!isVertical)
        return r.Right;
      else
        return r.Bottom;
    }
    private int GetY(Rectangle r)
    {
      if (!isVertical)
        return r.Top;
      else
        return r.Left;
    }
    /// <summary>
    /// Returns the far edge across the stack (Bottom or Right), not the cross length.
    /// </summary>
    private int GetHeight(Rectangle r)
    {
      if (!isVertical)
        return r.Bottom;
      else
        return r.Right;
    }	
    private int GetWidth(Size s)
    {
      if (!isVertical)
        return s.Width;
      else
        return s.Height;
    }
    private int GetHeight(Size s)
    {
      if (!isVertical)
        return s.Height;
      else
        return s.Width;
    }
    /// <summary>
    /// In vertical mode the stack length is stored in Height. SetHeight below swaps the same way.
    /// </summary>
    private void SetWidth(ref Size s, int X)
    {
      if (isVertical)
        s.Height = X;
      else
        s.Width = X;
    }
    private void SetHeight(ref Size s, int Y)
    {
      if (isVertical)
        s.Width = Y;
      else
        s.Height = Y;
    }
  }
}
