/*
 * Groups vertices and edges into one named subset and lets the subset be merged, moved and
 * measured as a unit. Vertices and edges are held in two TreeMaps keyed by their ids, so every
 * lookup and iteration goes by id and follows the maps' key order. Each added vertex must carry an
 * SVertexInfo as its data, because addVertex, move and getBounds cast to it. move shifts every
 * vertex through its SVertexInfo and then translates every edge. Between them, merge and addVertex
 * keep each member vertex's CC id equal to this subset's id.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Together.Diagram.Layout;
namespace com.tormera.modules.impl.nlayout.alg.old.structure
{
	public class SGraphSubset
	{
		/// <summary>
		/// Maps vertex id to vertex; adding another vertex with an id already present replaces the
		/// earlier entry.
		/// </summary>
		private java.util.TreeMap vertices;
		private java.util.TreeMap edges;
		
		/// <summary>
		/// Written into the SVertexInfo of every vertex added, and returned by getId.
		/// </summary>
		private com.tormera.modules.nlayout.identification.GraphElementId componentId;
		
		public SGraphSubset(com.tormera.modules.nlayout.identification.GraphElementId componentId)
		{
			vertices = new java.util.TreeMap();
			edges = new java.util.TreeMap();
			this.componentId = componentId;
		}
		
		public virtual com.tormera.modules.nlayout.identification.GraphElementId getId()
		{
			return componentId;
		}
		
		/// <summary>
		/// Besides storing the vertex, tags its SVertexInfo with this subset's id, so a vertex
		/// added to a second subset ends up tagged with the later one.
		/// </summary>
		public virtual void  addVertex(com.tormera.modules.nlayout.graph.Vertex vertex)
		{
			vertices.put(vertex.getId(), vertex);
			((SVertexInfo) vertex.getData()).setCCId(componentId);
		}
		
		public virtual void  addEdge(com.tormera.modules.nlayout.graph.Edge edge)
		{
			edges.put(edge.getId(), edge);
		}
		
		public virtual com.tormera.modules.nlayout.graph.Vertex getVertex(com.tormera.modules.nlayout.identification.GraphElementId vertexId)
		{
			return (com.tormera.modules.nlayout.graph.Vertex) vertices.get(vertexId);
		}
		
		public virtual com.tormera.modules.nlayout.graph.Edge getEdge(com.tormera.modules.nlayout.identification.GraphElementId edgeId)
		{
			return (com.tormera.modules.nlayout.graph.Edge) edges.get(edgeId);
		}
		
		public virtual java.util.Iterator getVerticesIds()
		{
			return vertices.keySet().iterator();
		}
		
		public virtual java.util.Iterator getEdgesIds()
		{
			return edges.keySet().iterator();
		}
		
		/// <summary>
		/// Copies every vertex and edge of the other subset into this one; vertices go through
		/// addVertex, so they are re-tagged with this subset's id. The other subset keeps its own
		/// entries unchanged.
		/// </summary>
		public virtual void  merge(SGraphSubset anotherGraphSubset)
		{
			java.util.Iterator verticesIds = anotherGraphSubset.getVerticesIds();
			while (verticesIds.hasNext())
			{
				addVertex(anotherGraphSubset.getVertex((com.tormera.modules.nlayout.identification.GraphElementId) verticesIds.next()));
			}
			
			verticesIds = anotherGraphSubset.getEdgesIds();
			while (verticesIds.hasNext())
			{
				addEdge(anotherGraphSubset.getEdge((com.tormera.modules.nlayout.identification.GraphElementId) verticesIds.next()));
			}
		}
		
		/// <summary>
		/// Vertices move first, each through its SVertexInfo, and their descriptors get the
		/// resulting real top-left corner; edges are translated afterwards.
		/// </summary>
		public virtual void  move(java.awt.Point moveVector)
		{
			java.util.Iterator verticesIds = vertices.keySet().iterator();
			while (verticesIds.hasNext())
			{
				com.tormera.modules.nlayout.graph.Vertex vertex = (com.tormera.modules.nlayout.graph.Vertex) vertices.get(verticesIds.next());
				
				SVertexInfo info = (SVertexInfo) vertex.getData();
				info.move(moveVector);
				
				vertex.getDescriptor().setPosition(info.getRealX(), info.getRealY());
			}
			
			// With the hierarchy direction flag off, x and y of moveVector itself are swapped
			// before the edges are translated, so the caller's point stays swapped after this
			// call; for example (3, 7) becomes (7, 3).
			if (!SugiyamaAlgorithm.ourHierarchyDirection)
			{
				//for edges translating
				int tmp = moveVector.x;
				moveVector.x = moveVector.y;
				moveVector.y = tmp;
			}
			
			verticesIds = edges.keySet().iterator();
			while (verticesIds.hasNext())
			{
				com.tormera.modules.nlayout.graph.Edge edge = (com.tormera.modules.nlayout.graph.Edge) edges.get(verticesIds.next());
				
				edge.applyParallelTranslation(moveVector.x, moveVector.y);
			}
		}
		
		/// <summary>
		/// Returns null for an empty subset; otherwise starts from a copy of the first vertex's
		/// rectangle and joins each further vertex rectangle into it with joinBoxes.
		/// </summary>
		public virtual java.awt.Rectangle getBounds()
		{
			if (vertices.size() == 0)
			{
				return null;
			}
			java.awt.Rectangle bounds = null;
			java.util.Iterator iter = getVerticesIds();
			
			while (iter.hasNext())
			{
				java.awt.Rectangle curBounds;
				SVertexInfo info;
				info = (SVertexInfo) ((com.tormera.modules.nlayout.graph.Vertex) vertices.get(iter.next())).getData();
				curBounds = info.getBounds();
				if (bounds == null)
				{
					bounds = new java.awt.Rectangle(curBounds);
				}
				else
				{
					com.tormera.modules.nlayout.geometry.BoxInfo.joinBoxes(bounds, curBounds, bounds);
				}
			}
			
			return bounds;
		}

		public virtual int getEdgesAmount()
		{
			return edges.size();
		}
		public virtual int getVerticesAmount()
		{
			return vertices.size();
		}
		
		/// <summary>
		/// Lists the subset id and then the vertex ids and the edge ids, each in map key order and
		/// each followed by ", ".
		/// </summary>
		public  override System.String ToString()
		{
			java.lang.StringBuffer str = new java.lang.StringBuffer("SGraphSubset (");
			str.append((System.Object) (componentId));
			str.append("):");
			str.append("[\n\tvertices: ");
			java.util.Iterator iter = getVerticesIds();
			while (iter.hasNext())
			{
				str.append(iter.next());
				str.append(", ");
			}
			str.append("\n\tedges: ");
			iter = getEdgesIds();
			while (iter.hasNext())
			{
				str.append(iter.next());
				str.append(", ");
			}
			str.append("\n ]\n");
			
			return str.ToString();
		}
		
		#region ICloneable Members
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		#endregion
	}
}
