/*
 * Graph utilities for a layout engine. They cover ancestor checks, union bounds, lazy id/element
 * iterators, parent-first ordering of vertices and edges, extraction of vertex sets into new
 * graphs with native↔copy id maps, row packing of boxes with optional print-page alignment, moving
 * subtrees together with their edges, and full graph copies. Most methods borrow temporary lists,
 * maps, sets, rectangles and points with ObjectManager.getObject and hand them back with addObject
 * when done. separateSubgraph and separateGraphAdditive both end in separateDirectSubgraph, which
 * calls orderVertices, elementsIds and getIncidenceNet in that order.
 */
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.graph;
using NEvent = com.tormera.modules.nlayout.@event;
using com.tormera.modules.impl.nlayout.graph.edge;
using com.tormera.modules.impl.nlayout.identification;
using com.tormera.modules.impl.nlayout.util;
using com.tormera.modules.nlayout.geometry;
using com.tormera.modules.nlayout.identification;
namespace com.tormera.modules.impl.nlayout.graph
{
	
	/// <summary>
	/// Holds no fields. Every method works only on its arguments and on pooled temporaries, so one
	/// instance can serve any number of graphs.
	/// </summary>
	public class GraphUtilImpl : com.tormera.modules.nlayout.graph.GraphUtil
	{
		
		/// <summary>
		/// Null-safe id lookup: a null element gives a null id instead of an exception.
		/// </summary>
		public virtual GraphElementId getElementId(com.tormera.modules.nlayout.graph.GraphElement graphElement) {
			return graphElement != null?graphElement.getId():null;
		}
		
		/// <summary>
		/// Walks up the parent chain starting at the element's parent, so the element's own id is
		/// never compared. A null claimant id gives false.
		/// </summary>
		public virtual bool isElementVerticalRelative(GraphElement inspeactedElement, GraphElementId relativeClaimantId) {
			if (relativeClaimantId == null) {
				return false;
			}
			
			{
				// Each step casts the parent back to GraphElement so the loop can keep climbing
				// until getParent returns null.
				for (GraphElement element = inspeactedElement.getParent(); element != null; element = ((GraphElement) element.getParent())) {
					if (relativeClaimantId.Equals(element.getId())) {
						return true;
					}
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// For each ancestor of first, nearest first, this scans every ancestor of second. Because
		/// the outer loop starts nearest to first, the first match found is the closest shared
		/// ancestor on first's side. Example: first has parents A then R, second has parents B, A,
		/// R. A is compared with B (no match) and then with A (match), so A is returned. Neither
		/// argument itself is a candidate. Cost is the product of the two chain lengths.
		/// </summary>
		public virtual Vertex getNearestCommonPredecessor(GraphElement first, GraphElement second) {
			if (first == null || second == null) {
				return null;
			}
			
			{
				for (Vertex currentLeft = first.getParent(); currentLeft != null; currentLeft = ((Vertex) currentLeft.getParent())) {
					com.tormera.modules.nlayout.identification.GraphElementId id = currentLeft.getId();
					// An ancestor of first with a null id ends the whole search with null; the
					// ancestors above it are not checked.
					if (id == null)
						return null;
					
					for (Vertex currentRight = second.getParent(); currentRight != null; currentRight = ((Vertex) currentRight.getParent()))
						if (com.ms.vjsharp.util.Utilities.callCompareTo((java.lang.Comparable) id, currentRight.getId()) == 0)
							return currentLeft;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Edges are updated by which end they touch. If the edge starts at updatedEndId,
		/// updateStart runs; otherwise updateEnd runs. The method returns the result of that call.
		/// </summary>
		public virtual bool callAppropriateUpdate(Edge updatedEdge, GraphElementId updatedEndId, bool forceUpdate) {
			if (updatedEdge == null || updatedEndId == null) {
				return false;
			}
			
			return !updatedEdge.startsWith(updatedEndId) ? updatedEdge.updateEnd() : updatedEdge.updateStart();
		}
		
		/// <summary>
		/// Combines the graph's vertex and edge iterators through elements(graph) and folds them
		/// into one box.
		/// </summary>
		public virtual java.awt.Rectangle calculateGraphBounds(Graph graph, java.awt.Rectangle boundsStorage) {
			if (graph == null) {
				return null;
			}
			
			return calculateCumulativeBounds(elements(graph), boundsStorage);
		}
		
		/// <summary>
		/// boundsStorage serves as the accumulator and as the return value, and a new rectangle is
		/// made when none is passed. Its width is set to a marker value first. The first element
		/// with bounds then overwrites the rectangle, and every later element is joined into it. If
		/// no element reports bounds, the marker survives and the result is null.
		/// </summary>
		public virtual java.awt.Rectangle calculateCumulativeBounds(java.util.Iterator elements, java.awt.Rectangle boundsStorage) {
			if (elements == null || !elements.hasNext()) {
				return null;
			}
			
			if (boundsStorage == null) {
				boundsStorage = new java.awt.Rectangle(0, 0, 0, 0);
			}
			
			const int bogusValue = -149;
			boundsStorage.width = bogusValue;
			
			com.tormera.modules.nlayout.util.ObjectManager manager = LayoutAccess.getUtilManager().getObjectManager();
			// A pooled rectangle is handed to each getBoundsTo call as scratch storage, so no
			// rectangle is allocated per element. It goes back to the pool after the loop.
			java.awt.Rectangle detachedOrnament = (java.awt.Rectangle) manager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)));
			
			while (elements.hasNext()) {
				GraphElement element = ((GraphElement) elements.next());
				java.awt.Rectangle elementBounds = element.getBoundsTo(detachedOrnament);
				// Elements that report no bounds are skipped and do not touch the accumulator.
				if ((elementBounds == null)) {
					continue;
				}
				
				if ((boundsStorage.width == bogusValue)) {
					boundsStorage.setBounds(elementBounds);
				}
				else {
					BoxInfo.joinBoxes(boundsStorage, elementBounds, boundsStorage);
				}
			}
			
			manager.addObject(detachedOrnament);
			
			return boundsStorage.width != bogusValue?boundsStorage:null;
		}
		
		/// <summary>
		/// Works like calculateCumulativeBounds but reads raw vertex infos and edge infos instead
		/// of graph elements, and uses int.MinValue as the "nothing joined yet" marker. Unlike the
		/// element version, it returns the rectangle even when nothing was joined; the caller then
		/// sees width int.MinValue.
		/// </summary>
		public virtual java.awt.Rectangle calculateCumulativeBoundsFromInfos(java.util.Iterator elementInfos, java.awt.Rectangle boundsStorage) {
			if (elementInfos == null) {
				return null;
			}
			
			java.awt.Rectangle result = (boundsStorage != null)?boundsStorage:new java.awt.Rectangle(0, 0, 0, 0);
			const int bogusValue = int.MinValue;
			result.width = bogusValue;
			
			com.tormera.modules.nlayout.util.ObjectManager manager = LayoutAccess.getUtilManager().getObjectManager();
			java.awt.Rectangle tmp = (java.awt.Rectangle) manager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)));
			while (elementInfos.hasNext()) {
				System.Object info = elementInfos.next();
				if (info is Vertex.Info) {
					// Vertex infos are read through a cast to Vertex.Descriptor, so any
					// Vertex.Info passed here must also implement Descriptor.
					Vertex.Descriptor vInfo = (Vertex.Descriptor) info;
					tmp.setBounds(vInfo.getX(), vInfo.getY(), vInfo.getWidth(), vInfo.getHeight());
				}
				else if (info is Edge.Info) {
					Edge.Info eInfo = (Edge.Info) info;
					java.util.List body = eInfo.getBody();
					// Edge infos without a body are skipped before they reach the join.
					if (body == null) continue;
					SimpleEdgeBodyImpl.getBoundsTo(body, tmp);
				}
				if ((result.width == bogusValue)) {
					result.setBounds(tmp);
				}
				else {
					BoxInfo.joinBoxes(result, tmp, result);
				}
			}
			
			manager.addObject(tmp);
			
			return result;
		}
		
