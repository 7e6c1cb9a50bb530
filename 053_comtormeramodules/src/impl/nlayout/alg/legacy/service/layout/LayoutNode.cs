using System.Drawing;
using TPointF = System.Drawing.PointF;

namespace com.tormera.modules.impl.nlayout.alg.legacy.service.layout {
/**
 * Implementation responsibilities:
 *
 * 1. It is inside some pool of nodes.
 *
 * 2. It is able to connect to links for consequent update of links
 *    that have this node as end point during node movement.
 *
 * 3. It is able to scale up to some size if actual layouter
 *    doesn't support info about icons size.
 *
 * 4. It is able to store reshaped flag.
 */
public interface LayoutNode : com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutElement {

    /// <summary>
    /// Position and size of the node in layout coordinates.
    /// </summary>
    void setX( int x );
    void setY( int y );

    int getX();
    int getY();

    void setWidth( int w );
    void setHeight( int h );

    int getWidth();
    int getHeight();

    /// <summary>
    /// Reshaped marks a node whose size was changed.
    /// </summary>
    void setReshaped( bool reshaped );
    bool isReshaped();

	/// <summary>
	/// The containing node is the parent node for nested layouts; it can be null at the top level.
	/// </summary>
	void setContainingNode(LayoutNode node);
    LayoutNode getContainingNode();

    /// <summary>
    /// Tells whether the node should be scaled when the layouter does not know icon sizes.
    /// </summary>
    bool isShouldBeResized();
    void setShouldBeResized( bool shouldberesized );
}

}
