/*
 * Routes the edges of a level-based layout one horizontal gap at a time, from the gap above the
 * first level down to the gap below the last. For each gap it gathers three queues: edges running
 * along the upper level, edges running along the lower level, and edges or groups crossing between
 * the two. It adds precedence orders between crossing or nearby items, pushes the lower level down
 * to make room and, in orthogonal mode, gives every line a Y. The merged queue then goes to
 * vertical, horizontal and self-connect routers. Conflicts they report reorder the queue or get
 * ignored, and pipe expansions restart the gap.
 */
using System;
using com.tormera.modules.impl.nlayout.alg.legacy.geometry;

namespace com.tormera.modules.impl.nlayout.alg.legacy.auto
{
	/// <summary>
	/// An instance keeps its per-gap state in fields, so calls to routeLinks on one instance must
	/// not overlap. The three routers built in the constructor are reused for every gap.
	/// </summary>
	public class LinksRouter
	{
		private Optioner options;
		private LinesManager linesManager;
		/// <summary>
		/// These are the level indices bounding the gap being routed. upperLevel runs from -1, the
		/// virtual level above level 0, to levels.Length-1, and lowerLevel is always upperLevel+1.
		/// </summary>
		private int upperLevel;
		private int lowerLevel;
		/// <summary>
		/// Holds the merged queue of the current gap, as built by mergeQueues. It stays null until
		/// the first gap has been prepared.
		/// </summary>
		private LayoutingQueue queue;
		/// <summary>
		/// The partial queues exist only between buildQueues and mergeQueues, which sets them back
		/// to null.
		/// </summary>
		private LayoutingQueue upperQueue;
		private LayoutingQueue lowerQueue;
		private LayoutingQueue betweenQueue;
		/// <summary>
		/// This ignorer is handed to linesManager as the after-conflict ignorer. Conflicts added to
		/// it while routing a gap are skipped on later attempts, and it is cleared before each gap
		/// is routed.
		/// </summary>
		private HashSetIgnorer conflictIgnorer;
		private LinkRouter verticalRouter;
		private LinkRouter horizontalRouter;
		private LinkRouter selfConnectRouter;
		private YCoordsAssigner yAssigner;
		private Edge[] allEdges;
		private Vertex[][] levels;
		/// <summary>
		/// These hold the vertical extent of each level, including the vertices' top and bottom
		/// extensions. The same array objects go to all three routers, so updates made by
		/// updateLevelBounds are visible to them.
		/// </summary>
		private int[] levelsTop;
		private int[] levelsBottom;
		/// <summary>
		/// Wires the shared lines manager and picks the router set. In orthogonal mode the vertical
		/// and horizontal routers are built without the lines manager, while straight mode passes
		/// it to them. The self-connect router receives it in both modes.
		/// </summary>
		public LinksRouter(Optioner optioner, YCoordsAssigner yCoordsAssigner)
		{
			queue = null;
			upperQueue = null;
			lowerQueue = null;
			betweenQueue = null;
			conflictIgnorer = new HashSetIgnorer();
			allEdges = null;
			levels = null;
			levelsTop = null;
			levelsBottom = null;
			options = optioner;
			yAssigner = yCoordsAssigner;
			linesManager = new LinesManager(options);
			linesManager.setCrossPermitter(new EdgesCrossPermitter());
			// Conflicts are checked by the standard ignorer first and then by conflictIgnorer,
			// whose contents routeLevelGap collects from relayout conflicts.
			linesManager.setConflictIgnorerBefore(new StandardIgnorer());
			linesManager.setConflictIgnorerAfter(conflictIgnorer);
			linesManager.setFlags(options.routingFlags);
			if (options.bOrthogonalMode)
			{
				verticalRouter = new OrthogonalVerticalLinkRouter(options);
				horizontalRouter = new OrthogonalHorizontalLinkRouter(options);
				selfConnectRouter = new SelfConnectLinkRouter(options, linesManager);
			}
			else
			{
				verticalRouter = new StraightVerticalLinkRouter(options, linesManager);
				horizontalRouter = new StraightHorizontalLinkRouter(options, linesManager);
				selfConnectRouter = new SelfConnectLinkRouter(options, linesManager);
			}
		}


		/// <summary>
		/// Installs the levels and fresh bound arrays in every router, then routes the
		/// levels.Length+1 gaps in order from top to bottom. The order matters because each gap
		/// places the lower level relative to the final bottom of the level above.
		/// </summary>
		public void routeLinks(Vertex[] vertices, Edge[] edges, Vertex[][] levels, int startY)
		{
			allEdges = edges;
			this.levels = levels;
			verticalRouter.setLevels(this.levels);
			horizontalRouter.setLevels(this.levels);
			selfConnectRouter.setLevels(this.levels);
			levelsTop = new int[this.levels.Length];
			levelsBottom = new int[this.levels.Length];
			for (int level = 0; level < this.levels.Length; level++)
			{
				// These starting values are overwritten by updateLevelBounds when the gap above
				// each level is processed, before the gap below that level reads them.
				levelsTop[level] = 1000;
				levelsBottom[level] = -1000;
			}
			verticalRouter.setLevelsTop(levelsTop);
			horizontalRouter.setLevelsTop(levelsTop);
			selfConnectRouter.setLevelsTop(levelsTop);
			verticalRouter.setLevelsBottom(levelsBottom);
			horizontalRouter.setLevelsBottom(levelsBottom);
			selfConnectRouter.setLevelsBottom(levelsBottom);
			// Starting at -1 makes the first pass handle the edges above level 0, and the last
			// pass handles the edges below the bottom level. For example, 3 levels give passes -1,
			// 0, 1 and 2.
			for (int level = -1; level < this.levels.Length; level++)
			{
				routeLevelGap(level);
			}
		}


