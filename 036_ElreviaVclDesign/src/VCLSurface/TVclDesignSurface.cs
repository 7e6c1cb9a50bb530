// The VCL design surface (TVclDesignSurface), the boxes that stand for the root's non-visual
// components on it (TContainer) and the base of their windows (TComponentToolWindow). No file
// declares them; they are written from their callers: the VCLSurface unit (its items, drag boxes,
// grab handles, container caption, hint window and GetVCLDesignSurface), the form designer
// (VclFormDesigner) and the ComponentDesigner unit, which reach the surface as IComponentDesignSurface.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.Designer;
using Elrevia.Vcl.Design.DesignIntf;
using DesignerUnit = Elrevia.Vcl.Design.Designer.Unit;

namespace Elrevia.Vcl.Design.VCLSurface
{
    /// <summary>
    /// A small window the surface puts on the designed form (a non-visual component's box, its
    /// caption). It keeps its place from Position and paints through its own canvas.
    /// </summary>
    internal abstract partial class TComponentToolWindow : TWinControl
    {
        internal TVclDesignSurface FSurface;
        internal TCanvas FCanvas;
        protected internal bool Disposed_;

        public TComponentToolWindow(TVclDesignSurface Surface, TWinControl Parent) : base(null)
        {
            FSurface = Surface;
            FCanvas = new TCanvas();
            this.Parent = Parent;
        }

        protected internal abstract TContainer GetContainer();

        /// <summary>Where the window stands in its parent's client area.</summary>
        public virtual TRect Position() => BoundsRect;

        /// <summary>Moves the window to Position.</summary>
        public virtual void Sync()
        {
            BoundsRect = Position();
        }

        protected internal void EnsureHandle() => HandleNeeded();

        public new virtual void Dispose()
        {
            if (!Disposed_)
            {
                Disposed_ = true;
                TObjectHelper.Free(this);
            }
        }

        public partial class TComponentToolWindowClass : ClassReference
        {
            public static TComponentToolWindowClass Instance;
            public TComponentToolWindowClass() { FInstanceTypeHandle = typeof(TComponentToolWindow).TypeHandle; }
            public virtual object Create(TVclDesignSurface Surface, TWinControl Parent, TContainer Container) => null;
        }
    }

    /// <summary>
    /// The box that stands for a non-visual component of the root on the surface, with its name
    /// under it when the surface shows captions. It goes when its component goes (TComponentObserver).
    /// </summary>
    internal partial class TContainer : TComponentToolWindow
    {
        internal System.ComponentModel.Component FComponent;
        internal TComponentObserver FObserver;
        internal TContainerCaption FCaption;
        internal bool FShowCaption;
        internal IItem FItem;

        /// <summary>The size of a component's box on the form.</summary>
        internal const int ContainerSize = 28;

        public TContainer(TVclDesignSurface Surface, TWinControl Parent, System.ComponentModel.Component Component) : base(Surface, Parent)
        {
            FComponent = Component;
            TComponentHelper.set_Name(this, TComponentHelper.get_Name(Component));
            TRect Bounds = default;
            int Left = TComponentHelper.get_DesignInfo(Component) & 0xFFFF;
            int Top = (int)((uint)TComponentHelper.get_DesignInfo(Component) >> 16);
            Bounds.Left = (short)Left;
            Bounds.Top = (short)Top;
            Bounds.Right = Bounds.Left + ContainerSize;
            Bounds.Bottom = Bounds.Top + ContainerSize;
            BoundsRect = Bounds;
            FObserver = new TComponentObserver(Component, this);
            ShowCaption = Surface.FOptions.ShowComponentCaptions;
        }

        protected internal override TContainer GetContainer() => this;

        public System.ComponentModel.Component Component => FComponent;

        public TContainerCaption Caption => FCaption;

        /// <summary>The component's name shown under the box, in its own caption window.</summary>
        public bool ShowCaption
        {
            get { return FShowCaption; }
            set
            {
                if (FShowCaption == value)
                    return;
                FShowCaption = value;
                if (value)
                    FCaption = new TContainerCaption(FSurface, Parent, this);
                else if (FCaption != null)
                {
                    FCaption.Dispose();
                    FCaption = null;
                }
            }
        }

