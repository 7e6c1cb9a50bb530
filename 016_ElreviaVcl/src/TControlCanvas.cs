/*
 * Provides a canvas tied to one control. Assigning a different control through Control or
 * SetControl first calls FreeHandle. UpdateTextFlags sets or clears the right-to-left bit of
 * TextFlags to match that control. The nested ControlCanvasClass records TControlCanvas as its
 * instance type, links to the TCanvas class object as its parent and creates instances through
 * CreateInstance.
 */
namespace Elrevia.Vcl.Controls;

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Graphics;
using Console = System.Console;
using Exception = System.Exception;

[global::Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Controls")]
public partial class TControlCanvas : TCanvas
{
    internal void SetControl(TControl AControl)
    {
        // object.Equals also handles null on either side, so assigning the same control again, or
        // null when no control is set, keeps the current handle.
        if (!object.Equals(FControl, AControl))
        {
            FreeHandle();
            FControl = AControl;
        }
    }

    public override void Dispose()
    {
        // Disposed_ lets the body run once; later calls do nothing.
        if (!Disposed_)
        {
            FreeHandle();
            base.Dispose();
            Disposed_ = true;
        }
    }

    public void UpdateTextFlags()
    {
        if (Control != null)
        {
            // Bit 128 follows the control's reading order; with no control assigned, TextFlags
            // stays unchanged.
            if (Control.UseRightToLeftReading())
            {
                TextFlags |= 128;
            }
            else
            {
                TextFlags &= ~128;
            }
        }
    }

    [global::System.ComponentModel.Browsable(false)]
    public TControl Control
    {
        get
        {
            return FControl;
        }

        set
        {
            SetControl(value);
        }

    }

    static TControlCanvas()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
    }

    public TControlCanvas()
    {
    }

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class ControlCanvasClass : TCanvas.eq
    {
        public ControlCanvasClass() : 
                base()
        {
            FInstanceTypeHandle = typeof(TControlCanvas).TypeHandle;
            FClassParent = TCanvas.eq.cjq;
        }

        static ControlCanvasClass()
        {
            // The static constructor builds one instance into atr, then runs the static
            // initialization of TControlCanvas itself.
            atr = new TControlCanvas.ControlCanvasClass();
            RuntimeHelpers.RunClassConstructor(typeof(TControlCanvas).TypeHandle);
        }

        public virtual object CreateInstance()
        {
            return new TControlCanvas();
        }

    }

}
