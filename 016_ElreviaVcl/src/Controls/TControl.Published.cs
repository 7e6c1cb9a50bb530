using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
    // The Controls unit's event types that a control publishes and no file declares (083's
    // TNetControlContainer re-publishes them).
    public delegate bool TAlignInsertBeforeEvent(TWinControl Sender, TControl C1, TControl C2);
    public delegate void TAlignPositionEvent(TWinControl Sender, TControl Control, ref int NewLeft, ref int NewTop,
        ref int NewWidth, ref int NewHeight, ref TRect AlignRect, TAlignInfo AlignInfo);
    public delegate void TDockDropEvent(object Sender, TDragDockObject Source, int X, int Y);
    public delegate void TDockOverEvent(object Sender, TDragDockObject Source, int X, int Y, TDragState State, ref bool Accept);
    public delegate void TGetSiteInfoEvent(object Sender, TControl DockClient, ref TRect InfluenceRect, TPoint MousePos, ref bool CanDock);
    public delegate void TUnDockEvent(object Sender, TControl Client, TWinControl NewTarget, ref bool Allow);

    /// <summary>
    /// What a control publishes for its descendants (written for 083's TNetControlContainer, which
    /// re-publishes it): messages sent to the control itself (Perform, dispatched to the handler
    /// that its MessageMethod attribute names), resizing and scaling, anchors, the pop-up menu and
    /// the event properties that the form designer sets.
    /// </summary>
    public partial class TControl
    {
        internal TAnchors FAnchors = TAnchors.akLeft | TAnchors.akTop;

        /// <summary>Sends a message to the control itself and answers its result.</summary>
        public int Perform(uint Msg, int WParam, int LParam)
        {
            TMessage Message = new TMessage(Msg, WParam, LParam);
            WndProc(ref Message);
            return Message.Result;
        }

        protected internal virtual void WndProc(ref TMessage Message)
        {
            object M = Message;
            TObjectHelper.Dispatch(this, ref M);
        }

        /// <summary>The control's size changed: tells OnResize.</summary>
        protected internal virtual void Resize()
        {
            if (OnResize != null)
                OnResize(this);
        }

        /// <summary>Scales position and size by M/D (M = 120, D = 96: by 1.25).</summary>
        protected internal virtual void ChangeScale(int M, int D)
        {
            if (M != D)
                SetBounds(FLeft * M / D, FTop * M / D, FWidth * M / D, FHeight * M / D);
        }

        public TAnchors Anchors { get { return FAnchors; } set { FAnchors = value; } }
        public bool stored_Anchors() { return FAnchors != (TAnchors.akLeft | TAnchors.akTop); }
        public bool stored_Visible() { return !FVisible; }
        public bool stored_OnClick() { return OnClick != null; }
        public TDragMode DragMode { get; set; }
        public TPopupMenu PopupMenu { get; set; }

        public TNotifyEvent OnClick { get; set; }
        public TNotifyEvent OnDblClick { get; set; }
        public TNotifyEvent OnResize { get; set; }
        public TCanResizeEvent OnCanResize { get; set; }
        public TConstrainedResizeEvent OnConstrainedResize { get; set; }
        public TContextPopupEvent OnContextPopup { get; set; }
        public TDragDropEvent OnDragDrop { get; set; }
        public TDragOverEvent OnDragOver { get; set; }
        public TMouseEvent OnMouseDown { get; set; }
        public TMouseMoveEvent OnMouseMove { get; set; }
        public TMouseEvent OnMouseUp { get; set; }
        public TMouseWheelEvent OnMouseWheel { get; set; }
        public TMouseWheelUpDownEvent OnMouseWheelDown { get; set; }
        public TMouseWheelUpDownEvent OnMouseWheelUp { get; set; }
    }

    public partial class TWinControl
    {
        /// <summary>CM_ENABLEDCHANGED: the window takes the new state.</summary>
        [MessageMethod(45068)]
        public virtual void CMEnabledChanged(ref TMessage Message)
        {
            if (HandleAllocated())
                Elrevia.Vcl.Windows.Unit.EnableWindow(FHandle, FEnabled ? unchecked((LongBool)(-1)) : (LongBool)0);
        }

        /// <summary>CM_VISIBLECHANGED: the window was already shown or hidden by VisibleChanging.</summary>
        [MessageMethod(45067)]
        public virtual void CMVisibleChanged(ref TMessage Message)
        {
        }

        /// <summary>WM_PAINT: the window's default procedure paints it.</summary>
        [MessageMethod(0xF)]
        public virtual void WMPaint(ref TWMPaint Message)
        {
            Message.Result = Elrevia.Vcl.Windows.Unit.DefWindowProc(FHandle, 0xF, (int)Message.DC, 0);
        }

        public TBevelEdges BevelEdges { get; set; } = TBevelEdges.beLeft | TBevelEdges.beTop | TBevelEdges.beRight | TBevelEdges.beBottom;
        public TBevelCut BevelInner { get; set; } = TBevelCut.bvRaised;
        public TBevelCut BevelOuter { get; set; } = TBevelCut.bvLowered;
        public TBevelKind BevelKind { get; set; }
        public TBevelWidth BevelWidth { get; set; } = (TBevelWidth)1;
        public TBorderWidth BorderWidth { get; set; }

        public TNotifyEvent OnEnter { get; set; }
        public TNotifyEvent OnExit { get; set; }
        public TKeyEvent OnKeyDown { get; set; }
        public TKeyPressEvent OnKeyPress { get; set; }
        public TKeyEvent OnKeyUp { get; set; }
        public TAlignInsertBeforeEvent OnAlignInsertBefore { get; set; }
        public TAlignPositionEvent OnAlignPosition { get; set; }
        public TDockDropEvent OnDockDrop { get; set; }
        public TDockOverEvent OnDockOver { get; set; }
        public TGetSiteInfoEvent OnGetSiteInfo { get; set; }
        public TUnDockEvent OnUnDock { get; set; }
    }
}
