/*
 * Device class carrying an internal ushort DeviceId that other code in the assembly can read or
 * set. Its object-model helpers come in two kinds. Instance methods pass this to TObjectHelper,
 * while static class-level methods take a MediaDeviceClass as Self and cast it to ClassReference
 * first. The static constructor runs Units.MPlayer's class constructor before the type is first
 * used.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
  [TUnitName("Elrevia.Vcl.MPlayer")]
  public partial class TMediaDevice
  {
    /// <summary>
    /// The constructor does not set this field, so it starts at 0.
    /// </summary>
    internal ushort DeviceId;

    public void Free() => TObjectHelper.Free((object) this);

    [return: TAliasType(typeof (ClassReference))]
    public ClassReference ClassType() => TObjectHelper.ClassType((object) this);

    [TMethod(MethodKind.mkClassFunction)]
    public static string ClassName(TMediaDevice.MediaDeviceClass Self) => TObjectHelper.ClassName((ClassReference) Self);

    [TMethod(MethodKind.mkClassFunction)]
    public static bool ClassNameIs(TMediaDevice.MediaDeviceClass Self, [In] string Name) => TObjectHelper.ClassNameIs((ClassReference) Self, Name);

    [TMethod(MethodKind.mkClassFunction)]
    [return: TAliasType(typeof (ClassReference))]
    public static ClassReference ClassParent(TMediaDevice.MediaDeviceClass Self) => TObjectHelper.ClassParent((ClassReference) Self);

    [TMethod(MethodKind.mkClassFunction)]
    public static Type ClassInfo(TMediaDevice.MediaDeviceClass Self) => TObjectHelper.ClassInfo((ClassReference) Self);

    [TMethod(MethodKind.mkClassFunction)]
    public static bool InheritsFrom(
      TMediaDevice.MediaDeviceClass Self,
      ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom((ClassReference) Self, AClass);
    }

    /// <summary>
    /// Method lookups here work with MemberInfo values instead of raw addresses, and MethodName
    /// takes one back as ACode.
    /// </summary>
    [TMethod(MethodKind.mkClassFunction)]
    public static MemberInfo MethodAddress(TMediaDevice.MediaDeviceClass Self, [In] string AName) => TObjectHelper.MethodAddress((ClassReference) Self, AName);

    [TMethod(MethodKind.mkClassFunction)]
    public static string MethodName(TMediaDevice.MediaDeviceClass Self, MemberInfo ACode) => TObjectHelper.MethodName((ClassReference) Self, ACode);

    public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress((object) this, AName);

    /// <summary>
    /// Message is passed by ref, so TObjectHelper may swap the caller's object.
    /// </summary>
    public void Dispatch(ref object Message) => TObjectHelper.Dispatch((object) this, ref Message);

    static TMediaDevice() => RuntimeHelpers.RunClassConstructor(typeof (Units.MPlayer).TypeHandle);

    public TMediaDevice()
    {
    }
  }
}
