using System;

namespace com.tormera.modules.impl.nlayout.util
{
	
	/// <summary> 
	/// An iterators that iterates over more than one iterator.
	/// </summary>
	public class Iterators : java.util.Iterator
	{
		private java.util.Iterator iteratorsIterator;
        private java.util.Iterator curIterator;
		
		/// <summary> Creates a new iterator over <code>iterators</code>.</summary>
		public Iterators(java.util.List iterators)
		{
            iteratorsIterator = null;
            curIterator = null;
			if (iterators != null)
			{
				iteratorsIterator = iterators.iterator();
			}
		}
		
		/// <summary> Creates a new iterator over <code>first</code> and <code>second</code>.</summary>
		public Iterators(java.util.Iterator first, java.util.Iterator second)
		{
            iteratorsIterator = null;
            curIterator = null;
			java.util.ArrayList list = new java.util.ArrayList();
			PlaceIfNotNull(list, first);
			PlaceIfNotNull(list, second);
			iteratorsIterator = list.iterator();
		}
		
		/// <summary> Creates a new iterator over <code>first</code>, <code>second</code>
		/// and <code>third</code>.
		/// </summary>
		public Iterators(java.util.Iterator first, java.util.Iterator second, java.util.Iterator third)
		{
            iteratorsIterator = null;
            curIterator = null;
			java.util.ArrayList list = new java.util.ArrayList();
			PlaceIfNotNull(list, first);
			PlaceIfNotNull(list, second);
			PlaceIfNotNull(list, third);
			iteratorsIterator = list.iterator();
		}
		
		private void  PlaceIfNotNull(java.util.List list, java.util.Iterator iter)
		{
			if (iter != null && list != null)
			{
				list.add(iter);
			}
		}
		
		/// <summary> Returns <code>true</code> of there exist objects to traverse. Returns
		/// <code>false</code> otherwise.</summary>
		public virtual bool hasNext()
		{
			// hasNext() advances to the next non-empty iterator, so next() relies on hasNext()
			// having been called first.
			UpdateNextValue();
			return (curIterator != null);
		}
		
		/// <summary> Returns the next object.</summary>
		public virtual System.Object next()
		{
			// Without a current iterator next() returns null rather than throwing.
			System.Object current = (curIterator == null)?null:curIterator.next();
			return current;
		}
		
		/// <summary> Removes the object chosen by the last <code>next()</code> call.</summary>
		public virtual void  remove()
		{
			if (curIterator != null)
			{
				curIterator.remove();
			}
		}
		
		/// <summary> Updates the current next value and the iterator that contains it.</summary>
		private void  UpdateNextValue()
		{
			if (iteratorsIterator == null)
			{
				return ;
			}
			if (curIterator != null && !curIterator.hasNext())
			{
				curIterator = null;
			}
			// Empty and null iterators in the list are skipped until a non-empty one is found or
			// the list runs out.
			while (curIterator == null && iteratorsIterator.hasNext())
			{
                curIterator = (java.util.Iterator)iteratorsIterator.next();

				if (curIterator != null && !curIterator.hasNext())
				{
					curIterator = null;
				}
			}
		}
	}
}
