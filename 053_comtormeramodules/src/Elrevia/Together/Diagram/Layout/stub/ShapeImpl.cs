/*
 * Wraps an ILayoutItem so that it can act as the layout module's Shape. Geometry queries,
 * transforms and bounds changes go to the wrapped item, and Util.convert translates between
 * java.awt and System.Drawing types. The nested Creator builds a ShapeImpl from an ILayoutItem, a
 * java.awt.Rectangle or a java.awt.Polygon; the last two are first wrapped through
 * LayoutItemAdapter.createAdapter. Path iterators and intersection results cross between the two
 * sides through the PathIteratorStub_C2J, PathIteratorStub_J2C and PointEnumerationStub_C2J
 * wrappers.
 */
using System;
using com.tormera.modules.impl.nlayout;

namespace Elrevia.Together.Diagram.Layout.stub {

using Elrevia.Together.Diagram.Basics.Diagram;

public class ShapeImpl : com.tormera.modules.nlayout.graph.Shape {

    public class Creator : com.tormera.modules.nlayout.graph.Shape.Creator {
        /// <summary>
        /// Any other type, null included, matches none of the `is` tests and reaches the
        /// RuntimeException.
        /// </summary>
        public virtual com.tormera.modules.nlayout.graph.Shape createShape(object areaObject) {
            if (areaObject is ILayoutItem) {
                return new ShapeImpl((ILayoutItem)areaObject);
            } else if (areaObject is java.awt.Rectangle) {
                return new ShapeImpl((ILayoutItem)LayoutItemAdapter.createAdapter(Util.convert((java.awt.Rectangle)areaObject)));
            } else if (areaObject is java.awt.Polygon) {
                java.awt.Polygon p = (java.awt.Polygon)areaObject;
                // Only the first npoints entries are read, because java.awt.Polygon's coordinate
                // arrays can be longer than npoints.
                System.Drawing.PointF[] points = new System.Drawing.PointF[p.npoints];
                for (int i = 0; i < p.npoints; i++)
                  points[i] = new System.Drawing.PointF(p.xpoints[i], p.ypoints[i]);
                return new ShapeImpl((ILayoutItem)LayoutItemAdapter.createAdapter(points));
            } 
            throw new java.lang.RuntimeException("shape type not supported");
        }
    }

    /// <summary>
    /// This is the wrapped item that every query and mutation goes to, so the one-argument
    /// constructor shares state with anyone else holding the same item.
    /// </summary>
    private ILayoutItem _delegate;

    public ShapeImpl(ILayoutItem _delegate) {
        this._delegate = _delegate;

    }
    
    /// <summary>
    /// Works on a clone so the caller's item keeps its bounds, and Inflate grows every side by
    /// shapeMargin. For example, (10,10,20,20) with margin 5 becomes (5,5,30,30).
    /// </summary>
    public ShapeImpl(ILayoutItem _delegate, int shapeMargin) {
        this._delegate = (ILayoutItem)_delegate.clone();
        System.Drawing.Rectangle bounds = this._delegate.getBounds();
        bounds.Inflate(shapeMargin, shapeMargin);
        this._delegate.setBounds(bounds);
    }

    public virtual java.awt.Rectangle getBounds() {
        return Util.convert(_delegate.getBounds());
    }

    public virtual bool contains(int x, int y) {
        return _delegate.contains(x,y);
    }

    public virtual bool contains(int x, int y, int w, int h) {
        return _delegate.contains(x,y,w,h);
    }

    public virtual bool intersects(int x, int y, int w, int h) {
        return _delegate.intersects(x,y,w,h);
    }

    public virtual com.tormera.modules.nlayout.graph.PathIterator getPathIterator(com.tormera.modules.nlayout.graph.AffineTransform at) {
        return new PathIteratorStub_C2J(_delegate.getPathIterator());
    }

    public virtual void transform(com.tormera.modules.nlayout.graph.AffineTransform at) {
        _delegate.transform(Util.convert(at));
    }

    /// <summary>
    /// paintContext must be a GraphicsUtil.Graphics or the cast throws, and only the delegate's
    /// bounding rectangle is drawn.
    /// </summary>
    public virtual void paint(Object paintContext) {
       com.tormera.modules.impl.nlayout.graph.GraphicsUtil.Graphics gc = (com.tormera.modules.impl.nlayout.graph.GraphicsUtil.Graphics) paintContext;
        System.Drawing.Rectangle rect = _delegate.getBounds();

        gc.drawRect(rect.Left, rect.Top, rect.Width, rect.Height);
    }

    /// <summary>
    /// Returns a new ShapeImpl around a clone of the delegate instead of sharing the same item.
    /// </summary>
    public virtual Object MemberwiseClone() {
        return new ShapeImpl((ILayoutItem)_delegate.clone());
    }

    /// <summary>
    /// Gets s's path iterator with a null transform and wraps it for the delegate. The delegate's
    /// resulting points are then wrapped back into a Shape.PointEnumeration.
    /// </summary>
    public virtual com.tormera.modules.nlayout.graph.Shape.PointEnumeration getIntersectionPoints(com.tormera.modules.nlayout.graph.Shape s) {
        com.tormera.modules.nlayout.graph.PathIterator pi = s.getPathIterator(null);
        com.tormera.modules.nlayout.graph.Shape.PointEnumeration pe =
            new PointEnumerationStub_C2J(_delegate.getIntersectionPoints(new PathIteratorStub_J2C(pi)));
        return pe;
    }

    /// <summary>
    /// Moves the item without resizing it: pt becomes the top-left corner and the delegate's
    /// current Size is kept.
    /// </summary>
    public virtual void setLocation(System.Drawing.Point pt) {
        _delegate.setBounds(new System.Drawing.Rectangle(pt,_delegate.getBounds().Size));
    }

    public virtual void setBounds(java.awt.Rectangle r) {
        _delegate.setBounds(Util.convert(r));
    }

}
}
