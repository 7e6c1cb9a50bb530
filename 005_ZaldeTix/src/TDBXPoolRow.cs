/*
 * Builds the run-time class reference for TDBXPoolRow, linked under TDBXRow's shared reference.
 * Its factory builds a row over a list of pools.
 */
using System;
using System.Runtime.InteropServices;
using System.Data.Common;
using Microsoft.Win32;

namespace ZaldeTix
{
	/// <summary>
	/// Summary description for TDBXPoolRow
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXPool")]
	public partial class TDBXPoolRow : TDBXRow
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public new partial class Class : TDBXRow.Class
		{
			public Class() : base()
			{
				FInstanceTypeHandle = typeof(TDBXPoolRow).TypeHandle;
				FClassParent = TDBXRow.Class.__DBX_CLASS__;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXPoolRow.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXPoolRow).TypeHandle);
			}
			public virtual object Create(Elrevia.Vcl.Classes.TList PoolList, TDBXContext DBXContext)
			{
				// The TList of pools comes first and the DBX context second; both are passed to
				// the constructor unchanged.
				object result = new TDBXPoolRow(PoolList, DBXContext);
				return result;
			}
		};
	}
}
