using Math = java.lang.Math;

namespace com.tormera.modules.impl.nlayout.alg.legacy.geometry
{
/// <summary>
/// Corner A is (x, y). The side of length w runs along (cos, sin) to B, and the side of length h
/// runs along (-sin, cos) to D. C is opposite A. sin and cos are kept separately and are never
/// checked to satisfy sin²+cos²=1.
/// </summary>
public class GRectangle : Element
{
    public int x;
    public int y;
    public int w;
    public int h;
    public float sin,cos;
    
    /** 
     * Creates a new GRectangle that intersects the left top corner of
     * the rectangle with the point speciefied by x, y, has width w
     * and height h, and is rotated by sine and cosine angles.
     */
    public GRectangle(int x, int y, int w, int h, float sin, float cos)
        : base(null)
    {
        this.x=x;
        this.y=y;
        this.w=w;
        this.h=h;
        this.sin=sin;
        this.cos=cos;
    }
    
    /** 
     * Same as GRectangle(x,y,w,h,sin,cos) but attaches a custom
     * object to this rectangle.
     */
    public GRectangle(int x, int y, int w, int h, float sin, float cos, object obj)
        : base(obj)
    {
        this.x=x;
        this.y=y;
        this.w=w;
        this.h=h;
        this.sin=sin;
        this.cos=cos;
    }
    
    /**
     * Sets this rectangle's geometry
     */
    public void set(int x, int y, int w, int h, float sin, float cos)
    {
        this.x=x;
        this.y=y;
        this.w=w;
        this.h=h;
        this.sin=sin;
        this.cos=cos;
    }
    
    /**
     * Sets this rectangle's geometry and attaches an object
     */
    public void set(int x, int y, int w, int h, float sin, float cos, object obj)
    {
        this.x=x;
        this.y=y;
        this.w=w;
        this.h=h;
        this.sin=sin;
        this.cos=cos;
        setObject(obj);
    }
    
    /**
     * Changes this rectangle's x
     */
    public void setX(int x)
    {
        this.x=x;
    }
    
    /**
     * Changes this rectangle's y
     */
    public void setY(int y)
    {
        this.y=y;
    }
    
    /**
     * Changes this rectangle's width
     */
    public void setWidth(int w)
    {
        this.w=w;
    }
    
    /**
     * Changes this rectangle's height
     */
    public void setHeight(int h)
    {
        this.h=h;
    }
    
    /**
     * Changes the sine of this rectangle's rotated angle
     */
    public void setSin(float sin)
    {
        this.sin=sin;
    }
    
    /**
     * Changes the cosine of this rectangle's rotated angle
     */
    public void setCos(float cos)
    {
        this.cos=cos;
    }
    
    /**
     * Returns this rectangle's x
     */
    public int getX()
    {
        return x;
    }
    
    /**
     * returns this rectangle's y
     */
    public int getY()
    {
        return y;
    }
    
    /**
     * Returns this rectangle's width
     */
    public int getWidth()
    {
        return w;
    }
    
    /**
     * Returns this rectangle's height
     */
    public int getHeight()
    {
        return h;
    }
    
    /**
     * Returns the sine of the rotated angle of this rectangle 
     */
    public float getSin()
    {
        return sin;
    }
    
    /**
     * Returns the cosine of the rotated angle of this rectangle
     */
    public float getCos()
    {
        return cos;
    }
    
    /**
     * Transposes the geometry of this rectangle
     */
    public override void shift(int dx, int dy)
    {
        x+=dx;
        y+=dy;
    }
    
    /**
     * Transpones the geometry of this rectangle.
     */
    public override void transponate()
    {
        int tx=x;
        // Both new coordinates are computed from the old values, so x is saved in tx first.
        // Assigning y before saving x would feed the new x into it.
        x = Math.round(y+h*cos);
        y = Math.round(tx-h*sin);
        // Swapping sin and cos mirrors the angle across the diagonal, so the w side is now
        // measured along the swapped axes. With sin=0 and cos=1 the result is sin=1 and cos=0.
        float a=sin;
        sin=cos;
        cos=a;
    }
    