		/// <summary>
		/// Prepares and routes one gap, and the preparation order matters. The lower level is
		/// placed and its bounds refreshed, then the queues are built with their orders and icon
		/// spaces are measured. Room is reserved by shifting the lower level and, in orthogonal
		/// mode, line Ys are assigned; all of this happens before mergeQueues clears the partial
		/// queues. Routing then drains the merged queue.
		/// </summary>
		private void routeLevelGap(int level)
		{
			upperLevel = level;
			lowerLevel = upperLevel + 1;
			// Level 0 is not re-placed in the top gap. Every other level is put nSpaceV below the
			// bottom of the level above, which is why shiftLevel only needs to move a single
			// level.
			if (upperLevel != -1 && lowerLevel != levels.Length)
			{
				yAssigner.assignYCoords(lowerLevel, levelsBottom[upperLevel] + options.nSpaceV);
			}
			if (lowerLevel != levels.Length)
			{
				updateLevelBounds(lowerLevel);
			}
			buildQueues();
			calculateIconSpaces();
			reserveSpace();
			if (options.bOrthogonalMode)
			{
				assignLinesY();
			}
			mergeQueues();
			if (queue.size() == 0)
			{
				return;
			}
			verticalRouter.setLayoutingQueue(queue);
			horizontalRouter.setLayoutingQueue(queue);
			selfConnectRouter.setLayoutingQueue(queue);
			conflictIgnorer.clear();
			if (!options.bOrthogonalMode)
			{
				prepareStraightRouting();
			}
			// Only a pipe expansion sets restart. All items are then unprocessed and the whole
			// routing pass runs again on the new geometry.
			bool restart;
			do
			{
				restart = false;
				if (!options.bOrthogonalMode)
				{
					// In straight mode each pass first drops the phantom endpoints left on queued
					// edges. It then rebuilds the lines manager from both levels' vertices: real
					// vertices go in as rectangles and dummy vertices as a point at their top
					// centre.
					java.util.Iterator iterator = queue.begin();
					while (iterator.hasNext())
					{
						object item = iterator.next();
						if (item is Edge)
						{
							Edge edge = (Edge)item;
							edge.srcFantom = null;
							edge.dstFantom = null;
						}
					}
					linesManager.clear();
					// Indices -1 and levels.Length are the virtual levels outside the drawing and
					// have no vertices.
					for (int index = upperLevel; index <= lowerLevel; index++)
					{
						if (index == -1 || index == levels.Length)
						{
							continue;
						}
						foreach (Vertex vertex in levels[index])
						{
							if (!vertex.isDummy)
							{
								linesManager.add((Rectangle)vertex);
							}
							else
							{
								Point point = new Point(((Rectangle)vertex).getLeft() + vertex.getWidth() / 2, ((Rectangle)vertex).getTop(), (object)vertex);
								linesManager.add(point);
							}
						}
					}
				}
				Processible current;
				// Only a successful route reaches queue.process(). After a caught conflict, the
				// loop asks the queue again for its current item.
				while ((current = queue.current()) != null)
				{
					try
					{
						if (current is Edge)
						{
							Edge edge = (Edge)current;
							Vertex vertex1 = edge.vertex1;
							Vertex vertex2 = edge.vertex2;
							// Edges between levels go to the vertical router, edges within one
							// level to the horizontal router, and edges from a vertex to itself to
							// the self-connect router. The same three-way choice is repeated when
							// a route is removed.
							if (vertex1.level != vertex2.level)
							{
								verticalRouter.route(edge);
							}
							else if (vertex1 != vertex2)
							{
								horizontalRouter.route(edge);
							}
							else
							{
								selfConnectRouter.route(edge);
							}
						}
						else if (current is EdgesGroup)
						{
							EdgesGroup group = (EdgesGroup)current;
							foreach (Edge groupEdge in group.myEdges)
							{
								// A group is routed member by member at the group's shared y, and
								// each member is marked processed separately.
								groupEdge.y = group.y;
								verticalRouter.route(groupEdge);
								groupEdge.process();
							}
						}
						else
						{
							throw new java.lang.RuntimeException();
						}
					}
					catch (RelayoutException relayout)
					{
						// If the conflicting edge is still unrouted, or
						// queue.getOrder(conflicting, current) is positive, the conflict is added
						// to conflictIgnorer and current is tried again. Otherwise the order
						// between the two is recorded, the conflicting route is removed, and that
						// edge goes back to the queue.
						Edge conflicting = (Edge)relayout.obj;
						if (!conflicting.isProcessed() || queue.getOrder(conflicting, current) > 0)
						{
							conflictIgnorer.addConflict(relayout.myConflict);
							continue;
						}
						queue.setOrder(current, conflicting);
						queue.unprocess(conflicting);
						Vertex source = conflicting.vertex1;
						Vertex target = conflicting.vertex2;
						if (source.level != target.level)
						{
							verticalRouter.remove(conflicting);
						}
						else if (source != target)
						{
							horizontalRouter.remove(conflicting);
						}
						else
						{
							selfConnectRouter.remove(conflicting);
						}
						continue;
					}
					catch (ExpandHorizontalPipeException expand)
					{
						// The lower level is pushed down by at least minExpandPipe; for example,
						// howMuch 3 with minExpandPipe 8 shifts it by 8. shiftLevel throws when
						// there is no level below upperLevel.
						int amount = Math.Max(expand.howMuch, options.minExpandPipe);
						shiftLevel(upperLevel, amount);
						queue.unprocessAll();
						restart = true;
						break;
					}
					queue.process();
				}
			}
			while (restart);
		}


		/// <summary>
		/// Fills the three partial queues for the current gap, computes the horizontal span of
		/// every group crossing the gap, then adds orders inside each queue. Upper-level edges are
		/// collected by way 5, 6, then 2, and lower-level edges by way 3, 4, then 1, which fixes
		/// their insertion order.
		/// </summary>
		private void buildQueues()
		{
			// tempFlag marks a group already put into a queue, so its several member edges add it
			// only once. It is reset here only in orthogonal mode.
			if (options.bOrthogonalMode)
			{
				for (int index = 0; index < allEdges.Length; index++)
				{
					Edge edge = allEdges[index];
					if (edge.myGroup != null)
					{
						edge.myGroup.tempFlag = false;
					}
				}
			}
			upperQueue = new LayoutingQueue();
			if (upperLevel != -1)
			{
				collectEdges(upperQueue, upperLevel, upperLevel, 5);
				collectEdges(upperQueue, upperLevel, upperLevel, 6);
				collectEdges(upperQueue, upperLevel, upperLevel, 2);
			}
			lowerQueue = new LayoutingQueue();
			if (upperLevel != levels.Length - 1)
			{
				collectEdges(lowerQueue, upperLevel + 1, upperLevel + 1, 3);
				collectEdges(lowerQueue, upperLevel + 1, upperLevel + 1, 4);
				collectEdges(lowerQueue, upperLevel + 1, upperLevel + 1, 1);
			}
			betweenQueue = new LayoutingQueue();
			// Between-level edges exist only when both levels are real. The way argument has no
			// effect here because fromLevel differs from toLevel.
			if (upperLevel != -1 && upperLevel != levels.Length - 1)
			{
				collectEdges(betweenQueue, upperLevel, upperLevel + 1, -1);
			}
			java.util.Iterator iterator = betweenQueue.begin();
			while (iterator.hasNext())
			{
				object item = iterator.next();
				if (item is EdgesGroup)
				{
					EdgesGroup group = (EdgesGroup)item;
					Edge[] groupEdges = group.myEdges;
					// A group's span runs from its shared target injection X across the source
					// injection X of every member. For example, a target at 50 with sources at 20
					// and 70 gives 20..70. compareEdgeWithGroup, compareGroups and intersects all
					// read mostLeft and mostRight.
					int mostLeft = ((Rectangle)group.vertex2).getLeft() + group.dstOffset;
					int mostRight = mostLeft;
					for (int index = 0; index < groupEdges.Length; index++)
					{
						Edge groupEdge = groupEdges[index];
						int injectionX = groupEdge.getSrcInjectionX();
						mostLeft = Math.Min(mostLeft, injectionX);
						mostRight = Math.Max(mostRight, injectionX);
					}
					group.mostLeft = mostLeft;
					group.mostRight = mostRight;
				}
			}
			addOrders(upperQueue);
			addOrders(lowerQueue);
			addOrders(betweenQueue);
		}


		/// <summary>
		/// Appends the lower and between queues to the upper one, so the merged queue holds
		/// upper-level items, then lower-level items, then between items. The partial fields are
		/// set to null, so any code that reads them must run before this.
		/// </summary>
		private void mergeQueues()
		{
			upperQueue.add(lowerQueue);
			upperQueue.add(betweenQueue);
			queue = upperQueue;
			upperQueue = null;
			lowerQueue = null;
			betweenQueue = null;
		}


		/// <summary>
		/// Scans the links of every vertex on fromLevel and keeps edges whose other end lies on
		/// toLevel. For edges within one level, only links with iDirected &gt;= 0 and the requested
		/// way qualify. A grouped edge adds its group once, guarded by tempFlag.
		/// </summary>
		private void collectEdges(LayoutingQueue target, int fromLevel, int toLevel, int way)
		{
			foreach (Vertex vertex in levels[fromLevel])
			{
				foreach (Link link in vertex.myLinks)
				{
					Vertex other = link.myVertex;
					Edge edge = link.myEdge;
					if (other.level == toLevel)
					{
						if (fromLevel != toLevel || link.iDirected >= 0 && edge.way == way)
						{
							EdgesGroup group = edge.myGroup;
							if (group == null)
							{
								target.add((Processible)edge);
							}
							else if (!group.tempFlag)
							{
								target.add((Processible)group);
								group.tempFlag = true;
							}
						}
					}
				}
			}
		}


