/*
 * Item is a sized item with width and height set by the constructor and read through w() and h().
 * It has overridable hooks, and getMainProperty returns null unless a subclass overrides it.
 */
using System;

namespace com.tormera.modules.impl.nlayout.alg.legacy.gate
{
	public class Item
	{
		private int heightMyOwnLocalVariableImpl;

		private int widthMyOwnLocalVariableImpl;

		/// <summary>
		/// Written by setToAdjust. No code shown here reads it.
		/// </summary>
		private bool toAdjust;
		/// <summary>
		/// The parameters are in (width, height) order.
		/// </summary>
		public Item(int w, int h)
		{
			this.widthMyOwnLocalVariableImpl = w;
			this.heightMyOwnLocalVariableImpl = h;
		}

		public virtual System.Object getMainProperty()
		{
			return null;
		}

		public virtual int w()
		{
			return this.widthMyOwnLocalVariableImpl;
		}

		public virtual int h()
		{
			return this.heightMyOwnLocalVariableImpl;
		}

		/// <summary>
		/// The parameters here are in (height, width) order, the reverse of the constructor's.
		/// </summary>
		public virtual void justResize(int h, int w)
		{
			this.widthMyOwnLocalVariableImpl = w;
			this.heightMyOwnLocalVariableImpl = h;
		}

		public virtual void setToAdjust(bool b)
		{
			this.toAdjust = b;
		}
	}
}
