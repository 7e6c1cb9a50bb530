/*
 * Keeps an index over graph vertices and edges, wrapping each in a Pithy element that records its
 * incoming and outgoing edges and, for vertices, its neighbours and direct children. Elements are
 * stored in two hash maps keyed by id, created on first insert; the root vertex given to the
 * constructor is held apart and is matched by id before the vertex map is searched. Adding an edge
 * needs both endpoints already present, as vertices or as edges, and binds it into their lists;
 * unbinding and deleting walk those same links back. Deletion spreads from a vertex to its
 * children and incident edges, and from an edge to edges attached to it, appending removed
 * elements to an optional list.
 */
using System;
using com.ms.vjsharp.lang;
using java.util;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.impl.nlayout.graph;
using com.tormera.modules.nlayout.graph.structure;
using com.tormera.modules.nlayout.identification;
using com.tormera.modules.nlayout.util;
using com.tormera.modules.impl.nlayout.util;
using com.tormera.modules.nlayout.geometry;

namespace com.tormera.modules.impl.nlayout.graph.structure.impl.pithy
{
	public class PithyStructure : GraphStructure
	{
        private Map edgesMap; //edge_id -> pithy_edge
        private Map verticesMap; //vertex_id -> pithy_vertex

        /// <summary>
        /// ref to the pithyVertex with vertex, equal to root.
        /// </summary>
        private PithyVertex myRootPithyVertex;

        /// <summary>
        /// Only wraps the root; it is never put in verticesMap, so getVerticesAmount,
        /// containsVertex, isEmpty and the iterators see only vertices added later, while lookups
        /// by the root's id still reach it through getPithyVertex.
        /// </summary>
        public PithyStructure(com.tormera.modules.nlayout.graph.Vertex root)
        {
            myRootPithyVertex = new PithyVertex(root);
        }

        /// <summary>
        /// Anything that is not a Vertex is treated as an Edge and cast to it.
        /// </summary>
        public virtual bool addElement(GraphElement graphElement)
        {
            if (graphElement == null)
            {
                return false;
            }
            if (graphElement is Vertex)
            {
                return addVertex((Vertex)graphElement);
            }
            else
            {
                return addEdge((Edge)graphElement);
            }
        }

        public virtual bool addVertex(Vertex vertex)
        {
            if (vertex == null)
            {
                return false;
            }
            GraphElementId vertexId = vertex.getId();
            if (vertexId == null)
            {
                return false;
            }
            // A vertex whose id matches the root's resolves to the root wrapper here, so it takes
            // the else branch and is not stored in the map.
            PithyVertex pithy = getPithyVertex(vertexId);
            if (pithy == null)
            {
                pithy = new PithyVertex(vertex);
                putPithyVertex(vertexId, pithy);
            } // in case if this vertex was already is in structure, removing old references.
            else
            {
                // The old parent is read from the vertex the wrapper already holds, since the
                // wrapper keeps the vertex object it was created with; the incoming vertex is
                // dropped from that parent's child list so that a re-added vertex is not left
                // listed under its former parent.
                Vertex beforeModification = pithy.getVertex().getParent();
                GraphElementId pithyVertexParentId = beforeModification != null ? beforeModification.getId() : null;
                PithyVertex parentPithy = getPithyVertex(pithyVertexParentId);
                if (parentPithy != null) parentPithy.removeChild(vertex);
            }
            //setting new references
            GraphElementId parentVertexId = vertex.getParent() != null ? vertex.getParent().getId() : null;
            // A child link is made only when the parent is already known, either stored or the
            // root; a vertex added before its parent is not listed among that parent's children
            // later, because nothing scans for it when the parent arrives.
            PithyVertex parent = getPithyVertex(parentVertexId);
            if (parent != null)
            {
                parent.addChild(vertex);
            }
            return true;
        }

        public virtual bool addEdge(Edge edge)
        {
            if (edge == null)
            {
                return false;
            }
            GraphElementId edgeId = edge.getId();
            if (edgeId == null)
            {
                return false;
            }
            // An id already present counts as success and the edge is not bound again, so changed
            // endpoints are not picked up.
            PithyEdge pithyEdge = getPithyEdge(edgeId);
            if (pithyEdge != null)
            {
                return true;
            }
            // Binding comes before storing, so an edge with a missing or unknown endpoint leaves
            // no entry in edgesMap.
            if (!bindEdge(edge))
            {
                return false;
            }
            pithyEdge = new PithyEdge(edge);
            putPithyEdge(edgeId, pithyEdge);
            return true;
        }