		/// <summary>
		/// Adds precedence orders among a queue's unprocessed items in up to three passes, each
		/// bracketed by freeze and melt. The first pass takes orders from compareItems when
		/// addStrongOrders is set. The second orders close injection points, for the between queue
		/// in orthogonal mode only. The last orders every intersecting pair; in straight mode the
		/// between queue skips both the first and the last pass.
		/// </summary>
		private void addOrders(LayoutingQueue target)
		{
			if (options.addStrongOrders)
			{
				if (options.bOrthogonalMode || target != betweenQueue)
				{
					target.freeze();
					// Pairs are visited by growing index distance, neighbours first. With 4 items
					// the order is (0,1), (1,2), (2,3), (0,2), (1,3), (0,3).
					for (int distance = 1; distance < target.getNotProcessedList().size(); distance++)
					{
						int first = 0;
						for (int second = distance; second < target.getNotProcessedList().size(); second++)
						{
							Processible item1 = (Processible)target.getNotProcessedList().get(first);
							Processible item2 = (Processible)target.getNotProcessedList().get(second);
							int order = compareItems((object)item1, (object)item2);
							// A positive comparison passes item1 as the first setOrder argument
							// and a negative one passes item2. Zero adds no order.
							if (order > 0)
							{
								target.setOrder(item1, item2);
							}
							else if (order < 0)
							{
								target.setOrder(item2, item1);
							}
							first++;
						}
					}
					target.melt();
				}
			}
			if (options.addNearInjectionsOrders && options.bOrthogonalMode && target == betweenQueue)
			{
				target.freeze();
				for (int first = 0; first < target.getNotProcessedList().size(); first++)
				{
					int second;
					Processible item1 = (Processible)target.getNotProcessedList().get(first);
					for (second = first + 1; second < target.getNotProcessedList().size(); second++)
					{
						Processible item2 = (Processible)target.getNotProcessedList().get(second);
						if (item1 is Edge && item2 is Edge)
						{
							addNearInjectionOrders((Edge)item1, (Edge)item2);
						}
						else if (item1 is Edge && item2 is EdgesGroup)
						{
							addNearInjectionOrders((Edge)item1, (EdgesGroup)item2);
						}
						else if (item1 is EdgesGroup && item2 is Edge)
						{
							addNearInjectionOrders((Edge)item2, (EdgesGroup)item1);
						}
						else if (item1 is EdgesGroup && item2 is EdgesGroup)
						{
							addNearInjectionOrders((EdgesGroup)item1, (EdgesGroup)item2);
						}
						else
						{
							throw new java.lang.RuntimeException();
						}
					}
				}
				target.melt();
			}
			if (options.bOrthogonalMode || target != betweenQueue)
			{
				target.freeze();
				for (int distance = 1; distance < target.getNotProcessedList().size(); distance++)
				{
					int first = 0;
					for (int second = distance; second < target.getNotProcessedList().size(); second++)
					{
						Processible item1 = (Processible)target.getNotProcessedList().get(first);
						Processible item2 = (Processible)target.getNotProcessedList().get(second);
						// Here every intersecting pair is ordered in list order, and setOrder must
						// report success; a false result raises a RuntimeException.
						if (intersects((object)item1, (object)item2) && !target.setOrder(item1, item2))
						{
							throw new java.lang.RuntimeException();
						}
						first++;
					}
				}
				target.melt();
			}
		}


		/// <summary>
		/// Dispatches on the two item kinds. When the group comes first, the edge-versus-group
		/// result is negated, so the sign always refers to the first argument. Any other
		/// combination raises a RuntimeException.
		/// </summary>
		private int compareItems(object first, object second)
		{
			if (first is Edge && second is Edge)
			{
				return compareEdges((Edge)first, (Edge)second);
			}
			if (first is Edge && second is EdgesGroup)
			{
				return compareEdgeWithGroup((Edge)first, (EdgesGroup)second);
			}
			if (first is EdgesGroup && second is Edge)
			{
				return -compareEdgeWithGroup((Edge)second, (EdgesGroup)first);
			}
			if (first is EdgesGroup && second is EdgesGroup)
			{
				return compareGroups((EdgesGroup)first, (EdgesGroup)second);
			}
			throw new java.lang.RuntimeException();
		}


		/// <summary>
		/// Returns -1, 1 or 0 for two edges, where 0 means no preference, and self-loops never get
		/// one. The branch taken depends only on whether the first edge stays on one level.
		/// </summary>
		private int compareEdges(Edge first, Edge second)
		{
			Vertex v1 = first.vertex1;
			Vertex v2 = first.vertex2;
			Vertex v3 = second.vertex1;
			Vertex v4 = second.vertex2;
			if (v1 == v2 || v3 == v4)
			{
				return 0;
			}
			int v1level = v1.level;
			int v2level = v2.level;
			if (v1level == v2level)
			{
				if (!EdgesCrossPermitter.permitCrossing(first, second))
				{
					// An injection X shared by the two edges is decided by the Ys of the shared
					// points under the first edge's way. Otherwise an edge whose span strictly
					// encloses the other's gives -1 and an enclosed edge gives 1. Partly
					// overlapping spans give 0.
					int e1s = first.getSrcInjectionX();
					int e1e = first.getDstInjectionX();
					int e2s = second.getSrcInjectionX();
					int e2e = second.getDstInjectionX();
					if (e1s == e2s)
					{
						return compareInjectionsY(first.getSrcInjectionY(), second.getSrcInjectionY(), first.way);
					}
					if (e1s == e2e)
					{
						return compareInjectionsY(first.getSrcInjectionY(), second.getDstInjectionY(), first.way);
					}
					if (e1e == e2s)
					{
						return compareInjectionsY(first.getDstInjectionY(), second.getSrcInjectionY(), first.way);
					}
					if (e1e == e2e)
					{
						return compareInjectionsY(first.getDstInjectionY(), second.getDstInjectionY(), first.way);
					}
					int e1left = Math.Min(e1s, e1e);
					int e1right = Math.Max(e1s, e1e);
					int e2left = Math.Min(e2s, e2e);
					int e2right = Math.Max(e2s, e2e);
					if (e1left < e2left && e2right < e1right)
					{
						return -1;
					}
					if (e2left < e1left && e1right < e2right)
					{
						return 1;
					}
				}
			}
			else if (options.bOrthogonalMode)
			{
				// The forward flags make e1s and e2s the injection X on the level with the larger
				// index, and e1e and e2e the X on the other level. The edges are swapped so that
				// e1s <= e2s. If e1e >= e2e as well, the edges cross and no order is returned.
				bool e1forward = v1level > v2level;
				int v3level = v3.level;
				int v4level = v4.level;
				bool e2forward = v3level > v4level;
				int e1s = first.getInjectionX(e1forward);
				int e1e = first.getInjectionX(!e1forward);
				int e2s = second.getInjectionX(e2forward);
				int e2e = second.getInjectionX(!e2forward);
				bool swapped = false;
				if (e1s > e2s)
				{
					int swap = e1s;
					e1s = e2s;
					e2s = swap;
					swap = e1e;
					e1e = e2e;
					e2e = swap;
					swapped = true;
				}
				if (e1e >= e2e)
				{
					return 0;
				}
				// Two edges slanting the same way that come closer than nLinesSpace get an order,
				// and the sign undoes any swap. For example, with nLinesSpace 10, edges 0→50 and
				// 55→100 are 55-50 = 5 apart, which is less than 10, so the result is 1.
				if (e1s < e1e && e2s < e2e)
				{
					if (e2s - e1e < options.nLinesSpace)
					{
						return swapped ? -1 : 1;
					}
				}
				else if (e1s > e1e && e2s > e2e)
				{
					if (e2e - e1s < options.nLinesSpace)
					{
						return swapped ? 1 : -1;
					}
				}
			}
			return 0;
		}


		/// <summary>
		/// For way 1 the smaller Y gives -1, and for any other way the larger Y does. Equal Ys give
		/// -1 either way.
		/// </summary>
		private int compareInjectionsY(int firstY, int secondY, int way)
		{
			if (way == 1)
			{
				return firstY <= secondY ? -1 : 1;
			}
			return firstY >= secondY ? -1 : 1;
		}


