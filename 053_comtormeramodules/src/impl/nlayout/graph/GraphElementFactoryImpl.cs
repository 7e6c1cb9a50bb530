/*
 * Creates the concrete graph objects behind the layout interfaces, so callers get vertices, edges,
 * graphs, subsets, trees, forests, constraint sets, edge segments, labels, info records and info
 * stores without naming implementation classes. Most methods call a single constructor directly.
 * createShape instead looks up a Shape.Creator through the layout service manager and lets it
 * build the shape.
 */
namespace com.tormera.modules.impl.nlayout.graph
{
	using com.ms.vjsharp.cor;
	using System;
	
	
	[JavaInterfaces("1;com/tormera/modules/nlayout/graph/GraphElementFactory;")]
	public class GraphElementFactoryImpl : com.tormera.modules.nlayout.graph.GraphElementFactory
	{
		public GraphElementFactoryImpl() : base()
		{
		}
		
		public virtual com.tormera.modules.nlayout.graph.Vertex createVertex(com.tormera.modules.nlayout.identification.GraphElementId id)
		{
			return new VertexImpl(id);
		}
		
		public virtual com.tormera.modules.nlayout.graph.Vertex createVertex(com.tormera.modules.nlayout.identification.GraphElementId id, java.awt.Point position, java.awt.Dimension size)
		{
			return new VertexImpl(id, position, size);
		}
		
		public virtual com.tormera.modules.nlayout.graph.Vertex.Constraints createVertexConstraints()
		{
			return new VertexImpl.ConstraintsImpl();
		}
		
		public virtual com.tormera.modules.nlayout.graph.Edge createEdge(com.tormera.modules.nlayout.identification.GraphElementId id, com.tormera.modules.nlayout.graph.GraphElement start, com.tormera.modules.nlayout.graph.GraphElement end)
		{
			// Passes null constraints and a null body structure, so the edge descriptor creates
			// default constraints and the body is built from a null structure; loops and
			// side-affixed ends still get their special body classes.
			return createEdge(id, start, end, null, null);
		}
		
		public virtual com.tormera.modules.nlayout.graph.Edge createEdge(com.tormera.modules.nlayout.identification.GraphElementId id, com.tormera.modules.nlayout.graph.GraphElement start, com.tormera.modules.nlayout.graph.GraphElement end, com.tormera.modules.nlayout.graph.Edge.Constraints constraints, java.util.List bodyStructure)
		{
			// EdgeImpl chooses the body class inside its constructor from start and end, so both
			// must be non-null and have ids at this point.
			return new EdgeImpl(id, start, end, constraints, bodyStructure);
		}
		
		public virtual com.tormera.modules.nlayout.graph.Edge.Constraints createEdgeConstraints()
		{
			return new EdgeImpl.ConstraintsImpl();
		}
		
		public virtual com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine createEdgeSegmentLine()
		{
			return new impl.nlayout.graph.edge.EdgeSegmentLineImpl();
		}
		
		public virtual com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine createEdgeSegmentLine(java.awt.Point outPoint, java.awt.Point inPoint)
		{
			return new impl.nlayout.graph.edge.EdgeSegmentLineImpl(outPoint, inPoint);
		}
		
		public virtual com.tormera.modules.nlayout.graph.edge.EdgeSegmentRotatedBox createEdgeSegmentRotatedBox()
		{
			return new impl.nlayout.graph.edge.EdgeSegmentRotatedBoxImpl();
		}
		
		public virtual com.tormera.modules.nlayout.graph.edge.EdgeSegmentStableBox createEdgeSegmentStableBox()
		{
			return new impl.nlayout.graph.edge.EdgeSegmentStableBoxImpl();
		}
		
		public virtual com.tormera.modules.nlayout.graph.edge.BoxAttachPermission createBoxAttachPermission()
		{
			return new impl.nlayout.graph.edge.BoxAttachPermissionImpl();
		}
		
		public virtual com.tormera.modules.nlayout.graph.edge.Label createEdgeLabel(java.awt.Point position, java.awt.Dimension size)
		{
			return new impl.nlayout.graph.edge.LabelImpl(position, size);
		}
		
		public virtual com.tormera.modules.nlayout.graph.Vertex.Info createVertexInfo(com.tormera.modules.nlayout.identification.GraphElementId vertexId)
		{
			return new VertexImpl.InfoImpl(vertexId);
		}
		
		public virtual com.tormera.modules.nlayout.graph.Vertex.Info createVertexInfo(com.tormera.modules.nlayout.identification.GraphElementId vertexId, java.awt.Point position, java.awt.Dimension size)
		{
			// Position and size are set through the info's setters after construction.
			VertexImpl.InfoImpl vi = new VertexImpl.InfoImpl(vertexId);
			
			vi.setPosition(position);
			vi.setSize(size);
			return vi;
		}

		public virtual com.tormera.modules.nlayout.graph.Edge.Info createEdgeInfo(com.tormera.modules.nlayout.identification.GraphElementId edgeId)
		{
			// The start and end ids stay unset until readFromEdge or the setters fill them.
			return new EdgeImpl.InfoImpl(edgeId);
		}
		
		public virtual com.tormera.modules.nlayout.graph.Edge.Info createEdgeInfo(com.tormera.modules.nlayout.identification.GraphElementId edgeId, com.tormera.modules.nlayout.identification.GraphElementId startId, com.tormera.modules.nlayout.identification.GraphElementId endId)
		{
			return new EdgeImpl.InfoImpl(edgeId, startId, endId);
		}
		
		public virtual com.tormera.modules.nlayout.graph.edge.Label.Descriptor createLabelInfo()
		{
			// A label info record is a plain label descriptor.
			return new impl.nlayout.graph.edge.LabelImpl.DescriptorImpl();
		}
		
		public virtual com.tormera.modules.nlayout.graph.InfoStore createInfoStore()
		{
			return new InfoStoreImpl();
		}
		
		public virtual com.tormera.modules.nlayout.graph.Shape createShape(System.Object areaObject)
		{
			// The creator is fetched from the service manager on every call, so whichever
			// implementation is registered decides what shape type results.
			com.tormera.modules.nlayout.graph.Shape.Creator shapeCreator = (com.tormera.modules.nlayout.graph.Shape.Creator) com.tormera.modules.nlayout.LayoutAccess.getServiceManager().getImplementation(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.graph.Shape.Creator)));
			
			return shapeCreator.createShape(areaObject);
		}
		
		public virtual com.tormera.modules.nlayout.graph.Graph createGraph(com.tormera.modules.nlayout.identification.GraphElementId id)
		{
			return new GraphImpl(id);
		}
		
		public virtual com.tormera.modules.nlayout.graph.Graph createGraph(com.tormera.modules.nlayout.identification.GraphElementId id, java.awt.Point position, java.awt.Dimension size)
		{
			return new GraphImpl(id, position, size);
		}
		
		public virtual com.tormera.modules.nlayout.graph.GraphSubset createGraphSubset()
		{
			return new GraphSubsetImpl();
		}
		
		public virtual com.tormera.modules.nlayout.graph.Tree createTree(com.tormera.modules.nlayout.identification.GraphElementId id)
		{
			return new TreeImpl(id);
		}
		
		public virtual com.tormera.modules.nlayout.graph.Forest createForest()
		{
			return new ForestImpl();
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
