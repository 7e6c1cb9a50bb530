using System.Collections;
using System.Drawing;

namespace Elrevia.Together.DrawingSurface
{
    /// <summary>
    /// One piece of a shape outline. Links attach where a line crosses it.
    /// </summary>
    public interface IPathSegment
    {
        /// <summary>
        /// Return the collection of the SegmentPoints that define
        /// this path segment.<br>
        /// SegmentPoint p that define the segment should be rotated in order that
        /// the first SegmentPoint in the collection have its x minimal.
        /// This method should assure the consistence between successive calls.        
        /// </summary>
        ICollection getPathItems ();

        /// <returns>
        /// A collection composed by PointF(the intersection points) the line
        ///	(point,attachPt) intersects with the segment.
        ///
        /// Returns empty collection in no intersection exists
        /// </returns>		
        ICollection intersectWithLine (PointF startPoint, PointF endPoint);

        /// <summary>
        /// The first point of the segment
        /// </summary>
        PointF getFirstPoint();

        /// <summary>
        /// the last point of the segment
        /// </summary>
        PointF getLastPoint();
                
        // return true if pt1 and pt2 belongs to a line that contains
        // this segment
        bool belongsToLine (PointF pt1, PointF pt2);

        /// <summary>
        /// Return a string representation. For degbuging purpose only
        /// </summary>
        string toString ();
    }
}