		/// <summary>
		/// Compares an edge with a group whose span overlaps it, by counting endpoints that fall
		/// inside the other item's span. edgeCount counts the group target inside the edge span and
		/// the edge end not on the target level inside the group span. groupCount counts the edge
		/// end on the target level inside the group span, plus member sources inside the edge span.
		/// Equal counts give 0; otherwise the sign also depends on whether the group target sits on
		/// the edge's smaller-index level.
		/// </summary>
		private int compareEdgeWithGroup(Edge edge, EdgesGroup group)
		{
			int sourceX = edge.getSrcInjectionX();
			int targetX = edge.getDstInjectionX();
			int edgeLeft = Math.Min(sourceX, targetX);
			int edgeRight = Math.Max(sourceX, targetX);
			int groupLeft = group.mostLeft;
			int groupRight = group.mostRight;
			int overlapLeft = Math.Max(edgeLeft, groupLeft);
			int overlapRight = Math.Min(edgeRight, groupRight);
			// Spans that touch at one X still count as overlapping, since the difference is 0;
			// only a real gap returns 0.
			if (overlapRight - overlapLeft < 0)
			{
				return 0;
			}
			int v1level = edge.vertex1.level;
			int v2level = edge.vertex2.level;
			int groupLevel = group.vertex2.level;
			int swap;
			// After this swap, targetX is the edge end on the group target's level and sourceX is
			// the other end.
			if (groupLevel != v2level)
			{
				swap = sourceX;
				sourceX = targetX;
				targetX = swap;
			}
			int groupTargetX = ((Rectangle)group.vertex2).getLeft() + group.dstOffset;
			int edgeCount = 0;
			if (edgeLeft <= groupTargetX && groupTargetX <= edgeRight)
			{
				edgeCount++;
			}
			if (groupLeft <= sourceX && sourceX <= groupRight)
			{
				edgeCount++;
			}
			int groupCount = 0;
			if (groupLeft <= targetX && targetX <= groupRight)
			{
				groupCount++;
			}
			// Member sources are counted only while they can still change the outcome, and the
			// loop stops once groupCount exceeds edgeCount.
			if (groupCount <= edgeCount)
			{
				foreach (Edge groupEdge in group.myEdges)
				{
					int injectionX = groupEdge.getSrcInjectionX();
					if (edgeLeft <= injectionX && injectionX <= edgeRight)
					{
						if (++groupCount > edgeCount)
						{
							break;
						}
					}
				}
			}
			if (edgeCount == groupCount)
			{
				return 0;
			}
			if (groupLevel == Math.Min(v1level, v2level))
			{
				return edgeCount >= groupCount ? -1 : 1;
			}
			else
			{
				return edgeCount >= groupCount ? 1 : -1;
			}
		}


		/// <summary>
		/// Compares two overlapping groups. p1 adds the first group's larger-index-level ends
		/// inside the second span to the second group's smaller-index-level ends inside the first
		/// span, and p2 is the reverse. A larger p1 gives -1, a larger p2 gives 1, and a tie gives
		/// 0.
		/// </summary>
		private int compareGroups(EdgesGroup first, EdgesGroup second)
		{
			int left1 = first.mostLeft;
			int right1 = first.mostRight;
			int left2 = second.mostLeft;
			int right2 = second.mostRight;
			int overlapLeft = Math.Max(left1, left2);
			int overlapRight = Math.Min(right1, right2);
			if (overlapRight - overlapLeft < 0)
			{
				return 0;
			}
			int p1 = countInjectionsInRange(first, left2, right2, false) + countInjectionsInRange(second, left1, right1, true);
			int p2 = countInjectionsInRange(first, left2, right2, true) + countInjectionsInRange(second, left1, right1, false);
			if (p1 == p2)
			{
				return 0;
			}
			return p1 >= p2 ? -1 : 1;
		}


		/// <summary>
		/// Counts one end of a group inside left..right. The flag, combined with the direction of
		/// the first member edge, selects the end on the smaller-index level for true and the
		/// larger-index level for false. The shared target end counts at most 1 and the source end
		/// counts one per member. It reads myEdges[0], so it expects a non-empty member array.
		/// </summary>
		private int countInjectionsInRange(EdgesGroup group, int left, int right, bool source)
		{
			Edge edge = group.myEdges[0];
			bool topForward = edge.vertex1.level > edge.vertex2.level;
			int targetX;
			if (topForward && source || !topForward && !source)
			{
				targetX = ((Rectangle)group.vertex2).getLeft() + group.dstOffset;
				return left > targetX || targetX > right ? 0 : 1;
			}
			else
			{
				int count = 0;
				foreach (Edge groupEdge in group.myEdges)
				{
					edge = groupEdge;
					int sourceX = edge.getSrcInjectionX();
					if (left <= sourceX && sourceX <= right)
					{
						count++;
					}
				}
				return count;
			}
		}


		/// <summary>
		/// Two items intersect when their horizontal spans overlap or lie less than nLinesSpace
		/// apart. With nLinesSpace 10, spans 0..20 and 25..40 give 20-25 = -5, which is greater
		/// than -10, so true; spans 0..20 and 30..40 give -10, so false.
		/// </summary>
		private bool intersects(object first, object second)
		{
			if (first is Edge && second is Edge)
			{
				return edgesIntersect((Edge)first, (Edge)second);
			}
			int left1;
			int right1;
			if (first is Edge)
			{
				Edge edge1 = (Edge)first;
				int sourceX1 = edge1.getSrcInjectionX();
				int targetX1 = edge1.getDstInjectionX();
				left1 = Math.Min(sourceX1, targetX1);
				right1 = Math.Max(sourceX1, targetX1);
			}
			else
			{
				EdgesGroup group1 = (EdgesGroup)first;
				left1 = group1.mostLeft;
				right1 = group1.mostRight;
			}
			int left2;
			int right2;
			if (second is Edge)
			{
				Edge edge2 = (Edge)second;
				int sourceX2 = edge2.getSrcInjectionX();
				int targetX2 = edge2.getDstInjectionX();
				left2 = Math.Min(sourceX2, targetX2);
				right2 = Math.Max(sourceX2, targetX2);
			}
			else
			{
				EdgesGroup group2 = (EdgesGroup)second;
				left2 = group2.mostLeft;
				right2 = group2.mostRight;
			}
			int overlapLeft = Math.Max(left1, left2);
			int overlapRight = Math.Min(right1, right2);
			return overlapRight - overlapLeft > -options.nLinesSpace;
		}


		/// <summary>
		/// Self-loops never intersect. If the first edge spans levels, straight mode reports no
		/// intersection and orthogonal mode uses the X-span test of intersects. Within one level
		/// the test uses row positions (absPos) and needs an overlap above 0 in orthogonal mode or
		/// above 1 in straight mode; positions 2..5 and 4..7 overlap by 1, so they intersect only
		/// in orthogonal mode.
		/// </summary>
		private bool edgesIntersect(Edge first, Edge second)
		{
			Vertex v1 = first.vertex1;
			Vertex v2 = first.vertex2;
			Vertex v3 = second.vertex1;
			Vertex v4 = second.vertex2;
			if (v1 == v2 || v3 == v4)
			{
				return false;
			}
			int v1level = v1.level;
			int v2level = v2.level;
			if (v1level != v2level)
			{
				if (!options.bOrthogonalMode)
				{
					return false;
				}
				int v1s = first.getSrcInjectionX();
				int v1e = first.getDstInjectionX();
				int v2s = second.getSrcInjectionX();
				int v2e = second.getDstInjectionX();
				int v1l = Math.Min(v1s, v1e);
				int v1r = Math.Max(v1s, v1e);
				int v2l = Math.Min(v2s, v2e);
				int v2r = Math.Max(v2s, v2e);
				int vl3 = Math.Max(v1l, v2l);
				int vr3 = Math.Min(v1r, v2r);
				return vr3 - vl3 > -options.nLinesSpace;
			}
			else
			{
				int a1 = v1.absPos;
				int a2 = v2.absPos;
				int a3 = v3.absPos;
				int a4 = v4.absPos;
				int v1l = Math.Min(a1, a2);
				int v2l = Math.Min(a3, a4);
				int v1r = Math.Max(a1, a2);
				int v2r = Math.Max(a3, a4);
				int vl3 = Math.Max(v1l, v2l);
				int vr3 = Math.Min(v1r, v2r);
				int vw = vr3 - vl3;
				int addition;
				if (options.bOrthogonalMode)
				{
					addition = 0;
				}
				else
				{
					addition = 1;
				}
				return vw > addition;
			}
		}


