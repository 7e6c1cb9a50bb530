/*
 * Defines one bit per table type; ParseTableTypes ORs these bits into a mask, and All is their
 * union.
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
    public class TDBXTableTypeFlag
    {
        /// <summary>
        /// Each value is a distinct power of two, so the values OR together without overlap and a
        /// mask can be tested with AND. For example, Table | View is 3, and 3 &amp; View is
        /// non-zero.
        /// </summary>
        public const System.Byte Table = 1;
        public const System.Byte View = 2;
        public const System.Byte SystemTable = 4;
        public const System.Byte SystemView = 8;
        public const System.Byte Synonym = 16;
        /// <summary>
        /// 31 is 1 + 2 + 4 + 8 + 16, so it has every bit above set. ParseTableTypes returns it when
        /// the input names no type.
        /// </summary>
        public const System.Byte All = 31;

        /// <summary>
        /// Forwards to TObjectHelper, as the methods below do.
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

        static TDBXTableTypeFlag()
        {
            // Makes sure DBXMetaDataReader's static constructor has run before this class is first
            // used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
        }

    }
}
