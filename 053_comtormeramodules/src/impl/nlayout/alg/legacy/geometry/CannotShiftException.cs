/*
 * Exception without a message, for a shift that cannot be done.
 */
using System;

namespace com.tormera.modules.impl.nlayout.alg.legacy.geometry
{
	public class CannotShiftException : System.Exception
	{
		public CannotShiftException()
		{
		}
	}
}
