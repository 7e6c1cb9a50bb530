/*
 * Walks a graph depth-first from chosen start vertices and hands each visited element to a
 * GraphApplicableFunction. The get methods create a TraverseImpl and pass in a collector that
 * appends every element it receives, so the Traverse lists the elements in visit order. Each walk
 * keeps a TreeMap from vertex id to a visited flag, sets every vertex to false before recursing,
 * and shares that map across the recursive helpers. The topological walk follows outgoing edges
 * from vertices with no incoming edges and reports each vertex after its descendants. The
 * depth-first walk follows incident edges and reports edges and vertices in pre-order or
 * post-order.
 */
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.graph.structure;
using com.tormera.modules.nlayout.identification;
using com.tormera.modules.impl.nlayout.graph.structure;
using java.awt;
using java.lang;
using java.util;

namespace com.tormera.modules.impl.nlayout.graph.structure
{


	/// <summary>
	/// * This class process the given graph now only with topological
	/// * and depth first order.
	/// *
	/// * @see TraversalCenter
	/// * @see TraversalFactory
	/// </summary>
	public class TraversalCenterImpl : TraversalCenter
	{
		/// <summary>
		/// * The default constructor
		/// </summary>
		public TraversalCenterImpl()
		{
		}

		/// <summary>
		/// Returns null for a null graph, but an empty Traverse for an empty graph, because
		/// applyTopologicalTraversal adds nothing in that case.
		/// </summary>
		public virtual Traverse getTopologicalTraversal(Graph graph)
		{
			if (graph == null)
			{
				return null;
			}
			Traverse topologicalTraverse = new TraverseImpl();
			applyTopologicalTraversal(graph, new TopologicalTraversalCollector(topologicalTraverse));
			return topologicalTraverse;
		}

		/// <summary>
		/// Only vertices reachable along outgoing edges from a vertex with no incoming edge are
		/// visited, so a cycle that nothing enters is never reported.
		/// </summary>
		public virtual void applyTopologicalTraversal(Graph graph, GraphApplicableFunction actor)
		{
			TraversalCenterImpl self = this;
			if ((graph == null) || (graph.isEmpty()) || (actor == null))
			{
				return;
			}
			// Every id is entered as unvisited first, because processTopolSortedGraph unboxes the
			// map entry directly and would fail on an id that has no entry.
			TreeMap treeMap = new TreeMap();
			Iterator iterator = graph.verticesIds();
			for (; iterator.hasNext(); )
			{
				treeMap.put(iterator.next(), new Boolean(false));
			}
			// Sources are collected in a separate pass, so the full list is known before any walk
			// begins, and they are walked in the order verticesIds yields them.
			ArrayList startVertices = new ArrayList();
			iterator = graph.verticesIds();
			for (; iterator.hasNext(); )
			{
				GraphElementId id = (GraphElementId)iterator.next();
				if (graph.getIncomingEdges(id).size() == 0)
				{
					startVertices.add(graph.getVertex(id));
				}
			}
			for (Iterator startIterator = ((AbstractList)startVertices).iterator(); startIterator.hasNext(); )
			{
				// The visited map is shared across these calls, so a vertex reachable from several
				// sources is reported once, under the first source that reaches it.
				self.processTopolSortedGraph(graph, new TraversedVertexImpl((Vertex)startIterator.next(), null), treeMap, actor);
			}
		}

		/// <summary>
		/// Example: with edges a→b and b→c, starting at a the recursion reaches c first, so the
		/// actor receives c, then b, then a; in an acyclic graph every vertex is reported after all
		/// the vertices it leads to.
		/// </summary>
		private void processTopolSortedGraph(Graph graph, TraversedVertex tVertex, TreeMap visitedVertices, GraphApplicableFunction actor)
		{
			TraversalCenterImpl self = this;
			// The mark is set before the children are followed, so a cycle stops here.
			if (((Boolean)visitedVertices.get(tVertex.getId())).booleanValue())
			{
				return;
			}
			visitedVertices.put(tVertex.getId(), new Boolean(true));
			for (Iterator stepThrough = graph.getOutgoingEdges(tVertex.getId()).iterator(); stepThrough.hasNext(); )
			{
				Vertex vertex = (Vertex)((Edge)stepThrough.next()).getEnd();
				TraversedVertex stepThroughT = new TraversedVertexImpl(vertex, tVertex);
				self.processTopolSortedGraph(graph, stepThroughT, visitedVertices, actor);
			}
			// The actor is called only after every outgoing edge has been followed, which is what
			// produces the sink-first order.
			actor.doSomething(tVertex);
		}

		public virtual Traverse getDeepFirstTraversal(Graph graph, List startVertexIds, bool order)
		{
			if (graph == null)
			{
				return null;
			}
			Traverse deepFirstTraversal = new TraverseImpl();
			// The order argument is passed on, so pre-order or post-order is recorded as requested,
			// with each edge next to the vertex it reaches.
			applyDeepFirstTraversal(graph, startVertexIds, new DeepFirstTraversalCollector(deepFirstTraversal), order);
			return deepFirstTraversal;
		}

