/*
 * Defines class-reference objects for a managed method table, a managed dynalink driver and a
 * driver loader. Each nested reference class records the instance type it describes and its parent
 * reference. It also exposes a virtual factory that builds a new instance from the same arguments
 * as that class's constructor. A static constructor creates the reference object, stores it in a
 * static field and then forces the outer type's class constructor to run, so class-level setup is
 * done before the reference is used.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace ZaldeTix
{
	#region Forward declarations
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXDynalinkManaged")]
	public partial class TManagedMethodTable : TDBXMethodTable, System.IDisposable {[System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] public partial class TManagedMethodTableClass : TDBXMethodTable.TDBXMethodTableClass { public TManagedMethodTableClass()
	{
			FInstanceTypeHandle = typeof(TManagedMethodTable).TypeHandle;
			// Links this reference to the base method table's reference object, so the chain of
			// references mirrors the class hierarchy.
			FClassParent = TDBXMethodTable.TDBXMethodTableClass.z;
		}
	public virtual object __n44d8890f883820620ec58307([Elrevia.Vcl.Windows.THandle] nint LibraryHandle)
		{
			// The library handle goes straight to the constructor. The factory returns the new
			// instance typed as object, so callers cast it back to the concrete type.
			object @__result;
			@__result = new TManagedMethodTable(LibraryHandle);
			return @__result;
		}static TManagedMethodTableClass() { ai = new TManagedMethodTableClass(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TManagedMethodTable).TypeHandle); }}
	}
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXDynalinkManaged")]
	public partial class TDBXDynalinkDriverManaged : global::ZaldeTix.TDBXDynalinkDriver {[System.Runtime.InteropServices.ComVisible(false)] [System.CLSCompliant(false)] public partial class TDBXDynalinkDriverManagedClass : global::ZaldeTix.TDBXDynalinkDriver.d { public TDBXDynalinkDriverManagedClass()
	{
			FInstanceTypeHandle = typeof(TDBXDynalinkDriverManaged).TypeHandle;
			// Chains to the parent driver's reference object in the same way as the method table
			// above.
			FClassParent = global::ZaldeTix.TDBXDynalinkDriver.d.aa;
		}
	public virtual object __n44d8890f883820620ec58307(TDBXDriver DriverClone, nint DriverHandle, TDBXMethodTable MethodTable)
		{
			object @__result;
			// The clone driver, native handle and method table are forwarded unchanged to the
			// constructor.
			@__result = new TDBXDynalinkDriverManaged(DriverClone, DriverHandle, MethodTable);
			return @__result;
		}static TDBXDynalinkDriverManagedClass() { ah = new TDBXDynalinkDriverManagedClass(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXDynalinkDriverManaged).TypeHandle); }}
	}
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXDynalinkManaged")]
	public partial class TDBXDynalinkDriverLoader : TDBXDynalinkDriverCommonLoader {[System.Runtime.InteropServices.ComVisible(false)] [System.CLSCompliant(false)] public partial class TDBXDynalinkDriverLoaderClass : TDBXDynalinkDriverCommonLoader.b { public TDBXDynalinkDriverLoaderClass()
	{
			FInstanceTypeHandle = typeof(TDBXDynalinkDriverLoader).TypeHandle;
			FClassParent = TDBXDynalinkDriverCommonLoader.b.y;
		}
	/// <summary>
	/// Unlike the other two factories, the loader's factory takes no arguments.
	/// </summary>
	public virtual object __n44d8890f883820620ec58307()
		{
			object @__result;
			@__result = new TDBXDynalinkDriverLoader();
			return @__result;
		}static TDBXDynalinkDriverLoaderClass() { x = new TDBXDynalinkDriverLoaderClass(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXDynalinkDriverLoader).TypeHandle); }}
	}
	#endregion
}
