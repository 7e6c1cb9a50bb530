/*
 * Base node of the pithy graph structure: it wraps a graph element and keeps the edges arriving at
 * it and leaving it in two lists. Both lists stay null until the first edge of that kind is added,
 * and clearing sets them back to null rather than emptying them. The plain getters always give a
 * list through CollectionUtil, while the raw list getters may give null. Subclasses decide through
 * isVertex whether the node stands for a vertex or an edge.
 */
using System;
using System.Collections;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.geometry;
using com.tormera.modules.impl.nlayout.util;
using java.lang;
using List = java.util.List;

namespace com.tormera.modules.impl.nlayout.graph.structure.impl.pithy
{
	public abstract class PithyElement
	{
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.util.ArrayList myIncomingEdges;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.util.ArrayList myOutgoingEdges;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public com.tormera.modules.nlayout.graph.GraphElement myElement;
		public abstract bool isVertex();
		public PithyElement()
		{
			myIncomingEdges = null;
			myOutgoingEdges = null;
		}
		public PithyElement(com.tormera.modules.nlayout.graph.GraphElement element)
		{
			myIncomingEdges = null;
			myOutgoingEdges = null;
			myElement = element;
		}
		public virtual com.tormera.modules.nlayout.graph.GraphElement getElement()
		{
			return myElement;
		}
		public virtual void setElement(com.tormera.modules.nlayout.graph.GraphElement element)
		{
			myElement = element;
		}
		public virtual List getIncomingEdges()
		{
			return CollectionUtil.getNonNullList(myIncomingEdges);
		}
		public virtual List getOutgoingEdges()
		{
			return CollectionUtil.getNonNullList(myOutgoingEdges);
		}
		/// <summary>
		/// Creates the list on first use; an edge added twice is stored twice.
		/// </summary>
		public virtual void addIncomingEdge(com.tormera.modules.nlayout.graph.Edge edge)
		{
			if (myIncomingEdges == null)
			{
				myIncomingEdges = new java.util.ArrayList();
			}
			myIncomingEdges.add(edge);
		}
		public virtual void addOutgoingEdge(com.tormera.modules.nlayout.graph.Edge edge)
		{
			if (myOutgoingEdges == null)
			{
				myOutgoingEdges = new java.util.ArrayList();
			}
			myOutgoingEdges.add(edge);
		}
		/// <summary>
		/// Without any incoming list there is nothing to remove, so the call does nothing.
		/// </summary>
		public virtual void removeIncomingEdge(com.tormera.modules.nlayout.graph.Edge edge)
		{
			if (myIncomingEdges != null)
			{
				ListUtil.remove(myIncomingEdges, edge);
			}
		}
		public virtual void removeOutgoingEdge(com.tormera.modules.nlayout.graph.Edge edge)
		{
			ListUtil.remove(myOutgoingEdges, edge);
		}
		/// <summary>
		/// Returns CollectionUtil.EMPTY_LIST rather than a new list when both sides are empty.
		/// </summary>
		public virtual java.util.ArrayList getIncidentEdges()
		{
			if (CollectionUtil.listIsEmpty(myIncomingEdges) && CollectionUtil.listIsEmpty(myOutgoingEdges))
			{
				return CollectionUtil.EMPTY_LIST;
			}
			java.util.ArrayList e = new java.util.ArrayList();
			if (myOutgoingEdges != null)
			{
				e.addAll(myOutgoingEdges);
			}
			if (myIncomingEdges != null)
			{
				// Incoming edges are removed from the copy before being appended, so an edge held
				// in both lists, such as a self-loop, appears once, after the outgoing-only edges.
				ListUtil.removeAll(e, myIncomingEdges);
				ListUtil.addAll(e, myIncomingEdges);
			}
			return e;
		}
		
		/// <summary>
		/// Unlike getIncomingEdges, gives the stored list itself or null, so changes made through
		/// it change this node.
		/// </summary>
		public virtual java.util.List getIncomingEdgesList()
		{
			return myIncomingEdges;
		}
		public virtual java.util.List getOutGoingEdgesList()
		{
			return myOutgoingEdges;
		}
		/// <summary>
		/// Sets the list to null; the next addIncomingEdge creates a new one.
		/// </summary>
		public virtual void clearIncomingEdges()
		{
			myIncomingEdges = null;
		}
		public virtual void clearOutgouingEdges()
		{
			myOutgoingEdges = null;
		}
		/// <summary>
		/// Produces "e_in{...} e_out{..." with each edge printed by its id; the closing brace is
		/// left to subclasses.
		/// </summary>
		public override global::System.String ToString()
		{
			java.lang.StringBuffer buffer = (java.lang.StringBuffer)com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager().getObject(java.lang.Class.FromType(typeof(java.lang.StringBuffer)));
			buffer.append("e_in{");
			buffer.append(CollectionUtil.printList(getIncomingEdges(), ObjectPrinter.IdedElementPrinter.getPrinter()));
			buffer.append("} e_out{");
			buffer.append(CollectionUtil.printList(getOutgoingEdges(), ObjectPrinter.IdedElementPrinter.getPrinter()));
			// The string is taken before the pooled buffer is returned, since the pool may hand it
			// out again.
			global::System.String ret = buffer.ToString();
			com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager().addObject(buffer);
			return ret;
		}//end toString
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}//end of MemberwiseClone
	}//end class PithyElement
}//end namespace 
