/*
 * Property fixup that writes a resolved reference into an object property once it becomes known.
 * It keeps the base fixup's data and changes only how the value is written.
 */
namespace Elrevia.Vcl.Classes;

using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.TypInfo;

internal partial class TPropIntfFixup : TPropFixup {
  /// <summary>
  /// This stores Reference into the FPropInfo property of FInstance through SetObjectProp, passing
  /// true as the last argument.
  /// </summary>
  public override void ResolveReference(object Reference) {
    global::Elrevia.Vcl.TypInfo.Unit.SetObjectProp(FInstance, FPropInfo, Reference, true);
  }
  static TPropIntfFixup() {
    RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Classes.Unit).TypeHandle);
  }
  public TPropIntfFixup(MarshalByRefObject Instance, Component InstanceRoot, MemberInfo PropInfo, [In] string RootName, [In] string Name) :
    base(Instance, InstanceRoot, PropInfo, RootName, Name) {
  }
}
