/*
 * Wraps a graph edge as a traversal element, and getEdge casts the stored element back to Edge.
 */
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.graph.structure;
using com.tormera.modules.impl.nlayout.graph.structure;

namespace com.tormera.modules.impl.nlayout.graph.structure
{


	/// <summary>
	/// * @see com.tormera.modules.nlayout.graph.structure.TraversedEdge
	/// </summary>
	public class TraversedEdgeImpl : TraversedGraphElementImpl, TraversedEdge
	{
		public TraversedEdgeImpl(Edge edge) : base(edge)
		{
		}

		public virtual Edge getEdge()
		{
			return (Edge)getGraphElement();
		}
	}
}
