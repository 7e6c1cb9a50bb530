/*
 * Simplifies edge polylines made of horizontal and vertical segments that are registered in a
 * LinesManager. removeUselessPoints drops interior points that lie on a straight run with both of
 * their neighbours. optimizeBends repeatedly replaces a staircase of points inside an edge with a
 * single corner. It accepts the change only if the corner and its two new legs pass the
 * LinesManager's checks, with a crossing limit taken from the segments they replace. During
 * optimizeBends the manager's cross permitter, conflict ignorers and flags are swapped for this
 * object's own and restored when the passes end. The corner and segment fields are scratch objects
 * reused for every check.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy.auto
{
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;

    using com.tormera.modules.impl.nlayout.alg.legacy.geometry;

    using java.lang;

    [JavaFlags(48), JavaInterfaces("1;com/tormera/modules/impl/nlayout/alg/legacy/auto/BendsOptimizer;")]
    public sealed class OrthogonalBendsOptimizer : BendsOptimizer
    {
        private LinesManager linesManager;

        private Edge[] currentEdges;

        /// <summary>
        /// Counts crossings while installed in the LinesManager; optimizeBends resets crossCounter
        /// and sets maxCrossings around each group of checks.
        /// </summary>
        private CountCrossPermitter countPermitter;

        private ConflictIgnorer ignorer;

        /// <summary>
        /// Scratch corner, overwritten by set for each candidate; only a clone of it is ever added
        /// to an edge.
        /// </summary>
        private Point corner;

        /// <summary>
        /// Scratch line reused for every segment check and removal in optimizeBends.
        /// </summary>
        private Line segment;

        public OrthogonalBendsOptimizer(LinesManager linesManager)
        {
            currentEdges = null;
            countPermitter = new CountCrossPermitter();
            ignorer = new StandardIgnorer();
            corner = new Point(0, 0, (object) null);
            segment = new Line(0, 0, 0, 0, (object) null);
            this.linesManager = linesManager;
        }

        /// <summary>
        /// Stores edges as the current set and straightens each edge with more than two points;
        /// vertices is not read.
        /// </summary>
        public void removeUselessPoints(Vertex[] vertices, Edge[] edges)
        {
            currentEdges = edges;
            for (int index = 0; index < currentEdges.Length; index++)
            {
                if (currentEdges[index].getPointCount() > 2)
                {
                    removeStraightPoints(currentEdges[index]);
                }
            }
        }

        /// <summary>
        /// Loops until a full pass over all edges makes no change. Only edges with at least five
        /// points whose ends lie on different levels are tried, since a staircase needs before,
        /// first, a middle point, last and after.
        /// </summary>
        public void optimizeBends(Vertex[] vertices, Edge[] edges)
        {
            currentEdges = edges;
            // The manager's current settings are saved here and put back after the loop.
            CrossPermitter savedPermitter = linesManager.getCrossPermitter();
            ConflictIgnorer savedIgnorerBefore = linesManager.getConflictIgnorerBefore();
            ConflictIgnorer savedIgnorerAfter = linesManager.getConflictIgnorerAfter();
            int savedFlags = linesManager.getFlags();
            linesManager.setCrossPermitter(countPermitter);
            linesManager.setConflictIgnorerBefore(ignorer);
            linesManager.setConflictIgnorerAfter(null);
            linesManager.assignFlags(0);
            // crossings[k] caches the crossing count of segment k (point k to k+1) of cachedEdge,
            // and -1 means not yet counted. The array is only reallocated when too short, so
            // entries past pointCount-2 may hold values from another edge.
            int[] crossings = null;
            Edge cachedEdge = null;
            bool changed = true;
            while (changed)
            {
                changed = false;
                for (int i = 0; i < currentEdges.Length; i++)
                {
                    if (currentEdges[i].getPointCount() >= 5 && currentEdges[i].vertex1.level != currentEdges[i].vertex2.level)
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
                        // Tries the widest even span first, replacing points start..start+span
                        // while keeping before (start-1) and after (start+span+1) inside the edge.
                        // With 7 points, span 4 only fits at start 1, and span 2 fits at starts 1
                        // to 3.
                        for (int span = (pointCount - 2) / 2 * 2; span >= 2 && !optimized; span -= 2)
                        {
                            for (int start = 1; start < pointCount - span - 1; start++)
                            {
                                Point first = edge.getPointAt(start);
                                Point last = edge.getPointAt(start + span);
                                Point before = edge.getPointAt(start - 1);
                                Point after = edge.getPointAt(start + span + 1);
                                // Picks the corner that keeps both outer legs straight. Example:
                                // before (0,0), first (0,10), last (20,30), after (40,30) makes
                                // before→first vertical and last→after horizontal, so the corner
                                // is (0,30). The mirrored shape gives (last.x, first.y), and any
                                // other shape throws ORBO001.
                                if (before.x == first.x && after.y == last.y)
                                {
                                    corner.set(first.x, last.y, (object) edge);
                                }
                                else
                                {
                                    if (before.y == first.y && after.x == last.x)
                                    {
                                        corner.set(last.x, first.y, (object) edge);
                                    }
                                    else
                                    {
                                        throw new RuntimeException("ORBO001");
                                    }
                                }
                                // Three checks without counting come first: the corner point under
                                // flags 0, then both new legs under flags 240. A failing check
                                // skips this start.
                                linesManager.assignFlags(0);
                                if (!linesManager.isCorrect(corner))
                                {
                                    continue;
                                }
                                linesManager.assignFlags(240);
                                segment.set(first.x, first.y, corner.x, corner.y, (object) edge);
                                if (!linesManager.isCorrect(segment))
                                {
                                    continue;
                                }
                                segment.set(corner.x, corner.y, last.x, last.y, (object) edge);
                                if (!linesManager.isCorrect(segment))
                                {
                                    continue;
                                }
                                // Sums the crossings of the replaced segments start to
                                // start+span-1 with no limit. A cached segment adds its stored
                                // count instead of being checked again, and an uncached segment
                                // that fails its check throws ORBO002.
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
                                            throw new RuntimeException("ORBO002");
                                        }
                                        crossings[index] = countPermitter.crossCounter - counted;
                                    }
                                    else
                                    {
                                        countPermitter.crossCounter = countPermitter.crossCounter + crossings[index];
                                    }
                                }
                                // The old total becomes maxCrossings and the counter restarts, so
                                // both new legs are checked against that limit under the same
                                // flags 65295. Example: old segments with 1, 0 and 2 crossings
                                // give maxCrossings 3.
                                countPermitter.maxCrossings = countPermitter.crossCounter;
                                countPermitter.crossCounter = 0;
                                segment.set(first.x, first.y, corner.x, corner.y, (object) edge);
                                if (!linesManager.isCorrect(segment))
                                {
                                    continue;
                                }
                                int firstCrossings = countPermitter.crossCounter;
                                segment.set(corner.x, corner.y, last.x, last.y, (object) edge);
                                if (!linesManager.isCorrect(segment))
                                {
                                    continue;
                                }
                                int secondCrossings = countPermitter.crossCounter - firstCrossings;
                                linesManager.assignFlags(0);
                                // Unregisters every segment from before→first through last→after
                                // and the points first through last; before and after stay
                                // registered.
                                for (int index = start - 1; index <= start + span; index++)
                                {
                                    Point segmentStart = edge.getPointAt(index);
                                    Point segmentEnd = edge.getPointAt(index + 1);
                                    segment.set(segmentStart.x, segmentStart.y, segmentEnd.x, segmentEnd.y, (object) edge);
                                    linesManager.remove(segment);
                                    if (index != start - 1)
                                    {
                                        linesManager.remove(segmentStart);
                                    }
                                }
                                // Removing at index start span+1 times deletes first through last,
                                // leaving pointCount-span-1 points until the corner is inserted.
                                for (int count = 0; count <= span; count++)
                                {
                                    edge.deletePointAt(start);
                                }
                                // A clone is added and inserted because corner is overwritten by
                                // the next candidate.
                                Point newCorner = (Point) corner.MemberwiseClone();
                                linesManager.add(newCorner);
                                linesManager.add(new Line(before.x, before.y, newCorner.x, newCorner.y, (object) edge));
                                linesManager.add(new Line(newCorner.x, newCorner.y, after.x, after.y, (object) edge));
                                edge.insertPointAt(start, newCorner);
                                // The new segments before→corner and corner→after take indices
                                // start-1 and start and are marked as not yet counted. The later
                                // cached counts shift down by span.
                                crossings[start - 1] = -1;
                                crossings[start] = -1;
                                // The new legs get -1 rather than the counts just measured,
                                // because those were measured from first and to last, not from
                                // before and to after. Example with 7 points, span 2, start 1: the
                                // new edge has 5 points, and segments 2 and 3 take the cached
                                // counts of old segments 4 and 5.
                                for (int index = start + 1; index < pointCount - span - 1; index++)
                                {
                                    crossings[index] = crossings[index + span];
                                }
                                // Icons on the replaced stretch (segments start-1 to start+span)
                                // lose their segment (-1); icons on later segments shift down by
                                // span.
                                for (int iconIndex = 0; iconIndex < edge.getIconCount(); iconIndex++)
                                {
                                    Icon icon = edge.getIconAt(iconIndex);
                                    int iconSegment = icon.getSegment();
                                    if (iconSegment < start - 1)
                                    {
                                        continue;
                                    }
                                    if (iconSegment > start + span)
                                    {
                                        icon.setSegment(iconSegment - span);
                                    }
                                    else
                                    {
                                        icon.setSegment(-1);
                                    }
                                }
                                // Decrementing i reruns the same edge after the loop's increment,
                                // which keeps its crossing cache; changed forces another full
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
            linesManager.setCrossPermitter(savedPermitter);
            linesManager.setConflictIgnorerBefore(savedIgnorerBefore);
            linesManager.setConflictIgnorerAfter(savedIgnorerAfter);
            linesManager.assignFlags(savedFlags);
        }

        /// <summary>
        /// Walks the interior points and deletes a point that lies on a straight vertical or
        /// horizontal run with both neighbours. Example: (0,0),(0,5),(0,9),(4,9) loses (0,5), while
        /// (0,9) is kept because (4,9) leaves the vertical. A previous→current segment that is
        /// neither vertical nor horizontal throws ORBO003.
        /// </summary>
        private void removeStraightPoints(Edge edge)
        {
            for (int index = 1; index < edge.getPointCount() - 1; index++)
            {
                Point current = edge.getPointAt(index);
                Point previous = edge.getPointAt(index - 1);
                Point next = edge.getPointAt(index + 1);
                if (previous.x == current.x)
                {
                    if (current.x != next.x)
                    {
                        continue;
                    }
                }
                else
                {
                    if (previous.y == current.y)
                    {
                        if (current.y != next.y)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        throw new RuntimeException("ORBO003");
                    }
                }
                edge.deletePointAt(index);
                // Deleting point index merges segments index-1 and index into index-1, so every
                // icon on segment index or later moves down one.
                for (int iconIndex = 0; iconIndex < edge.getIconCount(); iconIndex++)
                {
                    Icon icon = edge.getIconAt(iconIndex);
                    int iconSegment = icon.getSegment();
                    if (iconSegment >= index)
                    {
                        icon.setSegment(iconSegment - 1);
                    }
                }
                // Stepping back re-examines the point that has moved into this slot.
                index += -1;
            }
        }

        /// <summary>
        /// Hides object.MemberwiseClone: it calls ObjectImpl.clone first and returns the base
        /// shallow copy, so the copy shares the scratch objects and the LinesManager.
        /// </summary>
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
