/*
 * Exception type whose class-level helpers are static methods taking an EMCIDeviceErrorClass as
 * Self. Each of these casts Self to ClassReference and forwards to ExceptionHelper or
 * TObjectHelper, while the instance helpers pass this as a plain object instead. The static
 * constructor runs Units.MPlayer's class constructor before the type is first used. The three
 * constructors mirror the standard Exception ones.
 */
using Elrevia.Delphi;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
  [TUnitName("Elrevia.Vcl.MPlayer")]
  public partial class EMCIDeviceError : Exception
  {
    /// <summary>
    /// Returns whatever ExceptionHelper builds from the class reference, message and arguments. The
    /// result is typed Exception, not EMCIDeviceError, so a caller that needs the subclass must
    /// cast it.
    /// </summary>
    [TMethod(MethodKind.mkClassFunction)]
    public static Exception CreateFmt(EMCIDeviceError.EMCIDeviceErrorClass Self, [In] string Msg, [In] params object[] Args) => ExceptionHelper.CreateFmt((ClassReference) Self, Msg, Args);

    [TMethod(MethodKind.mkClassFunction)]
    public static Exception CreateHelp(EMCIDeviceError.EMCIDeviceErrorClass Self, [In] string Msg, int AHelpContext) => ExceptionHelper.CreateHelp((ClassReference) Self, Msg, AHelpContext);

    /// <summary>
    /// Unlike CreateFmt, Args here is not params, so callers must pass an explicit array before the
    /// help context.
    /// </summary>
    [TMethod(MethodKind.mkClassFunction)]
    public static Exception CreateFmtHelp(
      EMCIDeviceError.EMCIDeviceErrorClass Self,
      [In] string Msg,
      [In] object[] Args,
      int AHelpContext)
    {
      return ExceptionHelper.CreateFmtHelp((ClassReference) Self, Msg, Args, AHelpContext);
    }

    [TMethod(MethodKind.mkClassFunction)]
    public static Exception CreateRes(EMCIDeviceError.EMCIDeviceErrorClass Self, [In] string Msg) => ExceptionHelper.CreateRes((ClassReference) Self, Msg);

    [TMethod(MethodKind.mkClassFunction)]
    public static Exception CreateResFmt(EMCIDeviceError.EMCIDeviceErrorClass Self, [In] string Msg, [In] params object[] Args) => ExceptionHelper.CreateResFmt((ClassReference) Self, Msg, Args);

    /// <summary>
    /// Free and the other instance helpers hand this to TObjectHelper as an object, so no class
    /// reference is involved.
    /// </summary>
    public void Free() => TObjectHelper.Free((object) this);

    [return: TAliasType(typeof (ClassReference))]
    public ClassReference ClassType() => TObjectHelper.ClassType((object) this);

    /// <summary>
    /// The class-level queries below follow the same pattern as the factories above: cast Self,
    /// then forward to TObjectHelper.
    /// </summary>
    [TMethod(MethodKind.mkClassFunction)]
    public static string ClassName(EMCIDeviceError.EMCIDeviceErrorClass Self) => TObjectHelper.ClassName((ClassReference) Self);

    [TMethod(MethodKind.mkClassFunction)]
    public static bool ClassNameIs(EMCIDeviceError.EMCIDeviceErrorClass Self, [In] string Name) => TObjectHelper.ClassNameIs((ClassReference) Self, Name);

    [TMethod(MethodKind.mkClassFunction)]
    [return: TAliasType(typeof (ClassReference))]
    public static ClassReference ClassParent(EMCIDeviceError.EMCIDeviceErrorClass Self) => TObjectHelper.ClassParent((ClassReference) Self);

    [TMethod(MethodKind.mkClassFunction)]
    public static Type ClassInfo(EMCIDeviceError.EMCIDeviceErrorClass Self) => TObjectHelper.ClassInfo((ClassReference) Self);

    [TMethod(MethodKind.mkClassFunction)]
    public static bool InheritsFrom(EMCIDeviceError.EMCIDeviceErrorClass Self, ClassReference AClass) => TObjectHelper.InheritsFrom((ClassReference) Self, AClass);

    [TMethod(MethodKind.mkClassFunction)]
    public static MemberInfo MethodAddress(EMCIDeviceError.EMCIDeviceErrorClass Self, [In] string AName) => TObjectHelper.MethodAddress((ClassReference) Self, AName);

    [TMethod(MethodKind.mkClassFunction)]
    public static string MethodName(EMCIDeviceError.EMCIDeviceErrorClass Self, MemberInfo ACode) => TObjectHelper.MethodName((ClassReference) Self, ACode);

    public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress((object) this, AName);

    /// <summary>
    /// Message is passed by ref, so TObjectHelper can replace the caller's object.
    /// </summary>
    public void Dispatch(ref object Message) => TObjectHelper.Dispatch((object) this, ref Message);

    /// <summary>
    /// Forces Units.MPlayer's class constructor to run first; RunClassConstructor does nothing more
    /// if that constructor has already run.
    /// </summary>
    static EMCIDeviceError() => RuntimeHelpers.RunClassConstructor(typeof (Units.MPlayer).TypeHandle);

    /// <summary>
    /// The three constructors match Exception's parameterless, message, and
    /// message-plus-inner-exception forms, and only pass their arguments to the base.
    /// </summary>
    public EMCIDeviceError()
    {
    }

    public EMCIDeviceError(string message)
      : base(message)
    {
    }

    public EMCIDeviceError(string message, Exception innerException)
      : base(message, innerException)
    {
    }
  }
}
