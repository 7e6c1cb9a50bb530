/*
 * Holds version strings as constants in a fixed, dot-separated form of two, two and four digits.
 * Other members forward to TObjectHelper, and the static constructor first runs
 * DBXMetaDataReader's class constructor.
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
    public class TDBXVersion
    {
        /// <summary>
        /// Every value is zero-padded to the same width, so any two compare ordinally in the same
        /// order as their numbers: "04.01.0000" &lt; "05.00.0000" &lt; "05.00.0006" &lt;
        /// "10.00.0000". Without the padding, "10" would sort before "5".
        /// </summary>
        public const string FMySQL4_1 = "04.01.0000";
        public const string FMySQL5 = "05.00.0000";
        public const string FMySQL5_0_6 = "05.00.0006";
        public const string FVersion10 = "10.00.0000";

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

        static TDBXVersion()
        {
            // Makes sure DBXMetaDataReader's static constructor has run before this class is first
            // used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
        }

    }
}
