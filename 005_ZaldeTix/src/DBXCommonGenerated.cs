/*
 * Defines string constant groups for metadata command names, key keywords, database property
 * column names, table types and procedure types, plus an abstract state item, a state item list
 * and a writable value list. Every class here has a static constructor that runs the type
 * initializer of ZaldeTix.Units.DBXCommon before the class is first used, so the unit's setup
 * comes first. The classes other than TDBXWritableValueList also carry the same set of instance
 * and static helpers, and each of these passes its arguments to TObjectHelper and returns its
 * result unchanged. TDBXWritableValueList adds no storage: it reuses the FValues array and
 * FValueCount of its base list and casts entries to TDBXWritableValue.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Delphi;
using Microsoft.Win32;
namespace ZaldeTix
{
    [TUnitName("ZaldeTix.DBXCommon")]
    public partial class TDBXMetaDataCommands
    {
        /// <summary>
        /// Each value in this group is spelled exactly like its constant's name, so the text that
        /// reaches a consumer is the same word a reader sees here. Renaming a constant without
        /// touching its value leaves that text, and anything matched against it, unchanged.
        /// </summary>
        public const string GetDatabase = "GetDatabase";
        public const string GetDataTypes = "GetDataTypes";
        public const string GetTables = "GetTables";
        public const string GetColumns = "GetColumns";
        public const string GetForeignKeys = "GetForeignKeys";
        public const string GetForeignKeyColumns = "GetForeignKeyColumns";
        public const string GetIndexes = "GetIndexes";
        public const string GetIndexColumns = "GetIndexColumns";
        public const string GetPackages = "GetPackages";
        public const string GetProcedures = "GetProcedures";
        public const string GetProcedureParameters = "GetProcedureParameters";
        public const string GetUsers = "GetUsers";
        public const string GetViews = "GetViews";
        public const string GetSynonyms = "GetSynonyms";
        public const string GetCatalogs = "GetCatalogs";
        public const string GetSchemas = "GetSchemas";
        public const string GetProcedureSources = "GetProcedureSources";
        public const string GetPackageProcedures = "GetPackageProcedures";
        public const string GetPackageProcedureParameters = "GetPackageProcedureParameters";
        public const string GetPackageSources = "GetPackageSources";
        public const string GetRoles = "GetRoles";
        public const string GetReservedWords = "GetReservedWords";
        /// <summary>
        /// Free does no work in this class and passes this instance to TObjectHelper.Free, so any
        /// release behaviour comes from that helper.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// ClassType returns whatever TObjectHelper gives for this instance, typed as
        /// ClassReference; the TAliasType attribute on the return marks that alias.
        /// </summary>
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// The static class queries take their receiver as an explicit Self argument of the nested
        /// type instead of using this. Each one passes Self, plus any name or class argument,
        /// straight to TObjectHelper and returns the result unchanged, so this class neither checks
        /// nor adjusts those values.
        /// </summary>
        [TMethod(4)]
        public static string ClassName(TDBXMetaDataCommands.dz Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4)]
        public static bool ClassNameIs(TDBXMetaDataCommands.dz Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TDBXMetaDataCommands.dz Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4)]
        public static System.Type ClassInfo(TDBXMetaDataCommands.dz Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4)]
        public static bool InheritsFrom(TDBXMetaDataCommands.dz Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        /// <summary>
        /// MethodAddress yields a reflection MemberInfo, not a raw code address. MethodName takes
        /// the same MemberInfo type, so a value returned by one can be passed to the other.
        /// </summary>
        [TMethod(4)]
        public static System.Reflection.MemberInfo MethodAddress(TDBXMetaDataCommands.dz Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4)]
        public static string MethodName(TDBXMetaDataCommands.dz Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// FieldAddress returns a plain object chosen by TObjectHelper for the given name; callers
        /// have to cast it themselves.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Message is passed by ref, so the helper may replace the caller's object, and the caller
        /// should read Message again after the call.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// RuntimeHelpers.RunClassConstructor runs the DBXCommon type initializer if it has not run
        /// yet and does nothing if it already has. This guarantees the unit's static setup happens
        /// before any member of this class is first touched.
        /// </summary>
        static TDBXMetaDataCommands()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }

        /// <summary>
        /// The instance constructor sets nothing, because the class holds only constants and
        /// forwarding helpers.
        /// </summary>
        public TDBXMetaDataCommands()
        {
        }
    }
    [TUnitName("ZaldeTix.DBXCommon")]
    public partial class TDBXMetaDataKeyword
    {
        /// <summary>
        /// Both values match their constant names, like the command names above.
        /// </summary>
        public const string PrimaryKey = "PrimaryKey";
        public const string ForeignKey = "ForeignKey";
        /// <summary>
        /// Same forwarding Free as the other classes in this unit: the release behaviour belongs to
        /// TObjectHelper.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Self is forwarded unchanged; the TMethod attribute and the nested parameter type are the
        /// only differences from a plain static helper.
        /// </summary>
        [TMethod(4)]
        public static string ClassName(TDBXMetaDataKeyword.ea Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4)]
        public static bool ClassNameIs(TDBXMetaDataKeyword.ea Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TDBXMetaDataKeyword.ea Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4)]
        public static System.Type ClassInfo(TDBXMetaDataKeyword.ea Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4)]
        public static bool InheritsFrom(TDBXMetaDataKeyword.ea Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4)]
        public static System.Reflection.MemberInfo MethodAddress(TDBXMetaDataKeyword.ea Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4)]
        public static string MethodName(TDBXMetaDataKeyword.ea Self, System.Reflection.MemberInfo ACode)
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

        /// <summary>
        /// A type initializer runs at most once per type, so every class in this unit can repeat
        /// this call and DBXCommon is still set up only once, when the first of them is touched.
        /// </summary>
        static TDBXMetaDataKeyword()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }

        public TDBXMetaDataKeyword()
        {
        }
    }
    [TUnitName("ZaldeTix.DBXCommon")]
    public partial class TDBXMetaDatabaseColumnNames
    {
        /// <summary>
        /// Every value in this group is a column name spelled like its constant, so code that reads
        /// the database property row by name can use these constants instead of literals.
        /// </summary>
        public const string QuoteChar = "QuoteChar";
        public const string ProcedureQuoteChar = "ProcedureQuoteChar";
        public const string MaxCommands = "MaxCommands";
        public const string SupportsTransactions = "SupportsTransactions";
        public const string SupportsNestedTransactions = "SupportsNestedTransactions";
        public const string SupportsRowSetSize = "SupportsRowSetSize";
        public const string ProductVersion = "ProductVersion";
        public const string ProductName = "ProductName";
        public const string QuotePrefix = "QuotePrefix";
        public const string QuoteSuffix = "QuoteSuffix";
        public const string SupportsLowerCaseIdentifiers = "SupportsLowerCaseIdentifiers";
        public const string SupportsUpperCaseIdentifiers = "SupportsUpperCaseIdentifiers";
        public const string SupportsSPReturnCode = "SupportsSPReturnCode";
        public const string SupportsParameterMetadata = "SupportsParameterMetadata";
        public const string SupportsCatalogFunctions = "SupportsCatalogFunctions";
        /// <summary>
        /// Forwards to TObjectHelper.Free like the other classes here.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethod(4)]
        public static string ClassName(TDBXMetaDatabaseColumnNames.eb Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4)]
        public static bool ClassNameIs(TDBXMetaDatabaseColumnNames.eb Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TDBXMetaDatabaseColumnNames.eb Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4)]
        public static System.Type ClassInfo(TDBXMetaDatabaseColumnNames.eb Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4)]
        public static bool InheritsFrom(TDBXMetaDatabaseColumnNames.eb Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4)]
        public static System.Reflection.MemberInfo MethodAddress(TDBXMetaDatabaseColumnNames.eb Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4)]
        public static string MethodName(TDBXMetaDatabaseColumnNames.eb Self, System.Reflection.MemberInfo ACode)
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

        /// <summary>
        /// Forces the DBXCommon initializer before first use, as in the classes above.
        /// </summary>
        static TDBXMetaDatabaseColumnNames()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }

        public TDBXMetaDatabaseColumnNames()
        {
        }
    }
    [TUnitName("ZaldeTix.DBXCommon")]
    public partial class TDBXMetaDataTableTypes
    {
        /// <summary>
        /// Each table type value equals its constant name; for example, Table holds "Table" and
        /// SystemView holds "SystemView".
        /// </summary>
        public const string Table = "Table";
        public const string View = "View";
        public const string SystemTable = "SystemTable";
        public const string Synonym = "Synonym";
        public const string SystemView = "SystemView";
        /// <summary>
        /// Free, the class queries and Dispatch below forward to TObjectHelper in the same way as
        /// in TDBXMetaDataCommands.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethod(4)]
        public static string ClassName(TDBXMetaDataTableTypes.ec Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4)]
        public static bool ClassNameIs(TDBXMetaDataTableTypes.ec Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TDBXMetaDataTableTypes.ec Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4)]
        public static System.Type ClassInfo(TDBXMetaDataTableTypes.ec Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4)]
        public static bool InheritsFrom(TDBXMetaDataTableTypes.ec Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4)]
        public static System.Reflection.MemberInfo MethodAddress(TDBXMetaDataTableTypes.ec Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4)]
        public static string MethodName(TDBXMetaDataTableTypes.ec Self, System.Reflection.MemberInfo ACode)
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

        static TDBXMetaDataTableTypes()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }

        public TDBXMetaDataTableTypes()
        {
        }
    }
    [TUnitName("ZaldeTix.DBXCommon")]
    public partial class TDBXMetaDataProcedureTypes
    {
        /// <summary>
        /// Unlike the other groups, these values drop the "Type" suffix: ProcedureType holds
        /// "Procedure" and FunctionType holds "Function". Any text comparison must therefore use
        /// the value and not the constant's name.
        /// </summary>
        public const string ProcedureType = "Procedure";
        public const string FunctionType = "Function";
        /// <summary>
        /// Forwarding Free, the same as in the other constant classes.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethod(4)]
        public static string ClassName(TDBXMetaDataProcedureTypes.ed Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4)]
        public static bool ClassNameIs(TDBXMetaDataProcedureTypes.ed Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TDBXMetaDataProcedureTypes.ed Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4)]
        public static System.Type ClassInfo(TDBXMetaDataProcedureTypes.ed Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4)]
        public static bool InheritsFrom(TDBXMetaDataProcedureTypes.ed Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4)]
        public static System.Reflection.MemberInfo MethodAddress(TDBXMetaDataProcedureTypes.ed Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4)]
        public static string MethodName(TDBXMetaDataProcedureTypes.ed Self, System.Reflection.MemberInfo ACode)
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

        /// <summary>
        /// Runs the DBXCommon initializer first, as every class in this unit does.
        /// </summary>
        static TDBXMetaDataProcedureTypes()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }

        public TDBXMetaDataProcedureTypes()
        {
        }
    }
    [TUnitName("ZaldeTix.DBXCommon")]
    public abstract partial class TDBXStateItem
    {
        /// <summary>
        /// Close is abstract, so each concrete state item must supply it. The base class has no
        /// fields for Close to release, so all cleanup lives in the subclasses.
        /// </summary>
        public abstract void Close();

        /// <summary>
        /// The helpers below forward to TObjectHelper just as in the constant classes; the abstract
        /// Close is the only member a subclass has to write.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethod(4)]
        public static string ClassName(TDBXStateItem.ee Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4)]
        public static bool ClassNameIs(TDBXStateItem.ee Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TDBXStateItem.ee Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4)]
        public static System.Type ClassInfo(TDBXStateItem.ee Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4)]
        public static bool InheritsFrom(TDBXStateItem.ee Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4)]
        public static System.Reflection.MemberInfo MethodAddress(TDBXStateItem.ee Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4)]
        public static string MethodName(TDBXStateItem.ee Self, System.Reflection.MemberInfo ACode)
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

        /// <summary>
        /// The static constructor of an abstract class still runs on first access to a derived
        /// type, so subclasses also get the DBXCommon setup first.
        /// </summary>
        static TDBXStateItem()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }

        public TDBXStateItem()
        {
        }
    }
    [TUnitName("ZaldeTix.DBXCommon")]
    public partial class TDBXStateItemList : System.IDisposable
    {
        /// <summary>
        /// Disposed_ records whether Dispose has already run. Being internal protected, it can be
        /// read by subclasses and by other code in this assembly.
        /// </summary>
        internal protected bool Disposed_;
        /// <summary>
        /// Dispose is virtual and sets Disposed_ only on its first call. A second call finds true
        /// and does nothing, so disposing twice is harmless. An override that skips the base call
        /// leaves the flag false.
        /// </summary>
        [TIdentifier("Destroy")]
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                Disposed_ = true;
            }
        }

        public TDBXStateItem GetStateItem(string Name)
        {
            TDBXStateItem result = (TDBXStateItem)null;
            return result;
        }

        public void AddStateItem(string Name, TDBXStateItem Item)
        {
        }

        public void RemoveAndFreeStateItem(string Name)
        {
        }

        /// <summary>
        /// Free forwards to TObjectHelper, separately from Dispose; which of the two a caller uses
        /// decides which path runs.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethod(4)]
        public static string ClassName(TDBXStateItemList.ef Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4)]
        public static bool ClassNameIs(TDBXStateItemList.ef Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TDBXStateItemList.ef Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4)]
        public static System.Type ClassInfo(TDBXStateItemList.ef Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4)]
        public static bool InheritsFrom(TDBXStateItemList.ef Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4)]
        public static System.Reflection.MemberInfo MethodAddress(TDBXStateItemList.ef Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4)]
        public static string MethodName(TDBXStateItemList.ef Self, System.Reflection.MemberInfo ACode)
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

        /// <summary>
        /// Same DBXCommon initializer call as the other classes, run once before first use.
        /// </summary>
        static TDBXStateItemList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }

        public TDBXStateItemList()
        {
        }
    }
    /// <summary>
    /// A value list whose entries are read as TDBXWritableValue. It reuses the base list's storage
    /// and count and adds only a typed accessor and an indexer.
    /// </summary>
    [TUnitName("ZaldeTix.DBXCommon")]
    public class TDBXWritableValueList : TDBXValueList
    {
        /// <summary>
        /// Only ordinals from 0 to FValueCount minus one are valid. With FValueCount 3, ordinals 0,
        /// 1 and 2 pass straight to the array, while -1 or 3 first go to InvalidOrdinal with the
        /// bad value. The lookup below runs only if InvalidOrdinal returns.
        /// </summary>
        internal protected virtual TDBXWritableValue GetWritableValue([In] int Ordinal)
        {
            if (Ordinal < 0 || Ordinal >= FValueCount)
            {
                InvalidOrdinal(Ordinal);
            }

            // The cast assumes each stored value is a TDBXWritableValue. An entry of another type
            // raises InvalidCastException here, and a null entry comes back as null.
            TDBXWritableValue result = (TDBXWritableValue)FValues[Ordinal];
            return result;
        }

        /// <summary>
        /// The context is handed to the base list unchanged; this class adds no state of its own to
        /// set up.
        /// </summary>
        public TDBXWritableValueList(TDBXContext DBXContext) : base(DBXContext)
        {
        }

        /// <summary>
        /// The new keyword hides the base indexer, so the result type depends on the variable's
        /// static type: through this class the element is a TDBXWritableValue, through
        /// TDBXValueList it is the base type. IndexerName sets the compiled property name to Value,
        /// and Browsable(false) keeps it out of designer property grids.
        /// </summary>
        [IndexerName("Value")]
        [Browsable(false)]
        new public TDBXWritableValue this[[In] int Ordinal]
        {
            get
            {
                // Reading the indexer goes through the virtual GetWritableValue, so a subclass
                // that overrides it changes both the range check and the lookup for indexer
                // callers.
                TDBXWritableValue result = GetWritableValue(Ordinal);
                return result;
            }
        }

        /// <summary>
        /// Makes the DBXCommon initializer run before this class is first used, as in every other
        /// class in this unit.
        /// </summary>
        static TDBXWritableValueList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }
    }
}
