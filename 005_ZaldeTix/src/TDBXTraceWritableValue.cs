/*
 * Builds the run-time class reference for TDBXTraceWritableValue, which derives from
 * TDBXDelegateWritableValue. The reference links to that base's shared reference. It offers three
 * protected internal factories that take progressively fewer arguments: the full form with
 * context, formatter and value name; value type and value only; and value type alone.
 */
using System;
using System.Runtime.InteropServices;
using System.Data.Common;
using Microsoft.Win32;

namespace ZaldeTix
{
	/// <summary>
	/// Summary description for TDBXTraceWritableValue
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXTrace")]
	public partial class TDBXTraceWritableValue : TDBXDelegateWritableValue
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class Class : TDBXDelegateWritableValue.Class
		{
			public Class() : base()
			{
				FInstanceTypeHandle = typeof(TDBXTraceWritableValue).TypeHandle;
				// The parent link follows the C# base class TDBXDelegateWritableValue.
				FClassParent = TDBXDelegateWritableValue.Class.__DBX_CLASS__;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXTraceWritableValue.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXTraceWritableValue).TypeHandle);
			}
			/// <summary>
			/// constructor
			/// </summary>
			/// <param name="DBXContext">TDBXContext</param>
			/// <param name="ValueType">TDBXValueType</param>
			/// <param name="Value">TDBXWritableValue</param>
			/// <param name="Formatter">TDBXTraceFormatter</param>
			/// <param name="ValueName">string</param>
			protected internal virtual object Create(TDBXContext DBXContext, TDBXValueType ValueType, TDBXWritableValue Value, TDBXTraceFormatter Formatter, String ValueName)
			{
				// Full overload: context, value type, the TDBXWritableValue, the formatter and the
				// value name, passed in that order.
				object result = new TDBXTraceWritableValue(DBXContext, ValueType, Value, Formatter, ValueName);
				return result;
			}
			/// <summary>
			/// constructor
			/// </summary>
			/// <param name="ValueType">TDBXValueType</param>
			/// <param name="Value">TDBXWritableValue</param>
			protected internal virtual object Create(TDBXValueType ValueType, TDBXWritableValue Value)
			{
				// Omits the context, formatter and name, so the constructor receives only the
				// value type and the value.
				object result = new TDBXTraceWritableValue(ValueType, Value);
				return result;
			}
			/// <summary>
			/// constructor
			/// </summary>
			/// <param name="ValueType">TDBXValueType</param>
			protected internal virtual object Create(TDBXValueType ValueType)
			{
				// Value-type-only overload: no TDBXWritableValue is supplied by this call.
				object result = new TDBXTraceWritableValue(ValueType);
				return result;
			}
		};
	}
}
