using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

namespace com.tormera.modules.impl.nlayout.alg.old.structure
{
	/// <seealso cref="com.tormera.modules.nlayout.graph.Graph"></seealso><seealso cref="com.tormera.modules.nlayout.graph.GraphSubset"></seealso>
	
	public class SGraph
	{
		/// <summary>
		/// Working copy that the layout steps mutate; the external graph is only read while
		/// scanning in and while writing back in scanToExternalGraph.
		/// </summary>
		private com.tormera.modules.nlayout.graph.Graph internalGraph;
		private object rootGraphElement;
		private bool isScannedFromExternalGraph;
		private com.tormera.modules.nlayout.identification.IdGenerator myIdGenerator;
		private com.tormera.modules.nlayout.graph.GraphElementFactory factory;
		private java.util.TreeMap ccSubgraphs;
		private java.util.ArrayList ccCollection;
		private java.util.TreeMap entryVertices;
		private java.util.TreeMap layeredVertexCollectionForConnectedComponents;
		private int minLayerNo;
		private int maxLayerNo;
		/// <summary>
		/// Ids of helper vertices and edges added by restructureEdges and bendEdge;
		/// scanToExternalGraph skips or merges exactly these, so every helper element must be added
		/// here.
		/// </summary>
		private java.util.ArrayList nonGraphElementIds;
		
		/// <seealso cref="java.awt.Point"></seealso>
		public static readonly java.awt.Point DEFAULT_DUMMY_POSITION = new java.awt.Point(0, 0);
		
