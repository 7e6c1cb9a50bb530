/*
 * An exception type whose only constructor takes no arguments, so its Message is the default one
 * from Exception.
 */
using System;

namespace Elrevia.SCI
{
	public class SciActionFailedException : Exception
	{
		public SciActionFailedException()
		{
		}
	}
}
