/*
 * Splits a graph into connected pieces and builds spanning trees and forests over it, all by
 * depth-first recursion over a HashMap that maps each vertex id to a Boolean visited flag. Every
 * public method first fills that map with FALSE for each vertex id. It then repeatedly asks a
 * scanning helper for any id still FALSE, starts a new component or tree there, and lets a
 * recursive checkAdjacentVertices overload flip every reached id to TRUE; the loop ends when the
 * scan returns null. The overloads differ in what they collect: nothing, a list of ids, a
 * GraphSubset, or Tree nodes built from copied vertices and edges. The map is created per public
 * call and is shared only along that call's recursion.
 */
using System;
using java.util;
using com.ms.vjsharp.lang;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.identification;

namespace com.tormera.modules.impl.nlayout.graph
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/graph/TopologyManager;")]
    public class TopologyManagerImpl : TopologyManager
    {

        public TopologyManagerImpl()
        {
        }

        /// <summary>
        /// Returns null for a null graph, otherwise one GraphSubset per connected piece. An empty
        /// graph gives an empty list, because the first scan already returns null. Membership here
        /// also follows parent and child links, not only edges (see the GraphSubset overload).
        /// </summary>
        public virtual List getConnectedComponents(Graph graph)
        {
            if (graph == null)
            {
                return null;
            }
            ArrayList graphsList = new ArrayList();
            HashMap graphElementsMap = new HashMap();
            Iterator it = graph.verticesIds();
            while (it.hasNext())
            {
                graphElementsMap.put(it.next(), java.lang.Boolean.FALSE);
            }
            // Each pass picks the first unvisited id in HashMap iteration order, so which vertex
            // seeds a component is not predictable. The scan restarts from the beginning of the
            // map on every call.
            GraphElementId graphElementId = getKeyForFalseValue(graphElementsMap);
            while (graphElementId != null)
            {
                GraphSubset compGraph = new GraphSubsetImpl();
                // When this returns, every vertex reachable from the seed is TRUE, so the next
                // scan lands in a different component.
                checkAdjacentVertices(graph, graphElementId, graphElementsMap, compGraph);
                graphsList.add(compGraph);
                graphElementId = getKeyForFalseValue(graphElementsMap);
            }
            return graphsList;
        }

        /// <summary>
        /// Same loop as getConnectedComponents, but each component is an ArrayList of vertex ids,
        /// gathered through incident vertices only. Each inner list holds ids in visiting order,
        /// seed first.
        /// </summary>
        public virtual List getConnectedComponentsVertexContents(Graph graph)
        {
            ArrayList graphsList = new ArrayList();
            HashMap graphElementsMap = new HashMap();
            Iterator it = graph.verticesIds();
            while (it.hasNext())
            {
                graphElementsMap.put(it.next(), java.lang.Boolean.FALSE);
            }
            GraphElementId graphElementId = getKeyForFalseValue(graphElementsMap);
            while (graphElementId != null)
            {
                ArrayList vertexContentsList = new ArrayList();
                checkAdjacentVertices(graph, graphElementId, graphElementsMap, vertexContentsList);
                graphsList.add(vertexContentsList);
                graphElementId = getKeyForFalseValue(graphElementsMap);
            }
            return graphsList;
        }

        /// <summary>
        /// Records only the seed id of each component, so there is one id per component. The
        /// three-argument traversal just marks reachable vertices as visited. For a graph with
        /// pieces {a,b} and {c}, the result holds two ids, one from each piece.
        /// </summary>
        public virtual List getConnectedComponentsRoots(Graph graph)
        {
            ArrayList graphsList = new ArrayList();
            HashMap graphElementsMap = new HashMap();
            Iterator it = graph.verticesIds();
            while (it.hasNext())
            {
                graphElementsMap.put(it.next(), java.lang.Boolean.FALSE);
            }
            GraphElementId graphElementId = getKeyForFalseValue(graphElementsMap);
            while (graphElementId != null)
            {
                graphsList.add(graphElementId);
                checkAdjacentVertices(graph, graphElementId, graphElementsMap);
                graphElementId = getKeyForFalseValue(graphElementsMap);
            }
            return graphsList;
        }

        /// <summary>
        /// The visited check comes before marking, so each vertex is expanded once, and cycles end
        /// when recursion meets an id already TRUE. Every id reached through getIncidentVertices
        /// must be a key of the map, since booleanValue is called on the looked-up value. Building
        /// the map from the same graph's ids keeps this true.
        /// </summary>
        private void checkAdjacentVertices(Graph graph, GraphElementId graphElementId, HashMap graphElementsMap)
        {
            if (((java.lang.Boolean)graphElementsMap.get(graphElementId)).booleanValue())
            {
                return ;
            }
            graphElementsMap.put(graphElementId, java.lang.Boolean.TRUE);
            List incomeVert = graph.getIncidentVertices(graphElementId);
            for (int i = 0; i < incomeVert.size(); i++)
            {
                checkAdjacentVertices(graph, ((Vertex)incomeVert.get(i)).getId(), graphElementsMap);
            }
        }

        private void checkAdjacentVertices(Graph graph, GraphElementId graphElementId, HashMap graphElementsMap, 
            ArrayList listOfVertexContents)
        {
            if (((java.lang.Boolean)graphElementsMap.get(graphElementId)).booleanValue())
            {
                return ;
            }
            graphElementsMap.put(graphElementId, java.lang.Boolean.TRUE);
            List incomeVert = graph.getIncidentVertices(graphElementId);
            // The id is appended before its neighbours are visited, giving depth-first preorder.
            listOfVertexContents.add(graphElementId);
            for (int i = 0; i < incomeVert.size(); i++)
            {
                checkAdjacentVertices(graph, ((Vertex)incomeVert.get(i)).getId(), graphElementsMap, 
                    listOfVertexContents);
            }
        }

        /// <summary>
        /// Besides edge neighbours, this overload also spreads to every ancestor and to the
        /// vertex's children, so a nested vertex and its containers end up in the same GraphSubset.
        /// </summary>
        private void checkAdjacentVertices(Graph graph, GraphElementId graphElementId, HashMap graphElementsMap, 
            GraphSubset graphSubset)
        {
            if (((java.lang.Boolean)graphElementsMap.get(graphElementId)).booleanValue())
            {
                return ;
            }
            graphElementsMap.put(graphElementId, java.lang.Boolean.TRUE);
            graphSubset.addTo(graph.getVertex(graphElementId), 1);
            Vertex currentVertex;
            // Walks up the parent chain and stops at the vertex whose id equals the graph's own
            // id; that top vertex itself is not visited. The chain must reach such a vertex, since
            // getId is called on each parent in turn.
            for (currentVertex = graph.getVertex(graphElementId).getParent(); !((object)currentVertex.getId()).Equals(graph.getId());
                 currentVertex = currentVertex.getParent())
            {
                checkAdjacentVertices(graph, currentVertex.getId(), graphElementsMap, graphSubset);
            }
            List childs = graph.getChildren(graphElementId);
            int i;
            for (i = 0; i < childs.size(); i++)
            {
                checkAdjacentVertices(graph, ((Vertex)childs.get(i)).getId(), graphElementsMap, 
                    graphSubset);
            }
            // Incident edges are added on the first visit of each vertex, so an edge shared by two
            // visited vertices is passed to addAllTo twice.
            graphSubset.addAllTo(graph.getIncidentEdges(graphElementId).iterator(), 2);
            List connectedVertices = graph.getIncidentVertices(graphElementId);
            for (i = 0; i < connectedVertices.size(); i++)
            {
                checkAdjacentVertices(graph, ((Vertex)connectedVertices.get(i)).getId(), graphElementsMap, 
                    graphSubset);
            }
        }

        /// <summary>
        /// A linear scan that returns the first key whose flag is FALSE. It returns null when every
        /// key is TRUE or the map is empty.
        /// </summary>
        private GraphElementId getKeyForFalseValue(HashMap tableToAnalize)
        {
            Iterator it = tableToAnalize.keySet().iterator();
            while (it.hasNext())
            {
                GraphElementId key = (GraphElementId)it.next();
                if (!((java.lang.Boolean)tableToAnalize.get(key)).booleanValue())
                {
                    return key;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds one Tree per unvisited seed. The seed vertex object itself becomes the root,
        /// while all other nodes are fresh VertexImpl copies. A graph with zero vertices returns an
        /// empty forest.
        /// </summary>
        public virtual Forest getSpanningTopologyForest(Graph graph)
        {
            Forest forestToReturn = new ForestImpl();
            long verticesCount = graph.getVerticesAmount();
            if (verticesCount == 0)
            {
                return forestToReturn;
            }
            HashMap checkedVertices = getVerticesCheckMap(graph);
            GraphElementId graphElementId = getKeyForFalseValueExceptStyleInfo(checkedVertices);
            while (graphElementId != null)
            {
                Vertex startVertex = graph.getVertex(graphElementId);
                Tree treeToAdd = new TreeImpl(null, startVertex);
                // The root is marked before the traversal, so edges leading back to it are
                // skipped.
                checkedVertices.put(startVertex.getId(), java.lang.Boolean.TRUE);
                checkAdjacentVertices(graph, startVertex, checkedVertices, treeToAdd);
                forestToReturn.addTree(treeToAdd);
                graphElementId = getKeyForFalseValueExceptStyleInfo(checkedVertices);
            }
            return forestToReturn;
        }

        /// <summary>
        /// Behaves like getKeyForFalseValue: it returns the first key with a FALSE flag, or null
        /// when none is left.
        /// </summary>
        private GraphElementId getKeyForFalseValueExceptStyleInfo(HashMap graphElementsMap)
        {
            Iterator it = graphElementsMap.keySet().iterator();
            while (it.hasNext())
            {
                object graphElementId = it.next();
                if (!((java.lang.Boolean)graphElementsMap.get(graphElementId)).booleanValue())
                {
                    return (GraphElementId)graphElementId;
                }
            }
            return null;
        }

        /// <summary>
        /// Grows a spanning tree depth-first. For each incident edge whose other end is unvisited,
        /// a copy of that vertex (id, position, size and data) is hung under startVertex with a
        /// copy of the edge, then marked and expanded. Marking happens before recursing, so no
        /// vertex is attached twice even when several edges reach it. Recursion continues from the
        /// original graph vertex, not from the copy.
        /// </summary>
        private void checkAdjacentVertices(Graph graph, Vertex startVertex, HashMap graphElementsMap, Tree treeToAdd)
        {
            List listOfEdgesOfStartVertex = graph.getIncidentEdges(startVertex.getId());
            for (int i = 0; i < listOfEdgesOfStartVertex.size(); i++)
            {
                Edge incidentEdge = (Edge)listOfEdgesOfStartVertex.get(i);
                // Null entries in the incident-edge list are skipped.
                if (incidentEdge == null)
                {
                    continue;
                }
                Vertex adjacentVertex = (Vertex)incidentEdge.getAnotherEndPoint(startVertex.getId());
                if (((java.lang.Boolean)graphElementsMap.get(adjacentVertex.getId())).booleanValue())
                {
                    continue;
                }
                Vertex adjacentVertexCopy = new VertexImpl(adjacentVertex.getId());
                adjacentVertexCopy.getDescriptor().setPosition(adjacentVertex.getDescriptor().getX(), adjacentVertex.
                    getDescriptor().getY());
                adjacentVertexCopy.getDescriptor().setSize(adjacentVertex.getDescriptor().getWidth(), adjacentVertex.getDescriptor
                    ().getHeight());
                adjacentVertexCopy.setData(adjacentVertex.getData());
                treeToAdd.addNode(adjacentVertexCopy, startVertex, (Edge)incidentEdge.getCopy());
                graphElementsMap.put(adjacentVertex.getId(), java.lang.Boolean.TRUE);
                checkAdjacentVertices(graph, adjacentVertex, graphElementsMap, treeToAdd);
            }
        }

        /// <summary>
        /// Returns null when rootId names no vertex. Only vertices reachable from the root are
        /// added; the rest stay FALSE in the local map and are left out of the tree.
        /// </summary>
        public virtual Tree getSpanningTree(Graph graph, GraphElementId rootId)
        {
            Vertex entry = graph.getVertex(rootId);
            if (entry == null)
            {
                return null;
            }
            Tree treeToReturn = new TreeImpl(null, entry);
            HashMap checkedVertices = new HashMap();
            Iterator it = graph.verticesIds();
            while (it.hasNext())
            {
                checkedVertices.put(graph.getVertex((GraphElementId)it.next()).getId(), java.lang.Boolean.FALSE);
            }
            checkedVertices.put(rootId, java.lang.Boolean.TRUE);
            checkAdjacentVertices(graph, entry, checkedVertices, treeToReturn);
            return treeToReturn;
        }

        /// <summary>
        /// Keys are the ids read back from each vertex through graph.getVertex, all set to FALSE.
        /// </summary>
        private HashMap getVerticesCheckMap(Graph graph)
        {
            HashMap checkedVertices = new HashMap();
            Iterator it = graph.verticesIds();
            while (it.hasNext())
            {
                checkedVertices.put(graph.getVertex((GraphElementId)it.next()).getId(), java.lang.Boolean.FALSE);
            }
            return checkedVertices;
        }

        /// <summary>
        /// Works like getSpanningTopologyForest, with two differences in how trees are chosen and
        /// grown. Each tree is seeded at the unvisited vertex with the most non-loop incoming edges
        /// (outgoing when inverseHierarchy is true). The traversal follows edges with boolean
        /// constraint 1 before the rest. The count cache verticesAdjacentsAmount lives for this
        /// call and is shared by every seed selection, so each vertex's count is computed at most
        /// once.
        /// </summary>
        public virtual Forest getSpanningHierarchicalForest(Graph graph, bool inverseHierarchy)
        {
            Forest forestToReturn = new ForestImpl();
            if (graph.isEmpty())
            {
                return forestToReturn;
            }
            HashMap checkedVertices = getVerticesCheckMap(graph);
            HashMap verticesAdjacentsAmount = new HashMap();
            Vertex entry = getNextNotCheckedVertex(graph, checkedVertices, verticesAdjacentsAmount, inverseHierarchy);
            while (entry != null)
            {
                Tree treeToAdd = new TreeImpl(null, entry);
                checkedVertices.put(entry.getId(), java.lang.Boolean.TRUE);
                checkAdjacentVertices(graph, entry, treeToAdd, checkedVertices, inverseHierarchy);
                forestToReturn.addTree(treeToAdd);
                entry = getNextNotCheckedVertex(graph, checkedVertices, verticesAdjacentsAmount, inverseHierarchy);
            }
            return forestToReturn;
        }

        private Vertex getNextNotCheckedVertex(Graph graph, HashMap graphElementsMap, HashMap verticesAdjacentsAmount, 
            bool inverseHierarchy)
        {
            Iterator it = graphElementsMap.keySet().iterator();
            GraphElementId vertexToReturnId = null;
            // Starting below every possible count means the first unvisited vertex is taken even
            // when it has zero edges. The strict greater-than keeps the earliest vertex in
            // iteration order on ties; for example, unvisited counts A=2, B=0, C=2 met in that
            // order select A.
            int maxOutcommings = int.MinValue;
            while (it.hasNext())
            {
                GraphElementId graphElementId = (GraphElementId)it.next();
                if (((java.lang.Boolean)graphElementsMap.get(graphElementId)).booleanValue())
                {
                    continue;
                }
                object vertexOutcommings = verticesAdjacentsAmount.get(graphElementId);
                if (vertexOutcommings == null)
                {
                    int outnum = 0;

                    // Incoming edges are counted when inverseHierarchy is false and outgoing edges
                    // otherwise; loops are never counted.
                    List edgesList = (!inverseHierarchy) ? graph.getIncomingEdges(graphElementId) : graph.getOutgoingEdges(
                        graphElementId);
                    for (int i = 0; i < edgesList.size(); i++)
                    {
                        Edge edge = (Edge)edgesList.get(i);
                        if (!edge.isLoop())
                        {
                            outnum++;
                        }
                    }
                    vertexOutcommings = new java.lang.Integer(outnum);
                    verticesAdjacentsAmount.put(graphElementId, vertexOutcommings);
                }
                int currentOutcommings = ((java.lang.Integer)vertexOutcommings).intValue();
                if (currentOutcommings > maxOutcommings)
                {
                    maxOutcommings = currentOutcommings;
                    vertexToReturnId = graphElementId;
                }
            }
            // Null here means every vertex is visited, which ends the forest loop in the caller.
            if (vertexToReturnId == null)
            {
                return null;
            }
            return graph.getVertex(vertexToReturnId);
        }

        /// <summary>
        /// Distinctive from the method of SpanningTopologyForest in that kind that Edges chosen by this method make
        /// a hierarchy. Roots are Vertices with maximum quantity of outcomings.
        /// </summary>
		private void checkAdjacentVertices(Graph g, Vertex current, Tree tree, HashMap graphElementsMap, bool inverseHierarchy)
		{
			GraphElementId id = current.getId();
			List edges = g.getIncidentEdges(id);
			Edge incidentEdge;
			Vertex adjacentVertex;
			Vertex adjacentVertexCopy;
			
			// Edges whose descriptor has boolean constraint 1 set are followed at once,
			// depth-first, in list order. All other edges are collected and followed only after
			// that pass. A vertex reachable both ways is therefore attached through a constrained
			// edge whenever one reaches it first. The list is created lazily and stays null when
			// no edge is deferred.
			ArrayList normalEdgesList = null;
			for (int i = 0; i < edges.size(); i++)
			{
				incidentEdge = (Edge) edges.get(i);
				if (incidentEdge == null)
					continue;
				
				if (incidentEdge.getDescriptor().getConstraints().getBoolConstraint(1))
				{
					adjacentVertex = (Vertex) incidentEdge.getAnotherEndPoint(current.getId());
					if (((java.lang.Boolean) graphElementsMap.get(adjacentVertex.getId())).booleanValue())
						continue;
					
					adjacentVertexCopy = new VertexImpl(adjacentVertex.getId());
					adjacentVertexCopy.getDescriptor().setPosition(adjacentVertex.getDescriptor().getX(), adjacentVertex.getDescriptor().getY());
					adjacentVertexCopy.getDescriptor().setSize(adjacentVertex.getDescriptor().getWidth(), 
						adjacentVertex.getDescriptor().getHeight());
					adjacentVertexCopy.setData(adjacentVertex.getData());
					tree.addNode(adjacentVertexCopy, current, (Edge) incidentEdge.getCopy());
					graphElementsMap.put(adjacentVertex.getId(), java.lang.Boolean.TRUE);
					checkAdjacentVertices(g, adjacentVertex, tree, graphElementsMap, inverseHierarchy);
				}
				else 
				{
					if (normalEdgesList == null)
						normalEdgesList = new ArrayList();
					normalEdgesList.add(incidentEdge);
				}
			}
			
			// Deferred edges are checked against the visited map again, because the recursion
			// above may already have attached their far ends.
			if (normalEdgesList != null)
			{
				for (int i = 0; i < normalEdgesList.size(); i++)
				{
					incidentEdge = (Edge) normalEdgesList.get(i);
					if (incidentEdge == null)
						continue;
					
					adjacentVertex = (Vertex) incidentEdge.getAnotherEndPoint(current.getId());
					if (((java.lang.Boolean) graphElementsMap.get(adjacentVertex.getId())).booleanValue())
						continue;
					
					adjacentVertexCopy = new VertexImpl(adjacentVertex.getId());
					adjacentVertexCopy.getDescriptor().setPosition(adjacentVertex.getDescriptor().getX(), adjacentVertex.getDescriptor().getY());
					adjacentVertexCopy.getDescriptor().setSize(adjacentVertex.getDescriptor().getWidth(), 
						adjacentVertex.getDescriptor().getHeight());
					adjacentVertexCopy.setData(adjacentVertex.getData());
					tree.addNode(adjacentVertexCopy, current, (Edge) incidentEdge.getCopy());
					graphElementsMap.put(adjacentVertex.getId(), java.lang.Boolean.TRUE);
					checkAdjacentVertices(g, adjacentVertex, tree, graphElementsMap, inverseHierarchy);
				}
			}
		}
		/// <summary>
		/// The value returned by ObjectImpl.clone is discarded; the result is the shallow copy from
		/// base.MemberwiseClone.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual System.Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString()
        {
            // The text comes from ObjectImpl.jloToString, not from the .NET default.
            return ObjectImpl.jloToString(this);
        }
    }
}
