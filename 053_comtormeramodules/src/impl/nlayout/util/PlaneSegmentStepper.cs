/*
 * Walks a straight segment from a start point to a stop point, yielding points at roughly fixed
 * spacing. Progress is a fraction from 0 to 1 that grows by a fixed increment after each next or
 * remove. reset must run before iterating. configure optionally supplies an object manager and
 * reference list, from which a Point is fetched on each call to GraphicalUtil.inPoint.
 */
using com.tormera.modules.nlayout.geometry;
using com.tormera.modules.nlayout.util;
using Point = java.awt.Point;

namespace com.tormera.modules.impl.nlayout.util
{
    public class PlaneSegmentStepper : java.util.Iterator
    {
        private Point startPoint;
        private Point stopPoint;
        private double increment;
        private double movement;
        private ObjectManager objectManager;
        private java.util.List refCollection;
        public const int DEFAULF_STEP_SIZE = 10;
        public const double START_MOVEMENT = 0.0;
        public const double STOP_MOVEMENT = 1.0;
        public const double MIN_INCREMENT = 0.01;

        public virtual void configure(ObjectManager objectManager, java.util.List refCollection)
        {
            this.objectManager = objectManager;
            this.refCollection = refCollection;
        }

        public virtual void reset(Point startPoint, Point stopPoint, int stepSize)
        {
            this.startPoint = startPoint;
            this.stopPoint = stopPoint;
            // If either end is null, reset stops here and increment and movement keep their
            // earlier values.
            if (!hasSegment()) return;
            double distance = GraphicalUtil.distance(startPoint, stopPoint);
            // The increment is stepSize over the length, floored at 0.01 so that a pass yields at
            // most 101 points. From (0,0) to (100,100) with step 10, the length is about 141.4 and
            // the increment about 0.0707, so 15 points come out at fractions 0 to about 0.99 and
            // the stop point itself is missed. Segments shorter than 0.5 use an increment of 2.0
            // and yield only the start.
            this.increment = java.lang.Math.max(distance >= 0.5 ? (double)stepSize / distance : 2.0, 0.01);
            this.movement = 0.0;
        }

        private bool hasSegment()
        {
            return this.startPoint != null && this.stopPoint != null;
        }

        public virtual bool hasNext()
        {
            return this.movement <= 1.0;
        }

        private void advance()
        {
            this.movement += this.increment;
        }

        public virtual object next()
        {
            Point point = GraphicalUtil.inPoint(this.startPoint, this.stopPoint, this.movement, this.objectManager == null ? null : (Point)this.objectManager.getObject(java.lang.Class.FromType(typeof(Point)), this.refCollection));
            this.advance();
            return point;
        }

        /// <summary>
        /// Skips one point without computing it.
        /// </summary>
        public virtual void remove()
        {
            this.advance();
        }

        /// <summary>
        /// Rewinds to the start while keeping the endpoints and the increment.
        /// </summary>
        public virtual void restart()
        {
            this.movement = 0.0;
        }

        public static void main(string[] args)
        {
            PlaneSegmentStepper stepper = new PlaneSegmentStepper();
            stepper.reset(new Point(0, 0), new Point(100, 100), 10);

            while (stepper.hasNext()) {
                java.lang.System.err.println(stepper.next());
            }

        }
    }
}
