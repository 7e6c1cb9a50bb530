/*
 * Filters an edge iterator so that only edges whose SEdgeInfo data is not marked ignored are
 * returned. hasNext looks ahead through getNext and keeps the next kept edge in currentEdge, and
 * next hands that edge back and clears it. next never advances on its own, so callers must call
 * hasNext before each next; otherwise next returns null. SGraph wraps its internal graph's edge
 * iterators in this class.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.tormera.modules.impl.nlayout.alg.old.structure
{

	[JavaFlags(32)]
	[InnerAttribute]
	[JavaInterfaces("1;java/util/Iterator;")]
	public class SGraph_1 : java.util.Iterator
	{
		private java.util.Iterator currentIter;
		private object currentEdge;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private SGraph _javaOuter;
		
		[JavaFlags(16)]
		public readonly java.util.Iterator internalIterator;
		
		virtual public object next()
		{
			object next = currentEdge;
			currentEdge = null;
			return next;
		}

        public virtual bool hasNext()
        {
            // Fetch only when nothing is cached, so that repeated hasNext calls do not skip edges.
            if (currentEdge == null)
                getNext();
            // The underlying iterator is checked as well, though getNext leaves it empty
            // whenever currentEdge is still null.
            return currentIter.hasNext() || currentEdge != null ? true : false;
        }
		
		public virtual void  remove()
		{
			// Removes the edge last returned by next from the source.
			currentIter.remove();
		}
		
		/* Return the nextEdge on call of iterators next() function.
		*/
		private void  getNext()
		{
			while (currentIter.hasNext())
			{
				object tmpObj = currentIter.next();
				// Every element must be an Edge carrying SEdgeInfo data, or this cast throws.
				SEdgeInfo nativeEdgeInfo = (SEdgeInfo) ((com.tormera.modules.nlayout.graph.Edge) tmpObj).getData();
				if (!(nativeEdgeInfo.isIgnored()))
				{
					currentEdge = tmpObj;
					return ;
				}
			}
		}
		public SGraph_1(SGraph enclosingInstance, java.util.Iterator iter)
		{
			_javaOuter = enclosingInstance;
			if (enclosingInstance == null)
				ObjectImpl.getClass(enclosingInstance);
			internalIterator = iter;
			currentIter = internalIterator;
			currentEdge = null;
		}
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
