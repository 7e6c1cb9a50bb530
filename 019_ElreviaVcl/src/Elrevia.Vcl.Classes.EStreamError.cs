/*
 * Declares the stream exception type that EFilerError derives from, along with class-level helpers
 * that take an EStreamErrorMeta as Self and pass it to ExceptionHelper or TObjectHelper. The
 * Create* helpers build an exception from a message, format arguments, a help context or a
 * resource name and return it, leaving the throw to the caller. Instance members such as Free,
 * ClassType, FieldAddress and Dispatch pass this to TObjectHelper. A static constructor runs the
 * Classes unit's static initialization before the type is used.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Security;
using System.Resources;
using SYSUTILS = Elrevia.Vcl.Units.SysUtils;
using CONSTS = Elrevia.Vcl.Units.RTLConsts;
using CLASSES = Elrevia.Vcl.Units.Classes;
using COMPATIBILITY = Elrevia.Vcl.Units.Compatibility;

namespace Elrevia.Vcl {
  [TUnitName("Elrevia.Vcl.Classes")]
  public partial class EStreamError : Exception {
    /// <summary>
    /// Self carries the metaclass through to ExceptionHelper; t.SetClassRef passes EFilerError's
    /// metaclass here, cast to this type. Args fill the placeholders in Msg.
    /// </summary>
    [TMethod(4)]
    public static Exception CreateFmt(EStreamError.EStreamErrorMeta Self, string Msg, params object[] Args) {
      Exception result = null;
      result = ExceptionHelper.CreateFmt(Self, Msg, Args);
      return result;
    }
    [TMethod(4)]
    public static Exception CreateHelp(EStreamError.EStreamErrorMeta Self, string Msg, int AHelpContext) {
      Exception result = null;
      result = ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
      return result;
    }
    [TMethod(4)]
    public static Exception CreateFmtHelp(EStreamError.EStreamErrorMeta Self, string Msg, object[] Args, int AHelpContext) {
      Exception result = null;
      result = ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
      return result;
    }
    /// <summary>
    /// Msg goes unchanged to ExceptionHelper.CreateRes, because this method does no lookup or
    /// formatting itself.
    /// </summary>
    [TMethod(4)]
    public static Exception CreateRes(EStreamError.EStreamErrorMeta Self, string Msg) {
      Exception result = null;
      result = ExceptionHelper.CreateRes(Self, Msg);
      return result;
    }
    [TMethod(4)]
    public static Exception CreateResFmt(EStreamError.EStreamErrorMeta Self, string Msg, params object[] Args) {
      Exception result = null;
      result = ExceptionHelper.CreateResFmt(Self, Msg, Args);
      return result;
    }
    public void Free() {
      TObjectHelper.Free(this);
    }
    public TClass ClassType() {
      TClass result = null;
      result = TObjectHelper.ClassType(this);
      return result;
    }
    /// <summary>
    /// The class-level queries from here through MethodName take the metaclass instead of an
    /// instance, so they work without an exception object, and each returns TObjectHelper's answer
    /// unchanged.
    /// </summary>
    [TMethod(4)]
    public static string ClassName(EStreamError.EStreamErrorMeta Self) {
      string result = null;
      result = TObjectHelper.ClassName(Self);
      return result;
    }
    [TMethod(4)]
    public static bool ClassNameIs(EStreamError.EStreamErrorMeta Self, string Name) {
      bool result = false;
      result = TObjectHelper.ClassNameIs(Self, Name);
      return result;
    }
    [TMethod(4)]
    public static TClass ClassParent(EStreamError.EStreamErrorMeta Self) {
      TClass result = null;
      result = TObjectHelper.ClassParent(Self);
      return result;
    }
    [TMethod(4)]
    public static Type ClassInfo(EStreamError.EStreamErrorMeta Self) {
      Type result = null;
      result = TObjectHelper.ClassInfo(Self);
      return result;
    }
    [TMethod(4)]
    public static bool InheritsFrom(EStreamError.EStreamErrorMeta Self, TClass AClass) {
      bool result = false;
      result = TObjectHelper.InheritsFrom(Self, AClass);
      return result;
    }
    [TMethod(4)]
    public static MemberInfo MethodAddress(EStreamError.EStreamErrorMeta Self, string AName) {
      MemberInfo result = null;
      result = TObjectHelper.MethodAddress(Self, AName);
      return result;
    }
    [TMethod(4)]
    public static string MethodName(EStreamError.EStreamErrorMeta Self, MemberInfo ACode) {
      string result = null;
      result = TObjectHelper.MethodName(Self, ACode);
      return result;
    }
    public object FieldAddress(string AName) {
      object result = null;
      result = TObjectHelper.FieldAddress(this, AName);
      return result;
    }
    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }
    /// <summary>
    /// Triggers the Classes unit's class constructor first, so its static state is ready before any
    /// EStreamError member runs.
    /// </summary>
    static EStreamError() 
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
    }
    public EStreamError() : base() {
    }
    public EStreamError(string message) : base(message) {
    }
    public EStreamError(string message, Exception innerException) : base(message, innerException) {
    }
  }
}
