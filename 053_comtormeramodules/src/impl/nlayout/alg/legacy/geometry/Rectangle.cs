/*
 * Rectangle is a geometry Element stored as a top-left corner plus width and height, with its
 * edges derived from those four numbers. LinesManager reads the edges through getLeft, getRight,
 * getTop and getBottom, widens them by its margin and visits every lattice cell in that range.
 * Equality, shifting and transposition all work on the corner and the size, so the edges follow
 * automatically.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy.geometry
{
    using System;
    
    public class Rectangle:Element
    {
        /// <remarks>The x coordinate of the left top corner
        /// of this Rectangle
        /// </remarks>
        private int x;
        /// <remarks>The y coordinate of the left top corner
        /// of this Rectangle
        /// </remarks>
        private int y;
        /// <remarks>The width of the Rectangle.</remarks>
        private int width;
        /// <remarks>The height of the Rectangle.</remarks>
        private int height;

        /// <summary>
        /// Passing null to the base leaves no attached object, so Equals matches this rectangle
        /// only to others that also carry null.
        /// </summary>
        public Rectangle(int left, int top, int w, int h) : base(null)
        {
            x = left;
            y = top;
            width = w;
            height = h;
        }
        
        public Rectangle(int left, int top, int w, int h, System.Object obj) : base(obj)
        {
            x = left;
            y = top;
            width = w;
            height = h;
        }
        
        public override bool Equals(System.Object obj)
        {
            if (obj != null && obj is Rectangle)
            {
                Rectangle rect = (Rectangle) obj;
                // The attached object is compared with ==, which on System.Object means reference
                // identity, so two rectangles with the same geometry but distinct objects are not
                // equal.
                if (x == rect.x && width == rect.width && y == rect.y && height == rect.height && myObject == rect.myObject)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }
        
        public void  set(int left, int top, int w, int h)
        {
            this.x = left;
            this.y = top;
            this.width = w;
            this.height = h;
        }
        
        public void  set(int left, int top, int w, int h, System.Object obj)
        {
            this.x = left;
            this.y = top;
            this.width = w;
            this.height = h;
            setObject(obj);
        }
        
        public  void  setX(int x)
        {
            this.x = x;
        }
        
        public void  setY(int y)
        {
            this.y = y;
        }
        
        public void  setWidth(int w)
        {
            this.width = w;
        }
        
        public void  setHeight(int h)
        {
            this.height = h;
        }
        
        public sealed override int getLeft()
        {
            return x;
        }
        
        public sealed override int getRight()
        {
            // The edge is computed, not stored: left 10 with width 5 gives right 15, and a width
            // of 0 makes right equal left, as for a Point.
            return x + width;
        }
        
        public sealed override int getTop()
        {
            return y;
        }
        
        public sealed override int getBottom()
        {
            return y + height;
        }
        
        public int getX()
        {
            return x;
        }
        
        public int getY()
        {
            return y;
        }
        
        public int getWidth()
        {
            return width;
        }
        
        public int getHeight()
        {
            return height;
        }
        
        public sealed override void  shift(int dx, int dy)
        {
            // Only the corner moves; width and height stay the same, so the right and bottom edges
            // shift by the same offset.
            x += dx;
            y += dy;
        }
        
        public override void  transponate()
        {
            // Swapping both the corner and the size mirrors the rectangle across y == x:
            // (2,3,10,4) becomes (3,2,4,10).
            int temp = x;
            x = y;
            y = temp;
            temp = width;
            width = height;
            height = temp;
        }
        
        public override System.String ToString()
        {
            // Produces text such as "Rectangle(2,3,10,4)", with ",object" added before the closing
            // parenthesis when an object is attached.
            System.String rez = new System.Text.StringBuilder().Append("Rectangle(").Append(new System.Text.StringBuilder().Append(this.x).Append(",")).Append(new System.Text.StringBuilder().Append(this.y).Append(",")).Append(new System.Text.StringBuilder().Append(this.width).Append(",")).Append(new System.Text.StringBuilder().Append(this.height).Append((this.getObject() != null) ? new System.Text.StringBuilder().Append(",").Append(this.getObject()).Append(")").ToString():")")).ToString();

            return rez;
        }
    }
}
