/*
 * Routes one edge at a time between its source and target injection points. It uses a straight
 * segment when the line manager accepts it, and otherwise a six-point detour whose horizontal pipe
 * passes above or below the vertices lying between the two ends on the first vertex's level. route
 * picks a starting pipe height from those vertices, AlignWithRoutedEdges moves it clear of already
 * processed edges on that level, and FixPipe asks the line manager about each piece in turn,
 * nudging pieces through Geometer until all pass. TraceRoute then hands the final points to the
 * line tracer. All working values live in shared fields, so the queue, level and level-bound
 * setters must be called before route, and calls to route must not overlap.
 */
using System;
using com.tormera.modules.impl.nlayout.alg.legacy.geometry;

namespace com.tormera.modules.impl.nlayout.alg.legacy.auto 
{
    public sealed class StraightHorizontalLinkRouter : LinkRouter 
    {
        private Optioner optioner;
        private LinesManager linesManager = null;
        private Geometer geometry;
        private LayoutingQueue layoutingQueue = null;
        /// <summary>
        /// One tracer is reused for every edge; each trace is bracketed by start and finish.
        /// </summary>
        private LineTracer lt = new LineTracer();
        private Vertex[][] levels = null;
        private int[] levelsTop = null;
        private int[] levelsBottom = null;
        private Edge currentEdge = (Edge) null;
        private Vertex vertex1 = (Vertex) null;
        private Vertex vertex2 = (Vertex) null;
        /// <summary>
        /// The edge's way. Only 1 and 2 are tested: 1 sends the pipe toward smaller y, and any
        /// other value sends it toward larger y.
        /// </summary>
        private int dir;
        private int level;
        private Point p1;
        private Point p2;
        private Point pipeStart;
        private Point pipeEnd;
        private Point sourceBend;
        private Point targetBend;
        private int fromMinY;
        private int fromMaxY;
        private int maxLeftX;
        private int minRightX;
        private int index1;
        private int index2;
        /// <summary>
        /// max and min are codes handed to Geometer, max for the target-side pipe end and leg, min
        /// for the source side; when p1.x equals p2.x both are 3.
        /// </summary>
        private int max;
        private int min;
        /// <summary>
        /// Passed to the line shifts in ShiftPipeLine: 1 when dir is 1, otherwise 2.
        /// </summary>
        private int movingSpace;
        private int mediumIconsSpace;
        /// <summary>
        /// The split x positions FixPipe first gives the pipe ends, kept so ShiftPipeLine can
        /// restore them after moving the pipe vertically.
        /// </summary>
        private int pipeStartX;
        private int pipeEndX;
        /// <summary>
        /// The element that failed on the previous FixPipe pass, reported alongside the line
        /// manager's reason when the pipe leaves its x window.
        /// </summary>
        private Element reason = (Element) null;
        /// <summary>
        /// Scratch line reused for every isCorrect query; the Shift methods read whatever segment
        /// FixPipe last stored in it.
        /// </summary>
        private Line lc = new Line(0, 0, 0, 0, (object) null);

        /// <summary>
        /// Builds its own Geometer from the same optioner.
        /// </summary>
        public StraightHorizontalLinkRouter(Optioner optioner, LinesManager linesManager) 
        {
            this.optioner = optioner;
            this.linesManager = linesManager;
            this.geometry = new Geometer(this.optioner);
        }

        public void setLayoutingQueue(LayoutingQueue layoutingQueue) 
        {
            this.layoutingQueue = layoutingQueue;
        }

        public void setLevels(Vertex[][] levels) 
        {
            this.levels = levels;
        }

        /// <summary>
        /// Indexed by level in step with levels; InitState reads only the entries of the
        /// neighbouring levels.
        /// </summary>
        public void setLevelsTop(int[] levelsTop) 
        {
            this.levelsTop = levelsTop;
        }

        public void setLevelsBottom(int[] levelsBottom) 
        {
            this.levelsBottom = levelsBottom;
        }

        /// <summary>
        /// Removing delegates to the edge, which withdraws its own lines from the shared manager.
        /// </summary>
        public void remove(Edge e) 
        {
            e.removeFromLinesManager(this.linesManager);
        }

