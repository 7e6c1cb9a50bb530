using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// The base of every visual control: its parent, its bounds in the parent's client area, its
    /// alignment and visibility. Only the members that callers use are written. IDisposable is
    /// named again so that Free and an owner's DestroyComponents reach the Dispose chain below.
    /// </summary>
    public partial class TControl : Component, IDisposable
    {
        internal TWinControl FParent;
        internal int FLeft;
        internal int FTop;
        internal int FWidth;
        internal int FHeight;
        internal TAlign FAlign;
        internal bool FVisible = true;
        internal bool FEnabled = true;
        internal string FText = "";
        protected internal TControlState FControlState;
        protected internal bool Disposed_;

        public TControl(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }

        /// <summary>
        /// The windowed control that holds this one; setting it takes the control out of the old
        /// parent's list and into the new one's. A control can't be its own parent.
        /// </summary>
        public TWinControl Parent
        {
            get { return FParent; }
            set { SetParent(value); }
        }

        protected internal virtual void SetParent(TWinControl AParent)
        {
            if (FParent == AParent)
                return;
            if (AParent == this)
                throw new EInvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), "Elrevia.Vcl.Consts:SControlParentSetToSelf"));
            if (FParent != null)
                FParent.RemoveControl(this);
            if (AParent != null)
                AParent.InsertControl(this);
        }

        public int Left { get { return FLeft; } set { SetBounds(value, FTop, FWidth, FHeight); } }
        public int Top { get { return FTop; } set { SetBounds(FLeft, value, FWidth, FHeight); } }
        public int Width { get { return FWidth; } set { SetBounds(FLeft, FTop, value, FHeight); } }
        public int Height { get { return FHeight; } set { SetBounds(FLeft, FTop, FWidth, value); } }

        /// <summary>Moves and sizes the control; a change makes the parent realign its controls.</summary>
        public virtual void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            if (ALeft != FLeft || ATop != FTop || AWidth != FWidth || AHeight != FHeight)
            {
                FLeft = ALeft;
                FTop = ATop;
                FWidth = AWidth;
                FHeight = AHeight;
                RequestAlign();
            }
        }

        public TRect BoundsRect
        {
            get { return TRect.Bounds(FLeft, FTop, FWidth, FHeight); }
            set { SetBounds(value.Left, value.Top, value.Right - value.Left, value.Bottom - value.Top); }
        }

        /// <summary>The client area in the control's own coordinates.</summary>
        public TRect ClientRect { get { return GetClientRect(); } }
        public int ClientWidth { get { return ClientRect.Right; } set { Width = Width - ClientWidth + value; } }
        public int ClientHeight { get { return ClientRect.Bottom; } set { Height = Height - ClientHeight + value; } }

        protected internal virtual TRect GetClientRect()
        {
            return TRect.Create(0, 0, FWidth, FHeight);
        }

        /// <summary>Where the control sits in its parent; a change realigns the parent's controls.</summary>
        public TAlign Align
        {
            get { return FAlign; }
            set
            {
                if (FAlign != value)
                {
                    FAlign = value;
                    RequestAlign();
                }
            }
        }

        public bool Visible
        {
            get { return FVisible; }
            set { SetVisible(value); }
        }

        protected internal virtual void SetVisible(bool Value)
        {
            if (FVisible != Value)
            {
                FVisible = Value;
                VisibleChanging();
                Perform(45067, Value ? 1 : 0, 0);
                RequestAlign();
            }
        }

        /// <summary>Called when Visible changes; windowed controls show or hide their window.</summary>
        protected internal virtual void VisibleChanging()
        {
        }

        public bool Enabled
        {
            get { return FEnabled; }
            set { SetEnabled(value); }
        }

        /// <summary>Enables or disables the control and tells it (CM_ENABLEDCHANGED); an override may keep it enabled (018's add/remove item).</summary>
        protected internal virtual void SetEnabled(bool Value)
        {
            if (FEnabled != Value) { FEnabled = Value; Perform(45068, 0, 0); }
        }

        public string Caption
        {
            get { return FText; }
            set { SetText(value); }
        }

        public string Text
        {
            get { return GetText(); }
            set { SetText(value); }
        }

        /// <summary>A new caption is told to the control (CM_TEXTCHANGED): a label or static text sizes to it.</summary>
        protected internal virtual void SetText(string Value)
        {
            if (FText == (Value ?? ""))
                return;
            FText = Value ?? "";
            Perform(45074 /*CM_TEXTCHANGED*/, 0, 0);
        }

        public TControlState ControlState
        {
            get { return FControlState; }
            set { FControlState = value; }
        }

        /// <summary>Asks the parent to align its controls again, this one first.</summary>
        protected internal virtual void RequestAlign()
        {
            if (FParent != null)
                FParent.AlignControl(this);
        }

        /// <summary>Takes the control out of its parent, then frees it as a component; repeat calls do nothing.</summary>
        public new virtual void Dispose()
        {
            if (!Disposed_)
            {
                if (FParent != null)
                    FParent.RemoveControl(this);
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>Frees the control (its Dispose).</summary>
        public void Free()
        {
            Dispose();
        }

        [CLSCompliant(false), ComVisible(false)]
        public class gb : ClassReference
        {
            public static readonly gb clb = new gb();
            public gb() { FInstanceTypeHandle = typeof(TControl).TypeHandle; }
            public virtual object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TControl(AOwner);
            }
        }
    }
}
