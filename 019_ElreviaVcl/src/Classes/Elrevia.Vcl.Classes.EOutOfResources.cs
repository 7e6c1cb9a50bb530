/*
 * Lets the EOutOfResources exception take part in a class-reference object model. Each member
 * hands its work to ExceptionHelper or TObjectHelper. The three creation helpers and the class
 * queries are static and take the class reference as Self, so a caller can create or inspect the
 * class without holding an instance. The remaining members work on the current instance. The
 * static constructor runs Unit's type initializer before this class is first touched.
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

  public partial class EOutOfResources : Exception
  {
    /// <summary>
    /// params lets format arguments be written inline; with none given, Args is an empty array, not
    /// null.
    /// </summary>
    public static /*'static'*/ Exception CreateFmt(EOutOfResourcesClass Self, [In] String Msg, [In] params Object[] Args) {
      return ExceptionHelper.CreateFmt(Self, Msg, Args);
    }

    public static /*'static'*/ Exception CreateHelp(EOutOfResourcesClass Self, [In] String Msg, int AHelpContext) {
      return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
    }

    /// <summary>
    /// This overload takes Args as an ordinary array, so an inline list of arguments will not
    /// compile here.
    /// </summary>
    public static /*'static'*/ Exception CreateFmtHelp(EOutOfResourcesClass Self, [In] String Msg, [In] Object[] Args, int AHelpContext) {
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

    public static /*'static'*/ String ClassName(EOutOfResourcesClass Self) {
      return TObjectHelper.ClassName((TClass)Self);
    }

    public static /*'static'*/ bool ClassNameIs(EOutOfResourcesClass Self, [In] String Name) {
      return TObjectHelper.ClassNameIs((TClass)Self, Name);
    }

    [return: TAliasType(typeof(TClass))]
    public static /*'static'*/ TClass ClassParent(EOutOfResourcesClass Self) {
      return TObjectHelper.ClassParent((TClass)Self);
    }

    public static /*'static'*/ Type ClassInfo(EOutOfResourcesClass Self) {
      return TObjectHelper.ClassInfo((TClass)Self);
    }

    public static /*'static'*/ bool InheritsFrom(EOutOfResourcesClass Self, TClass AClass) {
      return TObjectHelper.InheritsFrom((TClass)Self, AClass);
    }

    public static /*'static'*/ MemberInfo MethodAddress(EOutOfResourcesClass Self, [In] String AName) {
      return TObjectHelper.MethodAddress((TClass)Self, AName);
    }

    public static /*'static'*/ String MethodName(EOutOfResourcesClass Self, MemberInfo ACode) {
      return TObjectHelper.MethodName((TClass)Self, ACode);
    }

    public Object FieldAddress([In] String AName) {
      return TObjectHelper.FieldAddress(this, AName);
    }

    /// <summary>
    /// Message is a ref parameter, so any replacement object the helper sets is visible to the
    /// caller afterwards.
    /// </summary>
    public void Dispatch(ref Object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }

    public EOutOfResources() : base() {
    }
    
    public EOutOfResources(string message) : base(message) {
    }

    public EOutOfResources(string message, Exception innerException) : base(message, innerException) {
    }

    /// <summary>
    /// Unit's initializer runs at most once whichever class triggers it, so repeating the call here
    /// costs only a check.
    /// </summary>
    static EOutOfResources() {
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
}