        /// <summary>
        /// Returns false before changing anything when an endpoint or its id is null or unknown.
        /// Endpoints resolve through getPithyElement, which checks vertices and then edges, so an
        /// edge may start or end on another edge. The source records the edge as outgoing and the
        /// target as incoming; only when both ends are vertices are they made neighbours both ways,
        /// and addNeighbour skips duplicates, so parallel edges leave one neighbour entry. A
        /// self-loop makes the vertex its own neighbour.
        /// </summary>
        private bool bindEdge(Edge edge)
        {
            //bind edge to appropriate elements
            GraphElement start = edge.getStart();
            GraphElement end = edge.getEnd();
            if (start == null || end == null)
            {
                return false;
            }
            GraphElementId startGraphElementId = start.getId();
            GraphElementId endGraphElementId = end.getId();
            if (startGraphElementId == null || endGraphElementId == null)
            {
                return false;
            }
            PithyElement thisElement = getPithyElement(startGraphElementId);
            PithyElement otherElement = getPithyElement(endGraphElementId);
            if (thisElement == null)
            {
                return false;
            }
            if (otherElement == null)
            {
                return false;
            }
            //1. get source element of the edge
            thisElement.addOutgoingEdge(edge);
            //2. get target element of the edge
            otherElement.addIncomingEdge(edge);
            //3. if edge is formed between two vertices than bind each to other
            if (thisElement.isVertex() && otherElement.isVertex())
            {
                ((PithyVertex)thisElement).addNeighbour((Vertex)otherElement.getElement());
                ((PithyVertex)otherElement).addNeighbour((Vertex)thisElement.getElement());
            }
            return true;
        }

        /// <summary>
        /// Unbinds the old edge from its endpoints, points the wrapper stored under the old edge's
        /// id at the substitute, then binds the substitute's endpoints. The map key stays the old
        /// id, so the entry is still found by edge.getId(), not by the substitute's id.
        /// </summary>
        public virtual bool substituteEdge(Edge edge, Edge substitue)
        {
            if (edge == null || substitue == null)
            {
                return false;
            }
            //clear all old references
            unBindEdge(edge);
            PithyEdge pithyEdge = getPithyEdge(edge.getId());
            pithyEdge.setEdge(substitue);
            //set new bind ...
            return bindEdge(substitue);
        }

        /// <summary>
        /// The root is compared by its vertex's id so it resolves even though it is not in
        /// verticesMap; a null map means no other vertex was added yet.
        /// </summary>
        private PithyVertex getPithyVertex(GraphElementId id)
        {
            if (id == null)
            {
                return null;
            }
            // case: search requires root vertex.
            if (id.Equals(myRootPithyVertex.getElement().getId()))
            {
                return myRootPithyVertex;
            } // anyway search in whole vertixes map.
            if (verticesMap == null)
            {
                return null;
            }
            return(PithyVertex)verticesMap.get(id);
        }

        private void putPithyVertex(GraphElementId id, PithyVertex pithyVertex)
        {
            if (verticesMap == null)
            {
                verticesMap = new java.util.HashMap();
            }
            verticesMap.put(id, pithyVertex);
        }

        private PithyEdge getPithyEdge(GraphElementId id)
        {
            if (id == null || edgesMap == null)
            {
                return null;
            }
            return (PithyEdge)edgesMap.get(id);
        }

        public virtual void putPithyEdge(GraphElementId id, PithyEdge pithyEdge)
        {
            if (edgesMap == null)
            {
                edgesMap = new java.util.HashMap();
            }
            edgesMap.put(id, pithyEdge);
        }

        /// <summary>
        /// Vertices take priority: if an id names both a vertex and an edge, the vertex wrapper is
        /// returned.
        /// </summary>
        public virtual PithyElement getPithyElement(GraphElementId id)
        {
            PithyElement vertex = getPithyVertex(id);
            return vertex != null ? vertex : getPithyEdge(id);
        }

