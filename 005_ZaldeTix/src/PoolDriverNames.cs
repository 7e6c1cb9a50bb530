/*
 * Gives three pool-related helper types, TDBXPoolPropertyNames, TDBXPoolCommands and
 * TDBXPoolsTable, a nested Class reference each. Each Class records its outer type's handle, keeps
 * one shared instance in __DBX_CLASS__ and forces the outer type's static constructor to run. It
 * also offers a parameterless Create. None of these references sets a parent link.
 */
using System;
using System.Runtime.InteropServices;
using System.Data.Common;
using Microsoft.Win32;

namespace ZaldeTix
{
	/// <summary>
	/// Summary description for TDBXPoolPropertyNames
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXPool")]
	public partial class TDBXPoolPropertyNames
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class Class : Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// The base is ClassReference itself, so only the type handle is set and FClassParent
			/// is left as the base left it.
			/// </summary>
			public Class() : base()
			{
				FInstanceTypeHandle = typeof(TDBXPoolPropertyNames).TypeHandle;
			}
			static Class()
			{
				// The shared reference is created before the outer type's static constructor is
				// forced to run on the next line.
				__DBX_CLASS__ = new TDBXPoolPropertyNames.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXPoolPropertyNames).TypeHandle);
			}
			public virtual object Create()
			{
				// Parameterless factory returning the new instance as object.
				object result = new TDBXPoolPropertyNames();
				return result;
			}
		};
	}
	/// <summary>
	/// Summary description for TDBXPoolCommands
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXPool")]
	public partial class TDBXPoolCommands
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public new partial class Class : Elrevia.Delphi.ClassReference
		{
			public Class() : base()
			{
				// Same pattern as the property-names reference, with TDBXPoolCommands' handle.
				FInstanceTypeHandle = typeof(TDBXPoolCommands).TypeHandle;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXPoolCommands.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXPoolCommands).TypeHandle);
			}
			public virtual object Create()
			{
				object result = new TDBXPoolCommands();
				return result;
			}
		};
	}
	/// <summary>
	/// Summary description for TDBXPoolsTable
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXPool")]
	public partial class TDBXPoolsTable
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public new partial class Class : Elrevia.Delphi.ClassReference
		{
			public Class() : base()
			{
				// Same pattern again, with TDBXPoolsTable's handle.
				FInstanceTypeHandle = typeof(TDBXPoolsTable).TypeHandle;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXPoolsTable.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXPoolsTable).TypeHandle);
			}
			public virtual object Create()
			{
				object result = new TDBXPoolsTable();
				return result;
			}
		};
	}
}
