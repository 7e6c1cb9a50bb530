/*
 * Builds a windowed control that paints through its own TControlCanvas. The constructor creates
 * the canvas and binds it back to this control. On a paint message, WMPaint sets bit 256 in
 * FControlState around the base handling, which reaches PaintWindow. PaintWindow locks the canvas,
 * gives it the supplied device context, refreshes its text flags and calls Paint, which is empty
 * here so derived classes can draw. Dispose frees the canvas before base disposal.
 */
namespace Elrevia.Vcl.Controls;

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Console = System.Console;
using Exception = System.Exception;

[global::Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Controls")]
public partial class TCustomControl : TWinControl
{
    private const ushort CustomPaintState = 256;

    [MessageMethod(15)]
    public virtual void WMPaint(ref TWMPaint Message)
    {
        FControlState = (TControlState)((ushort)FControlState | CustomPaintState);
        base.WMPaint(ref Message);
        FControlState = (TControlState)((ushort)FControlState & ~CustomPaintState);
    }

    protected internal virtual void Paint()
    {
    }

    protected internal override void PaintWindow([Elrevia.Vcl.Windows.HDC] uint DC)
    {
        FCanvas.Lock();
        try {
            FCanvas.Handle = DC;
            try {
                ((TControlCanvas)(FCanvas)).UpdateTextFlags();
                Paint();
            } finally {
                // Handle is reset to 0 even if Paint throws, so the canvas does not keep the
                // borrowed device context after this call; Unlock likewise runs on every exit.
                FCanvas.Handle = 0;
            }
        } finally {
            FCanvas.Unlock();
        }
    }

    [global::System.ComponentModel.Browsable(false)]
    public TCanvas Canvas
    {
        [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.SafeSubWindows)]
        get
        {
            return FCanvas;
        }

    }

    public new TColor Color
    {
        get
        {
            return base.Color;
        }

        set
        {
            base.Color = value;
        }

    }

    public new bool stored_Color()
    {
        return base.stored_Color();
    }

    public TCustomControl(Component AOwner) : 
            base(AOwner)
    {
        FCanvas = new TControlCanvas();
        TControlCanvas tempVar = (TControlCanvas)FCanvas;
        // Linking the canvas to this control lets UpdateTextFlags read this control's reading
        // order.
        tempVar.Control = this;
    }

    public override void Dispose()
    {
        if (!Disposed_)
        {
            // The canvas is freed before base disposal, and only on the first call, because
            // Disposed_ guards the body.
            FCanvas.Free();
            base.Dispose();
            Disposed_ = true;
        }
    }

    static TCustomControl()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class hd : TWinControl.ga
    {
        public hd() : 
                base()
        {
            FInstanceTypeHandle = typeof(TCustomControl).TypeHandle;
            FClassParent = TWinControl.ga.cla;
        }

        static hd()
        {
            cme = new TCustomControl.hd();
            RuntimeHelpers.RunClassConstructor(typeof(TCustomControl).TypeHandle);
        }

        /// <summary>
        /// Factory entry that builds a TCustomControl for the given owner.
        /// </summary>
        public override object __n44d8890f883820620ec58307(Component AOwner)
        {
            return new TCustomControl(AOwner);
        }

    }

}
