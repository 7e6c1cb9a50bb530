/*
 * Holds the string keys used as parameter names for metadata requests, plus a default marker
 * character. The other instance and static methods mirror a Delphi object's class-reference API,
 * and each passes its arguments straight to TObjectHelper and returns the result. The static
 * constructor first runs the class constructor of DBXMetaDataReader, the type whose unit name
 * appears in this class's attribute.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using ZaldeTix.Units;

namespace ZaldeTix
{
    using TClass = Elrevia.Delphi.ClassReference;
    [TUnitName("ZaldeTix.DBXMetaDataReader")]
    public class TDBXParameterName
    {
        /// <summary>
        /// A char, not a string, and the only non-string constant in this class.
        /// </summary>
        public const char DefaultMarker = ':';

        /// <summary>
        /// These are compile-time constants, so code compiled against them embeds the text itself
        /// and must be rebuilt if a value changes.
        /// </summary>
        public const string CatalogName = "CATALOG_NAME";
        public const string SchemaName = "SCHEMA_NAME";
        public const string TableName = "TABLE_NAME";
        public const string NewSchemaName = "NEW_SCHEMA_NAME";
        public const string NewTableName = "NEW_TABLE_NAME";
        /// <summary>
        /// These plural keys differ from the TDBXTableType strings that the parser accepts (TABLES
        /// here against TABLE there, SYSTEM_TABLES against SYSTEM TABLE), so the two sets are not
        /// interchangeable.
        /// </summary>
        public const string Tables = "TABLES";
        public const string Views = "VIEWS";
        public const string SystemTables = "SYSTEM_TABLES";
        public const string SystemViews = "SYSTEM_VIEWS";
        public const string Synonyms = "SYNONYMS";
        public const string ViewName = "VIEW_NAME";
        public const string IndexName = "INDEX_NAME";
        public const string ForeignKeyName = "FOREIGN_KEY_NAME";
        public const string PrimaryCatalogName = "PRIMARY_CATALOG_NAME";
        public const string PrimarySchemaName = "PRIMARY_SCHEMA_NAME";
        public const string PrimaryTableName = "PRIMARY_TABLE_NAME";
        public const string PrimaryKeyName = "PRIMARY_KEY_NAME";
        public const string SynonymName = "SYNONYM_NAME";
        public const string ProcedureType = "PROCEDURE_TYPE";
        public const string ProcedureName = "PROCEDURE_NAME";
        public const string PackageName = "PACKAGE_NAME";
        public const string ParameterName = "PARAMETER_NAME";

        /// <summary>
        /// Free and the methods below have no logic of their own; each forwards to TObjectHelper
        /// with this instance or the given class reference.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Static members marked this way take the class reference as an explicit Self argument
        /// instead of acting on an instance.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(TClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(TClass Self, [In]string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(TClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static System.Type ClassInfo(TClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(TClass Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(TClass Self, [In]string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(TClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In]string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TDBXParameterName()
        {
            // RunClassConstructor runs the target's static constructor at most once, so sibling
            // classes that trigger it again add no further work.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
        }

    }
}
