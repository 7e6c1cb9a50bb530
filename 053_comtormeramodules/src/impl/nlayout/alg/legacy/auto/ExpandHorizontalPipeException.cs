/*
 * Exception carrying a single integer amount in its public howMuch field.
 */
using System;

namespace com.tormera.modules.impl.nlayout.alg.legacy.auto
{
	public sealed class ExpandHorizontalPipeException:java.lang.Exception
	{
		public int howMuch;
		public ExpandHorizontalPipeException(int howMuch)
		{
			this.howMuch = howMuch;
		}
	}
}
