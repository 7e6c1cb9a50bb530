/*
 * Builds the run-time class reference for TDBXTraceReader, which derives from TDBXDelegateReader.
 * Its factory pairs a TDBXReader with a formatter and three long ids for the connection, the
 * command and the reader.
 */
using System;
using System.Runtime.InteropServices;
using System.Data.Common;
using Microsoft.Win32;

namespace ZaldeTix
{
	/// <summary>
	/// Summary description for TDBXTraceReader
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXTrace")]
	public partial class TDBXTraceReader : TDBXDelegateReader
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public new partial class Class : TDBXDelegateReader.Class
		{
			public Class() : base()
			{
				FInstanceTypeHandle = typeof(TDBXTraceReader).TypeHandle;
				// The parent link follows the C# base class TDBXDelegateReader.
				FClassParent = TDBXDelegateReader.Class.__DBX_CLASS__;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXTraceReader.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXTraceReader).TypeHandle);
			}
			/// <summary>
			/// Summary description for Class.Create
			/// </summary>
			public virtual object Create(TDBXContext DBXContext, TDBXReader Reader, TDBXTraceFormatter Formatter, long ConnectionId, long CommandId, long ReaderId)
			{
				// The ids go to the constructor in the order connection, command, reader,
				// unchecked.
				return new TDBXTraceReader(DBXContext, Reader, Formatter, ConnectionId, CommandId, ReaderId);
			}
		};
	}
}
