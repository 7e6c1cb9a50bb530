/*
 * Records, for each side of a box, where an edge may attach: a side maps to null when the whole
 * side is allowed, to an empty list when none of it is, or to a list of LineSegment intervals
 * given as fractions from 0 to 1 along the side. The default marks sides 18, 12, 14 and 16 wholly
 * available. The query methods test that three-way state, and getSideLineSegments and
 * getSidePlaneSegments scale the fractions onto a concrete Rectangle. Sides 18 and 14 run along
 * the height at the left and right edges, and 12 and 16 run along the width at the top and bottom.
 */
namespace com.tormera.modules.impl.nlayout.graph.edge
{
    public class BoxAttachPermissionImpl : com.tormera.modules.nlayout.graph.edge.BoxAttachPermission
    {
        /// <summary>
        /// Keys are java.lang.Byte, so every lookup wraps the sbyte side number the same way.
        /// </summary>
        private java.util.HashMap sideIntervals;

        public BoxAttachPermissionImpl()
        {
            sideIntervals = new java.util.HashMap();
            setDefaultPermissions();
        }

        /// <summary>
        /// A non-null map is adopted as given, not copied, so caller and permission share it; null
        /// falls back to the defaults.
        /// </summary>
        public BoxAttachPermissionImpl(java.util.HashMap sidePermissions)
        {
            sideIntervals = new java.util.HashMap();
            if ((sidePermissions == null))
            {
                setDefaultPermissions();
            }
            else
            {
                sideIntervals = sidePermissions;
            }

        }

        private void setDefaultPermissions()
        {
            sideIntervals.put(new java.lang.Byte((sbyte) 18), null);
            sideIntervals.put(new java.lang.Byte((sbyte) 12), null);
            sideIntervals.put(new java.lang.Byte((sbyte) 14), null);
            sideIntervals.put(new java.lang.Byte((sbyte) 16), null);
        }

        /// <summary>
        /// Deep copy: each side in BoxInfo.SIDES gets fresh copies of its LineSegments, and a null
        /// entry stays null so a wholly available side stays so. Keys outside BoxInfo.SIDES are not
        /// carried over.
        /// </summary>
        public virtual com.tormera.modules.nlayout.graph.edge.BoxAttachPermission getCopy()
        {
            java.util.HashMap permissions = new java.util.HashMap();
            for (int i = 0; i < com.tormera.modules.nlayout.geometry.BoxInfo.SIDES.Length; i++)
            {
                sbyte sideNo = com.tormera.modules.nlayout.geometry.BoxInfo.SIDES[i];
                permissions.put(new java.lang.Byte(sideNo), getCopiedSideIntervals(sideNo));
            }

            return new com.tormera.modules.impl.nlayout.graph.edge.BoxAttachPermissionImpl(permissions);
        }

        /// <summary>
        /// Returns null both for an invalid side and for a side with no interval list.
        /// </summary>
        private java.util.ArrayList getCopiedSideIntervals(sbyte sideNo)
        {
            if ((!com.tormera.modules.nlayout.geometry.BoxInfo.sideIsValid(sideNo)))
                return null;
            java.util.ArrayList intervals = (java.util.ArrayList) sideIntervals.get(new java.lang.Byte(sideNo));
            if ((intervals == null))
                return null;
            java.util.ArrayList copiedIntervals = new java.util.ArrayList();
            for (int i = 0; i < intervals.size(); i++)
            {
                copiedIntervals.add(((com.tormera.modules.nlayout.geometry.LineSegment) intervals.get(i)).getCopy());
            }

            return copiedIntervals;
        }

        /// <summary>
        /// Overwrites any intervals: true stores null (whole side allowed), false stores an empty
        /// list (side forbidden). Returns false only for an invalid side.
        /// </summary>
        public virtual bool setSideAvailability(sbyte sideNo, bool available)
        {
            if ((!com.tormera.modules.nlayout.geometry.BoxInfo.sideIsValid(sideNo)))
                return false;
            if ((available))
            {
                sideIntervals.put(new java.lang.Byte(sideNo), null);
            }
            else
            {
                sideIntervals.put(new java.lang.Byte(sideNo), new java.util.ArrayList());
            }

            return true;
        }

        public virtual bool isSideWhollyAvailable(sbyte sideNo)
        {
            if ((!com.tormera.modules.nlayout.geometry.BoxInfo.sideIsValid(sideNo)))
                return false;
            return sideIntervals.get(new java.lang.Byte(sideNo)) == null;
        }

        public virtual bool isBoxWhollyAvailable()
        {
            return (isSideWhollyAvailable(18) && isSideWhollyAvailable(12) && isSideWhollyAvailable(14) && isSideWhollyAvailable(16));
        }

