/*
 * Walks the outline of a rectangle from one corner to another, clockwise or counterclockwise,
 * yielding points spaced stepSize apart along the sides. Corners are coded 11, 13, 15 and 17,
 * sides 12, 14, 16 and 18, and 77 means none. The current spot is a side plus a position on it.
 * reset places the walk one unit past the start corner, and each next or remove steps along.
 * Overshooting a side's end restarts the walk exactly at the next corner, so corners are never
 * skipped. avoidObstacle can jump the position past a rectangle lying on the path.
 */
using com.tormera.modules.nlayout.geometry;
using com.tormera.modules.nlayout.util;
using Dimension = java.awt.Dimension;
using Point = java.awt.Point;
using Rectangle = java.awt.Rectangle;

namespace com.tormera.modules.impl.nlayout.util
{
    public class RectangleStepper : java.util.Iterator
    {
        private Rectangle traversedRectangle;
        private bool traversalOrder;
        /// <summary>
        /// Corner codes as startFromCorner uses them: 11 is where side 12 starts at x and side 18
        /// starts at y. 13 lies at x+width on side 12 and at y on side 14. 15 lies at y+height on
        /// side 14 and at x+width on side 16. 17 lies at x on side 16 and at y+height on side 18.
        /// </summary>
        private sbyte startCorner;
        private sbyte stopCorner;
        private int stepSize;
        public const int DEFAULT_STEP_SIZE = 10;
        private Point stopPoint;
        private Point curPoint;
        private sbyte curSide;
        /// <summary>
        /// An x coordinate on sides 12 and 16 and a y coordinate on sides 14 and 18. ascending says
        /// whether steps add to it or subtract from it.
        /// </summary>
        private int curPosition;
        private bool ascending;
        /// <summary>
        /// Set once a step lands exactly on stopPoint; after that, step does nothing and hasNext is
        /// false.
        /// </summary>
        private bool finished;
        private Rectangle guideRectangle;
        private ObjectManager objectManager;
        private java.util.List refCollection;

        public virtual void reset(Rectangle traversedRectangle, int stepSize, sbyte startCorner, sbyte stopCorner, bool traversalOrder)
        {
            this.finished = false;
            this.traversedRectangle = traversedRectangle;
            this.stepSize = stepSize;
            this.startCorner = startCorner;
            this.stopCorner = stopCorner;
            this.traversalOrder = traversalOrder;
            if (traversedRectangle != null) {
                this.startFromCorner(this.startCorner);
                this.stopPoint = BoxInfo.getCornerTo(this.traversedRectangle, this.stopCorner, null);
                // The first step of one unit moves off the start corner. Without it, a walk whose
                // start and stop corners are the same would count as finished before it begins.
                this.step(1);
            }

        }

        public virtual void configure(ObjectManager objectManager, java.util.List refCollection)
        {
            this.objectManager = objectManager;
            this.refCollection = refCollection;
        }

        public virtual object next()
        {
            // The coordinates of curPoint are copied into a point taken from the object manager,
            // or into a new point when none is configured. Callers therefore never hold the
            // internal point.
            Point point = this.objectManager != null ? (Point)this.objectManager.getObject(java.lang.Class.FromType(typeof(Point)), this.refCollection) : new Point(0, 0);
            point.setLocation(this.curPoint);
            this.step(this.stepSize);
            return point;
        }

        /// <summary>
        /// Amounts to "not finished", and is false until reset supplies a rectangle. The step that
        /// reaches the stop corner sets finished, so the stop corner itself is never returned. In
        /// main, positions 1, 11 and on to 191 on side 14 come first, and the last point returned
        /// is position 190 on side 12.
        /// </summary>
        public virtual bool hasNext()
        {
            bool notFinished = true;
            return this.traversedRectangle == null ? false : this.finished ^ notFinished;
        }

        public virtual void remove()
        {
            this.step(this.stepSize);
        }

