/*
 * Gives EInvalidOperation, a System.Exception, the class-reference operations of the object model
 * by forwarding each member to ExceptionHelper or TObjectHelper. The creation helpers and class
 * queries are static and take the class reference as Self, so they work without an instance.
 * HResult, Free, ClassType, FieldAddress and Dispatch forward the current instance instead. The
 * static constructor makes Unit's type initializer run before any member here is first used.
 */
using System;
using Elrevia.Delphi;
using TClass = Elrevia.Delphi.ClassReference;
using Elrevia.Delphi.System;
using System.Runtime.InteropServices;
using System.Reflection;
using Elrevia.Vcl;
using Elrevia.Vcl.SysUtils;
    
namespace Elrevia.Vcl.Classes {

  public partial class EInvalidOperation : Exception
  {
    /// <summary>
    /// Format arguments may be listed inline; a call that gives none still passes an empty array
    /// rather than null.
    /// </summary>
    public static /*'static'*/ Exception CreateFmt(EInvalidOperationClass Self, [In] String Msg, [In] params Object[] Args) {
      return ExceptionHelper.CreateFmt(Self, Msg, Args);
    }

    public static /*'static'*/ Exception CreateHelp(EInvalidOperationClass Self, [In] String Msg, int AHelpContext) {
      return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
    }

    /// <summary>
    /// Args is a plain array here, not params, so callers must build it themselves.
    /// </summary>
    public static /*'static'*/ Exception CreateFmtHelp(EInvalidOperationClass Self, [In] String Msg, [In] Object[] Args, int AHelpContext) {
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

    public static /*'static'*/ String ClassName(EInvalidOperationClass Self) {
      return TObjectHelper.ClassName((TClass)Self);
    }

    public static /*'static'*/ bool ClassNameIs(EInvalidOperationClass Self, [In] String Name) {
      return TObjectHelper.ClassNameIs((TClass)Self, Name);
    }

    [return: TAliasType(typeof(TClass))]
    public static /*'static'*/ TClass ClassParent(EInvalidOperationClass Self) {
      return TObjectHelper.ClassParent((TClass)Self);
    }

    public static /*'static'*/ Type ClassInfo(EInvalidOperationClass Self) {
      return TObjectHelper.ClassInfo((TClass)Self);
    }

    public static /*'static'*/ bool InheritsFrom(EInvalidOperationClass Self, TClass AClass) {
      return TObjectHelper.InheritsFrom((TClass)Self, AClass);
    }

    public static /*'static'*/ MemberInfo MethodAddress(EInvalidOperationClass Self, [In] String AName) {
      return TObjectHelper.MethodAddress((TClass)Self, AName);
    }

    public static /*'static'*/ String MethodName(EInvalidOperationClass Self, MemberInfo ACode) {
      return TObjectHelper.MethodName((TClass)Self, ACode);
    }

    public Object FieldAddress([In] String AName) {
      return TObjectHelper.FieldAddress(this, AName);
    }

    /// <summary>
    /// Passing Message by ref lets the helper swap in another object, and the caller sees that
    /// swap.
    /// </summary>
    public void Dispatch(ref Object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }

    public EInvalidOperation() : base() {
    }
    
    public EInvalidOperation(string message) : base(message) {
    }

    public EInvalidOperation(string message, Exception innerException) : base(message, innerException) {
    }

    /// <summary>
    /// RunClassConstructor runs Unit's initializer at most once, so the same call from the other
    /// exception classes costs only a check.
    /// </summary>
    static EInvalidOperation() {
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
}
