using System;
using java.util;
using java.lang;

namespace com.tormera.modules.impl.nlayout.alg.legacy.geometry
{
	/// <summary>
	/// A group answers shift, transponate and the four borders by delegating to its members, so it
	/// can stand in for a single element.
	/// </summary>
	public class ElementGroup:Element
	{
		/// <returns>Return element count in this group</returns>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public int getElementCount()
		{
			return elements.size();
		}
		
		/// <summary>
		/// Get the specified element
		/// </summary>
		/// <param name="i">Number of the element</param>
		/// <returns>element with requested number.</returns>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public Element getElement(int i)
		{
			return (Element) elements.elementAt(i);
		}
		
		/// <summary>
		/// Add an element to the set of elements.
		/// </summary>
		/// <param name="elem">Element to add</param>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void  addElement(Element elem)
		{
			// Duplicates and nested groups are accepted; an element added twice is shifted and
			// transposed twice.
			elements.addElement(elem);
		}
		
		/// <summary>
		/// Reset this group (removes all elements).
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void  resetElements()
		{
			elements.removeAllElements();
		}

        private Vector elements;

        /// <summary>
		/// Construct an ElementGroup.
		/// </summary>
        public ElementGroup():base(null)
		{
			// A group starts empty and carries no attached object.
			elements = new Vector();
		}
		
		/// <summary>
		/// Shift all the elements on appropriate.
		/// </summary>
		/// <param name="dx">Shift on X axe</param>
		/// <param name="dy">Shift on Y axe</param>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public sealed override void  shift(int dx, int dy)
		{
			for (int i = 0; i < getElementCount(); i++)
			{
				// Each member shifts itself, so a member held by two groups moves once per group
				// shift.
				getElement(i).shift(dx, dy);
			}
		}
		
		/// <summary>
		/// Perform transponation of all the elements.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public sealed override void  transponate()
		{
			for (int i = 0; i < getElementCount(); i++)
			{
				getElement(i).transponate();
			}
		}
		
		/// <summary>
		/// Get left edge of the element group.
		/// </summary>
		/// <returns>minimal value of left border of
		/// rectangle describing this group.
		/// int.MAX_VALUE - error: no elements.</returns>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public sealed override int getLeft()
		{
			// With no elements the sentinel is returned unchanged; callers must check
			// getElementCount first or treat MaxValue as empty.
			int minLeft = System.Int32.MaxValue;
			for (int i = 0; i < getElementCount(); i++)
			{
				// Example: members with left 5 and 2 give 2.
				minLeft = System.Math.Min(minLeft, getElement(i).getLeft());
			}
			return minLeft;
		}
		
		/// <summary>
		/// Get right edge of the element group.
		/// </summary>
		/// <returns>maximal value of right border of
		/// rectangle describing this group.
		/// int.MIN_VALUE - error: no elements.</returns>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public sealed override int getRight()
		{
			// With no elements MinValue is returned, so right minus left of an empty group
			// overflows.
			int maxRight = System.Int32.MinValue;
			for (int i = 0; i < getElementCount(); i++)
			{
				maxRight = System.Math.Max(maxRight, getElement(i).getRight());
			}
			return maxRight;
		}
		
		/// <summary>
		/// Get top edge of the element group.
		/// </summary>
		/// <returns>minimal value of top border of
		/// rectangle describing this group.
		/// int.MAX_VALUE - error: no elements.</returns>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public sealed override int getTop()
		{
			int minTop = System.Int32.MaxValue;
			for (int i = 0; i < getElementCount(); i++)
			{
				minTop = System.Math.Min(minTop, getElement(i).getTop());
			}
			return minTop;
		}
		
		/// <summary>
		/// Get bottom edge of the element group.
		/// </summary>
		/// <returns>maximal value of bottom border of
		/// rectangle describing this group.
		/// int.MIN_VALUE - error: no elements.</returns>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public sealed override int getBottom()
		{
			// Like getRight, an empty group yields MinValue.
			int maxBottom = System.Int32.MinValue;
			for (int i = 0; i < getElementCount(); i++)
			{
				maxBottom = System.Math.Max(maxBottom, getElement(i).getBottom());
			}
			return maxBottom;
		}
		
		public override System.String ToString()
		{
			System.String res = "ElementGroup(";
			for (int i = 0; i < getElementCount(); i++)
				res = res + getElement(i);
			return res + ")";
		}
	}
}