        /// <exception cref="ExpandHorizontalPipeException"></exception>
        /// <exception cref="RelayoutException"></exception>
        public void route(Edge e) 
        {
            this.currentEdge = e;
            this.p1 = this.currentEdge.getSrcInjectionPoint();
            this.p2 = this.currentEdge.getDstInjectionPoint();
            // The straight segment is tested first, and a two-point trace is used when nothing
            // blocks it.
            this.lc.set(this.p1.x, this.p1.y, this.p2.x, this.p2.y, (object) this.currentEdge);
            if (this.linesManager.isCorrect(this.lc)) 
            {
                this.lt.start(this.linesManager, this.currentEdge);
                this.lt.addPoint(this.p1);
                this.lt.addPoint(this.p2);
                this.lt.finish();
            }
            else 
            {
                // Must run before the next line, because it sets the level used to pick the row of
                // vertices.
                this.InitState();
                Vertex[] lineOfLevel = this.levels[this.level];
                // The pipe height starts at the end point nearer the pipe's side: the smaller y
                // when dir is 1, the larger otherwise.
                int num1 = this.dir != 1 ? Math.Max(this.p1.y, this.p2.y) : Math.Min(this.p1.y, this.p2.y);
                int index = -1;
                // Only vertices strictly between the two ends by absPos are considered; dummy
                // vertices are ignored.
                for (int absPos = this.index1 + 1; absPos < this.index2; ++absPos) 
                {
                    Vertex vertex = lineOfLevel[absPos];
                    if (!vertex.isDummy) 
                    {
                        if (this.dir == 1) 
                        {
                            // For example, top 300, topExt 12 and nRectanglesSpace 8 give 280,
                            // which replaces num1 if it is smaller, and that vertex's index is
                            // remembered.
                            int num2 = vertex.getTop() - vertex.topExt - this.optioner.nRectanglesSpace;
                            if (num1 > num2) 
                            {
                                num1 = num2;
                                index = absPos;
                            }
                        }
                        else 
                        {
                            int num2 = vertex.getBottom() + vertex.bottomExt + this.optioner.nRectanglesSpace;
                            if (num1 < num2) 
                            {
                                num1 = num2;
                                index = absPos;
                            }
                        }
                    }
                }
                int x;
                // The pipe is centred over the vertex that set the height, or over the midpoint of
                // the ends when none did.
                if (index >= 0)
                {
                    Vertex vertex = lineOfLevel[index];
                    x = (vertex.getLeft() + vertex.getRight()) / 2;
                }
                else
                    x = (this.p1.x + this.p2.x) / 2;
                // Both pipe ends start at the same point and the bends start on the injection
                // points; FixPipe spreads them apart.
                this.pipeStart = new Point(x, num1, (object) this.currentEdge);
                this.pipeEnd = new Point(x, num1, (object) this.currentEdge);
                this.sourceBend = new Point(this.p1.x, this.p1.y, (object) this.currentEdge);
                this.targetBend = new Point(this.p2.x, this.p2.y, (object) this.currentEdge);
                // Alignment only changes y and must come before FixPipe, which checks the final
                // height against the level bounds.
                this.AlignWithRoutedEdges();
                this.FixPipe();
                this.TraceRoute();
            }
        }

        private void InitState() 
        {
            this.dir = this.currentEdge.way;
            this.vertex1 = this.currentEdge.vertex1;
            this.vertex2 = this.currentEdge.vertex2;
            this.level = this.vertex1.level;
            // Ties in x give both codes the value 3; otherwise max and min take different values.
            this.max = this.p1.x >= this.p2.x ? 3 : 4;
            this.min = this.p1.x <= this.p2.x ? 3 : 4;
            this.movingSpace = this.dir != 1 ? 2 : 1;
            // A lower y bound exists only when dir is 1 and a level lies before this one: that
            // level's bottom plus the rectangle spacing. Otherwise int.MinValue disables the
            // check.
            this.fromMinY = this.dir != 1 || this.level <= 0 ? int.MinValue : this.levelsBottom[this.level - 1] + this.optioner.nRectanglesSpace;
            // Likewise, an upper bound exists only when dir is 2 and a later level exists.
            this.fromMaxY = this.dir != 2 || this.level >= this.levels.Length - 1 ? int.MaxValue : this.levelsTop[this.level + 1] - this.optioner.nRectanglesSpace;
            // The left limit is the right edge of the vertex with the smaller absPos plus spacing;
            // the right limit is the left edge of the other vertex minus spacing.
            this.maxLeftX = ((Rectangle) (this.vertex1.absPos <= this.vertex2.absPos ? this.vertex1 : this.vertex2)).getRight() + this.optioner.nRectanglesSpace;
            this.minRightX = ((Rectangle) (this.vertex1.absPos <= this.vertex2.absPos ? this.vertex2 : this.vertex1)).getLeft() - this.optioner.nRectanglesSpace;
            this.index1 = System.Math.Min(this.vertex1.absPos, this.vertex2.absPos);
            this.index2 = System.Math.Max(this.vertex1.absPos, this.vertex2.absPos);
            this.mediumIconsSpace = IconSpacing.calculateMediumIconsSpace(this.currentEdge);
        }

