using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using bz = Elrevia.Vcl.SysUtils.EExternal.MetaEExternal;
using cd = Elrevia.Delphi.ClassReference;

namespace Elrevia.Vcl.SysUtils
{
    [TUnitName("Elrevia.Vcl.SysUtils")]
    public partial class EExternal : Exception
    {
        /// <summary>
        /// Static counterparts of Delphi named constructors. Self is the class reference, and every
        /// overload passes its arguments unchanged to ExceptionHelper and returns the result typed
        /// as Exception.
        /// </summary>
        [TMethodAttribute(4u)]
        public static Exception CreateFmt(bz Self, string Msg, params object[] Args)
        {
            return ExceptionHelper.CreateFmt(Self, Msg, Args);
        }
        [TMethodAttribute(4u)]
        public static Exception CreateHelp(bz Self, string Msg, int AHelpContext)
        {
            return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
        }
        /// <summary>
        /// Args is not params here, unlike CreateFmt, because AHelpContext follows it. Callers must
        /// pass an explicit array.
        /// </summary>
        [TMethodAttribute(4u)]
        public static Exception CreateFmtHelp(bz Self, string Msg, object[] Args, int AHelpContext)
        {
            return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
        }
        [TMethodAttribute(4u)]
        public static Exception CreateRes(bz Self, string Msg)
        {
            return ExceptionHelper.CreateRes(Self, Msg);
        }
        [TMethodAttribute(4u)]
        public static Exception CreateResFmt(bz Self, string Msg, params object[] Args)
        {
            return ExceptionHelper.CreateResFmt(Self, Msg, Args);
        }
        /// <summary>
        /// Free, ClassType, FieldAddress and Dispatch act on this instance. The other helpers are
        /// static and take Self as their first parameter, so they need no instance.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        [TMethodAttribute(4u)]
        public static string ClassName(bz Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(bz Self, string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethodAttribute(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(bz Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethodAttribute(4u)]
        public static Type ClassInfo(bz Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(bz Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        /// <summary>
        /// Returns reflection metadata, not a callable address. MethodName takes such a MemberInfo
        /// back to recover the name.
        /// </summary>
        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(bz Self, string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        [TMethodAttribute(4u)]
        public static string MethodName(bz Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress(string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        /// <summary>
        /// Message is passed by ref, so whatever the handler assigns to it is what the caller sees
        /// afterwards.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// The usual .NET exception constructors, each passing straight to Exception, so the type
        /// can also be built without a class reference.
        /// </summary>
        public EExternal()
            : base()
        {
        }
        public EExternal(string message) : base(message) { }
        public EExternal(string message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// Forces the SysUtils type initializer to run before this class is first used, so state
        /// set up there is in place before any helper here runs.
        /// </summary>
        static EExternal()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.SysUtils).TypeHandle);
        }
    }
    [TUnitName("Elrevia.Vcl.SysUtils")]
    public partial class EProgrammerNotFound : Exception
    {
        /// <summary>
        /// Same class-reference constructors as EExternal, with cd as the type of Self.
        /// </summary>
        [TMethodAttribute(4u)]
        public static Exception CreateFmt(cd Self, string Msg, params object[] Args)
        {
            return ExceptionHelper.CreateFmt(Self, Msg, Args);
        }
        [TMethodAttribute(4u)]
        public static Exception CreateHelp(cd Self, string Msg, int AHelpContext)
        {
            return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
        }
        [TMethodAttribute(4u)]
        public static Exception CreateFmtHelp(cd Self, string Msg, object[] Args, int AHelpContext)
        {
            return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
        }
        [TMethodAttribute(4u)]
        public static Exception CreateRes(cd Self, string Msg)
        {
            return ExceptionHelper.CreateRes(Self, Msg);
        }
        [TMethodAttribute(4u)]
        public static Exception CreateResFmt(cd Self, string Msg, params object[] Args)
        {
            return ExceptionHelper.CreateResFmt(Self, Msg, Args);
        }
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        [TMethodAttribute(4u)]
        public static string ClassName(cd Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(cd Self, string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethodAttribute(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(cd Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethodAttribute(4u)]
        public static Type ClassInfo(cd Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(cd Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(cd Self, string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        [TMethodAttribute(4u)]
        public static string MethodName(cd Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress(string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        public EProgrammerNotFound()
            : base()
        {
        }
        public EProgrammerNotFound(string message) : base(message) { }
        public EProgrammerNotFound(string message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// Same ordering rule as EExternal: SysUtils is initialized before this class.
        /// </summary>
        static EProgrammerNotFound()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.SysUtils).TypeHandle);
        }
    }
    // A second declaration of the Variants unit's EVariantError, which src/Variants/Variants.cs
    // declares in Elrevia.Vcl.Variants with its subclasses; that one is built.
#if false
    [TUnitName("Elrevia.Vcl.Variants")]
    public partial class EVariantError : Exception
    {
        /// <summary>
        /// Same class-reference constructors again, with ce as the type of Self.
        /// </summary>
        [TMethodAttribute(4u)]
        public static Exception CreateFmt(ce Self, string Msg, params object[] Args)
        {
            return ExceptionHelper.CreateFmt(Self, Msg, Args);
        }
        [TMethodAttribute(4u)]
        public static Exception CreateHelp(ce Self, string Msg, int AHelpContext)
        {
            return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
        }
        [TMethodAttribute(4u)]
        public static Exception CreateFmtHelp(ce Self, string Msg, object[] Args, int AHelpContext)
        {
            return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
        }
        [TMethodAttribute(4u)]
        public static Exception CreateRes(ce Self, string Msg)
        {
            return ExceptionHelper.CreateRes(Self, Msg);
        }
        [TMethodAttribute(4u)]
        public static Exception CreateResFmt(ce Self, string Msg, params object[] Args)
        {
            return ExceptionHelper.CreateResFmt(Self, Msg, Args);
        }
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        [TMethodAttribute(4u)]
        public static string ClassName(ce Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(ce Self, string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethodAttribute(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(ce Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethodAttribute(4u)]
        public static Type ClassInfo(ce Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(ce Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(ce Self, string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        [TMethodAttribute(4u)]
        public static string MethodName(ce Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress(string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        public EVariantError()
            : base()
        {
        }
        public EVariantError(string message) : base(message) { }
        public EVariantError(string message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// This class belongs to the Variants unit, so the Variants type initializer is the one
        /// forced to run first, not SysUtils.
        /// </summary>
        static EVariantError()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
        }
    }
#endif
}