		/// <summary>
		/// Joins the vertex iterator and the edge iterator of the graph into one iterator through
		/// Iterators.
		/// </summary>
		public virtual java.util.Iterator elements(Graph graph) {
			return new Iterators(graph.vertices(), graph.edges());
		}
		
		/// <summary>
		/// Returns a lazy iterator: each id is resolved with parentGraph.getElement only when next
		/// is called. Null or exhausted input gives the shared empty iterator.
		/// </summary>
		public virtual java.util.Iterator elements(Graph parentGraph, java.util.Iterator elementIds, sbyte someCase) {
			if (parentGraph == null || elementIds == null || !elementIds.hasNext()) {
				return CollectionUtil.EMPTY_ITERATOR;
			}
			
			return new GraphUtilImpl.ElementByIdIterator(this, elementIds, parentGraph);
		}
		
		/// <summary>
		/// Returns a lazy view that maps each GraphElement from the source iterator to its id. Null
		/// or empty input gives the shared empty iterator.
		/// </summary>
		public virtual java.util.Iterator elementsIds(java.util.Iterator elements) {
			if (elements == null || !elements.hasNext()) {
				return CollectionUtil.EMPTY_ITERATOR;
			}
			
			return new GraphUtilImpl.ElementIdIterator(this, elements);
		}
		
		/// <summary>
		/// Same as elementsIds, but the source must yield GraphElement.Descriptor objects rather
		/// than elements.
		/// </summary>
		public virtual java.util.Iterator descriptorsIds(java.util.Iterator elements) {
			if (elements == null || !elements.hasNext()) {
				return CollectionUtil.EMPTY_ITERATOR;
			}
			
			return new GraphUtilImpl.DescriptorIdIterator(this, elements);
		}
		
		/// <summary>
		/// Keys the edges by id in a TreeMap, so the iterator follows the ids' natural ordering.
		/// Two edges with equal ids collapse into one entry, and the later one in the list wins.
		/// When listIsEmpty reports the list empty, the returned iterator is empty.
		/// </summary>
		public virtual java.util.Iterator sortedIncidentEdges(java.util.List incidentEdges) {
			java.util.TreeMap res = new java.util.TreeMap();
			if (!(CollectionUtil.listIsEmpty(incidentEdges))) {
				for (int i = 0; i < incidentEdges.size(); i++) {
					Edge e = ((Edge) incidentEdges.get(i));
					res.put(e.getId(), e);
				}
			}
			return res.values().iterator();
		}
		
		/// <summary>
		/// Collects the incidence net of every id the iterator yields into one shared list. With a
		/// null graph or a null iterator, netStorage comes back unchanged, and it may be null.
		/// </summary>
		public virtual java.util.List getIncidenceNet(java.util.Iterator generatrixIds, Graph parentGraph, java.util.List netStorage) {
			if (parentGraph == null || generatrixIds == null) {
				return netStorage;
			}
			
			if (netStorage == null) {
				netStorage = new java.util.ArrayList();
			}
			
			while (generatrixIds.hasNext()) {
				getIncidenceNet(((GraphElementId) generatrixIds.next()), parentGraph, netStorage);
			}
			
			return netStorage;
		}
		
		/// <summary>
		/// Adds every edge incident to starCenterId, then recurses on each such edge's id. Edges
		/// attached to edges are therefore gathered transitively. The contains check keeps each
		/// edge in the list once. netStorage is created when null, so the caller gets back the list
		/// that was filled.
		/// </summary>
		public virtual java.util.List getIncidenceNet(GraphElementId starCenterId, Graph parentGraph, java.util.List netStorage) {
			if (parentGraph == null) {
				return netStorage;
			}
			
			if (netStorage == null) {
				netStorage = new java.util.ArrayList();
			}
			
			java.util.List networkNewComers = parentGraph.getIncidentEdges(starCenterId);
			for (int i = 0; i < networkNewComers.size(); i++) {
				Edge edge = ((Edge) networkNewComers.get(i));
				if (!netStorage.contains(edge))
					netStorage.add(edge);
				getIncidenceNet(edge.getId(), parentGraph, netStorage);
			}
			return netStorage;
		}
		
		/// <summary>
		/// Rewrites the list in place so that every element whose parent is also in the list comes
		/// after that parent. Elements are first keyed by id, so duplicate ids collapse to the last
		/// one. The list is then cleared and refilled from the map values. Among unrelated
		/// elements, the output follows HashMap iteration order, not input order. Example: for
		/// [child, parent] both visiting orders yield [parent, child]; main shows this with infos.
		/// containsInfos picks descriptor-based id and parent-id retrievers instead of
		/// element-based ones.
		/// </summary>
		public virtual void orderVertices(java.util.List toBeOrdered, bool containsInfos) {
			if (toBeOrdered == null || toBeOrdered.size() <= 1) {
				return ;
			}
			
			GraphElementProcessor.DataRetriever idRetriever = !containsInfos?GraphElementProcessor.ourElementIdRetriever:GraphElementProcessor.ourDescriptorIdRetriever;
			GraphElementProcessor.DataRetriever parentIdRetriever = !containsInfos?GraphElementProcessor.ourElementParentIdRetriever:GraphElementProcessor.ourDescriptorParentIdRetriever;
			
			com.tormera.modules.nlayout.util.ObjectManager manager = LayoutAccess.getUtilManager().getObjectManager();
			
			java.util.Map elementsToBeOrdered = (java.util.Map) manager.getObject(java.lang.Class.FromType(typeof(java.util.HashMap)));
			
			{
				for (int i = 0; i < toBeOrdered.size(); i++) {
					System.Object current = toBeOrdered.get(i);
					System.Object currentId = idRetriever.retrieveData(current);
					elementsToBeOrdered.put(currentId, current);
				}
			}
			
			// availableElements holds the ids already written back to the list. It lets the loop
			// skip elements that were placed earlier by a recursive call.
			java.util.HashSet availableElements = (java.util.HashSet) manager.getObject(java.lang.Class.FromType(typeof(java.util.HashSet)));
			java.util.Iterator iterator = elementsToBeOrdered.values().iterator();
			toBeOrdered.clear();
			{
				while (iterator.hasNext()) {
					System.Object current = iterator.next();
					if ((availableElements.contains(idRetriever.retrieveData(current)))) {
						continue;
					}
					
					assignOrder(current, toBeOrdered, availableElements, elementsToBeOrdered, idRetriever, parentIdRetriever);
				}
			}
			
			manager.addObject(elementsToBeOrdered);
			manager.addObject(availableElements);
		}
		
		/// <summary>
		/// Places the parent first, but only if the parent is among the elements being ordered and
		/// is not placed yet; then it appends current and marks its id. The recursion depth equals
		/// the length of the ancestor chain inside the list.
		/// </summary>
		private static void  assignOrder(System.Object current, java.util.List outputStorage, java.util.HashSet availableElements, java.util.Map unavailableElements, GraphElementProcessor.DataRetriever idRetriever, GraphElementProcessor.DataRetriever parentIdRetriever) {
			System.Object parentId = parentIdRetriever.retrieveData(current);
			
			System.Object parent = unavailableElements.get(parentId);
			if (parent != null && !availableElements.contains(idRetriever.retrieveData(parent))) {
				assignOrder(parent, outputStorage, availableElements, unavailableElements, idRetriever, parentIdRetriever);
			}
			outputStorage.add(current);
			availableElements.add(idRetriever.retrieveData(current));
		}
		
