/*
 * Defines the column-name strings and matching zero-based column positions for metadata result
 * sets describing procedure parameters, procedures and procedure sources, plus a single
 * reserved-word column name. Each Columns class pairs with the Index class that follows it: the
 * n-th name in one lines up with index n in the other, and each Index class's Last gives the
 * highest position. Every class also carries the same set of object-style members (Free,
 * ClassType, the static class-level queries, FieldAddress, Dispatch), all delegating to
 * TObjectHelper. Every class's static constructor forces the ZaldeTix.Units.DBXMetaDataNames type
 * initializer to run before the class is first instantiated or one of its static methods is
 * called.
 */
using System.Runtime.InteropServices;
using System;
using Elrevia.Delphi;

namespace ZaldeTix
{
	[global::Elrevia.Delphi.TUnitName("ZaldeTix.DBXMetaDataNames")]
	public partial class TDBXProcedureParametersColumns
	{
		/// <summary>
		/// These names appear in the same order as the byte positions in
		/// TDBXProcedureParametersIndex, so a reader can go from either one to the other. For
		/// example, ParameterName is the fourth entry here and
		/// TDBXProcedureParametersIndex.ParameterName is 3. Each value spells its own identifier.
		/// Because these are const, the compiler copies each string into every caller, so changing
		/// a value needs those callers rebuilt.
		/// </summary>
		public const string CatalogName = "CatalogName";
		public const string SchemaName = "SchemaName";
		public const string ProcedureName = "ProcedureName";
		public const string ParameterName = "ParameterName";
		public const string ParameterMode = "ParameterMode";
		public const string TypeName = "TypeName";
		public const string Precision = "Precision";
		public const string Scale = "Scale";
		public const string Ordinal = "Ordinal";
		public const string IsNullable = "IsNullable";
		public const string DbxDataType = "DbxDataType";
		public const string IsFixedLength = "IsFixedLength";
		public const string IsUnicode = "IsUnicode";
		public const string IsLong = "IsLong";
		public const string IsUnsigned = "IsUnsigned";
		/// <summary>
		/// The class holds only constants and has no instance fields, so Free has no state of its
		/// own to release and leaves all the work to TObjectHelper.Free on this instance.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		/// <summary>
		/// The result comes from TObjectHelper given this instance, so it reflects the runtime
		/// class of the object even when it is reached through a base reference.
		/// </summary>
		[return: global::Elrevia.Delphi.TAliasType(typeof(global::Elrevia.Delphi.ClassReference))]
		public global::Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// The static class-level members take Self explicitly and cast it to ClassReference before
		/// delegating, so they answer questions about a class reference rather than an instance.
		/// ClassNameIs, ClassParent, ClassInfo, InheritsFrom, MethodAddress and MethodName below
		/// all follow the same pattern.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(av Self)
		{
			return TObjectHelper.ClassName(((global::Elrevia.Delphi.ClassReference)(Self)));
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(av Self, [In] string Name)
		{
			// Name is passed through unchanged, so TObjectHelper alone decides how names are
			// compared.
			return TObjectHelper.ClassNameIs(((global::Elrevia.Delphi.ClassReference)(Self)), Name);
		}
		
		[TMethod(4u)]
		[return: global::Elrevia.Delphi.TAliasType(typeof(global::Elrevia.Delphi.ClassReference))]
		public static global::Elrevia.Delphi.ClassReference ClassParent(av Self)
		{
			return TObjectHelper.ClassParent(((global::Elrevia.Delphi.ClassReference)(Self)));
		}
		
		[TMethod(4u)]
		public static global::System.Type ClassInfo(av Self)
		{
			return TObjectHelper.ClassInfo(((global::Elrevia.Delphi.ClassReference)(Self)));
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(av Self, global::Elrevia.Delphi.ClassReference AClass)
		{
			// AClass is passed as given and only Self is cast, so both sides reach the helper as
			// ClassReference values.
			return TObjectHelper.InheritsFrom(((global::Elrevia.Delphi.ClassReference)(Self)), AClass);
		}
		
		[TMethod(4u)]
		public static global::System.Reflection.MemberInfo MethodAddress(av Self, [In] string AName)
		{
			// MethodAddress and MethodName form a pair by their signatures: one goes from a name
			// to a MemberInfo, the other from a MemberInfo back to a name, both looked up through
			// the class reference built from Self.
			return TObjectHelper.MethodAddress(((global::Elrevia.Delphi.ClassReference)(Self)), AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(av Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(((global::Elrevia.Delphi.ClassReference)(Self)), ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			// The lookup is done by TObjectHelper on this instance by name. The class declares
			// only constants, so this class adds no instance fields of its own to find.
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			// Message is passed by ref, so TObjectHelper may replace the caller's object, and the
			// caller sees whatever value it leaves there.
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Forces the static constructor of ZaldeTix.Units.DBXMetaDataNames to run before this
		/// class is first used, so anything that unit sets up at load time is ready before these
		/// names are read.
		/// </summary>
		static TDBXProcedureParametersColumns()
		{
			// RunClassConstructor does nothing if that type initializer has already run, so this
			// call is cheap when several of these classes each trigger it.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
		}
		
		/// <summary>
		/// The constructor is empty because instances carry no state, but creating the first
		/// instance still runs the static constructor above before the body.
		/// </summary>
		public TDBXProcedureParametersColumns()
		{
		}
	}

	[global::Elrevia.Delphi.TUnitName("ZaldeTix.DBXMetaDataNames")]
	public partial class TDBXProcedureParametersIndex
	{
		/// <summary>
		/// The positions are zero-based and follow the order of the names in
		/// TDBXProcedureParametersColumns. Inserting a column in the middle means shifting every
		/// later value here so the two lists stay paired.
		/// </summary>
		public const byte CatalogName = 0;
		public const byte SchemaName = 1;
		public const byte ProcedureName = 2;
		public const byte ParameterName = 3;
		public const byte ParameterMode = 4;
		public const byte TypeName = 5;
		public const byte Precision = 6;
		public const byte Scale = 7;
		public const byte Ordinal = 8;
		public const byte IsNullable = 9;
		public const byte DbxDataType = 10;
		public const byte IsFixedLength = 11;
		public const byte IsUnicode = 12;
		public const byte IsLong = 13;
		public const byte IsUnsigned = 14;
		/// <summary>
		/// Last repeats the highest position, IsUnsigned = 14, so the column count is Last + 1 =
		/// 15. A loop from 0 to Last inclusive visits every column. Adding a column after
		/// IsUnsigned means raising Last as well.
		/// </summary>
		public const byte Last = 14;
		public void Free()
		{
			// This delegates to the helper in the same way as the column-name class; this class
			// also holds only constants.
			TObjectHelper.Free(this);
		}
		
		[return: global::Elrevia.Delphi.TAliasType(typeof(global::Elrevia.Delphi.ClassReference))]
		public global::Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(aw Self)
		{
			return TObjectHelper.ClassName(((global::Elrevia.Delphi.ClassReference)(Self)));
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(aw Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(((global::Elrevia.Delphi.ClassReference)(Self)), Name);
		}
		
		[TMethod(4u)]
		[return: global::Elrevia.Delphi.TAliasType(typeof(global::Elrevia.Delphi.ClassReference))]
		public static global::Elrevia.Delphi.ClassReference ClassParent(aw Self)
		{
			return TObjectHelper.ClassParent(((global::Elrevia.Delphi.ClassReference)(Self)));
		}
		
		[TMethod(4u)]
		public static global::System.Type ClassInfo(aw Self)
		{
			return TObjectHelper.ClassInfo(((global::Elrevia.Delphi.ClassReference)(Self)));
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(aw Self, global::Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(((global::Elrevia.Delphi.ClassReference)(Self)), AClass);
		}
		
		[TMethod(4u)]
		public static global::System.Reflection.MemberInfo MethodAddress(aw Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(((global::Elrevia.Delphi.ClassReference)(Self)), AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(aw Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(((global::Elrevia.Delphi.ClassReference)(Self)), ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TDBXProcedureParametersIndex()
		{
			// This forces the same DBXMetaDataNames type initializer as the column-name class, so
			// either class of the pair can be used first.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
		}
		
		public TDBXProcedureParametersIndex()
		{
		}
	}

	[global::Elrevia.Delphi.TUnitName("ZaldeTix.DBXMetaDataNames")]
	public partial class TDBXProceduresColumns
	{
		/// <summary>
		/// The first three names match positions 0 to 2 of the procedure-parameter columns, and
		/// ProcedureType takes position 3 in TDBXProceduresIndex.
		/// </summary>
		public const string CatalogName = "CatalogName";
		public const string SchemaName = "SchemaName";
		public const string ProcedureName = "ProcedureName";
		public const string ProcedureType = "ProcedureType";
		public void Free()
		{
			// Free has nothing of its own to release here either; the class declares only
			// constants.
			TObjectHelper.Free(this);
		}
		
		[return: global::Elrevia.Delphi.TAliasType(typeof(global::Elrevia.Delphi.ClassReference))]
		public global::Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(ax Self)
		{
			return TObjectHelper.ClassName(((global::Elrevia.Delphi.ClassReference)(Self)));
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(ax Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(((global::Elrevia.Delphi.ClassReference)(Self)), Name);
		}
		
		[TMethod(4u)]
		[return: global::Elrevia.Delphi.TAliasType(typeof(global::Elrevia.Delphi.ClassReference))]
		public static global::Elrevia.Delphi.ClassReference ClassParent(ax Self)
		{
			return TObjectHelper.ClassParent(((global::Elrevia.Delphi.ClassReference)(Self)));
		}
		
		[TMethod(4u)]
		public static global::System.Type ClassInfo(ax Self)
		{
			return TObjectHelper.ClassInfo(((global::Elrevia.Delphi.ClassReference)(Self)));
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(ax Self, global::Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(((global::Elrevia.Delphi.ClassReference)(Self)), AClass);
		}
		
		[TMethod(4u)]
		public static global::System.Reflection.MemberInfo MethodAddress(ax Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(((global::Elrevia.Delphi.ClassReference)(Self)), AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(ax Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(((global::Elrevia.Delphi.ClassReference)(Self)), ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TDBXProceduresColumns()
		{
			// This runs the DBXMetaDataNames initializer before the first instance of this class
			// is created or one of its static methods is called.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
		}
		
		public TDBXProceduresColumns()
		{
		}
	}

	[global::Elrevia.Delphi.TUnitName("ZaldeTix.DBXMetaDataNames")]
	public partial class TDBXProceduresIndex
	{
		/// <summary>
		/// These positions follow TDBXProceduresColumns in order: CatalogName = 0 through
		/// ProcedureType = 3.
		/// </summary>
		public const byte CatalogName = 0;
		public const byte SchemaName = 1;
		public const byte ProcedureName = 2;
		public const byte ProcedureType = 3;
		/// <summary>
		/// Last = ProcedureType = 3, so this result has 3 + 1 = 4 columns.
		/// </summary>
		public const byte Last = 3;
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: global::Elrevia.Delphi.TAliasType(typeof(global::Elrevia.Delphi.ClassReference))]
		public global::Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(ay Self)
		{
			return TObjectHelper.ClassName(((global::Elrevia.Delphi.ClassReference)(Self)));
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(ay Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(((global::Elrevia.Delphi.ClassReference)(Self)), Name);
		}
		
		[TMethod(4u)]
		[return: global::Elrevia.Delphi.TAliasType(typeof(global::Elrevia.Delphi.ClassReference))]
		public static global::Elrevia.Delphi.ClassReference ClassParent(ay Self)
		{
			return TObjectHelper.ClassParent(((global::Elrevia.Delphi.ClassReference)(Self)));
		}
		
		[TMethod(4u)]
		public static global::System.Type ClassInfo(ay Self)
		{
			return TObjectHelper.ClassInfo(((global::Elrevia.Delphi.ClassReference)(Self)));
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(ay Self, global::Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(((global::Elrevia.Delphi.ClassReference)(Self)), AClass);
		}
		
		[TMethod(4u)]
		public static global::System.Reflection.MemberInfo MethodAddress(ay Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(((global::Elrevia.Delphi.ClassReference)(Self)), AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(ay Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(((global::Elrevia.Delphi.ClassReference)(Self)), ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TDBXProceduresIndex()
		{
			// The call is the same as in the other classes, so whichever of them is touched first
			// pays for the DBXMetaDataNames initialization.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
		}
		
		public TDBXProceduresIndex()
		{
		}
	}

	[global::Elrevia.Delphi.TUnitName("ZaldeTix.DBXMetaDataNames")]
	public partial class TDBXProcedureSourcesColumns
	{
		/// <summary>
		/// The first four names repeat TDBXProceduresColumns in the same order. Definition and
		/// ExternalDefinition follow at positions 4 and 5 in TDBXProcedureSourcesIndex.
		/// </summary>
		public const string CatalogName = "CatalogName";
		public const string SchemaName = "SchemaName";
		public const string ProcedureName = "ProcedureName";
		public const string ProcedureType = "ProcedureType";
		public const string Definition = "Definition";
		public const string ExternalDefinition = "ExternalDefinition";
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: global::Elrevia.Delphi.TAliasType(typeof(global::Elrevia.Delphi.ClassReference))]
		public global::Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(az Self)
		{
			return TObjectHelper.ClassName(((global::Elrevia.Delphi.ClassReference)(Self)));
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(az Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(((global::Elrevia.Delphi.ClassReference)(Self)), Name);
		}
		
		[TMethod(4u)]
		[return: global::Elrevia.Delphi.TAliasType(typeof(global::Elrevia.Delphi.ClassReference))]
		public static global::Elrevia.Delphi.ClassReference ClassParent(az Self)
		{
			return TObjectHelper.ClassParent(((global::Elrevia.Delphi.ClassReference)(Self)));
		}
		
		[TMethod(4u)]
		public static global::System.Type ClassInfo(az Self)
		{
			return TObjectHelper.ClassInfo(((global::Elrevia.Delphi.ClassReference)(Self)));
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(az Self, global::Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(((global::Elrevia.Delphi.ClassReference)(Self)), AClass);
		}
		
		[TMethod(4u)]
		public static global::System.Reflection.MemberInfo MethodAddress(az Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(((global::Elrevia.Delphi.ClassReference)(Self)), AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(az Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(((global::Elrevia.Delphi.ClassReference)(Self)), ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TDBXProcedureSourcesColumns()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
		}
		
		public TDBXProcedureSourcesColumns()
		{
		}
	}

	[global::Elrevia.Delphi.TUnitName("ZaldeTix.DBXMetaDataNames")]
	public partial class TDBXProcedureSourcesIndex
	{
		/// <summary>
		/// These positions follow TDBXProcedureSourcesColumns: 0 to 3 match TDBXProceduresIndex,
		/// and 4 and 5 hold the two definition columns.
		/// </summary>
		public const byte CatalogName = 0;
		public const byte SchemaName = 1;
		public const byte ProcedureName = 2;
		public const byte ProcedureType = 3;
		public const byte Definition = 4;
		public const byte ExternalDefinition = 5;
		/// <summary>
		/// Last = ExternalDefinition = 5, so a procedure-source row has 5 + 1 = 6 columns, numbered
		/// 0 to 5.
		/// </summary>
		public const byte Last = 5;
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: global::Elrevia.Delphi.TAliasType(typeof(global::Elrevia.Delphi.ClassReference))]
		public global::Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(ba Self)
		{
			return TObjectHelper.ClassName(((global::Elrevia.Delphi.ClassReference)(Self)));
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(ba Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(((global::Elrevia.Delphi.ClassReference)(Self)), Name);
		}
		
		[TMethod(4u)]
		[return: global::Elrevia.Delphi.TAliasType(typeof(global::Elrevia.Delphi.ClassReference))]
		public static global::Elrevia.Delphi.ClassReference ClassParent(ba Self)
		{
			return TObjectHelper.ClassParent(((global::Elrevia.Delphi.ClassReference)(Self)));
		}
		
		[TMethod(4u)]
		public static global::System.Type ClassInfo(ba Self)
		{
			return TObjectHelper.ClassInfo(((global::Elrevia.Delphi.ClassReference)(Self)));
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(ba Self, global::Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(((global::Elrevia.Delphi.ClassReference)(Self)), AClass);
		}
		
		[TMethod(4u)]
		public static global::System.Reflection.MemberInfo MethodAddress(ba Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(((global::Elrevia.Delphi.ClassReference)(Self)), AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(ba Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(((global::Elrevia.Delphi.ClassReference)(Self)), ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TDBXProcedureSourcesIndex()
		{
			// The type initializer is forced here too, so the index constants' class follows the
			// same load order as its column-name partner.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
		}
		
		public TDBXProcedureSourcesIndex()
		{
		}
	}

	[global::Elrevia.Delphi.TUnitName("ZaldeTix.DBXMetaDataNames")]
	public partial class TDBXReservedWordsColumns
	{
		/// <summary>
		/// This class declares only one column name. Its value spells its own identifier, like
		/// every other name in this file.
		/// </summary>
		public const string ReservedWord = "ReservedWord";
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: global::Elrevia.Delphi.TAliasType(typeof(global::Elrevia.Delphi.ClassReference))]
		public global::Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(bb Self)
		{
			// Self is cast to ClassReference, as in every other class here, and the helper returns
			// the class name from that.
			return TObjectHelper.ClassName(((global::Elrevia.Delphi.ClassReference)(Self)));
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(bb Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(((global::Elrevia.Delphi.ClassReference)(Self)), Name);
		}
		
		[TMethod(4u)]
		[return: global::Elrevia.Delphi.TAliasType(typeof(global::Elrevia.Delphi.ClassReference))]
		public static global::Elrevia.Delphi.ClassReference ClassParent(bb Self)
		{
			return TObjectHelper.ClassParent(((global::Elrevia.Delphi.ClassReference)(Self)));
		}
		
		[TMethod(4u)]
		public static global::System.Type ClassInfo(bb Self)
		{
			return TObjectHelper.ClassInfo(((global::Elrevia.Delphi.ClassReference)(Self)));
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(bb Self, global::Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(((global::Elrevia.Delphi.ClassReference)(Self)), AClass);
		}
		
		[TMethod(4u)]
		public static global::System.Reflection.MemberInfo MethodAddress(bb Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(((global::Elrevia.Delphi.ClassReference)(Self)), AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(bb Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(((global::Elrevia.Delphi.ClassReference)(Self)), ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			// The class declares only this one constant and no instance fields, so any field found
			// by name comes from TObjectHelper's lookup on this instance.
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TDBXReservedWordsColumns()
		{
			// This runs the DBXMetaDataNames initializer before the first instance of this class
			// is created or one of its static methods is called.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
		}
		
		/// <summary>
		/// The constructor has nothing to set up because the class holds only its single constant.
		/// </summary>
		public TDBXReservedWordsColumns()
		{
		}
	}

}