        /// <summary>
        /// Keeps the box's name and place in step with its component: the place is kept in the
        /// component's DesignInfo, as the form file stores it.
        /// </summary>
        public override void Sync()
        {
            string LName = TComponentHelper.get_Name(FComponent);
            if (string.CompareOrdinal(TComponentHelper.get_Name(this), LName) != 0)
                TComponentHelper.set_Name(this, LName);
            TRect R = BoundsRect;
            TComponentHelper.set_DesignInfo(FComponent, (int)(((uint)(ushort)R.Top << 16) | (ushort)R.Left));
            if (FCaption != null)
                FCaption.Update();
        }

        public override void Dispose()
        {
            if (!Disposed_)
            {
                if (FObserver != null)
                {
                    FObserver.FContainer = null;
                    TComponentHelper.RemoveFreeNotification(FComponent, FObserver);
                    FObserver = null;
                }
                ShowCaption = false;
                FSurface.ContainerGone(this);
                base.Dispose();
            }
        }

        public new void Free() => Dispose();
    }

    /// <summary>
    /// The surface a VCL root is designed on: the form (IHostForm), the control its components
    /// are placed in, the items that stand for them, the boxes of its non-visual components, the
    /// grab handles around the selection and the hint shown while dragging. Mouse and key input
    /// goes to its listener (the Designer unit's TDesigner); changes go to its host, the root
    /// designer (ISurfaceHost).
    /// </summary>
    internal partial class TVclDesignSurface : System.ComponentModel.Component, IComponentDesignSurface, IHintMessage
    {
        internal IHostForm FRoot;
        internal TWinControl FContainer;
        internal System.ComponentModel.Component FRootComponent;
        internal ISurfaceHost FHost;
        internal IEditHandler FEditHandler;
        internal IDesigner FDesigner;
        internal IDesignSurfaceListener FListener;
        internal TControl FBackground;
        internal TGrabHandles FGrabHandles;
        internal TComponentRootItem FRootItem;
        internal TList FContainers = new TList();
        internal TDesignSurfaceOptions FOptions;
        internal bool FInitializing;
        internal TDesignerHintWindow FHintWindow;
        internal TTimer FHintTimer;
        internal TTimerMode FHintMode;
        internal bool Dragging;
        internal TRect DragRect;
        internal TControl DragControl;
        internal TDragAction DragAction;

        public TVclDesignSurface([In] IHostForm Form, TWinControl Container, [In] System.ComponentModel.Component Root, [In] ISurfaceHost Host, [In] IEditHandler EditHandler, IDesigner Designer)
        {
            TComponentHelper.Create(this, null);
            FRoot = Form;
            FContainer = Container;
            FRootComponent = Root;
            FHost = Host;
            FEditHandler = EditHandler;
            FDesigner = Designer;
            FBackground = Container;
            FRootItem = new TComponentRootItem(Root, Designer, Container);
            FOptions.ShowNonVisualComponents = true;
        }

        /// <summary>The form's side of the surface under the names the grab handles read.</summary>
        internal TWinControl tr => FContainer;
        internal IHostForm tq => FRoot;

        public ISurfaceHost Host => FHost;
        public TWinControl Container => FContainer;
        public uint Handle => FContainer.Handle;

        // IDesignSurface

        public void AddListener([In] IDesignSurfaceListener Listener) => FListener = Listener;

        public void RemoveListener([In] IDesignSurfaceListener Listener)
        {
            if (object.Equals(FListener, Listener))
                FListener = null;
        }

        /// <summary>Drag boxes drawn in the control of the item dragged in.</summary>
        public IDragBoxes BeginDragging([In] IItem Parent)
        {
            TWinControl LControl = Parent is IWinControlItem ? ((IWinControlItem)Parent).GetWinControl() : FContainer;
            return new TVclDragBoxes(LControl ?? FContainer, this);
        }

        public void Close()
        {
            CancelHint();
            for (int I = FContainers.Count - 1; I >= 0; I--)
                ((TContainer)FContainers[I]).Dispose();
            if (FGrabHandles != null)
            {
                FGrabHandles.Dispose();
                FGrabHandles = null;
            }
            if (FHintTimer != null)
            {
                FHintTimer.Free();
                FHintTimer = null;
            }
        }

        /// <summary>The palette's current class, made in the component behind Parent.</summary>
        public IItem CreateItem([In] IItem Parent, [In] TRect Rect) => ItemFor(FDesigner.CreateCurrentComponent(DesignerUnit.ExtractComponent(Parent), Rect));

        public TPoint CursorPosition()
        {
            TPoint P;
            Elrevia.Vcl.Windows.Unit.GetCursorPos(out P);
            return GlobalToDesigner(P);
        }

