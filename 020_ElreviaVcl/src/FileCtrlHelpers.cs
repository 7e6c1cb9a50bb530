/*
 * Supplies class references for the MPlayer unit types EMCIDeviceError, TMediaDevice and
 * TMediaPlayer. Each reference stores its described type's handle when constructed. Its static
 * constructor assigns the shared Instance and then runs that type's class constructor. The
 * exception reference offers the three usual exception constructor shapes and the device reference
 * only a parameterless one. The player reference derives from the custom-control reference, so it
 * overrides the inherited owner-taking factory instead of adding a new one.
 */
using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl {
[TUnitNameAttribute("Elrevia.Vcl.MPlayer")]
public partial class EMCIDeviceError : System.Exception  {
[ComVisibleAttribute(false)]
[CLSCompliant(false)]
public partial class EMCIDeviceErrorClassRef : DelphiClassRef  {
    public EMCIDeviceErrorClassRef() : base() { this.FInstanceTypeHandle = typeof(EMCIDeviceError).TypeHandle; }
    static EMCIDeviceErrorClassRef() { Instance = new EMCIDeviceErrorClassRef(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EMCIDeviceError).TypeHandle); }
    public virtual object CreateInstance() { return new EMCIDeviceError(); }
    public virtual object CreateInstance(string message) { return new EMCIDeviceError(message); }
    public virtual object CreateInstance(string message, Exception innerException) { return new EMCIDeviceError(message, innerException); }
}
}

[TUnitNameAttribute("Elrevia.Vcl.MPlayer")]
public partial class TMediaDevice {
[ComVisibleAttribute(false)]
[CLSCompliant(false)]
public partial class TMediaDeviceClassRef : DelphiClassRef  {
    public TMediaDeviceClassRef() : base() { this.FInstanceTypeHandle = typeof(TMediaDevice).TypeHandle; }
    static TMediaDeviceClassRef() { Instance = new TMediaDeviceClassRef(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMediaDevice).TypeHandle); }
    public virtual object CreateInstance() { return new TMediaDevice(); }
}
}
[TUnitNameAttribute("Elrevia.Vcl.MPlayer")]
public partial class TMediaPlayer : Elrevia.Vcl.TCustomControl {
[ComVisibleAttribute(false)]
[CLSCompliant(false)]
public partial class TMediaPlayerClassRef : Elrevia.Vcl.TCustomControl.TCustomControlClassRef  {
    /// <summary>
    /// Besides the type handle, this stores the custom-control reference's Instance in
    /// FClassParent, matching TCustomControl as the C# base class of TMediaPlayer.
    /// </summary>
    public TMediaPlayerClassRef() : base() { this.FInstanceTypeHandle = typeof(TMediaPlayer).TypeHandle; this.FClassParent = TCustomControl.TCustomControlClassRef.Instance; }
    static TMediaPlayerClassRef() { Instance = new TMediaPlayerClassRef(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMediaPlayer).TypeHandle); }
    /// <summary>
    /// Overriding the inherited factory means that creating through this reference passes AOwner to
    /// the TMediaPlayer constructor rather than building a base control.
    /// </summary>
    public override object CreateInstance(System.ComponentModel.Component AOwner) { return new TMediaPlayer(AOwner); }
}
}
}
