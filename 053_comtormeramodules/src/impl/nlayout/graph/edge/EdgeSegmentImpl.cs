using com.tormera.modules.nlayout.graph.edge;
using Point = java.awt.Point;
using Rectangle = java.awt.Rectangle;

namespace com.tormera.modules.impl.nlayout.graph.edge
{
/// <summary>
/// Base class for edge segments, whose type is one of the constants below.
/// </summary>
public abstract class EdgeSegmentImpl : EdgeSegment {

    /// <summary>
    /// These type codes are compared numerically elsewhere, for example type 5 means a line.
    /// </summary>
    public const sbyte LINE           = 5;
    public const sbyte STABLE_BOX     = 3;
    public const sbyte ROTATED_BOX    = 17;
    public const sbyte ARC            = 42;

    /// <summary>
    /// The field is public and can be set to a value that typeIsValid rejects.
    /// </summary>
    public sbyte myType = LINE;

/**
 * Create EdgeSegment of one of predefined types.
 *
 * @param  type  predefined edge segment type
 */
public EdgeSegmentImpl(sbyte type) {
    myType = type;
}


/**
 * Tells is this the valid type.
 *
 * @param  type  edge segment type to check
 *
 * @return       <code>true</code> if type is valid.
 */
public virtual bool typeIsValid(sbyte type) {
    // The constructor does not call this, so an unlisted type can still be stored.
    if (type == LINE
        || type == STABLE_BOX
        || type == ROTATED_BOX
        || type == ARC) {
        return true;
    }
    return false;
}

/**
 * Gets the type of the <code>EdgeSegment</code>.
 *
 * @return type of this EdgeSegment
 */
public virtual sbyte getType() {
    return myType;
}
/**
 * Checks that the given segment has the same type.
 *
 * @param  segment  EdgeSegment to check
 *
 * @return          <code>true</code> if succeeded
 */
public virtual bool scan(EdgeSegment segment) {
    // Matches on type only; subclasses copy their data after this check.
    if (segment == null || segment.getType() != myType) {
        return false;
    }
    return true;
}


/**
 * @return true
 */
public virtual bool isValid() {
    return true;
}

public abstract void paint(GraphicsUtil.Graphics g);

public abstract void paint(
    GraphicsUtil.Graphics g,
    float xPropertion, float yPropertion, bool withText, Point offset);

public abstract void applyParallelTranslation(Point moveVector);
public abstract Rectangle getBoundsTo(Rectangle storage);

/**
 * Gets a copy of this segment.
 * <p>
 *
 * Note, this copy is real, that's why segment of the different types
 * can not implement it really using default implementation.
 *
 * @return    copy of this segment
 * @also  getTemplate
 */
public abstract EdgeSegment getCopy();

/**
 * Creates an instance of the same type this one. I.e. will create new LinearEdge
 * segment if the original one is LinearEdgeSegment.
 *
 * @return    new unparamertized segment of the same type.
 */
public abstract EdgeSegment getTemplate();

/**
 * Determines whether the rectangle intersects this segment or not.
 *
 * @param  rect  the rectangle
 *
 * @return       <code>true</code> if they intersect, <code>false</code> in opposite case.
 */
public abstract bool intersectsWithRectangle(Rectangle rect);

}
}