        /// <summary>
        /// An invalid side counts as deprecated, while isSideWhollyAvailable reports it
        /// unavailable; a null entry or any interval means not deprecated.
        /// </summary>
        public virtual bool isSideWhollyDepricated(sbyte sideNo)
        {
            if ((!com.tormera.modules.nlayout.geometry.BoxInfo.sideIsValid(sideNo)))
                return true;
            java.util.ArrayList intervals = (java.util.ArrayList) sideIntervals.get(new java.lang.Byte(sideNo));
            return ((intervals != null) && ((intervals.size() == 0)));
        }

        /// <summary>
        /// Endpoints must lie in [0, 1]. Adding to a wholly available side replaces that state with
        /// a list holding just this interval, so a fresh permission given [0.25, 0.5] on side 12
        /// then allows only that stretch. Adding to a forbidden side reopens it partly. Intervals
        /// are appended as given, without merging or sorting.
        /// </summary>
        public virtual bool addAttachIntervalToSide(sbyte sideNo, com.tormera.modules.nlayout.geometry.LineSegment newSegment)
        {
            if ((!com.tormera.modules.nlayout.geometry.BoxInfo.sideIsValid(sideNo)))
                return false;
            if (((newSegment == null) || ((!checkSegmentingPoint(newSegment.getMin()))) || ((!checkSegmentingPoint(newSegment.getMax())))))
                return false;
            java.util.ArrayList intervals = (java.util.ArrayList) sideIntervals.get(new java.lang.Byte(sideNo));
            if ((intervals == null))
            {
                intervals = new java.util.ArrayList();
                sideIntervals.put(new java.lang.Byte(sideNo), intervals);
            }

            return intervals.add(newSegment);
        }

        /// <summary>
        /// Bounds are inclusive, so the fractions 0.0 and 1.0 are accepted.
        /// </summary>
        private bool checkSegmentingPoint(float point)
        {
            return ((point >= 0.0f) && ((point <= 1.0f)));
        }

        /// <summary>
        /// Returns the stored list itself, so changes made through it alter this permission; null
        /// means the whole side is allowed.
        /// </summary>
        public virtual java.util.List getAttachIntervals(sbyte sideNo)
        {
            if (!com.tormera.modules.nlayout.geometry.BoxInfo.sideIsValid(sideNo))
                return null;
            return (java.util.ArrayList) sideIntervals.get(new java.lang.Byte(sideNo));
        }

        /// <summary>
        /// Maps a fractional interval onto the side's axis: y for 18 and 14, x for 12 and 16. With
        /// rect x=10, y=20, width=100, height=40 and interval [0.25, 0.5], side 18 gives 30..40 and
        /// side 12 gives 35..60. Any other side yields null.
        /// </summary>
        private com.tormera.modules.nlayout.geometry.LineSegment convertIntervalFromRelativeToAbs(java.awt.Rectangle rect, sbyte sideNo, com.tormera.modules.nlayout.geometry.LineSegment interval)
        {
            if (((rect == null) || (interval == null)))
                return null;
            com.tormera.modules.nlayout.geometry.LineSegment convInterval = null;
            if ((sideNo == 18 || sideNo == 14))
            {
                convInterval = new com.tormera.modules.nlayout.geometry.LineSegment(rect.y + com.ms.vjsharp.util.Utilities.floatToInt(rect.height * interval.getMin()), rect.y + com.ms.vjsharp.util.Utilities.floatToInt(rect.height * interval.getMax()));
            }
            else if ((sideNo == 12 || sideNo == 16))
            {
                convInterval = new com.tormera.modules.nlayout.geometry.LineSegment(rect.x + com.ms.vjsharp.util.Utilities.floatToInt(rect.width * interval.getMin()), rect.x + com.ms.vjsharp.util.Utilities.floatToInt(rect.width * interval.getMax()));
            }

            return convInterval;
        }

        /// <summary>
        /// Gives one-dimensional segments along the side's axis. A wholly available side yields the
        /// single segment BoxInfo.getSideLineTo returns for it, a forbidden side an empty list, and
        /// intervals that fail to convert are skipped.
        /// </summary>
        public virtual java.util.List getSideLineSegments(java.awt.Rectangle rect, sbyte sideNo)
        {
            if (((rect == null) || (!com.tormera.modules.nlayout.geometry.BoxInfo.sideIsValid(sideNo))))
                return null;
            java.util.List intervals = getAttachIntervals(sideNo);
            java.util.ArrayList lines = new java.util.ArrayList();
            if ((intervals == null))
            {
                com.tormera.modules.nlayout.geometry.LineSegment lineSegment = com.tormera.modules.nlayout.geometry.BoxInfo.getSideLineTo(rect, sideNo, null);
                lines.add(lineSegment);
            }
            else
            {
                java.util.Iterator iterator = intervals.iterator();
                while (iterator.hasNext())
                {
                    com.tormera.modules.nlayout.geometry.LineSegment convInterval = convertIntervalFromRelativeToAbs(rect, sideNo, (com.tormera.modules.nlayout.geometry.LineSegment) iterator.next());
                    if ((convInterval == null))
                        continue;
                    lines.add(convInterval);
                }

            }

            return lines;
        }

