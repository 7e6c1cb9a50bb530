/*
 * Gives two trace helper types, TDBXTracePropertyNames and TDBXTraceFlagNames, a nested Class
 * reference each. Each Class derives straight from ClassReference and sets no parent link. It
 * records the outer type's handle, keeps one shared instance in __DBX_CLASS__, forces the outer
 * type's static constructor to run, and creates instances through a parameterless Create.
 */
using System;
using System.Runtime.InteropServices;
using System.Data.Common;
using Microsoft.Win32;

namespace ZaldeTix
{
	/// <summary>
	/// Summary description for TDBXTracePropertyNames
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXTrace")]
	public partial class TDBXTracePropertyNames
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class Class : Elrevia.Delphi.ClassReference
		{
			public Class() : base()
			{
				// Only the type handle is set, because the base is ClassReference itself.
				FInstanceTypeHandle = typeof(TDBXTracePropertyNames).TypeHandle;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXTracePropertyNames.Class();
				// Ensures the outer type's static initialisation has happened once the shared
				// reference exists.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXTracePropertyNames).TypeHandle);
			}
			public virtual object Create()
			{
				// Plain parameterless construction, returned as object.
				object result = new TDBXTracePropertyNames();
				return result;
			}
		};
	}
	/// <summary>
	/// Summary description for TDBXTraceFlagNames
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXTrace")]
	public partial class TDBXTraceFlagNames
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public new partial class Class : Elrevia.Delphi.ClassReference
		{
			public Class() : base()
			{
				// Same pattern as the property-names reference, with TDBXTraceFlagNames' handle.
				FInstanceTypeHandle = typeof(TDBXTraceFlagNames).TypeHandle;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXTraceFlagNames.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXTraceFlagNames).TypeHandle);
			}
			public virtual object Create()
			{
				// Parameterless construction of the flag-names type.
				object result = new TDBXTraceFlagNames();
				return result;
			}
		};
	}
}
