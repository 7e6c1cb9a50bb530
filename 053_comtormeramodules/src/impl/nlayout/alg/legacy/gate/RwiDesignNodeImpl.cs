/*
 * A base design node type whose getShapeType returns null unless a subclass overrides it.
 */
using System;

namespace com.tormera.modules.impl.nlayout.alg.legacy.gate
{
	public class RwiDesignNodeImpl
	{
		public virtual System.Object getShapeType()
		{
			return null;
		}
	}
}
