/*
 * Applies a batch of requested vertex and edge changes, held in an InfoStore, to a layout graph
 * and builds a new InfoStore from the elements that changed. doAction runs fixed phases on one
 * shared GraphSubset. First, appedReshapeInfo sorts vertex infos into three groups: plain moves,
 * grouped by translation vector; direct reshapes; and delayed reshapes. Next,
 * strictRishapeVertices applies the reshapes and adds rigidly attached neighbours to translation
 * groups, and correctSAFFirst applies those groups and then clears them. The delayed reshapes and
 * a second translation pass follow, then reshapeEdges handles the edge infos. Scratch lists, maps
 * and points come from a pooled ObjectManager and are handed back in destroy, so init must run
 * again before another doAction.
 */
namespace com.tormera.modules.impl.nlayout
{
	using System;
	using com.tormera.modules.impl.nlayout.graph;
	using com.tormera.modules.impl.nlayout.graph.edge;
	using com.tormera.modules.impl.nlayout.util;
	using com.tormera.modules.nlayout;
	using com.tormera.modules.nlayout.@event;
	using com.tormera.modules.nlayout.geometry;
	using com.tormera.modules.nlayout.graph;
	using com.tormera.modules.nlayout.identification;
	using com.tormera.modules.nlayout.util;
	using com.ms.vjsharp.util;
	
	
	/// <summary>
	/// One reshape action: init supplies the graph, the requested infos and optional per-element
	/// instructions; doAction applies them; getResult hands over the changed elements once.
	/// </summary>
	public class Reshaper : LayoutActionCenter.Action
	{
		private com.tormera.modules.nlayout.graph.Graph graph;
		/// <summary>
		/// Response built at the end of doAction from the changed subset; getResult returns it and
		/// clears it.
		/// </summary>
		private com.tormera.modules.nlayout.graph.InfoStore tabularResponse;
		private com.tormera.modules.nlayout.util.ObjectManager om;
		/// <summary>
		/// List passed with every pooled request; destroy returns its contents and the list itself
		/// to om.
		/// </summary>
		private java.util.List localOMCash;
		/// <summary>
		/// Incoming vertex and edge infos to apply; appedReshapeInfo also removes infos for
		/// vertices that would not move.
		/// </summary>
		private com.tormera.modules.nlayout.graph.InfoStore request;
		/// <summary>
		/// Index-aligned with parallelTranslVectors: set i holds, by id, the elements to shift by
		/// vector i.
		/// </summary>
		private java.util.List parallelTranslSets;
		private java.util.List parallelTranslVectors;
		/// <summary>
		/// Vertex infos whose position is valid but whose size, shape or overlap flag needs a full
		/// reshape, applied before the first translation pass.
		/// </summary>
		private java.util.List strictReshapesBaseBuffer;
		/// <summary>
		/// Vertex infos whose position could not be validated; they are reshaped only after the
		/// first translation pass has moved their parents.
		/// </summary>
		private java.util.List delayedReshapesBuffer;
		private java.util.List edgeReshapeBuffer;
		/// <summary>
		/// Edge ids handed to CascadeUpdater as the list to ignore, so edges moved with a group or
		/// reshaped from their own info are not updated twice.
		/// </summary>
		private java.util.List edgeIds;
		/// <summary>
		/// Vertex id to the loop edges on that vertex that have no info of their own and must be
		/// refitted when the vertex is resized.
		/// </summary>
		private java.util.Map preserveRigidEdgesLoops;
		/// <summary>
		/// Element id to ReshapeInstructions.Vertex or ReshapeInstructions.Edge; may be null, and
		/// every lookup allows for that.
		/// </summary>
		private java.util.Map reshapeInstructions;
		/// <summary>
		/// May be null when logging is off; the costly list printing is guarded by a null check on
		/// it.
		/// </summary>
		private java.lang.StringBuffer logBuffer;
		/// <summary>
		/// Expects initObjects as graph, request InfoStore, instruction map. A null graph returns
		/// before the pool is obtained.
		/// </summary>
		public override void init(object[] initObjects)
		{
			graph = (com.tormera.modules.nlayout.graph.Graph)initObjects[0];
			if (graph == null)
			{
				return ;
			}
			
			request = (com.tormera.modules.nlayout.graph.InfoStore)initObjects[1];
			reshapeInstructions = (java.util.Map)initObjects[2];
			InitManager();
		}
		
