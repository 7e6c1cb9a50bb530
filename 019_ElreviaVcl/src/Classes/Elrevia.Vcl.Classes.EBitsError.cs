/*
 * Gives the EBitsError exception the class-level and instance operations of an object model built
 * on class references. Each member passes its work to ExceptionHelper or TObjectHelper and does
 * none itself. The static members take the class reference as Self, since a static method has no
 * instance to ask. HResult, Free, ClassType, FieldAddress and Dispatch pass the current instance
 * instead. The static constructor makes Unit's type initializer run before the class is first
 * used.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using System.Runtime.InteropServices;
using System.Reflection;
using Elrevia.Vcl;
using Elrevia.Vcl.SysUtils;
using EBitsErrorClass = Elrevia.Delphi.ClassReference;
using TClass = Elrevia.Delphi.ClassReference;
    
namespace Elrevia.Vcl.Classes {

  public partial class EBitsError : Exception
  {
    /// <summary>
    /// Because Args is params, callers can list format arguments inline; a call with none still
    /// passes an empty array, not null.
    /// </summary>
    public static /*'static'*/ Exception CreateFmt(EBitsErrorClass Self, [In] String Msg, [In] params Object[] Args) {
      return ExceptionHelper.CreateFmt(Self, Msg, Args);
    }

    public static /*'static'*/ Exception CreateHelp(EBitsErrorClass Self, [In] String Msg, int AHelpContext) {
      return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
    }

    /// <summary>
    /// Args is a plain array here rather than params, so the caller has to build it.
    /// </summary>
    public static /*'static'*/ Exception CreateFmtHelp(EBitsErrorClass Self, [In] String Msg, [In] Object[] Args, int AHelpContext) {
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

    public static /*'static'*/ String ClassName(EBitsErrorClass Self) {
      // EBitsErrorClass is an alias of ClassReference, so this cast leaves the reference as it is.
      return TObjectHelper.ClassName((TClass)Self);
    }

    public static /*'static'*/ bool ClassNameIs(EBitsErrorClass Self, [In] String Name) {
      return TObjectHelper.ClassNameIs((TClass)Self, Name);
    }

    [return: TAliasType(typeof(TClass))]
    public static /*'static'*/ TClass ClassParent(EBitsErrorClass Self) {
      return TObjectHelper.ClassParent((TClass)Self);
    }

    public static /*'static'*/ Type ClassInfo(EBitsErrorClass Self) {
      return TObjectHelper.ClassInfo((TClass)Self);
    }

    public static /*'static'*/ bool InheritsFrom(EBitsErrorClass Self, TClass AClass) {
      return TObjectHelper.InheritsFrom((TClass)Self, AClass);
    }

    public static /*'static'*/ MemberInfo MethodAddress(EBitsErrorClass Self, [In] String AName) {
      return TObjectHelper.MethodAddress((TClass)Self, AName);
    }

    public static /*'static'*/ String MethodName(EBitsErrorClass Self, MemberInfo ACode) {
      return TObjectHelper.MethodName((TClass)Self, ACode);
    }

    public Object FieldAddress([In] String AName) {
      return TObjectHelper.FieldAddress(this, AName);
    }

    /// <summary>
    /// Message is passed by ref, so the helper can hand back a different object and the caller sees
    /// it.
    /// </summary>
    public void Dispatch(ref Object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }

    public EBitsError() : base() {
    }
    
    public EBitsError(string message) : base(message) {
    }

    public EBitsError(string message, Exception innerException) : base(message, innerException) {
    }

    /// <summary>
    /// RunClassConstructor runs a type initializer at most once, so this costs only a check once
    /// Unit is set up.
    /// </summary>
    static EBitsError() {
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
}
