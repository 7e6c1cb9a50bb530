/*
 * Routes an edge as an orthogonal path that leaves each injection point horizontally, runs
 * vertically to edge.y and crosses over at that height. The path runs source, source exit, source
 * corner, destination corner, destination exit, destination. When both injection points and edge.y
 * share one y, a two-point straight edge is used instead. Each exit's x is pushed clear of bends
 * of earlier processed same-level edges that end at the same x, so setLayoutingQueue must be
 * called before route. The points go to a LineTracer started with no LinesManager.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy.auto
{
    using System;

    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;

    using com.tormera.modules.impl.nlayout.alg.legacy.geometry;

    using java.lang;
    using java.util;

    [JavaFlags(48), JavaInterfaces("1;com/tormera/modules/impl/nlayout/alg/legacy/auto/LinkRouter;")]
    public sealed class OrthogonalHorizontalLinkRouter : LinkRouter
    {
        private Optioner optioner;

        private LayoutingQueue layoutingQueue;

        private LineTracer tracer;

        private Edge edge;

        private Vertex sourceVertex;

        private Vertex targetVertex;

        private int way;

        /// <summary>
        /// Level of the source vertex; adjustExit only considers edges with both ends on this
        /// level.
        /// </summary>
        private int level;

        private Point srcPoint;

        private Point dstPoint;

        private Point srcCorner;

        private Point dstCorner;

        /// <summary>
        /// Horizontal stub points beside the injection points, whose x adjustExit may move.
        /// </summary>
        private Point srcExit;

        private Point dstExit;

        public OrthogonalHorizontalLinkRouter(Optioner optioner)
        {
            layoutingQueue = null;
            tracer = new LineTracer();
            edge = null;
            sourceVertex = null;
            targetVertex = null;
            this.optioner = optioner;
        }

        public void setLayoutingQueue(LayoutingQueue layoutingQueue)
        {
            this.layoutingQueue = layoutingQueue;
        }

        /// <summary>
        /// The level setters do nothing; this router reads levels from the vertices themselves.
        /// </summary>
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

        public void route(Edge e)
        {
            edge = e;
            way = edge.way;
            sourceVertex = edge.vertex1;
            targetVertex = edge.vertex2;
            level = sourceVertex.level;
            srcPoint = edge.getSrcInjectionPoint();
            dstPoint = edge.getDstInjectionPoint();
            int srcY = srcPoint.y;
            int dstY = dstPoint.y;
            int middleY;
            
            if (way == 1)
            {
                middleY = edge.y;
            }
            else
            {
                middleY = edge.y;
            }
            // Straight case: both ends and the crossing height share one y, so no exits or corners
            // are needed.
            if (srcY == dstY && middleY == srcY)
            {
                edge.resetPoints();
                edge.addPoint(srcPoint);
                edge.addPoint(dstPoint);
                return;
            }
            // Exits are placed before the corners because the corners take their x from the exits.
            placeSourceExit();
            placeDestinationExit();
            srcCorner = new Point(srcExit.x, middleY, (object) edge);
            dstCorner = new Point(dstExit.x, middleY, (object) edge);
            tracer.start(null, edge);
            tracer.addPoint(srcPoint);
            tracer.addPoint(srcExit);
            tracer.addPoint(srcCorner);
            tracer.addPoint(dstCorner);
            tracer.addPoint(dstExit);
            tracer.addPoint(dstPoint);
            tracer.finish();
        }

        /// <summary>
        /// The source exit steps toward the other end: left by leftExt when the source is at or
        /// right of the destination, otherwise right by rightExt. Example: src.x 100, dst.x 300 and
        /// rightExt 20 give exit x 120.
        /// </summary>
        private void placeSourceExit()
        {
            srcExit = new Point(srcPoint.x + (srcPoint.x >= dstPoint.x?-sourceVertex.leftExt:sourceVertex.rightExt), srcPoint.y, (object) edge);
            adjustExit(srcPoint, srcExit);
        }

        /// <summary>
        /// Mirror of placeSourceExit; when both x values are equal, both exits step left.
        /// </summary>
        private void placeDestinationExit()
        {
            dstExit = new Point(dstPoint.x + (dstPoint.x >= srcPoint.x?-targetVertex.leftExt:targetVertex.rightExt), dstPoint.y, (object) edge);
            adjustExit(dstPoint, dstExit);
        }

        /// <summary>
        /// Scans the objects queued before this edge. For each processed, non-loop edge with both
        /// ends on this level and an injection at anchor.x, it takes that edge's bend next to the
        /// shared end (point 1 or pointCount-2, only with more than three points). The exit is kept
        /// nLinesSpace nearer the anchor than that bend, and the method throws if the exit then
        /// comes within nRectanglesSpace of the anchor. Example: anchor 100, exit 80, bend 85 and
        /// nLinesSpace 5 give 90, which passes with nRectanglesSpace 10.
        /// </summary>
        private void adjustExit(Point anchor, Point exit)
        {
            int x = exit.x;
            Iterator iterator = layoutingQueue.allBeforeObjects(edge);
            if(iterator != null)
            {
	            while(iterator.hasNext())
	            {
	                Processible item = (Processible) iterator.next();
	                if(item.isProcessed() && item is Edge)
	                {
	                    Edge other = (Edge) item;
	                    if(other.vertex1.level == level && other.vertex2.level == level && other.vertex1 != other.vertex2)
	                    {
	                        bool fromSource;
	                        
	                        if(other.getSrcInjectionX() == anchor.x)
	                        {
	                            fromSource = true;
	                        }
	                        else
	                        {
	                        	if(other.getDstInjectionX() == anchor.x)
	                            {
	                                fromSource = false;
	                            }
	                            else
	                            {
	                                continue;
	                            }
	                        }
	                        int pointCount = other.getPointCount();
	                        if(pointCount > 3)
	                        {
	                            int bendX = other.getPointAt(!fromSource?pointCount - 2:1).x;
	                            if(x < anchor.x)
	                            {
	                                x = java.lang.Math.max(x, bendX + optioner.nLinesSpace);
	                                if(x > anchor.x - optioner.nRectanglesSpace)
	                                {
	                                    throw new RuntimeException();
	                                }
	                            }
	                            else
	                            {
	                                x = java.lang.Math.min(x, bendX - optioner.nLinesSpace);
	                                if(x < anchor.x + optioner.nRectanglesSpace)
	                                {
	                                    throw new RuntimeException();
	                                }
	                            }
	                        }
	                    }
	                }
	            }
            }
            // Only exit is changed in place; anchor is just read, and a null iterator leaves the
            // exit where it was placed.
            exit.x = x;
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
