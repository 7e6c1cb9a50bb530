/*
 * Names five transaction isolation levels as byte codes 0 to 4; each constant's meaning is carried
 * only by its name. The rest of the class follows the same pattern as the other classes here. A
 * static constructor first runs DBXCommon's type initializer. The methods pass this, or an
 * explicit Self, to TObjectHelper and return its result unchanged.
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
    public partial class TDBXIsolations
    {
        #region Fields

        /// <summary>
        /// These are distinct codes, not bits: ORing RepeatableRead (1) and DirtyRead (2) yields 3,
        /// which equals Serializable, so a valid code can only be range-checked as 0 to 4.
        /// </summary>
        public const byte ReadCommitted = 0;
        public const byte RepeatableRead = 1;
        public const byte DirtyRead = 2;
        public const byte Serializable = 3;
        public const byte SnapShot = 4;

        #endregion

        #region Constructors

        /// <summary>
        /// With DBXCommon's initializer run here, calling a static method of this class such as
        /// ClassName triggers it, but reading ReadCommitted alone does not.
        /// </summary>
        static TDBXIsolations()
        {
RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
        }

        #endregion

        #region Methods

        public void Free()
        {
TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))] /*System.Type*/ public ClassReference ClassType( /*TDBXIsolations*/ )
        {
return TObjectHelper.ClassType(this);
        }

        [TMethod(4)]
        public static string ClassName(/*TDBXIsolations*/ds Self)
        {
return TObjectHelper.ClassName(Self);
        }

        [TMethod(4)]
        public static Boolean ClassNameIs(/*TDBXIsolations*/ds Self, [In] string Name)
        {
return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))] /*System.Type*/
        public static ClassReference ClassParent(/*TDBXIsolations*/ds Self)
        {
return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4)]
        public static System.Type ClassInfo(/*TDBXIsolations*/ds Self)
        {
return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4)]
        public static Boolean InheritsFrom(/*TDBXIsolations*/ds Self, /*System.Type*/ClassReference AClass)
        {
return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4)]
        public static MemberInfo MethodAddress(/*TDBXIsolations*/ds Self, [In] string AName)
        {
return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4)]
        public static string MethodName(/*TDBXIsolations*/ds Self, MemberInfo ACode)
        {
return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress( /*TDBXIsolations*/ [In] string AName)
        {
return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch( /*TDBXIsolations*/ ref object Message)
        {
TObjectHelper.Dispatch(this, ref Message);
        }

        #endregion
    }
}
