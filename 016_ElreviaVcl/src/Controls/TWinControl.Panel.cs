using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// What a panel (ExtCtrls) asks of TControl and TWinControl: auto-sizing, the parent's
    /// background, docking a dragged control, the border and 3D messages it extends, and its text
    /// flags for right-to-left reading. Only the members called are written.
    /// </summary>
    public partial class TControl
    {
        internal bool FAutoSize;

        public bool AutoSize
        {
            get { return FAutoSize; }
            set { SetAutoSize(value); }
        }

        protected internal virtual void SetAutoSize(bool Value)
        {
            if (FAutoSize != Value)
            {
                FAutoSize = Value;
                if (Value && (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
                    AdjustSize();
            }
        }

        /// <summary>Takes the size CanAutoSize asks for, when it allows one.</summary>
        public virtual void AdjustSize()
        {
            int NewWidth = Width, NewHeight = Height;
            if (FAutoSize && CanAutoSize(ref NewWidth, ref NewHeight) && (NewWidth != Width || NewHeight != Height))
                SetBounds(Left, Top, NewWidth, NewHeight);
        }

        /// <summary>A control allows any size; descendants refuse or change it.</summary>
        protected internal virtual bool CanAutoSize(ref int NewWidth, ref int NewHeight)
        {
            return true;
        }

        /// <summary>DT_RTLREADING is added to the text flags when the control reads right to left.</summary>
        public int DrawTextBiDiModeFlagsReadingOnly()
        {
            return UseRightToLeftReading() ? (int)Elrevia.Vcl.Windows.Unit.DT_RTLREADING : 0;
        }

        /// <summary>
        /// Right-aligned text becomes left-aligned and the other way round when the control reads
        /// right to left (a centred text stays); then the reading flag is added.
        /// </summary>
        public int DrawTextBiDiModeFlags(int Flags)
        {
            int Result = Flags;
            if (UseRightToLeftAlignment())
            {
                if ((Flags & (0x0 | Elrevia.Vcl.Windows.Unit.DT_RIGHT | 0x1)) == 0x0 /* DT_LEFT */)
                    Result = Result | (int)Elrevia.Vcl.Windows.Unit.DT_RIGHT;
                else if ((Flags & (int)Elrevia.Vcl.Windows.Unit.DT_RIGHT) != 0)
                    Result = Result & ~(int)Elrevia.Vcl.Windows.Unit.DT_RIGHT;
            }
            return Result | DrawTextBiDiModeFlagsReadingOnly();
        }
    }

    public partial class TWinControl
    {
        internal bool FParentBackground;

        public bool ParentBackground
        {
            get { return FParentBackground; }
            set { SetParentBackground(value); }
        }

        /// <summary>csParentBackground follows Value; the control repaints on a change.</summary>
        protected internal virtual void SetParentBackground(bool Value)
        {
            if (FParentBackground != Value)
            {
                FParentBackground = Value;
                if (Value)
                    ControlStyle = ControlStyle | TControlStyle.csParentBackground;
                else
                    ControlStyle = ControlStyle & ~TControlStyle.csParentBackground;
                Invalidate();
            }
        }

        /// <summary>The dragged control docks here on the side the drop chose.</summary>
        protected internal virtual int DockClient(TDragDockObject DockSource, TPoint MousePos)
        {
            DockSource.Control.ManualDock(this, null, DockSource.DropAlign);
            return 1;
        }

        /// <summary>CM_BORDERCHANGED: the frame's size changed, so the children are laid out again.</summary>
        [MessageMethod(45115)]
        public virtual void CMBorderChanged(ref TMessage Message)
        {
            Realign();
        }

        /// <summary>CM_CTL3DCHANGED: a window with its own 3D frame takes the new look when recreated.</summary>
        [MessageMethod(45072)]
        public virtual void CMCtl3DChanged(ref TMessage Message)
        {
        }

        /// <summary>WM_WINDOWPOSCHANGED: the window's default handling.</summary>
        [MessageMethod(71)]
        public virtual void WMWindowPosChanged(ref TWMWindowPosMsg Message)
        {
            object Msg = Message;
            DefaultHandler(ref Msg);
        }
    }
}
