using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes.Node;

namespace Elrevia.Together.DrawingSurface.Shapes.Link
{
    /// <summary>
    /// Polyline link between two shapes. SourcePoint and DestinationPoint are the first and last of
    /// the PointCount points.
    /// </summary>
    public interface ILinkShape : IShape
    {
        IShape SourceShape{get;set;}
        IShape DestinationShape{get;set;}

        int PointCount{get;}
        Point SourcePoint{get;}
        Point DestinationPoint{get;}

        Point[] getPointArray();
        Point getPointAt(int index);
        /// <summary>
        /// Returns false when the points were not applied.
        /// </summary>
        bool setPoints(ICollection newPoints);

        /// <summary>
        /// If this link has VisibleRoute = true, and there is enough room near the pooint to split this link, split it.
        /// Returns the point index where the split occurred, -1 if no split occurred </summary>
        int splitSegment(int x, int y);

        /// <summary> 
        /// Tries to join all neigbor collinear segments that touch the point (x, y).
        /// Returns false if no join occurred</summary>
        bool joinSegments(int x, int y);

        LinkShapeStyle LinkStyle
        {
            get; 
            set;
        }

        ICollection LabelShapes
        {
            get;
        }

        /// <summary>
        /// Call this after the route changes, so labels move with the link.
        /// </summary>
        void updateLabelPositions();
        ICollection GetLabelsInfos();
    }
}