        /// <exception cref="ExpandHorizontalPipeException"></exception>
        /// <exception cref="RelayoutException"></exception>
        private void FixPipe() 
        {
            // The pipe is split around its centre by mediumIconsSpace. For example, centre 100 and
            // space 20 give 90 and 110, and pipeStart takes the one nearer p1: 110 when p1.x is at
            // least p2.x. Space 0 or 1 leaves the pipe collapsed to one point.
            int num1 = (this.pipeStart.x + this.pipeEnd.x) / 2;
            int num2 = num1 - this.mediumIconsSpace / 2;
            int num3 = num1 + this.mediumIconsSpace / 2;
            this.pipeStartX = this.p1.x >= this.p2.x ? num3 : num2;
            this.pipeEndX = this.p1.x >= this.p2.x ? num2 : num3;
            this.pipeStart.x = this.pipeStartX;
            this.pipeEnd.x = this.pipeEndX;
            bool flag = true;
            int baseMaxLeftX = this.maxLeftX;
            int baseMinRightX = this.minRightX;
            while (true)
            {
                // The amount by which the pipe overshoots the level's vertical room is carried in
                // the exception.
                if (this.pipeStart.y < this.fromMinY)
                    throw new ExpandHorizontalPipeException(this.fromMinY - this.pipeStart.y);
                if (this.pipeStart.y > this.fromMaxY)
                    throw new ExpandHorizontalPipeException(this.pipeStart.y - this.fromMaxY);
                // The x window is taken afresh on each pass from the two shapes and the bends'
                // current places. The pipe must stay strictly between the left and right shape or
                // bend.
                this.maxLeftX = Math.Max(baseMaxLeftX, this.p1.x >= this.p2.x ? this.targetBend.x : this.sourceBend.x);
                this.minRightX = Math.Min(baseMinRightX, this.p1.x >= this.p2.x ? this.sourceBend.x : this.targetBend.x);
                // Leaving the window on the first pass is not expected; on later passes it is
                // blamed on the previous shift's cause.
                if (Math.Min(this.pipeStart.x, this.pipeEnd.x) < this.maxLeftX || Math.Max(this.pipeStart.x, this.pipeEnd.x) > this.minRightX)
                {
                    if (flag)
                        throw new java.lang.RuntimeException();
                    // this.reason still holds the previous pass's failing element here, because it
                    // is cleared only after this check.
                    Element reason = this.linesManager.getReason();
                    object object_0 = reason.getObject();
                    if (object_0 is Edge)
                        throw new RelayoutException(reason, this.reason);
                    throw new java.lang.RuntimeException();
                }
                flag = false;
                this.reason = (Element) null;
                // Pieces are tested in a fixed order, pipe then its ends then the two legs; each
                // failure records what failed, shifts and restarts the whole check.
                if (this.pipeStart.Equals(this.pipeEnd))
                {
                    if (!this.linesManager.isCorrect(this.pipeStart))
                    {
                        this.reason = this.pipeStart;
                        this.ShiftCollapsedPipe();
                        continue;
                    }
                }
                else
                {
                    this.lc.set(this.pipeStart.x, this.pipeStart.y, this.pipeEnd.x, this.pipeEnd.y, (object) this.currentEdge);
                    if (!this.linesManager.isCorrect(this.lc))
                    {
                        this.reason = this.lc;
                        this.ShiftPipeLine();
                        continue;
                    }
                    if (!this.linesManager.isCorrect(this.pipeStart))
                    {
                        this.reason = this.pipeStart;
                        this.ShiftPipeStart();
                        continue;
                    }
                    if (!this.linesManager.isCorrect(this.pipeEnd))
                    {
                        this.reason = this.pipeEnd;
                        this.ShiftPipeEnd();
                        continue;
                    }
                }
                this.lc.set(this.sourceBend.x, this.sourceBend.y, this.pipeStart.x, this.pipeStart.y, (object) this.currentEdge);
                if (!this.linesManager.isCorrect(this.lc))
                {
                    this.reason = this.lc;
                    this.ShiftSourceLeg();
                    continue;
                }
                this.lc.set(this.targetBend.x, this.targetBend.y, this.pipeEnd.x, this.pipeEnd.y, (object) this.currentEdge);
                if (!this.linesManager.isCorrect(this.lc))
                {
                    this.reason = this.lc;
                    this.ShiftTargetLeg();
                    continue;
                }
                // Exit happens only when every piece passes in a single pass.
                break;
            }
        }

