/*
 * Runs a semi-automatic layout pass over a list of vertices and edges, redoing only the selected
 * part and whatever it drags along, while everything else is registered as fixed in a shared
 * LinesManager. doLayout first widens containers and then decides edge by edge which edges,
 * vertices and icons must be redone. buildGraph then gathers the affected vertices and their links
 * into compact arrays, which go to the vertex, link and icon layouters in that order. All three
 * layouters share the one LinesManager made in the constructor, which doLayout clears before
 * filling it with the fixed elements. When the orientation asks for it, all coordinates are
 * transposed before the layouters run and again after them.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy.semiauto
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/impl/nlayout/alg/legacy/AbstractLayouter;")]
    public sealed class Layouter : com.tormera.modules.impl.nlayout.alg.legacy.AbstractLayouter
    {
        /// <summary>
        /// Option source passed in; read here for orientation and orthogonal mode and handed on to
        /// every sub-layouter.
        /// </summary>
        private com.tormera.modules.impl.nlayout.alg.legacy.Optioner myOptioner;
        
        /// <summary>
        /// The caller's full vertex and edge lists, kept from doLayout so that buildGraph,
        /// transponateAll and adjustContainers can walk them.
        /// </summary>
        private java.util.Vector myVertexList;
        
        private java.util.Vector myEdgeList;
        
        /// <summary>
        /// Compact arrays built by buildGraph: myVertices is indexed by Vertex.index and holds only
        /// the vertices taking part in this pass. Both stay null when no vertex takes part.
        /// </summary>
        private com.tormera.modules.impl.nlayout.alg.legacy.Vertex[] myVertices;
        
        private com.tormera.modules.impl.nlayout.alg.legacy.Edge[] myEdges;
        
        /// <summary>
        /// The three sub-layouters run in this order in doLayout: vertices, then links, then icons.
        /// </summary>
        private com.tormera.modules.impl.nlayout.alg.legacy.semiauto.VerticesLayouter myVerticesLayouter;
        
        private com.tormera.modules.impl.nlayout.alg.legacy.semiauto.LinksLayouter myLinksLayouter;
        
        private com.tormera.modules.impl.nlayout.alg.legacy.semiauto.IconsLayouter myIconsLayouter;
        
        /// <summary>
        /// One LinesManager instance shared by all three sub-layouters; doLayout clears it and
        /// registers the elements that stay fixed.
        /// </summary>
        private com.tormera.modules.impl.nlayout.alg.legacy.geometry.LinesManager myLinesManager;
        
        /// <summary>
        /// True when orientation is neither 1 nor 2; doLayout then transposes all coordinates
        /// around the layout, and the link and icon layouters receive the same flag.
        /// </summary>
        private bool myTransponateFlag;
        
        /// <summary>
        /// Orientation and orthogonal mode are read only here, so changing them on the Optioner
        /// later does not change this instance's transpose flag or link layouter.
        /// </summary>
        public Layouter(com.tormera.modules.impl.nlayout.alg.legacy.Optioner optioner)
        {
            this.myVertexList = null;
            this.myEdgeList = null;
            this.myVertices = null;
            this.myEdges = null;
            this.myOptioner = optioner;
            this.myLinesManager = new com.tormera.modules.impl.nlayout.alg.legacy.geometry.LinesManager(this.myOptioner);
            // Installs a StandardIgnorer on the manager; every sub-layouter below receives this
            // same configured instance.
            this.myLinesManager.setConflictIgnorerBefore(new com.tormera.modules.impl.nlayout.alg.legacy.StandardIgnorer());
            int orientation = this.myOptioner.orientation;
            this.myTransponateFlag = orientation != 2 && orientation != 1;
            this.myVerticesLayouter = new com.tormera.modules.impl.nlayout.alg.legacy.semiauto.VerticesLayouter(this.myOptioner, this.myLinesManager);
            // Picks the link routing: orthogonal mode gets OrthogonalLinksLayouter, otherwise
            // StraightLinksLayouter, both built on the LinksLayouter base.
            if (this.myOptioner.bOrthogonalMode)
            {
                this.myLinksLayouter = new com.tormera.modules.impl.nlayout.alg.legacy.semiauto.OrthogonalLinksLayouter(this.myOptioner, this.myLinesManager, this.myTransponateFlag);
            }
            else
            {
                this.myLinksLayouter = new com.tormera.modules.impl.nlayout.alg.legacy.semiauto.StraightLinksLayouter(this.myOptioner, this.myLinesManager, 
                    this.myTransponateFlag);
            }
            this.myIconsLayouter = new com.tormera.modules.impl.nlayout.alg.legacy.semiauto.IconsLayouter(this.myOptioner, this.myLinesManager, this.myTransponateFlag);
        }
        
        /// <summary>
        /// Lays out the given lists in place. The first loop marks what must be redone; an edge
        /// with a null endpoint makes the method return at once, before buildGraph and before any
        /// layouter runs, leaving only the flags set so far.
        /// </summary>
        public void doLayout(java.util.Vector verticesArray, java.util.Vector edgesArray)
        {
            this.myVertexList = verticesArray;
            this.myEdgeList = edgesArray;
            // Containers are widened first, so every later step sees the enlarged sizes.
            this.adjustContainers();
            for (int edgeIndex = 0; edgeIndex < this.myEdgeList.size(); edgeIndex++)
            {
                com.tormera.modules.impl.nlayout.alg.legacy.Edge edge = (com.tormera.modules.impl.nlayout.alg.legacy.Edge)this.myEdgeList.elementAt(edgeIndex);
                com.tormera.modules.impl.nlayout.alg.legacy.Vertex source = edge.vertex1;
                com.tormera.modules.impl.nlayout.alg.legacy.Vertex target = edge.vertex2;
                int pointCount = edge.getPointCount();
                if (source == null || target == null)
                {
                    return;
                }
                // Only an edge with at least two points has ends to check; a side of -1 from
                // InjectionsAssigner selects the edge and flags the vertex at that end as
                // reshaped.
                if (pointCount >= 2)
                {
                    int srcSide = com.tormera.modules.impl.nlayout.alg.legacy.semiauto.InjectionsAssigner.getInjectionSide(edge, true);
                    int dstSide = com.tormera.modules.impl.nlayout.alg.legacy.semiauto.InjectionsAssigner.getInjectionSide(edge, false);
                    if (srcSide == -1)
                    {
                        edge.setSelected(true);
                        source.setReshaped(true);
                    }
                    if (dstSide == -1)
                    {
                        edge.setSelected(true);
                        target.setReshaped(true);
                    }
                }
                // An ordinary link with zero or one point cannot be kept as drawn: it is selected,
                // and a lone point is dropped first.
                if (!edge.isYLink())
                {
                    if (pointCount == 0)
                    {
                        edge.setSelected(true);
                    }
                    else if (pointCount == 1)
                    {
                        edge.resetPoints();
                        edge.setSelected(true);
                    }
                }
                else
                {
                    // A Y-link keeps its drawing only with exactly 2 points, or exactly 4 when
                    // both ends are the same vertex; any other count selects it.
                    if ((object)edge.vertex1 != (object)edge.vertex2)
                    {
                        if (pointCount != 2)
                        {
                            edge.setSelected(true);
                        }
                    }
                    else if (pointCount != 4)
                    {
                        edge.setSelected(true);
                    }
                    // A selected Y-link keeps only its first and last points. With a single point
                    // P, a clone of P is appended first, so the reset edge ends up with P and its
                    // clone as its two ends.
                    if (edge.isSelected() && pointCount > 0)
                    {
                        com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point firstPoint = edge.getPointAt(0);
                        if (pointCount == 1)
                        {
                            edge.addPoint((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point)((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Element)firstPoint).MemberwiseClone());
                            pointCount = 2;
                        }
                        com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point lastPoint = edge.getPointAt(pointCount - 1);
                        edge.resetPoints();
                        edge.addPoint(firstPoint);
                        edge.addPoint(lastPoint);
                    }
                }
                // Selection spreads from vertices to edges: any edge touching a selected vertex is
                // redone, and each selected end vertex is flagged reshaped.
                if (source.isSelected() || target.isSelected())
                {
                    edge.setSelected(true);
                }
                if (source.isSelected())
                {
                    source.setReshaped(true);
                }
                if (target.isSelected())
                {
                    target.setReshaped(true);
                }
                // Icons on a redone edge are redone with it.
                if (edge.isSelected())
                {
                    for (int iconIndex = 0; iconIndex < edge.getIconCount(); iconIndex++)
                    {
                        edge.getIconAt(iconIndex).setSelected(true);
                    }
                }
            }
            // buildGraph must come after the marking loop, because it assigns indices from the
            // final selection flags.
            this.buildGraph();
            this.myLinesManager.clear();
            com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point selectedPoint = null;
            com.tormera.modules.impl.nlayout.alg.legacy.Edge selectedEdge = null;
            int selectedCount = 0;
            // Looks among the selected edges for one carrying a selected point; if two edges each
            // carry one, a RuntimeException is thrown.
            if (this.myEdges != null)
            {
                for (int index = 0; index < this.myEdges.Length; index++)
                {
                    com.tormera.modules.impl.nlayout.alg.legacy.Edge candidate = this.myEdges[index];
                    if (candidate.isSelected())
                    {
                        selectedCount++;
                        if (candidate.getSelectedPoint() != null)
                        {
                            if (selectedPoint == null)
                            {
                                selectedPoint = (com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point)candidate.getSelectedPoint();
                                selectedEdge = candidate;
                            }
                            else
                            {
                                throw new java.lang.RuntimeException("SLAYTR001");
                            }
                        }
                    }
                }
            }
            // Selected-point path: it runs only when the edge with the point is the sole selected
            // edge, and otherwise the method returns without laying anything out. Nothing is
            // transposed here. After the reroute, the code throws if the selected point changed
            // identity, left the point list or moved.
            if (selectedPoint != null)
            {
                if (selectedCount != 1)
                {
                    return;
                }
                int oldX = selectedPoint.x;
                int oldY = selectedPoint.y;
                this.myLinksLayouter.layoutEdgeWithSelectedPoint(selectedEdge, this.myVertices, this.myEdges);
                if ((object)selectedEdge.getSelectedPoint() != (object)selectedPoint)
                {
                    throw new java.lang.RuntimeException("SLAYTR002");
                }
                // Linear search for the point by reference; reaching count means it is no longer
                // in the edge.
                int count = selectedEdge.getPointCount();
                int pointIndex = 0;
                for (; pointIndex < count; pointIndex++)
                {
                    if ((object)selectedEdge.getPointAt(pointIndex) == (object)selectedPoint)
                    {
                        break;
                    }
                }
                if (pointIndex == count)
                {
                    throw new java.lang.RuntimeException("SLAYTR003");
                }
                if (selectedPoint.x != oldX || selectedPoint.y != oldY)
                {
                    throw new java.lang.RuntimeException("SLAYTR004");
                }
                return;
            }
            // Transposition comes before any element is registered, so the LinesManager and all
            // layouters see the transposed coordinates.
            if (this.myTransponateFlag)
            {
                this.transponateAll();
            }
            // Unselected top-level vertices (no containing node) become fixed elements and are
            // marked processed; selected or nested ones are marked unprocessed and left to the
            // layouters.
            for (int vertexIndex = 0; vertexIndex < this.myVertexList.size(); vertexIndex++)
            {
                com.tormera.modules.impl.nlayout.alg.legacy.Vertex vertex = (com.tormera.modules.impl.nlayout.alg.legacy.Vertex)this.myVertexList.elementAt(vertexIndex);
                if (!vertex.isSelected() && vertex.getContainingNode() == null)
                {
                    this.myLinesManager.@add((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle)vertex);
                    vertex.process();
                }
                else
                {
                    vertex.unprocess();
                }
            }
            // Unselected edges are registered as fixed and processed; selected ones are
            // unprocessed.
            for (int listIndex = 0; listIndex < this.myEdgeList.size(); listIndex++)
            {
                com.tormera.modules.impl.nlayout.alg.legacy.Edge listEdge = (com.tormera.modules.impl.nlayout.alg.legacy.Edge)this.myEdgeList.elementAt(
                    listIndex);
                if (!listEdge.isSelected())
                {
                    listEdge.addToLinesManager(this.myLinesManager);
                    listEdge.process();
                }
                else
                {
                    listEdge.unprocess();
                }
                for (int iconIndex = 0; iconIndex < listEdge.getIconCount(); iconIndex++)
                {
                    com.tormera.modules.impl.nlayout.alg.legacy.Icon icon = listEdge.getIconAt(iconIndex);
                    // An icon whose sin and cos are both zero is selected, so it is redone even
                    // when its edge stays fixed.
                    if (!icon.isSelected() && icon.getSin() == 0f && icon.getCos() == 0f)
                    {
                        icon.setSelected(true);
                    }
                    if (!icon.isSelected())
                    {
                        this.myLinesManager.@add((com.tormera.modules.impl.nlayout.alg.legacy.geometry.GRectangle)icon);
                        icon.process();
                    }
                    else
                    {
                        icon.unprocess();
                    }
                }
            }
            // Both arrays are null when buildGraph indexed no vertex, and the vertex and link
            // layouters are then skipped; the icon layouter always gets the full edge list.
            if (this.myVertices != null)
            {
                this.myVerticesLayouter.doLayout(this.myVertices, this.myEdges);
            }
            if (this.myEdges != null)
            {
                this.myLinksLayouter.doLayout(this.myVertices, this.myEdges);
            }
            this.myIconsLayouter.doLayout(this.myEdgeList);
            // Applies the same transposition to the laid-out results as was applied before the
            // layouters ran.
            if (this.myTransponateFlag)
            {
                this.transponateAll();
            }
        }
        
        /// <summary>
        /// Builds the graph handed to the layouters. Indices are given in three waves: selected
        /// vertices in list order, then the ends of selected edges, then, in one pass over the
        /// edges, the unindexed end of any edge whose other end is indexed. That pass visits each
        /// edge once, so a vertex indexed there pulls in a neighbour only through later edges.
        /// Example: with A selected and edges A-B (selected, since it touches A) and B-C, A=0, B=1
        /// and C=2.
        /// </summary>
        private void buildGraph()
        {
            // Clears the results of any earlier call; index -1 means the vertex is not part of the
            // graph.
            this.myVertices = null;
            this.myEdges = null;
            for (int vertexIndex = 0; vertexIndex < this.myVertexList.size(); vertexIndex++)
            {
                com.tormera.modules.impl.nlayout.alg.legacy.Vertex vertex = (com.tormera.modules.impl.nlayout.alg.legacy.Vertex)this.myVertexList.elementAt(vertexIndex);
                vertex.index = -1;
                vertex.myNumberOfLinks = 0;
                vertex.myLinks = null;
            }
            int vertexCount = 0;
            for (int vertexIndex = 0; vertexIndex < this.myVertexList.size(); vertexIndex++)
            {
                com.tormera.modules.impl.nlayout.alg.legacy.Vertex vertex = (com.tormera.modules.impl.nlayout.alg.legacy.Vertex)this.myVertexList.elementAt(vertexIndex);
                if (vertex.isSelected())
                {
                    vertex.index = vertexCount++;
                }
            }
            for (int edgeIndex = 0; edgeIndex < this.myEdgeList.size(); edgeIndex++)
            {
                com.tormera.modules.impl.nlayout.alg.legacy.Edge edge = (com.tormera.modules.impl.nlayout.alg.legacy.Edge)this.myEdgeList.elementAt(
                    edgeIndex);
                if (edge.isSelected())
                {
                    com.tormera.modules.impl.nlayout.alg.legacy.Vertex source = edge.vertex1;
                    com.tormera.modules.impl.nlayout.alg.legacy.Vertex target = edge.vertex2;
                    if (source.index == -1)
                    {
                        source.index = vertexCount++;
                    }
                    if (target.index == -1)
                    {
                        target.index = vertexCount++;
                    }
                }
            }
            // Nothing to lay out: both arrays stay null, which doLayout checks before calling the
            // vertex and link layouters.
            if (vertexCount == 0)
            {
                return;
            }
            for (int edgeIndex = 0; edgeIndex < this.myEdgeList.size(); edgeIndex++)
            {
                com.tormera.modules.impl.nlayout.alg.legacy.Edge edge = (com.tormera.modules.impl.nlayout.alg.legacy.Edge)this.myEdgeList.elementAt(
                    edgeIndex);
                com.tormera.modules.impl.nlayout.alg.legacy.Vertex source = edge.vertex1;
                com.tormera.modules.impl.nlayout.alg.legacy.Vertex target = edge.vertex2;
                if (source.index != -1)
                {
                    if (target.index == -1)
                    {
                        target.index = vertexCount++;
                    }
                }
                else if (target.index != -1)
                {
                    source.index = vertexCount++;
                }
            }
            this.myVertices = new com.tormera.modules.impl.nlayout.alg.legacy.Vertex[vertexCount];
            // Counts incident edges per vertex over all edges, counting a self-loop once. Any edge
            // touching an indexed vertex passes the test in the fill loop below, so each indexed
            // vertex's myLinks array is filled exactly.
            for (int edgeIndex = 0; edgeIndex < this.myEdgeList.size(); edgeIndex++)
            {
                com.tormera.modules.impl.nlayout.alg.legacy.Edge edge = (com.tormera.modules.impl.nlayout.alg.legacy.Edge)this.myEdgeList.elementAt(
                    edgeIndex);
                com.tormera.modules.impl.nlayout.alg.legacy.Vertex source = edge.vertex1;
                com.tormera.modules.impl.nlayout.alg.legacy.Vertex target = edge.vertex2;
                source.myNumberOfLinks = source.myNumberOfLinks + 1;
                if ((object)source != (object)target)
                {
                    target.myNumberOfLinks = target.myNumberOfLinks + 1;
                }
            }
            for (int vertexIndex = 0; vertexIndex < this.myVertexList.size(); vertexIndex++)
            {
                com.tormera.modules.impl.nlayout.alg.legacy.Vertex vertex = (com.tormera.modules.impl.nlayout.alg.legacy.Vertex)this.myVertexList.elementAt(
                    vertexIndex);
                int index = vertex.index;
                if (index != -1)
                {
                    this.myVertices[index] = vertex;
                    vertex.myLinks = new com.tormera.modules.impl.nlayout.alg.legacy.Link[vertex.myNumberOfLinks];
                    // tempInt serves as the fill cursor into myLinks for the loop below.
                    vertex.tempInt = 0;
                }
            }
            // An edge enters myEdges when at least one end is indexed; the count and fill passes
            // use the same test, so the array is filled exactly.
            int edgeCount = 0;
            for (int edgeIndex = 0; edgeIndex < this.myEdgeList.size(); edgeIndex++)
            {
                com.tormera.modules.impl.nlayout.alg.legacy.Edge edge = (com.tormera.modules.impl.nlayout.alg.legacy.Edge)this.myEdgeList.elementAt(
                    edgeIndex);
                if (edge.vertex1.index != -1 || edge.vertex2.index != -1)
                {
                    edgeCount++;
                }
            }
            this.myEdges = new com.tormera.modules.impl.nlayout.alg.legacy.Edge[edgeCount];
            int nextEdge = 0;
            for (int edgeIndex = 0; edgeIndex < this.myEdgeList.size(); edgeIndex++)
            {
                com.tormera.modules.impl.nlayout.alg.legacy.Edge edge = (com.tormera.modules.impl.nlayout.alg.legacy.Edge)this.myEdgeList.elementAt(
                    edgeIndex);
                com.tormera.modules.impl.nlayout.alg.legacy.Vertex source = edge.vertex1;
                com.tormera.modules.impl.nlayout.alg.legacy.Vertex target = edge.vertex2;
                int sourceIndex = source.index;
                int targetIndex = target.index;
                if (sourceIndex != -1 || targetIndex != -1)
                {
                    this.myEdges[nextEdge++] = edge;
                    // The source gets a link to the target with iDirected 1, or 0 for a self-loop.
                    // The target gets a link back to the source with iDirected -1, which is
                    // skipped for a self-loop so that the loop is stored once.
                    if (sourceIndex != -1)
                    {
                        com.tormera.modules.impl.nlayout.alg.legacy.Link outLink = new com.tormera.modules.impl.nlayout.alg.legacy.Link();
                        source.myLinks[source.tempInt++] = outLink;
                        outLink.myVertex = target;
                        outLink.myEdge = edge;
                        outLink.iDirected = (object)target == (object)source ? 0 : 1;
                    }
                    if (targetIndex != -1 && (object)target != (object)source)
                    {
                        com.tormera.modules.impl.nlayout.alg.legacy.Link inLink = new com.tormera.modules.impl.nlayout.alg.legacy.Link();
                        target.myLinks[target.tempInt++] = inLink;
                        inLink.myVertex = source;
                        inLink.myEdge = edge;
                        inLink.iDirected = -1;
                    }
                }
            }
        }
        
        /// <summary>
        /// Calls transponate on every vertex and on every point and icon of every edge in the full
        /// lists, not only on the selected part.
        /// </summary>
        private void transponateAll()
        {
            for (int vertexIndex = 0; vertexIndex < this.myVertexList.size(); vertexIndex++)
            {
                ((com.tormera.modules.impl.nlayout.alg.legacy.Vertex)this.myVertexList.elementAt(vertexIndex)).transponate();
            }
            for (int edgeIndex = 0; edgeIndex < this.myEdgeList.size(); edgeIndex++)
            {
                com.tormera.modules.impl.nlayout.alg.legacy.Edge edge = (com.tormera.modules.impl.nlayout.alg.legacy.Edge)this.myEdgeList
                    .elementAt(edgeIndex);
                for (int pointIndex = 0; pointIndex < edge.getPointCount(); pointIndex++)
                {
                    edge.getPointAt(pointIndex).transponate();
                }
                for (int iconIndex = 0; iconIndex < edge.getIconCount(); iconIndex++)
                {
                    edge.getIconAt(iconIndex).transponate();
                }
            }
        }
        
        /// <summary>
        /// For each edge with exactly one point whose ends are a vertex and its direct container
        /// (myContainingVertex, in either direction), widens the container; an edge with a null end
        /// is skipped.
        /// </summary>
        private void adjustContainers()
        {
            for (int edgeIndex = 0; edgeIndex < this.myEdgeList.size(); edgeIndex++)
            {
                com.tormera.modules.impl.nlayout.alg.legacy.Edge edge = (com.tormera.modules.impl.nlayout.alg.legacy.Edge)this.myEdgeList
                    .elementAt(edgeIndex);
                if (edge.getPointCount() == 1)
                {
                    com.tormera.modules.impl.nlayout.alg.legacy.Vertex source = edge.vertex1;
                    com.tormera.modules.impl.nlayout.alg.legacy.Vertex target = edge.vertex2;
                    if (source != null && target != null)
                    {
                        if ((object)source.myContainingVertex == (object)target)
                        {
                            this.widenContainer(source, target);
                        }
                        else if ((object)target.myContainingVertex == (object)source)
                        {
                            this.widenContainer(target, source);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Widens the container when the absolute gap between its right edge and inner's is under
        /// 20, by 20 minus the signed gap, taken as absolute, and flags it for resizing. Example:
        /// container right 110 and inner right 100 add 10; container right 90 and inner right 100
        /// add |20 - (-10)| = 30. Inner sticking out by 20 or more leaves the width unchanged,
        /// since the test uses the absolute gap.
        /// </summary>
        private void widenContainer(com.tormera.modules.impl.nlayout.alg.legacy.Vertex inner, com.tormera.modules.impl.nlayout.alg.legacy.Vertex container)
        {
            int rightGap = java.lang.Math.abs(container.getRight() - inner.getRight());
            if (rightGap < 20)
            {
                int extra = java.lang.Math.abs(20 - (container.getRight() - inner.getRight()));
                int width = container.getWidth() + extra;
                container.setWidth(width);
                container.setShouldBeResized(true);
            }
        }
        
        /// <summary>
        /// Calls ObjectImpl.clone(this), declared to throw CloneNotSupportedException, then returns
        /// what base.MemberwiseClone gives.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public object MemberwiseClone()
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
