/*
 * Makes EParserError, a System.Exception, usable through class references by routing each member
 * to ExceptionHelper or TObjectHelper. Creation helpers and class queries are static and receive
 * the class reference as Self, so they need no existing instance. HResult, Free, ClassType,
 * FieldAddress and Dispatch act on this instance. The static constructor forces Unit's type
 * initializer to run before EParserError is first used.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using System.Runtime.InteropServices;
using System.Reflection;
using Elrevia.Vcl;
using Elrevia.Vcl.SysUtils;
using EParserErrorClass = Elrevia.Delphi.ClassReference;
    
using TClass = Elrevia.Delphi.ClassReference;
namespace Elrevia.Vcl.Classes {

  public partial class EParserError : Exception
  {
    /// <summary>
    /// Format arguments may follow Msg directly; when none are given, Args arrives as an empty
    /// array rather than null.
    /// </summary>
    public static /*'static'*/ Exception CreateFmt(EParserErrorClass Self, [In] String Msg, [In] params Object[] Args) {
      return ExceptionHelper.CreateFmt(Self, Msg, Args);
    }

    public static /*'static'*/ Exception CreateHelp(EParserErrorClass Self, [In] String Msg, int AHelpContext) {
      return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
    }

    /// <summary>
    /// No params on Args here, since the help context follows it, so callers pass a built array.
    /// </summary>
    public static /*'static'*/ Exception CreateFmtHelp(EParserErrorClass Self, [In] String Msg, [In] Object[] Args, int AHelpContext) {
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

    public static /*'static'*/ String ClassName(EParserErrorClass Self) {
      // EParserErrorClass and TClass both alias ClassReference, so this cast changes nothing.
      return TObjectHelper.ClassName((TClass)Self);
    }

    public static /*'static'*/ bool ClassNameIs(EParserErrorClass Self, [In] String Name) {
      return TObjectHelper.ClassNameIs((TClass)Self, Name);
    }

    [return: TAliasType(typeof(TClass))]
    public static /*'static'*/ TClass ClassParent(EParserErrorClass Self) {
      return TObjectHelper.ClassParent((TClass)Self);
    }

    public static /*'static'*/ Type ClassInfo(EParserErrorClass Self) {
      return TObjectHelper.ClassInfo((TClass)Self);
    }

    public static /*'static'*/ bool InheritsFrom(EParserErrorClass Self, TClass AClass) {
      return TObjectHelper.InheritsFrom((TClass)Self, AClass);
    }

    public static /*'static'*/ MemberInfo MethodAddress(EParserErrorClass Self, [In] String AName) {
      return TObjectHelper.MethodAddress((TClass)Self, AName);
    }

    public static /*'static'*/ String MethodName(EParserErrorClass Self, MemberInfo ACode) {
      return TObjectHelper.MethodName((TClass)Self, ACode);
    }

    public Object FieldAddress([In] String AName) {
      return TObjectHelper.FieldAddress(this, AName);
    }

    /// <summary>
    /// Being ref, Message can be replaced by the helper, and the caller then holds the replacement.
    /// </summary>
    public void Dispatch(ref Object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }

    public EParserError() : base() {
    }
    
    public EParserError(string message) : base(message) {
    }

    public EParserError(string message, Exception innerException) : base(message, innerException) {
    }

    /// <summary>
    /// A type initializer runs at most once, so this costs only a check after Unit is set up.
    /// </summary>
    static EParserError() {
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
}
