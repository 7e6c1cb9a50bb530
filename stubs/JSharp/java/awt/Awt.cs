// Stands in for the J# class library: the java.awt geometry that the layout code works with
// (points, sizes, rectangles, polygons), plain int fields as in Java.
namespace java.awt
{
    /// <summary>Anything with an outline; the layout code only tests for it.</summary>
    public interface Shape
    {
        Rectangle getBounds();
    }

    /// <summary>A user-interface component; the layout modules declare it as their settings UI.</summary>
    public abstract class Component
    {
    }

    public class Point
    {
        public int x;
        public int y;

        public Point() { }
        public Point(int x, int y) { this.x = x; this.y = y; }
        public Point(Point p) : this(p.x, p.y) { }

        public virtual double getX() { return x; }
        public virtual double getY() { return y; }
        public virtual Point getLocation() { return new Point(x, y); }
        public virtual void setLocation(Point p) { setLocation(p.x, p.y); }
        public virtual void setLocation(int x, int y) { this.x = x; this.y = y; }

        /// <summary>Point.setLocation(double, double): each coordinate rounded to the nearest int.</summary>
        public virtual void setLocation(double x, double y)
        {
            this.x = (int)global::System.Math.Floor(x + 0.5);
            this.y = (int)global::System.Math.Floor(y + 0.5);
        }
        public virtual void move(int x, int y) { setLocation(x, y); }
        public virtual void translate(int dx, int dy) { x += dx; y += dy; }
        public virtual double distance(Point p) { return distance(p.x, p.y); }
        public virtual double distance(double px, double py)
        {
            double dx = px - x, dy = py - y;
            return global::System.Math.Sqrt(dx * dx + dy * dy);
        }

        public override bool Equals(object o) { var p = o as Point; return p != null && p.x == x && p.y == y; }
        public override int GetHashCode() { return x * 31 + y; }
        public override string ToString() { return "java.awt.Point[x=" + x + ",y=" + y + "]"; }
    }

    public class Dimension
    {
        public int width;
        public int height;

        public Dimension() { }
        public Dimension(int width, int height) { this.width = width; this.height = height; }
        public Dimension(Dimension d) : this(d.width, d.height) { }

        public virtual double getWidth() { return width; }
        public virtual double getHeight() { return height; }
        public virtual Dimension getSize() { return new Dimension(width, height); }
        public virtual void setSize(int width, int height) { this.width = width; this.height = height; }
        public virtual void setSize(Dimension d) { setSize(d.width, d.height); }

        public override bool Equals(object o) { var d = o as Dimension; return d != null && d.width == width && d.height == height; }
        public override int GetHashCode() { return width * 31 + height; }
        public override string ToString() { return "java.awt.Dimension[width=" + width + ",height=" + height + "]"; }
    }

    public class Rectangle : Shape
    {
        public int x;
        public int y;
        public int width;
        public int height;

