/*
 * A base node type whose getObject returns null unless a subclass overrides it.
 */
using System;

namespace com.tormera.modules.impl.nlayout.alg.legacy.gate
{
	public class DiagramNode
	{
		public virtual System.Object getObject()
		{
			return null;
		}
	}
}
