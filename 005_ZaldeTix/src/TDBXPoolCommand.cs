/*
 * Builds the run-time class reference for TDBXPoolCommand, linked under TDBXCommand's shared
 * reference. Its factory needs both a DBX context and a pool.
 */
using System;
using System.Runtime.InteropServices;
using System.Data.Common;
using Microsoft.Win32;

namespace ZaldeTix
{
	/// <summary>
	/// Summary description for TDBXPoolCommand
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXPool")]
	public partial class TDBXPoolCommand : TDBXCommand
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public new partial class Class : TDBXCommand.Class
		{
			public Class() : base()
			{
				FInstanceTypeHandle = typeof(TDBXPoolCommand).TypeHandle;
				// The parent link follows the C# base class TDBXCommand.
				FClassParent = TDBXCommand.Class.__DBX_CLASS__;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXPoolCommand.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXPoolCommand).TypeHandle);
			}
			protected internal virtual object Create(TDBXContext DBXContext, TDBXPool Pool)
			{
				// protected internal; the context and the pool are passed to the constructor in
				// that order.
				object result = new TDBXPoolCommand(DBXContext, Pool);
				return result;
			}
		};
	}
}
