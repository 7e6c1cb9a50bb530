/*
 * Propagates a change to one graph element outward to what hangs off it: its label vertices and
 * incident edges are re-laid-out, and any edge whose body actually changes is cascaded from in
 * turn. update borrows a pooled Updater from the object manager and initialises it with the
 * element id, the parent graph, the shared GraphSubset that collects results and the ids to skip.
 * It then hands the Updater to GraphElementProcessor.User.process and returns it to the pool
 * afterward. Because Updater.doAction calls update again, the cascade runs depth-first, each level
 * with its own Updater. Afterward findIntersectingEdges reroutes incident edges that cross each
 * other, using the static crossings map, which it empties before returning.
 */
namespace com.tormera.modules.impl.nlayout.graph
{
    public abstract class CascadeUpdater
    {

        public CascadeUpdater()
        {
        }

        // Inner Class
        private class Updater : GraphElementProcessor
        {
            private com.tormera.modules.nlayout.identification.GraphElementId elementId;
            private com.tormera.modules.nlayout.graph.Graph graph;
            private com.tormera.modules.nlayout.graph.GraphSubset updated;
            private java.util.List ignoreIds;
            /// <summary>
            /// Used as a set: an edge is present once its body has been updated here, and the "f"
            /// value carries nothing.
            /// </summary>
            private java.util.HashMap processedEdges;
            /// <summary>
            /// Edges whose body update reported a change; only these get their labels repositioned
            /// when they arrive a second time.
            /// </summary>
            private java.util.HashMap changedEdges;
            /// <summary>
            /// Label children gathered by elements(); their count also tells doAction how many
            /// leading items are vertices rather than edges.
            /// </summary>
            private java.util.List labelVertices;
            /// <summary>
            /// Items handled so far by doAction, compared with labelVertices.size() to tell
            /// vertices from edges.
            /// </summary>
            private int processedCount;

            public Updater()
            {
                processedEdges = new java.util.HashMap();
                changedEdges = new java.util.HashMap();
                labelVertices = new java.util.ArrayList();
            }

            /// <summary>
            /// Expects initObjects in the order update builds them: element id, Graph, GraphSubset,
            /// ignore list. clear() runs first so nothing from the instance's previous use
            /// survives.
            /// </summary>
            public virtual void init(object[] initObjects)
            {
                clear();
                elementId = (com.tormera.modules.nlayout.identification.GraphElementId)initObjects[0];
                graph = (com.tormera.modules.nlayout.graph.Graph)initObjects[1];
                updated = (com.tormera.modules.nlayout.graph.GraphSubset)initObjects[2];
                ignoreIds = (java.util.List)initObjects[3];
            }

            public virtual object getResult()
            {
                return null;
            }

            /// <summary>
            /// Resets every field so a reused Updater starts empty; the maps and list are cleared
            /// in place rather than reallocated.
            /// </summary>
            public virtual void clear()
            {
                elementId = null;
                graph = null;
                updated = null;
                ignoreIds = null;
                processedEdges.clear();
                changedEdges.clear();
                labelVertices.clear();
                processedCount = 0;
            }

            public virtual bool checkCondition(com.tormera.modules.nlayout.graph.GraphElement graphElement)
            {
                // With no ignore list, every non-null element passes.
                return (graphElement != null && ((ignoreIds != null ? ignoreIds.contains(graphElement.getId()) ^ true : true)));
            }

