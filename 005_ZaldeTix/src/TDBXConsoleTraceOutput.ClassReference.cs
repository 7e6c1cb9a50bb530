/*
 * Builds the run-time class reference for TDBXConsoleTraceOutput. The reference links to
 * TDBXTraceOutput's shared reference as parent, stores one shared instance in __DBX_CLASS__ and
 * creates console trace outputs on request.
 */
using System;
using System.Runtime.InteropServices;
using System.Data.Common;
using Microsoft.Win32;

namespace ZaldeTix
{
	/// <summary>
	/// Summary description for TDBXConsoleTraceOutput
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXTrace")]
	public partial class TDBXConsoleTraceOutput : TDBXTraceOutput
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class Class : TDBXTraceOutput.Class
		{
			public Class() : base()
			{
				FInstanceTypeHandle = typeof(TDBXConsoleTraceOutput).TypeHandle;
				// The parent link follows the C# base class TDBXTraceOutput.
				FClassParent = TDBXTraceOutput.Class.__DBX_CLASS__;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXConsoleTraceOutput.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXConsoleTraceOutput).TypeHandle);
			}
			public virtual object Create()
			{
				// Returns the new instance directly; there is no intermediate result variable.
				return new TDBXConsoleTraceOutput();
			}
		};
	}
}
