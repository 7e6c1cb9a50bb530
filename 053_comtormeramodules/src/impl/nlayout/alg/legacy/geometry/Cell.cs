/*
 * Cell is a single lattice cell holding a list of elements, with one shared cursor for walking
 * through them. Duplicates are allowed.
 */
using System;
using System.Collections;

namespace com.tormera.modules.impl.nlayout.alg.legacy.geometry
{
	public sealed class Cell
	{
		private System.Collections.ArrayList elements;

		private int currIndex;

		public void add(Element obj)
		{
			this.elements.Add(obj);
		}

		public void remove(Element obj)
		{
			// Removes only the first matching entry, and a missing element throws CELL001.
			if (this.elements.Contains(obj))
			{
				this.elements.Remove(obj);
			}
			else
			{
				throw(new System.Exception("CELL001"));
			}
		}

		public Element getFirst()
		{
			// Resets the shared cursor, so nested walks over one cell interfere with each other.
			this.currIndex = 0;
			return this.elements.Count > 0 ? (Element) this.elements[0] : null;
		}

		public Element getNext()
		{
			this.currIndex++;
			// Returns null once the cursor passes the end, and also for an empty cell.
			return this.currIndex >= this.elements.Count ? null : (Element) this.elements[this.currIndex];
		}

		public Cell()
		{
			this.elements = new System.Collections.ArrayList();
			this.currIndex = 0;
		}
	}
}
