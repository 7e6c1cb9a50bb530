/*
 * Gives the abstract TDBXTraceWriter and its concrete TDBXConsoleTraceWriter nested Class
 * references. The console writer's reference links to the abstract writer's shared reference as
 * parent. The abstract reference's Create returns null, while the console one builds a real
 * writer. Each reference keeps one shared instance in __DBX_CLASS__ and forces its outer type's
 * static constructor to run.
 */
using System;
using System.Runtime.InteropServices;
using System.Data.Common;
using Microsoft.Win32;

namespace ZaldeTix
{
	/// <summary>
	/// Summary description for TDBXTraceWriter
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXTrace")]
	public abstract partial class TDBXTraceWriter
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class Class : Elrevia.Delphi.ClassReference
		{
			public Class() : base()
			{
				// The base is ClassReference, so this reference is the top of the writer chain and
				// sets no FClassParent.
				FInstanceTypeHandle = typeof(TDBXTraceWriter).TypeHandle;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXTraceWriter.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXTraceWriter).TypeHandle);
			}
			/// <summary>
			/// Summary description for Class.Create
			/// </summary>
			public virtual object Create()
			{
				// TDBXTraceWriter is abstract and cannot be instantiated, so this factory returns
				// null instead of an object.
				object result = null;
				return result;
			}
		};
	}
	/// <summary>
	/// Summary description for TDBXConsoleTraceWriter
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXTrace")]
	public partial class TDBXConsoleTraceWriter : TDBXTraceWriter
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class Class : TDBXTraceWriter.Class
		{
			public Class() : base()
			{
				FInstanceTypeHandle = typeof(TDBXConsoleTraceWriter).TypeHandle;
				// Links to the abstract writer's shared reference, matching the C# base class
				// TDBXTraceWriter.
				FClassParent = TDBXTraceWriter.Class.__DBX_CLASS__;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXConsoleTraceWriter.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXConsoleTraceWriter).TypeHandle);
			}
			public virtual object Create()
			{
				// Unlike the abstract writer's Create, this one returns a usable
				// TDBXConsoleTraceWriter.
				object result = new TDBXConsoleTraceWriter();
				return result;
			}
		};
	}
}
