/*
 * Static helpers that convert geometry types between java.awt and System.Drawing and turn the
 * layout AffineTransform into the diagram one. They also route trace messages to
 * LoggerImpl.logStatic and compute angles. The nested HashtableValuesIterator exposes a
 * Hashtable's values as a java.util.Iterator.
 */
using System;
using com.tormera.modules.impl.nlayout;

namespace Elrevia.Together.Diagram.Layout.stub {

public class Util {
    /// <summary>
    /// Puts a single object, null included, into a one-element list and returns that list's
    /// enumerator.
    /// </summary>
    public static System.Collections.IEnumerator getSingleEnumerator(Object o) {
        System.Collections.ArrayList list = new System.Collections.ArrayList(1);
        list.Add(o);
        return list.GetEnumerator();
    }

    public static java.awt.Rectangle convert(System.Drawing.Rectangle r) {
        if (r.IsEmpty) {
            return new java.awt.Rectangle();
        }
        return new java.awt.Rectangle(r.X, r.Y, r.Width, r.Height);
    }

    /// <summary>
    /// java.awt's isEmpty is true whenever width or height is not positive, so such a rectangle
    /// loses its position. For example, (5,5,0,10) becomes (0,0,0,0).
    /// </summary>
    public static System.Drawing.Rectangle convert(java.awt.Rectangle r) {
        if (r.isEmpty()) {
            return System.Drawing.Rectangle.Empty;
        }
        return new System.Drawing.Rectangle(r.x, r.y, r.width, r.height);
    }

    /// <summary>
    /// The casts truncate toward zero, so (2.7, -1.5) becomes (2, -1).
    /// </summary>
    public static java.awt.Point convert(System.Drawing.PointF pt) {
        return new java.awt.Point((int)pt.X, (int)pt.Y);
    }

    
    public static java.awt.Dimension convert(System.Drawing.Size s) {
        return new java.awt.Dimension(s.Width, s.Height);
    }

    
    public static System.Drawing.Size convert(java.awt.Dimension s) { 
        return new System.Drawing.Size(s.width, s.height);
    }

    public static java.awt.Point convert(System.Drawing.Point pt) {
        return new java.awt.Point(pt.X, pt.Y);
    }

    public static System.Drawing.Point convert(java.awt.Point pt) {
        return new System.Drawing.Point(pt.x, pt.y);
    }

    /// <summary>
    /// getMatrix fills in the six affine coefficients, and these are passed unchanged to the
    /// diagram AffineTransform.
    /// </summary>
    public static Elrevia.Together.Diagram.Basics.Diagram.AffineTransform convert(com.tormera.modules.nlayout.graph.AffineTransform t) {
        double[] matrix = new double[6];
        t.getMatrix(matrix);
        return new Elrevia.Together.Diagram.Basics.Diagram.AffineTransform(matrix);
    }

    public static void trace(string s, int level) {
        LoggerImpl.logStatic(level, s);
    }

    public static void trace(string s) {
        LoggerImpl.logStatic(Logger.INFO, s);
    }

    /// <summary>
    /// args are substituted into s through String.Format's {0}-style placeholders.
    /// </summary>
    public static void trace(string s, Object[] args, int level) {
        LoggerImpl.logStatic(level, String.Format(s, args));
    }

    public static void trace(string s, Object[] args) {
        LoggerImpl.logStatic(Logger.INFO, String.Format(s, args));
    }

    /// <summary>
    /// acos returns 0 to 180 degrees, and a negative sin reflects the angle into 180 to 360. For
    /// example, sin -1 and cos 0 give acos 90, then 360-90 = 270.
    /// </summary>
    public static double getAngleDegrees(double sin, double cos) {
        double alpha = java.lang.Math.acos(cos);
        if (sin < 0.0) alpha = 2 * java.lang.Math.PI - alpha;
        return alpha * 180.0 / java.lang.Math.PI;
    }

public class HashtableValuesIterator : java.util.Iterator {
    public HashtableValuesIterator(java.util.Hashtable hashtable) {
        this.enumeration = hashtable.elements();
    }

    public virtual bool hasNext() {
        return enumeration.hasMoreElements();
    }

    public virtual Object next() {
        return enumeration.nextElement();
    }

    public virtual void remove() {
        return;
    }

    private java.util.Enumeration enumeration;
}

}
}
