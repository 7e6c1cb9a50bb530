/*
 * A graph that is itself a vertex and hands storage and lookup of its vertices and edges to a
 * structure object created in the constructor. On top of that it sets parents on added elements,
 * issues ids for dummy elements and notifies listeners. A vertex without a parent gets this graph
 * as its parent, while an edge gets the nearest common predecessor of its two ends. Degree queries
 * return -1 for unknown vertices. The id generator must be set before dummy elements are added,
 * since it is used without a null check.
 */
namespace com.tormera.modules.impl.nlayout.graph
{
	using CollectionUtil = com.tormera.modules.impl.nlayout.util.CollectionUtil;
	using PithyStructure = com.tormera.modules.impl.nlayout.graph.structure.impl.pithy.PithyStructure;
	using GraphStructure = com.tormera.modules.nlayout.graph.structure.GraphStructure;
	using Edge = com.tormera.modules.nlayout.graph.Edge;
	using Graph = com.tormera.modules.nlayout.graph.Graph;
	using GraphElement = com.tormera.modules.nlayout.graph.GraphElement;
	using GraphListener = com.tormera.modules.nlayout.graph.GraphListener;
	using Vertex = com.tormera.modules.nlayout.graph.Vertex;
	using GraphElementId = com.tormera.modules.nlayout.identification.GraphElementId;
	using IdGenerator = com.tormera.modules.nlayout.identification.IdGenerator;
	using LayoutAccess = com.tormera.modules.nlayout.LayoutAccess;
	using ListUtil = com.tormera.modules.nlayout.geometry.ListUtil;
	using ObjectManager = com.tormera.modules.nlayout.util.ObjectManager;
	
	public class GraphImpl:VertexImpl, Graph
	{
		/// <summary>
		/// Collects loop edges from the list given to init. The result list is created lazily on
		/// the first match, and a shared empty list comes back when nothing matched.
		/// </summary>
		public class SelfLoopEdgesRetriever:GraphElementProcessor
		{
			private java.util.List elementList;
			private java.util.List currentStorage = null;
			
			public virtual void  init(System.Object[] initObjects)
			{
				elementList = (java.util.List) initObjects[0];
				// Resetting the storage here keeps results of a previous run out of the next one,
				// since a single static instance is reused.
				currentStorage = null;
			}
			public virtual bool checkCondition(GraphElement graphElement)
			{
				return ((Edge) graphElement).isLoop();
			}
			public virtual void  doAction(GraphElement graphElement)
			{
				if (currentStorage == null)
					currentStorage = new java.util.ArrayList();
				currentStorage.add(graphElement);
			}
			public virtual System.Object getResult()
			{
				return currentStorage != null?(System.Object) currentStorage:(System.Object) CollectionUtil.EMPTY_LIST;
			}
			public virtual java.util.Iterator elements()
			{
				return elementList != null?elementList.iterator():CollectionUtil.EMPTY_ITERATOR;
			}
		}
		private GraphStructure graphStructure = null;
		private IdGenerator idGenerator;
		private java.util.List listeners;
		private static GraphElementProcessor selfLoopEdgesRetriever = new SelfLoopEdgesRetriever();
		
		
		public GraphImpl(GraphElementId id):this(id, new java.awt.Point(10, 10), new java.awt.Dimension(int.MaxValue, System.Int32.MaxValue))
		{
		}
		
