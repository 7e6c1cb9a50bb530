/*
 * Defines trace categories as single-bit masks, from Prepare at bit 0 through Custom at bit 14,
 * with None as the empty mask. Callers can OR them into one set and test whether a flag is present
 * with AND. The class also carries the forwarding members and the DBXCommon-initializing static
 * constructor shared by the other constant classes here.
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
    public partial class TDBXTraceFlags
    {
        #region Fields

        /// <summary>
        /// Each nonzero value is a distinct power of two, so flags combine without colliding:
        /// Prepare | Execute | Error is 1 | 2 | 4 = 7, and (7 &amp; Execute) != 0 shows that
        /// Execute is set.
        /// </summary>
        public const byte None = 0;
        public const byte Prepare = 1;
        public const byte Execute = 2;
        public const byte Error = 4;
        public const byte Command = 8;
        public const byte Connect = 16; // 0x10
        public const byte Transact = 32; // 0x20
        public const byte Blob = 64; // 0x40
        public const byte Misc = 128; // 0x80
        /// <summary>
        /// The type switches to ushort here because 256 and above do not fit in a byte. In C#,
        /// ORing a byte constant with a ushort one yields an int: for example, Misc | Vendor = 128
        /// | 256 = 384.
        /// </summary>
        public const ushort Vendor = 256; // 0x0100
        public const ushort Parameter = 512; // 0x0200
        public const ushort Reader = 1024; // 0x0400
        public const ushort DriverLoad = 2048; // 0x0800
        public const ushort MetaData = 4096; // 0x1000
        public const ushort Driver = 8192; // 0x2000
        /// <summary>
        /// Custom is the highest bit used, so every combination of these flags stays within 0x7FFF
        /// and fits in a ushort.
        /// </summary>
        public const ushort Custom = 16384; // 0x4000

        #endregion

        #region Constructors

        static TDBXTraceFlags()
        {
RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
        }

        #endregion

        #region Methods

        public void Free()
        {
TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))] /*System.Type*/ public ClassReference ClassType( /*TDBXTraceFlags*/ )
        {
return TObjectHelper.ClassType(this);
        }

        [TMethod(4)]
        public static string ClassName(/*TDBXTraceFlags*/dv Self)
        {
return TObjectHelper.ClassName(Self);
        }

        [TMethod(4)]
        public static Boolean ClassNameIs(/*TDBXTraceFlags*/dv Self, [In] string Name)
        {
return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))] /*System.Type*/
        public static ClassReference ClassParent(/*TDBXTraceFlags*/dv Self)
        {
return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4)]
        public static System.Type ClassInfo(/*TDBXTraceFlags*/dv Self)
        {
return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4)]
        public static Boolean InheritsFrom(/*TDBXTraceFlags*/dv Self, /*System.Type*/ClassReference AClass)
        {
return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4)]
        public static MemberInfo MethodAddress(/*TDBXTraceFlags*/dv Self, [In] string AName)
        {
return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4)]
        public static string MethodName(/*TDBXTraceFlags*/dv Self, MemberInfo ACode)
        {
return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress( /*TDBXTraceFlags*/ [In] string AName)
        {
return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch( /*TDBXTraceFlags*/ ref object Message)
        {
TObjectHelper.Dispatch(this, ref Message);
        }

        #endregion
    }
}