		/// <summary>
		/// Runs the edge-to-edge check on every member pair, so groups of 3 and 2 members run it 6
		/// times.
		/// </summary>
		private void addNearInjectionOrders(EdgesGroup first, EdgesGroup second)
		{
			Edge[] firstEdges = first.myEdges;
			Edge[] secondEdges = second.myEdges;
			for (int index1 = 0; index1 < firstEdges.Length; index1++)
			{
				for (int index2 = 0; index2 < secondEdges.Length; index2++)
				{
					addNearInjectionOrders(firstEdges[index1], secondEdges[index2]);
				}
			}
		}


		/// <summary>
		/// Runs the edge-to-edge check once for each member of the group.
		/// </summary>
		private void addNearInjectionOrders(Edge edge, EdgesGroup group)
		{
			Edge[] groupEdges = group.myEdges;
			for (int index = 0; index < groupEdges.Length; index++)
			{
				addNearInjectionOrders(edge, groupEdges[index]);
			}
		}


		/// <summary>
		/// Orders two between-level edges whose injection points on the same level are closer than
		/// nLinesSpace, checking the source-side pair and then the target-side pair. Orders apply
		/// to queue items, so a grouped edge stands for its whole group. If betweenQueue refuses an
		/// order and separateNearInjections is set, the points are pushed apart instead.
		/// </summary>
		private void addNearInjectionOrders(Edge first, Edge second)
		{
			Processible firstItem;
			if (first.myGroup == null)
			{
				firstItem = first;
			}
			else
			{
				firstItem = first.myGroup;
			}
			Processible secondItem;
			if (second.myGroup == null)
			{
				secondItem = second;
			}
			else
			{
				secondItem = second.myGroup;
			}
			// crossed is true when the two edges start on different levels. In that case the first
			// edge's source is paired with the second edge's target, so each comparison always
			// matches ends on the same level.
			bool crossed = first.vertex1.level != second.vertex1.level;
			int sourceOrder = compareNearInjections(first, true, second, !crossed);
			bool sourceAdded;
			if (sourceOrder != 0)
			{
				if (sourceOrder > 0)
				{
					sourceAdded = betweenQueue.setOrder(firstItem, secondItem);
				}
				else
				{
					sourceAdded = betweenQueue.setOrder(secondItem, firstItem);
				}
				if (!sourceAdded && options.separateNearInjections)
				{
					separateInjections(first, true, second, !crossed);
				}
			}
			int targetOrder = compareNearInjections(first, false, second, crossed);
			if (targetOrder != 0)
			{
				bool targetAdded;
				if (targetOrder > 0)
				{
					targetAdded = betweenQueue.setOrder(firstItem, secondItem);
				}
				else
				{
					targetAdded = betweenQueue.setOrder(secondItem, firstItem);
				}
				if (!targetAdded && options.separateNearInjections)
				{
					separateInjections(first, false, second, crossed);
				}
			}
		}


		/// <summary>
		/// Close points give 1 when the first point's Y is not greater than the second's, and -1
		/// otherwise. Points at least nLinesSpace apart give 0.
		/// </summary>
		private int compareNearInjections(Edge first, bool firstSource, Edge second, bool secondSource)
		{
			if (Math.Abs(first.getInjectionX(firstSource) - second.getInjectionX(secondSource)) < options.nLinesSpace)
			{
				return first.getInjectionY(firstSource) <= second.getInjectionY(secondSource) ? 1 : -1;
			}
			return 0;
		}


		/// <summary>
		/// Moves the second edge's end only when moving the first edge's end reports failure, and
		/// it then uses the first end's current X. moveInjectionAway throws unless the two points
		/// are closer than nLinesSpace.
		/// </summary>
		private void separateInjections(Edge first, bool firstSource, Edge second, bool secondSource)
		{
			if (!moveInjectionAway(first, firstSource, second.getInjectionX(secondSource)))
			{
				moveInjectionAway(second, secondSource, first.getInjectionX(firstSource));
			}
		}


		/// <summary>
		/// Moves one injection point of an edge away from x, toward the side where the edge's other
		/// end lies. On a real vertex it changes the injection offset within limits set by
		/// neighbouring injections. On a dummy vertex it moves the vertex itself. It returns false
		/// when the point could not be moved or still sits closer than nLinesSpace to a bound.
		/// </summary>
		private bool moveInjectionAway(Edge edge, bool source, int x)
		{
			EdgesGroup group = edge.myGroup;
			Vertex vertex1 = edge.vertex1;
			Vertex vertex2 = edge.vertex2;
			Vertex vertex = !source ? vertex2 : vertex1;
			int injectionX = edge.getInjectionX(source);
			int otherX = edge.getInjectionX(!source);
			if (Math.Abs(x - injectionX) >= options.nLinesSpace)
			{
				throw new java.lang.RuntimeException();
			}
			if (!vertex.isDummy)
			{
				int deltaX = x - ((Rectangle)vertex).getLeft();
				// The bounds start nLinesSpace outside the vertex and shrink to the nearest other
				// offset on each side of deltaX, on the same vertex side. Offsets equal to deltaX
				// narrow neither bound. For target ends, members of the same group are skipped
				// because they share one target offset.
				int side = !source ? edge.dstInject : edge.srcInject;
				Link[] links = vertex.myLinks;
				int leftBound = -options.nLinesSpace;
				int rightBound = vertex.getWidth() + options.nLinesSpace;
				int index;
				Edge other;
				int offset;
				for (index = 0; index < links.Length; index++)
				{
					other = links[index].myEdge;
					if (other == edge)
					{
						continue;
					}
					if (!source && group != null && other.myGroup == group)
					{
						continue;
					}
					if (other.vertex1 == vertex && other.srcInject == side)
					{
						offset = other.srcOffset;
					}
					else if (other.vertex2 == vertex && other.dstInject == side)
					{
						offset = other.dstOffset;
					}
					else
					{
						continue;
					}
					if (leftBound < offset && offset < deltaX)
					{
						leftBound = offset;
					}
					else if (deltaX < offset && offset < rightBound)
					{
						rightBound = offset;
					}
				}
				int currentOffset = injectionX - ((Rectangle)vertex).getLeft();
				// When the current point lies outside the bounds, nothing is changed.
				if (currentOffset < leftBound || currentOffset > rightBound)
				{
					return false;
				}
				int newOffset;
				// The point moves by nLinesSpace when the free space is at least twice that, or
				// otherwise to the middle of the free space. With nLinesSpace 10, deltaX 40 and
				// leftBound 25, the space is 15 (under 20), so newOffset = 40 - 7 = 33. Since 33 -
				// 25 = 8 is under 10, the offset is stored but false is returned.
				if (otherX < x)
				{
					int leftSpace = deltaX - leftBound;
					if (leftSpace >= 2 * options.nLinesSpace)
					{
						newOffset = deltaX - options.nLinesSpace;
					}
					else
					{
						newOffset = deltaX - leftSpace / 2;
					}
				}
				else
				{
					int rightSpace = rightBound - deltaX;
					if (rightSpace >= 2 * options.nLinesSpace)
					{
						newOffset = deltaX + options.nLinesSpace;
					}
					else
					{
						newOffset = deltaX + rightSpace / 2;
					}
				}
				newOffset = Math.Max(0, newOffset);
				newOffset = Math.Min(vertex.getWidth(), newOffset);
				if (source)
				{
					edge.srcOffset = newOffset;
				}
				else
				{
					// A target end is shared by the whole group, so the group and all of its
					// members take the new offset. The group span is then recomputed the same way
					// as in buildQueues.
					edge.dstOffset = newOffset;
					if (group != null)
					{
						group.dstOffset = newOffset;
						foreach (Edge groupEdge in group.myEdges)
						{
							groupEdge.dstOffset = newOffset;
						}
					}
				}
				if (group != null)
				{
					Edge[] groupEdges = group.myEdges;
					int mostLeft = ((Rectangle)group.vertex2).getLeft() + group.dstOffset;
					int mostRight = mostLeft;
					for (int groupIndex = 0; groupIndex < groupEdges.Length; groupIndex++)
					{
						Edge groupEdge = groupEdges[groupIndex];
						int sourceX = groupEdge.getSrcInjectionX();
						mostLeft = Math.Min(mostLeft, sourceX);
						mostRight = Math.Max(mostRight, sourceX);
					}
					group.mostLeft = mostLeft;
					group.mostRight = mostRight;
				}
				if (newOffset - leftBound < options.nLinesSpace || rightBound - newOffset < options.nLinesSpace)
				{
					return false;
				}
			}
			else
			{
				Vertex[] row = levels[vertex.level];
				int position = vertex.absPos;
				// A dummy vertex moves by nLinesSpace but stops halfway into the nSpaceH gap
				// toward its neighbour, and at either end of the row there is no limit. Only the
				// limit on the side of the move is applied.
				int rangeBegin = position <= 0 ? int.MinValue : ((Rectangle)row[position - 1]).getRight() + options.nSpaceH / 2;
				int rangeEnd = position >= row.Length - 1 ? int.MaxValue : ((Rectangle)row[position + 1]).getLeft() - options.nSpaceH / 2;
				int newX;
				if (otherX < x)
				{
					newX = x - options.nLinesSpace;
					if (newX < rangeBegin)
					{
						newX = rangeBegin;
					}
				}
				else
				{
					newX = x + options.nLinesSpace;
					if (newX > rangeEnd)
					{
						newX = rangeEnd;
					}
				}
				vertex.setX(newX);
			}
			return true;
		}


