/*
 * Builds the run-time class reference for TDBXPool, which implements IDisposable. The single
 * factory method creates a pool from a pool driver and a connection builder.
 */
using System;
using System.Runtime.InteropServices;
using System.Data.Common;
using Microsoft.Win32;

namespace ZaldeTix
{
	/// <summary>
	/// Summary description for TDBXPool
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXPool")]
	public partial class TDBXPool : IDisposable
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class Class : Elrevia.Delphi.ClassReference
		{
			public Class() : base()
			{
				// Base is ClassReference, so no parent link is set.
				FInstanceTypeHandle = typeof(TDBXPool).TypeHandle;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXPool.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXPool).TypeHandle);
			}
			/// <summary>
			/// Summary description for Class.Create
			/// </summary>
			internal virtual object Create(TDBXPoolDriver Driver, TDBXConnectionBuilder ConnectionBuilder)
			{
				// internal: only this assembly can create pools through the reference. The caller
				// receives an IDisposable object and owns its disposal.
				return new TDBXPool(Driver, ConnectionBuilder);
			}
		};
	}
}
