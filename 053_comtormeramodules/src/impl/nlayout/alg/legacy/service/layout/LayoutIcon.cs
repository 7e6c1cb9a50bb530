using System.Drawing;
using TPointF = System.Drawing.PointF;

namespace com.tormera.modules.impl.nlayout.alg.legacy.service.layout {
/**
 * Icon represents user defined points required by LayoutPoint.
 */
public interface LayoutIcon : LayoutElement {

    /**
     * Icon position relativly to from node near the link begin.
     */
    public const int NearSrcPos = 1;

    /**
     * Icon position relativly to from node near the link end.
     */
    public const int NearDstPos = 2;

    /**
     * Icon position relativly to its parent link.
     */
    public const int MediumPos = 3;

    /**
     * Icon position above the link and lefter of its the middle.
     */
    public const int AboveLeftPos = 10;

    /**
     * Icon position under the link and lefter of its the middle.
     */
    public const int UnderLeftPos = 11;

    /**
     * Icon position above the link and righter of its the middle.
     */
    public const int AboveRightPos = 12;

    /**
     * Icon position under the link and righter of its the middle.
     */
    public const int UnderRightPos = 13;

    /**
     * Icon position on the link its its middle point.
     */
    public const int AsidePos = 14;

    /**
     * Icon position on the link its its middle point.
     */
    public const int OnPos = 15;

    /// <summary>
    /// Position and size are whole numbers in layout coordinates.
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
    /// Sine and cosine give the icon's orientation and are set and read separately.
    /// </summary>
    void setSin( float sin );

    void setCos( float cos );

    float getSin();

    float getCos();

    /// <summary>
    /// The horizontal and vertical positions take the position constants declared above.
    /// </summary>
    void setHorPos( int pos );
    int getHorPos();
    void setVertPos( int pos );
    int getVertPos();

    /// <summary>
    /// Directed icons point along getDirectedSin and getDirectedCos.
    /// </summary>
    void setDirected( bool directed );
    bool isDirected();

    void setGrouped( bool grouped );
    bool isGrouped();

    /**
     * Sets displacement of icon if more than a one are aside each other.
     */
    void setIconsDistCorrection( int correction );

    /**
     * Gets displacement of icon if more than a one are aside each other.
     */
    int getIconsDistCorrection();

    /**
     * Gets base point being.
     */
    LayoutPoint getBasePoint();

    /**
     * Gets segment-associated vector of potential icon placement.
     */
    LayoutPoint getInnerVector();


    /**
     * Direction of the arrow if becomes directed.
     */
    float getDirectedSin();

    /**
     * Direction of the arrow if becomes directed.
     */
    float getDirectedCos();

}

}