        public Rectangle() { }
        public Rectangle(int x, int y, int width, int height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public Rectangle(int width, int height) : this(0, 0, width, height) { }
        public Rectangle(Point p, Dimension d) : this(p.x, p.y, d.width, d.height) { }
        public Rectangle(Point p) : this(p.x, p.y, 0, 0) { }
        public Rectangle(Dimension d) : this(0, 0, d.width, d.height) { }
        public Rectangle(Rectangle r) : this(r.x, r.y, r.width, r.height) { }

        public virtual double getX() { return x; }
        public virtual double getY() { return y; }
        public virtual double getWidth() { return width; }
        public virtual double getHeight() { return height; }
        public virtual double getMinX() { return x; }
        public virtual double getMinY() { return y; }
        public virtual double getMaxX() { return (double)x + width; }
        public virtual double getMaxY() { return (double)y + height; }
        public virtual double getCenterX() { return x + width / 2.0; }
        public virtual double getCenterY() { return y + height / 2.0; }
        public virtual Point getLocation() { return new Point(x, y); }
        public virtual Dimension getSize() { return new Dimension(width, height); }
        public virtual Rectangle getBounds() { return new Rectangle(this); }

        public virtual void setBounds(int x, int y, int width, int height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public virtual void setBounds(Rectangle r) { setBounds(r.x, r.y, r.width, r.height); }
        public virtual void setLocation(int x, int y) { this.x = x; this.y = y; }
        public virtual void setLocation(Point p) { setLocation(p.x, p.y); }
        public virtual void setSize(int width, int height) { this.width = width; this.height = height; }
        public virtual void setSize(Dimension d) { setSize(d.width, d.height); }
        public virtual void move(int x, int y) { setLocation(x, y); }
        public virtual void resize(int width, int height) { setSize(width, height); }
        public virtual void translate(int dx, int dy) { x += dx; y += dy; }

        /// <summary>Widens the rectangle by h on the left and right and by v at the top and bottom.</summary>
        public virtual void grow(int h, int v) { x -= h; y -= v; width += 2 * h; height += 2 * v; }

        public virtual bool isEmpty() { return width <= 0 || height <= 0; }

        /// <summary>True when the point lies inside; the right and bottom edges are outside.</summary>
        public virtual bool contains(int px, int py)
        {
            return width > 0 && height > 0 && px >= x && py >= y && px < x + width && py < y + height;
        }
        public virtual bool contains(Point p) { return contains(p.x, p.y); }
        public virtual bool contains(Rectangle r)
        {
            return !isEmpty() && !r.isEmpty() && r.x >= x && r.y >= y && r.x + r.width <= x + width && r.y + r.height <= y + height;
        }
        public virtual bool inside(int px, int py) { return contains(px, py); }

        public virtual bool intersects(Rectangle r)
        {
            return !isEmpty() && !r.isEmpty() && r.x < x + width && r.y < y + height && x < r.x + r.width && y < r.y + r.height;
        }

        /// <summary>The common part; when there is none, the width or height is negative or zero.</summary>
        public virtual Rectangle intersection(Rectangle r)
        {
            int x1 = global::System.Math.Max(x, r.x), y1 = global::System.Math.Max(y, r.y);
            int x2 = global::System.Math.Min(x + width, r.x + r.width), y2 = global::System.Math.Min(y + height, r.y + r.height);
            return new Rectangle(x1, y1, x2 - x1, y2 - y1);
        }

        /// <summary>The smallest rectangle holding both.</summary>
        public virtual Rectangle union(Rectangle r)
        {
            int x1 = global::System.Math.Min(x, r.x), y1 = global::System.Math.Min(y, r.y);
            int x2 = global::System.Math.Max(x + width, r.x + r.width), y2 = global::System.Math.Max(y + height, r.y + r.height);
            return new Rectangle(x1, y1, x2 - x1, y2 - y1);
        }

        /// <summary>Grows the rectangle just enough to take in the point.</summary>
        public virtual void add(int px, int py)
        {
            int x1 = global::System.Math.Min(x, px), y1 = global::System.Math.Min(y, py);
            int x2 = global::System.Math.Max(x + width, px), y2 = global::System.Math.Max(y + height, py);
            setBounds(x1, y1, x2 - x1, y2 - y1);
        }
        public virtual void add(Point p) { add(p.x, p.y); }
        public virtual void add(Rectangle r) { setBounds(union(r)); }

        public override bool Equals(object o)
        {
            var r = o as Rectangle;
            return r != null && r.x == x && r.y == y && r.width == width && r.height == height;
        }
        public override int GetHashCode() { return ((x * 31 + y) * 31 + width) * 31 + height; }
        public override string ToString() { return "java.awt.Rectangle[x=" + x + ",y=" + y + ",width=" + width + ",height=" + height + "]"; }
    }

    public class Polygon : Shape
    {
        public int npoints;
        public int[] xpoints = new int[4];
        public int[] ypoints = new int[4];

        /// <summary>The bounds last worked out, or null until they are asked for.</summary>
        protected Rectangle bounds;

        public Polygon() { }
        public Polygon(int[] xpoints, int[] ypoints, int npoints)
        {
            this.npoints = npoints;
            this.xpoints = (int[])xpoints.Clone();
            this.ypoints = (int[])ypoints.Clone();
        }

        public virtual void addPoint(int x, int y)
        {
            if (npoints == xpoints.Length)
            {
                global::System.Array.Resize(ref xpoints, npoints * 2);
                global::System.Array.Resize(ref ypoints, npoints * 2);
            }
            xpoints[npoints] = x;
            ypoints[npoints] = y;
            npoints++;
            if (bounds != null) bounds.add(x, y);
        }

        public virtual Rectangle getBounds()
        {
            if (npoints == 0) return new Rectangle();
            if (bounds == null)
            {
                bounds = new Rectangle(xpoints[0], ypoints[0], 0, 0);
                for (int i = 1; i < npoints; i++) bounds.add(xpoints[i], ypoints[i]);
            }
            return new Rectangle(bounds);
        }

        /// <summary>Object.clone() for Java classes, which subclasses override.</summary>
        public virtual new object MemberwiseClone() { return base.MemberwiseClone(); }
    }
}
