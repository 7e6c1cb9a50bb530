/*
 * Provides static helpers for edges: positioning and resetting labels, finding attach points,
 * checking rigidity, choosing attachers and representations, and stripping and restoring edge
 * bodies. Stripping and restoring run through two shared GraphElementProcessor instances kept in
 * static fields and driven by GraphElementProcessor.User.process. TemplateCollector saves each
 * edge's body template in a pooled map keyed by edge id and reduces the body to its skeleton.
 * BodyCompleter later hands those templates back to the bodies, after which completeEdges returns
 * the lists and the map to the ObjectManager. Each init call replaces the processor's previous
 * state.
 */
#pragma warning disable 109


using com.tormera.modules.nlayout.geometry;


using com.tormera.modules.nlayout.graph;


using com.tormera.modules.nlayout.graph.edge;


using com.tormera.modules.nlayout.identification;


using com.tormera.modules.impl.nlayout;


namespace com.tormera.modules.impl.nlayout.graph.edge
{
	public abstract class EdgesUtil
	{
		/// <summary>
		/// Stays null until initEdgeAttcher runs, and is read only as the "initialised" flag.
		/// </summary>
		private static java.lang.Boolean compoundShapesSupport;
		/// <summary>
		/// Both attachers are null until initEdgeAttcher runs, so getEdgeAttacher returns null
		/// before that call.
		/// </summary>
		private static EdgeAttacher linearAttacher = null;
		private static EdgeAttacher orthogonalAttacher = null;
        private static GraphElementProcessor templateCollector = new TemplateCollector();
        private static GraphElementProcessor bodyCompleter = new BodyCompleter();

		/// <summary>
		/// Asks every edge to position its labels and returns a subset holding every edge visited.
		/// </summary>
		public static GraphSubset positionLabels(Graph graph)
		{
			unchecked{java.util.Iterator edges = graph.edges();
			GraphSubset subset = new GraphSubsetImpl();
			while (edges.hasNext())
			{
				EdgeImpl edge = (EdgeImpl) edges.next();
				if (edge != null)
				{
					edge.positionLabels();
				}
				subset.addTo(edge, (sbyte)2);
			}
			return subset;}
		}

		public static java.util.HashMap getEdgeTemplatesAndSeparateSceleton(java.util.Iterator edges)
		{
			// The edge iterator is read through the shared collector. The returned map is pooled,
			// and completeEdges later gives it back to the ObjectManager.
			unchecked{templateCollector.init(new object[]{edges});
			GraphElementProcessor.User.process(templateCollector);
			return (java.util.HashMap) templateCollector.getResult();}
		}
		public static void completeEdges(Graph graph, java.util.HashMap edgeTemplates)
		{
			unchecked{bodyCompleter.init(new object[]{graph, edgeTemplates});
			GraphElementProcessor.User.process(bodyCompleter);
			com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			if (edgeTemplates != null)
			{
				// The template lists and then the map itself go back to the pool. Setting the
				// parameter to null clears only the local copy, so the caller must not keep using
				// the map.
				objectManager.addAllObjects(edgeTemplates.values().iterator());
				objectManager.addObject(edgeTemplates);
				edgeTemplates = null;
			}}
		}

		public static void equalizeLabels(Edge edge)
		{
			unchecked{java.util.List labels = edge.getLabels();
			if (labels == null)
			{
				return ;
			}
			for (int i = 0;i < labels.size();i++)
			{
				Label.Descriptor descriptor = ((Label) labels.get(i)).getDescriptor();
				// Labels whose float constraint 1 equals exactly 8 keep their position; every
				// other label gets int.MinValue for both coordinates.
				if (descriptor.getConstraints().getFloatConstraint(1) == 8f)
				{
					continue;
				}
				descriptor.setPosition(int.MinValue, int.MinValue);
			}}
		}

		public static java.awt.Point getAttachPointTo(Edge edge, Vertex vertex)
		{
			unchecked{if (edge == null || edge.getBody().isEmpty() || vertex == null)
			{
				return null;
			}
			// If the edge both starts and ends at the vertex, forward wins and the first core
			// segment's out point is used.
			bool forward = edge.startsWith(vertex.getId());
			if (!forward && !edge.endsWith(vertex.getId()))
			{
				return null;
			}
			return !forward ? ((EdgeSegmentLine)edge.getBody().getLastCoreSegment()).getInPoint() : ((EdgeSegmentLine)edge.getBody().getFirstCoreSegment()).getOutPoint();}
		}
		public static bool edgeIsAccordinglyRigid(Edge edge, bool startBindIsRequired)
		{
			unchecked{if (edge.isSemi() || edge.isLoop())
			{
				return false;
			}
			// A bind needs boolean constraint 2 together with constraint 4 for the start end or
			// constraint 8 for the end end.
			bool bindRequired = edge.getDescriptor().getConstraints().getBoolConstraint(2)
				&& (startBindIsRequired ? edge.getDescriptor().getConstraints().getBoolConstraint(4) : edge.getDescriptor().getConstraints().getBoolConstraint(8));
			if (!bindRequired)
			{
				return false;
			}
			GraphUtil graphUtil = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getGraphUtil();
			GraphElementId boundId = startBindIsRequired ? edge.getStart().getId() : edge.getEnd().getId();
			GraphElement oppositeElement = startBindIsRequired ? edge.getEnd() : edge.getStart();
			if (graphUtil.isElementVerticalRelative(oppositeElement, boundId))
			{
				return false;
			}
			Vertex boundVertex = (Vertex)(startBindIsRequired ? edge.getStart() : edge.getEnd());
			Vertex oppositeVertex = (Vertex)(startBindIsRequired ? edge.getEnd() : edge.getStart());
			// For a side-affixed bound vertex, the comparison moves one level up, to the bound
			// vertex's grandparent.
			if (VertexUtil.getVertexUtil().isSideAffixed(boundVertex.getDescriptor()))
			{
				return boundVertex.getParent().getParent().getId().Equals(oppositeVertex.getParent().getId());
			}
			return boundVertex.getParent().getId().Equals(oppositeVertex.getParent().getId());}
		}