        /// <summary>
        /// Moves curPosition by distance in the travel direction. If that leaves the side, the walk
        /// restarts at the next corner and any overshoot is dropped: position 201 on side 14 of a
        /// 200-high square at y 0 becomes position x+width on side 16, which is corner 15. A
        /// distance of zero only recomputes the corner switch and the point.
        /// </summary>
        private void step(int distance)
        {
            if (!this.finished) {
                if (this.ascending) {
                    this.curPosition += distance;
                } else {
                    this.curPosition -= distance;
                }

                if (this.isOutOfSide()) {
                    this.startFromCorner(this.nextCorner());
                }

                this.curPoint = BoxInfo.getPointOnSide(this.traversedRectangle, this.curSide, this.curPosition);
                bool reachedStop = this.curPoint.x == this.stopPoint.x && this.curPoint.y == this.stopPoint.y;
                this.finished = reachedStop;
            }
        }

        /// <summary>
        /// Both ends of a side count as outside, so landing exactly on a corner also triggers the
        /// move to the next side.
        /// </summary>
        private bool isOutOfSide()
        {
            return BoxInfo.sideIsVertical(this.curSide) ? this.curPosition <= this.traversedRectangle.y || this.traversedRectangle.y + this.traversedRectangle.height <= this.curPosition : this.curPosition <= this.traversedRectangle.x || this.traversedRectangle.x + this.traversedRectangle.width <= this.curPosition;
        }

        /// <summary>
        /// Maps the side just left and the travel direction to the corner reached. For example,
        /// side 14 ascending past y+height gives 15, and side 18 descending to y gives 11; the
        /// result is 77 when no case matches.
        /// </summary>
        private sbyte nextCorner()
        {
            sbyte side = this.curSide;
            if (side == 12) {
                if (this.ascending && this.curPosition >= this.traversedRectangle.x + this.traversedRectangle.width) {
                    return 13;
                }

                if (!this.ascending && this.curPosition <= this.traversedRectangle.x) {
                    return 11;
                }
                side = 14;
            }
            if (side == 14) {
                if (this.ascending && this.curPosition >= this.traversedRectangle.y + this.traversedRectangle.height) {
                    return 15;
                }

                if (!this.ascending && this.curPosition <= this.traversedRectangle.y) {
                    return 13;
                }
                side = 16;
            }
            if (side == 16) {
                if (this.ascending && this.curPosition >= this.traversedRectangle.x + this.traversedRectangle.width) {
                    return 15;
                }

                if (!this.ascending && this.curPosition <= this.traversedRectangle.x) {
                    return 17;
                }
                side = 18;
            }
            if (side == 18) {
                if (this.ascending && this.curPosition >= this.traversedRectangle.y + this.traversedRectangle.height) {
                    return 17;
                }

                if (!this.ascending && this.curPosition <= this.traversedRectangle.y) {
                    return 11;
                }
            }

            return 77;
        }

        private void startFromCorner(sbyte corner)
        {
            bool clockwise = true;
            switch (corner) {
            case 11:
                if (this.traversalOrder == clockwise) {
                    this.curSide = 12;
                    this.curPosition = this.traversedRectangle.x;
                    this.ascending = true;
                } else {
                    this.curSide = 18;
                    this.curPosition = this.traversedRectangle.y;
                    this.ascending = true;
                }
                break;
            case 13:
                if (this.traversalOrder == clockwise) {
                    this.curSide = 14;
                    this.curPosition = this.traversedRectangle.y;
                    this.ascending = true;
                } else {
                    this.curSide = 12;
                    this.curPosition = this.traversedRectangle.x + this.traversedRectangle.width;
                    this.ascending = false;
                }
                break;
            case 15:
                if (this.traversalOrder == clockwise) {
                    this.curSide = 16;
                    this.curPosition = this.traversedRectangle.x + this.traversedRectangle.width;
                    this.ascending = false;
                } else {
                    this.curSide = 14;
                    this.curPosition = this.traversedRectangle.y + this.traversedRectangle.height;
                    this.ascending = false;
                }
                break;
            case 17:
                if (this.traversalOrder == clockwise) {
                    this.curSide = 18;
                    this.curPosition = this.traversedRectangle.y + this.traversedRectangle.height;
                    this.ascending = false;
                } else {
                    this.curSide = 16;
                    this.curPosition = this.traversedRectangle.x;
                    this.ascending = true;
                }
                break;
            }

        }

