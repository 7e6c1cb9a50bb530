/*
 * Mutable holder for one int in a public field, so a method can change a value that its caller
 * then reads.
 */
using System;
using com.ms.vjsharp.lang;

namespace com.tormera.modules.impl.nlayout.alg.legacy
{
	public sealed class MyInteger
	{
	
		public int value;
	
		public MyInteger(int value)
		{
			this.value = value;
		}

		
		public Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
