/*
 * Lists the table type names that TDBXTableTypeParser.ParseTableTypes recognises, and each name
 * maps to one bit in TDBXTableTypeFlag. Other members forward to TObjectHelper, and the static
 * constructor first runs DBXMetaDataReader's class constructor.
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
    public class TDBXTableType
    {
        /// <summary>
        /// ParseTableTypes compares trimmed tokens with these values ordinally, so "table" or
        /// "Table" does not match and raises an error.
        /// </summary>
        public const string Table = "TABLE";
        public const string View = "VIEW";
        public const string Synonym = "SYNONYM";
        /// <summary>
        /// Trim strips only the ends of a token and keeps the inner space, so "SYSTEM TABLE"
        /// matches while "SYSTEM_TABLE" or "SYSTEMTABLE" does not.
        /// </summary>
        public const string SystemTable = "SYSTEM TABLE";
        public const string SystemView = "SYSTEM VIEW";

        /// <summary>
        /// Forwards to TObjectHelper, as every method below does.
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

        static TDBXTableType()
        {
            // Makes sure DBXMetaDataReader's static constructor has run before this class is first
            // used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
        }

    }
}
