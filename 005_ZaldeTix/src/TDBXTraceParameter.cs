/*
 * Builds the run-time class reference for TDBXTraceParameter, a parameter type that derives from
 * TDBXDelegateParameter. The reference links to TDBXDelegateParameter's shared reference and
 * stores one shared instance in __DBX_CLASS__. Its factory pairs an existing TDBXParameter with a
 * trace formatter and a value name.
 */
using System;
using System.Runtime.InteropServices;
using System.Data.Common;
using Microsoft.Win32;

namespace ZaldeTix
{
	/// <summary>
	/// Summary description for TDBXTraceParameter
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXTrace")]
	public partial class TDBXTraceParameter : TDBXDelegateParameter
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public new partial class Class : TDBXDelegateParameter.Class
		{
			public Class() : base()
			{
				FInstanceTypeHandle = typeof(TDBXTraceParameter).TypeHandle;
				// The parent link follows the C# base class TDBXDelegateParameter.
				FClassParent = TDBXDelegateParameter.Class.__DBX_CLASS__;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXTraceParameter.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXTraceParameter).TypeHandle);
			}
			/// <summary>
			/// constructor
			/// </summary>
			/// <param name="DBXContext">TDBXContext</param>
			/// <param name="Parameter">TDBXParameter</param>
			/// <param name="Formatter">TDBXTraceFormatter</param>
			/// <param name="ValueName">string</param>
			public virtual object Create(TDBXContext DBXContext, TDBXParameter Parameter, TDBXTraceFormatter Formatter, String ValueName)
			{
				// Arguments reach the constructor in the order context, parameter, formatter,
				// value name. The value name is a plain string, and nothing here checks it for
				// null or empty.
				object result = new TDBXTraceParameter(DBXContext, Parameter, Formatter, ValueName);
				return result;
			}
		};
	}
}