        /// <exception cref="RelayoutException"></exception>
        private void ShiftCollapsedPipe() 
        {
            // getReason gives whatever blocked the last isCorrect call; the two pipe ends move
            // against it with opposite codes.
            Element reason = this.linesManager.getReason();
            if (reason is Point) 
            {
                Point point = (Point) reason;
                this.geometry.shiftPointForOK(this.pipeStart, point, this.min);
                this.geometry.shiftPointForOK(this.pipeEnd, point, this.max);
            }
            else if (reason is Line) 
            {
                Line line = (Line) reason;
                this.geometry.shiftPointForOK(this.pipeStart, line, this.min);
                this.geometry.shiftPointForOK(this.pipeEnd, line, this.max);
            }
            else
                throw new java.lang.RuntimeException();
        }

        /// <exception cref="RelayoutException"></exception>
        private void ShiftPipeLine() 
        {
            Element reason = this.linesManager.getReason();
            int num2;
            if (reason is Point) 
            {
                // After the shift, the pipe's new height is read from the shifted scratch line.
                this.geometry.shiftLineForOK(this.lc, (Point) reason, this.movingSpace);
                num2 = this.lc.getY1();
            }
            else if (reason is Line) 
            {
                // A blocking line belongs to an edge; only an edge lying wholly on this level can
                // be stepped around, and any other edge forces a relayout.
                Edge edge = (Edge) reason.getObject();
                if (edge.vertex1.level != this.level || edge.vertex2.level != this.level)
                    throw new RelayoutException(reason, this.lc);
                this.geometry.shiftLineForNotCross(this.lc, (Line) reason, this.movingSpace);
                num2 = this.lc.getY1();
            }
            else
                throw new java.lang.RuntimeException();
            // A vertical move discards earlier horizontal adjustments: the pipe ends return to
            // their split x and the bends to the injection points' x.
            this.pipeStart.y = this.pipeEnd.y = num2;
            this.pipeStart.x = this.pipeStartX;
            this.pipeEnd.x = this.pipeEndX;
            this.sourceBend.x = this.p1.x;
            this.targetBend.x = this.p2.x;
        }

        /// <exception cref="RelayoutException"></exception>
        private void ShiftSourceLeg() 
        {
            Element reason = this.linesManager.getReason();
            if (reason is Point)
            {
                try
                {
                    // The pipe start and source bend are shifted together. Only a failure against
                    // a line becomes a relayout, while failures against points or rectangles are
                    // thrown as runtime errors.
                    this.geometry.shiftOnePointForOK(this.pipeStart, this.sourceBend, (Point) reason, this.min);
                }
                catch (CannotShiftException)
                {
                    throw new java.lang.RuntimeException();
                }
            }
            else if (reason is Line)
            {
                try
                {
                    this.geometry.shiftOnePointForNotCross(this.pipeStart, this.sourceBend, (Line) reason, this.min);
                }
                catch (CannotShiftException)
                {
                    // lc here still holds the source leg set by FixPipe before this call.
                    throw new RelayoutException(reason, this.lc);
                }
            }
            else if (reason is Rectangle)
            {
                try
                {
                    this.geometry.shiftOnePointForOK(this.pipeStart, this.sourceBend, (Rectangle) reason, this.min);
                }
                catch (CannotShiftException)
                {
                    throw new java.lang.RuntimeException();
                }
            }
            else
                throw new java.lang.RuntimeException();
        }

