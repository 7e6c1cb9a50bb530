using System;
using System.Drawing;
using TPointF = System.Drawing.PointF;

namespace com.tormera.modules.impl.nlayout.alg.legacy.service.layout {

    /**
     * Link is between two LayoutNodes.
     */
    public interface LayoutLink : LayoutElement {

        /**
         * Link has no any direction.
         */
        public const int UNDIRECTED = 0;

        /**
         * Link has direction from 'from' node to 'to' node.
         */
        public const int DIRECTED = 1;

        /**
         * Link has direction from 'to' node to 'from' node.
         */
        public const int REVERSED = 2;

        /// <summary>
        /// A link joins a from node to a to node; its direction is one of the constants above.
        /// </summary>
        void setFromNode( LayoutNode from );
        void setToNode( LayoutNode to );
        LayoutNode getFromNode();
        LayoutNode getToNode();

        /// <summary>
        /// Bend points and icons are stored in order and read back by index.
        /// </summary>
        void addPoint( LayoutPoint p );
        int getPointCount();
        LayoutPoint getPoint( int index );

        void addIcon( LayoutIcon icon );
        int getIconCount();
        LayoutIcon getIcon( int index );

        /**
         * @deprecated Impossible to use while graph not been inited.
         */
        [Obsolete]
        void setVertical( bool vertical );

        /**
         * @deprecated Impossible to use while graph not been inited.
         */
        [Obsolete]
        bool isVertical();

        /// <summary>
        /// Takes UNDIRECTED, DIRECTED or REVERSED.
        /// </summary>
        void setDirected( int directed );
        int getDirected();

        /// <summary>
        /// Links sharing a group id are handled together.
        /// </summary>
        void setGroupId( int id );
        int getGroupId();

        /**
         * Identifies link as link which have yy-attachment point as one of the end points.
         */
        void setYLink( bool yLink );

        /**
         * Identifies link as link which have yy-attachment point as one of the end points
         * and admits degrade to directed or straight link too.
         */
        bool isYLink();

        /**
         * Gets a point by which user has selected this link.
         *
         * @return A points whose value can be UNINITIALIZED if implementation
         * doesn't support this feature, or just do not store such value.
         */
        LayoutPoint getSelectedPoint();
        /// <summary>
        /// Stores the point at which the user selected the link; implementations may ignore it.
        /// </summary>
        void setSelectedPoint(LayoutPoint p);
}

}