		/// <summary>
		/// Classifies each requested vertex, builds the translation groups with everything that
		/// must travel with them, and seeds edgeIds and edgeReshapeBuffer.
		/// </summary>
		private void  appedReshapeInfo(com.tormera.modules.nlayout.graph.InfoStore reshapes, com.tormera.modules.nlayout.graph.GraphSubset changedSubgraph)
		{
			LoggingCenter.appendToBuffer("init", LoggingCenter.getPoints(), logBuffer);
			LoggingCenter.appendToBuffer("<-- reshaped elements = ", reshapes, logBuffer);
			
			GraphUtil gu = LayoutAccess.getUtilManager().getGraphUtil();
			
			java.util.List vertInfos = createList();
			CollectionUtil.appendToList(vertInfos, reshapes.vertexInfos());
			LoggingCenter.appendToBuffer("unsorted vert infos: ", ((logBuffer != null)?CollectionUtil.printList(vertInfos, ObjectPrinter.IdedElementPrinter.getPrinter()):""), logBuffer);
			// Sorting here lets a parent be classified before its side-affixed children; the
			// isForbiddenId check below relies on that order.
			gu.orderVertices(vertInfos, true);
			LoggingCenter.appendToBuffer("->sorted vert infos: ", ((logBuffer != null)?CollectionUtil.printList(vertInfos, ObjectPrinter.IdedElementPrinter.getPrinter()):""), logBuffer);
			// One pooled point reused for every vertex; scanParallelTranslSets copies it when it
			// opens a new group, so overwriting it later is harmless.
			java.awt.Point parallelTranslVector = (java.awt.Point) om.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), localOMCash);
			VertexUtil vu = VertexUtil.getVertexUtil();
			for (int i = 0; i < vertInfos.size(); i++)
			{
				Vertex.Info vertInfo = (Vertex.Info) vertInfos.get(i);
				
				GraphElementId id = vertInfo.getId();
				Vertex vert = graph.getVertex(id);
				
				
				// Infos for ids no longer in the graph are skipped and stay in the request
				// untouched.
				if (vert == null)
				{
					continue;
				}
				
				
				
				vert.getDescriptor().getConstraints().readFrom(vertInfo.getConstraints());
				
				// A side-affixed vertex whose parent is already queued for a reshape is only
				// marked as changed; the parent's reshape will reposition it.
				if (vu.isSideAffixed(vert.getDescriptor()) && isForbiddenId(vert.getParent().getId()))
				{
					changedSubgraph.addTo(vert, 1);
				}
				else
				{
					int currentWidth = vert.getDescriptor().getWidth();
					int currentHeight;
					currentHeight = vert.getDescriptor().getHeight();
					
					bool posIsValid = vertInfo.positionIsValid();
					bool shapeIsCorrect = !changedShape(vert.getDescriptor(), vertInfo);
					bool overlapsOthers = vertInfoOverlapsOthers(id);
					LoggingCenter.appendToBuffer("\tvert id = ", id, logBuffer);
					LoggingCenter.appendToBuffer(("is valid = " + posIsValid.ToString().ToLowerInvariant()), logBuffer);
					LoggingCenter.appendToBuffer(("shape is correct = " + shapeIsCorrect.ToString().ToLowerInvariant()), logBuffer);
					LoggingCenter.appendToBuffer(("avoid overlapping  = " + overlapsOthers.ToString().ToLowerInvariant()), logBuffer);
					
					if (!posIsValid)
					{
						// An invalid position is accepted if the vertex moves by exactly the same
						// vector as a translation group that already holds its parent.
						posIsValid = correctAffixedState(vertInfo, vert);
					}
					
					// Only an unchanged size, unchanged shape, valid position and no overlap flag
					// make this a plain move.
					if (!overlapsOthers && posIsValid && shapeIsCorrect && vertInfo.getWidth() == currentWidth && vertInfo.getHeight() == currentHeight)
					{
						
						int xCDiff = vertInfo.getX() - vert.getDescriptor().getX();
						int yCDiff = vertInfo.getY() - vert.getDescriptor().getY();
						
						
						if (xCDiff != 0 || yCDiff != 0)
						{
							// Point.move sets the coordinates absolutely, so the shared point now
							// holds this vertex's delta, e.g. info (30,40) against current (10,40)
							// gives (20,0).
							parallelTranslVector.move(xCDiff, yCDiff);
							// Vertices with equal deltas end up in the same group map, keyed by
							// vertex id.
							java.util.Map s = scanParallelTranslSets(parallelTranslVector);
							s.put(vert.getId(), vert);
							LoggingCenter.appendToBuffer("--> p t with vector", parallelTranslVector, logBuffer);
						}
						else
						{
							// Zero delta and nothing else changed: the info is dropped so the
							// vertex is not reported as changed.
							reshapes.removeVertexInfo(id);
							LoggingCenter.appendToBuffer("--> removed", logBuffer);
						}
					}
					else
					{
						
						if (posIsValid)
						{
							addAsDirectReshape(vertInfo);
							LoggingCenter.appendToBuffer("--> add to direct reshape ", logBuffer);
						}
						else
						{
							LoggingCenter.appendToBuffer("--> add to delayed reshape ", logBuffer);
							if (delayedReshapesBuffer == null)
							{
								delayedReshapesBuffer = createList();
							}
							
							delayedReshapesBuffer.add(vertInfo);
						}
						
						// Loops on a reshaped vertex that carry no info of their own are recorded
						// so strictRishapeVertices can refit them to the new bounds.
						java.util.List incidentEdges = graph.getIncidentEdges(id);
						for (int j = 0; j < incidentEdges.size(); j++)
						{
							Edge anEdge = (Edge) incidentEdges.get(j);
							if (!anEdge.isLoop())
							{
								continue;
							}
							
							if (reshapes.containsInfoForEdge(anEdge.getId()))
							{
								continue;
							}
							
							if (preserveRigidEdgesLoops == null)
							{
								preserveRigidEdgesLoops = (java.util.Map) om.getObject(java.lang.Class.FromType(typeof(java.util.HashMap)), localOMCash);
							}
							
							java.util.List perserveEdges = (java.util.List) preserveRigidEdgesLoops.get(id);
							if (perserveEdges == null)
							{
								perserveEdges = createList();
								preserveRigidEdgesLoops.put(id, perserveEdges);
							}
							
							perserveEdges.add(anEdge);
						}
					}
				}
			}
			
