/*
 * Routes an edge as a five-point loop out of its source injection point and back into its
 * destination, placed past a reflected position and pushed out by nRectanglesSpace. Every corner
 * and segment is checked against the LinesManager before tracing. A failed check whose reason is a
 * point or line aborts with RelayoutException, and other failures are let through. The path is
 * then traced with the LinesManager, and remove takes the edge back out of it.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy.auto
{
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;

    using com.tormera.modules.impl.nlayout.alg.legacy.geometry;

    [JavaFlags(48), JavaInterfaces("1;com/tormera/modules/impl/nlayout/alg/legacy/auto/LinkRouter;")]
    public sealed class SelfConnectLinkRouter : LinkRouter
    {
        private Optioner optioner;

        private LinesManager linesManager;

        private LineTracer tracer;

        private Edge edge;

        private Line segment;

        public SelfConnectLinkRouter(Optioner optioner, LinesManager linesManager)
        {
            this.linesManager = null;
            tracer = new LineTracer();
            edge = null;
            segment = new Line(0, 0, 0, 0, (object) null);
            this.optioner = optioner;
            this.linesManager = linesManager;
        }

        public void setLayoutingQueue(LayoutingQueue layoutingQueue)
        {
        }

        public void setLevels(Vertex[][] levels)
        {
        }

        public void setLevelsTop(int[] levelsTop)
        {
        }

        public void setLevelsBottom(int[] levelsBottom)
        {
        }

        public void remove(Edge e)
        {
            e.removeFromLinesManager(linesManager);
        }

        [JavaThrownExceptions("1;com/tormera/modules/impl/nlayout/alg/legacy/auto/RelayoutException;")]
        public void route(Edge e)
        {
            edge = e;
            int verticalFlag;
            
            // srcInject 3 or 4 makes the source leg start vertical and the destination leg end
            // horizontal; any other value does the reverse.
            if (edge.srcInject != 3 && edge.srcInject != 4)
            {
                verticalFlag = 0;
            }
            else
            {
                verticalFlag = 1;
            }
            bool vertical = verticalFlag != 0;
            // Sides 3 and 1 push the loop by -nRectanglesSpace and the other sides by
            // +nRectanglesSpace.
            int srcOffset = edge.srcInject != 3 && edge.srcInject != 1?optioner.nRectanglesSpace:-optioner.nRectanglesSpace;
            int dstOffset = edge.dstInject != 3 && edge.dstInject != 1?optioner.nRectanglesSpace:-optioner.nRectanglesSpace;
            Point srcPoint = edge.getSrcInjectionPoint();
            Point dstPoint = edge.getDstInjectionPoint();
            Point farCorner, srcCorner, dstCorner;
            if (vertical)
            {
                // The far corner reflects each point past the other and adds its offset, for
                // example cornerY = src.y + (src.y - dst.y) + srcOffset. Example: src (50,0), dst
                // (100,30), srcInject 3, dstInject 2 and nRectanglesSpace 10 give far corner
                // (160,-40), srcCorner (50,-40) and dstCorner (160,30).
                int cornerX = 2 * dstPoint.x - srcPoint.x + dstOffset;
                int cornerY = 2 * srcPoint.y - dstPoint.y + srcOffset;
                farCorner = new Point(cornerX, cornerY, (object) edge);
                srcCorner = new Point(srcPoint.x, cornerY, (object) edge);
                dstCorner = new Point(cornerX, dstPoint.y, (object) edge);
            }
            else
            {
                int cornerX = 2 * srcPoint.x - dstPoint.x + srcOffset;
                int cornerY = 2 * dstPoint.y - srcPoint.y + dstOffset;
                farCorner = new Point(cornerX, cornerY, (object) edge);
                dstCorner = new Point(dstPoint.x, cornerY, (object) edge);
                srcCorner = new Point(cornerX, srcPoint.y, (object) edge);
            }
            // All checks run before the tracer starts, so a RelayoutException is thrown before any
            // point of this route is traced.
            if (!linesManager.isCorrect(farCorner))
            {
                checkConflict(farCorner);
            }
            if (!linesManager.isCorrect(srcCorner))
            {
                checkConflict(srcCorner);
            }
            if (!linesManager.isCorrect(dstCorner))
            {
                checkConflict(dstCorner);
            }
            segment.set(srcPoint.x, srcPoint.y, srcCorner.x, srcCorner.y, (object) edge);
            if (!linesManager.isCorrect(segment))
            {
                checkConflict(segment);
            }
            segment.set(srcCorner.x, srcCorner.y, farCorner.x, farCorner.y, (object) edge);
            if (!linesManager.isCorrect(segment))
            {
                checkConflict(segment);
            }
            segment.set(farCorner.x, farCorner.y, dstCorner.x, dstCorner.y, (object) edge);
            if (!linesManager.isCorrect(segment))
            {
                checkConflict(segment);
            }
            segment.set(dstCorner.x, dstCorner.y, dstPoint.x, dstPoint.y, (object) edge);
            if (!linesManager.isCorrect(segment))
            {
                checkConflict(segment);
            }
            // Unlike the orthogonal routers, this one starts the tracer with the LinesManager.
            tracer.start(linesManager, edge);
            tracer.addPoint(srcPoint);
            tracer.addPoint(srcCorner);
            tracer.addPoint(farCorner);
            tracer.addPoint(dstCorner);
            tracer.addPoint(dstPoint);
            tracer.finish();
        }

        /// <summary>
        /// Reads the element that the failed check blames. Only a Point or Line raises
        /// RelayoutException, with the blocker first and the rejected element second; any other
        /// reason, null included, lets routing continue.
        /// </summary>
        [JavaThrownExceptions("1;com/tormera/modules/impl/nlayout/alg/legacy/auto/RelayoutException;")]
        private void checkConflict(Element element)
        {
            Element reason = linesManager.getReason();
            if (reason is Point || reason is Line)
            {
                throw new RelayoutException(reason, element);
            }
	    }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
        public new object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
