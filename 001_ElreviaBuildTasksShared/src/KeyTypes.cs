/*
 * Four distinct Int32 constants, 0 through 3, usable as compile-time switch cases.
 */
using System;
using System.Resources;

namespace Elrevia.Build.Tasks.Shared
{
	public class KeyTypes
	{
		public const Int32 KTKey = 0;
		public const Int32 KTArray = 1;
		public const Int32 KTArrayDictionary = 2;
		public const Int32 KTDictionary = 3;
	}
}
