/*
 * Wraps a vertex together with a link back to the traversed vertex it was reached from and an
 * optional forward link. The traversal code passes the predecessor when it constructs the object.
 * The successor is set only through setSuccessor, which TraverseImpl.attachVertexToProcess calls
 * on the predecessor.
 */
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
	/// * Implements TraversedVertex interface and represents
	/// * an object returned while iterating in graph
	/// * with two kinds o traversals.
	/// *
	/// * @see com.tormera.modules.nlayout.graph.structure.TraversedVertex
	/// </summary>
	public class TraversedVertexImpl : TraversedGraphElementImpl, TraversedVertex
	{
		private TraversedVertex toPred;

		private TraversedVertex toSucc;

		public TraversedVertexImpl(Vertex vertex, TraversedVertex predecessor) : base(vertex)
		{
			toPred = predecessor;
		}

		public virtual Vertex getVertex()
		{
			return (Vertex)getGraphElement();
		}

		public virtual TraversedVertex getPredecessor()
		{
			return toPred;
		}

		public virtual void setPredecessor(TraversedVertex predecessor)
		{
			toPred = predecessor;
		}

		public virtual TraversedVertex getSuccessor()
		{
			return toSucc;
		}

		public virtual void setSuccessor(TraversedVertex successor)
		{
			toSucc = successor;
		}

		/// <summary>
		/// A vertex built with a null predecessor, as every walk's start vertex is, counts as a
		/// start.
		/// </summary>
		public virtual bool isStart()
		{
			return (toPred == null ? true : false);
		}

		public virtual bool isLeaf()
		{
			return (toSucc == null ? true : false);
		}

		public override string ToString()
		{
			string tDesc = new StringBuffer().append(base.ToString()).append(";").ToString();
			if (toSucc == null)
			{
				tDesc = new StringBuffer().append(tDesc).append("succ=null;").ToString();
			}
			else
			{
				tDesc = new StringBuffer().append(tDesc).append("succ=").append(toSucc.getId()).append(";").ToString();
			}
			if (toPred == null)
			{
				tDesc = new StringBuffer().append(tDesc).append("pred=null;").ToString();
			}
			else
			{
				// The predecessor is appended as a whole object, so its own ToString runs
				// recursively and the text repeats the chain back to the start, with each link
				// ending in a newline.
				tDesc = new StringBuffer().append(tDesc).append("pred=").append(toPred).ToString();
			}
			return new StringBuffer().append(tDesc).append("\n").ToString();
		}
	}
}