            /// <summary>
            /// Depends on elements() handing over all label vertices first: while processedCount is
            /// below their number an item is cast to Vertex, afterward to EdgeImpl.
            /// </summary>
            public virtual void doAction(com.tormera.modules.nlayout.graph.GraphElement graphElement)
            {
                if (processedCount < labelVertices.size())
                {
                    com.tormera.modules.nlayout.graph.Vertex vertex = (com.tormera.modules.nlayout.graph.Vertex) graphElement;
                    com.tormera.modules.impl.nlayout.graph.VertexUtil.getVertexUtil().positionVertexLabel(vertex);
                    // The label vertex is cascaded from too, so whatever is attached to it follows
                    // the label's new position.
                    com.tormera.modules.impl.nlayout.graph.CascadeUpdater.update((com.tormera.modules.nlayout.graph.GraphElement) vertex, ignoreIds, updated);
                }
                else
                {
                    com.tormera.modules.impl.nlayout.graph.EdgeImpl edge = (com.tormera.modules.impl.nlayout.graph.EdgeImpl) graphElement;
                    // Each edge arrives twice. With two label vertices and edge E, items 0 and 1
                    // are vertices; E's first arrival updates its body and, if that changed it,
                    // cascades from E; its second arrival only repositions its labels.
                    object isDone = processedEdges.get(edge);
                    if ((isDone == null))
                    {
                        // Only the end touching this element is recomputed: updateStart when the
                        // edge starts here, updateEnd otherwise.
                        bool changed = edge.startsWith(elementId) ? edge.getBody().updateStart() : edge.getBody().updateEnd();
                        if ((changed))
                        {
                            changedEdges.put(edge, "f");
                            com.tormera.modules.impl.nlayout.graph.edge.EdgesUtil.equalizeLabels(edge);
                            // An unchanged edge ends the cascade along that path; only changed
                            // edges trigger a further update.
                            com.tormera.modules.impl.nlayout.graph.CascadeUpdater.update((com.tormera.modules.nlayout.graph.GraphElement) edge, ignoreIds, updated);
                        }
                        // Marked after the body update so the edge's later arrival takes the else
                        // branch instead of updating its body again.
                        processedEdges.put(edge, "f");
                    }
                    else if ((changedEdges.get(edge) != null))
                    {
                        edge.positionLabels();
                    }
                }
                processedCount++;
            }

            /// <summary>
            /// Builds the visit order and clears old attach points before any updates. Ignored
            /// edges are removed from the incident list in place, and i-- keeps the index on the
            /// element that slides into the removed slot.
            /// </summary>
            public virtual java.util.Iterator elements()
            {
                java.util.List edges = graph.getIncidentEdges(elementId);
                for (int i = 0; i < edges.size(); i++)
                {
                    com.tormera.modules.nlayout.graph.Edge edge = (com.tormera.modules.nlayout.graph.Edge) edges.get(i);
                    if ((ignoreIds != null) && (ignoreIds.contains(edge.getId())))
                    {
                        edges.remove(i--);
                    }
                    else
                    {
                        // Clears the point at this element's end: the first core segment's out
                        // point when the edge starts here, otherwise the last core segment's in
                        // point.
                        if ((edge.startsWith(elementId)))
                        {
                            com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine firstCoreSegment = edge.getBody().getFirstCoreSegment();
                            if (firstCoreSegment != null)
                                firstCoreSegment.setOutPoint((java.awt.Point) null);
                        }
                        else
                        {
                            com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine lastCoreSegment = edge.getBody().getLastCoreSegment();
                            if (lastCoreSegment != null)
                                lastCoreSegment.setInPoint((java.awt.Point) null);
                        }
                    }
                }
                com.tormera.modules.impl.nlayout.graph.VertexUtil vertexUtil = com.tormera.modules.impl.nlayout.graph.VertexUtil.getVertexUtil();
                // When elementId is not a vertex of the graph, no label children are gathered.
                if (graph.containsVertex(elementId))
                {
                    java.util.List children = graph.getChildren(elementId);
                    for (int i = 0; i < children.size(); i++)
                    {
                        com.tormera.modules.nlayout.graph.Vertex child = (com.tormera.modules.nlayout.graph.Vertex) children.get(i);
                        // A child is taken only when its descriptor is a vertex label and its
                        // float constraint at index 3 is 4.0f.
                        if ((vertexUtil.isVertexLabel(child.getDescriptor())) && (child.getDescriptor().getConstraints().getFloatConstraint(3) == 4.0f))
                        {
                            labelVertices.add(child);
                        }

                    }

                }

                bool hasEdges = (edges.size() != 0);
                bool hasLabels = (labelVertices.size() != 0);
                // The same edge list feeds two iterators, so each edge is offered twice: first in
                // incident order, then in the order sortedIncidentEdges gives.
                java.util.Iterator vertexLabels = (hasLabels == false) ? com.tormera.modules.impl.nlayout.util.CollectionUtil.EMPTY_ITERATOR : labelVertices.iterator();
                java.util.Iterator labelEdges = (hasEdges == false) ? com.tormera.modules.impl.nlayout.util.CollectionUtil.EMPTY_ITERATOR : edges.iterator();
                java.util.Iterator sortedIncEdges = (hasEdges == false) ? com.tormera.modules.impl.nlayout.util.CollectionUtil.EMPTY_ITERATOR : com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getGraphUtil().sortedIncidentEdges(edges);
                // Passed in the order vertices, edges, sorted edges, which doAction's counting
                // relies on; with neither edges nor labels nothing is visited.
                return (!hasEdges && !hasLabels) ? com.tormera.modules.impl.nlayout.util.CollectionUtil.EMPTY_ITERATOR : new com.tormera.modules.impl.nlayout.util.Iterators(vertexLabels, labelEdges, sortedIncEdges);
            }
        }