		private void prepareStraightRouting()
		{
		}


		/// <summary>
		/// Recomputes a level's top and bottom, including vertex extensions. An empty row leaves
		/// int.MaxValue and int.MinValue.
		/// </summary>
		private void updateLevelBounds(int level)
		{
			Vertex[] row = levels[level];
			int ytop = int.MaxValue;
			int ybottom = int.MinValue;
			for (int index = 0; index < row.Length; index++)
			{
				Vertex vertex = row[index];
				ytop = Math.Min(ytop, ((Rectangle)vertex).getTop() - vertex.topExt);
				ybottom = Math.Max(ybottom, ((Rectangle)vertex).getBottom() + vertex.bottomExt);
			}
			levelsTop[level] = ytop;
			levelsBottom[level] = ybottom;
		}


		private void calculateIconSpaces()
		{
			calculateIconSpaces(upperQueue);
			calculateIconSpaces(lowerQueue);
			calculateIconSpaces(betweenQueue);
		}


		/// <summary>
		/// Measures icon heights above (argument 1) and below (argument -1) each item through
		/// IconSpacing. Group members copy their group's values, so code that works on single edges
		/// sees the same spacing.
		/// </summary>
		private void calculateIconSpaces(LayoutingQueue items)
		{
			java.util.Iterator iterator = items.begin();
			while (iterator.hasNext())
			{
				EdgeBase item = (EdgeBase)iterator.next();
				item.aboveSpace = IconSpacing.calculateMediumIconsHeight(item, 1);
				item.underSpace = IconSpacing.calculateMediumIconsHeight(item, -1);
				if (item is EdgesGroup)
				{
					EdgesGroup group = (EdgesGroup)item;
					foreach (Edge edge in group.myEdges)
					{
						edge.aboveSpace = item.aboveSpace;
						edge.underSpace = item.underSpace;
					}
				}
			}
		}


		/// <summary>
		/// Pushes the lower level down by the height this gap's lines need. The lower queue always
		/// counts, and the upper and between queues count when the upper level is real; between
		/// lines count only in orthogonal mode. For example, heights 30, 20 and 40 shift the level
		/// by 90. The bottom gap has no lower level to move.
		/// </summary>
		private void reserveSpace()
		{
			if (lowerLevel == levels.Length)
			{
				return;
			}
			int height1 = calculateQueueHeight(upperQueue);
			int height2 = calculateQueueHeight(lowerQueue);
			int height3;
			if (!options.bOrthogonalMode)
			{
				height3 = 0;
			}
			else
			{
				height3 = calculateQueueHeight(betweenQueue);
			}
			int height = 0;
			if (upperLevel >= 0)
			{
				height += height1;
				height += height3;
			}
			height += height2;
			shiftLevel(upperLevel, height);
		}


		/// <summary>
		/// Returns the tallest stack of lines a queue needs. An item's height is its own icon space
		/// plus nRectanglesSpace, raised when it must sit beyond a predecessor, whose tempInt holds
		/// that predecessor's height from earlier in this iteration. With nRectanglesSpace 5,
		/// nLinesSpace 10 and no icons, a first item gets 5 and an item ordered after it gets 5 +
		/// 10 = 15.
		/// </summary>
		private int calculateQueueHeight(LayoutingQueue items)
		{
			int maxHeight = 0;
			java.util.Iterator iterator = items.begin();
			while (iterator.hasNext())
			{
				EdgeBase item = (EdgeBase)iterator.next();
				int way = !(item is Edge) ? -1 : ((Edge)item).way;
				int ownHeight = item.aboveSpace + item.underSpace;
				int height = ownHeight + options.nRectanglesSpace;
				java.util.Vector before = items.beforeObjects(item);
				if (before != null)
				{
					// Way 1 lines stack upward, so the facing spaces are the item's underSpace and
					// the predecessor's aboveSpace, and groups count as way -1. With icons
					// present, the distance is nLinesSpace minus both icon spaces, but never less
					// than nIconsSpace.
					int ownSpace = way != 1 ? item.aboveSpace : item.underSpace;
					for (int index = 0; index < before.size(); index++)
					{
						EdgeBase previous = (EdgeBase)before.elementAt(index);
						int previousSpace = way != 1 ? previous.underSpace : previous.aboveSpace;
						int distance;
						if (ownSpace > 0 || previousSpace > 0)
						{
							distance = Math.Max(options.nIconsSpace, options.nLinesSpace - ownSpace - previousSpace);
						}
						else
						{
							distance = options.nLinesSpace;
						}
						height = Math.Max(height, previous.tempInt + distance + ownHeight);
					}
				}
				item.tempInt = height;
				maxHeight = Math.Max(maxHeight, height);
			}
			return maxHeight;
		}


		/// <summary>
		/// Upper and lower lines get their bounds and Ys first, because the bounds of between-level
		/// edges read those Ys. distributeLines then spreads the between lines inside their bounds.
		/// </summary>
		private void assignLinesY()
		{
			calculateYBounds(upperQueue);
			calculateYBounds(lowerQueue);
			placeLines(upperQueue);
			placeLines(lowerQueue);
			calculateYBounds(betweenQueue);
			distributeLines();
		}


		/// <summary>
		/// A group's bounds are the intersection of its members' bounds.
		/// </summary>
		private void calculateYBounds(LayoutingQueue items)
		{
			java.util.Iterator iterator = items.begin();
			while (iterator.hasNext())
			{
				EdgeBase item = (EdgeBase)iterator.next();
				if (item is Edge)
				{
					calculateYBounds((Edge)item);
				}
				else if (item is EdgesGroup)
				{
					EdgesGroup group = (EdgesGroup)item;
					Edge[] groupEdges = group.myEdges;
					group.minY = int.MinValue;
					group.maxY = int.MaxValue;
					for (int index = 0; index < groupEdges.Length; index++)
					{
						Edge edge = groupEdges[index];
						calculateYBounds(edge);
						group.minY = Math.Max(group.minY, edge.minY);
						group.maxY = Math.Min(group.maxY, edge.maxY);
					}
				}
				else
				{
					throw new java.lang.RuntimeException();
				}
			}
		}