		/// <summary>
		/// An order of true reports each vertex after its neighbours (post-order) and false reports
		/// it before them (pre-order); see processDeepFirstGraph.
		/// </summary>
		public virtual void applyDeepFirstTraversal(Graph graph, List startVertexIds, GraphApplicableFunction actor, bool order)
		{
			if ((graph == null) || (graph.isEmpty()) || (actor == null))
			{
				return;
			}
			// Without start ids, the one id obtained through getVertex() seeds a new list; once
			// that list is used up, getStartVertexIdFromList scans the map, so every remaining
			// vertex is still walked.
			if ((startVertexIds == null) || (startVertexIds.size() == 0))
			{
				startVertexIds = new ArrayList();
				startVertexIds.add(graph.getVertex().getId());
			}
			TreeMap visitedVertices = new TreeMap();
			for (Iterator idIterator = graph.verticesIds(); idIterator.hasNext(); )
			{
				visitedVertices.put(idIterator.next(), new Boolean(false));
			}
			// Each returned id starts a fresh walk with no predecessor and no incoming edge, and
			// the loop ends when the helper returns null.
			GraphElementId idOfComponentStartVertex = getStartVertexIdFromList(visitedVertices, startVertexIds);
			for (; idOfComponentStartVertex != null; )
			{
				processDeepFirstGraph(graph, new TraversedVertexImpl(graph.getVertex(idOfComponentStartVertex), null), null, visitedVertices, actor, order);
				idOfComponentStartVertex = getStartVertexIdFromList(visitedVertices, startVertexIds);
			}
		}

