/*
 * Straightens edges whose ends lie on different levels by replacing a run of consecutive points
 * with one direct line from the first to the last, which need not be horizontal or vertical. Like
 * the orthogonal optimizer, optimizeBends swaps in its own cross permitter, ignorer and flags and
 * repeats passes until nothing changes. A shortcut is accepted only if it passes the LinesManager
 * check under flags 240 and again with maxCrossings set to the crossings of the segments it
 * replaces. removeUselessPoints does nothing.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy.auto
{
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;

    using com.tormera.modules.impl.nlayout.alg.legacy.geometry;

    using java.lang;

    [JavaInterfaces("1;com/tormera/modules/impl/nlayout/alg/legacy/auto/BendsOptimizer;"), JavaFlags(48)]
    public sealed class StraightBendsOptimizer : BendsOptimizer
    {
        private LinesManager linesManager;

        private Edge[] currentEdges;

        private CountCrossPermitter countPermitter;

        private ConflictIgnorer ignorer;

        /// <summary>
        /// Scratch line reused for every check and removal.
        /// </summary>
        private Line segment;

        public StraightBendsOptimizer(LinesManager linesManager)
        {
            currentEdges = null;
            countPermitter = new CountCrossPermitter();
            ignorer = new StandardIgnorer();
            segment = new Line(0, 0, 0, 0, (object) null);
            this.linesManager = linesManager;
        }

        public void removeUselessPoints(Vertex[] vertices, Edge[] edges)
        {
        }

        public void optimizeBends(Vertex[] vertices, Edge[] edges)
        {
            currentEdges = edges;
            CrossPermitter savedPermitter = linesManager.getCrossPermitter();
            ConflictIgnorer savedIgnorerBefore = linesManager.getConflictIgnorerBefore();
            ConflictIgnorer savedIgnorerAfter = linesManager.getConflictIgnorerAfter();
            int savedFlags = linesManager.getFlags();
            linesManager.setCrossPermitter(countPermitter);
            linesManager.setConflictIgnorerBefore(ignorer);
            linesManager.setConflictIgnorerAfter(null);
            linesManager.assignFlags(0);
            // Per-segment crossing cache for cachedEdge, as in the orthogonal optimizer; -1 marks
            // a segment not yet counted.
            int[] crossings = null;
            Edge cachedEdge = null;
            bool changed = true;
            while (changed)
            {
                changed = false;
                for (int i = 0; i < currentEdges.Length; i++)
                {
                    if (currentEdges[i].getPointCount() > 2 && currentEdges[i].vertex1.level != currentEdges[i].vertex2.level)
                    {
                        Edge edge = currentEdges[i];
                        int pointCount = edge.getPointCount();

                        if (edge != cachedEdge)
                        {
                            if (crossings == null || crossings.Length < pointCount - 1)
                            {
                                crossings = new int[pointCount - 1];
                            }
                            for (int index = 0; index < pointCount - 1; index++)
                            {
                                crossings[index] = -1;
                            }
                            cachedEdge = edge;
                        }
                        bool optimized = false;
                        // Longest shortcuts come first: span is the number of segments replaced,
                        // from pointCount-1 (endpoint to endpoint) down to 2. Example: 5 points
                        // try span 4 at start 0, span 3 at starts 0 and 1, then span 2 at starts 0
                        // to 2.
                        for (int span = pointCount - 1; span > 1 && !optimized; span += -1)
                        {
                            for (int start = 0; start < pointCount - span; start++)
                            {
                                Point first = edge.getPointAt(start);
                                Point last = edge.getPointAt(start + span);
                                // A plain check of the shortcut under flags 240 comes first,
                                // without counting.
                                linesManager.assignFlags(240);
                                segment.set(first.x, first.y, last.x, last.y, (object) edge);
                                if (!linesManager.isCorrect(segment))
                                {
                                    continue;
                                }
                                // Sums the crossings of segments start to start+span-1, reusing
                                // cached counts; an uncached segment that fails its check throws
                                // STBO001.
                                countPermitter.maxCrossings = int.MaxValue;
                                countPermitter.crossCounter = 0;
                                linesManager.assignFlags(65295);
                                for (int index = start; index < start + span; index++)
                                {
                                    Point segmentStart = edge.getPointAt(index);
                                    Point segmentEnd = edge.getPointAt(index + 1);
                                    if (crossings[index] < 0)
                                    {
                                        int counted = countPermitter.crossCounter;
                                        segment.set(segmentStart.x, segmentStart.y, segmentEnd.x, segmentEnd.y, (object) edge);
                                        if (!linesManager.isCorrect(segment))
                                        {
                                            throw new RuntimeException("STBO001");
                                        }
                                        crossings[index] = countPermitter.crossCounter - counted;
                                    }
                                    else
                                    {
                                        countPermitter.crossCounter = countPermitter.crossCounter + crossings[index];
                                    }
                                }
                                // The shortcut must then pass with maxCrossings equal to that sum,
                                // and its own count is kept as newCrossings.
                                countPermitter.maxCrossings = countPermitter.crossCounter;
                                countPermitter.crossCounter = 0;
                                segment.set(first.x, first.y, last.x, last.y, (object) edge);
                                if (!linesManager.isCorrect(segment))
                                {
                                    continue;
                                }
                                int newCrossings = countPermitter.crossCounter;
                                // Unregisters the replaced segments and the interior points
                                // start+1 to start+span-1; first and last stay.
                                for (int index = start; index < start + span; index++)
                                {
                                    Point segmentStart = edge.getPointAt(index);
                                    Point segmentEnd = edge.getPointAt(index + 1);
                                    segment.set(segmentStart.x, segmentStart.y, segmentEnd.x, segmentEnd.y, (object) edge);
                                    linesManager.remove(segment);
                                    if (index != start)
                                    {
                                        linesManager.remove(segmentStart);
                                    }
                                }
                                // Deletes span-1 interior points, leaving pointCount-span+1
                                // points.
                                for (int count = 1; count < span; count++)
                                {
                                    edge.deletePointAt(start + 1);
                                }
                                linesManager.add(new Line(first.x, first.y, last.x, last.y, (object) edge));
                                // The new segment's count was measured on exactly this segment
                                // under flags 65295, so it is cached directly. Later counts shift
                                // down by span-1: with 6 points, span 2 and start 1, segments 2
                                // and 3 take the old counts of 3 and 4.
                                crossings[start] = newCrossings;
                                for (int index = start + 1; index < pointCount - span; index++)
                                {
                                    crossings[index] = crossings[index + span - 1];
                                }
                                // Icons on replaced segments lose their segment (-1); icons on
                                // later segments shift down by span-1.
                                for (int iconIndex = 0; iconIndex < edge.getIconCount(); iconIndex++)
                                {
                                    Icon icon = edge.getIconAt(iconIndex);
                                    int iconSegment = icon.getSegment();
                                    if (iconSegment < start)
                                    {
                                        continue;
                                    }
                                    if (iconSegment >= start + span)
                                    {
                                        icon.setSegment(iconSegment - span + 1);
                                    }
                                    else
                                    {
                                        icon.setSegment(-1);
                                    }
                                }
                                // Retries the same edge with its cache, and forces another full
                                // pass.
                                changed = true;
                                i += -1;
                                optimized = true;
                                break;
                            }
                        }
                    }
                }
            }
            // Restores the manager settings saved before the loop.
            linesManager.setCrossPermitter(savedPermitter);
            linesManager.setConflictIgnorerBefore(savedIgnorerBefore);
            linesManager.setConflictIgnorerAfter(savedIgnorerAfter);
            linesManager.assignFlags(savedFlags);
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
