/*
 * Base for the link routers that the semi-automatic layouter drives: subclasses supply doLayout,
 * layoutEdgeWithSelectedPoint and changeInjections, and this class holds the shared state and
 * routines they build on. The Optioner, shared LinesManager and transpose flag come from the
 * constructor, with an InjectionsAssigner made from the options and the flag. myVertices and
 * myEdges start null and must be set before any routine that walks myEdges. removeCycles trims
 * selected edges that run into their own end vertices or cross themselves, and sets the change
 * flags that makeInjections reads to re-attach edge ends. A last group turns a GraphLink's points
 * into self-loop points for an edge.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy.semiauto
{
    [com.ms.vjsharp.cor.JavaFlags(1056)]
    public abstract partial class LinksLayouter
    {
        /// <summary>
        /// The same Optioner and LinesManager instances the owning layouter passes in, so
        /// registrations made here are seen by the other layouters.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public com.tormera.modules.impl.nlayout.alg.legacy.Optioner myOptioner;
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public com.tormera.modules.impl.nlayout.alg.legacy.geometry.LinesManager myLinesManager;
        
        /// <summary>
        /// Tells whether coordinates are transposed; rerouteSelfConnectYLink uses it to pick the
        /// shift axis.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public bool myTransponateFlag;
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public com.tormera.modules.impl.nlayout.alg.legacy.semiauto.InjectionsAssigner myInjectionsAssigner;
        
        /// <summary>
        /// Graph arrays in the form Layouter.buildGraph builds them; null until assigned, and the
        /// routines looping over myEdges need them set.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public com.tormera.modules.impl.nlayout.alg.legacy.Vertex[] myVertices;
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public com.tormera.modules.impl.nlayout.alg.legacy.Edge[] myEdges;
        
        public abstract void doLayout(com.tormera.modules.impl.nlayout.alg.legacy.Vertex[] vertices, com.tormera.modules.impl.nlayout.alg.legacy.Edge[] edges);
        
        /// <summary>
        /// Routes one edge; Layouter.doLayout throws afterwards if the edge's selected point
        /// changed identity, left the edge or moved.
        /// </summary>
        public abstract void layoutEdgeWithSelectedPoint(com.tormera.modules.impl.nlayout.alg.legacy.Edge edge, com.tormera.modules.impl.nlayout.alg.legacy.Vertex[] vertices, com.tormera.modules.impl.nlayout.alg.legacy.Edge[] edges);
        
        /// <summary>
        /// Re-attaches the ends of an edge between two different vertices; here it is called only
        /// from makeInjections.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(1028)]
        public abstract void changeInjections(com.tormera.modules.impl.nlayout.alg.legacy.Edge e);
        
        public LinksLayouter(com.tormera.modules.impl.nlayout.alg.legacy.Optioner optioner, com.tormera.modules.impl.nlayout.alg.legacy.geometry.LinesManager linesManager, bool transponate)
        {
            this.myVertices = null;
            this.myEdges = null;
            this.myOptioner = optioner;
            this.myLinesManager = linesManager;
            this.myTransponateFlag = transponate;
            // The InjectionsAssigner gets the same options and transpose flag as this router.
            this.myInjectionsAssigner = new com.tormera.modules.impl.nlayout.alg.legacy.semiauto.InjectionsAssigner(this.myOptioner, this.myTransponateFlag);
        }
        
        /// <summary>
        /// Registers every edge in myEdges that is not yet processed and marks it processed, so a
        /// repeated call adds nothing twice. For each such edge that is selected, any of its icons
        /// already processed is taken out of the manager, unprocessed and selected.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(20)]
        public void addToLinesManager()
        {
            for (int index = 0; index < this.myEdges.Length; index++)
            {
                com.tormera.modules.impl.nlayout.alg.legacy.Edge edge = this.myEdges[index];
                if (edge.isProcessed())
                {
                    continue;
                }
                edge.addToLinesManager(this.myLinesManager);
                edge.process();
                if (edge.isSelected())
                {
                    for (int iconIndex = 0; iconIndex < edge.getIconCount(); iconIndex++)
                    {
                        com.tormera.modules.impl.nlayout.alg.legacy.Icon icon = edge.getIconAt(iconIndex);
                        if (icon.isProcessed())
                        {
                            this.myLinesManager.@remove((com.tormera.modules.impl.nlayout.alg.legacy.geometry.GRectangle)icon);
                            icon.unprocess();
                            icon.setSelected(true);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Runs makeInjections(edge) on each selected edge in myEdges and then clears both change
        /// flags, so a later call only touches ends flagged again.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(20)]
        public void makeInjections()
        {
            for (int index = 0; index < this.myEdges.Length; index++)
            {
                com.tormera.modules.impl.nlayout.alg.legacy.Edge edge = this.myEdges[index];
                if (edge.isSelected())
                {
                    this.makeInjections(edge);
                    edge.srcChange = false;
                    edge.dstChange = false;
                }
            }
        }
        
        /// <summary>
        /// Does nothing unless an end is flagged. A self-loop gets a fixed loop shape through
        /// rerouteSelfConnect; any other edge goes to the subclass's changeInjections. The flags
        /// are left as they are here.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(20)]
        public void makeInjections(com.tormera.modules.impl.nlayout.alg.legacy.Edge edge)
        {
            if (!edge.srcChange && !edge.dstChange)
            {
                return;
            }
            if ((object)edge.vertex1 == (object)edge.vertex2)
            {
                this.rerouteSelfConnect(edge);
            }
            else
            {
                this.changeInjections(edge);
            }
        }
        
        /// <summary>
        /// A loop that already has its bends keeps them: its size is the one the user gave it.
        /// </summary>
        private bool keepSelfLinkCustomSize(com.tormera.modules.impl.nlayout.alg.legacy.Edge e)
        {
            return e.getPointCount() >= 2;
        }

        /// <summary>
        /// Y-link loops get the four-point shape; other loops with two or more points are kept.
        /// Otherwise a five-point loop is built: farX mirrors dst.x away from src.x and farY
        /// mirrors src.y away from dst.y, each plus nRectanglesSpace. Example: src (100,50), dst
        /// (120,70) and space 10 give farX 150 and farY 40, so the path is (100,50), (100,40),
        /// (150,40), (150,70), (120,70), each segment horizontal or vertical.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(20)]
        public void rerouteSelfConnect(com.tormera.modules.impl.nlayout.alg.legacy.Edge e)
        {
            if (e.isYLink())
            {
                this.rerouteSelfConnectYLink(e);
                return;
            }
            if (this.keepSelfLinkCustomSize(e))
            {
                return;
            }
            com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point src = e.getSrcInjectionPoint();
            com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point dst = e.getDstInjectionPoint();
            int farX = 2 * dst.x - src.x + this.myOptioner.nRectanglesSpace;
            int farY = 2 * src.y - dst.y + this.myOptioner.nRectanglesSpace;
            com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point corner = new com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point(farX, farY);
            com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point srcTurn = new com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point(src.x, farY);
            com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point dstTurn = new com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point(farX, dst.y);
            e.resetPoints();
            e.addPoint(src);
            e.addPoint(srcTurn);
            e.addPoint(corner);
            e.addPoint(dstTurn);
            e.addPoint(dst);
        }
        
        /// <summary>
        /// Replaces the points with a four-point loop: the two injection points at the ends, and
        /// between them two clones shifted by selfConnectYLinkSize along x, or along y when
        /// transposed. Example: size 30, src (100,50), dst (100,80) and no transposition give
        /// (100,50), (130,50), (130,80), (100,80).
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(20)]
        public void rerouteSelfConnectYLink(com.tormera.modules.impl.nlayout.alg.legacy.Edge e)
        {
            com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point src = e.getSrcInjectionPoint();
            com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point dst = e.getDstInjectionPoint();
            com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point srcShifted = (com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point)((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Element)src).MemberwiseClone();
            com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point dstShifted = (com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point)((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Element)dst).MemberwiseClone();
            if (!this.myTransponateFlag)
            {
                srcShifted.x = srcShifted.x + this.myOptioner.selfConnectYLinkSize;
                dstShifted.x = dstShifted.x + this.myOptioner.selfConnectYLinkSize;
            }
            else
            {
                srcShifted.y = srcShifted.y + this.myOptioner.selfConnectYLinkSize;
                dstShifted.y = dstShifted.y + this.myOptioner.selfConnectYLinkSize;
            }
            e.resetPoints();
            e.addPoint(src);
            e.addPoint(srcShifted);
            e.addPoint(dstShifted);
            e.addPoint(dst);
        }
        
        /// <summary>
        /// Runs three passes over each selected edge for as long as one of them makes a change, and
        /// returns whether any edge changed. The forward pass cuts the edge at its first crossing
        /// with the target vertex, and the backward pass cuts its start at the crossing with the
        /// source nearest the end. The third pass cuts out a loop where two non-adjacent segments
        /// cross. A cut that would drop the selected point is skipped.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(20)]
        public bool removeCycles()
        {
            bool changed = false;
            for (int edgeIndex = 0; edgeIndex < this.myEdges.Length; edgeIndex++)
            {
                com.tormera.modules.impl.nlayout.alg.legacy.Edge edge = this.myEdges[edgeIndex];
                if (!edge.isSelected())
                {
                    continue;
                }
                com.tormera.modules.impl.nlayout.alg.legacy.Vertex source = edge.vertex1;
                com.tormera.modules.impl.nlayout.alg.legacy.Vertex target = edge.vertex2;
                bool repeat = true;
                while (repeat)
                {
                    repeat = false;
                    // Forward pass over segments previous→point, tested against the target's
                    // rectangle; a null result from calculateCrossPoint means no crossing.
                    int count = edge.getPointCount();
                    for (int index = 1; index < count; index++)
                    {
                        com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point point = edge.getPointAt(index);
                        com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point previous = edge.getPointAt(index - 1);
                        com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point cross = com.tormera.modules.impl.nlayout.alg.legacy.geometry.Geometer.calculateCrossPoint(
                            previous, point, (com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle)target);
                        if (cross == null)
                        {
                            continue;
                        }
                        // A crossing that equals the last point of the last segment or the first
                        // point of the first segment is ignored.
                        if (index == count - 1 && cross.x == point.x && cross.y == point.y || index == 1 && cross.x == previous.x && cross.y == previous.y)
                        {
                            continue;
                        }
                        // With myLongSideOnly, a crossing whose x equals the left or right border,
                        // or whose y equals the top or bottom border, is ignored too.
                        if (target.myLongSideOnly && (cross.x == ((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle)target).getLeft() || cross.x == ((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle)target).getRight() || cross.y == ((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle)target).getTop() || cross.y == ((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle)target).getBottom()))
                        {
                            continue;
                        }
                        // The cut would delete every point after index and overwrite the point at
                        // index; if the selected point is among these, this segment is left alone.
                        bool keepsSelected = false;
                        if (edge.getSelectedPoint() != null)
                        {
                            for (int probe = index; probe < count; probe++)
                            {
                                if ((object)edge.getPointAt(probe) == (object)edge.getSelectedPoint())
                                {
                                    keepsSelected = true;
                                    break;
                                }
                            }
                        }
                        if (keepsSelected)
                        {
                            continue;
                        }
                        // Example: for five points P0..P4 with the crossing on segment P1→P2
                        // (index 2), P3 and P4 are deleted and P2 is replaced by the crossing, so
                        // the edge now ends there; dstChange marks that end for makeInjections.
                        for (int removed = index + 1; removed < count; removed++)
                        {
                            edge.deletePointAt(index + 1);
                        }
                        edge.setPointAt(index, cross);
                        edge.dstChange = true;
                        repeat = true;
                        break;
                    }
                    count = edge.getPointCount();
                    // Backward pass, mirrored: segments next→point are tested against the source
                    // rectangle starting from the end, so the first hit is the one nearest the
                    // end.
                    for (int index = count - 2; index >= 0; index--)
                    {
                        com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point point = edge.getPointAt(index);
                        com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point next = edge.getPointAt(index + 1);
                        com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point cross = com.tormera.modules.impl.nlayout.alg.legacy.geometry.Geometer.calculateCrossPoint(
                            next, point, (com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle)source);
                        if (cross == null)
                        {
                            continue;
                        }
                        if (index == 0 && cross.x == point.x && cross.y == point.y || index == count - 2 && cross.x == next.x && cross.y == next.y)
                        {
                            continue;
                        }
                        if (source.myLongSideOnly && (cross.x == ((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle)source).getLeft() || cross.x == ((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle)source).getRight() || cross.y == ((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle)source).getTop() || cross.y == ((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle)source).getBottom()))
                        {
                            continue;
                        }
                        bool keepsSelected = false;
                        if (edge.getSelectedPoint() != null)
                        {
                            for (int probe = 0; probe <= index; probe++)
                            {
                                if ((object)edge.getPointAt(probe) == (object)edge.getSelectedPoint())
                                {
                                    keepsSelected = true;
                                    break;
                                }
                            }
                        }
                        if (keepsSelected)
                        {
                            continue;
                        }
                        // Example: for five points with the crossing on the segment between P2 and
                        // P3 (index 2), P0 and P1 are deleted and P2 is replaced by the crossing,
                        // which becomes the first point; srcChange marks the start.
                        for (int removed = 0; removed < index; removed++)
                        {
                            edge.deletePointAt(0);
                        }
                        edge.setPointAt(0, cross);
                        edge.srcChange = true;
                        repeat = true;
                        break;
                    }
                    count = edge.getPointCount();
                    bool shortcut = false;
                    // Third pass over pairs of non-adjacent segments, at most one cut per round.
                    // Example: if P1→P2 and P3→P4 cross at X, P2 and P3 are deleted and X is
                    // inserted, giving P0, P1, X, P4 and so on.
                    for (int first = 0; first < count - 3 && !shortcut; first++)
                    {
                        for (int second = first + 2; second < count - 1; second++)
                        {
                            com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point firstStart = edge.getPointAt(first);
                            com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point firstEnd = edge.getPointAt(first + 1);
                            com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point secondStart = edge.getPointAt(second);
                            com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point secondEnd = edge.getPointAt(second + 1);
                            com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point cross = com.tormera.modules.impl.nlayout.alg.legacy.geometry.Geometer.calculateCrossPoint(firstStart.x, firstStart.y, firstEnd.x, firstEnd.y, secondStart.x, secondStart.y, secondEnd.x, secondEnd.y);
                            if (cross == null)
                            {
                                continue;
                            }
                            bool keepsSelected = false;
                            if (edge.getSelectedPoint() != null)
                            {
                                for (int probe = first + 1; probe <= second; probe++)
                                {
                                    if ((object)edge.getPointAt(probe) == (object)edge.getSelectedPoint())
                                    {
                                        keepsSelected = true;
                                        break;
                                    }
                                }
                            }
                            // A loop holding the selected point ends the search only for this
                            // first segment; later first segments are still tried.
                            if (keepsSelected)
                            {
                                break;
                            }
                            for (int removed = first + 1; removed <= second; removed++)
                            {
                                edge.deletePointAt(first + 1);
                            }
                            edge.insertPointAt(first + 1, cross);
                            repeat = true;
                            shortcut = true;
                            break;
                        }
                    }
                    // repeat is true after any cut, so changed is set and all passes run again on
                    // the shortened edge.
                    if (repeat)
                    {
                        changed = true;
                    }
                }
            }
            return changed;
        }
        
        /// <summary>
        /// True when the link has at least three points and its first point has a smaller x and a
        /// larger y than its last point; shorter links give false.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual bool analyzeSelfLink(com.tormera.modules.impl.nlayout.alg.legacy.gate.GraphLink link)
        {
            bool result = false;
            java.awt.Point[] points = link.getPointsArray();
            int count = points.Length;
            if (count >= 3)
            {
                java.awt.Point first = points[0];
                java.awt.Point last = points[count - 1];
                if (first.x < last.x && first.y > last.y)
                {
                    result = true;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Needs the edge's user object to be a GraphLink with at least one point. Returns offsets
        /// that put the last point's x on the from vertex's right edge and the first point's y on
        /// its bottom edge; for example, right 200 and last x 180 give shiftX 20. The two values
        /// match createPointsForSelfLink's shiftX and shiftY.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point calcShiftsForSelfLink(com.tormera.modules.impl.nlayout.alg.legacy.Edge e)
        {
            com.tormera.modules.impl.nlayout.alg.legacy.gate.GraphLink graphLink = (com.tormera.modules.impl.nlayout.alg.legacy.gate.GraphLink)e
                .getUserObject();
            java.awt.Point[] points = graphLink.getPointsArray();
            int count = points.Length;
            java.awt.Point first = points[0];
            java.awt.Point last = points[count - 1];
            com.tormera.modules.impl.nlayout.alg.legacy.Vertex from = e.getFrom();
            int right = ((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle)from).getRight();
            int bottom = ((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle)from).getBottom();
            int shiftX = right - java.lang.Math.round((float)last.x);
            int shiftY = bottom - java.lang.Math.round((float)first.y);
            return new com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point(shiftX, shiftY);
        }
        
        /// <summary>
        /// Translates each of the link's points by the shifts into new points, keeping their order
        /// and count.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point[] createPointsForSelfLink(com.tormera.modules.impl.nlayout.alg.legacy.gate.GraphLink link, int shiftX, int shiftY)
        {
            java.awt.Point[] sourcePoints = link.getPointsArray();
            int count = sourcePoints.Length;
            com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point[] result = new com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point[count];
            for (int index = 0; index < count; index++)
            {
                int x = java.lang.Math.round((float)sourcePoints[index].x);
                x += shiftX;
                int y = java.lang.Math.round((float)sourcePoints[index].y);
                y += shiftY;
                result[index] = new com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point(x, y);
            }
            return result;
        }
        
        /// <summary>
        /// Replaces the edge's points with the given ones only when the first point's x is at least
        /// the from vertex's left edge and the last point's y is at least its top, and returns
        /// whether it did so.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual bool assignPointsToSelfLink(com.tormera.modules.impl.nlayout.alg.legacy.Edge e, com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point[] points)
        {
            bool assigned = false;
            int count = points.Length;
            com.tormera.modules.impl.nlayout.alg.legacy.Vertex from = e.getFrom();
            if (points[0].x >= ((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle)from).getLeft() && points[count - 1].y >= ((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle)from).getTop())
            {
                e.resetPoints();
                for (int index = 0; index < count; index++)
                {
                    e.addPoint(points[index]);
                }
                assigned = true;
            }
            return assigned;
        }
        
        /// <summary>
        /// Calls ObjectImpl.clone(this), declared to throw CloneNotSupportedException, then returns
        /// what base.MemberwiseClone gives.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        /// <summary>
        /// The text comes from ObjectImpl.jloToString.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            return (string)com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