		/// <seealso cref="java.awt.Dimension"></seealso>
		/// <seealso cref="com.tormera.modules.impl.nlayout.constants.Constraints#ROUTING_MARGIN_SIZE"></seealso>
		public static readonly java.awt.Dimension DEFAULT_DUMMY_SIZE = new java.awt.Dimension(10, 10);
		/// <summary> initialize the graph with given <code>IdGenerator</code>.
		/// </summary>
		/// <param name="idGenerator">the given <code>IdGenerator</code> object.
		/// </param>
		public SGraph(com.tormera.modules.nlayout.identification.IdGenerator idGenerator)
		{
			// Assigned true even when a GraphSubset constructor follows, which then sets it false
			// after this constructor has run.
			isScannedFromExternalGraph = true;
			ccSubgraphs = null;
			ccCollection = null;
			// Keyed by connected component id, holding the entry vertex of each component found by
			// getLayeringForest.
			entryVertices = new java.util.TreeMap();
			// Maps a connected component id to a TreeMap of layer number to the list of vertices
			// on that layer.
			layeredVertexCollectionForConnectedComponents = new java.util.TreeMap();
			// Both bounds start at zero, so minLayerNo never rises above 0 and maxLayerNo never
			// drops below 0 through setLayerNoToVertex.
			minLayerNo = 0;
			maxLayerNo = 0;
			nonGraphElementIds = new java.util.ArrayList();
			factory = com.tormera.modules.nlayout.LayoutAccess.getLayoutFactoryManager().getGraphElementFactory();
			// The internal graph gets a fresh id from the generator, so its id never matches the
			// external graph id.
			internalGraph = factory.createGraph(idGenerator.getGrayId());
			internalGraph.setIdGenerator(idGenerator);
			myIdGenerator = idGenerator;
		}
		
		
		/// <summary> initialize the graph with given external graph.
		/// </summary>
		/// <param name="externalGraph">the external graph.
		/// </param>
		public SGraph(com.tormera.modules.nlayout.graph.Graph externalGraph) : this(externalGraph.getIdGenerator())
		{
			isScannedFromExternalGraph = true;
			// rootGraphElement must be set before scanning, because getExternalVertices and
			// getExternalEdges read it.
			rootGraphElement = externalGraph;
			scanFromExternalGraph();
		}
		
		
		/// <summary> initialize the graph with given external graph.
		/// </summary>
		/// <param name="graphSubset">the external graph.
		/// </param>
		public SGraph(com.tormera.modules.nlayout.graph.GraphSubset graphSubset, 
			com.tormera.modules.nlayout.identification.IdGenerator idGenerator) : this(idGenerator)
		{
			rootGraphElement = graphSubset;
			// The flag must be false before scanning so the external accessors cast
			// rootGraphElement to GraphSubset.
			isScannedFromExternalGraph = false;
			scanFromExternalGraph();
		}
		
		
		/// <summary>
		/// Copies vertices first and edges second, because each edge looks up its end vertices in
		/// the internal graph by id.
		/// </summary>
		public virtual void  scanFromExternalGraph()
		{
			for (java.util.Iterator verticesIterator = getExternalVertices(); verticesIterator.hasNext(); )
			{
				com.tormera.modules.nlayout.graph.Vertex externalVertex = (com.tormera.modules.nlayout.graph.Vertex) verticesIterator.next();
				com.tormera.modules.nlayout.identification.GraphElementId id = externalVertex.getId();
				com.tormera.modules.nlayout.graph.Vertex currentVertex = factory.createVertex(id);
				currentVertex.getDescriptor().setPosition(externalVertex.getDescriptor().getX(), externalVertex.getDescriptor().getY());
				currentVertex.getDescriptor().setSize(externalVertex.getDescriptor().getWidth(), externalVertex.getDescriptor().getHeight());
				// Each internal vertex carries an SVertexInfo made from the external width and
				// height; later casts of getData to SVertexInfo rely on this.
				currentVertex.setData(new SVertexInfo(externalVertex.getDescriptor().getWidth(), externalVertex.getDescriptor().getHeight()));
				internalGraph.addVertex(currentVertex);
			}
			
			// The rectangle is borrowed from the shared object manager and handed back after the
			// edge loop; it must not be kept after that.
			java.awt.Rectangle rectangle = (java.awt.Rectangle) com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager().getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)));
			for (java.util.Iterator edgesIterator = getExternalEdges(); edgesIterator.hasNext(); )
			{
				com.tormera.modules.nlayout.graph.Edge externalEdge = (com.tormera.modules.nlayout.graph.Edge) edgesIterator.next();
				com.tormera.modules.nlayout.identification.GraphElementId id = externalEdge.getId();
				com.tormera.modules.nlayout.graph.Vertex sourceVertex = internalGraph.getVertex(externalEdge.getStart().getId());
				// A loop uses the start vertex for both ends, so getEnd is never read for loops.
				com.tormera.modules.nlayout.graph.Vertex targetVertex = externalEdge.isLoop() ? sourceVertex : internalGraph.getVertex(externalEdge.getEnd().getId());
				
				// Edges whose ends were not copied, such as an end outside the subset, are dropped
				// instead of failing.
				if (sourceVertex == null || targetVertex == null)
				{
					continue;
				}
				
				SEdgeInfo nativeSEdgeInfo = new SEdgeInfo(externalEdge);
				
				com.tormera.modules.nlayout.graph.Edge currentEdge = factory.createEdge(id, sourceVertex, targetVertex, (com.tormera.modules.nlayout.graph.Edge.Constraints)externalEdge.getDescriptor().getConstraints().getCopy(), null);
				currentEdge.setData(nativeSEdgeInfo);
				if (externalEdge.isLoop())
				{
					// Treate self edges equal to temporary created edges (dummies)
					nativeSEdgeInfo.setIgnored(true);
					currentEdge.calculateDefaultBody();
					// store of previously occupied space
					rectangle.setSize(0, 0);
					// The loop's area is merged into the vertex info so the vertex reserves room
					// for its self edge during layout.
					addPreviouseOccupiedZone(sourceVertex, currentEdge.getBoundsTo(rectangle));
				}
				// Descriptor data is read from the external edge after construction, overriding
				// any defaults the factory set.
				currentEdge.getDescriptor().readFrom(externalEdge.getDescriptor());
				internalGraph.addEdge(currentEdge);
			}
			com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager().addObject(rectangle);
		}
		
		/// <summary> adds a preoccupied zone to an given vertex and enlarges existing preoccupied zones.
		/// </summary>
		/// <param name="preOccupiedZone">which is the new preoccupied zone of the given vertex.
		/// </param>
		/// <param name="vertex">the vertex to be preoccupied.
		/// </param>
		private void  addPreviouseOccupiedZone(com.tormera.modules.nlayout.graph.Vertex vertex, java.awt.Rectangle preOccupiedZone)
		{
			SVertexInfo vertexInfo = (SVertexInfo) vertex.getData();
			vertexInfo.mergeBounds(vertex.getPositionTo(null), preOccupiedZone);
		}
		
		/// <summary> recovers the <code>Edge</code> objects.
		/// </summary>
		/// <returns> a external <code>Graph</code>.
		/// </returns>
		/// <includecomments>true</includecomments>
		public virtual com.tormera.modules.nlayout.graph.Graph scanToExternalGraph()
		{
			// For a GraphSubset source the id is null, since getExternalGraphId returns null in
			// that case.
			com.tormera.modules.nlayout.graph.Graph externalGraph = factory.createGraph(getExternalGraphId());
			// clone graph vertices
			externalGraph.setIdGenerator(myIdGenerator);
			for (java.util.Iterator iVerticesIds = internalGraph.verticesIds(); iVerticesIds.hasNext(); )
			{
				com.tormera.modules.nlayout.identification.GraphElementId vertexId = (com.tormera.modules.nlayout.identification.GraphElementId) iVerticesIds.next();
				// Helper vertices are not written back; their positions only become bend points of
				// the merged edge.
				if (isEdgeRepresented(vertexId)) continue;
				
				com.tormera.modules.nlayout.graph.Vertex sourceVertex = internalGraph.getVertex(vertexId);
				com.tormera.modules.nlayout.graph.Vertex destinationVertex = factory.createVertex(vertexId);
				destinationVertex.getDescriptor().setPosition(sourceVertex.getDescriptor().getX(), sourceVertex.getDescriptor().getY());
				destinationVertex.getDescriptor().setSize(sourceVertex.getDescriptor().getWidth(), sourceVertex.getDescriptor().getHeight());
				destinationVertex.setData(getExternalVertex(vertexId).getData());
				externalGraph.addVertex(destinationVertex);
			}// end of for (Iterator iVerticesIds = internalGraph.verticesIds();iVerticesIds.hasNext();)
			
			for (java.util.Iterator iEdgesIds = internalGraph.edgesIds(); iEdgesIds.hasNext(); )
			{
				com.tormera.modules.nlayout.identification.GraphElementId edgeId = (com.tormera.modules.nlayout.identification.GraphElementId) iEdgesIds.next();
				com.tormera.modules.nlayout.graph.Edge internalEdge = internalGraph.getEdge(edgeId);
				com.tormera.modules.nlayout.graph.GraphElement edgeStartGraphElement = internalEdge.getStart();
				// Edges that start at a helper vertex are reached through the chain walk from the
				// real start vertex, so they are skipped here.
				if (isEdgeRepresented(edgeStartGraphElement.getId()))
				{
					// skip the edge, because dummy vertex specifies relative position of this edge
					continue;
				}
				else
				{
					com.tormera.modules.nlayout.graph.Vertex targetVertex = (com.tormera.modules.nlayout.graph.Vertex) internalEdge.getEnd();
					// check if the edge is fast
					if (isEdgeRepresented(targetVertex.getId()))
					{
						// edge is fast -> combine all dummies and give combined edge the bendings
						java.util.ArrayList combinedBody = new java.util.ArrayList();
						com.tormera.modules.nlayout.graph.Edge combinedEdge = internalEdge;
						com.tormera.modules.nlayout.graph.Vertex currentVertex = targetVertex;
						
						com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine edgeSegmentLine = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine) internalEdge.getBody().getSegmentWithNo(0);
						
						// Only segment 0 of each piece is read, so each helper edge is expected to
						// have a one-segment body.
						combinedBody.add(edgeSegmentLine.getOutPoint());
						// Each helper vertex on the chain has exactly two incident edges;
						// getTheOtherEdge assumes this to step to the next piece.
						while (isEdgeRepresented(currentVertex.getId()))
						{
							// The in point is copied as a new Point; the out points are added
							// without a copy.
							combinedBody.add(new java.awt.Point(edgeSegmentLine.getInPoint()));
							
							combinedEdge = getTheOtherEdge(combinedEdge, currentVertex);
							currentVertex = (com.tormera.modules.nlayout.graph.Vertex) combinedEdge.getAnotherEndPoint(currentVertex.getId());
							edgeSegmentLine = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine) combinedEdge.getBody().getSegmentWithNo(0);
							combinedBody.add(edgeSegmentLine.getOutPoint());
						}
						combinedBody.add(edgeSegmentLine.getInPoint());
						// The merged edge takes the id of the native edge stored in SEdgeInfo, so
						// it replaces the original external edge by id.
						com.tormera.modules.nlayout.graph.Edge targetEdge = factory.createEdge(getNotRepresentationalId(internalEdge), externalGraph.getVertex(edgeStartGraphElement.getId()), externalGraph.getVertex(currentVertex.getId()), (com.tormera.modules.nlayout.graph.Edge.Constraints)internalEdge.getDescriptor().getConstraints().getCopy(), null);
						targetEdge.getDescriptor().readFrom(internalEdge.getDescriptor());
						targetEdge.getBody().reset(getEdgeSegmentLineCollectionFrom(combinedBody));
						externalGraph.addEdge(targetEdge);
						// Called after the edge is added to the external graph, and only after the
						// body has been reset with all collected points.
						targetEdge.reduceBody();
						
						// copy labels
						com.tormera.modules.nlayout.graph.Edge foundSourceEdge = getExternalEdge(targetEdge.getId());
						targetEdge.setLabels(foundSourceEdge.getLabels());
						targetEdge.setData(foundSourceEdge.getData());
						targetEdge.getDescriptor().readFrom(foundSourceEdge.getDescriptor());
	
						SVertexInfo startVertexInfo = getVertexInfoFor(edgeStartGraphElement.getId());
						SVertexInfo endVertexInfo = getVertexInfoFor(currentVertex.getId());
						// When both real ends share a layer, the collected bends are replaced by a
						// default body.
						if (startVertexInfo.getLayerNo() == endVertexInfo.getLayerNo())
						{ // layout should be corrected
							if (System.Math.Abs(startVertexInfo.getRelativePosition() - endVertexInfo.getRelativePosition()) == 1)
							{
								targetEdge.calculateDefaultBody();
							}
							else
							{
								targetEdge.calculateDefaultBody();
							}
						}
					}
					else
					{
						// edge is normal
						com.tormera.modules.nlayout.graph.Edge normalEdge = factory.createEdge(edgeId, externalGraph.getVertex(edgeStartGraphElement.getId()), externalGraph.getVertex(targetVertex.getId()), (com.tormera.modules.nlayout.graph.Edge.Constraints)internalEdge.getDescriptor().getConstraints().getCopy(), internalEdge.getBody().getStructureCopy());
						normalEdge.getDescriptor().readFrom(internalEdge.getDescriptor());
						externalGraph.addEdge(normalEdge);
						
						// copy labels
						com.tormera.modules.nlayout.graph.Edge foundSourceEdge = getExternalEdge(edgeId);
						normalEdge.setLabels(foundSourceEdge.getLabels());
						normalEdge.setData(foundSourceEdge.getData());
					}
				}
			}// end of for (Iterator iEdgesIds = internalGraph.edgesIds();iEdgesIds.hasNext();)
			
			return externalGraph;
		}
		
		/// <summary>
		/// Despite the parameter name, it is used for both vertex ids and edge ids held in
		/// nonGraphElementIds.
		/// </summary>
		private bool isEdgeRepresented(com.tormera.modules.nlayout.identification.GraphElementId vertexId)
		{
			return nonGraphElementIds.contains(vertexId);
		}
		
		/// <summary> finds the other incoming edge into specified vertex and the specifed edge.
		/// </summary>
		/// <param name="vertex">the given vertex.
		/// </param>
		/// <param name="foundEdge">the kown edge of the given vertex.
		/// </param>
		/// <returns> an <code>Edge</code> object.
		/// </returns>
		/// <includecomments>true</includecomments>
		private com.tormera.modules.nlayout.graph.Edge getTheOtherEdge(com.tormera.modules.nlayout.graph.Edge foundEdge, com.tormera.modules.nlayout.graph.Vertex vertex)
		{
			// Expects at least two incident edges; with only one, index 1 is out of range once
			// index 0 matches.
			java.util.List incidentEdges = internalGraph.getIncidentEdges(vertex.getId());
			com.tormera.modules.nlayout.graph.Edge sourceEdge = (com.tormera.modules.nlayout.graph.Edge) incidentEdges.get(0);
			// Ids are compared with compareTo rather than by reference.
			if (Utilities.callCompareTo((java.lang.Comparable) sourceEdge.getId(), foundEdge.getId()) == 0)
			{
				return (com.tormera.modules.nlayout.graph.Edge) incidentEdges.get(1);
			}
			return sourceEdge;
		}
		
		
		/// <summary> gets a collection of <code>EdgeSegmentLine</code> objected from an
		/// collection of <code>Point</code> objects.
		/// </summary>
		/// <param name="pointCollection">a collection of <code>Point</code> objects.
		/// </param>
		/// <returns> a collection of <code>EdgeSegmentLine</code> objects.
		/// </returns>
		private java.util.ArrayList getEdgeSegmentLineCollectionFrom(java.util.ArrayList pointCollection)
		{
			java.util.ArrayList segmentCollection = new java.util.ArrayList();
			int length = pointCollection.size();
			// Fewer than two points give no segment, so an empty list is returned.
			if (length <= 1)
				return segmentCollection;
			java.awt.Point previousPoint = (java.awt.Point) pointCollection.get(0);
			for (int i = 1; i < length; i++)
			{
				java.awt.Point nextPoint = (java.awt.Point) pointCollection.get(i);
				// Points are copied, so the segments never share Point objects with the input
				// list.
				segmentCollection.add(factory.createEdgeSegmentLine(new java.awt.Point(previousPoint), new java.awt.Point(nextPoint)));
				// Consecutive points share an end: points A,B,C give segments A-B and B-C.
				previousPoint = nextPoint;
			}
			return segmentCollection;
		}
		
		
		/// <summary> gets the corresponding <code>Edge</code> object by given <code>GraphElementId</code>.
		/// </summary>
		/// <param name="edgeId">the given GraphElementId</param>
		/// <returns> an <code>Edge</code> object.
		/// </returns>
		/// <includecomments>true</includecomments>
		public virtual com.tormera.modules.nlayout.graph.Edge getEdge(com.tormera.modules.nlayout.identification.GraphElementId edgeId)
		{
			return internalGraph.getEdge(edgeId);
		}
		
		
		/// <summary> gets the corresponding <code>Vertex</code> object by given <code>GraphElementId</code>.
		/// </summary>
		/// <param name="vertexId">the given GraphElementId</param>
		/// <returns> an <code>Vertex</code> object.
		/// </returns>
		/// <includecomments>true</includecomments>
		public virtual com.tormera.modules.nlayout.graph.Vertex getVertex(com.tormera.modules.nlayout.identification.GraphElementId vertexId)
		{
			return internalGraph.getVertex(vertexId);
		}
		
		
		/// <returns> the collection of vertices' ids.
		/// </returns>
		public virtual java.util.Iterator getVerticesIds()
		{
			return internalGraph.verticesIds();
		}
		
		
		/// <summary> returns the copy of collection of all <code>Edge</code>s
		/// from given iterator object.
		/// </summary>
		/// <param name="internalIterator">the internal iterator containing <code>Edge</code> objects.
		/// </param>
		/// <returns> a new collection and contains all edges from given <code>Iterator</code> object.
		/// </returns>
		/// <includecomments>false</includecomments>
		public virtual java.util.Iterator getEdges(java.util.Iterator internalIterator)
		{
			// The iterator filters out edges whose SEdgeInfo is marked ignored, such as self
			// loops.
			return new SGraph_1(this, internalIterator);
		}
		
		/// <returns> a copy of the edges from the internal <code>Graph</code> object.
		/// </returns>
		public virtual java.util.Iterator getEdges()
		{
			return getEdges(internalGraph.edges());
		}
		
		/// <summary> returns a collection of incident edges of given <code>GraphElementId</code>.
		/// </summary>
		/// <param name="vertexId">the given GraphElementId.
		/// </param>
		/// <returns> a collection of incident edges.
		/// </returns>
		/// <includecomments>true</includecomments>
		public virtual java.util.Iterator getIncidentEdges(com.tormera.modules.nlayout.identification.GraphElementId vertexId)
		{
			return getEdges(internalGraph.getIncidentEdges(vertexId).iterator());
		}
		
		/// <param name="edge">the given Edge.
		/// </param>
		/// <summary> gets the id of the native <code>GraphElement</code> that is represented by the nativeGraphEdge
		/// of <code>SEdgeInfo</code>.
		/// </summary>
		/// <returns>  the id of the native edge.
		/// </returns>
		/// <includecomments>false</includecomments>
		private com.tormera.modules.nlayout.identification.GraphElementId getNotRepresentationalId(com.tormera.modules.nlayout.graph.Edge edge)
		{
			// Valid only for edges whose data is an SEdgeInfo; helper edges share the data object
			// of the edge they replace.
			SEdgeInfo seInfo = (SEdgeInfo) edge.getData();
			return seInfo.getNativeGraphEdge().getId();
		}
		
		
		/// <summary> determines if the edge should be ignored.
		/// </summary>
		/// <param name="edgeId">the id of given edge.
		/// </param>
		/// <returns> a <code>boolean</code>. <code>true</code> if <code>Edge</code> with
		/// <code>edgeId</code> should be ignored.
		/// </returns>
		public virtual bool edgeIsIgnored(com.tormera.modules.nlayout.identification.GraphElementId edgeId)
		{
			com.tormera.modules.nlayout.graph.Edge edge = internalGraph.getEdge(edgeId);
			// A missing edge or an edge without info counts as ignored, so callers skip it.
			if (edge == null)
			{
				return true;
			}
			
			SEdgeInfo edgeInfo = (SEdgeInfo) edge.getData();
			if (edgeInfo == null)
			{
				return true;
			}
			
			return edgeInfo.isIgnored();
		}
		
		
		/// <summary> sets layer index for specified vevetex.
		/// </summary>
		/// <param name="vertexId">the specified vertex.
		/// </param>
		/// <param name="layerNo">the layer index to set.
		/// </param>
		public virtual void  setLayerNoToVertex(com.tormera.modules.nlayout.identification.GraphElementId vertexId, int layerNo)
		{
			// Unknown ids are skipped silently.
			com.tormera.modules.nlayout.graph.Vertex vertex = internalGraph.getVertex(vertexId);
			if (vertex == null)
			{
				return ;
			}
			
			// The vertex is added to its component's layer list; calling this twice for one vertex
			// without removing it leaves it listed in two layers.
			SVertexInfo vertexInfo = (SVertexInfo) vertex.getData();
			vertexInfo.setLayerNo(layerNo);
			// fill layeredVertexCollectionForOneCC
			java.lang.Integer layerIndex = new java.lang.Integer(layerNo);
			// The component id must be set before this call, otherwise the layer lists are filed
			// under a null key.
			com.tormera.modules.nlayout.identification.GraphElementId ccId = vertexInfo.getCCId();
			java.util.TreeMap levels = (java.util.TreeMap) layeredVertexCollectionForConnectedComponents.get(ccId);
			if (levels == null)
			{
				levels = new java.util.TreeMap();
				layeredVertexCollectionForConnectedComponents.put(ccId, levels);
			}
			
			java.util.ArrayList layerVertexCollection = (java.util.ArrayList) levels.get(layerIndex);
			if (layerVertexCollection == null)
			{
				layerVertexCollection = new java.util.ArrayList();
				levels.put(layerIndex, layerVertexCollection);
			}
			layerVertexCollection.add(vertex);
			
			// Global bounds across all components, used by calculateEdgeCrossings to range check
			// layer numbers.
			if (layerNo < minLayerNo)
			{
				minLayerNo = layerNo;
			}
			if (layerNo > maxLayerNo)
			{
				maxLayerNo = layerNo;
			}
		}
		
		
		/// <returns>  the layer of given vertex.
		/// </returns>
		public virtual int getVertexLayerNo(com.tormera.modules.nlayout.identification.GraphElementId vertexId)
		{
			SVertexInfo vertexInfo = getVertexInfoFor(vertexId);
			if (vertexInfo == null)
				return -1;
			
			return vertexInfo.getLayerNo();
		}
		
		/// <returns>  if vertex with given id is a dummy.
		/// </returns>
		public virtual bool vertexIsDummy(com.tormera.modules.nlayout.identification.GraphElementId vertexId)
		{
			SVertexInfo vertexInfo = getVertexInfoFor(vertexId);
			if (vertexInfo == null)
				return false;
			
			return vertexInfo.isDummy();
		}
		
		
		/// <returns>  the relative position of given vertex.
		/// </returns>
		public virtual int getVertexRelativePosition(com.tormera.modules.nlayout.identification.GraphElementId vertexId)
		{
			SVertexInfo vertexInfo = getVertexInfoFor(vertexId);
			if (vertexInfo == null)
				return -1;
			
			return vertexInfo.getRelativePosition();
		}
		
		/// <summary> sets a new relative position of given vertex.
		/// </summary>
		/// <param name="relatedPosition">a new relative position.
		/// </param>
		public virtual void  setVertexRelativePosition(com.tormera.modules.nlayout.identification.GraphElementId vertexId, int relatedPosition)
		{
			SVertexInfo vertexInfo = getVertexInfoFor(vertexId);
			if (vertexInfo != null)
			{
				vertexInfo.setRelativePosition(relatedPosition);
			}
		}
		
		
		/// <returns>  the weight of given vertex.
		/// </returns>
		public virtual float getVertexWeight(com.tormera.modules.nlayout.identification.GraphElementId vertexId)
		{
			SVertexInfo vertexInfo = getVertexInfoFor(vertexId);
			if (vertexInfo == null)
				return - 1;
			
			return vertexInfo.getWeight();
		}
		
		/// <summary> set new weight for given vertex.
		/// </summary>
		/// <param name="weight">the new weight.
		/// </param>
		public virtual void  setVertexWeight(com.tormera.modules.nlayout.identification.GraphElementId vertexId, float weight)
		{
			SVertexInfo vertexInfo = getVertexInfoFor(vertexId);
			if (vertexInfo != null)
			{
				vertexInfo.setWeight(weight);
			}
		}
		
		
		/// <returns>  the ConnectedComponent ID of given vertex.
		/// </returns>
		public virtual com.tormera.modules.nlayout.identification.GraphElementId getVertexCCId(com.tormera.modules.nlayout.identification.GraphElementId vertexId)
		{
			SVertexInfo vertexInfo = getVertexInfoFor(vertexId);
			if (vertexInfo == null)
				return null;
			return vertexInfo.getCCId();
		}
		
		/// <returns> the x-coordinate of given vertex.
		/// </returns>
		public virtual int getVertexX(com.tormera.modules.nlayout.identification.GraphElementId vertexId)
		{
			SVertexInfo vertexInfo = getVertexInfoFor(vertexId);
			if (vertexInfo == null)
				return System.Int32.MinValue;
			
			return vertexInfo.getX();
		}

        public virtual void setVertexX(com.tormera.modules.nlayout.identification.GraphElementId vertexId, int x)
        {
            SVertexInfo vertexInfo = getVertexInfoFor(vertexId);
            if (vertexInfo != null)
            {
                vertexInfo.setX(x);
            }
        }
		
		/// <returns> the y-coordinate of given vertex.
		/// </returns>
		public virtual int getVertexY(com.tormera.modules.nlayout.identification.GraphElementId vertexId)
		{
			SVertexInfo vertexInfo = getVertexInfoFor(vertexId);
			if (vertexInfo == null)
				return System.Int32.MinValue;
			
			return vertexInfo.getY();
		}

        public virtual void setVertexY(com.tormera.modules.nlayout.identification.GraphElementId vertexId, int y)
        {
            SVertexInfo vertexInfo = getVertexInfoFor(vertexId);
            if (vertexInfo != null)
            {
                vertexInfo.setY(y);
            }
        }
		
		
		/// <returns> the left space in pixels which has to be left blank for edge segment.
		/// </returns>
		public virtual int getVertexXDistance(com.tormera.modules.nlayout.identification.GraphElementId vertexId)
		{
			SVertexInfo vertexInfo = getVertexInfoFor(vertexId);
			if (vertexInfo == null)
				return 0;
			
			return vertexInfo.getXDistance();
		}
		
		/// <returns> the left space in pixels which is already occpied by incoming edge.
		/// </returns>
		public virtual int getVertexLDistance(com.tormera.modules.nlayout.identification.GraphElementId vertexId)
		{
			SVertexInfo vertexInfo = getVertexInfoFor(vertexId);
			if (vertexInfo == null)
				return 0;
			
			return vertexInfo.getLDistance();
		}
		
		/// <returns> the top space in pixels which is already occupied by incoming edge.
		/// </returns>
		public virtual int getVertexTDistance(com.tormera.modules.nlayout.identification.GraphElementId vertexId)
		{
			SVertexInfo vertexInfo = getVertexInfoFor(vertexId);
			if (vertexInfo == null)
				return 0;
			
			return vertexInfo.getTDistance();
		}
		
		/// <returns> the right space in pixels which is already occupied by incoming edge.
		/// </returns>
		public virtual int getVertexRDistance(com.tormera.modules.nlayout.identification.GraphElementId vertexId)
		{
			SVertexInfo vertexInfo = getVertexInfoFor(vertexId);
			if (vertexInfo == null)
				return 0;
			
			return vertexInfo.getRDistance();
		}
		
		/// <returns> the botton space in pixels which is already occupied by incoming edge.
		/// </returns>
		public virtual int getVertexBDistance(com.tormera.modules.nlayout.identification.GraphElementId vertexId)
		{
			SVertexInfo vertexInfo = getVertexInfoFor(vertexId);
			if (vertexInfo == null)
				return 0;
			
			return vertexInfo.getBDistance();
		}
		
		/* Utility Methods
		*----------------------------------------------------------------*/
		/// <summary> finds specified vertex by its id.
		/// </summary>
		/// <param name="vertexId">the id of specified vertex.
		/// </param>
		/// <returns> an <code>SVertexInfo</code> object.
		/// </returns>
		private SVertexInfo getVertexInfoFor(com.tormera.modules.nlayout.identification.GraphElementId vertexId)
		{
			com.tormera.modules.nlayout.graph.Vertex vertex = internalGraph.getVertex(vertexId);
			if (vertex == null)
			{
				return null;
			}

            return (SVertexInfo)vertex.getData();
		}
		
		/*
		* Utility method responsible for creating from the internal
		* representation of directed graph a forest tree
		*/
		/// <returns> the direct layering forest that is build starting from the roots
		///         of the connected components, using a depth first search algorithm
		/// </returns>
		public virtual com.tormera.modules.nlayout.graph.Forest getLayeringForest(bool directiveToInverseHierarchy)
		{
			// fillCCSubgraphs runs after building the forest and rebuilds the component map each
			// time, dropping any previous subgraphs.
			com.tormera.modules.nlayout.graph.Forest forest = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getTopolotyManager().getSpanningHierarchicalForest(internalGraph, directiveToInverseHierarchy);
			fillCCSubgraphs();
			
			for (java.util.Iterator i = forest.getEntryVerticesIds(); i.hasNext(); )
			{
				com.tormera.modules.nlayout.graph.Vertex ccRoot = internalGraph.getVertex((com.tormera.modules.nlayout.identification.GraphElementId) i.next());
				// The vertex infos must already have component ids; one entry vertex is kept per
				// component, a later one replacing an earlier one with the same id.
				entryVertices.put(getVertexInfoFor(ccRoot.getId()).getCCId(), ccRoot);
			}
			return forest;
		}
		
		/// <includecomments>true</includecomments>
		/// <returns> iterator for ranges of connected components' vertices
		/// </returns>
		public virtual java.util.Iterator getCCRootsIterator()
		{
			return entryVertices.values().iterator();
		}
		
		
		// compresses the connected components in the vertical axis
		public virtual void  compressComponents()
		{
			java.util.TreeMap connectedComponents = getConnectedComponents();
			
			java.util.Iterator connectedComponentIds = connectedComponents.keySet().iterator();
			// maxLayerNo is recomputed from the components; with no layered component it becomes
			// Int32.MinValue.
			int maxCompressedLayerValue = System.Int32.MinValue;
			while (connectedComponentIds.hasNext())
			{
				bool compressionOccurs = false;
				com.tormera.modules.nlayout.identification.GraphElementId key = (com.tormera.modules.nlayout.identification.GraphElementId) connectedComponentIds.next();
				java.util.TreeMap currentLayeredCCVertices = (java.util.TreeMap) layeredVertexCollectionForConnectedComponents.get(key);
				if (currentLayeredCCVertices == null)
				{
					continue;
				}
				
				int currentMinLayerNo = ((java.lang.Integer) currentLayeredCCVertices.firstKey()).intValue();
				int currentMaxLayerNo = ((java.lang.Integer) currentLayeredCCVertices.lastKey()).intValue();
				
				// Shift layers until first layer contains vertices
				// Then start shifting all subsequent layers into emtpy regions.
				// Emtpy regions occur when no vertices are placed in a layer.
				int shiftDist = minLayerNo - currentMinLayerNo;
				// Bounds come from the keys before moving, so layers rewritten during the loop are
				// not visited again.
				for (int index = currentMinLayerNo; index <= currentMaxLayerNo; index++)
				{
					java.util.ArrayList vertexColl = (java.util.ArrayList) currentLayeredCCVertices.get(new java.lang.Integer(index));
					if (vertexColl == null || vertexColl.size() == 0)
					{
						shiftDist--;
						continue;
					}
					
					if (shiftDist != 0)
					{
						int newIndex = index + shiftDist;
						for (int i = 0; i < vertexColl.size(); i++)
						{
							SVertexInfo curVertexInfo = (SVertexInfo) ((com.tormera.modules.nlayout.graph.Vertex) vertexColl.get(i)).getData();
							// Only SVertexInfo and this component's map are updated; minLayerNo is
							// not recomputed.
							curVertexInfo.setLayerNo(newIndex);
							maxCompressedLayerValue = System.Math.Max(maxCompressedLayerValue, newIndex);
							compressionOccurs = true;
						}
						// Put before remove; with a negative shift the new key is always below the
						// current one, so no later layer is overwritten.
						currentLayeredCCVertices.put(new java.lang.Integer(newIndex), vertexColl);
						currentLayeredCCVertices.remove(new java.lang.Integer(index));
					}
				}
				if (!compressionOccurs)
				{
					maxCompressedLayerValue = System.Math.Max(maxCompressedLayerValue, currentMaxLayerNo);
				}
			}
			maxLayerNo = maxCompressedLayerValue;
		}
		
		
		/* Extension Of Graph Structure ******************************/
		/// <summary> restructure the graph. This method removes span edges and
		/// replaces them with corresponding edges by using
		/// dumies.
		/// </summary>
		/// <param name="restructuredEdges">a list of Edges.
		/// </param>
		public virtual void  restructureEdges(java.util.ArrayList restructuredEdges)
		{
			for (java.util.Iterator i = restructuredEdges.iterator(); i.hasNext(); )
			{
				com.tormera.modules.nlayout.graph.Edge currentEdge = (com.tormera.modules.nlayout.graph.Edge) i.next();
				com.tormera.modules.nlayout.graph.Vertex sourceVertex = (com.tormera.modules.nlayout.graph.Vertex) currentEdge.getStart();
				com.tormera.modules.nlayout.graph.Vertex targetVertex = (com.tormera.modules.nlayout.graph.Vertex) currentEdge.getEnd();
				int layertIdxOfSourceVertex = getVertexInfoFor(sourceVertex.getId()).getLayerNo();
				int layertIdxOfTargetVertex = getVertexInfoFor(targetVertex.getId()).getLayerNo();
				
				com.tormera.modules.nlayout.graph.Vertex headDummy = sourceVertex;
				if (layertIdxOfSourceVertex < layertIdxOfTargetVertex)
				{
					// Example: layers 1 to 4 create helpers on layers 2 and 3, then a final edge
					// from the layer-3 helper to the target.
					for (int layerIdx = layertIdxOfSourceVertex + 1; layerIdx < layertIdxOfTargetVertex; layerIdx++)
					{
						headDummy = addLayeringDummyVertex(layerIdx, headDummy, currentEdge);
					}
				}
				else if (layertIdxOfSourceVertex > layertIdxOfTargetVertex)
				{
					for (int layerIdx = layertIdxOfSourceVertex - 1; layerIdx > layertIdxOfTargetVertex; layerIdx--)
					{
						headDummy = addLayeringDummyVertex(layerIdx, headDummy, currentEdge);
					}
				}
				// the Edge is span in exactly one layer
				else
				{
					// Both ends on one layer: a single helper is put on the layer above, one less
					// than the source layer.
					headDummy = addLayeringDummyVertex(layertIdxOfSourceVertex - 1, headDummy, currentEdge);
				}
				
				// The closing edge gets a new id and takes its contents from the replaced edge
				// through scan.
				com.tormera.modules.nlayout.graph.Edge resultedEdge = factory.createEdge(myIdGenerator.getGrayId(), headDummy, targetVertex, (com.tormera.modules.nlayout.graph.Edge.Constraints)currentEdge.getDescriptor().getConstraints().getCopy(), null);
				resultedEdge.scan(currentEdge);
				
				// Uses the component of the last helper, which was copied from the source vertex.
				SGraphSubset ccSubGraph = (SGraphSubset) getConnectedComponents().get(getVertexCCId(headDummy.getId()));
				ccSubGraph.addEdge(resultedEdge);
				
				internalGraph.addEdge(resultedEdge);
				nonGraphElementIds.add(resultedEdge.getId());
				// You can restructure the graph after you have scanned the spanning forest.
				// When you restructure the graph delete star of every spanned edge, but
				// you can not use removeEdge, because the removeEdge() calls
				// removeEdge of the forest and this calls removeEdge of the spanning
				// forest tree - this can cause problems afterwards because the edge start
				// and target vertex might have been removed already
				internalGraph.deleteStar(currentEdge.getId(), null);
			}
		}
		
		/// <summary> adds a dummy vertex in specified layer.
		/// </summary>
		/// <param name="layer">which specifies the layer the new vertex in.
		/// </param>
		/// <param name="currentSource">the current source vertex.
		/// </param>
		/// <param name="currentEdgeToReplace">the edge to replace.
		/// </param>
		/// <returns> the created dummy vertex.
		/// </returns>
		/// <includecomments>false</includecomments>
		private com.tormera.modules.nlayout.graph.Vertex addLayeringDummyVertex(int layer, com.tormera.modules.nlayout.graph.Vertex currentSource, com.tormera.modules.nlayout.graph.Edge currentEdgeToReplace)
		{
			com.tormera.modules.nlayout.identification.GraphElementId ccId = getVertexCCId(currentSource.getId());
			// A helper's size along the layer axis is the largest reserved top plus bottom, or
			// left plus right, space among vertices already on that layer.
			java.util.ArrayList siblings = getVertexCollectionForLayer(ccId, layer);
			int maximumHeight = 0;
			if (siblings != null)
			{
				for (int i = 0; i < siblings.size(); i++)
				{
					com.tormera.modules.nlayout.graph.Vertex v = (com.tormera.modules.nlayout.graph.Vertex) siblings.get(i);
					// the actual distance between two layers on the same layer index depends on the graph layouting
					int verticalSpaceBetweenTwoVertices = SugiyamaAlgorithm.ourHierarchyDirection ? getVertexTDistance(v.getId()) + getVertexBDistance(v.getId()) : getVertexRDistance(v.getId()) + getVertexLDistance(v.getId());
					maximumHeight = System.Math.Max(maximumHeight, verticalSpaceBetweenTwoVertices);
				}
			}
			
			com.tormera.modules.nlayout.graph.Vertex targetVertex = factory.createVertex(myIdGenerator.getGrayId());
			targetVertex.getDescriptor().setPosition(DEFAULT_DUMMY_POSITION);
			
			if (SugiyamaAlgorithm.ourHierarchyDirection)
			{
				//follow the normal or direct hierarchy ..the maxima along the y axis
				targetVertex.getDescriptor().setSize(DEFAULT_DUMMY_SIZE.width, maximumHeight);
			}
			else
			{
				targetVertex.getDescriptor().setSize(maximumHeight, DEFAULT_DUMMY_SIZE.height);
			}
			
			// The true argument marks the info as a dummy, so vertexIsDummy reports it.
			SVertexInfo targetVertexInfo = new SVertexInfo(true, targetVertex.getDescriptor().getWidth(), targetVertex.getDescriptor().getHeight());
			targetVertexInfo.setCCId(ccId);
			targetVertex.setData(targetVertexInfo);
			internalGraph.addVertex(targetVertex);
			// The component id is set before this call so the layer list is filed under the right
			// component.
			setLayerNoToVertex(targetVertex.getId(), layer);
			
			SGraphSubset ccSubGraph = (SGraphSubset) getConnectedComponents().get(ccId);
			ccSubGraph.addVertex(targetVertex);
			com.tormera.modules.nlayout.graph.Edge createdDummyEdge = factory.createEdge(myIdGenerator.getGrayId(), currentSource, targetVertex, (com.tormera.modules.nlayout.graph.Edge.Constraints)currentEdgeToReplace.getDescriptor().getConstraints().getCopy(), null);
			// The helper edge shares the replaced edge's data object, so scanning back can find
			// the native edge id through it.
			createdDummyEdge.setData(currentEdgeToReplace.getData());
			createdDummyEdge.getDescriptor().readFrom(currentEdgeToReplace.getDescriptor());
			internalGraph.addEdge(createdDummyEdge);
			ccSubGraph.addEdge(createdDummyEdge);
			nonGraphElementIds.add(targetVertex.getId());
			nonGraphElementIds.add(createdDummyEdge.getId());
			return targetVertex;
		}
		
		/// <returns> the minimal layer index.
		/// </returns>
		public virtual int getMinLayerNo()
		{
			return minLayerNo;
		}
		
		/// <returns> the maximal layer index.
		/// </returns>
		public virtual int getMaxLayerNo()
		{
			return maxLayerNo;
		}
		
		/// <param name="ccId">the connected component id.
		/// </param>
		/// <returns> a treemap containing vertices in all levels
		/// </returns>
		public virtual java.util.TreeMap getLayeredVertexCollectionForCC(com.tormera.modules.nlayout.identification.GraphElementId ccId)
		{
			return (java.util.TreeMap) layeredVertexCollectionForConnectedComponents.get(ccId);
		}
		
		/// <param name="layerNo">a decimal integer.
		/// </param>
		/// <returns> a collection of vertices by given connected component and index of the layer.
		/// </returns>
		public virtual java.util.ArrayList getVertexCollectionForLayer(com.tormera.modules.nlayout.identification.GraphElementId ccId, int layerNo)
		{
			java.util.TreeMap levels = (java.util.TreeMap) layeredVertexCollectionForConnectedComponents.get(ccId);
			if (levels == null)
				return null;
			return (java.util.ArrayList) levels.get(new java.lang.Integer(layerNo));
		}
		
		/// <param name="vertexId">a vertex id.
		/// </param>
		/// <param name="layerNo">a decimal integer.
		/// </param>
		/// <returns> a collection of predecessors to specified vertex located in given layer.
		/// </returns>
		public virtual java.util.ArrayList getLayeredPredecessors(com.tormera.modules.nlayout.identification.GraphElementId vertexId, int layerNo)
		{
			return getLayeredRelatedVertices(vertexId, layerNo, 1);
		}
		
		/// <param name="vertexId">a vertex id.
		/// </param>
		/// <param name="layerNo">a decimal integer.
		/// </param>
		/// <returns> a collection of successors to specified vertex located in given layer.
		/// </returns>
		public virtual java.util.ArrayList getLayeredSuccessors(com.tormera.modules.nlayout.identification.GraphElementId vertexId, int layerNo)
		{
			return getLayeredRelatedVertices(vertexId, layerNo, - 1);
		}
		
		/// <includecomments>false</includecomments>
		private java.util.ArrayList getLayeredRelatedVertices(com.tormera.modules.nlayout.identification.GraphElementId vertexId, int layerNo, int delta)
		{
			java.util.ArrayList relatedVertices = new java.util.ArrayList();
			java.util.List incidentVertices = internalGraph.getIncidentVertices(vertexId);
			if (incidentVertices == null)
			{
				return relatedVertices;
			}
			
			for (java.util.Iterator i = incidentVertices.iterator(); i.hasNext(); )
			{
				com.tormera.modules.nlayout.graph.Vertex currentVertex = (com.tormera.modules.nlayout.graph.Vertex) i.next();
				int targetLayer = getVertexInfoFor(currentVertex.getId()).getLayerNo();
				// Predecessors sit one layer below, delta 1; successors one layer above, delta -1.
				if (layerNo - targetLayer == delta)
				{
					relatedVertices.add(currentVertex);
				}
			}
			
			return relatedVertices;
		}
		
		/// <includecomments>false</includecomments>
		/// <returns> the number of edge crossings for specified layer.
		/// </returns>
		public virtual int calculateEdgeCrossings(int layerNo, com.tormera.modules.nlayout.identification.GraphElementId ccId)
		{
			return calculateEdgeCrossings(layerNo, (java.util.TreeMap) layeredVertexCollectionForConnectedComponents.get(ccId));
		}
		
		/// <param name="layeredAndSortedVertices">each level of the map contains sorted by relative position vertices
		/// </param>
		/// <returns> the number of edge crossings for specified layer.
		/// </returns>
		public virtual int calculateEdgeCrossings(int layerNo, java.util.TreeMap layeredAndSortedVertices)
		{
			// Layers outside the global range have no crossings to count.
			if (layerNo < minLayerNo || layerNo > maxLayerNo)
			{
				return 0;
			}
			
			int edgeCrossings = 0;
			java.util.ArrayList edgesToNextLayerIds = new java.util.ArrayList();
			java.util.ArrayList vertexCollectionForCurrentLayer = (java.util.ArrayList) layeredAndSortedVertices.get(new java.lang.Integer(layerNo));
			if (vertexCollectionForCurrentLayer == null)
			{
				return 0;
			}
			
			for (int k = 0; k < vertexCollectionForCurrentLayer.size(); k++)
			{
				// Collects only edges going to layer layerNo + 1, ignored edges excluded.
				com.tormera.modules.nlayout.geometry.ListUtil.addAll(edgesToNextLayerIds, getEdgesToNextLayer(((com.tormera.modules.nlayout.graph.Vertex) vertexCollectionForCurrentLayer.get(k)).getId(), layerNo));
			}
			
			for (int i = 0, size = edgesToNextLayerIds.size(); i < size; i++)
			{
				com.tormera.modules.nlayout.graph.Edge iEdge = internalGraph.getEdge((com.tormera.modules.nlayout.identification.GraphElementId) edgesToNextLayerIds.get(i));
				com.tormera.modules.nlayout.identification.GraphElementId startId = iEdge.getStart().getId();
				int iFirstVertPos, iSecondVertPos;
				// Each edge is read from its end on this layer to its end on the next, whichever
				// way it points.
				if (getVertexLayerNo(startId) == layerNo)
				{
					iFirstVertPos = getVertexRelativePosition(startId);
					iSecondVertPos = getVertexRelativePosition(iEdge.getEnd().getId());
				}
				else
				{
					iFirstVertPos = getVertexRelativePosition(iEdge.getEnd().getId());
					iSecondVertPos = getVertexRelativePosition(startId);
				}
				for (int j = i + 1; j < size; j++)
				{
					com.tormera.modules.nlayout.graph.Edge jEdge = internalGraph.getEdge((com.tormera.modules.nlayout.identification.GraphElementId) edgesToNextLayerIds.get(j));
					startId = jEdge.getStart().getId();
					int jFirstVertPos, jSecondVertPos;
					if (getVertexLayerNo(startId) == layerNo)
					{
						jFirstVertPos = getVertexRelativePosition(startId);
						jSecondVertPos = getVertexRelativePosition(jEdge.getEnd().getId());
					}
					else
					{
						jFirstVertPos = getVertexRelativePosition(jEdge.getEnd().getId());
						jSecondVertPos = getVertexRelativePosition(startId);
					}
					// Two edges cross when their order flips between the layers: positions 0 to 3
					// and 2 to 1 give (0-2)*(3-1) = -4, a crossing; shared end points give 0 and
					// are not counted.
					if ((iFirstVertPos - jFirstVertPos) * (iSecondVertPos - jSecondVertPos) < 0)
					{
						edgeCrossings++;
					}
				}
			}
			return edgeCrossings;
		}
		
		/**
		* @return the number of edge crossings at all
		* */
		public virtual int calculateEdgeCrossings(com.tormera.modules.nlayout.identification.GraphElementId ccId)
		{
			int edgeCrossings = 0;
			
			// The last layer is left out because its edges would go to a layer past maxLayerNo.
			for (int layerNo = minLayerNo; layerNo < maxLayerNo; layerNo++) // last layer has no crossings edges
			{
				edgeCrossings += calculateEdgeCrossings(layerNo, ccId);
			}
			return edgeCrossings;
		}
		
		/// <includecomments>false</includecomments>
		/// <returns> a list which contains all <code>GraphElementId</code>s of
		/// Edges between specified vertex and next layer.
		/// </returns>
		public virtual java.util.ArrayList getEdgesToNextLayer(com.tormera.modules.nlayout.identification.GraphElementId vertexId, int layerNo)
		{
			return getLayeredRelatedEdges(vertexId, layerNo, 1);
		}
		
		
		/// <includecomments>false</includecomments>
		private java.util.ArrayList getLayeredRelatedEdges(com.tormera.modules.nlayout.identification.GraphElementId vertexId, int layerNo, int delta)
		{
			java.util.ArrayList relatedEdges = new java.util.ArrayList();
			java.util.List incidentEdges = internalGraph.getIncidentEdges(vertexId);
			for (java.util.Iterator i = incidentEdges.iterator(); i.hasNext(); )
			{
				com.tormera.modules.nlayout.graph.Edge currentEdge = (com.tormera.modules.nlayout.graph.Edge) i.next();
				// Ignored edges, including self loops, never add crossings.
				if (edgeIsIgnored(currentEdge.getId()))
				{
					continue;
				}
				
				com.tormera.modules.nlayout.graph.Vertex otherVertex = (com.tormera.modules.nlayout.graph.Vertex) currentEdge.getAnotherEndPoint(vertexId);
				int targetLayer = getVertexInfoFor(otherVertex.getId()).getLayerNo();
				if (targetLayer - layerNo == delta)
				{
					relatedEdges.add(currentEdge.getId());
				}
			}
			
			return relatedEdges;
		}
		
		/// <summary> sorts given collection of vertices with relative position.
		/// </summary>
		/// <param name="vertices">given collection of vertices.
		/// </param>
		/// <returns> the sorted collection.
		/// </returns>
		/// <includecomments>true</includecomments>
		public virtual java.util.ArrayList sortVerticesAccordingToRelativePosition(java.util.ArrayList vertices)
		{
			java.util.ArrayList sortedVertices = new java.util.ArrayList();
			for (int i = 0; i < vertices.size(); i++)
			{
				com.tormera.modules.nlayout.graph.Vertex currentVertex = (com.tormera.modules.nlayout.graph.Vertex) vertices.get(i);
				int relativeVertexPos = getVertexRelativePosition(currentVertex.getId());
				// Insertion sort; a vertex goes before the first one with a strictly greater
				// position, so equal positions keep input order.
				int j = 0;
				for (; j < sortedVertices.size(); j++)
				{
					com.tormera.modules.nlayout.graph.Vertex sortedVertex = (com.tormera.modules.nlayout.graph.Vertex) sortedVertices.get(j);
					int sortedVertexPos = getVertexRelativePosition(sortedVertex.getId());
					if (sortedVertexPos > relativeVertexPos)
					{
						sortedVertices.add(j, currentVertex);
						break;
					}
				}
				
				// Reached when no larger position was found, so the vertex is added at the end.
				if (j == sortedVertices.size())
				{
					sortedVertices.add(currentVertex);
				}
			}
			
			return sortedVertices;
		}
		
		
		/// <summary> sets the absolute coordinates of all graph vertices.
		/// </summary>
		public virtual void  setAbsoluteVertexCoordinates()
		{
			for (java.util.Iterator i = internalGraph.verticesIds(); i.hasNext(); )
			{
				com.tormera.modules.nlayout.graph.Vertex v = internalGraph.getVertex((com.tormera.modules.nlayout.identification.GraphElementId) i.next());
				SVertexInfo vInfo = (SVertexInfo) v.getData();
				v.getDescriptor().setPosition(vInfo.getRealPosition());
			}
		}
		
		
		/// <summary> calculates all bodies of all internal graph vertices.
		/// </summary>
		public virtual void  calculateDefaultEdgeBodies()
		{
			// Loops are drawn first, before every other edge.
			for (java.util.Iterator i = internalGraph.edgesIds(); i.hasNext(); )
			{
				com.tormera.modules.nlayout.graph.Edge iEdge = internalGraph.getEdge((com.tormera.modules.nlayout.identification.GraphElementId) i.next());
				if (iEdge.isLoop())
				{
					iEdge.calculateDefaultBody();
				}
			}
			
			for (java.util.Iterator i = internalGraph.edgesIds(); i.hasNext(); )
			{
				com.tormera.modules.nlayout.graph.Edge iEdge = internalGraph.getEdge((com.tormera.modules.nlayout.identification.GraphElementId) i.next());
				if (!iEdge.isLoop())
				{
					iEdge.calculateDefaultBody();
				}
			}
		}
		
		
		/// <summary> returns a container vector of two vectors, containing vertices intersecting specified edge.
		/// </summary>
		/// <param name="edge">the edge to check.
		/// </param>
		/// <returns> a container ArrayList of two ArrayLists.
		/// </returns>
		public virtual java.util.ArrayList[] getIntersectedVertices(com.tormera.modules.nlayout.graph.Edge edge)
		{
			// Index 0 holds vertices on the source layer crossed by the edge, index 1 those on the
			// target layer; dummies and the edge's own end are left out.
			java.util.ArrayList[] result = new java.util.ArrayList[2];
			java.util.ArrayList sourceVertexList = new java.util.ArrayList();
			java.util.ArrayList targetVertexList = new java.util.ArrayList();
			com.tormera.modules.nlayout.identification.GraphElementId ccId = getVertexInfoFor(edge.getStart().getId()).getCCId();
			com.tormera.modules.nlayout.identification.GraphElementId sourceVertexId = edge.getStart().getId();
			com.tormera.modules.nlayout.identification.GraphElementId targetVertexId = edge.getEnd().getId();
			int sourceVertexLayer = getVertexLayerNo(sourceVertexId);
			int targetVertexLayer = getVertexLayerNo(targetVertexId);
			
			// The quick x check widens the edge's span by each end's XDistance.
			com.tormera.modules.nlayout.geometry.LineSegment edgeSegment = getXSegmentWithConsiderationOnXDistance(edge);
			
			java.util.ArrayList sourceVertexLayerCollection = getVertexCollectionForLayer(ccId, sourceVertexLayer);
			java.util.ArrayList targetVertexLayerCollection = getVertexCollectionForLayer(ccId, targetVertexLayer);
			
			// The rectangle comes from the shared pool and is returned at the end; an exception in
			// between keeps it from being returned.
			java.awt.Rectangle myRectangle = (java.awt.Rectangle) com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager().getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)));
			for (java.util.Iterator sourceVertexLayerCollectionEnumerator = sourceVertexLayerCollection.iterator(); sourceVertexLayerCollectionEnumerator.hasNext(); )
			{
				com.tormera.modules.nlayout.graph.Vertex testVertex = (com.tormera.modules.nlayout.graph.Vertex) sourceVertexLayerCollectionEnumerator.next();
				if (vertexIsDummy(testVertex.getId()))
				// In this loop no dummies are tested in their intersections with edeges
				// so any dummy is omitted in here
				{
					continue;
				}
				// First look only at vertices ranging on x axis to speed up rendering
				if (edgeSegment.segmentContainsPoint(getVertexX(testVertex.getId())))
				{
					// An edge cannnot intersect with its own end points
					if (Utilities.callCompareTo((java.lang.Comparable) testVertex.getId(), sourceVertexId) == 0)
					{
						continue;
					}
					
					if (edge.getBody().intersectsWithRectangle(testVertex.getBoundsTo(myRectangle)))
					{
						sourceVertexList.add(testVertex);
					}
				}
			}// end of sourceVertexLayerCollection.iterator()
			
			for (java.util.Iterator targetVertexLayerCollectionEnumerator = targetVertexLayerCollection.iterator(); targetVertexLayerCollectionEnumerator.hasNext(); )
			{
				com.tormera.modules.nlayout.graph.Vertex testVertex = (com.tormera.modules.nlayout.graph.Vertex) targetVertexLayerCollectionEnumerator.next();
				if (vertexIsDummy(testVertex.getId()))
				{
					continue;
				}
				
				// First look only at vertices ranging on x axis to speed up rendering
				if (edgeSegment.segmentContainsPoint(getVertexX(testVertex.getId())))
				{
					// An edge cannnot intersect with its own end point
					if (Utilities.callCompareTo((java.lang.Comparable) testVertex.getId(), targetVertexId) == 0)
					{
						continue;
					}
					
                    if (edge.getBody().intersectsWithRectangle(testVertex.getBoundsTo(myRectangle)))
					{
						targetVertexList.add(testVertex);
					}
				}
			}// end of targetVertex.iterator()
			com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager().addObject(myRectangle);
			
            result[0] = sourceVertexList;
			result[1] = targetVertexList;
			return result;
		}
		
		
		/// <returns> a segment of x whose extremums are extended with edge's XDistances
		/// </returns>
		private com.tormera.modules.nlayout.geometry.LineSegment getXSegmentWithConsiderationOnXDistance(com.tormera.modules.nlayout.graph.Edge edge)
		{
			com.tormera.modules.nlayout.identification.GraphElementId sourceVertexId = edge.getStart().getId();
			com.tormera.modules.nlayout.identification.GraphElementId targetVertexId = edge.getEnd().getId();
			int sourceVertexX = getVertexX(sourceVertexId);
			int targetVertexX = getVertexX(targetVertexId);
			int sXDistance = getVertexXDistance(sourceVertexId);
			int tXDistance = getVertexXDistance(targetVertexId);
			com.tormera.modules.nlayout.geometry.LineSegment result = null;
			// Example: source x 100, XDistance 10, target x 40, XDistance 5 give the segment 35 to
			// 110.
			if (sourceVertexX < targetVertexX)
			{
				result = new com.tormera.modules.nlayout.geometry.LineSegment(sourceVertexX - sXDistance, targetVertexX + tXDistance);
			}
			else
			{
				result = new com.tormera.modules.nlayout.geometry.LineSegment(targetVertexX - tXDistance, sourceVertexX + sXDistance);
			}
			return result;
		}
		
		
		/// <summary> bends specified edge as soon as there is not enough space for this edge.
		/// </summary>
		/// <param name="edge">the edge to bend.
		/// </param>
		/// <param name="firstBend">a <code>Point</code> obect.
		/// </param>
		/// <param name="secondBend">a <code>Point</code> obect.
		/// </param>
		/// <param name="ccId">a <code>GraphElementId</code> obect.
		/// </param>
		public virtual void  bendEdge(com.tormera.modules.nlayout.graph.Edge edge, java.awt.Point firstBend, java.awt.Point secondBend, com.tormera.modules.nlayout.identification.GraphElementId ccId)
		{
			object edgeData = null;
			// A helper edge keeps its shared data so the native edge stays reachable; a real edge
			// gets a new SEdgeInfo wrapping itself.
			if (isEdgeRepresented(edge.getId()))
			{
				edgeData = edge.getData();
			}
			else
			{
				edgeData = new SEdgeInfo(edge);
			}
			
			// Create first dummy vertex
			SVertexInfo dummyVertexInfo = new SVertexInfo(true, DEFAULT_DUMMY_SIZE.width, DEFAULT_DUMMY_SIZE.height);
			dummyVertexInfo.setX(firstBend.x);
			dummyVertexInfo.setY(firstBend.y);
			dummyVertexInfo.setCCId(ccId);
			
			com.tormera.modules.nlayout.graph.Vertex dummyVertex = factory.createVertex(myIdGenerator.getGrayId());
			dummyVertex.getDescriptor().setPosition(firstBend);
			dummyVertex.getDescriptor().setSize(DEFAULT_DUMMY_SIZE);
			dummyVertex.setData(dummyVertexInfo);

			// The component must already be in the map; a missing ccId makes ccSubGraph null here.
			SGraphSubset ccSubGraph = (SGraphSubset) getConnectedComponents().get(ccId);

            ccSubGraph.addVertex(dummyVertex);
			
			internalGraph.addVertex(dummyVertex);
			nonGraphElementIds.add(dummyVertex.getId());
			
			// Create second dummy vertex
			SVertexInfo dummyVertexInfo2 = new SVertexInfo(true, DEFAULT_DUMMY_SIZE.width, DEFAULT_DUMMY_SIZE.height);
			dummyVertexInfo2.setX(secondBend.x);
			dummyVertexInfo2.setY(secondBend.y);
			dummyVertexInfo2.setCCId(ccId);
			
			com.tormera.modules.nlayout.graph.Vertex dummyVertex2 = factory.createVertex(myIdGenerator.getGrayId());
			dummyVertex2.getDescriptor().setPosition(secondBend);
			dummyVertex2.getDescriptor().setSize(DEFAULT_DUMMY_SIZE);
			dummyVertex2.setData(dummyVertexInfo2);
			ccSubGraph.addVertex(dummyVertex2);
			
			internalGraph.addVertex(dummyVertex2);
			nonGraphElementIds.add(dummyVertex2.getId());
			
			// Set new edges
			com.tormera.modules.nlayout.graph.Edge nativeEdge = null;
			// Three helper edges form start, first bend, second bend, end; all share one data
			// object and are all recorded as helpers.
			nativeEdge = factory.createEdge(myIdGenerator.getGrayId(), edge.getStart(), dummyVertex, (com.tormera.modules.nlayout.graph.Edge.Constraints)edge.getDescriptor().getConstraints().getCopy(), null);
			nativeEdge.setData(edgeData);
			internalGraph.addEdge(nativeEdge);
			nativeEdge.calculateDefaultBody();
			nonGraphElementIds.add(nativeEdge.getId());
			ccSubGraph.addEdge(nativeEdge);
			
			nativeEdge = factory.createEdge(myIdGenerator.getGrayId(), dummyVertex, dummyVertex2, (com.tormera.modules.nlayout.graph.Edge.Constraints)edge.getDescriptor().getConstraints().getCopy(), null);
			nativeEdge.setData(edgeData);
			internalGraph.addEdge(nativeEdge);
			nativeEdge.calculateDefaultBody();
			nonGraphElementIds.add(nativeEdge.getId());
			ccSubGraph.addEdge(nativeEdge);
			
			nativeEdge = factory.createEdge(myIdGenerator.getGrayId(), dummyVertex2, edge.getEnd(), (com.tormera.modules.nlayout.graph.Edge.Constraints)edge.getDescriptor().getConstraints().getCopy(), null);
			nativeEdge.setData(edgeData);
			internalGraph.addEdge(nativeEdge);
			nativeEdge.calculateDefaultBody();
			nonGraphElementIds.add(nativeEdge.getId());
			ccSubGraph.addEdge(nativeEdge);
			
			// The original edge is deleted last, after its ends were used to build the new chain.
			internalGraph.deleteStar(edge.getId(), null);
		}
		
		
		/// <summary> returns list of IDs of connected components sorted by theirs cardinality.
		/// </summary>
		/// <returns> list of IDs of connected components sorted by theirs cardinality.
		/// </returns>
		public virtual java.util.ArrayList getConnectedComponentsSortedByCardinality()
		{
			// Built once and cached; later changes to the components do not reorder it.
			if (ccCollection == null)
			{
				fillCCCollection();
			}
			return ccCollection;
		}
		
		
		/// <summary> fills in ccCollection with cc sorted by their cardinality.
		/// </summary>
		private void  fillCCCollection()
		{
			ccCollection = new java.util.ArrayList();
			java.util.ArrayList cardinalityCollection = new java.util.ArrayList();
			for (java.util.Iterator subGraphsIterator = ccSubgraphs.keySet().iterator(); subGraphsIterator.hasNext(); )
			{
				SGraphSubset ccSubgraph = (SGraphSubset) ccSubgraphs.get(subGraphsIterator.next());
				int currentSize = ccSubgraph.getVerticesAmount();
				int j = 0;
				for (; j < cardinalityCollection.size(); j++)
				{
					// Stops at the first smaller count, so a subgraph goes after all with an equal
					// or larger count: largest first, equal counts in key order.
					if (((java.lang.Integer) cardinalityCollection.get(j)).intValue() < currentSize)
						break;
				}
				
				if (j == cardinalityCollection.size())
				{
					cardinalityCollection.add(new java.lang.Integer(currentSize));
					ccCollection.add(ccSubgraph);
				}
				else
				{
					cardinalityCollection.add(j, new java.lang.Integer(currentSize));
					ccCollection.add(j, ccSubgraph);
				}
			}
		}
		
		
		/// <summary> scan from internalGraph to produce ccSubgraphs sorted by id.
		/// </summary>
		private void  fillCCSubgraphs()
		{
			ccSubgraphs = new java.util.TreeMap();
			java.util.TreeMap visitedElements = new java.util.TreeMap();
			for (java.util.Iterator verticesIterator = internalGraph.verticesIds(); verticesIterator.hasNext(); )
			{
				// Vertex and edge ids share one map, so a vertex id must never equal an edge id.
				visitedElements.put(verticesIterator.next(), java.lang.Boolean.FALSE);
			}
			for (java.util.Iterator edgesIterator = internalGraph.edgesIds(); edgesIterator.hasNext(); )
			{
				visitedElements.put(edgesIterator.next(), java.lang.Boolean.FALSE);
			}
			
			// the ccRoot is entry vertex of the connected graph
			java.util.List ccRoots = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getTopolotyManager().getConnectedComponentsRoots(internalGraph);
			for (java.util.Iterator i = ccRoots.iterator(); i.hasNext(); )
			{
				com.tormera.modules.nlayout.graph.Vertex ccRoot = internalGraph.getVertex((com.tormera.modules.nlayout.identification.GraphElementId) i.next());
				SGraphSubset subGraph = new SGraphSubset(myIdGenerator.getGrayId());
				fillSubGraph(ccRoot, subGraph, visitedElements);
				ccSubgraphs.put(subGraph.getId(), subGraph);
			}
		}
		
		/// <returns> TreeMap containing connected components (SGraph).
		/// </returns>
		public virtual java.util.TreeMap getConnectedComponents()
		{
			if (ccSubgraphs == null)
			{
				fillCCSubgraphs();
			}
			return ccSubgraphs;
		}
		
		/// <summary> produces connected components.
		/// </summary>
		/// <param name="vertex">a starting vertex.
		/// </param>
		/// <param name="graph">a subgraph.
		/// </param>
		/// <param name="visitedElements">map with containing all vertices and edges.
		/// </param>
		private void  fillSubGraph(com.tormera.modules.nlayout.graph.Vertex vertex, SGraphSubset graph, java.util.TreeMap visitedElements)
		{
			com.tormera.modules.nlayout.identification.GraphElementId vertexId = vertex.getId();
			// Every incident vertex or edge id must be in visitedElements; an id left out makes
			// the Boolean cast fail on null.
			if (((java.lang.Boolean) visitedElements.get(vertexId)).booleanValue())
				return ;
			
			graph.addVertex(vertex);
			visitedElements.put(vertexId, java.lang.Boolean.TRUE);
			
			java.util.List incidentEdges = internalGraph.getIncidentEdges(vertexId);
			for (java.util.Iterator i = incidentEdges.iterator(); i.hasNext(); )
			{
				com.tormera.modules.nlayout.graph.Edge edge = (com.tormera.modules.nlayout.graph.Edge) i.next();
				if (((java.lang.Boolean) visitedElements.get(edge.getId())).booleanValue())
				{
					continue;
				}
				
				graph.addEdge(edge);
				visitedElements.put(edge.getId(), java.lang.Boolean.TRUE);
			}
			
			java.util.List incidentVertices = internalGraph.getIncidentVertices(vertexId);
			for (java.util.Iterator i = incidentVertices.iterator(); i.hasNext(); )
			{
				// Recursion goes one level deeper per vertex along a path, so very long chains can
				// use up the stack.
				fillSubGraph((com.tormera.modules.nlayout.graph.Vertex) i.next(), graph, visitedElements);
			}
		}
		
		/// <returns> TreeMap containing all connected components' real and distances bounds.
		/// </returns>
		public virtual java.util.TreeMap calculateCCsBounds()
		{
			java.util.TreeMap nativeCCsBounds = new java.util.TreeMap();
			// Uses ccSubgraphs directly, so a components call must have filled it first.
			for (java.util.Iterator i = ccSubgraphs.keySet().iterator(); i.hasNext(); )
			{
				com.tormera.modules.nlayout.identification.GraphElementId id = (com.tormera.modules.nlayout.identification.GraphElementId) i.next();
				java.awt.Rectangle bounds = ((SGraphSubset) ccSubgraphs.get(id)).getBounds();
				nativeCCsBounds.put(id, bounds);
			}
			return nativeCCsBounds;
		}

        private java.util.Iterator getExternalVertices()
		{
			// For a GraphSubset, the selector 1 picks vertices and 2 picks edges.
			return isScannedFromExternalGraph ? ((com.tormera.modules.nlayout.graph.Graph) rootGraphElement).vertices() : ((com.tormera.modules.nlayout.graph.GraphSubset) rootGraphElement).get((sbyte) 1);
		}
		private java.util.Iterator getExternalEdges()
		{
			return isScannedFromExternalGraph ? ((com.tormera.modules.nlayout.graph.Graph) rootGraphElement).edges() : ((com.tormera.modules.nlayout.graph.GraphSubset) rootGraphElement).get((sbyte) 2);
		}
		private com.tormera.modules.nlayout.graph.Vertex getExternalVertex(com.tormera.modules.nlayout.identification.GraphElementId id)
		{
            return isScannedFromExternalGraph ? ((com.tormera.modules.nlayout.graph.Graph) rootGraphElement).getVertex(id) : (com.tormera.modules.nlayout.graph.Vertex)((com.tormera.modules.nlayout.graph.GraphSubset) rootGraphElement).get(id, (sbyte) 1);
		}
		private com.tormera.modules.nlayout.graph.Edge getExternalEdge(com.tormera.modules.nlayout.identification.GraphElementId id)
		{
            return isScannedFromExternalGraph ? ((com.tormera.modules.nlayout.graph.Graph) rootGraphElement).getEdge(id) : (com.tormera.modules.nlayout.graph.Edge)((com.tormera.modules.nlayout.graph.GraphSubset) rootGraphElement).get(id, (sbyte) 2);
		}
		private com.tormera.modules.nlayout.identification.GraphElementId getExternalGraphId()
		{
			return isScannedFromExternalGraph ? ((com.tormera.modules.nlayout.graph.Graph) rootGraphElement).getId() : null;
		}
		
		/// <returns> prepared string.
		/// </returns>
		public override System.String ToString()
		{
			java.lang.StringBuffer sbR = new java.lang.StringBuffer("SGraph: internalgraph =\n");
			sbR.append(internalGraph.ToString());
			sbR.append("\n\tAdditionalInformation: Vertices info\n");
			for (java.util.Iterator vertexIterator = internalGraph.verticesIds(); vertexIterator.hasNext(); )
			{
				com.tormera.modules.nlayout.identification.GraphElementId tmpVertexId = (com.tormera.modules.nlayout.identification.GraphElementId) vertexIterator.next();
				SVertexInfo seInfo = (SVertexInfo) internalGraph.getVertex(tmpVertexId).getData();
				sbR.append("\tvertId = ");
				sbR.append(tmpVertexId);
				sbR.append("; info = ");
				sbR.append(seInfo);
			}
			
			sbR.append("\n\tAdditionalInformation: Edges info\n");
			for (java.util.Iterator i = internalGraph.edgesIds(); i.hasNext(); )
			{
				com.tormera.modules.nlayout.identification.GraphElementId tmpEdgeId = (com.tormera.modules.nlayout.identification.GraphElementId) i.next();
				SEdgeInfo seInfo = (SEdgeInfo) internalGraph.getEdge(tmpEdgeId).getData();
				sbR.append("\tedgeId = ");
				sbR.append(tmpEdgeId);
				sbR.append("; info = ");
				sbR.append(seInfo);
				sbR.append("; body = ");
				sbR.append(internalGraph.getEdge(tmpEdgeId).getBody());
				sbR.append("\n");
			}
			
			sbR.append("\n\tconnected components\n");
			// Reads ccSubgraphs directly and needs it filled.
			for (java.util.Iterator connectedComponentsIter = ccSubgraphs.keySet().iterator(); connectedComponentsIter.hasNext(); )
			{
				sbR.append(ccSubgraphs.get(connectedComponentsIter.next()));
			}
			return sbR.ToString();
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
