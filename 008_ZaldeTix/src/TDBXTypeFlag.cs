/*
 * Defines seventeen data type property bits, each a distinct power of two from 1 to 65536, so they
 * can be combined into one mask. Other members forward to TObjectHelper, and the static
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
    public class TDBXTypeFlag
    {
        /// <summary>
        /// The first eight values, 1 to 128, each fit in a byte.
        /// </summary>
        public const System.Byte AutoIncrementable = 1;
        public const System.Byte BestMatch = 2;
        public const System.Byte FixedLength = 4;
        public const System.Byte CaseSensitive = 8;
        public const System.Byte FixedPrecisionScale = 16;
        public const System.Byte Long = 32;
        public const System.Byte Nullable = 64;
        public const System.Byte Searchable = 128;
        /// <summary>
        /// From 256 on, the values exceed a byte, so UInt16 is used up to 32768, its highest single
        /// bit.
        /// </summary>
        public const System.UInt16 SearchableWithLike = 256;
        public const System.UInt16 Unsigned = 512;
        public const System.UInt16 ConcurrencyType = 1024;
        public const System.UInt16 LiteralSupported = 2048;
        public const System.UInt16 Unicode = 4096;
        public const System.UInt16 UnicodeOption = 8192;
        public const System.UInt16 UnsignedOption = 16384;
        public const System.UInt16 StringOption = 32768;
        /// <summary>
        /// 65536 is one past UInt16's maximum of 65535, so it needs UInt32. A mask holding all
        /// seventeen bits needs at least 17 bits, for example an int, or LongOption is lost.
        /// </summary>
        public const System.UInt32 LongOption = 65536;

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

        static TDBXTypeFlag()
        {
            // Makes sure DBXMetaDataReader's static constructor has run before this class is first
            // used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
        }

    }
}