        public virtual Vertex getVertex(GraphElementId id)
        {
            if (id == null)
            {
                return null;
            }
            PithyVertex pithyVertex = getPithyVertex(id);
            return pithyVertex != null ? pithyVertex.getVertex() : null;
        }

        public virtual Vertex getVertex()
        {
            if (isEmpty())
            {
                return null;
            }
            // isEmpty is true when the map is null, so the map exists here. The result is the
            // vertex under the first key in HashMap iteration order, which is not insertion order,
            // and it is never the root because the root is not in the map.
            GraphElementId id = (GraphElementId)verticesMap.keySet().iterator().next();
            return getVertex(id);
        }

        public virtual Edge getEdge(GraphElementId id)
        {
            if (id == null)
            {
                return null;
            }
            PithyEdge pithyEdge = getPithyEdge(id);
            return pithyEdge != null ? pithyEdge.getEdge() : null;
        }

        public virtual java.util.List getIncidentEdges(GraphElementId elementId)
        {
            if (elementId == null)
            {
                return CollectionUtil.EMPTY_LIST;
            }
            PithyElement element = this.getPithyElement(elementId);
            return element != null ? element.getIncidentEdges() : CollectionUtil.EMPTY_LIST;
        }

        public virtual List getIncomingEdges(GraphElementId elemensId)
        {
            if (elemensId == null)
            {
                return CollectionUtil.EMPTY_LIST;
            }
            PithyElement element = this.getPithyElement(elemensId);
            return element != null ? element.getIncomingEdges() : CollectionUtil.EMPTY_LIST;
        }

        public virtual List getOutgoingEdges(GraphElementId elementId)
        {
            if (elementId == null)
            {
                return CollectionUtil.EMPTY_LIST;
            }
            PithyElement element = this.getPithyElement(elementId);
            return element != null ? element.getOutgoingEdges() : CollectionUtil.EMPTY_LIST;
        }

        //Returns direct children of the vertex.
        public virtual List getChildren(GraphElementId vertexId)
        {
            if (vertexId == null)
            {
                return CollectionUtil.EMPTY_LIST;
            }
            PithyVertex pithyVertex = getPithyVertex(vertexId);
            return pithyVertex != null ? pithyVertex.getChildren() : CollectionUtil.EMPTY_LIST;
        }

        //Returns all incident vertices of the vertex.
        public virtual List getIncidentVertices(GraphElementId vertexId)
        {
            if (vertexId == null)
            {
                return CollectionUtil.EMPTY_LIST;
            }
            PithyVertex pithyVertex = getPithyVertex(vertexId);
            return pithyVertex != null ? pithyVertex.getNeighbours() : null;
        }

        /// <summary>
        /// Removes an element and all its incident elements and does not ever affect other part of the graph again.
        /// Removes element from structure according with element type with his all incident structure elements.
        /// Action is recursive for vertices.
        /// </summary>
        /// <param name="elementId"> where interested element has placed.</param>
        /// <returns>true: if remove of the star passed suddenly, false otherwise.</returns>
        public virtual bool deleteStar(GraphElementId elementId, java.util.List removedElementsStorage)
        {
            if (elementId == null)
            {
                return false;
            }
            PithyElement element = getPithyElement(elementId);
            if (element == null)
            {
                return false;
            }
            // Edges go through deleteEdge(PithyEdge) and vertices through deleteVertex; both
            // append removed elements to removedElementsStorage when it is not null, and the
            // result is true only when each map removal reached found its entry.
            return !element.isVertex() ? deleteEdge((PithyEdge)element, removedElementsStorage) : deleteVertex((PithyVertex)element, removedElementsStorage);
        }

        /// <summary>
        /// Takes an element id and deletes the edges incident to that element, vertex or edge, each
        /// through deleteEdge(PithyEdge), which calls back here for edges hanging off that edge.
        /// Example: deleting edge e1 with edge e2 ending on it unbinds e1, deletes e2, then removes
        /// e1, so the storage list gets [e2, e1].
        /// </summary>
        private bool deleteEdge(GraphElementId inEdgeId, java.util.List removedElementsStorage)
        {
            //delete incident edges recursively
            bool allIncidentDeleted = true;
            java.util.List ises = getIncidentEdges(inEdgeId);
            java.util.Iterator itr = ises.iterator();
            while (itr.hasNext())
            {
                GraphElementId incidentEdgeId = ((Edge)itr.next()).getId();
                // An incident edge not found in edgesMap yields null here, which deleteEdge counts
                // as already removed.
                bool deleted = deleteEdge(getPithyEdge(incidentEdgeId), removedElementsStorage);
                allIncidentDeleted = allIncidentDeleted && deleted;
            }
            return allIncidentDeleted;
        }

