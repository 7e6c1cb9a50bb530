/*
 * Runs the legacy layout engine on a request's graph and writes the result back into that same
 * graph. Vertices and edges are copied into layout nodes and links from the shared factory, with
 * maps from each copy back to its source. After the engine runs, each vertex takes its node's size
 * and position and each edge's body is rebuilt from its link's points.
 */
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.algorithm;
using com.tormera.modules.nlayout.@event;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.graph.edge;
using java.util;
using com.ms.vjsharp.lang;

namespace com.tormera.modules.impl.nlayout.alg.legacy
{
	public class LegacyAlgorithm : Algorithm
	{
		public virtual bool doLayout(ManagerRequest request, ManagerResponse response)
		{
			// A null request or response returns false with nothing changed.
			if (request == null || response == null)
			{
				return false;
			}
	
			// get layout factory if possible    
			com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutFactory layoutFactory = com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutFactory.getInstance();
			// Without a registered factory a LayoutFactoryImpl is made, and its constructor calls
			// setInstance with itself.
			if (layoutFactory == null)
			{
				layoutFactory = new LayoutFactoryImpl();
			}
		
			Graph graph = request.getGraph();
		
			// nodeMapping runs from layout node to vertex for writing results back;
			// nodeToOriginalNodeMap runs the other way so edges can find their layout endpoints.
			Map nodeMapping = new HashMap();
		
			Vector nodes = new Vector(graph.getVerticesAmount());
		
			Map nodeToOriginalNodeMap = new HashMap();
			Iterator verIt = graph.vertices();
			while (verIt.hasNext())
			{
				com.tormera.modules.nlayout.graph.Vertex vertex = (com.tormera.modules.nlayout.graph.Vertex) verIt.next();
				com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutNode lnode = layoutFactory.createNode();
				lnode.setHeight(vertex.getDescriptor().getHeight());
				lnode.setWidth(vertex.getDescriptor().getWidth());
				lnode.setX(vertex.getDescriptor().getX());
				lnode.setY(vertex.getDescriptor().getY());
			
				nodeMapping.put(lnode, vertex);
				nodeToOriginalNodeMap.put(vertex, lnode);
				nodes.addElement(lnode);
			}
		
		
			Map linkMapping = new HashMap();
		
			Vector links = new Vector(graph.getEdgesAmount());
		
			bool haveConstraints = true;
		
			Iterator edgeIt = graph.edges();
			while (edgeIt.hasNext())
			{
				com.tormera.modules.nlayout.graph.Edge edge = (com.tormera.modules.nlayout.graph.Edge) edgeIt.next();
			
				com.tormera.modules.nlayout.graph.Edge.Constraints constraints = edge.getDescriptor().getConstraints();

				// Each edge overwrites this flag, so linksType follows the edge iterated last;
				// with no edges it stays true and linksType is 1.
				haveConstraints = constraints.getBoolConstraint(64);
			
				com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutLink llink = layoutFactory.createLink();
			
				com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutNode fromNode = (com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutNode) nodeToOriginalNodeMap.get(edge.getStart());
				llink.setFromNode(fromNode);
			
				com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutNode toNode = (com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutNode) nodeToOriginalNodeMap.get(edge.getEnd());
			
				llink.setVertical(constraints.getBoolConstraint(1));
				llink.setToNode(toNode);
			
				linkMapping.put(llink, edge);
			
				links.addElement(llink);
			}
		
			int linksType = (!(haveConstraints) ? 2 : 1);
		
			// Automatic layout is always requested, so with LayoutFactoryImpl the wrapping
			// Layouter picks its automatic engine.
			com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutOptions layOptions = layoutFactory.createOptions(com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutOptions.AutomaticLayout, linksType);
			layOptions.setLayoutQuality(3);
		
			PrintOptions patchOptions = request.getPrintOptions();
			if (patchOptions != null)
			{
				// The grid is a page plus one field on each side: page width 800 and field width
				// 20 give 840.
				layOptions.setPrintGrid(patchOptions.getPageWidth() + 2 * patchOptions.getFieldWidth(), patchOptions.getPageHeight() + 2 * patchOptions.getFieldHeight());
				layOptions.setStartOffset(0, 0);
			}
		
			layOptions.setNodeJustification(PublicOptions.getJustification(request.getPropertyManager()));
			layOptions.setVerticalDirection(PublicOptions.getInheritanceSate(request.getPropertyManager()));
		
			com.tormera.modules.impl.nlayout.alg.legacy.service.layout.Layouter layouter = (com.tormera.modules.impl.nlayout.alg.legacy.service.layout.Layouter) layoutFactory.createLayouter(layOptions);
		
			layouter.doLayout(nodes, links);
		
			Iterator nodeIt = nodeMapping.entrySet().iterator();
			while (nodeIt.hasNext())
			{
				Map.Entry entry = (Map.Entry) nodeIt.next();
				com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutNode lNode = (com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutNode) entry.getKey();
				com.tormera.modules.nlayout.graph.Vertex vert = (com.tormera.modules.nlayout.graph.Vertex) entry.getValue();
				vert.getDescriptor().setWidth(lNode.getWidth());
				vert.getDescriptor().setHeight(lNode.getHeight());
				vert.getDescriptor().setX(lNode.getX());
				vert.getDescriptor().setY(lNode.getY());
			}
					
			GraphElementFactory geFactory = LayoutAccess.getLayoutFactoryManager().getGraphElementFactory();
		
			ArrayList points = null;
		
			Iterator linkIt = linkMapping.entrySet().iterator();
			while (linkIt.hasNext())
			{
				Map.Entry entry = (Map.Entry) linkIt.next();
				com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutLink lLink = (com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutLink) entry.getKey();
				com.tormera.modules.nlayout.graph.Edge modelEdge = (com.tormera.modules.nlayout.graph.Edge) entry.getValue();
			
				// Each pair of consecutive points becomes one segment from the earlier point to
				// the later, so 3 points give 2 segments; with 0 or 1 point the list stays empty
				// and the body is reset to no segments.
				int pointCount = lLink.getPointCount();
				points = new ArrayList();
			
				com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutPoint prevPoint = (pointCount > 0) ? lLink.getPoint(0) : null;
				for (int j = 1; j < pointCount; j++)
				{
					EdgeSegmentLine segment = geFactory.createEdgeSegmentLine();
				
					segment.setOutPoint(prevPoint.getX(), prevPoint.getY());
				
					com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutPoint point = lLink.getPoint(j);
					segment.setInPoint(point.getX(), point.getY());
					points.add(segment);
					prevPoint = point;
				}
			
				modelEdge.getBody().reset(points);
			}

			// The response gets the same graph object, changed in place.
			response.setGraph(graph);
		
			return true;		
		}
		
		
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	
	}
	
}
