/*
 * Equips EStringListError, a System.Exception, with the class-reference operations of the object
 * model. Every member forwards its work to ExceptionHelper or TObjectHelper. The creation helpers
 * and class queries are static and are given the class reference as Self, so they run without an
 * instance. HResult, Free, ClassType, FieldAddress and Dispatch pass the current instance on. The
 * static constructor first makes Unit's type initializer run, before any use of this class.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using System.Runtime.InteropServices;
using System.Reflection;
using Elrevia.Vcl;
using Elrevia.Vcl.SysUtils;
using EStringListErrorClass = Elrevia.Delphi.ClassReference;
    
using TClass = Elrevia.Delphi.ClassReference;
namespace Elrevia.Vcl.Classes {

  public partial class EStringListError : Exception
  {
    /// <summary>
    /// Since Args is params, format arguments can sit inline after Msg; with none, Args is an empty
    /// array rather than null.
    /// </summary>
    public static /*'static'*/ Exception CreateFmt(EStringListErrorClass Self, [In] String Msg, [In] params Object[] Args) {
      return ExceptionHelper.CreateFmt(Self, Msg, Args);
    }

    public static /*'static'*/ Exception CreateHelp(EStringListErrorClass Self, [In] String Msg, int AHelpContext) {
      return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
    }

    /// <summary>
    /// This overload has no params, because AHelpContext comes last, so callers must pass a built
    /// array.
    /// </summary>
    public static /*'static'*/ Exception CreateFmtHelp(EStringListErrorClass Self, [In] String Msg, [In] Object[] Args, int AHelpContext) {
      return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
    }

    public int HResult() {
      return ExceptionHelper.HResult(this);
    }

    public void Free() {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(TClass))]
    public TClass ClassType() {
      return TObjectHelper.ClassType(this);
    }

    public static /*'static'*/ String ClassName(EStringListErrorClass Self) {
      // EStringListErrorClass is an alias for ClassReference, the same type as TClass, so the cast
      // has no effect.
      return TObjectHelper.ClassName((TClass)Self);
    }

    public static /*'static'*/ bool ClassNameIs(EStringListErrorClass Self, [In] String Name) {
      return TObjectHelper.ClassNameIs((TClass)Self, Name);
    }

    [return: TAliasType(typeof(TClass))]
    public static /*'static'*/ TClass ClassParent(EStringListErrorClass Self) {
      return TObjectHelper.ClassParent((TClass)Self);
    }

    public static /*'static'*/ Type ClassInfo(EStringListErrorClass Self) {
      return TObjectHelper.ClassInfo((TClass)Self);
    }

    public static /*'static'*/ bool InheritsFrom(EStringListErrorClass Self, TClass AClass) {
      return TObjectHelper.InheritsFrom((TClass)Self, AClass);
    }

    public static /*'static'*/ MemberInfo MethodAddress(EStringListErrorClass Self, [In] String AName) {
      return TObjectHelper.MethodAddress((TClass)Self, AName);
    }

    public static /*'static'*/ String MethodName(EStringListErrorClass Self, MemberInfo ACode) {
      return TObjectHelper.MethodName((TClass)Self, ACode);
    }

    public Object FieldAddress([In] String AName) {
      return TObjectHelper.FieldAddress(this, AName);
    }

    /// <summary>
    /// The ref on Message lets the helper put a different object in its place, visible to the
    /// caller.
    /// </summary>
    public void Dispatch(ref Object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }

    public EStringListError() : base() {
    }
    
    public EStringListError(string message) : base(message) {
    }

    public EStringListError(string message, Exception innerException) : base(message, innerException) {
    }

    /// <summary>
    /// RunClassConstructor runs Unit's initializer at most once, so this is just a check after the
    /// first time.
    /// </summary>
    static EStringListError() {
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
}
