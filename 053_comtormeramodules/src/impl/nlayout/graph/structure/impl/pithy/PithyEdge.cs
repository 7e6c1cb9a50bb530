/*
 * Graph-structure node that wraps an Edge and keeps the incoming and outgoing edge lists inherited
 * from PithyElement. isVertex is always false here, and ToString closes the brace left open by the
 * base text.
 */
using System;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.util;
using java.lang;
using List = java.util.List;

namespace com.tormera.modules.impl.nlayout.graph.structure.impl.pithy
{
	public class PithyEdge : PithyElement
	{
		public PithyEdge(com.tormera.modules.nlayout.graph.GraphElement element) : base(element)
		{
		}
		public override bool isVertex()
		{
			return false;
		}
		/// <summary>
		/// The cast fails if setElement on the base class stored a non-edge element.
		/// </summary>
		public virtual com.tormera.modules.nlayout.graph.Edge getEdge()
		{
			return (com.tormera.modules.nlayout.graph.Edge)myElement;
		}
		public virtual void setEdge(com.tormera.modules.nlayout.graph.Edge edge)
		{
			myElement = edge;
		}
		public override global::System.String ToString()
		{
			return base.ToString() + "}";
		}

	}
}
