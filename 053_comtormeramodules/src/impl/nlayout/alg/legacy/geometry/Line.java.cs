using Math = java.lang.Math;

namespace com.tormera.modules.impl.nlayout.alg.legacy.geometry
{
/** Represents an straight line with integer coordinates.
 * It can be intersected by Boxes.
 */
public sealed class Line : Element
{
    public int x1;
    public int y1;
    public int x2;
    public int y2;

    /**
     * Creates a new Line with the specified points A(x1, y1), B(x2, y2)
     */
    public Line(int x1, int y1, int x2, int y2)
        : base(null)
    {
        this.x1 = x1;
        this.y1 = y1;
        this.x2 = x2;
        this.y2 = y2;
    }

    /**
     * Same as Line(x1,y1,x2,y2) but attaches an object.
     */
    public Line(int x1, int y1, int x2, int y2, object obj)
        : base(obj)
    {
        this.x1 = x1;
        this.y1 = y1;
        this.x2 = x2;
        this.y2 = y2;
    }

    /**
     * Sets this line's geometry 
     */
    public void set(int x1, int y1, int x2, int y2)
    {
        this.x1 = x1;
        this.y1 = y1;
        this.x2 = x2;
        this.y2 = y2;
    }

    /**
     * Sets this line's geometry and attaches an object
     */
    public void set(int x1, int y1, int x2, int y2, object obj)
    {
        this.x1 = x1;
        this.y1 = y1;
        this.x2 = x2;
        this.y2 = y2;
        setObject(obj);
    }
    
    /**
     * Tests if specified line equals this line
     */
    public override bool Equals(object obj)
    {
        if(obj!=null && obj is Line)
        {
            Line line=(Line)obj;
            // Lines match in either direction, so A→B equals B→A, and they also need the same
            // attached object by reference.
            return ((x1==line.x1 && x2 == line.x2 && y1==line.y1 && y2==line.y2) 
                    || (x1==line.x2 && x2 == line.x1 && y1==line.y2 && y2==line.y1)) && myObject==line.myObject;
        }
        return false;
    }

    /**
     * Transposes the geometry of this line
     */
    public override void shift(int dx, int dy)
    {
        x1 += dx;
        x2 += dx;
        y1 += dy;
        y2 += dy;
    }
    /**
     * Transpones the geometry of this line.
     */
    public override void transponate()
    {
        // Swapping x and y within each endpoint mirrors the line across the diagonal y=x.
        int tmp = x1;
        x1 = y1; y1 = tmp;
        tmp = x2;
        x2 = y2; y2 = tmp;
    }
    
    /**
     * Provides the x1 field of this line as prop
     */
    public int getX1()
    {
        return x1;
    }

    /**
     * Provides the y1 field of this line as prop
     */
    public int getY1()
    {
        return y1;
    }

    /**
     * Provides the x2 field of this line as prop
     */
    public int getX2()
    {
        return x2;
    }

    /**
     * Provides the y2 field of this line as prop
     */
    public int getY2()
    {
        return y2;
    }

    /**
     * Get x-coordinate of the left most corner of this line
     */
    public override int getLeft()
    {
        return Math.min(x1, x2);
    }
    
    /**
     * Get x-coordinate of the right most corner of this line
     */
    public override int getRight()
    {
        return Math.max(x1, x2);
    }

    /**
     * Get y-coordinate of the upper most corner of this line
     */
    public override int getTop()
    {
        return Math.min(y1, y2);
    }

    /**
     * Get y-coordinate of the lower most corner of this line
     */
    public override int getBottom()
    {
        return Math.max(y1, y2);
    }
    
    /// <summary>
    /// Integer arithmetic. The multiplication happens before the division, so the result truncates
    /// toward zero, and the product can overflow for large coordinates. A vertical line (x1==x2)
    /// throws DivideByZeroException.
    /// </summary>
    public int calculateIntersectionWithVertical(int x)
    {
        return (y1+(x-x1)*(y1-y2)/(x1-x2));
    }

    /// <summary>
    /// The same rules apply as for the vertical case. A horizontal line (y1==y2) divides by zero.
    /// </summary>
    public int calculateIntersectionWithHorizontal(int y)
    {
        return (x1+(y-y1)*(x1-x2)/(y1-y2));
    }

    /**
     * Returns a string representation of the line
     */
    public override string ToString()
    {
	    return "Line("+x1+","+y1+","+x2+","+y2+
		((getObject()!=null) ? ","+getObject()+")" : ")");
    }
}
}