        // Inner Class
        public class UpdaterGuardian : com.tormera.modules.nlayout.util.ObjectManager.Guardian
        {
            public UpdaterGuardian()
            {
            }

            public virtual void clear(object o)
            {
                ((com.tormera.modules.impl.nlayout.graph.CascadeUpdater.Updater) o).clear();
            }

            public virtual object create()
            {
                return new com.tormera.modules.impl.nlayout.graph.CascadeUpdater.Updater();
            }
        }

        /// <summary>
        /// Shared scratch map from an edge to the edges it crosses; filled and drained within one
        /// findIntersectingEdges call.
        /// </summary>
        private static java.util.HashMap crossings = new java.util.HashMap();
        private static readonly com.tormera.modules.nlayout.util.ObjectManager.Guardian updaterGuardian = new com.tormera.modules.impl.nlayout.graph.CascadeUpdater.UpdaterGuardian();

        // Class Methods
        public static void update(com.tormera.modules.nlayout.graph.GraphElement element, java.util.List ignoreIds, com.tormera.modules.nlayout.graph.GraphSubset updated)
        {
            // updated may be null; the layout is then still changed, only nothing is recorded.
            com.tormera.modules.nlayout.graph.Graph parentGraph = element.getParentGraph();
            java.lang.StringBuffer buffer = LoggingCenter.createBuffer(LoggingCenter.getCascadeUpdateLogger(), 0);
            LoggingCenter.appendToBuffer((object) LoggingCenter.getStartSimbol(), (object) " cascade update", buffer);
            LoggingCenter.appendToBuffer((object) LoggingCenter.getStartSimbol(), buffer);
            LoggingCenter.appendToBuffer((object) "[in] --> for element ", (object) element, buffer);
            LoggingCenter.appendToBuffer((object) "[in] --> igneore ids: ", (object) ignoreIds, buffer);
            com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
            // The updaters' guardian is registered with the first update.
            if (!objectManager.classIsGuarded(java.lang.Class.FromType(typeof(CascadeUpdater.Updater))))
                objectManager.registerGuardian(updaterGuardian, java.lang.Class.FromType(typeof(CascadeUpdater.Updater)));
            // Each call takes its own Updater, so recursive calls from doAction keep separate
            // visit state.
            CascadeUpdater.Updater updater = (CascadeUpdater.Updater)objectManager.getObject(java.lang.Class.FromType(typeof(CascadeUpdater.Updater)));
            updater.init(new object[]
                {element.getId(), parentGraph, updated, ignoreIds, buffer});
            // All visiting happens here, including every nested update triggered by doAction,
            // before crossings among this element's edges are resolved.
            GraphElementProcessor.User.process(updater);
            findIntersectingEdges(parentGraph, element, updated);
            if ((updated != null))
            {
                // The element itself is recorded only after its dependents, with 3 as addTo's
                // second argument.
                updated.addTo(element, 3);
            }

            // Handed back to the pool before logging; the local is nulled so the pooled instance
            // is not touched again here.
            objectManager.addObject(updater);
            updater = null;
            LoggingCenter.appendToBuffer((object) "[out] <-- final update : \n", (object) updated, buffer);
            LoggingCenter.appendToBuffer((object) LoggingCenter.getEndSymbol(), buffer);
            LoggingCenter.getCascadeUpdateLogger().log(0, LoggingCenter.clearBuffer(buffer));
        }

        /// <summary>
        /// Runs a separate cascade per element, all sharing the same ignore list and result subset.
        /// </summary>
        public static void update(java.util.Iterator elements, java.util.List ignoreIds, com.tormera.modules.nlayout.graph.GraphSubset updated)
        {
            while (elements.hasNext())
            {
                update((com.tormera.modules.nlayout.graph.GraphElement) elements.next(), ignoreIds, updated);
            }
        }