        public void DeleteSelection() => FHost.DeleteSelection(false);

        public TPoint DesignerToGlobal([In] TPoint Point) => FContainer.ClientToScreen(Point);

        public TPoint GlobalToDesigner([In] TPoint Point) => FContainer.ScreenToClient(Point);

        public void DestroyItem([In] IItem Item) => Item.Delete();

        /// <summary>
        /// The item after (or before) Item among the selectable components, wrapping round; with no
        /// Item, the first (or last).
        /// </summary>
        public IItem FindNextItem([In] IItem Item, bool GoForward)
        {
            int LCount = ItemsCount;
            if (LCount == 0)
                return null;
            int LIndex = -1;
            MarshalByRefObject LPersistent = Item == null ? null : DesignerUnit.ExtractPersistent(Item);
            if (LPersistent != null)
                for (int I = 0; I < LCount; I++)
                    if (object.Equals(FHost[I], LPersistent))
                    {
                        LIndex = I;
                        break;
                    }
            if (LIndex < 0)
                LIndex = GoForward ? 0 : LCount - 1;
            else if (GoForward)
                LIndex = (LIndex + 1) % LCount;
            else
                LIndex = (LIndex + LCount - 1) % LCount;
            return this[LIndex];
        }

        public void Focus()
        {
            if (FContainer.CanFocus())
                FContainer.SetFocus();
        }

        /// <summary>Made when first asked for: its handle windows need the form's window.</summary>
        public IGrabHandles GrabHandles
        {
            get
            {
                if (FGrabHandles == null)
                    FGrabHandles = new TGrabHandles(this);
                return FGrabHandles;
            }
        }

        public IItem this[int Index] => ItemFor(FHost[Index]);

        public int ItemsCount => FHost.SelectableComponentCount;

        /// <summary>Where the container's client area stands in the form's.</summary>
        public TPoint GetOffset()
        {
            TPoint Result = default;
            TControl LForm = FRoot.GetForm() as TControl;
            for (TControl C = FContainer; C != null && C != LForm; C = C.Parent)
            {
                Result.X += C.Left;
                Result.Y += C.Top;
            }
            return Result;
        }

        public IItem Root => FRootItem;

        /// <summary>Alt held down moves and sizes off the grid.</summary>
        public bool GridSnapDisabled() => (GetShiftState() & TShiftState.ssAlt) != 0;

        /// <summary>
        /// The item under the point (in the container's client coordinates): a non-visual
        /// component's box first, then the innermost control, else the root.
        /// </summary>
        public IItem ItemAt([In] int X, [In] int Y)
        {
            TPoint P = Elrevia.Vcl.Types.Unit.Point(X, Y);
            for (int I = FContainers.Count - 1; I >= 0; I--)
            {
                TContainer LContainer = (TContainer)FContainers[I];
                if (Elrevia.Vcl.Types.Unit.PtInRect(LContainer.BoundsRect, P))
                    return ItemFor(LContainer.Component);
            }
            TWinControl LParent = FContainer;
            TControl LFound = null;
            for (;;)
            {
                TControl LChild = LParent.ControlAtPos(P, true, true);
                if (LChild == null || !FHost.HasSelectableChildren(LParent) && LParent != FContainer)
                    break;
                LFound = LChild;
                P.X -= LChild.Left;
                P.Y -= LChild.Top;
                if (!(LChild is TWinControl))
                    break;
                LParent = (TWinControl)LChild;
            }
            return LFound == null ? FRootItem : ItemFor(LFound);
        }

        public void UpdateSelection()
        {
            if (FGrabHandles != null)
                FGrabHandles.Update();
        }

        public void ValidateModification() => FHost.ValidateModification();

        public void Modified() => FHost.Modified();

        // IComponentDesignSurface

        /// <summary>The item that stands for a persistent of the root: the root item, a box's item or a control's.</summary>
        public IItem ItemFor(MarshalByRefObject APersistent)
        {
            if (APersistent == null)
                return null;
            if (object.Equals(APersistent, FRootComponent))
                return FRootItem;
            TContainer LContainer = FindContainer(APersistent);
            if (LContainer != null)
                return new TContainedComponentItem(LContainer.Component, FDesigner, FRootItem, LContainer);
            return Unit.GetVCLItem(APersistent, FDesigner, this);
        }

