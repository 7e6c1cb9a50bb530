/*
 * Defines class-reference objects for the abstract method table and for the dynalink reader. Both
 * follow the same pattern: record the described type, link to a parent reference where there is
 * one, and provide a virtual factory. A static constructor stores the reference object and runs
 * the outer class constructor.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace ZaldeTix
{
	#region Forward declarations
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXDynalink")]
	public abstract partial class TDBXMethodTable {[System.Runtime.InteropServices.ComVisible(false)] [System.CLSCompliant(false)] public partial class TDBXMethodTableClass : Elrevia.Delphi.ClassReference { public TDBXMethodTableClass()
	{
			// No parent reference is assigned here, since this reference derives directly from the
			// base class-reference type.
			FInstanceTypeHandle = typeof(TDBXMethodTable).TypeHandle;
		}
	public virtual object __n44d8890f883820620ec58307()
		{
			object @__result;
			// The described class is abstract and cannot be constructed, so the factory yields
			// null.
			@__result = null;
			return @__result;
		}static TDBXMethodTableClass() { z = new TDBXMethodTableClass(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXMethodTable).TypeHandle); }}
	}
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXDynalink")]
	public partial class TDBXDynalinkReader : TDBXReader {[System.Runtime.InteropServices.ComVisible(false)] [System.CLSCompliant(false)] public partial class TDBXDynalinkReaderClass : TDBXReader.MetaTDBXReader { public TDBXDynalinkReaderClass()
	{
			FInstanceTypeHandle = typeof(TDBXDynalinkReader).TypeHandle;
			FClassParent = TDBXReader.MetaTDBXReader.Instance;
		}
	/// <summary>
	/// This factory is internal, so only code in this assembly can create readers through the
	/// reference.
	/// </summary>
	internal virtual object __n44d8890f883820620ec58307(TDBXContext DBXContext, nint ReaderHandle, TDBXMethodTable MethodTable, TDBXByteReader ByteReader)
		{
			object @__result;
			@__result = new TDBXDynalinkReader(DBXContext, ReaderHandle, MethodTable, ByteReader);
			return @__result;
		}static TDBXDynalinkReaderClass() { ag = new TDBXDynalinkReaderClass(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXDynalinkReader).TypeHandle); }}
	}
	#endregion
}
