/*
 * Builds the run-time class reference for TDBXPoolDriverLoader, linked under TDBXDriverLoader's
 * shared reference. It creates pool driver loaders on request.
 */
using System;
using System.Runtime.InteropServices;
using System.Data.Common;
using Microsoft.Win32;

namespace ZaldeTix
{
	/// <summary>
	/// Summary description for TDBXPoolDriverLoader
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXPool")]
	public partial class TDBXPoolDriverLoader : TDBXDriverLoader
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public new partial class Class : TDBXDriverLoader.Class
		{
			public Class() : base()
			{
				FInstanceTypeHandle = typeof(TDBXPoolDriverLoader).TypeHandle;
				FClassParent = TDBXDriverLoader.Class.__DBX_CLASS__;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXPoolDriverLoader.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXPoolDriverLoader).TypeHandle);
			}
			public override object Create()
			{
				// Reached through virtual dispatch from a TDBXDriverLoader.Class variable, because
				// Create is an override.
				object result = new TDBXPoolDriverLoader();
				return result;
			}
		};
	}
}