        public void MoveContainersFront()
        {
            for (int I = 0; I < FContainers.Count; I++)
            {
                TContainer LContainer = (TContainer)FContainers[I];
                LContainer.BringToFront();
                if (LContainer.Caption != null)
                    LContainer.Caption.BringToFront();
            }
        }

        /// <summary>
        /// One box for each non-visual component the root owns, while the options show them; the
        /// boxes of components gone are freed.
        /// </summary>
        public void ResyncContainers()
        {
            for (int I = FContainers.Count - 1; I >= 0; I--)
            {
                TContainer LContainer = (TContainer)FContainers[I];
                if (!FOptions.ShowNonVisualComponents || TComponentHelper.get_Owner(LContainer.Component) != FRootComponent)
                    LContainer.Dispose();
            }
            if (!FOptions.ShowNonVisualComponents)
                return;
            int LCount = TComponentHelper.get_ComponentCount(FRootComponent);
            for (int I = 0; I < LCount; I++)
            {
                System.ComponentModel.Component LComponent = TComponentHelper.get_Components(FRootComponent, I);
                if (!(LComponent is TControl) && FindContainer(LComponent) == null)
                    FContainers.Add(new TContainer(this, FContainer, LComponent));
            }
        }

        public void Update()
        {
            for (int I = 0; I < FContainers.Count; I++)
                ((TContainer)FContainers[I]).Sync();
            UpdateSelection();
        }

        public void InstanceRemoved(MarshalByRefObject AInstance)
        {
            TContainer LContainer = FindContainer(AInstance);
            if (LContainer != null)
                LContainer.Dispose();
            if (FGrabHandles != null && FGrabHandles.Selection != null && object.Equals(DesignerUnit.ExtractPersistent(FGrabHandles.Selection), AInstance))
                FGrabHandles.Selection = null;
        }

        /// <summary>The modifier keys and mouse buttons down now.</summary>
        public TShiftState GetShiftState()
        {
            TShiftState Result = 0;
            if (Elrevia.Vcl.Windows.Unit.GetKeyState(0x10) < 0) Result |= TShiftState.ssShift;
            if (Elrevia.Vcl.Windows.Unit.GetKeyState(0x11) < 0) Result |= TShiftState.ssCtrl;
            if (Elrevia.Vcl.Windows.Unit.GetKeyState(0x12) < 0) Result |= TShiftState.ssAlt;
            if (Elrevia.Vcl.Windows.Unit.GetKeyState(0x01) < 0) Result |= TShiftState.ssLeft;
            if (Elrevia.Vcl.Windows.Unit.GetKeyState(0x02) < 0) Result |= TShiftState.ssRight;
            if (Elrevia.Vcl.Windows.Unit.GetKeyState(0x04) < 0) Result |= TShiftState.ssMiddle;
            return Result;
        }

        /// <summary>Mirrors the boxes left to right, as the form's controls are when its children flip.</summary>
        public void FlipContainers()
        {
            int LWidth = FContainer.ClientWidth;
            for (int I = 0; I < FContainers.Count; I++)
            {
                TContainer LContainer = (TContainer)FContainers[I];
                TRect R = LContainer.BoundsRect;
                int LBoxWidth = R.Right - R.Left;
                R.Left = LWidth - R.Right;
                R.Right = R.Left + LBoxWidth;
                LContainer.BoundsRect = R;
                LContainer.Sync();
            }
        }

        public void SetOptions([In] TDesignSurfaceOptions Value)
        {
            FOptions = Value;
            ResyncContainers();
            for (int I = 0; I < FContainers.Count; I++)
                ((TContainer)FContainers[I]).ShowCaption = Value.ShowComponentCaptions;
        }

        public void SetInitializing(bool Value) => FInitializing = Value;

        /// <summary>
        /// A grab handle pressed: the listener (the designer) sizes the selection from the edges
        /// that handle moves.
        /// </summary>
        internal void GrabMouseDown(TPoint P, TShiftState Shift, TGrabLocation Location)
        {
            if (FListener == null || FGrabHandles == null)
                return;
            TMoveAffects[] LAffects = {
                TMoveAffects.gaLeft | TMoveAffects.gaTop, TMoveAffects.gaTop, TMoveAffects.gaTop | TMoveAffects.gaRight,
                TMoveAffects.gaRight, TMoveAffects.gaRight | TMoveAffects.gaBottom, TMoveAffects.gaBottom,
                TMoveAffects.gaBottom | TMoveAffects.gaLeft, TMoveAffects.gaLeft };
            TPoint LPoint = GlobalToDesigner(P);
            FListener.MouseDown(FGrabHandles.Selection, Shift, LPoint.X, LPoint.Y, false, LAffects[(byte)Location], false);
        }

