/*
 * Three distinct compile-time Int32 constants, 0 through 2, one per value kind.
 */
using System;
using System.Resources;

namespace Elrevia.Build.Tasks.Shared
{
	public class KeyValueTypes
	{
		public const Int32 KVTInteger = 0;
		public const Int32 KVTString = 1;
		public const Int32 KVTBoolean = 2;
	}
}