        /// <summary>
        /// Order: detach from the parent's child list, delete each child subtree, drop this vertex
        /// from its neighbours' lists, delete its incident edges, then remove it from the map and
        /// record it. Children therefore reach the storage list before their parent, and edges
        /// before the vertex they touch.
        /// </summary>
        private bool deleteVertex(PithyVertex pithyVertex, List removedElementsStorage)
        {
            if (pithyVertex == null || verticesMap == null)
            {
                // A null wrapper or absent map counts as nothing left to delete and reports
                // success.
                return true;
            }
            bool suddenly = true;
            //unbind vertex from his parent
            Vertex vertex = pithyVertex.getVertex();
            PithyVertex parent = vertex.getParent() != null ? getPithyVertex(vertex.getParent().getId()) : null;
            if (parent != null)
            {
                parent.removeChild(vertex);
            }
            //unbind all vertex's children
            java.util.List children = pithyVertex.getChildren();
            for (int i = 0; i < children.size(); i++)
            {
                Vertex child = (Vertex)children.get(i);
                bool acc = deleteVertex(getPithyVertex(child.getId()), removedElementsStorage);
                suddenly = suddenly && acc;
            }

            java.util.Iterator anIter = pithyVertex.getNeighbours().iterator();
            while (anIter.hasNext())
            {
                Vertex neighbour = (Vertex)anIter.next();
                // A self-loop puts the vertex in its own neighbour list; that entry is skipped, so
                // only other vertices' lists change while this list is being iterated.
                if (!neighbour.getId().Equals(vertex.getId()))
                {
                    getPithyVertex(neighbour.getId()).removeNeighbour(pithyVertex.getVertex());
                }
            }
            //deleting
            bool acc2 = deleteEdge(vertex.getId(), removedElementsStorage);
            suddenly = suddenly && acc2;
            bool acc3 = verticesMap.remove(vertex.getId()) != null;
            suddenly = suddenly && acc3;
            if (removedElementsStorage != null)
            {
                removedElementsStorage.add(vertex);
            }
            return suddenly;
        }

        /// <summary>
        /// Unbinds the edge from both endpoints first, then deletes the edges that end on this edge
        /// through deleteEdge(GraphElementId), then removes it from edgesMap and records it; true
        /// needs both the attached deletions and the map removal to succeed.
        /// </summary>
        private bool deleteEdge(PithyEdge pithyEdge, java.util.List removedElementsStorage)
        {
            if (pithyEdge == null || edgesMap == null)
            {
                return true;
            }
            Edge edge = pithyEdge.getEdge();
            //unBindEdge all references to the edge
            unBindEdge(edge);
            bool acc = deleteEdge(edge.getId(), removedElementsStorage);
            bool acc2 = edgesMap.remove(edge.getId()) != null;
            if (removedElementsStorage != null)
            {
                removedElementsStorage.add(edge);
            }
            return acc && acc2;
        }

        /// <summary>
        /// Both endpoints must still resolve, since the returned wrappers are used without a null
        /// check.
        /// </summary>
        private void unBindEdge(Edge edge)
        {
            GraphElementId sourceElementId = edge.getStart().getId();
            GraphElementId targetId = edge.getEnd().getId();
            PithyElement sourceElement = getPithyElement(sourceElementId);
            PithyElement targetElement = getPithyElement(targetId);

            sourceElement.removeOutgoingEdge(edge);
            targetElement.removeIncomingEdge(edge);
            if (sourceElement.isVertex() && targetElement.isVertex())
            {
                // After the edge leaves its endpoints' lists, the two vertices stay neighbours
                // only if another edge incident to the source still leads to the target; the flag
                // ends true in that case. Example: with edges a→b and b→a, unbinding a→b finds b→a
                // among a's incident edges with b at the other end, so the links stay; with only
                // a→b they are removed on both sides.
                bool practicallyNotAdjucents = true;
                java.util.List incidentEdges = getIncidentEdges(sourceElementId);
                // No remaining incident edge means the flag stays false and the neighbour links
                // are removed.
                if (incidentEdges.size() == 0)
                {
                    practicallyNotAdjucents = false;
                }
                else
                {
                    practicallyNotAdjucents = false;
                    for (int i = 0; i < incidentEdges.size(); i++)
                    {
                        Edge _edge = (Edge)incidentEdges.get(i);
                        if (_edge.getAnotherEndPoint(sourceElementId).getId().Equals(targetId))
                        {
                            practicallyNotAdjucents = true;
                            break;
                        }
                    }
                }
                if (!practicallyNotAdjucents)
                {
                    ((PithyVertex)sourceElement).removeNeighbour((Vertex)targetElement.getElement());
                    ((PithyVertex)targetElement).removeNeighbour((Vertex)sourceElement.getElement());
                }
            }
        }