    /**
     * Tests if another rectangle's geometry equals this
     * rectangle's geometry
     */
    public override bool Equals(object obj)
    {
        // Equality requires the same attached object by reference. Two rectangles with equal
        // geometry but different objects are not equal. GetHashCode is not overridden alongside
        // this.
        if(obj!=null && obj is GRectangle)
        {
            GRectangle r=(GRectangle)obj;
            return (x==r.x && y==r.y && w==r.w && h==r.h && 
                    sin==r.sin &&cos==r.cos && myObject==r.myObject);
        }
        return false;
    }
    
    /**
     * Set's rectangle's geometry so that left top corner will be
     * moved to the specified position
     */
    public void setLeftTopAt(int x, int y)
    {
        this.x=x;
        this.y=y;
    }
    
    /**
     * Set's rectangle's geometry so that left bottom corner will be
     * moved to the specified position
     */
    public void setLeftBottomAt(int x, int y)
    {
        // Corner D sits at A + h*(-sin, cos), so A = D + (h*sin, -h*cos). Each term is rounded
        // separately, so anchoring and then reading D back can be off by one.
        this.x=x+Math.round(h*sin);
        this.y=y-Math.round(h*cos);
    }

    /**
     * Set's rectangle's geometry so that left center will be
     * moved to the specified position
     */
    public void setLeftCenterAt(int x, int y)
    {
        this.x = x+Math.round(h*sin/2f);
        this.y = y-Math.round(h*cos/2f);    
    }
    
    /**
     * Set's rectangle's geometry so that right top corner will be
     * moved to the specified position
     */
    public void setRightTopAt(int x, int y)
    {
        this.x=x-Math.round(w*cos);
        this.y=y-Math.round(w*sin);
    }

    /**
     * Set's rectangle's geometry so that center top will be
     * moved to the specified position
     */
    public void setCenterTopAt(int x, int y)
    {
        this.x=x-Math.round(w*cos/2f);
        this.y=y-Math.round(w*sin/2f);
    }
    
    /**
     * Set's rectangle's geometry so that right bottom corner will be
     * moved to the specified position
     */
    public void setRightBottomAt(int x, int y)
    {
        // C = A + (w*cos - h*sin, w*sin + h*cos), and this solves that for A. Rounding the whole
        // expression once keeps the error to at most one unit per axis.
        this.x = x+Math.round(h*sin-w*cos);
        this.y = y-Math.round(h*cos+w*sin);
    }
    
    /**
     * Set's rectangle's geometry so that center will be
     * moved to the specified position
     */
    public void setCenterAt(int x, int y)
    {
        // This is half of the C offset, i.e. the midpoint of diagonal AC. Example: w=10, h=4,
        // sin=0, cos=1 gives x = cx-5 and y = cy-2.
        this.x = x+Math.round((h*sin-w*cos)/2f);
        this.y = y-Math.round((h*cos+w*sin)/2f);
    }
    
    /**
     * Set's rectangle's geometry so that right center will be
     * moved to the specified position
     */
    public void setRightCenterAt(int x, int y)
    {
        this.x = x+Math.round(h*sin/2f-w*cos);
        this.y = y-Math.round(h*cos/2f+w*sin);
    }
    /**
     * Set's rectangle's geometry so that center bottom will be
     * moved to the specified position
     */
    public void setCenterBottomAt(int x, int y)
    {
        // This is the midpoint of side DC, that is, D plus half of the w side.
        this.x = x+Math.round(h*sin-w*cos/2f);
        this.y = y-Math.round(h*cos+w*sin/2f);
    }
    
