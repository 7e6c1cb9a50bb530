/*
 * Gives byte codes 0 to 4 for the direction of a parameter, from Unknown through ReturnParameter.
 * It also carries the forwarding members shared by the other constant classes here. Instance
 * methods pass this to TObjectHelper, static ones pass the Self argument, and each returns
 * whatever TObjectHelper returns.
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
    public partial class TDBXParameterDirections
    {
        #region Fields

        /// <summary>
        /// Unknown is 0, so a zero-initialized byte reads as Unknown rather than as any real
        /// direction.
        /// </summary>
        public const byte Unknown = 0;
        public const byte InParameter = 1;
        public const byte OutParameter = 2;
        /// <summary>
        /// InOutParameter is 3, which equals InParameter | OutParameter (1 | 2). ReturnParameter is
        /// 4, a separate code and not a combination of the others.
        /// </summary>
        public const byte InOutParameter = 3;
        public const byte ReturnParameter = 4;

        #endregion

        #region Constructors

        /// <summary>
        /// The type initializer is forced before this class's own static members or instances are
        /// used, which keeps DBXCommon's setup ahead of any call made through this class.
        /// </summary>
        static TDBXParameterDirections()
        {
RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
        }

        #endregion

        #region Methods

        public void Free()
        {
TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))] /*System.Type*/ public ClassReference ClassType( /*TDBXParameterDirections*/ )
        {
return TObjectHelper.ClassType(this);
        }

        [TMethod(4)]
        public static string ClassName(/*TDBXParameterDirections*/dt Self)
        {
return TObjectHelper.ClassName(Self);
        }

        [TMethod(4)]
        public static Boolean ClassNameIs(/*TDBXParameterDirections*/dt Self, [In] string Name)
        {
return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))] /*System.Type*/
        public static ClassReference ClassParent(/*TDBXParameterDirections*/dt Self)
        {
return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4)]
        public static System.Type ClassInfo(/*TDBXParameterDirections*/dt Self)
        {
return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4)]
        public static Boolean InheritsFrom(/*TDBXParameterDirections*/dt Self, /*System.Type*/ClassReference AClass)
        {
return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4)]
        public static MemberInfo MethodAddress(/*TDBXParameterDirections*/dt Self, [In] string AName)
        {
return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4)]
        public static string MethodName(/*TDBXParameterDirections*/dt Self, MemberInfo ACode)
        {
return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress( /*TDBXParameterDirections*/ [In] string AName)
        {
return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch( /*TDBXParameterDirections*/ ref object Message)
        {
TObjectHelper.Dispatch(this, ref Message);
        }

        #endregion
    }
}