		public static EdgeAttacher getEdgeAttacher(bool isLinear)
		{
			// The orthogonal attacher is the same for both init modes; only the linear one depends
			// on compound-shape support.
			unchecked{return !isLinear ? orthogonalAttacher : linearAttacher;}
		}
		public static void initEdgeAttcher(bool supportCompoundShapes)
		{
			unchecked{EdgesUtil.compoundShapesSupport = new java.lang.Boolean(supportCompoundShapes);
			if (supportCompoundShapes)
			{
				EdgesUtil.linearAttacher = CompoundLinearEdgeAttacher.getInstance();
				EdgesUtil.orthogonalAttacher = SimpleOrthogonalAttacher.getOrthInstance();
			}
			else
			{
				EdgesUtil.linearAttacher = SimpleLinearAttacher.getInstance();
				EdgesUtil.orthogonalAttacher = SimpleOrthogonalAttacher.getOrthInstance();
			}}
		}
		public static bool isEdgeAttacherInited()
		{
			unchecked{bool inited = (EdgesUtil.compoundShapesSupport == null) ? false : true;
			return inited;}
		}

		public static EdgeRepresentation getEdgeRepresentationUtil(com.tormera.modules.nlayout.graph.Edge edge)
		{
			unchecked{EdgeRepresentation representation;
			// Boolean constraint 64 selects the linear representation; otherwise the orthogonal
			// one is used.
			if (edge.getDescriptor().getConstraints().getBoolConstraint(64))
			{
				representation = EdgeRepresentationManager.getLinearEdgeRepresentationUtil();
			}
			else
			{
				representation = EdgeRepresentationManager.getOrthogonalEdgeRepresentationUtil();
			}
			return representation;}
		}
		public static java.util.List clarifyEdgeTo(Edge edge, java.util.List templateStorage)
		{
			unchecked{if (edge == null)
			{
				return null;
			}
			if (templateStorage == null)
			{
				templateStorage = new java.util.ArrayList();
			}
			// The template is taken before the body is stripped, since stripping removes what the
			// template records.
			edge.getBody().getTemplateTo(templateStorage);
			edge.getBody().separateSceleton();
			return templateStorage;}
		}
		public static void restoreEdge(Edge edge, java.util.List templateStorage)
		{
			unchecked{if (edge != null)
			{
				edge.getBody().completeBody(templateStorage);
			}}
		}

		public EdgesUtil()
		{
		}

		public class TemplateCollector : GraphElementProcessor
		{
			private java.util.Iterator edges;
			private java.util.HashMap templates;

			public virtual void init(object[] initObjects)
			{
				unchecked{edges = (java.util.Iterator) initObjects[0];
				// The template map comes from the ObjectManager pool, not a new allocation.
				templates = (java.util.HashMap) com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager().getObject(java.lang.Class.FromType(typeof(java.util.HashMap)));}
			}
			public virtual bool checkCondition(GraphElement graphElement)
			{
				unchecked{return graphElement != null;}
			}
			public virtual void doAction(GraphElement graphElement)
			{
				unchecked{SimpleEdgeBody body = ((Edge) graphElement).getBody();
				// The map is keyed by edge id; an edge without a body maps to null.
				this.templates.put(graphElement.getId(), body != null ? body.getTemplateTo((java.util.List) com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager().getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)))) : null);
				if (body != null)
				{
					// The body is stripped only after its template is stored.
					body.separateSceleton();
				}}
			}
			public virtual object getResult()
			{
				unchecked{return this.templates;}
			}
			public virtual java.util.Iterator elements()
			{
				// With no iterator given, the processor walks an empty iterator.
				unchecked{return this.edges != null ? this.edges : com.tormera.modules.impl.nlayout.util.CollectionUtil.EMPTY_ITERATOR;}
			}
		}

		public class BodyCompleter : GraphElementProcessor
		{
			private Graph graph;

			private java.util.HashMap templates;

			public virtual void init(object[] initObjects)
			{
				unchecked{graph = (Graph) initObjects[0];
				templates = (java.util.HashMap) initObjects[1];}
			}
			public virtual bool checkCondition(GraphElement graphElement)
			{
				unchecked{return graphElement != null;}
			}
			public virtual void doAction(GraphElement graphElement)
			{
				unchecked{GraphElementId id = graphElement.getId();
				SimpleEdgeBody body = ((Edge) graphElement).getBody();
				if (body != null)
				{
					// The cast expects the ArrayList taken from the pool when the template was
					// collected; an id without one gets null.
					body.completeBody((java.util.ArrayList) this.templates.get(id));
				}}
			}
			public virtual java.util.Iterator elements()
			{
				// Only edges whose ids are keys in the template map are visited, found through
				// GraphUtil.elements with kind 2.
				unchecked{return com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getGraphUtil().elements(this.graph, this.templates.keySet().iterator(), (sbyte)2);}
			}
			public virtual object getResult()
			{
				return null;
			}
		}
	}
}
