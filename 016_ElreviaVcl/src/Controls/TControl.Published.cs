using System;
using Elrevia.Delphi;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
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
    /// The members of TControl that the controls re-publish (TButton ...): its events, with their
    /// get_/set_ accessors, its action and the properties a form file stores. Only the members
    /// that callers use are written.
    /// </summary>
    public partial class TControl
    {
        /// <summary>Sends a message to the control itself and answers its result.</summary>
        public int Perform(uint Msg, int WParam, int LParam)
        {
            TMessage Message = new TMessage(Msg, WParam, LParam);
            WindowProc(ref Message);
            return Message.Result;
        }

        /// <summary>A message to the control goes to its message method (MessageMethod), else DefaultHandler.</summary>
        protected internal virtual void WndProc(ref TMessage Message)
        {
            object Msg = Message;
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Msg);
            Message = (TMessage)Msg;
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

        public TNotifyEvent OnResize { get; set; }
        public TCanResizeEvent OnCanResize { get; set; }
        public TConstrainedResizeEvent OnConstrainedResize { get; set; }
        public TMouseWheelEvent OnMouseWheel { get; set; }
        public TMouseWheelUpDownEvent OnMouseWheelDown { get; set; }
        public TMouseWheelUpDownEvent OnMouseWheelUp { get; set; }

        internal TNotifyEvent FOnDblClick;
        public event TNotifyEvent OnDblClick { add { FOnDblClick += value; } remove { FOnDblClick -= value; } }
        public TNotifyEvent get_OnDblClick() { return FOnDblClick; }
        public void set_OnDblClick(TNotifyEvent Value) { FOnDblClick = Value; }

        /// <summary>A double click on the control: OnDblClick.</summary>
        protected internal virtual void DblClick()
        {
            if (FOnDblClick != null)
                FOnDblClick(this);
        }

        internal TNotifyEvent FOnClick;
        public event TNotifyEvent OnClick { add { FOnClick += value; } remove { FOnClick -= value; } }
        public TNotifyEvent get_OnClick() { return FOnClick; }
        public void set_OnClick(TNotifyEvent Value) { FOnClick = Value; }

        internal TContextPopupEvent FOnContextPopup;
        public event TContextPopupEvent OnContextPopup { add { FOnContextPopup += value; } remove { FOnContextPopup -= value; } }
        public TContextPopupEvent get_OnContextPopup() { return FOnContextPopup; }
        public void set_OnContextPopup(TContextPopupEvent Value) { FOnContextPopup = Value; }

        internal TDragDropEvent FOnDragDrop;
        public event TDragDropEvent OnDragDrop { add { FOnDragDrop += value; } remove { FOnDragDrop -= value; } }
        public TDragDropEvent get_OnDragDrop() { return FOnDragDrop; }
        public void set_OnDragDrop(TDragDropEvent Value) { FOnDragDrop = Value; }

        internal TDragOverEvent FOnDragOver;
        public event TDragOverEvent OnDragOver { add { FOnDragOver += value; } remove { FOnDragOver -= value; } }
        public TDragOverEvent get_OnDragOver() { return FOnDragOver; }
        public void set_OnDragOver(TDragOverEvent Value) { FOnDragOver = Value; }

        internal TNotifyEvent FOnEnter;
        public event TNotifyEvent OnEnter { add { FOnEnter += value; } remove { FOnEnter -= value; } }
        public TNotifyEvent get_OnEnter() { return FOnEnter; }
        public void set_OnEnter(TNotifyEvent Value) { FOnEnter = Value; }

        internal TNotifyEvent FOnExit;
        public event TNotifyEvent OnExit { add { FOnExit += value; } remove { FOnExit -= value; } }
        public TNotifyEvent get_OnExit() { return FOnExit; }
        public void set_OnExit(TNotifyEvent Value) { FOnExit = Value; }

        internal TKeyEvent FOnKeyDown;
        public event TKeyEvent OnKeyDown { add { FOnKeyDown += value; } remove { FOnKeyDown -= value; } }
        public TKeyEvent get_OnKeyDown() { return FOnKeyDown; }
        public void set_OnKeyDown(TKeyEvent Value) { FOnKeyDown = Value; }

        internal TKeyPressEvent FOnKeyPress;
        public event TKeyPressEvent OnKeyPress { add { FOnKeyPress += value; } remove { FOnKeyPress -= value; } }
        public TKeyPressEvent get_OnKeyPress() { return FOnKeyPress; }
        public void set_OnKeyPress(TKeyPressEvent Value) { FOnKeyPress = Value; }

        internal TKeyEvent FOnKeyUp;
        public event TKeyEvent OnKeyUp { add { FOnKeyUp += value; } remove { FOnKeyUp -= value; } }
        public TKeyEvent get_OnKeyUp() { return FOnKeyUp; }
        public void set_OnKeyUp(TKeyEvent Value) { FOnKeyUp = Value; }

        internal TMouseEvent FOnMouseDown;
        public event TMouseEvent OnMouseDown { add { FOnMouseDown += value; } remove { FOnMouseDown -= value; } }
        public TMouseEvent get_OnMouseDown() { return FOnMouseDown; }
        public void set_OnMouseDown(TMouseEvent Value) { FOnMouseDown = Value; }

        internal TMouseMoveEvent FOnMouseMove;
        public event TMouseMoveEvent OnMouseMove { add { FOnMouseMove += value; } remove { FOnMouseMove -= value; } }
        public TMouseMoveEvent get_OnMouseMove() { return FOnMouseMove; }
        public void set_OnMouseMove(TMouseMoveEvent Value) { FOnMouseMove = Value; }

        internal TMouseEvent FOnMouseUp;
        public event TMouseEvent OnMouseUp { add { FOnMouseUp += value; } remove { FOnMouseUp -= value; } }
        public TMouseEvent get_OnMouseUp() { return FOnMouseUp; }
        public void set_OnMouseUp(TMouseEvent Value) { FOnMouseUp = Value; }

        public event TEndDragEvent OnEndDock { add { FOnEndDock += value; } remove { FOnEndDock -= value; } }

        public event TEndDragEvent OnEndDrag { add { FOnEndDrag += value; } remove { FOnEndDrag -= value; } }

        public event TStartDockEvent OnStartDock { add { FOnStartDock += value; } remove { FOnStartDock -= value; } }

        public event TStartDragEvent OnStartDrag { add { FOnStartDrag += value; } remove { FOnStartDrag -= value; } }

        internal TControlActionLink FActionLink;
        internal TAnchors FAnchors = TAnchors.akLeft | TAnchors.akTop;
        internal TSizeConstraints FConstraints;
        internal TDragMode FDragMode;
        internal TFont FFont;
        internal bool FParentBiDiMode = true;
        internal bool FParentFont = true;
        internal bool FParentShowHint = true;
        internal bool FShowHint;
        internal TPopupMenu FPopupMenu;

        /// <summary>The link to the action the control follows; null without one.</summary>
        public TControlActionLink ActionLink { get { return FActionLink; } }

        /// <summary>
        /// The action the control follows: setting one links it (the link class is the
        /// control's) and takes the action's values; null drops the link.
        /// </summary>
        public TBasicAction Action
        {
            get { return FActionLink == null ? null : FActionLink.Action; }
            set
            {
                if (value == null)
                {
                    FActionLink = null;
                    return;
                }
                if (FActionLink == null)
                    FActionLink = (TControlActionLink)Activator.CreateInstance(GetActionLinkClass().InstanceType(), this);
                FActionLink.Action = value;
                ActionChange(value, (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0);
            }
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(TControlActionLinkClass))]
        protected internal virtual TControlActionLink.gc GetActionLinkClass()
        {
            return TControlActionLink.gc.cgc;
        }

        /// <summary>
        /// Takes the action's caption, enabled state, visibility and OnExecute; with
        /// CheckDefaults only where the control still has its default.
        /// </summary>
        protected internal virtual void ActionChange(object Sender, bool CheckDefaults)
        {
            TCustomAction Action = Sender as TCustomAction;
            if (Action == null)
                return;
            if (!CheckDefaults || Caption == "")
                Caption = Action.Caption;
            if (!CheckDefaults || Enabled)
                Enabled = Action.Enabled;
            if (!CheckDefaults || Visible)
                Visible = Action.Visible;
            if (!CheckDefaults || FOnClick == null)
                FOnClick = Action.get_OnExecute();
        }

        private bool IsOnClickLinked()
        {
            return FActionLink != null && FActionLink.Action != null && object.Equals(FOnClick, FActionLink.Action.get_OnExecute());
        }

        /// <summary>
        /// OnClick, unless it is the action's own OnExecute: then the action executes, so its list
        /// and the application are offered it first.
        /// </summary>
        public virtual void Click()
        {
            if (FOnClick != null && !IsOnClickLinked())
                FOnClick(this);
            else if (FActionLink != null)
                FActionLink.Execute(this);
            else if (FOnClick != null)
                FOnClick(this);
        }

        /// <summary>How the control's content is aligned: left-justified unless a control says otherwise.</summary>
        public virtual Elrevia.Vcl.Classes.TAlignment GetControlsAlignment()
        {
            return Elrevia.Vcl.Classes.TAlignment.taLeftJustify;
        }

        public TAnchors Anchors { get { return FAnchors; } set { FAnchors = value; } }

        /// <summary>The control's size limits, made when first asked for.</summary>
        public TSizeConstraints Constraints
        {
            get
            {
                if (FConstraints == null)
                    FConstraints = new TSizeConstraints(this);
                return FConstraints;
            }
            set { Constraints.Assign(value); }
        }

        public TDragMode DragMode { get { return FDragMode; } set { SetDragMode(value); } }
        protected internal virtual void SetDragMode(TDragMode Value) { FDragMode = Value; }

        /// <summary>The control's font, made when first asked for (a font needs the Graphics unit's start).</summary>
        public TFont Font
        {
            get
            {
                if (FFont == null)
                    FFont = new TFont();
                return FFont;
            }
            set { Font.Assign(value); }
        }

        public bool ParentBiDiMode { get { return FParentBiDiMode; } set { FParentBiDiMode = value; } }
        public bool ParentFont { get { return FParentFont; } set { FParentFont = value; } }
        public bool ParentShowHint { get { return FParentShowHint; } set { FParentShowHint = value; } }

        /// <summary>Whether the control shows its hint: its parent's setting while it follows it.</summary>
        public bool ShowHint
        {
            get { return FParentShowHint && FParent != null ? FParent.ShowHint : FShowHint; }
            set { FShowHint = value; FParentShowHint = false; }
        }

        public TPopupMenu PopupMenu { get { return FPopupMenu; } set { FPopupMenu = value; } }

        // A form file stores a property the action doesn't give and that differs from the
        // parent's where the control follows its parent.
        public bool stored_Anchors() { return FAnchors != (TAnchors.akLeft | TAnchors.akTop); }
        public bool stored_BiDiMode() { return !FParentBiDiMode; }
        public bool stored_Caption() { return FActionLink == null || !FActionLink.IsCaptionLinked(); }
        public bool stored_Enabled() { return FActionLink == null || !FActionLink.IsEnabledLinked(); }
        public bool stored_Font() { return !FParentFont; }
        public bool stored_OnClick() { return !IsOnClickLinked(); }
        public bool stored_ShowHint() { return !FParentShowHint; }
        public bool stored_Visible() { return FActionLink == null || !FActionLink.IsVisibleLinked(); }
    }

    public partial class TWinControl
    {
        /// <summary>
        /// Focus moved to NewFocusControl on the control's form: each child hears of it (buttons
        /// track which one is the default).
        /// </summary>
        protected internal virtual void FocusChanged(TWinControl NewFocusControl)
        {
            for (int I = 0; I < ControlCount; I++)
                if (get_Controls(I) is TWinControl)
                    ((TWinControl)get_Controls(I)).FocusChanged(NewFocusControl);
        }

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

        public TBevelEdges BevelEdges { get; set; } = TBevelEdges.beLeft | TBevelEdges.beTop | TBevelEdges.beRight | TBevelEdges.beBottom;
        public TBevelCut BevelInner { get; set; } = TBevelCut.bvRaised;
        public TBevelCut BevelOuter { get; set; } = TBevelCut.bvLowered;
        public TBevelKind BevelKind { get; set; }
        public TBevelWidth BevelWidth { get; set; } = (TBevelWidth)1;
        public TBorderWidth BorderWidth { get; set; }

        public TAlignInsertBeforeEvent OnAlignInsertBefore { get; set; }
        public TAlignPositionEvent OnAlignPosition { get; set; }
        public TDockDropEvent OnDockDrop { get; set; }
        public TDockOverEvent OnDockOver { get; set; }
        public TGetSiteInfoEvent OnGetSiteInfo { get; set; }
        public TUnDockEvent OnUnDock { get; set; }
    }
}
