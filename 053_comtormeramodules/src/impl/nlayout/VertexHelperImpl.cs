/*
 * Builds graph vertices from Vertex.Info records, or re-reads an existing vertex from one, and
 * then checks its placement. A vertex with an invalid position is placed, a side-affixed vertex is
 * re-anchored, a missing size gets a default, and shape correction can run to avoid overlap.
 * createVertexFromInfoAndValidtae builds through createVertexFromInfo and then runs these checks,
 * while scanVertexLocationParametersFromInfo applies the info to a vertex already in the graph.
 * Both record in the shared elementUpdated field whether anything changed, and each public call
 * resets it, so hasElementBeenUpdated must be read before the next call.
 */
using System;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using java.lang;
using java.util;
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.identification;
using com.tormera.modules.impl.nlayout;
using com.tormera.modules.impl.nlayout.graph;

namespace com.tormera.modules.impl.nlayout
{
	[JavaInterfaces("1;com/tormera/modules/nlayout/VertexHelper;")]
	public class VertexHelperImpl:VertexHelper
	{
		/// <summary>
		/// Set true by any step that moves, resizes or shape-corrects the vertex; false otherwise.
		/// </summary>
		private bool elementUpdated;
		
		public virtual Vertex createVertexFromInfoAndValidtae(Graph parentGraph, Vertex.Info vertexInfo, bool avoidOverlapping, bool placeNullPositionedVertexWithoutOverlapping)
		{
			StringBuffer buffer = LoggingCenter.createBuffer(LoggingCenter.getVertexHelperLogger(), 0);
			LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), " create vertex from info and validate ", buffer);
			LoggingCenter.appendToBuffer("[in]-->vertexInfo =", vertexInfo, buffer);
			LoggingCenter.appendToBuffer(new StringBuffer().append("[in]-->avoidOverlapping=").append(avoidOverlapping).ToString(), buffer);
			LoggingCenter.appendToBuffer(new StringBuffer().append("[in]-->placeNullPositionedVertexWithoutOverlapping=").append(placeNullPositionedVertexWithoutOverlapping).ToString(), buffer);
			try
			{
				this.elementUpdated = false;
				Vertex vertex = createVertexFromInfo(parentGraph, vertexInfo);
				if (vertex == null)
					return ((Vertex)null);
				LoggingCenter.appendToBuffer(new StringBuffer().append(".. just created vertex = ").append(vertex).ToString(), buffer);
				Vertex.Descriptor descriptor = vertex.getDescriptor();
				VertexUtil vertexUtil = VertexUtil.getVertexUtil();
				bool positioned = false;
				// The vertex is positioned unless isCompound reports a compound whose area has
				// zero width or height.
				if ((!vertexInfo.positionIsValid()) && (!(this.isCompound(descriptor))))
				{
					vertexUtil.positionChild(vertex, (GraphSubset)null);
					// Setting both flags makes the condition below true, so a vertex placed here
					// is always shape-corrected, whatever the caller passed.
					placeNullPositionedVertexWithoutOverlapping = true;
					positioned = true;
					this.elementUpdated = true;
					LoggingCenter.appendToBuffer("-> vertex has useable shape and positions are not valid ", buffer);
					LoggingCenter.appendToBuffer(new StringBuffer().append(".. validated vertex = ").append(vertex).ToString(), buffer);
				}
				else
					if (vertexUtil.isSideAffixed(descriptor))
					{
						int oldX = descriptor.getX();
						int oldY = descriptor.getY();
						vertexUtil.positionSideAffixedVertex(vertex, parentGraph, false, (GraphSubset)null);
						// True only if side-affixed positioning actually changed X or Y; the 1:0
						// comparison is just a boolean.
						this.elementUpdated = ((descriptor.getX() != oldX || descriptor.getY() != oldY)?1:0) != 0;
						LoggingCenter.appendToBuffer("-> vertex is side-affixed ", buffer);
						LoggingCenter.appendToBuffer(new StringBuffer().append(".. validated vertex = ").append(vertex).ToString(), buffer);
					}
				if (!vertexInfo.sizeIsValid())
				{
					descriptor.setSize(VertexImpl.DEFAULT_SIZE);
					this.elementUpdated = true;
				}
				bool corrected = false;
				// Because positioned is only set together with the other flag, the second term
				// amounts to "positioned".
				if ((avoidOverlapping) || (placeNullPositionedVertexWithoutOverlapping && positioned != false))
				{
					LoggingCenter.appendToBuffer("-> shape is going to be corrected", buffer);
					corrected = ShapeCorrector.correctVertexShape(parentGraph, vertex, this.isCrossingSides(vertex, parentGraph), (java.util.List)null);
					if (corrected)
						this.elementUpdated = true;
				}
				LoggingCenter.appendToBuffer("[out]<--vertex=", vertex, buffer);
				return vertex;
			}
			finally
			{
				// Runs in finally, so the buffered trace is logged even on the early null return
				// or an exception.
				LoggingCenter.appendToBuffer(LoggingCenter.getEndSymbol(), buffer);
				LoggingCenter.getVertexHelperLogger().log(0, LoggingCenter.clearBuffer(buffer));
			}
		}
		
		/// <summary>
		/// Returns true when the vertex's parent is the graph itself, when the parent has no
		/// parent, or when the grandparent is the graph. Otherwise it reads boolean constraint 4 of
		/// the grandparent, and the result goes to ShapeCorrector.
		/// </summary>
		private bool isCrossingSides(Vertex v, Graph parentGraph)
		{
			Vertex parent = v.getParent();
			if (parentGraph.getId().Equals(parent.getId()))
				return true;
			Vertex grandParent = parent.getParent();
			if (grandParent == null || parentGraph.getId().Equals(grandParent.getId()))
				return true;
			return grandParent.getDescriptor().getConstraints().getBoolConstraint(4);
		}
		
		public virtual Vertex createVertexFromInfo(Graph parentGraph, Vertex.Info vertexInfo)
		{
			this.elementUpdated = false;
			if (vertexInfo == null)
				return ((Vertex)null);
			GraphElementId id = vertexInfo.getId();
			if (id == null)
				return ((Vertex)null);
			GraphElementId parentId = vertexInfo.getParentId();
			// With no parent id the graph itself acts as parent. An unknown parent id returns null
			// before any vertex is built, so nothing is added to the graph.
			Vertex parent = parentId != null?parentGraph.getVertex(parentId):(Vertex)parentGraph;
			if (parentId != null && parent == null)
				return null;
			Vertex vertex = new VertexImpl(id);
			// The descriptor is filled from the info before parenting and adding, so the graph
			// receives a fully described vertex.
			vertex.getDescriptor().readFrom(vertexInfo);
			if (parent != null)
				vertex.setParent(parent);
			parentGraph.addVertex(vertex);
			return vertex;
		}
		
		public virtual Vertex scanVertexLocationParametersFromInfo(Graph parentGraph, Vertex.Info vertexInfo, bool avoidOverlapping)
		{
			this.elementUpdated = false;
			if (vertexInfo == null)
				return ((Vertex)null);
			GraphElementId id = vertexInfo.getId();
			Vertex vertex = parentGraph.getVertex(id);
			if (vertex == null)
				return ((Vertex)null);
			Vertex.Descriptor descriptor = vertex.getDescriptor();
			descriptor.readFrom(vertexInfo);
			VertexUtil vertexUtil = VertexUtil.getVertexUtil();
			if ((!vertexInfo.positionIsValid()) && (!(this.isCompound(descriptor))))
			{
				vertexUtil.positionChild(vertex, (GraphSubset)null);
				// Vertex labels are still positioned, but they neither force overlap correction
				// nor count as an update.
				if (!vertexUtil.isVertexLabel(descriptor))
				{
					avoidOverlapping = true;
					this.elementUpdated = true;
				}
			}
			else
				if (vertexUtil.isSideAffixed(descriptor))
				{
					int oldX = descriptor.getX();
					int oldY = descriptor.getY();
					vertexUtil.positionSideAffixedVertex(vertex, parentGraph, false, (GraphSubset)null);
					if (descriptor.getX() != oldX || descriptor.getY() != oldY)
						this.elementUpdated = true;
				}
			if (avoidOverlapping)
			{
				bool corrected = ShapeCorrector.correctVertexShape(parentGraph, vertex, this.isCrossingSides(vertex, parentGraph), (java.util.List)null);
				if (corrected)
					this.elementUpdated = true;
			}
			// An existing vertex that needed no change returns null, just like an unknown id.
			return this.elementUpdated?vertex : (Vertex)null;
		}
		
		public virtual bool hasElementBeenUpdated()
		{
			return this.elementUpdated;
		}
		
		/// <summary>
		/// True only for compound descriptors whose area bounds are empty. For example, bounds of 0
		/// by 40 give true, so the callers skip positionChild. The bounds rectangle is handed to
		/// the object manager after the check.
		/// </summary>
		private bool isCompound(Vertex.Descriptor d)
		{
			if (!d.isCompound())
				return false;
			Shape area = d.getArea();
			java.awt.Rectangle bounds = area.getBounds();
			bool empty = bounds.width == 0 || bounds.height == 0;
			LayoutAccess.getUtilManager().getObjectManager().addObject(bounds);
			return empty;
		}
		
		public VertexHelperImpl() : base()
		{
		}
	}
}