			// Created here so every later phase can add to it; collectAccodingSARigids also
			// creates it if it is still null.
			edgeIds = createList();
			
			if (parallelTranslSets != null)
			{
				// New members are gathered in this separate map and merged after the walk, since
				// the set's own value iterator is still in use.
				java.util.Map itselements = (java.util.Map) om.getObject(java.lang.Class.FromType(typeof(java.util.HashMap)), localOMCash);
				
				java.util.List preserve = createList();
				for (int i = 0; i < parallelTranslSets.size(); i++)
				{
					
					java.util.Map parelementsset = (java.util.Map) parallelTranslSets.get(i);
					
					java.util.Iterator iter = parelementsset.values().iterator();
					itselements.clear();
					
					while (iter.hasNext())
					{
						
						com.tormera.modules.nlayout.graph.GraphElement elemToParseChildren = (com.tormera.modules.nlayout.graph.GraphElement) iter.next();
						preserve.clear();
						
						// Gathers the subtree content of each group member into preserve, which is
						// cleared for every member.
						gu.pickUpSubtreeContent(graph, elemToParseChildren.getId(), preserve);
						
						// preserve.size() is read on every pass, so subtrees added below for rigid
						// neighbours are walked in the same loop, transitively; the contains check
						// stops repeats.
						for (int j = 0; j < preserve.size(); j++)
						{
							
							Vertex content = (Vertex) preserve.get(j);
							GraphElementId contentId = content.getId();
							
							// Content already in the group, or with its own info, is not added;
							// the info decides its fate instead.
							if (!parelementsset.containsKey(contentId) && !reshapes.containsInfoForVertex(contentId))
							{
								itselements.put(content.getId(), content);
								
							}
							
							java.util.List incidentEdges = graph.getIncidentEdges(contentId);
							for (int ie = 0; ie < incidentEdges.size(); ie++)
							{
								Edge anIEdge = (Edge) incidentEdges.get(ie);
								if (EdgesUtil.edgeIsAccordinglyRigid(anIEdge, anIEdge.startsWith(contentId)))
								{
									Vertex anOtherContent = (Vertex) anIEdge.getAnotherEndPoint(contentId);
									if (!preserve.contains(anOtherContent))
									{
										gu.pickUpSubtreeContent(graph, anOtherContent.getId(), preserve);
									}
								}
							}
						}
					}
					
					parelementsset.putAll(itselements);
				}
				
				// Second pass: edges with both endpoints in a group and no own info move with the
				// group and are put on the ignore list.
				for (int i = 0; i < parallelTranslSets.size(); i++)
				{
					
					java.util.Map parelementsset = (java.util.Map) parallelTranslSets.get(i);
					
					java.util.Iterator edgesToParallelTranslate = graph.edges();
					
					while (edgesToParallelTranslate.hasNext())
					{
						
						Edge anEdge = (Edge) edgesToParallelTranslate.next();
						if (reshapes.containsInfoForEdge(anEdge.getId()))
						{
							continue;
						}
						
						
						if (parelementsset.containsKey(anEdge.getStart().getId()) && parelementsset.containsKey(anEdge.getEnd().getId()))
						{
							parelementsset.put(anEdge.getId(), anEdge);
							edgeIds.add(anEdge.getId());
						}
					}
				}
			}
			
			
			// Every edge info is queued for reshapeEdges and ignored by cascade updates until
			// then.
			java.util.Iterator afeit = reshapes.edgeInfos();
			
			while (afeit.hasNext())
			{
				Edge.Info eInfo = (Edge.Info) afeit.next();
				
				if (edgeReshapeBuffer == null)
				{
					edgeReshapeBuffer = createList();
				}
				
				edgeReshapeBuffer.add(eInfo);
				edgeIds.add(eInfo.getId());
			}
			
