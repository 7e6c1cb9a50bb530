/*
 * Ranks trace severity as byte values from None at 0 up to Fatal at 5; Highest names the same
 * value as Fatal and marks the top of the range. Alongside the constants are the members shared by
 * the other classes here, which pass this or Self to TObjectHelper. A static constructor runs
 * DBXCommon's initializer.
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
    public partial class TDBXTraceLevels
    {
        #region Fields

        /// <summary>
        /// Unlike the trace flags, these are ordered levels rather than bits, so they are compared
        /// by size: a check such as level &gt;= Warn (3) holds for Warn, Error and Fatal, which are
        /// values 3 to 5.
        /// </summary>
        public const byte None = 0;
        public const byte Debug = 1;
        public const byte Info = 2;
        public const byte Warn = 3;
        public const byte Error = 4;
        public const byte Fatal = 5;
        /// <summary>
        /// Highest and Fatal are both 5, so a switch over these constants cannot list both as case
        /// labels, because C# rejects the duplicate value.
        /// </summary>
        public const byte Highest = 5;

        #endregion

        #region Constructors

        /// <summary>
        /// Running DBXCommon's initializer here keeps its setup ahead of static calls on this
        /// class, such as ClassName.
        /// </summary>
        static TDBXTraceLevels()
        {
RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
        }

        #endregion

        #region Methods

        public void Free()
        {
TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))] /*System.Type*/ public ClassReference ClassType( /*TDBXTraceLevels*/ )
        {
return TObjectHelper.ClassType(this);
        }

        [TMethod(4)]
        public static string ClassName(/*TDBXTraceLevels*/dw Self)
        {
return TObjectHelper.ClassName(Self);
        }

        [TMethod(4)]
        public static Boolean ClassNameIs(/*TDBXTraceLevels*/dw Self, [In] string Name)
        {
return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))] /*System.Type*/
        public static ClassReference ClassParent(/*TDBXTraceLevels*/dw Self)
        {
return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4)]
        public static System.Type ClassInfo(/*TDBXTraceLevels*/dw Self)
        {
return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4)]
        public static Boolean InheritsFrom(/*TDBXTraceLevels*/dw Self, /*System.Type*/ClassReference AClass)
        {
return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4)]
        public static MemberInfo MethodAddress(/*TDBXTraceLevels*/dw Self, [In] string AName)
        {
return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4)]
        public static string MethodName(/*TDBXTraceLevels*/dw Self, MemberInfo ACode)
        {
return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress( /*TDBXTraceLevels*/ [In] string AName)
        {
return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch( /*TDBXTraceLevels*/ ref object Message)
        {
TObjectHelper.Dispatch(this, ref Message);
        }

        #endregion
    }
}
