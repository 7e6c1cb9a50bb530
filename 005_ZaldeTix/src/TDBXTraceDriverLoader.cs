/*
 * Builds the run-time class reference for TDBXTraceDriverLoader, linked under TDBXDriverLoader's
 * shared reference like the pool driver loader.
 */
using System;
using System.Runtime.InteropServices;
using System.Data.Common;
using Microsoft.Win32;

namespace ZaldeTix
{
	/// <summary>
	/// Summary description for TDBXTraceDriverLoader
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXTrace")]
	public partial class TDBXTraceDriverLoader : TDBXDriverLoader
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class Class : TDBXDriverLoader.Class
		{
			public Class() : base()
			{
				FInstanceTypeHandle = typeof(TDBXTraceDriverLoader).TypeHandle;
				FClassParent = TDBXDriverLoader.Class.__DBX_CLASS__;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXTraceDriverLoader.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXTraceDriverLoader).TypeHandle);
			}
			public override object Create()
			{
				// An override of the loader base's parameterless Create, so a
				// TDBXDriverLoader.Class variable holding this reference creates trace driver
				// loaders.
				object result = new TDBXTraceDriverLoader();
				return result;
			}
		};
	}
}
