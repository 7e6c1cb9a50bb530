/*
 * Implements a popup action-menu bar and the button that expands it. When the menu is collapsed,
 * CreateControl hides each unused item and marks the menu expandable. Expand then shows those
 * items and recomputes edge flags so each run of unused items is framed only at its outer
 * boundaries. Just before the popup becomes visible, VisibleChanging refreshes action links, sizes
 * the window and clamps it to a monitor work area through PositionPopup; CMVisibleChanged then
 * shows or hides the two shadow windows. Arrow keys are handled locally or forwarded to the parent
 * or root menu. The expand button's click goes to ExpandClick, which first pops any nested popups
 * off the root menu's stack.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.ActnCtrls;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.GraphUtil;
using Elrevia.Vcl.MMSystem;
using Elrevia.Vcl.ShadowWnd;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.ToolWin;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using System;
using System.ComponentModel;
namespace Elrevia.Vcl.ActnMenus {
public partial class TCustomActionPopupMenu : TCustomActionMenuBar {
  /// <summary>
  /// Bit masks tested against the int form of KeyboardStateToShiftState() in WMKeyDown; 1 tests
  /// Shift and 4 tests Ctrl.
  /// </summary>
  private const int ShiftStateShift = 1;
  private const int ShiftStateCtrl = 4;
  /// <summary>
  /// Backing field for Shadow; the constructor sets it to true before consulting the system
  /// drop-shadow setting.
  /// </summary>
  private bool shadow;
  /// <summary>
  /// Created lazily by DisplayShadow together with rightShadow, so code that checks rightShadow
  /// alone treats both as present.
  /// </summary>
  internal ShadowWnd.TShadowWindow bottomShadow;
  /// <summary>
  /// Created at most once by SetupExpandBtn and freed in Dispose; it stays null if no unused item
  /// was hidden.
  /// </summary>
  internal TCustomMenuExpandBtn expandBtn;
  internal ShadowWnd.TShadowWindow rightShadow;
  /// <summary>
  /// The window is recreated only on a real change, so the new style takes effect; assigning the
  /// current value does nothing.
  /// </summary>
  internal void SetShadow(bool value) {
    if (this.shadow != value) {
      this.shadow = value;
      base.RecreateWnd();
    }
  }
  /// <summary>
  /// Unused items get edges from their visible neighbours; used items add edges to adjacent unused
  /// neighbours. For example, with the menu expanded and items A used, B unused, C unused, D used,
  /// B gets ebTop and C gets ebBottom. B and C get no edge between them.
  /// </summary>
  protected internal virtual void AddEdges(TCustomMenuItem AnItem) {
    if (AnItem!=null && AnItem.ActionClient!=null) {
      ActnMan.TActionClientItem i = FindPreviousVisibleItem(AnItem.ActionClient);
      ActnMan.TActionClientItem j = FindNextVisibleItem(AnItem.ActionClient);
      if (AnItem.ActionClient.Unused()) {
        TMenuEdges k = default(TMenuEdges);
        // The top edge requires an expanded menu, a previous visible item that is missing or used,
        // and an item that is not the first.
        if (this.FExpanded) if (!(i?.Unused()==true)) if (!object.Equals(AnItem.ActionClient, base.FindFirst())) k |= TMenuEdges.ebTop;
        if (this.FExpanded) if (!(j?.Unused()==true)) if (!object.Equals(AnItem.ActionClient, base.FindLast())) k |= TMenuEdges.ebBottom;
        AnItem.Edges = k;
      } else {
        // A used item closes off an unused neighbour by adding the edge that faces it, leaving
        // that neighbour's other flags intact.
        if (i?.Unused()==true && i.Control is TCustomMenuItem) {
          TCustomMenuItem l = (TCustomMenuItem)i.Control;
          l.Edges |= TMenuEdges.ebBottom;
        }
        if (j?.Unused()==true && j.Control is TCustomMenuItem) {
          TCustomMenuItem m = (TCustomMenuItem)j.Control;
          m.Edges |= TMenuEdges.ebTop;
        }
      }
    }
  }
  /// <summary>
  /// The base background is painted over with the menu color across the whole client rect.
  /// </summary>
  protected internal override void DrawBackground() {
    base.DrawBackground();
    base.Canvas.Brush.Color = base.ColorMap.MenuColor;
    base.Canvas.FillRect(base.ClientRect);
  }
  /// <summary>
  /// GetClientRect already removes only the left banner, so the right banner width is added here to
  /// the auto-size width.
  /// </summary>
  protected override bool CanAutoSize(ref int NewWidth, ref int NewHeight) {
    bool i = base.CanAutoSize(ref NewWidth, ref NewHeight);
    NewWidth += base.GetBannerWidth(ActnMan.TBarEdge.beRight);
    return i;
  }
  /// <summary>
  /// The expand button is needed only while collapsed, when CreateControl has hidden at least one
  /// unused item, and when something is still visible.
  /// </summary>
  protected internal override void CreateControls() {
    base.CreateControls();
    if (!base.Expanded && this.FExpandable && base.FindFirstVisibleItem()!=null) this.SetupExpandBtn();
  }
  /// <summary>
  /// Window styles depend on the parent: a form parent keeps the inherited child style, and
  /// anything else gets the popup style. The extended style is added only at runtime.
  /// </summary>
  protected override void CreateParams(ref Controls.TCreateParams Params) {
    base.CreateParams(ref Params);
    // Not a child window: popup with clipped siblings and children.
    if (!(base.Parent is Forms.TCustomForm)) Params.Style = Params.Style & ~0x40000000u | 0x80000000u | 0x04000000u | 0x02000000u;
    Params.WindowClass.style = 0x809u;
    if (!base.DesignMode) Params.ExStyle |= 0x8u;
  }
  /// <summary>
  /// The two shadow windows are created on the first call and reassigned to this control on every
  /// call; nothing happens in design mode or with Shadow off.
  /// </summary>
  protected internal virtual void DisplayShadow() {
    if (this.Shadow && !base.DesignMode) {
      if (this.rightShadow==null) {
        this.rightShadow = new ShadowWnd.TShadowWindow(this, ShadowWnd.TControlSide.csRight, default(ShadowWnd.dk));
        this.bottomShadow = new ShadowWnd.TShadowWindow(this, ShadowWnd.TControlSide.csBottom, default(ShadowWnd.dk));
      }
      if (this.rightShadow!=null) {
        this.rightShadow.Control = this;
        this.bottomShadow.Control = this;
      }
    }
  }
  /// <summary>
  /// The popup is hidden before the action runs, so the menu is already gone when the action
  /// executes.
  /// </summary>
  protected internal override void ExecAction(ActnList.TContainedAction Action) {
    base.Hide();
    base.ExecAction(Action);
  }
  /// <summary>
  /// Pops every popup opened above this one from the root menu's stack until this menu is on top,
  /// then expands fully.
  /// </summary>
  protected internal void ExpandClick(System.Object Sender) {
    while (!object.Equals(base.RootMenu.PopupStack.Peek(), this)) base.RootMenu.PopupStack.Pop();
    this.Expand(true);
  }
  /// <summary>
  /// Shifts the left edge right by the left banner width, so items are laid out beside the banner.
  /// </summary>
  protected override Types.TRect GetClientRect() {
    Types.TRect i = base.GetClientRect();
    i.Left += base.GetBannerWidth(ActnMan.TBarEdge.beLeft);
    return i;
  }
  /// <summary>
  /// SetupExpandBtn uses the returned class reference to construct the button; a descendant can
  /// override it to supply a different button class.
  /// </summary>
  protected internal virtual TCustomMenuExpandBtn.bb GetExpandBtnClass() {
    TCustomMenuExpandBtn.bb i = TCustomMenuExpandBtn.bb.kn;
    return i;
  }
  /// <summary>
  /// Only rightShadow is tested because DisplayShadow always creates both shadows together.
  /// </summary>
  protected internal virtual void HideShadow() {
    if (this.rightShadow!=null) {
      ((Controls.TControl)this.rightShadow).Hide();
      ((Controls.TControl)this.bottomShadow).Hide();
    }
  }
  /// <summary>
  /// Child popups inherit this menu's Shadow setting.
  /// </summary>
  protected internal override TCustomActionPopupMenu NewPopup() {
    TCustomActionPopupMenu i = base.NewPopup();
    i.Shadow = this.Shadow;
    return i;
  }
  /// <summary>
  /// Unless this menu is being destroyed, any control removed from it is hidden.
  /// </summary>
  protected override void Notification(Component AComponent, Classes.TOperation Operation) {
    base.Notification(AComponent, Operation);
    if ((Classes.TComponentHelper.get_ComponentState(this)&TComponentState.csDestroying) == 0 && Operation==Classes.TOperation.opRemove && AComponent is Controls.TControl) {
      Controls.TControl i = (Controls.TControl)AComponent;
      {
        i.Visible = false;
        return;
      }
    }
  }
  /// <summary>
  /// Without an owner or parent item, as after Popup(X, Y), the current position is clamped to the
  /// nearest monitor. With them, the popup is anchored to the parent item. For a left-to-right bar
  /// whose item is at Left 40, Top 0, Height 22, the owner point (41, 22) is converted to screen
  /// coordinates. Vertical bars anchor at the item's right edge.
  /// </summary>
  protected internal virtual void PositionPopup(ActnMan.TCustomActionBar AnOwner, TCustomActionControl ParentItem) {
    Forms.TMonitor i;
    Types.TPoint j = default;
    Types.TRect k = default;
    if (AnOwner==null || ParentItem==null) {
      i = Forms.Unit.Screen.MonitorFromPoint(Types.Unit.Point(this.Left, this.Top), Forms.TMonitorDefaultTo.mdNearest);
      j.X = this.Left;
      j.Y = this.Top;
      if (this.Left+this.Width>i.Left+i.Width) j.X = i.Left+i.Width-this.Width;
      if (this.Left<i.Left) j.X = i.Left;
      if (this.Top+this.Height>i.WorkareaRect.Top+i.WorkareaRect.Bottom) j.Y = this.Top-this.Height;
      if (this.Top<i.WorkareaRect.Top) j.Y = i.WorkareaRect.Top;
      if (j.Y<i.WorkareaRect.Top) j.Y = i.WorkareaRect.Top;
    } else {
      switch (AnOwner.Orientation) {
        case ActnMan.TBarOrientation.boLeftToRight:
          j = ((Controls.TControl)AnOwner).ClientToScreen(Types.Unit.Point(((Controls.TControl)ParentItem).Left+1, ((Controls.TControl)ParentItem).Top+((Controls.TControl)ParentItem).Height));
          break;
        case ActnMan.TBarOrientation.boRightToLeft:
          j = ((Controls.TControl)AnOwner).ClientToScreen(Types.Unit.Point(((Controls.TControl)ParentItem).Left-this.Width+((Controls.TControl)ParentItem).Width, ((Controls.TControl)ParentItem).Top+((Controls.TControl)ParentItem).Height));
          break;
        default:
          j = ((Controls.TControl)((Controls.TControl)ParentItem).Parent).ClientToScreen(((Controls.TControl)ParentItem).BoundsRect.TopLeft);
          j.X += ((Controls.TControl)ParentItem).Width;
          break;
      }
      LongBool l = unchecked((LongBool)(-1));
      Windows.Unit.SystemParametersInfo(27u, 0u, ref l, 0u);
      k.TopLeft = ((Controls.TControl)((Controls.TControl)ParentItem).Parent).ClientToScreen(((Controls.TControl)ParentItem).BoundsRect.TopLeft);
      k.BottomRight = ((Controls.TControl)((Controls.TControl)ParentItem).Parent).ClientToScreen(((Controls.TControl)ParentItem).BoundsRect.BottomRight);
      i = Forms.Unit.Screen.MonitorFromRect(k, Forms.TMonitorDefaultTo.mdNearest);
      if (j.X<i.Left) j.X = i.Left;
      // A popup that overflows the right limit from AddIfPositive is pulled left to end at that
      // limit. For a submenu item it may instead sit left of the owner bar, overlapping it by 2
      // pixels.
      if (j.X+this.Width>AddIfPositive(i.WorkareaRect.Left, i.WorkareaRect.Right)) {
        j.X = AddIfPositive(i.WorkareaRect.Left, i.WorkareaRect.Right)-this.Width;
        if (ParentItem is TCustomMenuItem) if (j.X+this.Width>i.WorkareaRect.Left+i.WorkareaRect.Right-((Controls.TControl)AnOwner).Left+((Controls.TControl)AnOwner).Width) j.X = ((Controls.TControl)AnOwner).Left-this.Width+2;
      }
      // A popup taller than the work area goes to the monitor top. On bottom overflow, a menu
      // button's popup flips so it ends at the button's top; a submenu's popup ends 3 pixels below
      // its item's bottom.
      if (this.Height>i.WorkareaRect.Bottom) j.Y = i.Top; else if (j.Y+this.Height>AddIfPositive(i.WorkareaRect.Top, i.WorkareaRect.Bottom)) if (ParentItem is TCustomMenuButton) j.Y = j.Y-((Controls.TControl)ParentItem).Height-this.Height; else j.Y = j.Y-this.Height+((Controls.TControl)ParentItem).Height+3;
    }
    ((ActnMan.TCustomActionBar)this).SetBounds(j.X, j.Y, this.Width, this.Height);
  }
  /// <summary>
  /// Keeps the window color in step with the map's menu color; Popup reassigns ColorMap to itself
  /// to run this.
  /// </summary>
  protected internal override void SetColorMap(ActnMan.TCustomActionBarColorMap Value) {
    base.SetColorMap(Value);
    if (base.ColorMap!=null) base.Color = base.ColorMap.MenuColor;
  }
  /// <summary>
  /// The button is made transparent only when the action client has a background that is not a left
  /// or right banner; its click is wired to ExpandClick.
  /// </summary>
  protected internal void SetupExpandBtn() {
    if (this.expandBtn==null) {
      this.expandBtn = this.GetExpandBtnClass().__n44d8890f883820620ec58307(this) as TCustomMenuExpandBtn;
      ((Controls.TControl)this.expandBtn).Align = Controls.TAlign.alCustom;
      this.expandBtn.AutoScroll = true;
      ((Controls.TControl)this.expandBtn).Parent = this;
      this.expandBtn.ArrowSize = 2;
      ((Controls.TControl)this.expandBtn).Hint = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SExpand");
      this.expandBtn.ArrowType = GraphUtil.TArrowType.atArrows;
      this.expandBtn.Direction = GraphUtil.TScrollDirection.sdDown;
      bool transparent = false;
      if (base.ActionClient.HasBackground()) {
        ActnMan.TBackgroundLayout j = base.ActionClient.BackgroundLayout;
        transparent = j!=ActnMan.TBackgroundLayout.blLeftBanner && j!=ActnMan.TBackgroundLayout.blRightBanner;
      }
      this.expandBtn.Transparent = transparent;
      this.expandBtn.OnClick += ExpandClick;
    }
  }
  /// <summary>
  /// Only values in the boTopToBottom..boBottomToTop range are passed on, so horizontal
  /// orientations are ignored.
  /// </summary>
  protected internal override void SetOrientation(ActnMan.TBarOrientation Value) {
    if (Value>=ActnMan.TBarOrientation.boTopToBottom && Value<=ActnMan.TBarOrientation.boBottomToTop) base.SetOrientation(Value);
  }
  /// <summary>
  /// Visible is still false here, so this branch prepares a popup that is about to show. Leading
  /// and trailing separators are hidden first.
  /// </summary>
  protected override void VisibleChanging() {
    base.VisibleChanging();
    if (!base.Visible) {
      ActnMan.TActionClientItem i = base.FindFirstVisibleItem();
      if (i?.Separator==true) ((Controls.TControl)i.Control).Visible = false;
      i = base.FindLastVisibleItem();
      if (i?.Separator==true) ((Controls.TControl)i.Control).Visible = false;
      // At runtime each action link is updated, so enabled and caption state are current before
      // sizing; an empty menu gives k = -1 and skips the loop.
      if (!DesignMode) {
        int l = 0;
        int k = base.ItemCount()-1;
        int j = l;
        if (k>=j) {
          k++;
          do {
            if (base.Items[j].ActionLink!=null) ((Classes.TBasicActionLink)base.Items[j].ActionLink).Update();
            j++;
          } while (j != k);
        }
      }
      if (base.ActionClient!=null) {
        base.HandleNeeded();
        this.AdjustSize();
        this.PositionPopup(this.FParentMenu, this.FParentControl);
        // Only submenus, which have a parent menu, are animated; a sound plays only at runtime
        // when there is a root menu.
        if (this.FParentMenu!=null) base.Animate(true);
        if ((Classes.TComponentHelper.get_ComponentState(this)&TComponentState.csDesigning) == 0 && base.RootMenu!=null) {
          MMSystem.Unit.sndPlaySound(IntPtr.Zero, 2u);
          MMSystem.Unit.sndPlaySound("MenuPopup", 0x13u);
        }
      }
    }
  }
  /// <summary>
  /// An item whose submenu is open stays highlighted when the mouse leaves; any other selection is
  /// cleared.
  /// </summary>
  [MessageMethodAttribute(0xB014)]
  public virtual void CMMouseLeave(ref Messages.TMessage Message) {
    base.CMMouseLeave(ref Message);
    if (!base.DesignMode && this.Selected!=null && this.Selected.ChildActionBar==null) this.Selected.Control.Selected = false;
  }
  [MessageMethodAttribute(0xB00B)]
  public virtual void CMVisibleChanged(ref Messages.TMessage Message) {
    // Shadows follow the new visibility before the base class handles the change.
    if (base.Visible) this.DisplayShadow(); else this.HideShadow();
    base.CMVisibleChanged(ref Message);
  }
  /// <summary>
  /// Returns true for every message reaching the design-time window procedure.
  /// </summary>
  public override bool DesignWndProc(ref Messages.TMessage Message) {
    bool result = default;
    result = true;
    return result;
  }
  [MessageMethodAttribute(0x0100)]
  public virtual void WMKeyDown(ref Messages.TWMKey Message) {
    ActnMan.TActionClientItem i;
    int j;
    Messages.TMessage k;
    switch (Message.CharCode) {
      // In design mode, the minus key inserts a separator at the selected index, which puts it
      // above the selection, and selects it.
      case 109: // VK_SUBTRACT
        if (base.DesignMode && this.Selected!=null) {
          i = base.Items.Insert(this.Selected.Index) as ActnMan.TActionClientItem;
          i.Caption = "-";
          ((Controls.TControl)i.Control).Visible = true;
          i.Control.Selected = true;
        }
        break;
      // Left arrow clears the open child-menu reference if there is one; otherwise the original
      // message is dispatched to the parent menu and its result copied back.
      case 37: // VK_LEFT
        if (this.FChildMenu!=null) {
          this.FChildMenu.FInMenuLoop = false;
          this.FChildMenu = (ActnMenus.TCustomActionPopupMenu)null;
          Message.Result = 0;
        } else if (this.FParentMenu!=null) {
          k = Message.OriginalMessage;
          object l = k as object;
          ((Controls.TControl)this.FParentMenu).Dispatch(ref l);
          k = l as Messages.TMessage;
          Message = new Messages.TWMKey(k);
        }
        break;
      // In design mode, Ctrl+Right on an empty item with no action adds a child item. Otherwise
      // Right opens the item's submenu when allowed, or forwards the message to the root menu.
      case 39: // VK_RIGHT
        if (this.Selected!=null) {
          if (base.DesignMode && !this.Selected.HasItems && !this.Selected.Separator && this.Selected.Action==null && ((int)Forms.Unit.KeyboardStateToShiftState() & ShiftStateCtrl) != 0) {
            this.Selected.Items.Add();
            ((Controls.TControl)this.Selected.Control).Invalidate();
          }
          if (this.Selected.HasItems && this.Selected.ChildActionBar==null) if (((Controls.TControl)this.Selected.Control).Enabled || base.DesignMode) {
            this.Selected.Control.Keyed();
            break;
          }
          if (this.FChildMenu==null) {
            k = Message.OriginalMessage;
            object q = k as object;
            ((Controls.TControl)base.RootMenu).Dispatch(ref q);
            k = q as Messages.TMessage;
            Message = new Messages.TWMKey(k);
          }
        } else if (!object.Equals(base.RootMenu, this)) {
          k = Message.OriginalMessage;
          object r = k as object;
          ((Controls.TControl)base.RootMenu).Dispatch(ref r);
          k = r as Messages.TMessage;
          Message = new Messages.TWMKey(k);
        }
        break;
      // Down arrow on the last visible item, or Ctrl+Down, clicks the expand button and selects
      // the first visible item, skipping base handling.
      case 40: // VK_DOWN
        if (Message.CharCode==40 && this.FExpandable) if (object.Equals(this.Selected, base.FindLastVisibleItem()) || ((int)Forms.Unit.KeyboardStateToShiftState() & ShiftStateCtrl) != 0) {
          ((TCustomUtilityButton)this.expandBtn).Click();
          this.SelectItem(base.FindFirstVisibleItem().Control);
          return;
        }
        break;
      // Insert works only while designing with a selection. Shift inserts after the selected item,
      // so a selection at index 2 inserts at 3; without Shift the new item goes before it.
      case 45: // VK_INSERT
        if ((Classes.TComponentHelper.get_ComponentState(this)&TComponentState.csDesigning) == 0 || this.Selected==null) return;
        i = this.Selected;
        j = i.Index;
        if (((int)Forms.Unit.KeyboardStateToShiftState() & ShiftStateShift) != 0) j = j+1;
        i = base.ActionClient.Items.Insert(j) as ActnMan.TActionClientItem;
        i.Control.Selected = true;
        ActnMan.Unit.NotifyDesigner(this);
        break;
    }
    base.WMKeyDown(ref Message);
  }
  [MessageMethodAttribute(0x0317)]
  public virtual void WMPrint(ref Messages.TMessage Message) {
    object i = Message as object;
    ((Controls.TWinControl)this).DefaultHandler(ref i);
    Message = i as Messages.TMessage;
    base.NCPaint((uint)Message.WParam);
  }
  [MessageMethodAttribute(0x0318)]
  public virtual void WMPrintClient(ref Messages.TWMPrint Message) {
    base.WMPrintClient(ref Message);
    uint i = base.Canvas.Handle;
    try {
      base.Canvas.Handle = Message.DC;
      base.Canvas.Brush.Color = base.ColorMap.Color;
      base.Canvas.FillRect(base.BoundsRect);
      base.PaintTo(Message.DC, 0, 0);
    } finally {
      base.Canvas.Handle = i;
    }
  }
  /// <summary>
  /// Adds offset to value only when offset is positive. For example, (100, 1920) gives 2020 and
  /// (-1920, 0) gives 0.
  /// </summary>
  private static int AddIfPositive(int offset, int value) {
    int k = value;
    if (offset>0) k += offset;
    return k;
  }
  /// <summary>
  /// Starts hidden, unaligned and vertical, with raised edges on all sides, no margins and
  /// auto-size. The action manager is taken from an owning action bar, if the owner is one.
  /// </summary>
  public TCustomActionPopupMenu(Component AOwner) : base(AOwner) {
    base.ControlStyle |= TControlStyle.csNoDesignVisible;
    base.Visible = false;
    base.Align = Controls.TAlign.alNone;
    this.Orientation = ActnMan.TBarOrientation.boTopToBottom;
    base.BorderWidth = 0;
    base.EdgeBorders = TEdgeBorders.ebLeft|TEdgeBorders.ebTop|TEdgeBorders.ebRight|TEdgeBorders.ebBottom;
    base.EdgeInner = TEdgeStyle.esRaised;
    base.EdgeOuter = TEdgeStyle.esRaised;
    this.VertMargin = 0;
    this.HorzMargin = 0;
    base.AutoSize = true;
    if (AOwner is ActnMan.TCustomActionBar) this.ActionManager = ((ActnMan.TCustomActionBar)AOwner).ActionManager;
    this.shadow = true;
    LongBool i = default;
    // SPI_GETDROPSHADOW
    if (Elrevia.Vcl.Units.SysUtils.CheckWin32Version(5, 1) && Windows.Unit.SystemParametersInfo(0x1024u, 0u, ref i, 0u) != (LongBool)0) this.Shadow = (int)i != 0;
  }
  /// <summary>
  /// Disposed_ guards repeated calls. The action client is detached from this bar, and the expand
  /// button is freed, before base disposal.
  /// </summary>
  public override void Dispose() {
    if (!this.Disposed_) {
      if (base.ActionClient!=null) base.ActionClient.ChildActionBar = (TCustomActionBar)null;
      base.Visible = false;
      object i = this.expandBtn as object;
      Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref i);
      this.expandBtn = i as TCustomMenuExpandBtn;
      base.Dispose();
      this.Disposed_ = true;
    }
  }
  /// <summary>
  /// Edges are computed as each item's control is created. While the menu is collapsed, each unused
  /// item is hidden and the menu marked expandable.
  /// </summary>
  public override TCustomActionControl CreateControl(ActnMan.TActionClientItem AnItem) {
    TCustomActionControl i = base.CreateControl(AnItem);
    if (i is TCustomMenuItem) this.AddEdges((TCustomMenuItem)i);
    if (!base.Expanded && i.ActionClient.Unused()) {
      this.FExpandable = true;
      ((Controls.TControl)i).Visible = false;
    }
    return i;
  }
  /// <summary>
  /// The cursor position is recorded on the root menu before the base close runs.
  /// </summary>
  public override void CloseMenu() {
    base.Visible = false;
    if (base.RootMenu!=null) base.RootMenu.FOldPoint = Controls.Unit.Mouse.CursorPos;
    base.CloseMenu();
  }
  /// <summary>
  /// FExpanded is set first because AddEdges only marks unused items in an expanded menu. Alignment
  /// is suspended while every visible item's edges and bounds are recomputed.
  /// </summary>
  protected internal override void Expand(bool Full) {
    this.FExpanded = true;
    base.DisableAlign();
    try {
      if (this.expandBtn!=null) ((Controls.TControl)this.expandBtn).Visible = false;
      this.HideShadow();
      base.Expand(Full);
      int l = 0;
      int j = this.Items.Count-1;
      int i = l;
      if (j>=i) {
        j++;
        do {
          if (this.Items[i].Visible && this.Items[i].Control is TCustomMenuItem) {
            this.AddEdges((TCustomMenuItem)this.Items[i].Control);
            this.Items[i].Control.CalcBounds();
          }
          i++;
        } while (i != j);
      }
    } finally {
      // The size has changed, so the popup is re-anchored to its parent control, the non-client
      // area is repainted and the shadows are shown again.
      base.EnableAlign();
      if (this.FParentControl!=null) this.PositionPopup(Classes.TComponentHelper.get_Owner(this.FParentControl) as ActnMan.TCustomActionBar, this.FParentControl);
      // WM_NCPAINT
      Windows.Unit.SendMessage(base.Handle, 0x85u, 1, 0);
      this.DisplayShadow();
    }
  }
  /// <summary>
  /// An empty menu is ignored. The menu becomes its own root, and if every item is hidden it
  /// expands non-fully so something shows, before it is placed at X, Y, shown and tracked.
  /// </summary>
  public void Popup(int X, int Y) {
    if (base.ItemCount()!=0) {
      base.ParentWindow = Forms.Unit.Application.Handle;
      this.FRootMenu = this;
      if (base.FindFirstVisibleItem()==null) this.Expand(false);
      ((ActnMan.TCustomActionBar)this).SetBounds(X, Y, this.Width, this.Height);
      this.PersistentHotKeys = true;
      this.ColorMap = this.ColorMap;
      base.Visible = true;
      this.TrackMenu();
    }
  }
  [BrowsableAttribute(false)]
  public TCustomMenuExpandBtn ExpandBtn {
    get {
      TCustomMenuExpandBtn result = default;
      result = this.expandBtn;
      return result;
    }
    set {
      this.expandBtn = value;
    }
  }
  [BrowsableAttribute(false)]
  public bool Shadow {
    set { this.SetShadow(value); }
    get {
      bool result = default;
      result = this.shadow;
      return result;
    }
  }
}
public partial class TCustomMenuExpandBtn : ActnCtrls.TCustomUtilityButton {
  /// <summary>
  /// Casts the owning action bar, so the button must sit on a menu bar.
  /// </summary>
  internal TCustomActionMenuBar GetMenu() {
    return (TCustomActionMenuBar)base.ActionBar;
  }
  /// <summary>
  /// The paint rect is shifted down 1 and inset 2 horizontally and 4 vertically; a 20x16 rect at
  /// 0,0 becomes (2,5)-(18,13). The hot color is used while the mouse is over the button.
  /// </summary>
  protected internal override void DrawBackground(ref Types.TRect PaintRect) {
    Types.Unit.OffsetRect(ref PaintRect, 0, 1);
    Windows.Unit.InflateRect(ref PaintRect, -2, -4);
    if (this.MouseInControl) base.Canvas.Brush.Color = this.Menu.ColorMap.UnusedColor; else base.Canvas.Brush.Color = this.Menu.ColorMap.Color;
    base.DrawBackground(ref PaintRect);
  }
  /// <summary>
  /// Applies the same offset and inset as DrawBackground, so the frame lines up with the filled
  /// area.
  /// </summary>
  protected internal override void DrawFrame(Types.TRect ARect, bool Down) {
    Types.Unit.OffsetRect(ref ARect, 0, 1);
    Windows.Unit.InflateRect(ref ARect, -2, -4);
    base.DrawFrame(ARect, Down);
  }
  /// <summary>
  /// Every drag over the button is rejected.
  /// </summary>
  protected override void DragOver(System.Object Source, int X, int Y, Controls.TDragState State, ref bool Accept) {
    Accept = false;
  }
  protected internal TCustomActionMenuBar Menu {
    get {
      TCustomActionMenuBar result = default;
      result = this.GetMenu();
      return result;
    }
  }
  /// <summary>
  /// Repeats the arrow, hint and alignment setup that SetupExpandBtn applies, and keeps the button
  /// invisible at design time.
  /// </summary>
  public TCustomMenuExpandBtn(Component AOwner) : base(AOwner) {
    base.Align = Controls.TAlign.alCustom;
    this.AutoScroll = true;
    this.ArrowSize = 2;
    base.Hint = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SExpand");
    this.ArrowType = GraphUtil.TArrowType.atArrows;
    this.Direction = GraphUtil.TScrollDirection.sdDown;
    base.ControlStyle |= TControlStyle.csNoDesignVisible;
  }
}
}