    /**
     * Set's rectangle's geometry so that it is translated towards
     * the left side of the supergiven rectangle. The argument
     * x1,y1,x2,y2 form the supergiven rectangle.
     */
    public void setLeftAt(int x1, int y1, int x2, int y2)
    {
        // Each m is how far a corner lies right of the box edge at that corner's y. Shifting by
        // the smallest m brings the leftmost-reaching corner onto the edge. Only x changes, and a
        // negative min moves the rectangle right.
        int m1=calculateX1()-Geometer.calculateIntersectionWithHorizontal(x1, y1, x2, y2, calculateY1());
        int m2=calculateX2()-Geometer.calculateIntersectionWithHorizontal(x1, y1, x2, y2, calculateY2());
        int m3=calculateX3()-Geometer.calculateIntersectionWithHorizontal(x1, y1, x2, y2, calculateY3());
        int m4=calculateX4()-Geometer.calculateIntersectionWithHorizontal(x1, y1, x2, y2, calculateY4());
        int min=Math.min(m1,  Math.min(m2, Math.min(m3,m4)));
        x-=min;
    }

    /**
     * Set's rectangle's geometry so that it is translated towards
     * the right side of the supergiven rectangle. The argument
     * x1,y1,x2,y2 form the supergiven rectangle.
     */
    public void setRightAt(int x1, int y1, int x2, int y2)
    {
        // Mirror of setLeftAt. The smallest gap to the edge decides the shift, so no corner
        // crosses it.
        int m1=Geometer.calculateIntersectionWithHorizontal(x1, y1, x2, y2, calculateY1())-calculateX1();
        int m2=Geometer.calculateIntersectionWithHorizontal(x1, y1, x2, y2, calculateY2())-calculateX2();
        int m3=Geometer.calculateIntersectionWithHorizontal(x1, y1, x2, y2, calculateY3())-calculateX3();
        int m4=Geometer.calculateIntersectionWithHorizontal(x1, y1, x2, y2, calculateY4())-calculateX4();
        int min=Math.min(m1,  Math.min(m2, Math.min(m3,m4)));
        x+=min;
    }

    /**
     * Set's rectangle's geometry so that it is translated towards
     * the top side of the supergiven rectangle. The argument
     * x1,y1,x2,y2 form the supergiven rectangle.
     */
    public void setTopAt(int x1, int y1, int x2, int y2)
    {
        // This is the vertical counterpart. Each corner's y is measured against the box's
        // intersection at that corner's x, and only y is moved.
        int m1=calculateY1()-Geometer.calculateIntersectionWithVertical(x1, y1, x2, y2, calculateX1());
        int m2=calculateY2()-Geometer.calculateIntersectionWithVertical(x1, y1, x2, y2, calculateX2());
        int m3=calculateY3()-Geometer.calculateIntersectionWithVertical(x1, y1, x2, y2, calculateX3());
        int m4=calculateY4()-Geometer.calculateIntersectionWithVertical(x1, y1, x2, y2, calculateX4());
        int min=Math.min(m1,  Math.min(m2, Math.min(m3,m4)));
        y-=min;        
    }
    /**
     * Set's rectangle's geometry so that it is translated towards
     * the bottom side of the supergiven rectangle. The argument
     * x1,y1,x2,y2 form the supergiven rectangle.
     */
    public void setBottomAt(int x1, int y1, int x2, int y2)
    {
        int m1=Geometer.calculateIntersectionWithVertical(x1, y1, x2, y2, calculateX1())-calculateY1();
        int m2=Geometer.calculateIntersectionWithVertical(x1, y1, x2, y2, calculateX2())-calculateY2();
        int m3=Geometer.calculateIntersectionWithVertical(x1, y1, x2, y2, calculateX3())-calculateY3();
        int m4=Geometer.calculateIntersectionWithVertical(x1, y1, x2, y2, calculateX4())-calculateY4();
        int min=Math.min(m1,  Math.min(m2, Math.min(m3,m4)));
        y+=min;                
    }