        public virtual sbyte getCurSide()
        {
            return this.curSide;
        }

        /// <summary>
        /// Skips past the obstacle, then places a rectangle of guideBounds at the new point and
        /// skips again if the obstacle still intersects it. The second skip changes something only
        /// when the first one moved onto another side, because otherwise the position already lies
        /// beyond the obstacle in the travel direction. guideRectangle is created once and reused
        /// by later calls.
        /// </summary>
        public virtual void avoidObstacle(Dimension guideBounds, Rectangle obstacle)
        {
            if (obstacle != null) {
                this.skipObstacle(obstacle);
                if (this.guideRectangle == null) {
                    this.guideRectangle = this.objectManager != null ? (Rectangle)this.objectManager.getObject(java.lang.Class.FromType(typeof(Rectangle)), this.refCollection) : new Rectangle(0, 0, 0, 0);
                }

                this.guideRectangle.setLocation(BoxInfo.getPointOnSide(this.traversedRectangle, this.curSide, this.curPosition));
                this.guideRectangle.setSize(guideBounds);
                if (obstacle.intersects(this.guideRectangle)) {
                    this.skipObstacle(obstacle);
                }

            }
        }

        /// <summary>
        /// Moves the position to the obstacle's edge on the far side in the travel direction, never
        /// backwards. Ascending takes the larger of the current position and the obstacle's end;
        /// descending takes the smaller of it and the obstacle's start. step(0) then handles
        /// leaving the side.
        /// </summary>
        private void skipObstacle(Rectangle obstacle)
        {
            if (BoxInfo.sideIsVertical(this.curSide)) {
                if (this.ascending) {
                    this.curPosition = java.lang.Math.max(this.curPosition, obstacle.y + obstacle.height);
                } else {
                    this.curPosition = java.lang.Math.min(this.curPosition, obstacle.y);
                }
            } else if (this.ascending) {
                this.curPosition = java.lang.Math.max(this.curPosition, obstacle.x + obstacle.width);
            } else {
                this.curPosition = java.lang.Math.min(this.curPosition, obstacle.x);
            }

            this.step(0);
        }

        /// <summary>
        /// Returns every field to its default and also drops the object manager and the reference
        /// list, so configure is needed again after the next reset. hasNext stays false until then.
        /// </summary>
        public virtual void clear()
        {
            this.traversedRectangle = null;
            this.traversalOrder = true;
            this.startCorner = 11;
            this.stopCorner = 11;
            this.stepSize = 10;
            this.stopPoint = null;
            this.curPoint = null;
            this.curSide = 77;
            this.curPosition = -1;
            this.finished = false;
            this.objectManager = null;
            this.refCollection = null;
            this.guideRectangle = null;
        }

        public static void main(string[] args)
        {
            RectangleStepper stepper = new RectangleStepper();
            Rectangle rectangle = new Rectangle(0, 0, 200, 200);
            stepper.reset(rectangle, 10, 13, 13, true);
            stepper.configure(null, null);
            java.lang.System.err.println("------------- first---------------");

            while (stepper.hasNext()) {
                java.lang.System.err.println(stepper.next());
            }

            java.lang.System.err.println("------------- second---------------");
            stepper.reset(rectangle, 10, 13, 13, true);
            stepper.configure(null, null);

            while (stepper.hasNext()) {
                java.lang.System.err.println(stepper.next());
            }

        }
    }
}