        /// <summary>
        /// Counts only verticesMap, so a structure holding only the root reports empty.
        /// </summary>
        public virtual bool isEmpty()
        {
            return getVerticesAmount() == 0;
        }

        public virtual int getVerticesAmount()
        {
            return verticesMap == null ? 0 : verticesMap.size();
        }

        public virtual int getEdgesAmount()
        {
            return edgesMap == null ? 0 : edgesMap.size();
        }

        public virtual java.util.Iterator verticesIds()
        {
            return verticesMap == null ? CollectionUtil.EMPTY_ITERATOR : verticesMap.keySet().iterator();
        }

        /// <summary>
        /// vertices() and edges() unwrap each map value to its graph element through PithyIterator;
        /// the id iterators come straight from the key sets.
        /// </summary>
        public virtual java.util.Iterator vertices()
        {
            return verticesMap == null ? CollectionUtil.EMPTY_ITERATOR : new PithyIterator(verticesMap.values().iterator());
        }

        public virtual java.util.Iterator edgesIds()
        {
            return edgesMap == null ? CollectionUtil.EMPTY_ITERATOR : edgesMap.keySet().iterator();
        }

        public virtual java.util.Iterator edges()
        {
            return edgesMap == null ? CollectionUtil.EMPTY_ITERATOR : new PithyIterator(edgesMap.values().iterator());
        }

        public virtual bool containsVertex(GraphElementId vertexId)
        {
            if (vertexId == null || verticesMap == null)
            {
                return false;
            }
            return verticesMap.keySet().contains(vertexId);
        }

        public virtual bool containsEdge(GraphElementId edgeId)
        {
            if (edgeId == null || edgesMap == null)
            {
                return false;
            }
            return edgesMap.keySet().contains(edgeId);
        }

        [com.ms.vjsharp.cor.JavaFlags(42)]
        private class PithyIterator : java.util.Iterator
        {
            private java.util.Iterator iterator;

            public PithyIterator(java.util.Iterator listToIterate)
            {
                iterator = listToIterate;
            }

            public virtual bool hasNext()
            {
                return iterator != null && iterator.hasNext();
            }

            public virtual object next()
            {
                return((PithyElement)iterator.next()).getElement();
            }

            public virtual void remove()
            {
                throw new java.lang.RuntimeException("to removeAll graph element from graphStructure use appropriate methods.");
            }
		}
		
		/// <summary>
		/// The StringBuffer is taken from the shared object manager rather than constructed here.
		/// The root wrapper is in neither map, so it is not printed.
		/// </summary>
		public override String ToString()
		{
			ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			
			java.lang.StringBuffer str = (java.lang.StringBuffer) objectManager.getObject(
				java.lang.Class.FromType(typeof(java.lang.StringBuffer)));
			
			str.append("\nvertices:{");
			
			ObjectPrinter printer_id = ObjectPrinter.IdedElementPrinter.getPrinter();
			ObjectPrinter printer_obj = ObjectPrinter.DefaultPrinter.getPrinter();
			
			CollectionUtil.setMapEntryPrintingAttributes("\n\t", " : ", " ");
			
			str.append(CollectionUtil.printMap(verticesMap, printer_id, printer_obj));
			str.append("}\nedges:{");
			str.append(CollectionUtil.printMap(edgesMap, printer_id, printer_obj));
			str.append("}");
			return str.ToString();
		}
	}
}
