/*
 * Exception type that exposes object-style class methods, each forwarding its arguments unchanged
 * to ExceptionHelper or TObjectHelper and returning that result. Static members take the class
 * reference as an explicit Self, and instance members pass this. The static constructor runs the
 * Classes Unit type's initializer before any member is used.
 */
namespace Elrevia.Vcl.Classes;

using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using MetaClass = Elrevia.Delphi.ClassReference;
using Elrevia.Vcl.SysUtils;

public partial class EComponentError : Exception {
  /// <summary>
  /// Self picks the class reference handed to the helper, so the exception returned depends on it.
  /// </summary>
  public static Exception CreateFmt(MetaClass Self, [In] string Msg, [In] params object[] Args) {
    return ExceptionHelper.CreateFmt(Self, Msg, Args);
  }
  public static Exception CreateHelp(MetaClass Self, [In] string Msg, int AHelpContext) {
    return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
  }
  public static Exception CreateFmtHelp(MetaClass Self, [In] string Msg, [In] object[] Args, int AHelpContext) {
    return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
  }
  /// <summary>
  /// Declaring a method named HResult hides the inherited Exception.HResult property by name. A
  /// caller holding an Exception reference still reads the property.
  /// </summary>
  public int HResult() {
    return ExceptionHelper.HResult(this);
  }
  public void Free() {
    TObjectHelper.Free(this);
  }
  /// <summary>
  /// The return attribute tags the ClassReference as a TClass alias.
  /// </summary>
  [return: TAliasType(typeof(TClass))]
  public ClassReference ClassType() {
    return TObjectHelper.ClassType(this);
  }
  public static string ClassName(MetaClass Self) {
    return TObjectHelper.ClassName(Self);
  }
  public static bool ClassNameIs(MetaClass Self, [In] string Name) {
    return TObjectHelper.ClassNameIs(Self, Name);
  }
  [return: TAliasType(typeof(TClass))]
  public static ClassReference ClassParent(MetaClass Self) {
    return TObjectHelper.ClassParent(Self);
  }
  public static Type ClassInfo(MetaClass Self) {
    return TObjectHelper.ClassInfo(Self);
  }
  public static bool InheritsFrom(MetaClass Self, ClassReference AClass) {
    return TObjectHelper.InheritsFrom(Self, AClass);
  }
  public static MemberInfo MethodAddress(MetaClass Self, [In] string AName) {
    return TObjectHelper.MethodAddress(Self, AName);
  }
  public static string MethodName(MetaClass Self, MemberInfo ACode) {
    return TObjectHelper.MethodName(Self, ACode);
  }
  public object FieldAddress([In] string AName) {
    return TObjectHelper.FieldAddress(this, AName);
  }
  /// <summary>
  /// Message is passed by ref, so the helper can replace the caller's value.
  /// </summary>
  public void Dispatch(ref object Message) {
    TObjectHelper.Dispatch(this, ref Message);
  }
  /// <summary>
  /// RunClassConstructor runs Unit's static constructor at most once, so this call is harmless if
  /// Unit is already initialized.
  /// </summary>
  static EComponentError() {
    RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Classes.Unit).TypeHandle);
  }
  public EComponentError() { }
  public EComponentError(string message) : base(message) { }
  public EComponentError(string message, Exception innerException) : base(message, innerException) { }
}
