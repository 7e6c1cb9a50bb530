using System;
using com.ms.vjsharp.util;
using com.tormera.modules.nlayout.graph.edge;
using com.tormera.modules.nlayout.geometry;
using Point = java.awt.Point;
using Rectangle = java.awt.Rectangle;

namespace com.tormera.modules.impl.nlayout.graph.edge
{
/// <summary>
/// Line segment from an out point to an in point, either of which may be null.
/// </summary>
public class EdgeSegmentLineImpl : EdgeSegmentImpl, EdgeSegmentLine {

    private Point myOutPoint;
    private Point myInPoint;

/**
 * Constructs the new empty edge line segment.
 */
public EdgeSegmentLineImpl() : base(EdgeSegmentImpl.LINE) {
}
/**
 * Constructs the new edge line segment. Segment passes throu given points.
 */
public EdgeSegmentLineImpl(Point outPoint, Point inPoint) : base(EdgeSegmentImpl.LINE) {
    // The given Point objects are kept rather than copied.
    myInPoint = inPoint;
    myOutPoint = outPoint;
}

public virtual Point getOutPoint() {
    return myOutPoint;
}

public virtual Point getInPoint() {
    return myInPoint;
}

public virtual void setOutPoint(int x, int y) {
    if ((object)myOutPoint == null) {
        myOutPoint = new Point(x, y);
    } else {
        // An existing Point is moved in place, so every holder of that Point sees the change.
        myOutPoint.move(x, y);
    }
}

/// <summary>
/// Null clears the end, while any other value is copied into the current Point.
/// </summary>
public virtual void setOutPoint(Point @out) {
    if ((object)@out == null) {
        this.myOutPoint = null;
    } else {
        this.setOutPoint(@out.x, @out.y);
    }
}

public virtual void setInPoint(int x, int y) {
    if ((object)myInPoint == null) {
        myInPoint = new Point(x, y);
    } else {
        myInPoint.move(x, y);
    }
}

public virtual void setInPoint(Point @in) {
    if ((object)@in == null) {
        this.myInPoint = null;
    } else {
        this.setInPoint(@in.x, @in.y);
    }
}

public virtual bool pointDealsWithEnds(Point point) {
    if ((object)point == null) {
        return false;
    }

    // Compares point values, not identity.
    if (point.Equals(myOutPoint)) {
        return true;
    }

    if (point.Equals(myInPoint)) {
        return true;
    }

    return false;
}

/**
* Checks if object contains values acceptable for a representation.
*
* @return whether object is valid or not
*/
public override bool isValid() {
    // Both ends are required; most operations return early or give null otherwise.
    return !((object)myOutPoint == null || (object)myInPoint == null);
}

/**
 * Determines whether is this line vertical
 *
 * @return <code>true</code> if it is vertical
 */
public virtual bool isVertical() {
    if (!isValid()) {
        return false;
    }

    // A zero-length segment counts as both vertical and horizontal.
    return myOutPoint.x == myInPoint.x;
}

/**
 * Determines whether is this line horizontal
 *
 * @return <code>true</code> if it is horizontal
 */
public virtual bool isHorizontal() {
    if (!isValid()) {
        return false;
    }

    return myOutPoint.y == myInPoint.y;
}
public override Rectangle getBoundsTo(Rectangle storage) {
    if (!isValid()) {
        return null;
    }
    if ((object)storage == null) {
        // The bounds start as an empty rectangle at the out point and are then widened to include
        // the in point.
        storage = new Rectangle(myOutPoint.x, myOutPoint.y, 0, 0);
    } else {
        storage.setBounds(myOutPoint.x, myOutPoint.y, 0, 0);
    }
    storage.add(myInPoint);
    return storage;
}

/**
 *Gets template of the segment. Template has the same type.
 *
 * @return EdgeSegment
 */
public override EdgeSegment getTemplate() {
    return new EdgeSegmentLineImpl((Point)null, (Point)null);
}

/**
 *  Determines whether this segment intersects with the rectangle.
 */
public override bool intersectsWithRectangle(Rectangle rect) {
    // Null ends are passed through as they are.
    return PlaneSegment.intersecrsWithRect(rect, myOutPoint, myInPoint);
}

/**
 * Moves both end points by the given vector.
 */
public override void applyParallelTranslation(Point moveVector) {
    // Each end is moved only if it is set, and a null moveVector throws.
    if ((object)myInPoint != null) {
        myInPoint.x = myInPoint.x + moveVector.x;
        myInPoint.y = myInPoint.y + moveVector.y;
    }
    if ((object)myOutPoint != null) {
        myOutPoint.x = myOutPoint.x + moveVector.x;
        myOutPoint.y = myOutPoint.y + moveVector.y;
    }
}

/**
 * Gets a copy of this segment.
 *
 * @return    copy of this segment.
 */
public override EdgeSegment getCopy() {
    // Deep copy, so the copy shares no Point with this segment.
    return new EdgeSegmentLineImpl(((object)myOutPoint == null) ? null : new Point(myOutPoint),
        ((object)myInPoint == null) ? null : new Point(myInPoint));
}
/**
 * Scans reference for type cheking and for point saving.
 *
 * @param  segment  EdgeSegment that contains new points
 *
 * @return          <code>true</code> if succeeded
 */
public override bool scan(EdgeSegment segment) {
    bool scanned = base.scan(segment);
    if (!scanned) {
        return false;
    }
    // The cast cannot fail unless a non-line segment carries the LINE type.
    EdgeSegmentLine edgeLineSegment = (EdgeSegmentLine) segment;
    setInPoint(edgeLineSegment.getInPoint());
    setOutPoint(edgeLineSegment.getOutPoint());
    return true;
}

public override void paint(GraphicsUtil.Graphics g) {
    paint(g, 1f, 1f, true, (Point)null);
}

public override void paint(GraphicsUtil.Graphics g, float xProportion, float yProportion, bool withText, Point offset) {
    if ((object)myInPoint == null || (object)myOutPoint == null) {
        return;
    }

    // Offset is added before scaling, so it is given in model units.
    int xOut = Utilities.floatToInt((myOutPoint.x + ((object)offset != null ? offset.x : 0)) * xProportion);
    int xIn = Utilities.floatToInt((myInPoint.x + ((object)offset != null ? offset.x : 0)) * xProportion);
    int yOut = Utilities.floatToInt((myOutPoint.y + ((object)offset != null ? offset.y : 0)) * yProportion);
    int yIn = Utilities.floatToInt((myInPoint.y + ((object)offset != null ? offset.y : 0)) * yProportion);

    g.drawLine(xOut, yOut, xIn, yIn);
    GraphicsUtil.Color oldColor = g.getColor();
    g.setColor(GraphicsUtil.Color.red);
    g.drawRect(xOut, yOut, 1, 1);
    g.drawRect(xIn, yIn, 1, 1);

    // Coordinate labels are drawn only when both scales exceed 0.8.
    if (xProportion > 0.8f && yProportion > 0.8f) {
        if (withText) {
            g.setFont(new GraphicsUtil.Font("Serif", 0, 9));
            g.setColor(GraphicsUtil.Color.blue);
            g.drawString("" + myOutPoint.x + "," + myOutPoint.y, xOut - 10, yOut - 3);
            g.drawString("" + myInPoint.x + "," + myInPoint.y, xIn - 10, yIn - 3);
        }
    }

    // Restores the caller's colour; the font is left changed.
    g.setColor(oldColor);
}

public override string ToString() {
    string outString = ((object)myOutPoint == null) ? "null" : "(" + myOutPoint.x + "," + myOutPoint.y + ")";
    string inString = ((object)myInPoint == null) ? "null" : "(" + myInPoint.x + "," + myInPoint.y + ")";

    return "Line: " + outString + " -> " + inString;
}
}
}
