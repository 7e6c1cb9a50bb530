using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.Controls
{
    public partial class Unit
    {
        /// <summary>
        /// The hidden site a client undocked from a dock form goes to; made by the unit's start
        /// (dft), null until then.
        /// </summary>
        public static TWinControl NullDockSite;
    }

    /// <summary>What the dock forms ask of a control and a windowed control, written from their calls.</summary>
    public partial class TControl
    {
        /// <summary>
        /// Starts dragging (or dock-dragging) the control unless a drag is already under way: at
        /// once when Immediate, else once the mouse has moved Threshold pixels (a negative
        /// Threshold takes the unit's DragThreshold).
        /// </summary>
        public void BeginDrag(bool Immediate, int Threshold)
        {
            if (Unit.dew != null)
                return;
            if (Threshold < 0)
                Threshold = Unit.DragThreshold;
            Unit.DragInitControl(this, Immediate, Threshold);
        }

        /// <summary>
        /// Docks the control in NewDockSite at ARect; with no site it leaves the one it is in.
        /// </summary>
        public virtual void Dock(TWinControl NewDockSite, TRect ARect)
        {
            if (NewDockSite == null)
            {
                if (FHostDockSite != null && FHostDockSite.DoUnDock(null, this))
                    FFloating = true;
                return;
            }
            if (ManualDock(NewDockSite, null, TAlign.alNone))
                BoundsRect = ARect;
        }
    }

    public partial class TWinControl
    {
        internal bool FDockSite;

        /// <summary>Whether controls may be docked here by dragging.</summary>
        public bool DockSite
        {
            get { return FDockSite; }
            set { FDockSite = value; }
        }

        [MessageMethod(132)]
        public virtual void WMNCHitTest(ref TWMPosition Message)
        {
            object M = Message;
            DefaultHandler(ref M);
        }

        [MessageMethod(161)]
        public virtual void WMNCLButtonDown(ref TWMNCHitMessage Message)
        {
            object M = Message;
            DefaultHandler(ref M);
        }
    }
}

namespace Elrevia.Vcl.Forms
{
    /// <summary>
    /// The form properties the dock forms set and stream (each stored when it differs from its
    /// default), whether the form is the active one, and Release.
    /// </summary>
    public partial class TCustomForm
    {
        internal TFormBorderStyle FBorderStyle = TFormBorderStyle.bsSizeable;
        internal int FPixelsPerInch = 96;

        public new bool AutoScroll
        {
            get { return base.AutoScroll; }
            set { base.AutoScroll = value; }
        }

        public bool stored_AutoScroll() { return !aib; }

        /// <summary>A change of border makes the form's window again.</summary>
        public TFormBorderStyle BorderStyle
        {
            get { return FBorderStyle; }
            set
            {
                if (FBorderStyle == value)
                    return;
                FBorderStyle = value;
                if (HandleAllocated())
                    RecreateWnd();
            }
        }

        public bool stored_BorderStyle() { return FBorderStyle != TFormBorderStyle.bsSizeable; }

        public bool stored_FormStyle() { return FormStyle != TFormStyle.fsNormal; }

        public int PixelsPerInch
        {
            get { return FPixelsPerInch; }
            set { FPixelsPerInch = value; }
        }

        public bool stored_PixelsPerInch() { return FPixelsPerInch != 96; }

        /// <summary>Whether this is the screen's active form.</summary>
        public bool Active
        {
            get { return Unit.Screen != null && object.Equals(Unit.Screen.ActiveForm, this); }
        }

        /// <summary>
        /// Frees the form once the messages already posted to it are handled: CM_RELEASE is
        /// posted to its window; a form without a window is freed at once.
        /// </summary>
        public void Release()
        {
            if (HandleAllocated())
                Elrevia.Vcl.Windows.Unit.PostMessage(Handle, 0xB021, 0, 0);
            else
                Dispose();
        }

        [MessageMethod(0xB021)]
        public virtual void CMRelease(ref TMessage Message)
        {
            Dispose();
        }
    }

    public partial class TCustomDockForm
    {
        /// <summary>The form's docked clients by index.</summary>
        public TControl this[int Index]
        {
            get { return get_DockClients(Index); }
        }
    }
}