		/// <summary>
		/// Edge counterpart of the ordering step. An endpoint is looked up by id among the edges
		/// being ordered, so only endpoints that are themselves edges in the list are found. Those
		/// endpoint edges are placed before current, recursively. Vertex endpoints are not in the
		/// map, so the lookup returns null and they are ignored.
		/// </summary>
		private static void  assignOrder(Edge current, java.util.List outputStorage, java.util.HashSet availableElements, java.util.Map unavailableElements) {
			GraphElementId startId = current.getStart().getId();
			System.Object start = unavailableElements.get(startId);
			
			GraphElementId endId = current.getEnd().getId();
			System.Object end = unavailableElements.get(endId);
			
			if (start != null && !availableElements.contains(startId)) {
				assignOrder((Edge) start, outputStorage, availableElements, unavailableElements);
			}
			
			if (end != null && !availableElements.contains(endId)) {
				assignOrder((Edge) end, outputStorage, availableElements, unavailableElements);
			}
			
			outputStorage.add(current);
			availableElements.add(current.getId());
		}
		
		/// <summary>
		/// Same placement rule as the Edge overload, but endpoint ids come from the info's start
		/// and end element ids.
		/// </summary>
		private static void  assignOrder(Edge.Info current, java.util.List outputStorage, java.util.HashSet availableElements, java.util.Map unavailableElements) {
			GraphElementId startId = current.getStartElementId();
			System.Object start = unavailableElements.get(startId);
			
			GraphElementId endId = current.getEndElementId();
			System.Object end = unavailableElements.get(endId);
			
			if (start != null && !availableElements.contains(startId)) {
				assignOrder((Edge.Info) start, outputStorage, availableElements, unavailableElements);
			}
			
			if (end != null && !availableElements.contains(endId)) {
				assignOrder((Edge.Info) end, outputStorage, availableElements, unavailableElements);
			}
			
			outputStorage.add(current);
			availableElements.add(current.getId());
		}
		
		/// <summary>
		/// Reorders the list in place so that an edge attached to another listed edge comes after
		/// that edge. The keying by id, the clearing and the HashMap-order refill are the same as
		/// in orderVertices. containsInfos selects the Edge.Info overload of assignOrder and the
		/// descriptor id retriever.
		/// </summary>
		public virtual void orderEdges(java.util.List toBeOrdered, bool containsInfos) {
			if (toBeOrdered == null || toBeOrdered.size() <= 1) {
				return ;
			}
			
			GraphElementProcessor.DataRetriever idRetriever = !containsInfos?GraphElementProcessor.ourElementIdRetriever:GraphElementProcessor.ourDescriptorIdRetriever;
			
			com.tormera.modules.nlayout.util.ObjectManager manager = LayoutAccess.getUtilManager().getObjectManager();
			java.util.Map elementsToBeOrdered = (java.util.Map) manager.getObject(java.lang.Class.FromType(typeof(java.util.HashMap)));
			
			{
				for (int i = 0; i < toBeOrdered.size(); i++) {
					System.Object current = toBeOrdered.get(i);
					System.Object currentId = idRetriever.retrieveData(current);
					elementsToBeOrdered.put(currentId, current);
				}
			}
			
			java.util.HashSet availableElements = (java.util.HashSet) manager.getObject(java.lang.Class.FromType(typeof(java.util.HashSet)));
			java.util.Iterator iterator = elementsToBeOrdered.values().iterator();
			toBeOrdered.clear();
			while (iterator.hasNext()) {
				System.Object current = iterator.next();
				if ((availableElements.contains(idRetriever.retrieveData(current)))) {
					continue;
				}
				
				{
					if (containsInfos) {
						assignOrder((Edge.Info) current, toBeOrdered, availableElements, elementsToBeOrdered);
					}
					else {
						assignOrder((Edge) current, toBeOrdered, availableElements, elementsToBeOrdered);
					}
				}
			}
			
			manager.addObject(elementsToBeOrdered);
			manager.addObject(availableElements);
		}
		