        /// <exception cref="RelayoutException"></exception>
        private void ShiftTargetLeg() 
        {
            Element reason = this.linesManager.getReason();
            if (reason is Point)
            {
                try
                {
                    // Mirrors ShiftSourceLeg for the target side, using pipeEnd, targetBend and
                    // the max code.
                    this.geometry.shiftOnePointForOK(this.pipeEnd, this.targetBend, (Point) reason, this.max);
                }
                catch (CannotShiftException)
                {
                    throw new java.lang.RuntimeException();
                }
            }
            else if (reason is Line)
            {
                try
                {
                    this.geometry.shiftOnePointForNotCross(this.pipeEnd, this.targetBend, (Line) reason, this.max);
                }
                catch (CannotShiftException)
                {
                    throw new RelayoutException(reason, this.lc);
                }
            }
            else if (reason is Rectangle)
            {
                try
                {
                    this.geometry.shiftOnePointForOK(this.pipeEnd, this.targetBend, (Rectangle) reason, this.max);
                }
                catch (CannotShiftException)
                {
                    throw new java.lang.RuntimeException();
                }
            }
            else
                throw new java.lang.RuntimeException();
        }

        private void ShiftPipeStart() 
        {
            // Only the pipe start moves; reasons other than points or lines are not expected here.
            Element reason = this.linesManager.getReason();
            if (reason is Point)
                this.geometry.shiftPointForOK(this.pipeStart, (Point) reason, this.min);
            else if (reason is Line)
                this.geometry.shiftPointForOK(this.pipeStart, (Line) reason, this.min);
            else
                throw new java.lang.RuntimeException();
        }

        private void ShiftPipeEnd() 
        {
            Element reason = this.linesManager.getReason();
            if (reason is Point)
                this.geometry.shiftPointForOK(this.pipeEnd, (Point) reason, this.max);
            else if (reason is Line)
                this.geometry.shiftPointForOK(this.pipeEnd, (Line) reason, this.max);
            else
                throw new java.lang.RuntimeException();
        }

        private void AlignWithRoutedEdges() 
        {
            int num = this.pipeStart.y;
            // Only edges queued before this one are considered, and a null list skips the scan.
            java.util.Vector list = this.layoutingQueue.beforeObjects(this.currentEdge);
            if (list != null) 
            {
                for (int index = 0; index < list.size(); ++index) 
                {
                    Processible processible = (Processible) list.elementAt(index);
                    if (processible.isProcessed() && processible is Edge) 
                    {
                        Edge edge = (Edge) processible;
                        // Only processed edges lying wholly on this level with more than three
                        // points count, and the y of their third point is read.
                        if (edge.vertex1.level == this.level && edge.vertex2.level == this.level && edge.getPointCount() > 3) 
                        {
                            int y = edge.getPointAt(2).y;
                            if (this.dir == 1) 
                            {
                                // For example, with y 200, nLinesSpace 10, aboveSpace 15 and
                                // nIconsSpace 5, num is capped first at 190 and then at 180.
                                num = System.Math.Min(num, y - this.optioner.nLinesSpace);
                                int aboveSpace = edge.aboveSpace;
                                if (aboveSpace > 0) 
                                    num = System.Math.Min(num, y - aboveSpace - this.optioner.nIconsSpace);
                            }
                            else 
                            {
                                num = System.Math.Max(num, y + this.optioner.nLinesSpace);
                                int underSpace = edge.underSpace;
                                if (underSpace > 0) 
                                    num = System.Math.Max(num, y + underSpace + this.optioner.nIconsSpace);
                            }
                        }
                    }
                }
            }
            // The current edge's own icon space on the pipe's far side is then added, less one
            // line spacing: with underSpace 15, nIconsSpace 5 and nLinesSpace 10, the pipe moves
            // 10 toward smaller y.
            if (this.dir == 1) 
            {
                int underSpace = this.currentEdge.underSpace;
                if (underSpace > 0) 
                    num -= underSpace + this.optioner.nIconsSpace - this.optioner.nLinesSpace;
            }
            else 
            {
                int aboveSpace = this.currentEdge.aboveSpace;
                if (aboveSpace > 0) 
                    num += aboveSpace + this.optioner.nIconsSpace - this.optioner.nLinesSpace;
            }
            this.pipeStart.y = this.pipeEnd.y = num;
        }

        /// <summary>
        /// The six points are traced in path order, so this must run after FixPipe has settled
        /// every position.
        /// </summary>
        private void TraceRoute()
        {
            this.lt.start(this.linesManager, this.currentEdge);
            this.lt.addPoint(this.p1);
            this.lt.addPoint(this.sourceBend);
            this.lt.addPoint(this.pipeStart);
            this.lt.addPoint(this.pipeEnd);
            this.lt.addPoint(this.targetBend);
            this.lt.addPoint(this.p2);
            this.lt.finish();
        }
    }
}
