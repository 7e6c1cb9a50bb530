/*
 * Builds the run-time class reference for TDBXFileTraceOutput. The reference is linked under
 * TDBXTraceOutput's shared reference and makes file trace outputs through a parameterless Create.
 */
using System;
using System.Runtime.InteropServices;
using System.Data.Common;
using Microsoft.Win32;

namespace ZaldeTix
{
	/// <summary>
	/// Summary description for TDBXFileTraceOutput
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXTrace")]
	public partial class TDBXFileTraceOutput : TDBXTraceOutput
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public new partial class Class : TDBXTraceOutput.Class
		{
			public Class() : base()
			{
				FInstanceTypeHandle = typeof(TDBXFileTraceOutput).TypeHandle;
				// Same parent as the console trace output reference, since both classes derive
				// from TDBXTraceOutput.
				FClassParent = TDBXTraceOutput.Class.__DBX_CLASS__;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXFileTraceOutput.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXFileTraceOutput).TypeHandle);
			}
			public virtual object Create()
			{
				// Takes no file name or other setting; the object is built with its defaults.
				return new TDBXFileTraceOutput();
			}
		};
	}
}