		/// <summary>
		/// With a non-empty list, it removes ids from the front of the caller's list, skips visited
		/// ones and returns the first unvisited one; if the list runs out during this call, it
		/// returns null without scanning the map. Example: for [a, b] where b is reached from a,
		/// the first call returns a, and the second removes b, finds it visited and returns null.
		/// With an empty list, it returns the first unvisited id in the TreeMap's key order.
		/// </summary>
		private GraphElementId getStartVertexIdFromList(TreeMap visitedVertices, List startVertices)
		{
			if (startVertices.size() == 0)
			{
				for (Iterator keyIterator = visitedVertices.keySet().iterator(); keyIterator.hasNext(); )
				{
					GraphElementId id = (GraphElementId)keyIterator.next();
					if (!((Boolean)visitedVertices.get(id)).booleanValue())
					{
						return id;
					}
				}
			}
			else
			{
				for (int i = 0; i < startVertices.size(); i++)
				{
					GraphElementId id = (GraphElementId)startVertices.get(i);
					startVertices.remove(i);
					// Stepping i back after remove keeps i at 0, so the element that shifted to
					// the front is read next.
					i += -1;
					if (!((Boolean)visitedVertices.get(id)).booleanValue())
					{
						return id;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The backEdge is reported only when tVertex is newly visited, so an edge that leads to an
		/// already visited vertex is never reported.
		/// </summary>
		private void processDeepFirstGraph(Graph graph, TraversedVertex tVertex, TraversedEdge backEdge, TreeMap visitedVertices, GraphApplicableFunction actor, bool order)
		{
			bool postOrder = true;
			TraversalCenterImpl self = this;
			if (((Boolean)visitedVertices.get(tVertex.getId())).booleanValue())
			{
				return;
			}
			// With order false, the vertex is reported on entry, before any of its neighbours are
			// walked.
			if (!order)
			{
				if (backEdge != null)
				{
					actor.doSomething(backEdge);
				}
				actor.doSomething(tVertex);
			}
			visitedVertices.remove(tVertex.getId());
			visitedVertices.put(tVertex.getId(), new Boolean(true));
			// Edges come from getIncidentEdges, and the far end from getAnotherEndPoint relative
			// to tVertex rather than from getEnd, so an edge is followed from whichever end the
			// walk stands on.
			List outgoing = graph.getIncidentEdges(tVertex.getId());
			for (Iterator stepThrough = outgoing.iterator(); stepThrough.hasNext(); )
			{
				Edge edge = (Edge)stepThrough.next();
				Vertex vertex = (Vertex)edge.getAnotherEndPoint(tVertex.getVertex().getId());
				TraversedVertex stepThroughT = new TraversedVertexImpl(vertex, tVertex);
				self.processDeepFirstGraph(graph, stepThroughT, new TraversedEdgeImpl(edge), visitedVertices, actor, order);
			}
			// postOrder is fixed at true, so this branch runs only for order true and reports the
			// vertex after all its neighbours are finished.
			if (order == postOrder)
			{
				if (backEdge != null)
				{
					actor.doSomething(backEdge);
				}
				actor.doSomething(tVertex);
			}
		}

		public virtual Traverse getBreathFirstTraversal(Graph graph, List startVertexIds)
		{
			Traverse breathFirstTraverse = new TraverseImpl();
			applyBreathFirstTraversal(graph, startVertexIds, new BreathFirstTraversalCollector(breathFirstTraverse));
			return breathFirstTraverse;
		}

		public virtual void applyBreathFirstTraversal(Graph graph, List startVertexIds, GraphApplicableFunction actor)
		{
		}

		/// <summary>* Test and Debug code</summary>
		/// <param name="agrv"></param>
		public static void main(string[] agrv)
		{
			// Test driver that builds eight vertices and seven edges, prints the graph to standard
			// error, then prints each id from a pre-order depth-first walk started with no start
			// list.
			GraphElementFactory factory = LayoutAccess.getLayoutFactoryManager().getGraphElementFactory();
			IdGenerator idGen = LayoutAccess.getLayoutFactoryManager().getIdentificationFactory().createIdGenerator();
			Graph graph = factory.createGraph(idGen.getWhiteId());
			Vertex v1 = factory.createVertex(idGen.getWhiteId(), new Point(21, 21), null);
			Vertex v2 = factory.createVertex(idGen.getWhiteId(), new Point(22, 22), null);
			Vertex v3 = factory.createVertex(idGen.getWhiteId(), new Point(23, 23), null);
			Vertex v4 = factory.createVertex(idGen.getWhiteId(), new Point(24, 24), null);
			Vertex v5 = factory.createVertex(idGen.getWhiteId(), new Point(25, 25), null);
			Vertex v6 = factory.createVertex(idGen.getWhiteId(), new Point(26, 26), null);
			Vertex v7 = factory.createVertex(idGen.getWhiteId(), new Point(27, 27), null);
			Vertex v8 = factory.createVertex(idGen.getWhiteId(), new Point(28, 28), null);
			graph.addVertex(v1);
			graph.addVertex(v2);
			graph.addVertex(v3);
			graph.addVertex(v4);
			graph.addVertex(v5);
			graph.addVertex(v6);
			graph.addVertex(v7);
			graph.addVertex(v8);
			Edge e1 = factory.createEdge(idGen.getWhiteId(), v4, v3, null, null);
			Edge e2 = factory.createEdge(idGen.getWhiteId(), v4, v5, null, null);
			Edge e3 = factory.createEdge(idGen.getWhiteId(), v4, v1, null, null);
			Edge e4 = factory.createEdge(idGen.getWhiteId(), v8, v1, null, null);
			Edge e7 = factory.createEdge(idGen.getWhiteId(), v2, v5, null, null);
			Edge e8 = factory.createEdge(idGen.getWhiteId(), v5, v7, null, null);
			Edge e9 = factory.createEdge(idGen.getWhiteId(), v6, v5, null, null);
			graph.addEdge(e7);
			graph.addEdge(e3);
			graph.addEdge(e1);
			graph.addEdge(e2);
			graph.addEdge(e8);
			graph.addEdge(e9);
			graph.addEdge(e4);
			java.lang.System.err.println(graph);
			TraversalCenter tc = LayoutAccess.getLayoutFactoryManager().getTraversalFactory().getTraversalCenter();
			GraphApplicableFunction gav = new VertexIdPrinter();
			tc.applyDeepFirstTraversal(graph, null, gav, false);
		}

		/// <summary>
		/// The three collector classes differ only in name: each appends every element it receives
		/// to its Traverse, in the order of the calls.
		/// </summary>
		public class TopologicalTraversalCollector : GraphApplicableFunction
		{
			public readonly Traverse traverse;

			public TopologicalTraversalCollector(Traverse traverse)
			{
				this.traverse = traverse;
			}

			public override void doSomething(TraversedGraphElement graphEl)
			{
				traverse.attachGraphElementToProcess(graphEl);
			}
		}

		public class DeepFirstTraversalCollector : GraphApplicableFunction
		{
			public readonly Traverse traverse;

			public DeepFirstTraversalCollector(Traverse traverse)
			{
				this.traverse = traverse;
			}

			public override void doSomething(TraversedGraphElement graphEl)
			{
				traverse.attachGraphElementToProcess(graphEl);
			}
		}

		public class BreathFirstTraversalCollector : GraphApplicableFunction
		{
			public readonly Traverse traverse;

			public BreathFirstTraversalCollector(Traverse traverse)
			{
				this.traverse = traverse;
			}

			public override void doSomething(TraversedGraphElement graphEl)
			{
				traverse.attachGraphElementToProcess(graphEl);
			}
		}

		/// <summary>
		/// Prints the id of each element it receives on its own line to standard error, for use
		/// with the apply methods in place of a collector.
		/// </summary>
		public class VertexIdPrinter : GraphApplicableFunction
		{
			public VertexIdPrinter()
			{
			}

			public override void doSomething(TraversedGraphElement graphElement)
			{
				java.lang.System.err.println(graphElement.getId());
			}
		}
	}
}