    /**
     * Get the x-coordinate of the left most corner of this rectangle
     */
    public sealed override int getLeft()
    {
        // The left extreme is the minimum over the four corners. D reaches left when sin>0, and B
        // reaches left when cos<0. Each term is added only when it points outward. This assumes
        // the side lengths w and h are non-negative.
        int x=this.x;
        if(sin>0)
        {
            x-=Math.round(h*sin);
        }
        if(cos<0)
        {
            x+=Math.round(w*cos);
        }
        return x;
    }
    
    /**
     * Get the x-coordinate of the right most corner of this rectangle.
     */
    public sealed override int getRight()
    {
        int x=this.x;
        if(sin<0)
        {
            x-=Math.round(h*sin);
        }
        if(cos>0)
        {
            x+=Math.round(w*cos);
        }
        return x;
    }

    /**
     * Get the y-coordinate of the upper most corner of this rectangle.
     */
    public sealed override int getTop()
    {
        int y=this.y;
        if(sin<0)
        {
            y+=Math.round(w*sin);
        }
        if(cos<0)
        {
            y+=Math.round(h*cos);
        }
        return y;
    }
    
    /**
     * Get the y-coordinate of the lower most corner of this rectangle
     */
    public sealed override int getBottom()
    {
        int y=this.y;
        if(sin>0)
        {
            y+=Math.round(w*sin);
        }
        if(cos>0)
        {
            y+=Math.round(h*cos);
        }
        return y;
    }
    
    /** 
     * Computes the maximum width of the bounding rectangle of
     * this rectangle which can occur when this rectangle is 
     * transposed 
     */
    public int calculateMaxWidth()
    {
        // The projected extents |h*sin| + |w*cos| give the axis-aligned width. Example: w=10, h=4,
        // sin=0.6, cos=0.8 gives 2+8=10. Because each term is rounded separately, the result can
        // differ by one from getRight()-getLeft().
        return Math.abs(Math.round(h*sin))+Math.abs(Math.round(w*cos));
    }

    /** 
     * Computes the maximum height of the bounding rectangle of
     * this rectangle which can occur when this rectangle is 
     * transposed 
     */
    public int calculateMaxHeight()
    {
        return Math.abs(Math.round(w*sin))+Math.abs(Math.round(h*cos));
    }
    
    
    /**
     * Calculates the bounding rectangle of this rectangle
     */
    public Rectangle calculateBoundingRectangle()
    {
        // The origin comes from getLeft/getTop and the size from the Max calculations. The edges
        // are therefore rounded independently and may not line up exactly.
        return new Rectangle(getLeft(), getTop(), calculateMaxWidth(), calculateMaxHeight());
    }

    /**
     * returns the x-coordinate of the point A
     */
    public int calculateX1()
    {
        return x;
    }
    /**
     * returns the y-coordinate of the point A
     */
    public int calculateY1()
    {
        return y;
    }

    /**
     * returns the x-coordinate of the point B
     */
    public int calculateX2()
    {
        return x+Math.round(w*cos);
    }
    /**
     * returns the y-coordinate of the point B
     */
    public int calculateY2()
    {
        return y+Math.round(w*sin);
    }
    
    /**
     * returns the x-coordinate of the point C
     */
    public int calculateX3()
    {
        return x+Math.round(w*cos-h*sin);
    }
    
    /**
     * returns the y-coordinate of the point C
     */
    public int calculateY3()
    {
        return y+Math.round(w*sin+h*cos);
    }
   
    /**
     * returns the x-coordinate of the point D
     */
    public int calculateX4()
    {
        return x-Math.round(h*sin);
    }
    /**
     * returns the y-coordinate of the point D
     */
    public int calculateY4()
    {
        return y+Math.round(h*cos);
    }

    
    public override string ToString()
    {
	    return "GRectangle("+x+","+y+","+w+","+h+","+java.lang.Float.toString(sin)+","+java.lang.Float.toString(cos)+
		((getObject()!=null) ? ","+getObject()+")" : ")");
    }
}
}