		/// <summary>
		/// Builds a new graph, with its own id generator, from the listed vertices and the edges
		/// reachable from them through getIncidenceNet. idsMap receives native→copy ids.
		/// backIdsMap, when given, receives copy→native ids. orderVertices reorders the caller's
		/// generatrix list in place. That puts parents first, so each copy's parent is already
		/// mapped when it is created. A parent outside the list has no entry in the map.
		/// </summary>
		public virtual Graph separateDirectSubgraph(Graph graph, java.util.List generatrix, java.util.Map idsMap, java.util.Map backIdsMap) {
			if (graph == null || CollectionUtil.listIsEmpty(generatrix) || idsMap == null) {
				return null;
			}
			
			Graph subgraph = newGraph();
			
			com.tormera.modules.nlayout.identification.IdGenerator childrenIdGenerator = subgraph.getIdGenerator();
			
			com.tormera.modules.nlayout.util.ObjectManager manager = LayoutAccess.getUtilManager().getObjectManager();
			java.util.Map tmpIdsMap = idsMap == null?(java.util.Map) manager.getObject(java.lang.Class.FromType(typeof(java.util.HashMap))):idsMap;
			
			orderVertices(generatrix, false);
			
			for (int i = 0; i < generatrix.size(); i++) {
				Vertex root = (Vertex) generatrix.get(i);
				GraphElementId parentId = root.getParent().getId();
				Vertex child = new VertexImpl(childrenIdGenerator.getWhiteId());
				child.scanCoordinates(root);
				child.setParent(subgraph.getVertex((GraphElementId) tmpIdsMap.get(parentId)));
				child.getDescriptor().getConstraints().readFrom(root.getDescriptor().getConstraints());
				subgraph.addVertex(child);
				if (backIdsMap != null) {
					backIdsMap.put(child.getId(), root.getId());
				}
				tmpIdsMap.put(root.getId(), child.getId());
			}
			
			// Gathers every edge incident to the vertices, and every edge attached to those edges,
			// into a pooled list.
			java.util.List generativeIncidentEdges = getIncidenceNet(elementsIds(generatrix.iterator()), graph, (java.util.List) manager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList))));
			
			{
				// Moves each edge after any edge it starts or ends on, so endpoint edges get
				// copied first. indexOf returns -1 for vertex endpoints, so an edge between two
				// vertices is left in place. Example: for [E0,E1,E2,E3] with E0 starting on E3,
				// max is 3. E0 is inserted at 4, then index 0 is removed, giving [E1,E2,E3,E0]. i
				// drops to -1, so index 0, now E1, is examined next.
				for (int i = 0; i < generativeIncidentEdges.size(); i++) {
					Edge current = (Edge) generativeIncidentEdges.get(i);
					int maxTravestiedIndex = System.Math.Max(generativeIncidentEdges.indexOf(current.getStart()), generativeIncidentEdges.indexOf(current.getEnd()));
					if (maxTravestiedIndex < i) {
						continue;
					}
					
					generativeIncidentEdges.add(maxTravestiedIndex + 1, current);
					generativeIncidentEdges.remove(i--);
				}
			}
			
			{
				for (int i = 0; i < generativeIncidentEdges.size(); i++) {
					Edge root = (Edge) generativeIncidentEdges.get(i);
					
					GraphElementId subgraphRootIdStart = (GraphElementId) tmpIdsMap.get(root.getStart().getId());
					
					// An edge is copied only if both of its endpoints already have copies. That is
					// the case for vertices in the set and for edges copied earlier in this loop;
					// others are skipped.
					if (subgraphRootIdStart == null) {
						continue;
					}
					
					GraphElementId subgraphRootIdEnd = (GraphElementId) tmpIdsMap.get(root.getEnd().getId());
					
					if (subgraphRootIdEnd == null) {
						continue;
					}
					
					GraphElement subgraphStart = subgraph.getElement(subgraphRootIdStart);
					GraphElement subgraphEnd = subgraph.getElement(subgraphRootIdEnd);
					
					Edge child = new EdgeImpl(childrenIdGenerator.getWhiteId(), subgraphStart, subgraphEnd, (Edge.Constraints) root.getDescriptor().getConstraints().getCopy(), (java.util.List) null);
					child.scanCoordinates(root);
					child.getDescriptor().getConstraints().readFrom(root.getDescriptor().getConstraints());
					subgraph.addEdge(child);
					if (backIdsMap != null) {
						backIdsMap.put(child.getId(), root.getId());
					}
					// The edge's own mapping is recorded so that later edges attached to it can
					// find their copied endpoint.
					tmpIdsMap.put(root.getId(), child.getId());
				}
			}
			
			if (idsMap == null)
				manager.addObject(tmpIdsMap);
			
			manager.addObject(generativeIncidentEdges);
			
			return subgraph;
		}
		
		/// <summary>
		/// Grows the caller's id list while iterating over it. The loop bound is re-read each pass,
		/// so children appended to the end are visited in turn, and the list ends up holding the
		/// ids of all descendants in breadth-first order. Each visited id's vertex is added to
		/// generatrices, which is then separated.
		/// </summary>
		public virtual Graph separateGraphAdditive(Graph nativeGraph, java.util.List generativeVertexIds, java.util.Map idsMap, java.util.Map backIdsMap) {
			if (nativeGraph == null || generativeVertexIds == null || idsMap == null) {
				return null;
			}
			
			com.tormera.modules.nlayout.util.ObjectManager manager = LayoutAccess.getUtilManager().getObjectManager();
			java.util.List generatrices = (java.util.List) manager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			java.util.List growingSet = (java.util.List) manager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)));
			
			{
				for (int i = 0; i < generativeVertexIds.size(); i++) {
					GraphElementId currentElementId = (GraphElementId) generativeVertexIds.get(i);
					generatrices.add(nativeGraph.getVertex(currentElementId));
					
					growingSet.clear();
					com.tormera.modules.impl.nlayout.util.CollectionUtil.appendToList(growingSet, elementsIds(nativeGraph.getChildren(currentElementId).iterator()));
					generativeVertexIds.addAll(growingSet);
				}
			}
			
			Graph separationResult = separateDirectSubgraph(nativeGraph, generatrices, idsMap, backIdsMap);
			manager.addObject(generatrices);
			manager.addObject(growingSet);
			
			return separationResult;
		}

		/// <summary>
		/// A null generatrixIds means all vertices; an empty list returns null. Otherwise it
		/// expands the ids to all descendants like separateGraphAdditive, skipping ids with no
		/// vertex, and likewise grows the caller's list. Excluded ids that name vertices drop that
		/// vertex and its descendants before separation. Excluded ids that name edges are deleted
		/// from the result afterwards with deleteStar. When the caller passes no id maps, pooled
		/// ones are used and returned.
		/// </summary>
		public virtual Graph separateSubgraph(Graph nativeGraph, java.util.List generatrixIds, java.util.List excludeRootIds, java.util.Map idsMap, java.util.Map backIdsMap)
		{
			if (nativeGraph == null || (generatrixIds != null && generatrixIds.size() == 0))
			{
				return null;
			}

			com.tormera.modules.nlayout.util.ObjectManager manager = LayoutAccess.getUtilManager().getObjectManager();
			java.util.List genVertices = (java.util.List) manager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)));

			if (generatrixIds == null)
			{
				com.tormera.modules.impl.nlayout.util.CollectionUtil.appendToList(genVertices, nativeGraph.vertices());
			}
			else
			{
				java.util.List growingSet = (java.util.List) manager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)));
				for (int i = 0; i < generatrixIds.size(); i++)
				{
					GraphElementId currentElementId = (GraphElementId) generatrixIds.get(i);
					Vertex currentVertex = nativeGraph.getVertex(currentElementId);
					if (currentVertex == null)
					{
						continue;
					}
					genVertices.add(currentVertex);

					growingSet.clear();
					com.tormera.modules.impl.nlayout.util.CollectionUtil.appendToList(growingSet, elementsIds(nativeGraph.getChildren(currentElementId).iterator()));
					generatrixIds.addAll(growingSet);
				}
				manager.addObject(growingSet);
			}

			java.util.List excludedEdges = null;
			if (excludeRootIds != null)
			{
				for (int i = 0; i < excludeRootIds.size(); i++)
				{
					GraphElementId currentExcludeId = (GraphElementId) excludeRootIds.get(i);
					Vertex excludedVertex = nativeGraph.getVertex(currentExcludeId);
					if (excludedVertex != null)
					{
						// The excluded vertex itself is removed first. The loop below then removes
						// every listed vertex that has it as an ancestor; j-- re-checks the slot
						// that the removal shifted.
						ListUtil.remove(genVertices, excludedVertex);
						for (int j = 0; j < genVertices.size(); j++)
						{
							Vertex currentGeneratrix = (Vertex) genVertices.get(j);
							if (isElementVerticalRelative(currentGeneratrix, currentExcludeId))
							{
								genVertices.remove(j--);
							}
						}
					}
					else
					{
						// Edges cannot be excluded before separation, so their ids are only
						// recorded here.
						Edge excludedEdge = nativeGraph.getEdge(currentExcludeId);
						if (excludedEdge != null)
						{
							if (excludedEdges == null)
							{
								excludedEdges = (java.util.List) manager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)));
							}
							excludedEdges.add(currentExcludeId);
						}
					}
				}
			}

			java.util.Map idsMapToUse = idsMap != null?idsMap:(java.util.Map) manager.getObject(java.lang.Class.FromType(typeof(java.util.HashMap)));
			java.util.Map backIdsMapToUse = backIdsMap != null?backIdsMap:(java.util.Map) manager.getObject(java.lang.Class.FromType(typeof(java.util.HashMap)));

			Graph separationResult = separateDirectSubgraph(nativeGraph, genVertices, idsMapToUse, backIdsMapToUse);
			if (excludedEdges != null)
			{
				java.util.List removedElements = (java.util.List) manager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)));
				for (int i = 0; i < excludedEdges.size(); i++)
				{
					GraphElementId currentExludeId = (GraphElementId) excludedEdges.get(i);
					GraphElementId mappedId = (GraphElementId) idsMapToUse.get(currentExludeId);
					// An excluded edge that was not copied, for example because an endpoint was
					// excluded, has no mapped id and is skipped.
					if (mappedId == null)
					{
						continue;
					}
					removedElements.clear();
					separationResult.deleteStar(mappedId, removedElements);

					// Map entries are cleaned only when the caller supplied at least one map;
					// purely temporary maps go back to the pool as they are. Each element removed
					// by deleteStar has its native id looked up in the back map before both
					// entries are dropped.
					if (idsMap != null || backIdsMap != null)
					{
						for (int j = 0; j < removedElements.size(); j++)
						{
							GraphElementId removedElementMapId = ((GraphElement) removedElements.get(j)).getId();
							GraphElementId removedElementNativeId = (GraphElementId) backIdsMapToUse.get(removedElementMapId);
							this.removeEntriesFromIdMaps(idsMapToUse, backIdsMapToUse, removedElementNativeId, removedElementMapId);
						}
						this.removeEntriesFromIdMaps(idsMapToUse, backIdsMapToUse, currentExludeId, mappedId);
					}
				}
				manager.addObject(removedElements);
			}

			manager.addObject(genVertices);
			manager.addObject(excludedEdges);
			if (idsMap == null)
			{
				manager.addObject(idsMapToUse);
			}
			if (backIdsMap == null)
			{
				manager.addObject(backIdsMapToUse);
			}
			return separationResult;
		}

		/// <summary>
		/// Drops one id pair from both directions of the mapping.
		/// </summary>
		private void removeEntriesFromIdMaps(java.util.Map masterToSlaveIdMap, java.util.Map slaveToMasterIdMap, System.Object masterElementId, System.Object slaveElementId)
		{
			masterToSlaveIdMap.remove(masterElementId);
			slaveToMasterIdMap.remove(slaveElementId);
		}

		/// <summary>
		/// Packing without page alignment; a null sizes array gives null.
		/// </summary>
		public virtual java.awt.Point[] packBoxes(java.awt.Dimension[] sizes, int startOffset, int gap, double areaProportion) {
			if (sizes == null)
				return null;
			else
				return packBoxes(sizes, startOffset, gap, areaProportion, null);
		}
		
		/// <summary>
		/// A zero page height drops page alignment and uses proportion 1.0, so no division by zero
		/// occurs. In that case the boxes start at offset 0 instead of the page margins.
		/// </summary>
		public virtual java.awt.Point[] packBoxesOnPages(java.awt.Dimension[] sizes, int gap, NEvent.PrintOptions printOptions)
		{
			if (sizes == null || printOptions == null) {
				return null;
			}
			
			if (printOptions.getPageHeight() == 0) {
				printOptions = null;
			}
			
			// The target width-to-height proportion is the page's own proportion, pageWidth /
			// pageHeight.
			double areaProportion = printOptions == null?1.0:((double) printOptions.getPageWidth()) / ((double) printOptions.getPageHeight());
			return packBoxes(sizes, 0, gap, areaProportion, printOptions);
		}
		
		/// <summary>
		/// Shelf packing. Boxes are laid left to right in the sorter's height order, and a new row
		/// starts once the summed widths in the current row exceed boundedWidth. Each point is
		/// stored at the box's original index, so the result lines up with sizes. The proportion is
		/// scaled by 0.85, and a non-positive value falls back to 1.0.
		/// </summary>
		private java.awt.Point[] packBoxes(java.awt.Dimension[] sizes, int startOffset, int gap, double areaProportion, NEvent.PrintOptions printOptions) {
			areaProportion *= 0.85;
			if (areaProportion <= 0.0) {
				areaProportion = 1.0;
			}
			java.awt.Point[] result = new java.awt.Point[sizes.Length];
			int[] heights = new int[sizes.Length];
			int totalArea = 0;
			for (int i = 0; i < sizes.Length; i++) {
				heights[i] = sizes[i].height;
				// totalArea is in fact the sum of widths plus one gap per box, a one-dimensional
				// length.
				totalArea += sizes[i].width + gap;
			}
			
			int[] orderByHeight = LayoutAccess.getUtilManager().getSorter().sort(sizes, heights);
			
			// The row height estimate is the mean of the heights at the first, middle and last
			// sorted positions, plus the gap.
			int commonHeight = (sizes[orderByHeight[0]].height + sizes[orderByHeight[orderByHeight.Length - 1]].height + sizes[orderByHeight[orderByHeight.Length / 2]].height) / 3 + gap;
			
			// sqrt(totalArea / (proportion*commonHeight)) estimates the row count that gives the
			// wanted proportion; it is at least 1. Example: four 75×90 boxes, gap 10, proportion 1
			// (0.85 after scaling). totalArea=340, commonHeight=100, 340/85=4, sqrt=2, so
			// boundedWidth=170.
			int boundedWidth = totalArea / System.Math.Max(com.ms.vjsharp.util.Utilities.doubleToInt(System.Math.Sqrt(totalArea / (areaProportion * commonHeight))), 1);
			
			java.awt.Point curLeftBottom = (java.awt.Point) LayoutAccess.getUtilManager().getObjectManager().getObject(java.lang.Class.FromType(typeof(java.awt.Point)));
			if (printOptions != null) {
				curLeftBottom.move(printOptions.getFieldWidth(), printOptions.getFieldHeight());
			}
			else {
				curLeftBottom.move(startOffset, startOffset);
			}
			
			int xonpage = 0;
			int yonpage = 0;
			
			// If the height at the last sorted index exceeds 50 times the height at the first, the
			// boxes are walked in reverse order.
			bool reverse = sizes[orderByHeight[orderByHeight.Length - 1]].height > 50 * sizes[orderByHeight[0]].height;
			for (int i = reverse?orderByHeight.Length - 1:0; reverse?i > -1:i < orderByHeight.Length; i = reverse?i - 1:i + 1) {
				// The row check runs before each placement, and xonpage counts widths without
				// gaps. In the 170 example, the boxes go at x=0, 85 and 170 (xonpage 75, 150,
				// 225). The fourth box sees 225>170 and starts a new row at y=100. A new row
				// always restarts at startOffset.
				if (xonpage > boundedWidth) {
					curLeftBottom.x = startOffset;
					curLeftBottom.y = curLeftBottom.y + (yonpage + gap);
					xonpage = 0;
					yonpage = 0;
				}
				
				int cur = orderByHeight[i];
				java.awt.Dimension bb = sizes[cur];
				
				if (printOptions != null) {
					// With page alignment, a box is pushed past the page margin it would cross.
					// The push is added to the row's running width and height.
					xonpage += this.compensateShift(curLeftBottom, bb, true, printOptions);
					yonpage += this.compensateShift(curLeftBottom, bb, false, printOptions);
				}
				
				result[cur] = new java.awt.Point(curLeftBottom);
				xonpage += bb.width;
				yonpage = System.Math.Max(yonpage, bb.height);
				curLeftBottom.x = curLeftBottom.x + (bb.width + gap);
			}
			
			LayoutAccess.getUtilManager().getObjectManager().addObject(curLeftBottom);
			return result;
		}
		
		/// <summary>
		/// Along one axis, pages are laid out as repeating blocks of leading margin, page body and
		/// trailing margin. If the point falls inside a leading margin, it is moved to the margin's
		/// end and the shift is returned. If the box fits before the page body ends, nothing moves.
		/// Otherwise the walk continues to the next page. Example: margin 20, page 500, x=510,
		/// width 100: 510≥20, 610&gt;520, so it moves to the next page. Then 510&lt;560, so x
		/// becomes 560 and 50 is returned.
		/// </summary>
		private int compensateShift(java.awt.Point lbPoint, java.awt.Dimension bbSize, bool isHorizontal, NEvent.PrintOptions printOptions) {
			int pointCoord = BoxInfo.getPointCoordinate(bbSize.width, bbSize.height, isHorizontal);
			int totalFieldCoord = BoxInfo.getPointCoordinate(printOptions.getPageWidth(), printOptions.getPageHeight(), isHorizontal);
			
			// must be splitted
			if (pointCoord > totalFieldCoord) {
				return 0;
			}
			
			int layoutFieldCoord = BoxInfo.getPointCoordinate(printOptions.getFieldWidth(), printOptions.getFieldHeight(), isHorizontal);
			int negCompensation = 0;
			
			while (true) {
				negCompensation += layoutFieldCoord;
				int pointPageStart = BoxInfo.getPointCoordinate(lbPoint, isHorizontal);
				
				if (pointPageStart < negCompensation) {
					int result = negCompensation - pointPageStart;
					BoxInfo.setPointCoordinate(lbPoint, negCompensation, isHorizontal);
					return result;
				}
				
				negCompensation += totalFieldCoord;
				
				if ((pointPageStart <= negCompensation) && (pointPageStart + pointCoord <= negCompensation)) {
					return 0;
				}
				
				negCompensation += layoutFieldCoord;
			}
		}
		
		/// <summary>
		/// The generator is attached to the graph that took its first id, so later ids for the
		/// graph's elements come from the same sequence.
		/// </summary>
		private Graph newGraph() {
			com.tormera.modules.nlayout.identification.IdGenerator idGenerator = new LongIdGenerator();
			Graph result = new GraphImpl(idGenerator.getWhiteId());
			result.setIdGenerator(idGenerator);
			return result;
		}
		
		/// <summary>
		/// The shift is newPosition minus the vertex's current descriptor position; for example,
		/// (10,20)→(15,20) gives 5,0. A zero shift or an unknown vertex returns null. The vertex
		/// and all its descendants are translated and recorded in update under 1, and their
		/// incident edges under 2. Edges in edgesToIgnore are neither recorded nor adjusted.
		/// </summary>
		public virtual GraphSubset moveWithSuccessors(Graph graph, GraphElementId vertexId, java.awt.Point newPosition, java.util.List edgesToIgnore) {
			if (vertexId == null || newPosition == null) {
				return null;
			}
			
			Vertex currentVertex = graph.getVertex(vertexId);
			if (currentVertex == null) {
				return null;
			}
			
			int moveX = newPosition.x - currentVertex.getDescriptor().getX();
			int moveY = newPosition.y - currentVertex.getDescriptor().getY();

			if ((moveX == 0 && moveY == 0)) {
				return null;
			}
			com.tormera.modules.nlayout.util.ObjectManager manager = LayoutAccess.getUtilManager().getObjectManager();
			java.util.ArrayList successors = (java.util.ArrayList) manager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			pickUpSubtreeContent(graph, vertexId, successors);
			
			java.util.ArrayList edges = (java.util.ArrayList) manager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			
			GraphSubset update = new GraphSubsetImpl();
			
			{
				for (int i = 0; i < successors.size(); i++) {
					Vertex current = (Vertex) successors.get(i);
					current.applyParallelTranslation(moveX, moveY);
					update.addTo(current, 1);
					
					java.util.List incidentEdges = graph.getIncidentEdges(current.getId());
					if (edgesToIgnore != null) {
						incidentEdges.removeAll(edgesToIgnore);
					}
					// Removing and then adding the incident edges keeps each edge in the list once
					// even when several moved vertices share it.
					ListUtil.removeAll(edges, incidentEdges);
					ListUtil.addAll((java.util.List) edges, incidentEdges);
					update.addAllTo(incidentEdges.iterator(), 2);
				}
			}
			
			if (edgesToIgnore != null) {
				ListUtil.removeAll(edges, edgesToIgnore);
			}
			
			{
				for (int i = 0; i < edges.size(); i++) {
					Edge current = (Edge) edges.get(i);
					
					bool startMoved = update.contains(current.getStart().getId(), 1);
					bool endMoved = update.contains(current.getEnd().getId(), 1);
					
					// An edge with only one moved end has just that end updated. An edge with both
					// ends moved is translated as a whole. An edge with neither end moved, such as
					// one attached to another edge, only gets the cascade.
					if (startMoved && !endMoved) {
						current.updateStart();
					}
					else if (!startMoved && endMoved) {
						current.updateEnd();
					}
					else if (startMoved && endMoved) {
						current.applyParallelTranslation(moveX, moveY);
					}
					
					CascadeUpdater.update(current, (java.util.List) null, update);
				}
			}
			
			manager.addObject(edges);
			manager.addObject(successors);
			
			return update;
		}
		
		/// <summary>
		/// Translates the vertex, its descendants and every edge lying wholly inside that set by
		/// the same shift, without re-routing any edge ends. update is optional; vertices go under
		/// 1 and edges under 2.
		/// </summary>
		public virtual void moveWithSuccessors(GraphElementId vertexId, Graph graph, int shiftX, int shiftY, GraphSubset update) {
			if ((shiftX == 0 && shiftY == 0)) {
				return ;
			}
			
			com.tormera.modules.nlayout.util.ObjectManager manager = LayoutAccess.getUtilManager().getObjectManager();
			java.util.ArrayList successors = (java.util.ArrayList) manager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			java.util.ArrayList edges = (java.util.ArrayList) manager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			
			pickUpSubtreeContent(graph, vertexId, successors);
			
			collectRelatedEdges(graph, successors, edges);
			
			{
				for (int i = 0; i < successors.size(); i++) {
					Vertex current = (Vertex) successors.get(i);
					
					current.applyParallelTranslation(shiftX, shiftY);
					
					if (update != null) {
						update.addTo(current, 1);
					}
				}
			}
			
			{
				for (int i = 0; i < edges.size(); i++) {
					Edge current = (Edge) edges.get(i);
					current.applyParallelTranslation(shiftX, shiftY);
					
					if (update != null) {
						update.addTo(current, 2);
					}
				}
			}
			
			manager.addObject(successors);
			manager.addObject(edges);
		}
		
		/// <summary>
		/// Breadth-first expansion inside a list that grows as it is read. The root goes first, and
		/// each vertex's children are appended as it is reached. Existing contents of successors
		/// are not cleared and are expanded too. An unknown root id adds nothing.
		/// </summary>
		public virtual void pickUpSubtreeContent(Graph graph, GraphElementId rootId, java.util.List successors) {
			if (graph == null || rootId == null || successors == null) {
				return ;
			}
			
			Vertex entity = graph.getVertex(rootId);
			
			if (entity == null) {
				return ;
			}
			
			successors.add(entity);
			
			{
				for (int i = 0; i < successors.size(); i++) {
					Vertex current = (Vertex) successors.get(i);
					ListUtil.addAll(successors, graph.getChildren(current.getId()));
				}
			}
		}
		
		/// <summary>
		/// related first holds the elements themselves, so the scan below can walk them, and all
		/// their ids are marked in processedElements. The map is used as a set with null values. An
		/// edge is added only when its other end is already marked, so only edges fully inside the
		/// set, including edges attached to such edges, are taken. The seeded elements are removed
		/// from the front at the end, leaving only edges.
		/// </summary>
		private void  collectRelatedEdges(Graph graph, java.util.List elements, java.util.List related) {
			related.clear();
			
			com.tormera.modules.nlayout.util.ObjectManager manager = LayoutAccess.getUtilManager().getObjectManager();
			
			java.util.HashMap processedElements = (java.util.HashMap) manager.getObject(java.lang.Class.FromType(typeof(java.util.HashMap)));
			
			
			{
				for (int i = 0; i < elements.size(); i++) {
					GraphElement current = (GraphElement) elements.get(i);
					related.add(current);
					processedElements.put(current.getId(), null);
				}
			}
			
			{
				for (int i = 0; i < related.size(); i++) {
					GraphElement current = (GraphElement) related.get(i);
					
					java.util.List conns = graph.getIncomingEdges(current.getId());
					{
						for (int j = 0; j < conns.size(); j++) {
							Edge conn = (Edge) conns.get(j);
							if (!(processedElements.containsKey(conn.getId())) && processedElements.containsKey(conn.getStart().getId())) {
								related.add(conn);
								processedElements.put(conn.getId(), null);
							}
						}
						// conns is swapped to the outgoing edges inside this block, and the loop
						// after the block scans them.
						conns = graph.getOutgoingEdges(current.getId());
					}
					
					for (int j = 0; j < conns.size(); j++) {
						Edge conn = (Edge) conns.get(j);
						if (!(processedElements.containsKey(conn.getId())) && processedElements.containsKey(conn.getEnd().getId())) {
							related.add(conn);
							processedElements.put(conn.getId(), null);
						}
					}
				}
			}
			
			{
				for (int i = 0; i < elements.size(); i++) {
					related.remove(0);
				}
			}
			
			manager.addObject(processedElements);
		}
		
		/// <summary>
		/// Returns the elements whose parent id compares equal to parentId. If none match, the
		/// result is null rather than an empty list.
		/// </summary>
		public virtual java.util.List pickUpSpecifiedChildren(java.util.Iterator searchScope, GraphElementId parentId) {
			if (parentId == null || searchScope == null) {
				return null;
			}
			
			java.util.ArrayList result = null;
			while (searchScope.hasNext()) {
				GraphElement current = (GraphElement) searchScope.next();
				GraphElementId currentParentId = getElementId(current.getParent());
				if ((com.ms.vjsharp.util.Utilities.callCompareTo((java.lang.Comparable) parentId, currentParentId) == 0)) {
					if (result == null) {
						result = new java.util.ArrayList();
					}
					result.add(current);
				}
			}
			
			return result;
		}
		
		public virtual void applyParallelTranslation(java.util.Iterator elementsToMove, int moveX, int moveY) {
			if (elementsToMove == null) {
				return ;
			}
			
			while (elementsToMove.hasNext()) {
				GraphElement current = (GraphElement) elementsToMove.next();
				current.applyParallelTranslation(moveX, moveY);
			}
		}
		
		/// <summary>
		/// Vertex infos are translated through the static VertexImpl helper and edge infos through
		/// their bodies. Infos of any other type are passed over.
		/// </summary>
		public virtual void applyParallelTranslationForInfos(java.util.Iterator elementInfosToMove, int moveX, int moveY) {
			if (elementInfosToMove == null) {
				return ;
			}
			
			while (elementInfosToMove.hasNext()) {
				System.Object current = elementInfosToMove.next();
				if (current is Vertex.Info) {
					VertexImpl.applyParallelTranslation((Vertex.Descriptor) (Vertex.Info) current, moveX, moveY);
				}
				else if (current is Edge.Info) {
					SimpleEdgeBodyImpl.applyParallelTranslation(((Edge.Info) current).getBody(), moveX, moveY);
				}
			}
		}
		
		/// <summary>
		/// Edges in the input are taken as they are, and each vertex brings its whole subtree;
		/// removeAll keeps an element from being taken twice. Then every edge with both ends in the
		/// set is added. The scan repeats until a pass adds nothing, so edges attached to newly
		/// added edges are caught too. Everything is translated and, if updated is given, recorded
		/// under 3. A zero shift returns null.
		/// </summary>
		public virtual GraphSubset applyParallelTranslationRecursively(java.util.Iterator elementsToMove, int moveX, int moveY, Graph parentGraph, GraphSubset updated) {
			if (parentGraph == null || elementsToMove == null || (moveX == 0 && moveY == 0)) {
				return null;
			}
			
			com.tormera.modules.nlayout.util.ObjectManager manager = LayoutAccess.getUtilManager().getObjectManager();
			java.util.List subgraphElements = (java.util.List) manager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)));
			
			while (elementsToMove.hasNext()) {
				GraphElement current = (GraphElement) elementsToMove.next();
				GraphElementId id = current.getId();
				{
					if (parentGraph.containsEdge(id)) {
						subgraphElements.add(current);
					}
					else {
						java.util.List subtree = new java.util.ArrayList();
						pickUpSubtreeContent(parentGraph, id, subtree);
						subtree.removeAll(subgraphElements);
						subgraphElements.addAll(subtree);
					}
				}
			}
			
			bool changed = true;
			while (changed) {
				changed = false;
				java.util.Iterator edges = parentGraph.edges();
				while (edges.hasNext()) {
					Edge edge = (Edge) edges.next();
					if (subgraphElements.contains(edge))
						continue;
					bool startInSet = subgraphElements.contains(edge.getStart());
					bool endInSet = subgraphElements.contains(edge.getEnd());
					if (startInSet && endInSet) {
						changed = true;
						subgraphElements.add(edge);
					}
				}
			}
			
			for (int i = 0; i < subgraphElements.size(); i++) {
				GraphElement current = (GraphElement) subgraphElements.get(i);
				current.applyParallelTranslation(moveX, moveY);
				
				if (updated != null) {
					updated.addTo(current, 3);
				}
			}
			
			manager.addObject(subgraphElements);
			
			return updated;
		}
		
		/// <summary>
		/// Makes an independent copy with ids from a new generator. The graph's own id is mapped as
		/// well, alongside every vertex and edge. nativeToCopyIdsMap is created when null because
		/// the copy needs it internally. copyToNativeIdsMap is filled only when given.
		/// </summary>
		public virtual Graph copyGraph(Graph graphToCopy, java.util.Map nativeToCopyIdsMap, java.util.Map copyToNativeIdsMap, bool copyDataRefs, bool copyCompundShapes) {
			com.tormera.modules.nlayout.identification.IdGenerator idGenerator = LayoutAccess.getLayoutFactoryManager().getIdentificationFactory().createIdGenerator();
			
			GraphImpl result = new GraphImpl(idGenerator.getWhiteId());
			result.setIdGenerator(idGenerator);
			
			if (nativeToCopyIdsMap == null) {
				nativeToCopyIdsMap = new java.util.HashMap();
			}
			
			nativeToCopyIdsMap.put(graphToCopy.getId(), result.getId());
			
			if (copyToNativeIdsMap != null) {
				copyToNativeIdsMap.put(result.getId(), graphToCopy.getId());
			}
			
			java.util.Iterator iterator = graphToCopy.vertices();
			while (iterator.hasNext()) {
				Vertex current = (Vertex) iterator.next();
				com.tormera.modules.nlayout.identification.GraphElementId childId = idGenerator.getWhiteId();
				
				Vertex child = createVertex(current, childId, copyDataRefs, copyCompundShapes);
				
				result.addVertex(child);
				nativeToCopyIdsMap.put(current.getId(), child.getId());
				
				if (copyToNativeIdsMap != null) {
					copyToNativeIdsMap.put(child.getId(), current.getId());
				}
			}
			
			// A second vertex pass sets the parents. A parent may come after its child in
			// iteration, so parents can only be linked once all vertex copies exist. Vertices
			// without a parent are attached to the new graph.
			java.util.Iterator iterator1 = graphToCopy.vertices();
			while (iterator1.hasNext()) {
				Vertex current = (Vertex) iterator1.next();
				Vertex child = result.getVertex((GraphElementId) nativeToCopyIdsMap.get(current.getId()));
				
				Vertex currentParent = current.getParent();
				if ((currentParent == null)) {
					child.setParent(result);
				}
				else {
					Vertex parentCopy = result.getVertex((GraphElementId) nativeToCopyIdsMap.get(currentParent.getId()));
					child.setParent(parentCopy);
				}
				result.addVertex(child);
			}
			
			java.util.List edgesToResolve = (java.util.List) LayoutAccess.getUtilManager().getObjectManager().getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			com.tormera.modules.impl.nlayout.util.CollectionUtil.appendToList(edgesToResolve, graphToCopy.edges());
			// Works as a retry queue. An edge whose start or end copy does not exist yet, because
			// that endpoint is an edge not copied so far, is moved to the back and tried again
			// later. A fresh id is taken on every attempt, including failed ones.
			while (edgesToResolve.size() != 0) {
				Edge current = (Edge) edgesToResolve.get(0);
				ListUtil.remove(edgesToResolve, current);
				GraphElement newStart = result.getElement((GraphElementId) nativeToCopyIdsMap.get(current.getStart().getId()));
				
				GraphElement newEnd = result.getElement((GraphElementId) nativeToCopyIdsMap.get(current.getEnd().getId()));
				
				Vertex newParent = result.getVertex((GraphElementId) nativeToCopyIdsMap.get(current.getParent().getId()));
				com.tormera.modules.nlayout.identification.GraphElementId edgeChildId = idGenerator.getWhiteId();
				
				if (newStart == null || newEnd == null) {
					edgesToResolve.add(current);
					continue;
				}
				
				Edge child = createEdge(current, edgeChildId, copyDataRefs, newStart, newEnd, newParent);
				
				result.addEdge(child);
				nativeToCopyIdsMap.put(current.getId(), child.getId());
				
				if (copyToNativeIdsMap != null) {
					copyToNativeIdsMap.put(child.getId(), current.getId());
				}
			}
			LayoutAccess.getUtilManager().getObjectManager().addObject(edgesToResolve);
			return result;
		}

		/// <summary>
		/// When compound shapes are not to be copied, the source's area is detached before readFrom
		/// and put back afterwards, so the copy never sees it. The restore must stay after
		/// readFrom. With copyDataRefs, the copy shares the source's data object.
		/// </summary>
		private com.tormera.modules.nlayout.graph.Vertex createVertex(com.tormera.modules.nlayout.graph.Vertex source, com.tormera.modules.nlayout.identification.GraphElementId childId, bool copyDataRefs, bool copyCompundShapes)
		{
			Vertex vertex = new VertexImpl(childId);
			com.tormera.modules.nlayout.graph.Shape compound = null;
			if (!copyCompundShapes)
			{
				compound = source.getDescriptor().getArea();
				source.getDescriptor().setArea(null);
			}
			vertex.getDescriptor().readFrom(source.getDescriptor());

			if (copyDataRefs)
			{
				vertex.setData(source.getData());
			}

			if (!copyCompundShapes)
				source.getDescriptor().setArea(compound);
			return vertex;
		}

		/// <summary>
		/// The body structure is copied before the new edge is built. Constraints are copied, then
		/// the rest of the descriptor is read, and finally the body, the labels copy and the new
		/// parent are applied.
		/// </summary>
		private com.tormera.modules.nlayout.graph.Edge createEdge(com.tormera.modules.nlayout.graph.Edge source, com.tormera.modules.nlayout.identification.GraphElementId childId, bool copyDataRefs, com.tormera.modules.nlayout.graph.GraphElement newStart, com.tormera.modules.nlayout.graph.GraphElement newEnd, com.tormera.modules.nlayout.graph.Vertex newParent)
		{
			java.util.List body = source.getBody().getStructureCopy();
			com.tormera.modules.nlayout.graph.Edge result = new EdgeImpl(childId, newStart, newEnd, (Edge.Constraints) source.getDescriptor().getConstraints().getCopy(), (java.util.List) null);
			result.getDescriptor().readFrom(source.getDescriptor());

			result.getBody().reset(body);
			result.setLabels(source.getLabelsCopy());
			result.setParent(newParent);

			if (copyDataRefs)
			{
				result.setData(source.getData());
			}

			return result;
		}
		
		/// <summary>
		/// Small demo: builds a parent and a child vertex info, lists the parent first, runs
		/// orderVertices on infos and prints the list before and after to standard error.
		/// </summary>
		public static void  main(System.String[] s) {
			com.tormera.modules.nlayout.identification.IdGenerator idGenerator = new LongIdGenerator();
			Graph result = new GraphImpl(idGenerator.getWhiteId());
			result.setIdGenerator(idGenerator);
			VertexImpl.InfoImpl child = new VertexImpl.InfoImpl(idGenerator.getWhiteId());
			VertexImpl.InfoImpl parent = new VertexImpl.InfoImpl(idGenerator.getWhiteId());
			
			System.Console.Error.WriteLine("parent.getId() = " + parent.getId());
			System.Console.Error.WriteLine("child.getId() = " + child.getId());
			
			child.setParentId(parent.getId());
			java.util.List list = new java.util.LinkedList();
			list.add(parent);
			list.add(child);
			
			
			System.Console.Error.WriteLine("[in]" + CollectionUtil.printList(list, com.tormera.modules.impl.nlayout.util.ObjectPrinter.IdedElementPrinter.getPrinter()));
			LayoutAccess.getUtilManager().getGraphUtil().orderVertices(list, true);
			
			System.Console.Error.WriteLine("-->" + CollectionUtil.printList(list, com.tormera.modules.impl.nlayout.util.ObjectPrinter.IdedElementPrinter.getPrinter()));
		}
		
	/// <summary>
	/// Lazy id→element view over an id iterator; remove does nothing.
	/// </summary>
	public class ElementByIdIterator : java.util.Iterator
		{
			private GraphUtilImpl owner;
			public readonly java.util.Iterator elementIds;
			public readonly com.tormera.modules.nlayout.graph.Graph parentGraph;
			
			public virtual bool hasNext() {
				return elementIds.hasNext();
			}
			
			public virtual object next() {
				return parentGraph.getElement((com.tormera.modules.nlayout.identification.GraphElementId) elementIds.next());
			}
			
			public virtual void  remove() {
			}
			
			public ElementByIdIterator(GraphUtilImpl owner, java.util.Iterator elementIds, com.tormera.modules.nlayout.graph.Graph parentGraph) {
				this.owner = owner;
				this.elementIds = elementIds;
				this.parentGraph = parentGraph;
			}
		}
		
	/// <summary>
	/// Lazy element→id view; each next casts the item to GraphElement, and remove does nothing.
	/// </summary>
	public class ElementIdIterator : java.util.Iterator
		{
			private GraphUtilImpl owner;
			public readonly java.util.Iterator elements;
			
			public virtual bool hasNext() {
				return elements.hasNext();
			}
			
			public virtual object next() {
				return ((GraphElement) elements.next()).getId();
			}
			
			public virtual void  remove() {
			}
			
			public ElementIdIterator(GraphUtilImpl owner, java.util.Iterator elements) {
				this.owner = owner;
				this.elements = elements;
			}
		}
		
	/// <summary>
	/// Lazy descriptor→id view; each next casts the item to GraphElement.Descriptor, and remove
	/// does nothing.
	/// </summary>
	public class DescriptorIdIterator : java.util.Iterator
		{
			private GraphUtilImpl owner;
			public readonly java.util.Iterator descriptors;
			
			public virtual bool hasNext() {
				return descriptors.hasNext();
			}
			
			public virtual object next() {
				return ((GraphElement.Descriptor) descriptors.next()).getId();
			}
			
			public virtual void  remove() {
			}
			
			public DescriptorIdIterator(GraphUtilImpl owner, java.util.Iterator descriptors) {
				this.owner = owner;
				this.descriptors = descriptors;
			}
		}
	}
}