		/// <summary>
		/// Sets the allowed Y range of one line. A same-level edge with way 1 runs above the row,
		/// and its maxY is the smallest of its injection Ys and of each real vertex strictly
		/// between its ends, less that vertex's topExt, nRectanglesSpace and the edge's underSpace.
		/// Other ways run below the row and are bounded by bottoms in the same way. A self-loop is
		/// widened so that its own vertex is checked.
		/// </summary>
		private void calculateYBounds(Edge edge)
		{
			Vertex v1 = edge.vertex1;
			Vertex v2 = edge.vertex2;
			if (v1.level == v2.level)
			{
				Vertex[] row = levels[v1.level];
				int way = edge.way;
				int a1 = Math.Min(v1.absPos, v2.absPos);
				int a2 = Math.Max(v1.absPos, v2.absPos);
				if (a1 == a2)
				{
					a1 += -1;
					a2++;
				}
				if (way == 1)
				{
					int bound = Math.Min(edge.getSrcInjectionY(), edge.getDstInjectionY());
					for (int index = a1 + 1; index < a2; index++)
					{
						Vertex between = row[index];
						if (!between.isDummy)
						{
							bound = Math.Min(bound, ((Rectangle)between).getTop() - between.topExt - options.nRectanglesSpace - edge.underSpace);
						}
					}
					edge.minY = int.MinValue;
					edge.maxY = bound;
				}
				else
				{
					int bound = Math.Max(edge.getSrcInjectionY(), edge.getDstInjectionY());
					for (int index = a1 + 1; index < a2; index++)
					{
						Vertex between = row[index];
						if (!between.isDummy)
						{
							bound = Math.Max(bound, ((Rectangle)between).getBottom() + between.bottomExt + options.nRectanglesSpace + edge.aboveSpace);
						}
					}
					edge.minY = bound;
					edge.maxY = int.MaxValue;
				}
			}
			else
			{
				int m1;
				int m2;
				// Between levels the ends are swapped so that v1 is on the upper level, with m1
				// its X and m2 the lower X. Neighbours of v1 toward m2 raise max1, and neighbours
				// of v2 toward m1 lower min2, as long as they come within nRectanglesSpace of the
				// span.
				if (v1.level > v2.level)
				{
					Vertex swap = v1;
					v1 = v2;
					v2 = swap;
					m1 = edge.getDstInjectionX();
					m2 = edge.getSrcInjectionX();
				}
				else
				{
					m1 = edge.getSrcInjectionX();
					m2 = edge.getDstInjectionX();
				}
				int a1 = Math.Min(m1, m2);
				int a2 = Math.Max(m1, m2);
				int max1 = ((Rectangle)v1).getBottom() + v1.bottomExt;
				int min2 = ((Rectangle)v2).getTop() - v2.topExt;
				if (m1 < m2)
				{
					Vertex[] row = levels[upperLevel];
					int index;
					for (index = v1.absPos + 1; index < row.Length; index++)
					{
						Vertex neighbour = row[index];
						if (!neighbour.isDummy)
						{
							if (((Rectangle)neighbour).getLeft() - options.nRectanglesSpace > a2)
							{
								break;
							}
							max1 = Math.Max(max1, ((Rectangle)neighbour).getBottom() + neighbour.bottomExt);
						}
					}
					row = levels[lowerLevel];
					for (index = v2.absPos - 1; index >= 0; index += -1)
					{
						Vertex neighbour = row[index];
						if (!neighbour.isDummy)
						{
							if (((Rectangle)neighbour).getRight() + options.nRectanglesSpace < a1)
							{
								break;
							}
							min2 = Math.Min(min2, ((Rectangle)neighbour).getTop() - neighbour.topExt);
						}
					}
				}
				else if (m1 > m2)
				{
					Vertex[] row = levels[upperLevel];
					int index;
					for (index = v1.absPos - 1; index >= 0; index += -1)
					{
						Vertex neighbour = row[index];
						if (!neighbour.isDummy)
						{
							if (((Rectangle)neighbour).getRight() + options.nRectanglesSpace < a1)
							{
								break;
							}
							max1 = Math.Max(max1, ((Rectangle)neighbour).getBottom() + neighbour.bottomExt);
						}
					}
					row = levels[lowerLevel];
					for (index = v2.absPos + 1; index < row.Length; index++)
					{
						Vertex neighbour = row[index];
						if (!neighbour.isDummy)
						{
							if (((Rectangle)neighbour).getLeft() - options.nRectanglesSpace > a2)
							{
								break;
							}
							min2 = Math.Min(min2, ((Rectangle)neighbour).getTop() - neighbour.topExt);
						}
					}
				}
				// Upper and lower queue lines that reach into the span widened by nLinesSpace also
				// limit the range, which is why their Ys must already be placed. The final bounds
				// keep nRectanglesSpace plus the icon space clear of both limits.
				a1 -= options.nLinesSpace;
				a2 += options.nLinesSpace;
				java.util.Iterator upperItems = upperQueue.begin();
				while (upperItems.hasNext())
				{
					Edge other = (Edge)upperItems.next();
					int otherSource = other.getSrcInjectionX();
					int otherTarget = other.getDstInjectionX();
					if (!(otherSource <= a1 && otherTarget <= a1 || otherSource >= a2 && otherTarget >= a2))
					{
						max1 = Math.Max(max1, other.y);
					}
				}
				java.util.Iterator lowerItems = lowerQueue.begin();
				while (lowerItems.hasNext())
				{
					Edge other = (Edge)lowerItems.next();
					int otherSource = other.getSrcInjectionX();
					int otherTarget = other.getDstInjectionX();
					if (!(otherSource <= a1 && otherTarget <= a1 || otherSource >= a2 && otherTarget >= a2))
					{
						min2 = Math.Min(min2, other.y);
					}
				}
				edge.minY = max1 + options.nRectanglesSpace + edge.aboveSpace;
				edge.maxY = min2 - options.nRectanglesSpace - edge.underSpace;
			}
		}


		/// <summary>
		/// Gives each item the Y closest to its level: way 1 lines start at maxY and move up, and
		/// the others start at minY and move down. Each keeps nLinesSpace, or both icon spaces plus
		/// nIconsSpace, from every predecessor's y. For example, minY 100 with a predecessor at
		/// 104, no icons and nLinesSpace 10 gives 114.
		/// </summary>
		private void placeLines(LayoutingQueue items)
		{
			java.util.Iterator iterator = items.begin();
			while (iterator.hasNext())
			{
				EdgeBase item = (EdgeBase)iterator.next();
				int way = !(item is Edge) ? -1 : ((Edge)item).way;
				int y = way != 1 ? item.minY : item.maxY;
				java.util.Vector before = items.beforeObjects(item);
				if (before != null)
				{
					int ownSpace = way != 1 ? item.aboveSpace : item.underSpace;
					for (int index = 0; index < before.size(); index++)
					{
						EdgeBase previous = (EdgeBase)before.elementAt(index);
						int previousSpace = way != 1 ? previous.underSpace : previous.aboveSpace;
						int distance = options.nLinesSpace;
						if (ownSpace > 0 || previousSpace > 0)
						{
							distance = Math.Max(distance, ownSpace + previousSpace + options.nIconsSpace);
						}
						if (way == 1)
						{
							y = Math.Min(y, previous.y - distance);
						}
						else
						{
							y = Math.Max(y, previous.y + distance);
						}
					}
				}
				item.y = y;
			}
		}