        /// <summary>
        /// Tests each pair of incident edges once (j starts at i+1) and records a crossing in both
        /// edges' lists. Then, greedily, the edge with the most remaining crossings is updated and
        /// removed along with its entries in its partners' lists, until none remain.
        /// </summary>
        private static void findIntersectingEdges(com.tormera.modules.nlayout.graph.Graph graph, com.tormera.modules.nlayout.graph.GraphElement element, com.tormera.modules.nlayout.graph.GraphSubset updated)
        {
            try {
                java.util.List edges = graph.getIncidentEdges(element.getId());
                for (int i = 0; i < edges.size(); i++)
                {
                    com.tormera.modules.nlayout.graph.Edge edge1 = (com.tormera.modules.nlayout.graph.Edge) edges.get(i);
                    for (int j = i + 1; j < edges.size(); j++)
                    {
                        com.tormera.modules.nlayout.graph.Edge edge2 = (com.tormera.modules.nlayout.graph.Edge) edges.get(j);
                        if ((((com.tormera.modules.impl.nlayout.graph.edge.SimpleEdgeBodyImpl) edge1.getBody())).intersectsWithAnotherBody(edge2.getBody()))
                        {
                            java.util.List crossed1 = getCreatedArrayList(crossings, edge1);
                            crossed1.add(edge2);
                            java.util.List crossed2 = getCreatedArrayList(crossings, edge2);
                            crossed2.add(edge1);
                        }
                    }
                }
                // If A crosses B and C but B and C don't cross, the lists are A:[B,C], B:[A],
                // C:[A]. A is picked and updated, B's and C's lists empty and are pooled, A's
                // entry goes, and the next lookup returns null, so only A is rerouted.
                com.tormera.modules.nlayout.graph.Edge edge = getMaxListEdge(crossings);
                while (edge != null)
                {
                    com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getGraphUtil().callAppropriateUpdate(edge, element.getId(), true);
                    if ((updated != null))
                    {
                        updated.addTo(edge, 2);
                    }

                    java.util.List crossed = (java.util.List) crossings.get(edge);
                    for (int i = 0; i < crossed.size(); i++)
                    {
                        com.tormera.modules.nlayout.graph.Edge ed = (com.tormera.modules.nlayout.graph.Edge) crossed.get(i);
                        java.util.List cr = (java.util.List) crossings.get(ed);
                        com.tormera.modules.nlayout.geometry.ListUtil.remove(cr, edge);
                        // An edge left with no crossings is dropped from the map and its list
                        // pooled, so it can no longer be picked.
                        if ((cr.size() == 0))
                        {
                            crossings.remove(ed);
                            com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager().addObject(cr);
                        }

                    }

                    crossings.remove(edge);
                    com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager().addObject(crossed);
                    edge = getMaxListEdge(crossings);
                }
            }
            finally
            {
                // Runs even when an update throws, so the static map carries no entries into the
                // next call.
                clear();
            }
        }

        /// <summary>
        /// Lazily takes an ArrayList from the object manager's pool and stores it under obj on
        /// first use.
        /// </summary>
        private static java.util.List getCreatedArrayList(java.util.Map map, object obj)
        {
            java.util.List list = (java.util.List) map.get(obj);
            if ((list == null))
            {
                list = (java.util.List) com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager().getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
                map.put(obj, list);
            }

            return list;
        }

        /// <summary>
        /// Skips empty lists; ties go to the first edge in HashMap iteration order, and null means
        /// no crossings remain. Starting at int.MinValue lets any non-empty list win.
        /// </summary>
        private static com.tormera.modules.nlayout.graph.Edge getMaxListEdge(java.util.HashMap map)
        {
            java.util.Iterator iterator = map.keySet().iterator();
            int maxSize = int.MinValue;
            com.tormera.modules.nlayout.graph.Edge edgeToRet = null;
            while (iterator.hasNext())
            {
                com.tormera.modules.nlayout.graph.Edge edge = (com.tormera.modules.nlayout.graph.Edge) iterator.next();
                java.util.List list = (java.util.List) map.get(edge);
                if ((com.tormera.modules.impl.nlayout.util.CollectionUtil.listIsEmpty(list)))
                    continue;
                if ((list.size() > maxSize))
                {
                    maxSize = list.size();
                    edgeToRet = edge;
                }

            }

            return edgeToRet;
        }

        private static void clear()
        {
            // Every crossing list goes back to the pool before the map is emptied.
            com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager().addAllObjects(crossings.values().iterator());
            crossings.clear();
        }
    }
}
