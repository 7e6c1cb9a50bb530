/*
 * Declares EClassRegistryError, an exception type that also carries Delphi-style object members.
 * Its static Create methods take a class reference Self and return whatever Elrevia's
 * ExceptionHelper builds for that class, message and arguments. Its reflection and dispatch
 * members forward either the instance or Self to TObjectHelper. A static constructor makes sure
 * ZaldeTix.Units.ClassRegistry is initialized before this type is used.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Resources;
using Elrevia.Delphi;

namespace ZaldeTix
{
  // Type Kind: Class
  // Abstract: False
  [TUnitName("ZaldeTix.DBXClassRegistry")]
  public partial class EClassRegistryError : System.Exception
  {
    /// <summary>
    /// Self picks the class the helper builds for, and Args are handed over unchanged as a params
    /// array. The exception is returned rather than thrown, so a caller that wants to raise it must
    /// throw the result.
    /// </summary>
    [TMethod(4u)]
    public static Exception CreateFmt(DelphiClassReference Self, [In] string Msg, [In] params object[] Args)
    {
      return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmt(Self, Msg, Args);
    }

    [TMethod(4u)]
    public static Exception CreateHelp(DelphiClassReference Self, [In] string Msg, int AHelpContext)
    {
      // The cast on AHelpContext is an int-to-int identity conversion and does not change the
      // value.
      return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateHelp(Self, Msg, (int)AHelpContext);
    }

    [TMethod(4u)]
    public static Exception CreateFmtHelp(DelphiClassReference Self, [In] string Msg, [In] object[] Args, int AHelpContext)
    {
      // Unlike CreateFmt, Args is not a params array here, so callers must build the array
      // themselves. Both casts are identity conversions.
      return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmtHelp(Self, Msg, (object[])Args, (int)AHelpContext);
    }

    [TMethod(4u)]
    public static Exception CreateRes(DelphiClassReference Self, [In] string Msg)
    {
      return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateRes(Self, Msg);
    }

    [TMethod(4u)]
    public static Exception CreateResFmt(DelphiClassReference Self, [In] string Msg, [In] params object[] Args)
    {
      return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateResFmt(Self, Msg, Args);
    }

    /// <summary>
    /// Free and ClassType pass the instance itself, while the static members below pass the class
    /// reference Self.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(DelphiClassReference))]
    public DelphiClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethod(4u)]
    public static string ClassName(DelphiClassReference Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(DelphiClassReference Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(DelphiClassReference))]
    public static DelphiClassReference ClassParent(DelphiClassReference Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static Type ClassInfo(DelphiClassReference Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(DelphiClassReference Self, DelphiClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(DelphiClassReference Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(DelphiClassReference Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// RunClassConstructor runs the type initializer of ZaldeTix.Units.ClassRegistry if it has not
    /// run yet. This means its static state is ready before any member of this exception type is
    /// used.
    /// </summary>
    static EClassRegistryError()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ClassRegistry).TypeHandle);
    }

    /// <summary>
    /// These three constructors map directly onto System.Exception's constructors, so the type can
    /// be created with new without a class reference.
    /// </summary>
    public EClassRegistryError() : base()
    {
    }

    public EClassRegistryError(string message) : base(message)
    {
    }

    public EClassRegistryError(string message, Exception innerException) : base(message, innerException)
    {
    }
  }
}
