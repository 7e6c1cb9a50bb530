using com.tormera.modules.nlayout.graph.edge;
using Dimension = java.awt.Dimension;

namespace com.tormera.modules.impl.nlayout.graph.edge
{
/// <summary>
/// Base class for box-shaped segments, holding size and the permissions for attaching at the in and
/// out sides.
/// </summary>
public abstract class EdgeSegmentBoxImpl : EdgeSegmentImpl, EdgeSegmentBox {

    public int                      myWidth;
    public int                      myHeight;
    public BoxAttachPermission myInAttachPermission;
    public BoxAttachPermission myOutAttachPermission;

/**
 * Gets the X attribute of the <code>EdgeSegmentImpl</code> object.
 *
 * @return   the X value.
 */
public abstract int getX();
/**
 * Gets the Y attribute of the <code>EdgeSegmentImpl</code> object.
 *
 * @return   the Y value.
 */
public abstract int getY();
/**
 * Creates a rectangle box edge
 *
 * @param  type  the type of the edge.
 */
public EdgeSegmentBoxImpl(sbyte type) : base(type) {
    // Both permissions are set to default objects, so getters return non-null until they are
    // replaced with null.
    myInAttachPermission = new BoxAttachPermissionImpl();
    myOutAttachPermission = new BoxAttachPermissionImpl();
}
/**
 * Sets the size of this segment
 *
 * @param  width   the new width.
 * @param  height  the new height.
 */
public virtual void setSize(int width, int height) {
    myWidth = width;
    myHeight = height;
}
/**
 * Sets the size of this segment
 *
 * @param  size  the new size.
 */
public virtual void setSize(Dimension size) {
    // A null Dimension leaves the size as it was.
    if ((object)size != null) {
        myWidth = size.width;
        myHeight = size.height;
    }
}
/**
 * Sets the width of this segment
 *
 * @param  width  the new width value
 */
public virtual void setWidth(int width) {
    myWidth = width;
}
/**
 * Sets the height of this segment
 *
 * @param  height  the new height value
 */
public virtual void setHeight(int height) {
    myHeight = height;
}
/**
 * Gets the width attribute of the <code>EdgeSegmentImpl</code> object
 *
 * @return   the width value
 */
public virtual int getWidth() {
    return myWidth;
}
/**
 * Gets the height attribute of the <code>EdgeSegmentImpl</code> object
 *
 * @return   the height value
 */
public virtual int getHeight() {
    return myHeight;
}

/**
 * Sets value, describing the forbidden angles to attach tangent line
 *
 * @param inAttachPermission
 */
public virtual void setInAttachPermission(BoxAttachPermission inAttachPermission) {
    // Null is stored as given.
    myInAttachPermission = inAttachPermission;
}

/**
 * Returns the box attach permission
 */
public virtual BoxAttachPermission getInAttachPermission() {
    return myInAttachPermission;
}

public virtual void setOutAttachPermission(BoxAttachPermission outAttachPermission) {
    myOutAttachPermission = outAttachPermission;
}

public virtual BoxAttachPermission getOutAttachPermission() {
    return myOutAttachPermission;
}

}
}
