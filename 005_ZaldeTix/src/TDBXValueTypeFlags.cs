/*
 * Lists value-type attributes as single-bit masks, from Nullable through Literal, which can be
 * ORed into one flag set and tested with AND. Bit 4 (16) has no constant here. Like the other
 * classes here, this class runs DBXCommon's type initializer in its static constructor and
 * forwards its instance and static methods to TObjectHelper.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;

using Elrevia.Delphi;
using ZaldeTix.Units;

namespace ZaldeTix
{
    [TUnitName("ZaldeTix.DBXCommon")]
    public partial class TDBXValueTypeFlags
    {
        #region Fields

        /// <summary>
        /// There is no zero constant, so an empty set is plain 0. For example, Nullable |
        /// Searchable | AutoIncrement = 1 | 4 | 8 = 13, and 13 &amp; ReadOnly is 0, so ReadOnly is
        /// not set.
        /// </summary>
        public const byte Nullable = 1;
        public const byte ReadOnly = 2;
        public const byte Searchable = 4;
        public const byte AutoIncrement = 8;
        public const byte ReadOnlyType = 32; // 0x20
        public const byte Hidden = 64; // 0x40
        public const byte ExtendedType = 128; // 0x80
        /// <summary>
        /// ushort starts here because 256 exceeds a byte; combining it with a byte constant gives
        /// an int, for example Hidden | Literal = 64 | 512 = 576.
        /// </summary>
        public const ushort ValueParameter = 256; // 0x0100
        public const ushort Literal = 512; // 0x0200

        #endregion

        #region Constructors

        /// <summary>
        /// This does not run when a constant above is read, because const values are inlined at
        /// compile time.
        /// </summary>
        static TDBXValueTypeFlags()
        {
RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
        }

        #endregion

        #region Methods

        public void Free()
        {
TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))] /*System.Type*/ public ClassReference ClassType( /*TDBXValueTypeFlags*/ )
        {
return TObjectHelper.ClassType(this);
        }

        [TMethod(4)]
        public static string ClassName(/*TDBXValueTypeFlags*/du Self)
        {
return TObjectHelper.ClassName(Self);
        }

        [TMethod(4)]
        public static Boolean ClassNameIs(/*TDBXValueTypeFlags*/du Self, [In] string Name)
        {
return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))] /*System.Type*/
        public static ClassReference ClassParent(/*TDBXValueTypeFlags*/du Self)
        {
return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4)]
        public static System.Type ClassInfo(/*TDBXValueTypeFlags*/du Self)
        {
return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4)]
        public static Boolean InheritsFrom(/*TDBXValueTypeFlags*/du Self, /*System.Type*/ClassReference AClass)
        {
return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4)]
        public static MemberInfo MethodAddress(/*TDBXValueTypeFlags*/du Self, [In] string AName)
        {
return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4)]
        public static string MethodName(/*TDBXValueTypeFlags*/du Self, MemberInfo ACode)
        {
return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress( /*TDBXValueTypeFlags*/ [In] string AName)
        {
return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch( /*TDBXValueTypeFlags*/ ref object Message)
        {
TObjectHelper.Dispatch(this, ref Message);
        }

        #endregion
    }
}
