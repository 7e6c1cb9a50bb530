/*
 * Routes an edge as a vertical, horizontal, vertical path. The edge goes straight when both
 * injection points share x, and otherwise runs through two corners at edge.y above or below each
 * injection point. The Optioner passed to the constructor and the queue and level setters are
 * ignored, and the points go to a LineTracer started with no LinesManager.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy.auto
{
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;

    using com.tormera.modules.impl.nlayout.alg.legacy.geometry;

    using java.lang;

    [JavaFlags(48), JavaInterfaces("1;com/tormera/modules/impl/nlayout/alg/legacy/auto/LinkRouter;")]
    public sealed class OrthogonalVerticalLinkRouter : LinkRouter
    {
        private LineTracer tracer; 

        private Edge edge;

        private Point srcPoint;

        private Point dstPoint;

        /// <summary>
        /// Both corners share edge.y and are recomputed on every route call.
        /// </summary>
        private Point srcCorner;

        private Point dstCorner;

        public OrthogonalVerticalLinkRouter(Optioner optioner)
        {
            tracer = new LineTracer();
            edge = null;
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
            throw new RuntimeException();
        }

        /// <summary>
        /// Example: src (10,0), dst (50,100) and edge.y 40 give (10,0),(10,40),(50,40),(50,100).
        /// When the x values match, edge.y is not used.
        /// </summary>
        public void route(Edge e)
        {
            edge = e;
            srcPoint = edge.getSrcInjectionPoint();
            dstPoint = edge.getDstInjectionPoint();
            if (srcPoint.x == dstPoint.x)
            {
                edge.resetPoints();
                edge.addPoint(srcPoint);
                edge.addPoint(dstPoint);
                return;
            }
            int middleY = edge.y;
            srcCorner = new Point(srcPoint.x, middleY, (object) edge);
            dstCorner = new Point(dstPoint.x, middleY, (object) edge);
            tracer.start(null, edge);
            tracer.addPoint(srcPoint);
            tracer.addPoint(srcCorner);
            tracer.addPoint(dstCorner);
            tracer.addPoint(dstPoint);
            tracer.finish();
        }

        [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
