/*
 * Holds the fixed vocabulary used around a database metadata reader: uppercase parameter-name
 * keys, procedure kind strings, table kind strings with matching bit flags, column type bit flags
 * and zero-padded version strings, each set in its own class under one shared unit name. Every one
 * of the six classes has a static constructor that runs the DBXMetaDataReader type initializer, so
 * that initializer has run before the first instance of any of them is created or a static method
 * is called on it. Reading a constant does not trigger this, because C# const values are copied
 * into each place that uses them. Apart from the constants, every class has the same object-style
 * members, which contain no logic and pass the instance, or an explicit Self, to TObjectHelper.
 */
namespace ZaldeTix
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using ZaldeTix.Units;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl;

	[TUnitName("ZaldeTix.DBXMetaDataReader")]
	public partial class TDBXParameterName
	{
		/// <summary>
		/// Declared as a char rather than a string, so joining it with a key below uses
		/// char-plus-string concatenation: DefaultMarker + TableName gives ":TABLE_NAME".
		/// </summary>
		public const  char DefaultMarker = ':';

		/// <summary>
		/// Every key is uppercase words joined by underscores; C# == on strings is ordinal and
		/// case-sensitive, so "table_name" does not equal TableName.
		/// </summary>
		public const  string CatalogName = "CATALOG_NAME";

		public const  string SchemaName = "SCHEMA_NAME";

		public const  string TableName = "TABLE_NAME";

		public const  string NewSchemaName = "NEW_SCHEMA_NAME";

		public const  string NewTableName = "NEW_TABLE_NAME";

		/// <summary>
		/// These plural keys use underscores, while the singular kind values in TDBXTableType use a
		/// space for the system kinds ("SYSTEM TABLE"), so SystemTables here and
		/// TDBXTableType.SystemTable are different strings and cannot stand in for each other.
		/// </summary>
		public const  string Tables = "TABLES";

		public const  string Views = "VIEWS";

		public const  string SystemTables = "SYSTEM_TABLES";

		public const  string SystemViews = "SYSTEM_VIEWS";

		public const  string Synonyms = "SYNONYMS";

		public const  string ViewName = "VIEW_NAME";

		public const  string IndexName = "INDEX_NAME";

		public const  string ForeignKeyName = "FOREIGN_KEY_NAME";

		public const  string PrimaryCatalogName = "PRIMARY_CATALOG_NAME";

		public const  string PrimarySchemaName = "PRIMARY_SCHEMA_NAME";

		public const  string PrimaryTableName = "PRIMARY_TABLE_NAME";

		public const  string PrimaryKeyName = "PRIMARY_KEY_NAME";

		public const  string SynonymName = "SYNONYM_NAME";

		/// <summary>
		/// Same member name as TDBXProcedureType.ProcedureType but a different value: this one is
		/// the key "PROCEDURE_TYPE", that one is the kind "PROCEDURE", so write the class name
		/// whenever either is used.
		/// </summary>
		public const  string ProcedureType = "PROCEDURE_TYPE";

		public const  string ProcedureName = "PROCEDURE_NAME";

		public const  string PackageName = "PACKAGE_NAME";

		public const  string ParameterName = "PARAMETER_NAME";

        /// <summary>
        /// RuntimeHelpers.RunClassConstructor runs DBXMetaDataReader's type initializer at most
        /// once; later calls, including those from the five sibling classes, return without running
        /// it again.
        /// </summary>
        static TDBXParameterName()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
        }

        /// <summary>
        /// Contains no logic of its own: the instance itself is handed to TObjectHelper.Free, so
        /// whatever freeing means for this type is decided there.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// The instance counterpart of the static members below, which receive the class as an
        /// explicit Self instead of this.
        /// </summary>
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        /// <summary>
        /// Static because the attribute marks it as a class function; a C# static method has no
        /// implicit receiver, so the caller must supply Self, which is passed on unchanged.
        /// </summary>
        [TMethod(TMemberKinds.mkClassFunction)]
        public static string ClassName(TDBXParameterName.mo Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static bool ClassNameIs(TDBXParameterName.mo Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static ClassReference ClassParent(TDBXParameterName.mo Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static Type ClassInfo(TDBXParameterName.mo Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static bool InheritsFrom(TDBXParameterName.mo Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        /// <summary>
        /// MethodAddress and MethodName form a pair over System.Reflection.MemberInfo: one goes
        /// from a name to a member, the other from a member back to a name, both resolved by
        /// TObjectHelper against Self; the result for an unknown name depends on TObjectHelper.
        /// </summary>
        [TMethod(TMemberKinds.mkClassFunction)]
        public static System.Reflection.MemberInfo MethodAddress(TDBXParameterName.mo Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static string MethodName(TDBXParameterName.mo Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// Returns a plain object, so a caller needs a cast before using the result as a concrete
        /// type.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Message is passed by ref, so if TObjectHelper.Dispatch assigns a new object to it, the
        /// caller's variable holds that new object after the call returns.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
	}
}

namespace ZaldeTix
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using ZaldeTix.Units;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl;

	[TUnitName("ZaldeTix.DBXMetaDataReader")]
	public partial class TDBXProcedureType
	{
		/// <summary>
		/// Exactly two kinds are defined; any other string, including lowercase "procedure", equals
		/// neither under ordinal comparison.
		/// </summary>
		public const  string ProcedureType = "PROCEDURE";

		public const  string FunctionType = "FUNCTION";

        /// <summary>
        /// Same initializer call as in TDBXParameterName; whichever of the six classes is
        /// initialized first causes DBXMetaDataReader's initializer to run, and the rest find it
        /// already done.
        /// </summary>
        static TDBXProcedureType()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        /// <summary>
        /// Identical in body to TDBXParameterName.ClassName; only the declared type of Self
        /// differs.
        /// </summary>
        [TMethod(TMemberKinds.mkClassFunction)]
        public static string ClassName(TDBXProcedureType.mp Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static bool ClassNameIs(TDBXProcedureType.mp Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static ClassReference ClassParent(TDBXProcedureType.mp Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static Type ClassInfo(TDBXProcedureType.mp Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static bool InheritsFrom(TDBXProcedureType.mp Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static System.Reflection.MemberInfo MethodAddress(TDBXProcedureType.mp Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(TMemberKinds.mkClassFunction)]
        public static string MethodName(TDBXProcedureType.mp Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
	}
}

namespace ZaldeTix
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using ZaldeTix.Units;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl;

	[TUnitName("ZaldeTix.DBXMetaDataReader")]
	public partial class TDBXTableType
	{
		/// <summary>
		/// Each string here has a bit of the same name in TDBXTableTypeFlag: Table 1, View 2,
		/// SystemTable 4, SystemView 8, Synonym 16; the declaration order differs, with Synonym
		/// third here and last there.
		/// </summary>
		public const  string Table = "TABLE";

		public const  string View = "VIEW";

		public const  string Synonym = "SYNONYM";

		/// <summary>
		/// Contains a space, not an underscore, so "SYSTEM_TABLE" does not equal it.
		/// </summary>
		public const  string SystemTable = "SYSTEM TABLE";

		public const  string SystemView = "SYSTEM VIEW";

        /// <summary>
        /// Creating a TDBXTableType or calling one of its static methods first runs
        /// DBXMetaDataReader's initializer; reading TDBXTableType.Table alone does not, since the
        /// constant is copied into the calling code.
        /// </summary>
        static TDBXTableType()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static string ClassName(TDBXTableType.mq Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static bool ClassNameIs(TDBXTableType.mq Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static ClassReference ClassParent(TDBXTableType.mq Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static Type ClassInfo(TDBXTableType.mq Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static bool InheritsFrom(TDBXTableType.mq Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static System.Reflection.MemberInfo MethodAddress(TDBXTableType.mq Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(TMemberKinds.mkClassFunction)]
        public static string MethodName(TDBXTableType.mq Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
	}
}

namespace ZaldeTix
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using ZaldeTix.Units;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl;

	[TUnitName("ZaldeTix.DBXMetaDataReader")]
	public partial class TDBXTableTypeFlag
	{
		/// <summary>
		/// Each kind is a distinct power of two, so one byte can hold any mix of kinds: Table |
		/// View is 1 | 2 = 3, and (mask &amp; SystemView) != 0 tests bit 8 alone.
		/// </summary>
		public const  byte Table = 1;

		public const  byte View = 2;

		public const  byte SystemTable = 4;

		public const  byte SystemView = 8;

		public const  byte Synonym = 16;

		/// <summary>
		/// Equals 1 + 2 + 4 + 8 + 16, the OR of the five flags above; adding a kind without raising
		/// All leaves the new bit outside it.
		/// </summary>
		public const  byte All = 31;

        static TDBXTableTypeFlag()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static string ClassName(TDBXTableTypeFlag.mr Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static bool ClassNameIs(TDBXTableTypeFlag.mr Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static ClassReference ClassParent(TDBXTableTypeFlag.mr Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static Type ClassInfo(TDBXTableTypeFlag.mr Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static bool InheritsFrom(TDBXTableTypeFlag.mr Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static System.Reflection.MemberInfo MethodAddress(TDBXTableTypeFlag.mr Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(TMemberKinds.mkClassFunction)]
        public static string MethodName(TDBXTableTypeFlag.mr Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
	}
}

namespace ZaldeTix
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using ZaldeTix.Units;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl;

	[TUnitName("ZaldeTix.DBXMetaDataReader")]
	public partial class TDBXTypeFlag
	{
		/// <summary>
		/// Each flag uses the smallest unsigned type that holds its value: byte up to 128, ushort
		/// from 256 to 32768, uint for 65536. In C#, | and &amp; on byte or ushort operands yield
		/// int, so Nullable | Searchable is the int 192 and needs a cast to be stored back in a
		/// byte.
		/// </summary>
		public const  byte AutoIncrementable = 1;

		public const  byte BestMatch = 2;

		public const  byte FixedLength = 4;

		public const  byte CaseSensitive = 8;

		public const  byte FixedPrecisionScale = 16;

		public const  byte Long = 32;

		public const  byte Nullable = 64;

		public const  byte Searchable = 128;

		/// <summary>
		/// 256 is one past the byte maximum of 255, which is why the declared type switches to
		/// ushort from here on.
		/// </summary>
		public const  ushort SearchableWithLike = 256;

		public const  ushort Unsigned = 512;

		public const  ushort ConcurrencyType = 1024;

		public const  ushort LiteralSupported = 2048;

		public const  ushort Unicode = 4096;

		public const  ushort UnicodeOption = 8192;

		public const  ushort UnsignedOption = 16384;

		public const  ushort StringOption = 32768;

		/// <summary>
		/// 65536 is one past the ushort maximum of 65535, so this flag needs uint; the 17 flags
		/// cover bits 1 through 65536, and a mask able to hold all of them needs at least 17 bits.
		/// </summary>
		public const  uint LongOption = 65536;

        /// <summary>
        /// Same initializer call as in the classes above; it does not run when only these byte,
        /// ushort and uint constants are read.
        /// </summary>
        static TDBXTypeFlag()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static string ClassName(TDBXTypeFlag.ms Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static bool ClassNameIs(TDBXTypeFlag.ms Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static ClassReference ClassParent(TDBXTypeFlag.ms Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static Type ClassInfo(TDBXTypeFlag.ms Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static bool InheritsFrom(TDBXTypeFlag.ms Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static System.Reflection.MemberInfo MethodAddress(TDBXTypeFlag.ms Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(TMemberKinds.mkClassFunction)]
        public static string MethodName(TDBXTypeFlag.ms Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
	}
}

namespace ZaldeTix
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using ZaldeTix.Units;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl;

	[TUnitName("ZaldeTix.DBXMetaDataReader")]
	public partial class TDBXVersion
	{
		/// <summary>
		/// Each version is zero-padded to fixed widths of two, two and four digits, so ordinal
		/// string comparison orders them like the numbers: string.CompareOrdinal("05.00.0006",
		/// "05.00.0000") is positive, and "10.00.0000" sorts after "05.00.0000".
		/// </summary>
		public const  string FMySQL4_1 = "04.01.0000";

		public const  string FMySQL5 = "05.00.0000";

		/// <summary>
		/// Differs from FMySQL5 only in the last field, 0006 against 0000, which is the only field
		/// that separates the two under ordinal comparison.
		/// </summary>
		public const  string FMySQL5_0_6 = "05.00.0006";

		public const  string FVersion10 = "10.00.0000";

        /// <summary>
        /// Same initializer call as in the other five classes; reading these version strings alone
        /// does not trigger it.
        /// </summary>
        static TDBXVersion()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static string ClassName(TDBXVersion.mt Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static bool ClassNameIs(TDBXVersion.mt Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static ClassReference ClassParent(TDBXVersion.mt Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static Type ClassInfo(TDBXVersion.mt Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static bool InheritsFrom(TDBXVersion.mt Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethod(TMemberKinds.mkClassFunction)]
        public static System.Reflection.MemberInfo MethodAddress(TDBXVersion.mt Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(TMemberKinds.mkClassFunction)]
        public static string MethodName(TDBXVersion.mt Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// As in every class here, the lookup by AName is done entirely in TObjectHelper with this
        /// as the target.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Forwarded unchanged with this as the receiver, exactly as in the other five classes, so
        /// any difference in dispatch between them comes from TObjectHelper and the instance's
        /// type, not from code here.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
	}
}