		public GraphImpl(GraphElementId id, java.awt.Point position, java.awt.Dimension size):base(id, position, size)
		{
			// A graph starts with no parent, so a parent-chain walk from its children ends here.
			setParent(null);
			graphStructure = new PithyStructure(this);
			((com.tormera.modules.nlayout.util.ConstraintSet) (myDescriptor.getConstraints())).setConstraint(4, true);
		}
		public virtual bool addVertex(Vertex vertex)
		{
			if (vertex == null)
			{
				return false;
			}
			// A vertex that already has a parent keeps it, so a vertex nested in another container
			// stays attached there.
			if (vertex.getParent() == null)
			{
				vertex.setParent(this);
			}
			bool result = graphStructure.addVertex(vertex);
			return result;
		}
		public virtual bool addDummyVertex(Vertex vertex)
		{
			// Overwrites any existing id with a fresh one from the generator before the vertex is
			// stored.
			vertex.getDescriptor().setId(idGenerator.getWhiteId());
			if (vertex.getParent() == null)
			{
				vertex.setParent(this);
			}
			bool result = graphStructure.addVertex(vertex);
			return result;
		}
		public virtual bool addEdge(Edge edge)
		{
			if (edge == null)
			{
				return false;
			}
			// The edge is parented to the nearest common predecessor of its two ends, as computed
			// by the graph util. This replaces any parent set before.
			edge.setParent(LayoutAccess.getUtilManager().getGraphUtil().getNearestCommonPredecessor(edge.getStart(), edge.getEnd()));
			bool result = graphStructure.addEdge(edge);
			return result;
		}
		public virtual bool addDummyEdge(Edge edge)
		{
			if (edge == null)
			{
				return false;
			}
			// Sets a freshly generated id, then reuses addEdge for parenting and storage.
			edge.getDescriptor().setId(idGenerator.getWhiteId());
			bool result = addEdge(edge);
			return result;
		}
		public virtual bool substituteEdge(Edge edge, Edge substitute)
		{
			if (edge == null || substitute == null)
			{
				return false;
			}
			// The substitute's parent is computed from the replaced edge's ends, not from its own.
			// Listeners are notified after the swap whatever the result.
			substitute.setParent(LayoutAccess.getUtilManager().getGraphUtil().getNearestCommonPredecessor(edge.getStart(), edge.getEnd()));
			bool result = graphStructure.substituteEdge(edge, substitute);
			fireContentChanged();
			return result;
		}
		public virtual bool deleteStar(GraphElementId graphElementId, java.util.List removedElementsStorage)
		{
			return graphStructure.deleteStar(graphElementId, removedElementsStorage);
		}
		public override java.awt.Rectangle getBoundsTo(java.awt.Rectangle storage)
		{
			return LayoutAccess.getUtilManager().getGraphUtil().calculateCumulativeBounds(vertices(), storage);
		}
		
		public virtual Vertex getVertex()
		{
			return graphStructure.getVertex();
		}
		
		public virtual Vertex getVertex(GraphElementId vertexId)
		{
			return graphStructure.getVertex(vertexId);
		}
		
		public virtual Edge getEdge(GraphElementId edgeId)
		{
			return graphStructure.getEdge(edgeId);
		}
		
		public virtual java.util.List getChildren(GraphElementId vertexId)
		{
			return graphStructure.getChildren(vertexId);
		}
		
		/// <summary>
		/// Vertices are looked up first, and the edges are consulted only when no vertex has the
		/// id. An id shared by a vertex and an edge therefore resolves to the vertex.
		/// </summary>
		public virtual GraphElement getElement(GraphElementId graphElementId)
		{
			GraphElement result = getVertex(graphElementId);
			return (result == null)?getEdge(graphElementId):result;
		}
		
		public virtual java.util.List getIncidentEdges(GraphElementId vertexId)
		{
			return graphStructure.getIncidentEdges(vertexId);
		}
		
		/// <summary>
		/// Unknown vertex ids get the shared empty list. Only the incoming edges are scanned,
		/// because a loop edge also ends at the vertex. The processor is one static instance, so
		/// its init and its result belong to the latest call.
		/// </summary>
		public virtual java.util.List getIncidentLoopEdges(GraphElementId vertexId)
		{
			if (!containsVertex(vertexId))
			{
				return CollectionUtil.EMPTY_LIST;
			}
			
			GraphElementProcessor processor = selfLoopEdgesRetriever;
			int argsCnt = 1;
			object[] args = new object[argsCnt];
			args[0] = this.getIncomingEdges(vertexId);
			processor.init(args);
			GraphElementProcessor.User.process(selfLoopEdgesRetriever);
			return (java.util.ArrayList) selfLoopEdgesRetriever.getResult();
		}
		
		public virtual java.util.List getIncomingEdges(GraphElementId vertexId)
		{
			return graphStructure.getIncomingEdges(vertexId);
		}
		
		public virtual java.util.List getOutgoingEdges(GraphElementId vertexId)
		{
			return graphStructure.getOutgoingEdges(vertexId);
		}
		
		public virtual java.util.List getIncidentVertices(GraphElementId vertexId)
		{
			return graphStructure.getIncidentVertices(vertexId);
		}
		
		public virtual int getVertexDegree(GraphElementId vertexId)
		{
			// An unknown vertex gives -1, which tells it apart from a present vertex with no
			// edges, which gives 0.
			return !containsVertex(vertexId)?- 1:graphStructure.getIncidentEdges(vertexId).size();
		}
		
		public virtual int getVertexInDegree(GraphElementId vertexId)
		{
			return !containsVertex(vertexId)?- 1:graphStructure.getIncomingEdges(vertexId).size();
		}
		