		/// <summary>
		/// Spreads the between-level lines inside their bounds. Each round computes every open
		/// line's slack, meaning how far it could still move down, and picks the line with the
		/// least. It walks upward through lines packed at exactly their required spacing until it
		/// reaches a bound or a placed line, then spaces that chain evenly between the two anchors.
		/// tempFlag marks placed lines, and tempInt caches slack, with -1 meaning unknown.
		/// </summary>
		private void distributeLines()
		{
			java.util.Iterator iterator = betweenQueue.begin();
			EdgeBase item;
			while (iterator.hasNext())
			{
				// All lines start at minY, unplaced and with unknown slack.
				item = (EdgeBase)iterator.next();
				item.tempFlag = false;
				item.tempInt = -1;
				item.y = item.minY;
			}
			int placed = 0;
			java.util.Vector chain = new java.util.Vector();
			int[] gaps = new int[betweenQueue.size() + 1];
			while (placed < betweenQueue.size())
			{
				int minSlack = int.MaxValue;
				EdgeBase tightest = null;
				java.util.Iterator lines = betweenQueue.begin();
				while (lines.hasNext())
				{
					EdgeBase line = (EdgeBase)lines.next();
					if (line.tempInt < 0)
					{
						int slack = line.maxY - line.y;
						java.util.Vector after = betweenQueue.afterObjects(line);
						if (after != null)
						{
							for (int index = 0; index < after.size(); index++)
							{
								EdgeBase next = (EdgeBase)after.elementAt(index);
								int distance = Math.Max(line.underSpace + next.aboveSpace + options.nIconsSpace, options.nLinesSpace);
								// A placed successor limits the slack. An unplaced successor is
								// pushed below this line and gets its slack recomputed.
								if (next.tempFlag)
								{
									slack = Math.Min(slack, next.y - line.y - distance);
								}
								else
								{
									int lowest = line.y + distance;
									if (next.y < lowest)
									{
										next.y = lowest;
										next.tempInt = -1;
									}
								}
							}
						}
						// Negative slack means the lines no longer fit between their bounds, which
						// raises a RuntimeException.
						if (slack < 0)
						{
							throw new java.lang.RuntimeException();
						}
						line.tempInt = slack;
						// For a placed line, the slack of every unplaced line ordered before it,
						// directly or not, is capped by its distance to this line. The smallest
						// cap can choose the tightest line.
						if (line.tempFlag)
						{
							java.util.Iterator allBefore = betweenQueue.allBeforeObjects(line);
							if (allBefore != null)
							{
								while (allBefore.hasNext())
								{
									EdgeBase previous = (EdgeBase)allBefore.next();
									if (!previous.tempFlag)
									{
										int distance = Math.Max(line.aboveSpace + previous.underSpace + options.nIconsSpace, options.nLinesSpace);
										slack = line.y - previous.y - distance;
										if (slack < 0)
										{
											throw new java.lang.RuntimeException();
										}
										if (previous.tempInt > slack)
										{
											previous.tempInt = slack;
											if (minSlack > slack)
											{
												minSlack = slack;
												tightest = previous;
											}
										}
									}
								}
							}
						}
					}
					if (!line.tempFlag && minSlack > line.tempInt)
					{
						minSlack = line.tempInt;
						tightest = line;
					}
				}
				chain.removeAllElements();
				int total = minSlack;
				int maxGap = 0;
				int baseY = 0;
				EdgeBase current = tightest;
				int gap = 0;
				// gaps[0] is the required space below the tightest line, either to its maxY or to
				// the placed successor that sets minSlack. total starts as that slack plus this
				// gap and grows by each gap found going up.
				if (current.maxY == current.y + minSlack)
				{
					gap = current.underSpace + options.nRectanglesSpace;
				}
				else
				{
					java.util.Vector successors = betweenQueue.afterObjects(current);
					int position = 0;
					for (; position < successors.size(); position++)
					{
						EdgeBase successor = (EdgeBase)successors.elementAt(position);
						if (successor.tempFlag)
						{
							gap = Math.Max(current.underSpace + successor.aboveSpace + options.nIconsSpace, options.nLinesSpace);
							if (successor.y - current.y - gap == minSlack)
							{
								break;
							}
						}
					}
					if (position >= successors.size())
					{
						throw new java.lang.RuntimeException();
					}
				}
				gaps[0] = gap;
				total += gap;
				maxGap = Math.Max(maxGap, gap);
				while (true)
				{
					chain.addElement(current);
					// The walk stops at a line resting on its minY, with baseY one gap above it.
					// It also stops at a placed predecessor, whose y becomes baseY.
					if (current.y == current.minY)
					{
						gap = current.aboveSpace + options.nRectanglesSpace;
						gaps[chain.size()] = gap;
						total += gap;
						maxGap = Math.Max(maxGap, gap);
						baseY = current.minY - gap;
						break;
					}
					java.util.Vector predecessors = betweenQueue.beforeObjects(current);
					EdgeBase previousLine = null;
					bool fixedReached = false;
					for (int position = 0; position < predecessors.size(); position++)
					{
						EdgeBase predecessor = (EdgeBase)predecessors.elementAt(position);
						gap = Math.Max(current.aboveSpace + predecessor.underSpace + options.nIconsSpace, options.nLinesSpace);
						if (current.y - predecessor.y == gap)
						{
							gaps[chain.size()] = gap;
							total += gap;
							maxGap = Math.Max(maxGap, gap);
							if (predecessor.tempFlag)
							{
								baseY = predecessor.y;
								fixedReached = true;
							}
							else
							{
								previousLine = predecessor;
							}
							break;
						}
					}
					if (fixedReached)
					{
						break;
					}
					if (previousLine == null)
					{
						throw new java.lang.RuntimeException();
					}
					current = previousLine;
				}
				int count = chain.size();
				// If every gap fits within an even share, the chain lines are spaced
				// total/(count+1) apart from baseY, topmost first; baseY 100, total 60 and 2 lines
				// give 120 and 140. Otherwise gaps of the largest required size are kept at that
				// size and removed from total, repeatedly, until the rest fit an even share.
				if (maxGap * (count + 1) > total)
				{
					int[] fixedGaps = new int[count + 1];
					for (int position = 0; position < fixedGaps.Length; position++)
					{
						fixedGaps[position] = -1;
					}
					int freeCount = count;
					do
					{
						for (int position = 0; position < fixedGaps.Length; position++)
						{
							if (fixedGaps[position] < 0 && gaps[position] == maxGap)
							{
								fixedGaps[position] = maxGap;
								freeCount += -1;
								total -= maxGap;
							}
						}
						if (freeCount == 0)
						{
							break;
						}
						maxGap = int.MinValue;
						for (int position = 0; position < fixedGaps.Length; position++)
						{
							if (fixedGaps[position] < 0)
							{
								maxGap = Math.Max(maxGap, gaps[position]);
							}
						}
					}
					while (maxGap * (freeCount + 1) > total);
					int freeGaps = 0;
					int fixedY = baseY;
					// Gaps are read from the top, gaps[count] downward. A kept gap adds its own
					// size and each free gap adds one even share of the remaining total.
					for (int position = 0; position < count; position++)
					{
						int fixedGap = fixedGaps[count - position];
						if (fixedGap >= 0)
						{
							fixedY += fixedGap;
						}
						else
						{
							freeGaps++;
						}
						int last = chain.size() - 1;
						current = (EdgeBase)chain.elementAt(last);
						chain.removeElementAt(last);
						current.y = fixedY + freeGaps * total / (freeCount + 1);
						current.tempFlag = true;
						current.tempInt = -1;
					}
				}
				else
				{
					for (int position = 1; position <= count; position++)
					{
						int y = baseY + position * total / (count + 1);
						int last = chain.size() - 1;
						current = (EdgeBase)chain.elementAt(last);
						chain.removeElementAt(last);
						current.y = y;
						current.tempFlag = true;
						current.tempInt = -1;
					}
				}
				placed += count;
			}
		}


		/// <summary>
		/// Moves only the level below the given one down by delta and refreshes its bounds; deeper
		/// levels follow when their own gap is placed. There must be a level below, or a
		/// RuntimeException is thrown, and a delta of 0 does nothing.
		/// </summary>
		private void shiftLevel(int level, int delta)
		{
			if (level >= levels.Length - 1)
			{
				throw new java.lang.RuntimeException();
			}
			if (delta == 0)
			{
				return;
			}
			yAssigner.assignYCoords(level + 1, levelsTop[level + 1] + delta);
			updateLevelBounds(level + 1);
		}
	}
}