        /// <summary>The selection's local menu at the screen point: its component editor's verbs.</summary>
        internal void InvokeLocalMenu(int X, int Y)
        {
            IComponentEditor LEditor = FHost.GetComponentEditor();
            if (LEditor == null)
                return;
            Elrevia.Vcl.Menus.TPopupMenu LMenu = new Elrevia.Vcl.Menus.TPopupMenu(this);
            for (int I = 0; I < LEditor.GetVerbCount(); I++)
            {
                int LVerb = I;
                LMenu.Items.Add(Unit.NewMenuItem(FHost, "", LEditor.GetVerb(I), 0, false, true, Sender => LEditor.ExecuteVerb(LVerb), 0, ""));
            }
            LMenu.Popup(X, Y);
        }

        // the drag hint

        /// <summary>While a hint shows, the hint window tells which messages end it.</summary>
        public bool IsHintMsg(ref tagMSG Msg) => FHintWindow != null && FHintWindow.IsHintMsg(ref Msg);

        /// <summary>Shows (tmShow) or hides (tmHide) the hint after Delay milliseconds.</summary>
        internal void StartHintTimer(int Delay, TTimerMode Mode)
        {
            if (FHintTimer == null)
            {
                FHintTimer = new TTimer(this);
                FHintTimer.OnTimer += HintTimerExpired;
            }
            FHintTimer.Enabled = false;
            FHintMode = Mode;
            FHintTimer.Interval = (uint)Delay;
            FHintTimer.Enabled = true;
        }

        internal void HintTimerExpired(object Sender)
        {
            FHintTimer.Enabled = false;
            if (FHintMode == TTimerMode.tmShow)
                UpdateDragHint(DragAction);
            else
                HideDragHint();
        }

        /// <summary>
        /// The hint beside the dragged rectangle: its origin while moving, its size while sizing,
        /// both while drawing a new component.
        /// </summary>
        internal void UpdateDragHint(TDragAction Action)
        {
            DragAction = Action;
            if (!Dragging)
                return;
            string LText;
            int LWidth = DragRect.Right - DragRect.Left;
            int LHeight = DragRect.Bottom - DragRect.Top;
            switch (Action)
            {
                case TDragAction.daMove:
                    LText = Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), Unit.SOriginHint), new object[] { DragRect.Left, DragRect.Top });
                    break;
                case TDragAction.daSize:
                    LText = Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), Unit.SSizeHint), new object[] { LWidth, LHeight });
                    break;
                case TDragAction.daCreate:
                    LText = Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), Unit.SPosHint), new object[] { DragRect.Left, DragRect.Top, LWidth, LHeight });
                    break;
                default:
                    return;
            }
            if (FHintWindow == null)
                FHintWindow = new TDesignerHintWindow(this);
            TPoint P = DesignerToGlobal(Elrevia.Vcl.Types.Unit.Point(DragRect.Right, DragRect.Bottom));
            TRect R = FHintWindow.CalcHintRect(200, LText, null);
            Elrevia.Vcl.Types.Unit.OffsetRect(ref R, P.X + 8, P.Y + 8);
            FHintWindow.ActivateHint(R, LText);
        }

        internal void HideDragHint()
        {
            if (FHintWindow != null && FHintWindow.HandleAllocated())
                FHintWindow.ReleaseHandle();
        }

        internal void CancelHint()
        {
            if (FHintTimer != null)
                FHintTimer.Enabled = false;
            HideDragHint();
        }

        // the boxes

        internal TContainer FindContainer(MarshalByRefObject AComponent)
        {
            for (int I = 0; I < FContainers.Count; I++)
                if (object.Equals(((TContainer)FContainers[I]).Component, AComponent))
                    return (TContainer)FContainers[I];
            return null;
        }

        internal void ContainerGone(TContainer AContainer) => FContainers.Remove(AContainer);
    }

    internal partial class TContainerCaption
    {
        internal TContainer FContainer;
        internal string FCaption;

        public TContainerCaption(TVclDesignSurface Surface, TWinControl Parent, TContainer Container) : base(Surface, Parent)
        {
            FContainer = Container;
        }
    }
}
