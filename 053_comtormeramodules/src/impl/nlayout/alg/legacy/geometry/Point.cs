namespace com.tormera.modules.impl.nlayout.alg.legacy.geometry {
    using System;
    
    using com.tormera.modules.impl.nlayout.alg.legacy.service.layout;
    
    /// <remarks>Point is an element for the algorithms that consists of an integer
    /// coordinates (x,y). Note that this class declares the methods of LayoutPoint interface
    /// and returns a basic implementation for this interface.</remarks>

    public sealed class Point : Element, com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutPoint {
        
        /// <remarks>The horizontal coordinate of the point.</remarks>
        public int x;
        
        /// <remarks>The vertical coordinate of the point.</remarks>
        public int y;
        
        /// <remarks>Returns new instance of Point with empty coordinates.</remarks>
        public Point() : base(null)
        {
        }
        
        /// <remarks>Returns new instance of Point with given coordinates.</remarks>
        public Point(int x, int y) : base(null)
        {
            this.x = x;
            this.y = y;
        }
        
        /// <remarks>Returns new instance of Point with given coordinates.</remarks>
        public Point(int x, int y, System.Object obj) : base(obj)
        {
            this.x = x;
            this.y = y;
        }
        
        /// <remarks>Sets the given coordinates.</remarks>
        public void  set(int x, int y)
        {
            this.x = x;
            this.y = y;
        }
        
        /// <remarks>Sets the given coordinates.</remarks>
        public void  set(int x, int y, System.Object obj)
        {
            this.x = x;
            this.y = y;
            setObject(obj);
        }
        
        /// <remarks>Returns true iff the argument is a point that has the same coordinates.</remarks>
        public override bool Equals(System.Object obj)
        {
            // Equality also requires the same attached object by reference, so two points at the
            // same coordinates with different attached objects are not equal. GetHashCode is not
            // overridden to match.
            if (obj != null && obj is Point)
            {
                Point that = (Point) obj;
                if (this.x == that.x && this.y == that.y && this.myObject == that.myObject)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }
        
        /// <remarks>Shifts the element for some offset.</remarks>
        public override void shift(int dx, int dy)
        {
            x += dx;
            y += dy;
        }
        
        /// <remarks>Performs transponation around y == x.</remarks>
        public override void transponate()
        {
            int temp = x;
            x = y;
            y = temp;
        }
        
        /// <remarks>Returns left side of this.</remarks>
        public override int getLeft()
        {
            return x;
        }
        
        /// <remarks>Returns right side of this.</remarks>
        public override int getRight()
        {
            return x;
        }
        
        /// <remarks>Returns top side of this.</remarks>
        public override int getTop()
        {
            return y;
        }
        
        /// <remarks>Returns bottom side of this.</remarks>
        public override int getBottom()
        {
            return y;
        }
        
        /// <remarks>Interface method, returns the textual representation of this object.</remarks>
        public override System.String ToString()
        {
            // The output looks like "Point(3,4)", or "Point(3,4,obj)" when an object is attached.
            System.String rez = new System.Text.StringBuilder().Append("Point(").Append(new System.Text.StringBuilder().Append(this.x).Append(",")).Append(new System.Text.StringBuilder().Append(this.y).Append((this.getObject() != null) ? new System.Text.StringBuilder().Append(",").Append(this.getObject()).Append(")").ToString() : ")")).ToString();

            return rez;
        }
        
        /// <remarks>Gets X coordinate of LayoutPoint.</remarks>
        public int getX()
        {
            return x;
        }
        
        /// <remarks>Gets Y coordinate of LayoutPoint.</remarks>
        public int getY()
        {
            return y;
        }

        /// <remarks>Sets X coordinate of LayoutPoint.</remarks>
        public void  setX(int x) {
            this.x = x;
        }

        /// <remarks>Sets Y coordinate of LayoutPoint.</remarks>
        public void  setY(int y) {
            this.y = y;
        }
    }
}