		public virtual int getVertexOutDegree(GraphElementId vertexId)
		{
			return !containsVertex(vertexId)?- 1:graphStructure.getOutgoingEdges(vertexId).size();
		}
		
		public virtual java.util.Iterator verticesIds()
		{
			return graphStructure.verticesIds();
		}
		
		public virtual java.util.Iterator edgesIds()
		{
			return graphStructure.edgesIds();
		}
		
		public virtual java.util.Iterator edges()
		{
			return graphStructure.edges();
		}
		
		public virtual java.util.Iterator vertices()
		{
			return graphStructure.vertices();
		}
		
		public virtual bool isEmpty()
		{
			return graphStructure.isEmpty();
		}
		
		public virtual int getVerticesAmount()
		{
			return graphStructure.getVerticesAmount();
		}
		
		public virtual int getEdgesAmount()
		{
			return graphStructure.getEdgesAmount();
		}
		
		public virtual bool containsVertex(GraphElementId vertexId)
		{
			return graphStructure.containsVertex(vertexId);
		}
		
		public virtual bool containsEdge(GraphElementId edgeId)
		{
			return graphStructure.containsEdge(edgeId);
		}

        public virtual bool containsElement(com.tormera.modules.nlayout.identification.GraphElementId elementId)
        {
            return graphStructure.containsVertex(elementId) || graphStructure.containsEdge(elementId);
        }

        public virtual IdGenerator getIdGenerator()
		{
			return idGenerator;
		}
		
		public virtual void  setIdGenerator(IdGenerator idGenerator)
		{
			this.idGenerator = idGenerator;
			// Only a graph still lacking an id receives one, and an existing id is kept. Passing a
			// null generator leaves the id untouched.
			if (myDescriptor.getId() == null && this.idGenerator != null)
			{
				myDescriptor.setId(this.idGenerator.getWhiteId());
			}
		}
		public override System.String ToString()
		{
			// The buffer is borrowed from the shared object manager and handed back with
			// addObject. Its text is copied out with ToString before it is returned.
			ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
			java.lang.StringBuffer buf = (java.lang.StringBuffer) objectManager.getObject(java.lang.Class.FromType(typeof(java.lang.StringBuffer)));
			buf.append("Graph.Id = ");
			buf.append((object) myDescriptor.getId());
			buf.append("\nGraph.core = ");
			buf.append((object) graphStructure);
			buf.append("\n--------------Additional informaton: VERTICES-----------------");
			java.util.Iterator verticesIds = this.verticesIds();
			while (verticesIds.hasNext())
			{
				buf.append("\n\t");
				buf.append((object) this.getVertex((GraphElementId) verticesIds.next()));
			}
			buf.append("\n--------------Additional informaton: SIMPLE EDGES-----------");
			java.util.Iterator edges = this.edges();
			while (edges.hasNext())
			{
				buf.append("\n----->\t");
				buf.append(edges.next());
			}
			System.String result = buf.ToString();
			objectManager.addObject(buf);
			return result;
		}
		
		public override void  paint(com.tormera.modules.impl.nlayout.graph.GraphicsUtil.Graphics g)
		{
			paint(g, 1f, 1f, true, null);
		}
		/// <summary>
		/// Draws all vertices before all edges, so edges are drawn after the vertex shapes. Each
		/// element is cast to VertexImpl or EdgeImpl.
		/// </summary>
		public override void  paint(com.tormera.modules.impl.nlayout.graph.GraphicsUtil.Graphics g, float xPropertion, float yPropertion, bool withText, java.awt.Point offset)
		{
			java.util.Iterator iter = vertices();
			while (iter.hasNext())
			{
				((VertexImpl) iter.next()).paint(g, xPropertion, yPropertion, withText, offset);
			}
			java.util.Iterator iter1 = edges();
			while (iter1.hasNext())
			{
				((EdgeImpl) iter1.next()).paint(g, xPropertion, yPropertion, withText, offset);
			}
		}
		public virtual void  fireContentChanged()
		{
			if (listeners == null)
			{
				return ;
			}
			// Listeners are added with no null or duplicate check, so a listener added twice is
			// notified twice.
			for (int i = 0; i < listeners.size(); i++)
			{
				GraphListener l = (GraphListener) listeners.get(i);
				l.contentChanged();
			}
		}
		
		public virtual void  addGraphListener(GraphListener l)
		{
			// The listener list is created on the first registration; until then
			// fireContentChanged returns at once.
			if (listeners == null)
				listeners = new java.util.ArrayList();
			listeners.add(l);
		}
		public virtual void  removeGraphListener(GraphListener l)
		{
			ListUtil.remove(listeners, l);
		}
	}
}
