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
	/// * Implements the TraversedGraphElement interface and represents
	/// * an object returned while iterating in graph
	/// * with two kinds o traversals.
	/// *
	/// * @see com.tormera.modules.nlayout.graph.structure.TraversedGraphElement
	/// </summary>
	public class TraversedGraphElementImpl : TraversedGraphElement
	{
		/// <summary>* Stores the original element of the graph</summary>
		private GraphElement element;

		/// <summary>
		/// The element is not checked for null, so getId and ToString fail when it is null.
		/// </summary>
		public TraversedGraphElementImpl(GraphElement element)
		{
			this.element = element;
		}

		public virtual GraphElement getGraphElement()
		{
			return element;
		}

		public virtual void setGraphElement(GraphElement element)
		{
			this.element = element;
		}

		/// <summary>
		/// The traversed element reports the id of the element it wraps.
		/// </summary>
		public virtual GraphElementId getId()
		{
			return element.getId();
		}

		public override string ToString()
		{
			return new StringBuffer().append("").append(getId()).ToString();
		}
	}
}
