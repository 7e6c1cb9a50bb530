/*
 * Gives EResNotFound, a System.Exception, the class-reference operations of the object model by
 * forwarding each member to ExceptionHelper or TObjectHelper. Its class-level members take the
 * nested MetaEResNotFound as Self. MetaEResNotFound is a ClassReference whose constructor binds it
 * to EResNotFound's type handle, so its shared Instance can serve as that argument. The instance
 * members act on the current exception. The static constructor runs Unit's type initializer before
 * the class is first used.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using System.Runtime.InteropServices;
using System.Reflection;
using Elrevia.Vcl;
using Elrevia.Vcl.SysUtils;
using TClass = Elrevia.Delphi.ClassReference;
    
namespace Elrevia.Vcl.Classes {

  public partial class EResNotFound : Exception
  {
    /// <summary>
    /// With params, format arguments can be listed inline; calling with none passes an empty array,
    /// not null.
    /// </summary>
    public static /*'static'*/ Exception CreateFmt(EResNotFound.MetaEResNotFound Self, [In] String Msg, [In] params Object[] Args) {
      return ExceptionHelper.CreateFmt(Self, Msg, Args);
    }

    public static /*'static'*/ Exception CreateHelp(EResNotFound.MetaEResNotFound Self, [In] String Msg, int AHelpContext) {
      return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
    }

    /// <summary>
    /// Args is not params here, so the caller builds the array.
    /// </summary>
    public static /*'static'*/ Exception CreateFmtHelp(EResNotFound.MetaEResNotFound Self, [In] String Msg, [In] Object[] Args, int AHelpContext) {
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

    public static /*'static'*/ String ClassName(EResNotFound.MetaEResNotFound Self) {
      // MetaEResNotFound derives from ClassReference, so this is an upcast that cannot fail; a
      // null Self stays null.
      return TObjectHelper.ClassName((TClass)Self);
    }

    public static /*'static'*/ bool ClassNameIs(EResNotFound.MetaEResNotFound Self, [In] String Name) {
      return TObjectHelper.ClassNameIs((TClass)Self, Name);
    }

    [return: TAliasType(typeof(TClass))]
    public static /*'static'*/ TClass ClassParent(EResNotFound.MetaEResNotFound Self) {
      return TObjectHelper.ClassParent((TClass)Self);
    }

    public static /*'static'*/ Type ClassInfo(EResNotFound.MetaEResNotFound Self) {
      return TObjectHelper.ClassInfo((TClass)Self);
    }

    public static /*'static'*/ bool InheritsFrom(EResNotFound.MetaEResNotFound Self, TClass AClass) {
      return TObjectHelper.InheritsFrom((TClass)Self, AClass);
    }

    public static /*'static'*/ MemberInfo MethodAddress(EResNotFound.MetaEResNotFound Self, [In] String AName) {
      return TObjectHelper.MethodAddress((TClass)Self, AName);
    }

    public static /*'static'*/ String MethodName(EResNotFound.MetaEResNotFound Self, MemberInfo ACode) {
      return TObjectHelper.MethodName((TClass)Self, ACode);
    }

    public Object FieldAddress([In] String AName) {
      return TObjectHelper.FieldAddress(this, AName);
    }

    /// <summary>
    /// Message is passed by ref, so the helper can replace it and the caller sees the new object.
    /// </summary>
    public void Dispatch(ref Object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }

    public EResNotFound() : base() {
    }
    
    public EResNotFound(string message) : base(message) {
    }

    public EResNotFound(string message, Exception innerException) : base(message, innerException) {
    }

    /// <summary>
    /// Forces Unit's type initializer to run, at most once, before this class is first used.
    /// </summary>
    /// <summary>Class reference of EResNotFound, which the class methods take as Self.</summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MetaEResNotFound : Elrevia.Delphi.ClassReference {
      /// <summary>
      /// One shared reference, built when MetaEResNotFound is initialized, so callers have a Self
      /// to pass without constructing one.
      /// </summary>
      public static readonly MetaEResNotFound Instance = new MetaEResNotFound();
      /// <summary>
      /// Storing EResNotFound's type handle is what ties this reference to that class. The
      /// constructor is public, so further instances can exist besides Instance.
      /// </summary>
      public MetaEResNotFound() { FInstanceTypeHandle = typeof(EResNotFound).TypeHandle; }
    }

    /// <summary>
    /// Unit's initializer runs at most once, so this costs only a check once it has run.
    /// </summary>
    static EResNotFound() {
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
}