			LoggingCenter.appendToBuffer("[init result]: edge ids to ignore ", edgeIds, logBuffer);
		}
		
		/// <summary>
		/// Returns true only when the vertex moves by a non-zero delta and the group for that delta
		/// already contains the vertex's parent; scanParallelTranslSets opens an empty group if
		/// none exists for the delta.
		/// </summary>
		private bool correctAffixedState(Vertex.Info vertInfo, Vertex vert)
		{
			int directX = vertInfo.getX() - vert.getDescriptor().getX();
			int directY = vertInfo.getY() - vert.getDescriptor().getY();
			if (directX == 0 && directY == 0)
			{
				return false;
			}
			
			java.awt.Point currentP = (java.awt.Point) om.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), localOMCash);
			currentP.move(directX, directY);
			java.util.Map correspondingParSet = scanParallelTranslSets(currentP);
			if (!correspondingParSet.containsKey(vert.getParent().getId()))
			{
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Reads boolean constraint 1 of the vertex's ReshapeInstructions entry; false when there
		/// is no map or no entry.
		/// </summary>
		private bool vertInfoOverlapsOthers(GraphElementId id)
		{
			if (reshapeInstructions == null)
			{
				return false;
			}
			object obj = reshapeInstructions.get(id);
			return obj != null?((ReshapeInstructions.Vertex) obj).getBoolConstraint(1):false;
		}
		
		private void  addAsDirectReshape(Vertex.Info vertInfo)
		{
			if (strictReshapesBaseBuffer == null)
			{
				strictReshapesBaseBuffer = createList();
			}
			strictReshapesBaseBuffer.add(vertInfo);
		}
		
		/// <summary>
		/// Returns true when compound state differs, the area's size differs, or the area moved by
		/// a different amount than the vertex, e.g. vertex x 10 vs 20 with area x 15 vs 25 gives
		/// -10 both ways and no change.
		/// </summary>
		private bool changedShape(Vertex.Descriptor reshaped, Vertex.Descriptor source)
		{
			bool reshapedIsCompound = reshaped.isCompound();
			bool sourceIsCompound = source.isCompound();
			// Non-compound vertices are never reported as changed in shape here; size is checked
			// by the caller.
			if (!reshapedIsCompound && !sourceIsCompound)
			{
				return false;
			}
			
			if (reshapedIsCompound != sourceIsCompound)
			{
				return true;
			}
			
			java.awt.Rectangle reshapedArea = reshaped.getArea().getBounds();
			java.awt.Rectangle sourceArea = source.getArea().getBounds();
			if (reshapedArea.width != sourceArea.width || reshapedArea.height != sourceArea.height)
			{
				return true;
			}
			
			int localXDiff = reshapedArea.x - sourceArea.x;
			int localYDiff = reshapedArea.y - sourceArea.y;
			int xGlobalDiff = reshaped.getX() - source.getX();
			int yGlobalDiff = reshaped.getY() - source.getY();
			bool different = localXDiff != xGlobalDiff || localYDiff != yGlobalDiff;
			return different;
		}
		
		/// <summary>
		/// True when the id belongs to a vertex already queued for direct or delayed reshape; a
		/// linear scan of both buffers.
		/// </summary>
		private bool isForbiddenId(GraphElementId id)
		{
			return isIdInList(id, strictReshapesBaseBuffer) || isIdInList(id, delayedReshapesBuffer);
		}
		
		private bool isIdInList(GraphElementId id, java.util.List idsList)
		{
			if (idsList == null)
			{
				return false;
			}
			
			for (int i = 0; i < idsList.size(); i++)
			{
				Vertex.Info info = (Vertex.Info) idsList.get(i);
				if (info.getId().Equals(id))
				{
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// Finds the group for a vector by Point equality, or opens a new one; both lists are
		/// created together, so their indices stay aligned.
		/// </summary>
		private java.util.Map scanParallelTranslSets(java.awt.Point parTVector)
		{
			if (parallelTranslSets == null)
			{
				parallelTranslSets = createList();
				parallelTranslVectors = createList();
			}
			
			int index = parallelTranslVectors.indexOf(parTVector);
			
			java.util.Map set = null;
			
			if (index == -1)
			{
				java.awt.Point p = (java.awt.Point) om.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), localOMCash);
				// Copies the caller's point, since callers reuse and overwrite the one they pass.
				p.setLocation(parTVector);
				set = createMap();
				parallelTranslVectors.add(p);
				parallelTranslSets.add(set);
			}
			else
			{
				set = (java.util.Map) parallelTranslSets.get(index);
			}
			
			return set;
		}
		
		private java.util.HashMap createMap()
		{
			return (java.util.HashMap) om.getObject(java.lang.Class.FromType(typeof(java.util.HashMap)), localOMCash);
		}
		
		private java.util.List createList()
		{
			return (java.util.List) om.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), localOMCash);
		}
		
		/// <summary>
		/// Fixed phase order: the delayed reshapes need the parents moved by the first translation
		/// pass, and edges come last so they see final vertex positions.
		/// </summary>
		public override void doAction()
		{
			logBuffer = LoggingCenter.createBuffer(LoggingCenter.getInteractiveLogger(), 0);
			LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), "multiple reshape", logBuffer);
			LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), logBuffer);
			try
			{
				com.tormera.modules.nlayout.graph.GraphSubset changedSubgraph = (com.tormera.modules.nlayout.graph.GraphSubset) om.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.impl.nlayout.graph.GraphSubsetImpl)), localOMCash);
				// Both reshape buffers and the translation groups are filled only by this call, so
				// it must come first.
				appedReshapeInfo(request, changedSubgraph);
				LoggingCenter.appendToBuffer("strict reshaping", LoggingCenter.getPoints(), logBuffer);
				strictRishapeVertices(strictReshapesBaseBuffer, changedSubgraph);
				LoggingCenter.appendToBuffer("strict p.translation", LoggingCenter.getPoints(), logBuffer);
				// Applies the groups from the first classification and the strict reshapes, then
				// clears them so the second pass applies only new ones.
				correctSAFFirst(changedSubgraph);
				LoggingCenter.appendToBuffer("delayed reshaping", LoggingCenter.getPoints(), logBuffer);
				strictRishapeVertices(delayedReshapesBuffer, changedSubgraph);
				LoggingCenter.appendToBuffer("delayed p.translation", LoggingCenter.getPoints(), logBuffer);
				correctSAFFirst(changedSubgraph);
				LoggingCenter.appendToBuffer("\nedge reshaping", LoggingCenter.getPoints(), logBuffer);
				reshapeEdges(changedSubgraph);
				tabularResponse = new com.tormera.modules.impl.nlayout.graph.InfoStoreImpl();
				// Category 1 of the subset holds the changed vertices and category 2 the changed
				// edges; both are written into the response.
				LMAssistant.scanGraphElementsToInfos(changedSubgraph.get(1), changedSubgraph.get(2), tabularResponse);
			}
			finally
			{
				// Runs even when a phase throws, so the log is flushed and the pooled objects go
				// back; the response is then whatever tabularResponse held.
				LoggingCenter.appendToBuffer("---> Respone = ", tabularResponse, logBuffer);
				LoggingCenter.appendToBuffer(LoggingCenter.getEndSymbol(), logBuffer);
				LoggingCenter.getInteractiveLogger().log(0, LoggingCenter.clearBuffer(logBuffer));
				destroy();
			}
		}
		
		/// <summary>
		/// Applies each edge info in sorted order, then either cascades the change or just marks
		/// the edge as changed.
		/// </summary>
		private void reshapeEdges(com.tormera.modules.nlayout.graph.GraphSubset changedSubgraph)
		{
			if (edgeReshapeBuffer == null)
			{
				return ;
			}
			LoggingCenter.appendToBuffer("unsorted edges : ", ((logBuffer != null)?CollectionUtil.printList(edgeReshapeBuffer, ObjectPrinter.IdedElementPrinter.getPrinter()):""), logBuffer);
			LayoutAccess.getUtilManager().getGraphUtil().orderEdges(edgeReshapeBuffer, true);
			LoggingCenter.appendToBuffer("=>sorted edges : ", ((logBuffer != null)?CollectionUtil.printList(edgeReshapeBuffer, ObjectPrinter.IdedElementPrinter.getPrinter()):""), logBuffer);
			EdgeHelper edgeHelper = HelperService.getEdgeHelper();
			
			// One pooled flag reused for all edges; it is reset to false before each edge is
			// scanned.
			MutableBoolean shouldUpdate = (MutableBoolean)(om.getObject(java.lang.Class.FromType(typeof(MutableBoolean)), localOMCash));
			for (int i = 0; i < edgeReshapeBuffer.size(); i++)
			{
				Edge.Info anEdgeInfo = (Edge.Info) edgeReshapeBuffer.get(i);
				
				Edge correctedEdge = graph.getEdge(anEdgeInfo.getId());
				
				if (correctedEdge == null)
				{
					continue;
				}
				
				// Label count before scanning, compared afterwards to see whether labels were
				// added or removed.
				int delegatedLabels = correctedEdge.getLabels() != null?(correctedEdge.getLabels().size()):0;
				
				LoggingCenter.appendToBuffer("\n cur info = ", anEdgeInfo, logBuffer);
				shouldUpdate.setValue(false);
				
				// The returned edge is used from here on, with the edge's own instructions when
				// the map has an entry.
				correctedEdge = edgeHelper.scanEdgeLocationParametersFromInfo(graph, anEdgeInfo, (reshapeInstructions != null)?((ReshapeInstructions.Edge) reshapeInstructions.get(anEdgeInfo.getId())):null, shouldUpdate);
				
				LoggingCenter.appendToBuffer("edge [scanned]= ", correctedEdge, logBuffer);
				LoggingCenter.appendToBuffer("should cause update : ", shouldUpdate, logBuffer);
				int actLabels = correctedEdge.getLabels() != null?(correctedEdge.getLabels().size()):0;
				
				edgeHelper.validateEdge(correctedEdge, shouldUpdate);
				// Labels are repositioned here only when no full update follows; a full update is
				// left to handle them.
				if (!shouldUpdate.getValue() && actLabels != delegatedLabels)
				{
					correctedEdge.positionLabels();
				}
				LoggingCenter.appendToBuffer("validated edge = ", correctedEdge, logBuffer);
				if (shouldUpdate.getValue())
				{
					
					com.tormera.modules.impl.nlayout.graph.CascadeUpdater.update(correctedEdge, edgeIds, changedSubgraph);
				}
				else
				{
					changedSubgraph.addTo(correctedEdge, 2);
				}
			}
		}
		
		/// <summary>
		/// Shifts every group by its vector, cascades the move, then repositions side-affixed
		/// vertices of the group whose sides moved.
		/// </summary>
		private void  correctSAFFirst(com.tormera.modules.nlayout.graph.GraphSubset changedSubgraph)
		{
			if (parallelTranslSets == null || parallelTranslSets.size() == 0)
			{
				return ;
			}
			GraphUtil gu = LayoutAccess.getUtilManager().getGraphUtil();
			VertexUtil pu = VertexUtil.getVertexUtil();
			
			for (int i = 0; i < parallelTranslSets.size(); i++)
			{
				
				java.util.Map correspondingSet = (java.util.Map) parallelTranslSets.get(i);
				java.awt.Point translationVector = (java.awt.Point) parallelTranslVectors.get(i);
				LoggingCenter.appendToBuffer("movement = ", translationVector, logBuffer);
				LoggingCenter.appendToBuffer("elements to be moved : ", ((logBuffer != null)?CollectionUtil.printIterator(correspondingSet.values().iterator(), null):null), logBuffer);
				// Translation comes first, so side-affixed vertices are repositioned against the
				// already shifted geometry.
				gu.applyParallelTranslation(correspondingSet.values().iterator(), translationVector.x, translationVector.y);
				
				com.tormera.modules.impl.nlayout.graph.CascadeUpdater.update(correspondingSet.values().iterator(), edgeIds, changedSubgraph);
				
				LoggingCenter.appendToBuffer("constrainted's validation ", LoggingCenter.getPoints(), logBuffer);
				java.util.Iterator vals = correspondingSet.values().iterator();
				
				while (vals.hasNext())
				{
					
					com.tormera.modules.nlayout.graph.GraphElement toCorrect = (com.tormera.modules.nlayout.graph.GraphElement) vals.next();
					
					// Groups also hold edges; only ids still present as vertices go on to the cast
					// below.
					if (!graph.containsVertex(toCorrect.getId()))
					{
						continue;
					}
					
					
					Vertex correctedVertex = (Vertex) toCorrect;
					if (!pu.isSideAffixed(correctedVertex.getDescriptor()))
					{
						continue;
					}
					
					
					int oldX = correctedVertex.getDescriptor().getX();
					int oldY = correctedVertex.getDescriptor().getY();
					
					LoggingCenter.appendToBuffer(" vert id = ", correctedVertex.getId(), logBuffer);
					pu.positionSideAffixedVertex(correctedVertex, graph, false, changedSubgraph);
					
					if (correctedVertex.getDescriptor().getX() != oldX || correctedVertex.getDescriptor().getY() != oldY)
					{
						// Only a vertex that actually moved triggers a further cascade, and it
						// uses no ignore list.
						com.tormera.modules.impl.nlayout.graph.CascadeUpdater.update(correctedVertex, null, changedSubgraph);
					}
					
					LoggingCenter.appendToBuffer(("(" + oldX + "," + oldY + ") -> (" + correctedVertex.getDescriptor().getX() + "," + correctedVertex.getDescriptor().getY() + ")"), logBuffer);
				}
			}
			
			//clean first strict correction leftovers
			parallelTranslSets.clear();
			// Cleared, not nulled, so strictRishapeVertices can fill the same lists again for the
			// second pass.
			parallelTranslVectors.clear();
		}
		
		/// <summary>
		/// Reshapes each vertex from its info, keeps attached loops, side-affixed children and
		/// rigid edges consistent, and files follow-up moves into translation groups.
		/// </summary>
		private void  strictRishapeVertices(java.util.List vertexInfos, com.tormera.modules.nlayout.graph.GraphSubset changedSubgraph)
		{
			if (vertexInfos == null)
			{
				return ;
			}
			
			VertexHelper vertHelper = HelperService.getVertexHelper();
			VertexUtil pu = VertexUtil.getVertexUtil();
			
			java.util.List parentSAChildren = createList();
			java.util.List parentSALastMovementVectors = createList();
			
			
			for (int i = 0; i < vertexInfos.size(); i++)
			{
				Vertex.Info vertexInfo = (Vertex.Info) vertexInfos.get(i);
				LoggingCenter.appendToBuffer("vertex id = ", vertexInfo.getId(), logBuffer);
				
				// Only vertices found by appedReshapeInfo reach this list, so the lookup is
				// expected to succeed.
				Vertex toCorrect = graph.getVertex(vertexInfo.getId());
				
				parentSAChildren.clear();
				
				pu.getSideAffixedChildren(toCorrect, graph, parentSAChildren);
				
				
				parentSALastMovementVectors.clear();
				
				for (int fp = 0; fp < parentSAChildren.size(); fp++)
				{
					Vertex saChild = (Vertex) parentSAChildren.get(fp);
					// Records each side-affixed child's position before the reshape; the same
					// point later becomes the child's movement delta.
					parentSALastMovementVectors.add(saChild.getPositionTo((java.awt.Point) om.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), localOMCash)));
				}
				
				LoggingCenter.appendToBuffer("[sa-children]:", ((logBuffer != null)?CollectionUtil.printList(parentSAChildren, ObjectPrinter.IdedElementPrinter.getPrinter()):null), logBuffer);
				
				// Bounds before the reshape, used for loop refitting, child stretching and the
				// rigid edge shifts below.
				java.awt.Rectangle oldBounds = toCorrect.getBoundsTo((java.awt.Rectangle) om.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)), localOMCash));
				
				vertHelper.scanVertexLocationParametersFromInfo(graph, vertexInfo, vertInfoOverlapsOthers(vertexInfo.getId()));
				
				if (preserveRigidEdgesLoops != null)
				{
					java.util.List preserved = (java.util.List) preserveRigidEdgesLoops.get(vertexInfo.getId());
					if (preserved != null)
					{
						java.awt.Rectangle newB = toCorrect.getBoundsTo((java.awt.Rectangle) om.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)), localOMCash));
						for (int j = 0; j < preserved.size(); j++)
						{
							Edge anEdge = (Edge) preserved.get(j);
							LoopBody.validateLoopOnVertexResize(oldBounds, newB, anEdge);
						}
					}
				}
				
				// Refits side-affixed vertices to the new bounds, measured against oldBounds.
				pu.stretchSideAffixedVertices(toCorrect, graph, oldBounds, changedSubgraph);
				
				java.util.Map saRigidGroup = createMap();
				for (int fl = 0; fl < parentSALastMovementVectors.size(); fl++)
				{
					Vertex aSAChild = (Vertex) parentSAChildren.get(fl);
					
					
					// Cascades the child's move while its attached edges are on the ignore list.
					setTranlationForVertexSAFs(aSAChild, changedSubgraph);
					
					saRigidGroup.clear();
					collectAccodingSARigids(aSAChild.getId(), saRigidGroup);
					
					if (saRigidGroup.isEmpty())
					{
						continue;
					}
					
					
					
					
					java.awt.Point moveVect = (java.awt.Point) parentSALastMovementVectors.get(fl);
					// Delta = position after minus position before, e.g. (50,10) to (50,30) gives
					// (0,20), and the child's rigid group gets that vector.
					moveVect.x = aSAChild.getDescriptor().getX() - moveVect.x;
					moveVect.y = aSAChild.getDescriptor().getY() - moveVect.y;
					
					if (moveVect.x == 0 && moveVect.y == 0)
					{
						continue;
					}
					
					LoggingCenter.appendToBuffer("[sa-rigid group]", ((logBuffer != null)?CollectionUtil.printIterator(saRigidGroup.values().iterator(), ObjectPrinter.IdedElementPrinter.getPrinter()):null), logBuffer);
					LoggingCenter.appendToBuffer("[move vertex for sa-rigid group]", moveVect, logBuffer);
					
					java.util.Map parallelSet = scanParallelTranslSets(moveVect);
					parallelSet.putAll(saRigidGroup);
				}
				
				java.awt.Rectangle afterCBound = toCorrect.getBoundsTo((java.awt.Rectangle) om.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)), localOMCash));
				
				java.util.List edgesToCorrect = graph.getIncidentEdges(vertexInfo.getId());
				java.awt.Point newPBounds = (java.awt.Point) om.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), localOMCash);
				// Shift of the top-left corner, e.g. old x 0, new x 10 gives 10.
				newPBounds.move(afterCBound.x - oldBounds.x, afterCBound.y - oldBounds.y);
				java.awt.Point nearestCornerP = (java.awt.Point) om.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), localOMCash);
				// Shift of the bottom-right corner: top-left shift plus size change, e.g. 10 plus
				// width 120 minus 100 gives 30.
				nearestCornerP.move(newPBounds.x + afterCBound.width - oldBounds.width, newPBounds.y + afterCBound.height - oldBounds.height);
				
				LoggingCenter.appendToBuffer("[native rigids]", LoggingCenter.getPoints(), logBuffer);
				
				java.awt.Point retMovVector = (java.awt.Point) om.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), localOMCash);
				
				for (int e = 0; e < edgesToCorrect.size(); e++)
				{
					
					Edge anEdge = (Edge) edgesToCorrect.get(e);
					
					
					bool startVertEdge = anEdge.startsWith(vertexInfo.getId());
					if (!EdgesUtil.edgeIsAccordinglyRigid(anEdge, startVertEdge))
					{
						continue;
					}
					
					LoggingCenter.appendToBuffer("\nedge id = ", anEdge.getId(), logBuffer);
					
					// Uses the edge end that touches this vertex; ends without an attach point are
					// skipped.
					java.awt.Point attachment = !startVertEdge?anEdge.getBody().getEndAttach():anEdge.getBody().getStartAttach();
					
					LoggingCenter.appendToBuffer("attach = ", attachment, logBuffer);
					if (attachment == null)
					{
						continue;
					}
					
					
					
					sbyte nexPointsSide = BoxInfo.getSidePointBelongs(oldBounds, attachment);
					// Side code 77 is treated as 18 for the calculations below.
					if (nexPointsSide == 77)
					{
						nexPointsSide = 18;
					}
					LoggingCenter.appendToBuffer("side = ", BoxInfo.getSideName(nexPointsSide), logBuffer);
					
					bool coordinateIndex = BoxInfo.getSideConstantCoordinate(nexPointsSide);
					retMovVector.move(0, 0);
					// Along the side's fixed coordinate the attachment moves with the near corner
					// or, for a far side, the far corner, e.g. 10 or 30 in the example above.
					int b = BoxInfo.getPointCoordinate((!BoxInfo.sideIsFar(nexPointsSide)?newPBounds:nearestCornerP), coordinateIndex);
					BoxInfo.setPointCoordinate(retMovVector, b, coordinateIndex);
					LineSegment affxLinePart = BoxInfo.getSideLineTo(afterCBound, nexPointsSide, (LineSegment) om.getObject(java.lang.Class.FromType(typeof(LineSegment)), localOMCash));
					int p = BoxInfo.getPointCoordinate(attachment, !coordinateIndex);
					// Along the side the attachment is clamped into the new side's span, e.g. 50
					// on a span 60..140 becomes 60, a shift of 10.
					int betweenInt = Utilities.floatToInt(Math.Max(Math.Min(p, affxLinePart.getMax()), affxLinePart.getMin()));
					BoxInfo.setPointCoordinate(retMovVector, betweenInt - p, !coordinateIndex);
					
					LoggingCenter.appendToBuffer("move vector  = ", retMovVector, logBuffer);
					if (retMovVector.x == 0 && retMovVector.y == 0)
					{
						continue;
					}
					
					// Non-zero shifts send the rigid edge and its side-affixed end vertex, with
					// that vertex's loops, into the group for this vector.
					java.util.Map parallelSet = scanParallelTranslSets(retMovVector);
					collectAccodingSARigids(anEdge, parallelSet);
				}
				
				
				setTranlationForVertexSAFs(toCorrect, changedSubgraph);
			}
		}
		
		/// <summary>
		/// Cascades a vertex's update while the ids of its attached non-loop edges are on the
		/// ignore list, then removes those ids again.
		/// </summary>
		private void  setTranlationForVertexSAFs(Vertex mCenter, com.tormera.modules.nlayout.graph.GraphSubset changedSubgraph)
		{
			
			int acceptedEdges = 0;
			// Incoming edges count when their end segment is attached, outgoing edges when their
			// start segment is attached.
			java.util.List edgesToParallelTranslate = graph.getIncomingEdges(mCenter.getId());
			for (int e = 0; e < edgesToParallelTranslate.size(); e++)
			{
				Edge anEdge = (Edge) edgesToParallelTranslate.get(e);
				if (!anEdge.isLoop() && anEdge.getBody().endSegmentIsAttached(null))
				{
					acceptedEdges++;
					edgeIds.add(anEdge.getId());
				}
			}
			
			java.util.List edgesToParallelDifference = graph.getOutgoingEdges(mCenter.getId());
			for (int i = 0; i < edgesToParallelDifference.size(); i++)
			{
				
				Edge anEdge = (Edge) edgesToParallelDifference.get(i);
				if (!anEdge.isLoop() && anEdge.getBody().startSegmentIsAttached(null))
				{
					acceptedEdges++;
					edgeIds.add(anEdge.getId());
				}
			}
			
			//cascade update
			com.tormera.modules.impl.nlayout.graph.CascadeUpdater.update(mCenter, edgeIds, changedSubgraph);
			
			// The ids were appended at the tail, so removing acceptedEdges entries from the tail
			// takes them off again.
			for (int i = 0; i < acceptedEdges; i++)
			{
				edgeIds.remove(edgeIds.size() - 1);
			}
		}
		
		/// <summary>
		/// Hands over the response once; a second call returns null.
		/// </summary>
		public override Object getResult()
		{
			com.tormera.modules.nlayout.graph.InfoStore result = tabularResponse;
			tabularResponse = null;
			return result;
		}
		
		/// <summary>
		/// Runs the edge version below for every edge incident to the vertex, all into one group.
		/// </summary>
		private void collectAccodingSARigids(GraphElementId vertId, java.util.Map parallelSet)
		{
			java.util.List helist = graph.getIncidentEdges(vertId);
			for (int i = 0; i < helist.size(); i++)
			{
				collectAccodingSARigids((Edge) helist.get(i), parallelSet);
			}
		}
		
		private void collectAccodingSARigids(Edge anEdge, java.util.Map parallelSet)
		{
			Edge.Constraints edgeConstraints = anEdge.getDescriptor().getConstraints();
			// Only edges whose boolean constraint 2 is set are considered.
			if (!edgeConstraints.getBoolConstraint(2))
			{
				return ;
			}
			
			bool adjecentVertexIsSideAffixed = false;
			
			Vertex vertToTake = null;
			// The end vertex is taken when the test succeeds for the start side, otherwise the
			// start vertex when it succeeds for the end side.
			if (EdgesUtil.edgeIsAccordinglyRigid(anEdge, true))
			{
				adjecentVertexIsSideAffixed = true;
				vertToTake = (Vertex) anEdge.getEnd();
			}
			else if (EdgesUtil.edgeIsAccordinglyRigid(anEdge, false))
			{
				adjecentVertexIsSideAffixed = true;
				vertToTake = (Vertex) anEdge.getStart();
			}
			
			if (!adjecentVertexIsSideAffixed)
			{
				return ;
			}
			
			// The set is keyed by id, so repeated calls do not duplicate members, though edgeIds
			// may gain repeated ids.
			parallelSet.put(anEdge.getId(), anEdge);
			if (edgeIds == null)
			{
				edgeIds = createList();
			}
			
			edgeIds.add(anEdge.getId());
			
			parallelSet.put(vertToTake.getId(), vertToTake);
			java.util.List vertIncidentLoops = graph.getIncidentLoopEdges(vertToTake.getId());
			for (int i = 0; i < vertIncidentLoops.size(); i++)
			{
				Edge inLoop = (Edge) vertIncidentLoops.get(i);
				parallelSet.put(inLoop.getId(), inLoop);
				edgeIds.add(inLoop.getId());
			}
		}
		
		/// <summary>
		/// Drops all references and returns pooled objects; called from doAction's finally block,
		/// so each init allows one doAction.
		/// </summary>
		private void  destroy()
		{
			
			graph = null;
			logBuffer = null;
			
			if (om != null)
			{
				// Returns everything handed out with localOMCash, then the list itself, which was
				// obtained in InitManager.
				om.addAllObjects(localOMCash.iterator());
				om.addObject(localOMCash);
				localOMCash = null;
				om = null;
			}
			
			request = null;
			parallelTranslSets = null;
			parallelTranslVectors = null;
			strictReshapesBaseBuffer = null;
			delayedReshapesBuffer = null;
			edgeReshapeBuffer = null;
			edgeIds = null;
			preserveRigidEdgesLoops = null;
			reshapeInstructions = null;
		}
		
		/// <summary>
		/// Fetches the shared pool and a LinkedList from it to track the objects this action takes
		/// from the pool.
		/// </summary>
		private void  InitManager()
		{
			om = LayoutAccess.getUtilManager().getObjectManager();
			localOMCash = (java.util.List) om.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)));
		}
	}
}