        /// <summary>
        /// Places the interval on the rectangle edge as two points. With the same rect and [0.25,
        /// 0.5], side 18 gives (10,30)-(10,40) and side 14 gives (110,30)-(110,40); an unknown side
        /// leaves the result null.
        /// </summary>
        private com.tormera.modules.nlayout.geometry.PlaneSegment convertIntervalToPlaneSegment(java.awt.Rectangle rect, sbyte sideNo, com.tormera.modules.nlayout.geometry.LineSegment interval)
        {
            if (((rect == null) || (interval == null)))
                return null;
            com.tormera.modules.nlayout.geometry.PlaneSegment segment = null;
            float convMin = interval.getMin();
            float convMax = interval.getMax();
            switch(sideNo)
            {
            case 18: 
                segment = new com.tormera.modules.nlayout.geometry.PlaneSegment(new java.awt.Point(rect.x, rect.y + com.ms.vjsharp.util.Utilities.floatToInt(rect.height * convMin)), new java.awt.Point(rect.x, rect.y + com.ms.vjsharp.util.Utilities.floatToInt(rect.height * convMax)));
                break;
            case 12: 
                segment = new com.tormera.modules.nlayout.geometry.PlaneSegment(new java.awt.Point(rect.x + com.ms.vjsharp.util.Utilities.floatToInt(rect.width * convMin), rect.y), new java.awt.Point(rect.x + com.ms.vjsharp.util.Utilities.floatToInt(rect.width * convMax), rect.y));
                break;
            case 14: 
                java.awt.Point p1 = new java.awt.Point(rect.x + rect.width, rect.y + com.ms.vjsharp.util.Utilities.floatToInt(rect.height * convMin));
                java.awt.Point p2 = new java.awt.Point(rect.x + rect.width, rect.y + com.ms.vjsharp.util.Utilities.floatToInt(rect.height * convMax));
                segment = new com.tormera.modules.nlayout.geometry.PlaneSegment(p1, p2);
                break;
            case 16: 
                java.awt.Point left = new java.awt.Point(rect.x + com.ms.vjsharp.util.Utilities.floatToInt(rect.width * convMin), rect.y + rect.height);
                java.awt.Point right = new java.awt.Point(rect.x + com.ms.vjsharp.util.Utilities.floatToInt(rect.width * convMax), rect.y + rect.height);
                segment = new com.tormera.modules.nlayout.geometry.PlaneSegment(left, right);
                break;
            }
            return segment;
        }

        /// <summary>
        /// Two-dimensional counterpart of getSideLineSegments, with the same whole-side, empty and
        /// skip rules.
        /// </summary>
        public virtual java.util.List getSidePlaneSegments(java.awt.Rectangle rect, sbyte sideNo)
        {
            if (((rect == null) || (!com.tormera.modules.nlayout.geometry.BoxInfo.sideIsValid(sideNo))))
                return null;
            java.util.List intervals = getAttachIntervals(sideNo);
            java.util.ArrayList segments = new java.util.ArrayList();
            if ((intervals == null))
            {
                com.tormera.modules.nlayout.geometry.PlaneSegment segment = com.tormera.modules.nlayout.geometry.BoxInfo.getSideTo(rect, sideNo, null);
                segments.add(segment);
            }
            else
            {
                java.util.Iterator iterator = intervals.iterator();
                while (iterator.hasNext())
                {
                    com.tormera.modules.nlayout.geometry.PlaneSegment convInterval = convertIntervalToPlaneSegment(rect, sideNo, (com.tormera.modules.nlayout.geometry.LineSegment) iterator.next());
                    if ((convInterval == null))
                        continue;
                    segments.add(convInterval);
                }

            }

            return segments;
        }

        /// <summary>
        /// A side is listed when it is wholly available or has at least one interval; only
        /// forbidden sides are left out. The entries are the Byte keys, in HashMap iteration order.
        /// </summary>
        public virtual java.util.List getSidesAvailableToAttach()
        {
            java.util.ArrayList sides = new java.util.ArrayList();
            java.util.Iterator iterator = sideIntervals.keySet().iterator();
            while (iterator.hasNext())
            {
                object key = iterator.next();
                java.util.ArrayList intervals = (java.util.ArrayList) sideIntervals.get(key);
                if ((intervals == null || intervals.size() != 0))
                    sides.add(key);
            }

            return sides;
        }

        /// <summary>
        /// Lists each stored side by BoxInfo.getSideName with its interval list.
        /// </summary>
        public override string ToString()
        {
            java.lang.StringBuffer str = new java.lang.StringBuffer("BoxAttachPermission: ");
            java.util.Iterator iterator = sideIntervals.keySet().iterator();
            while (iterator.hasNext())
            {
                object key = iterator.next();
                str.append("\n\t");
                str.append(com.tormera.modules.nlayout.geometry.BoxInfo.getSideName(((java.lang.Byte) key).byteValue()));
                str.append(" : ");
                str.append((object) sideIntervals.get(key));
            }

            str.append("\n");
            return str.ToString();
        }
    }
}
