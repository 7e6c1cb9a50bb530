/*
 * Builds the run-time class reference for TDBXTraceParameterList, which derives from
 * TDBXDelegateParameterList. The reference links to that base's shared reference and keeps one
 * shared instance in __DBX_CLASS__. Its factory takes a command, its parameter list, a context and
 * a formatter, plus a list name and two numeric ids for the connection and the command.
 */
using System;
using System.Runtime.InteropServices;
using System.Data.Common;
using Microsoft.Win32;

namespace ZaldeTix
{
	/// <summary>
	/// Summary description for TDBXTraceParameterList
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXTrace")]
	public partial class TDBXTraceParameterList : TDBXDelegateParameterList
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class Class : TDBXDelegateParameterList.Class
		{
			public Class() : base()
			{
				FInstanceTypeHandle = typeof(TDBXTraceParameterList).TypeHandle;
				// The parent link follows the C# base class TDBXDelegateParameterList.
				FClassParent = TDBXDelegateParameterList.Class.__DBX_CLASS__;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXTraceParameterList.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXTraceParameterList).TypeHandle);
			}
			/// <summary>
			/// constructor
			/// </summary>
			/// <param name="Command">TDBXCommand</param>
			/// <param name="Parameters">TDBXParameterList</param>
			/// <param name="DBXContext">TDBXContext</param>
			/// <param name="Formatter">TDBXTraceFormatter</param>
			/// <param name="ParametersName">string</param>
			/// <param name="ConnectionId">long</param>
			/// <param name="CommandId">long</param>
			public virtual object Create(TDBXCommand Command, TDBXParameterList Parameters, TDBXContext DBXContext, TDBXTraceFormatter Formatter, String ParametersName, long ConnectionId, long CommandId)
			{
				// Passes all seven arguments through in the declared order. Both ids are long
				// values that are not range-checked here, so a zero or negative id reaches the
				// constructor unchanged.
				return new TDBXTraceParameterList(Command, Parameters, DBXContext, Formatter, ParametersName, ConnectionId, CommandId);
			}
		};
	}
}
