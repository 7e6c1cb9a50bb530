/*
 * Hosts one windowed child inside the native "SysPager" common control and keeps this object's
 * fields in step with that window. Settings that CreateParams turns into style bits (AutoScroll,
 * DragScroll, Orientation) take effect by recreating the window. ButtonSize, Margin and Position
 * are sent to the live window and then read back into their fields, and CreateWnd replays all
 * stored state after each recreation. The child is held in FControl and measured along the scroll
 * axis by UpdateScrollBounds. CNNotify answers the control's calc-size and scroll notifications,
 * passing each scroll step through the overridable Scroll hook to OnScroll, and Notification
 * clears Control when the child is freed.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.ComCtrls
{
  public class TPageScroller : TWinControl
  {
    private bool FAutoScroll;
    /// <summary>
    /// Starts at 12 from the constructor; after SetButtonSize it holds the value the window reports
    /// back, which can differ from the one requested.
    /// </summary>
    private int FButtonSize;
    private TWinControl FControl;
    private bool FDragScroll;
    private int FMargin;
    private TPageScrollerOrientation FOrientation;
    /// <summary>
    /// Written in three places: CNNotify while scrolling, SetPosition after a read-back, and
    /// AlignControls on every call. Only SetPosition and CreateWnd send it to the window.
    /// </summary>
    private int FPosition;
    private TPageScrollEvent FScroll;
    /// <summary>
    /// Far edge of the child along the scroll axis. It is set only by UpdateScrollBounds and read
    /// only by the calc-size branch of CNNotify.
    /// </summary>
    private int FControlExtent;
    /// <summary>
    /// Handles the two notifications whose payloads are NMPGCalcSize and NMPGScroll; any other code
    /// leaves Message untouched. In both branches the edited values are stored back into Message
    /// before the break, and that store is how the answer reaches the sender.
    /// </summary>
    [MessageMethod(48206)]
public virtual void CNNotify(ref TWMNotifyPS Message)
{
      TPageScrollerOrientation ScrollOrientation;
             NMPGCALCSIZE e;
      NMPGSCROLL f;
    switch (Message.NMHdr.code)
    {
      // With no child nothing is written. Otherwise the scroll axis gets FControlExtent and the
      // cross axis gets the child's own size, each plus BorderWidth on both sides. Example:
      // Orientation 0, child Left 10, Width 300, Height 40, BorderWidth 2 gives width 314 and
      // height 44.
      case -902:
        if (Control != null)
        {
          e = Message.NMPGCalcSize;
          if (Orientation == 0)
          {
            e.iWidth = FControlExtent + 2 * (int)BorderWidth;
            e.iHeight = Control.Height + 2 * (int)BorderWidth;
          }
          else
          {
            e.iWidth = Control.Width + 2 * (int)BorderWidth;
            e.iHeight = FControlExtent + 2 * (int)BorderWidth;
          }
          Message.NMPGCalcSize = e;
        }
        break;
      case -901:
        f = Message.NMPGScroll;
        // Direction codes 1 and 2 count as vertical and every other code as horizontal. Codes 1
        // and 4 flip the sign, so the handler sees a signed delta. Example: code 1 with step 30
        // reaches Scroll as soVertical, -30; code 2 with step 30 reaches it as +30.
        if (f.iDir >= 1 && f.iDir < 3)
        {
          ScrollOrientation = TPageScrollerOrientation.soVertical;
          if (f.iDir == 1) f.iScroll = -f.iScroll;
        }
        else
        {
          ScrollOrientation = TPageScrollerOrientation.soHorizontal;
          if (f.iDir == 4) f.iScroll = -f.iScroll;
        }
        // The OnScroll handler may change the step through the ref parameter. Every later line
        // works on whatever value comes back.
        Scroll(KeysToShiftState(f.fwKeys), f.iXpos, f.iYpos, ScrollOrientation, 
          ref f.iScroll);
        // A positive step is enlarged by ButtonSize when the first button's state reads as
        // bsInvisible. Example: step 20 with ButtonSize 12 becomes 32. GetButtonState sends a
        // query to Handle during this notification.
        if (f.iScroll > 0 && GetButtonState(TPageScrollerButton.sbFirst) == 
          TPageScrollerButtonState.bsInvisible) f.iScroll = f.iScroll + ButtonSize;
        // FPosition is tracked here from the notification's position plus the final signed step,
        // on the axis given by Orientation. Example: iXpos 100 with a step of 42 gives 142, with a
        // step of -30 (left) 70.
        if (Orientation == 0)
        FPosition = f.iXpos + f.iScroll;
        else
        FPosition = f.iYpos + f.iScroll;
        // Only the magnitude is handed back; the sign served just the handler and the FPosition
        // update above. Example: -30 is returned as 30.
        if (f.iScroll < 0) f.iScroll = - f.iScroll;
        Message.NMPGScroll = f;
        break;
    }
}
    /// <summary>
    /// Stores the child, and unless bit 8 of this component's state is set, attaches it to the
    /// window in order. The extent is measured, a free notification is registered so Notification
    /// can clear Control, the child is reparented here, and its handle (or 0 when there is none) is
    /// sent, followed by 5122. When the bit is set only the field changes, and CreateWnd later
    /// sends the child handle.
    /// </summary>
    internal void DoSetControl(TWinControl Value)
    {
      FControl = Value;
      if (((int)TComponentHelper.get_ComponentState(this) & 8) == 0)
      {
        if (FControl != null)
        {
          UpdateScrollBounds();
          FControl.FreeNotification(this);
          FControl.Parent = this;
          Windows.Unit.SendMessage(Handle, 5121, 0, (int)FControl.Handle);
        }
        else Windows.Unit.SendMessage(Handle, 5121, 0, 0);
        Windows.Unit.SendMessage(Handle, 5122, 0, 0);
      }
    }
    /// <summary>
    /// Style-backed: RecreateWnd rebuilds the window so CreateParams reads the new value.
    /// SetDragScroll and SetOrientation work the same way.
    /// </summary>
    internal void SetAutoScroll(bool Value)
    {
      if (AutoScroll != Value)
      {
        FAutoScroll = Value;
        RecreateWnd();
      }
    }
    /// <summary>
    /// Sends the requested size, then overwrites the field with what Perform(5131) returns.
    /// ButtonSize therefore reports the window's value, not the request. SetMargin follows the same
    /// send-then-read-back pattern.
    /// </summary>
    internal void SetButtonSize(int Value)
    {
      if (ButtonSize != Value)
      {
        FButtonSize = Value;
        Windows.Unit.SendMessage(Handle, 5130, 0, Value);
        FButtonSize = Perform(5131, 0, 0);
      }
    }
    /// <summary>
    /// Acts only when object.Equals reports a different child. DoSetControl runs first. Then the
    /// previous child, if any and unless bit 8 of its own state is set, is moved to this scroller's
    /// Parent rather than left inside it.
    /// </summary>
    internal void SetControl(TWinControl Value)
    {
      if (!object.Equals(Control, Value))
      {
        TWinControl OldControl = FControl;
        DoSetControl(Value);
        if (OldControl != null && ((int)TComponentHelper.get_ComponentState(OldControl) & 8) == 0)
          OldControl.Parent = Parent;
      }
    }
    internal void SetDragScroll(bool Value)
    {
      if (DragScroll != Value)
      {
        FDragScroll = Value;
        RecreateWnd();
      }
    }
    internal void SetMargin(int Value)
    {
      if (Margin != Value)
      {
        FMargin = Value;
        Windows.Unit.SendMessage(Handle, 5126, 0, Value);
        FMargin = Perform(5127, 0, 0);
      }
    }
    internal void SetOrientation(TPageScrollerOrientation Value)
    {
      if (Orientation != Value)
      {
        FOrientation = Value;
        RecreateWnd();
      }
    }
    /// <summary>
    /// Sends the new position, then 5122, then reads the position back. FPosition ends up holding
    /// the window's answer, not necessarily the assigned value.
    /// </summary>
    internal void SetPosition(int Value)
    {
      if (Position != Value)
      {
        FPosition = Value;
        Windows.Unit.SendMessage(Handle, 5128, 0, Value);
        Perform(5122, 0, 0);
        FPosition = Perform(5129, 0, 0);
      }
    }
    /// <summary>
    /// Dereferences Control, so it must not be null; DoSetControl and AlignControls check that
    /// before calling. Example: Orientation 0 with Left 10 and Width 300 stores 310; the other
    /// orientation with Top 5 and Height 200 stores 205.
    /// </summary>
    internal void UpdateScrollBounds()
    {
      if (Orientation == 0)
      FControlExtent = Control.Left + Control.Width; else 
      FControlExtent = Control.Top + Control.Height;
    }
    /// <summary>
    /// With no child controls the hit test answers 1 without calling base; otherwise base decides.
    /// </summary>
    [MessageMethod(132)]
public virtual void WMNCHitTest(ref TWMPosition Message)
{
  if (ControlCount == 0) Message.Result =  1;
  else base.WMNCHitTest(ref Message);
}
    /// <summary>
    /// Skips the send when no handle exists. CreateWnd routes Perform(45069) to this handler, so
    /// the color is applied once the window is created.
    /// </summary>
    [MessageMethod(45069)]
public virtual void CMColorChanged(ref TMessage Message)
{
    if (HandleAllocated()) Windows.Unit.SendMessage(Handle, 5124, 0, Elrevia.Vcl.Graphics.Unit.ColorToRGB(Color));
    base.CMColorChanged(ref Message);
}
    /// <summary>
    /// Only the insertion of a TWinControl, while bit 1 of this component's state is clear, becomes
    /// the new Control. Removals go through Notification, and non-windowed children are ignored. A
    /// second windowed child replaces FControl through DoSetControl alone, without the reparenting
    /// that SetControl does.
    /// </summary>
    protected internal override void ControlChange(bool Inserting,TControl  Child)
    {
      if (((int)TComponentHelper.get_ComponentState(this) & 1) == 0 && Child is TWinControl 
        ) 
        if (Inserting) DoSetControl(Child as TWinControl);
    }
    /// <summary>
    /// Base alignment and the extent update run only while state bit 16 is set or when the control
    /// being aligned is Control itself. 5122 is sent only when the child exactly fills the cross
    /// axis: height equal to ClientHeight with Orientation 0, or width equal to ClientWidth with
    /// soVertical. FPosition is re-read from the window on every call, even when nothing else ran.
    /// </summary>
    protected internal override void AlignControls(TControl AControl,ref TRect  Rect)
    {
      if (((int)TComponentHelper.get_ComponentState(this) & 16) != 0 || AControl != null && AControl.Equals(Control)) 
      {
        base.AlignControls(AControl, ref Rect);
        if (Control != null) 
        {
          UpdateScrollBounds();
          if (Orientation == 0 && Control.Height == ClientHeight || 
            Orientation == TPageScrollerOrientation.soVertical && Control.Width == ClientWidth) 
          Perform(5122, 0, 0);
        }
      }
      FPosition = Perform(5129, 0, 0);
    }
    /// <summary>
    /// Common-control initialisation comes before base.CreateParams and the SysPager subclass.
    /// AutoScroll adds style bit 2 and DragScroll adds bit 4, and the orientation style is looked
    /// up in OrientationStyles by the enum's ordinal. The two lowest window-class style bits are
    /// cleared.
    /// </summary>
    protected internal override void CreateParams(ref TCreateParams  Params)
    {
      Unit.InitCommonControl(4096);
      base.CreateParams(ref Params);
      CreateSubClass(ref Params, "SysPager");
      if (AutoScroll) Params.Style = Params.Style |  2;
      if (DragScroll) Params.Style = Params.Style |  4;
      Params.Style = Params.Style |  Unit.OrientationStyles[(byte)Orientation];
      Params.WindowClass.style = Params.WindowClass.style & ~3u;
    }
    /// <summary>
    /// After base creates the handle, stored state is replayed in a fixed order: color (through
    /// CMColorChanged), child handle, button size, margin, position, then 5122. Perform delivers
    /// each message through this control's own window procedure.
    /// </summary>
    protected internal override void CreateWnd()
    {
      base.CreateWnd();
      Perform(45069, 0, 0);
      if (FControl != null) Perform(5121, 0, (int)FControl.Handle);
      Perform(5130, 0, ButtonSize);
      Perform(5126, 0, Margin);
      Perform(5128, 0, Position);
      Perform(5122, 0, 0);
    }
    protected internal override void Notification(Component AComponent,TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      // Assigning null goes through SetControl. That clears the window's child and moves the
      // departing control to Parent unless its state bit 8 is set.
      if (Operation == TOperation.opRemove && object.Equals(AComponent, Control)) Control = null;
    }
    /// <summary>
    /// Overridable hook called from CNNotify. With no OnScroll handler, Delta comes back unchanged.
    /// </summary>
    protected internal virtual void Scroll(TShiftState  Shift,int  X,int  Y,TPageScrollerOrientation  Orientation,ref int  Delta)
    {
      if (FScroll != null) FScroll(this, Shift, X, Y, Orientation, ref Delta);
    }
    /// <summary>
    /// No window exists yet, so nothing is sent here; these values reach the window in CreateWnd.
    /// ButtonSize 12 and DragScroll true match their DefaultValue attributes, while Margin,
    /// Position and Orientation keep their zero field defaults.
    /// </summary>
    public TPageScroller(Component AOwner) : 
      base(AOwner)
    {
      Width = 150;
      Height = 45;
      TabStop = true;
      ControlStyle = ControlStyle & ~(TControlStyle.csCaptureMouse | TControlStyle.csSetCaption) | 
        TControlStyle.csAcceptsControls | TControlStyle.csParentBackground;
      FButtonSize = 12;
      FDragScroll = true;
      FAutoScroll = false;
    }
    /// <summary>
    /// Sends the button code taken from ButtonNames. Results 1, 2, 4 and 8 map to the four visible
    /// states, and every other result, including 0 or a mix of bits such as 6, maps to bsInvisible.
    /// </summary>
    public TPageScrollerButtonState GetButtonState(TPageScrollerButton Button)
    {
      switch (Windows.Unit.SendMessage(Handle, 5132, 0, Unit.ButtonNames[(byte)Button]))
      {
        case 1:
          return TPageScrollerButtonState.bsNormal;
        case 2:
          return TPageScrollerButtonState.bsGrayed;
        case 4:
          return TPageScrollerButtonState.bsDepressed;
        case 8:
          return TPageScrollerButtonState.bsHot;
        default:
          return TPageScrollerButtonState.bsInvisible;
      }
    }
    /// <summary>
    /// Align and the other republished members below only forward to base. Their attributes change
    /// designer visibility and default metadata, not behavior.
    /// </summary>
    [Browsable(true)]
[DefaultValue((short)0)]
    public new TAlign Align
    {
      get
      {
        return base.Align;
      }
      set
      {
        base.Align = value;
      }
    }
    public new TAnchors Anchors
    {
      get
      {
        return base.Anchors;
      }
      set
      {
        base.Anchors = value;
      }
    }
    /// <summary>
    /// The stored_ methods in this class forward unchanged to base.
    /// </summary>
    public new bool stored_Anchors()
    {
      return base.stored_Anchors();
    }
    [Browsable(true)]
[DefaultValue((short)0)]
    public bool AutoScroll
    {
      get
      {
        return FAutoScroll;
      }
      set
      {
        SetAutoScroll(value);
      }
    }
    [Browsable(true)]
[DefaultValue(0)]
    public new TBorderWidth BorderWidth
    {
      get
      {
        return base.BorderWidth;
      }
      set
      {
        base.BorderWidth = value;
      }
    }
    /// <summary>
    /// Assignment goes through SetButtonSize, so reading the property back can return the window's
    /// adjusted value.
    /// </summary>
    [Browsable(true)]
[DefaultValue(12)]
    public int ButtonSize
    {
      get
      {
        return FButtonSize;
      }
      set
      {
        SetButtonSize(value);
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
    [Browsable(true)]
    public new TSizeConstraints Constraints
    {
      get
      {
        return base.Constraints;
      }
      [param: In]
      set
      {
        base.Constraints = value;
      }
    }
    /// <summary>
    /// The getter returns the cached field without asking the window; the setter goes through
    /// SetControl.
    /// </summary>
    [Browsable(true)]
    public TWinControl Control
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
    [Browsable(true)]
[DefaultValue((short)0)]
    public new bool DockSite
    {
      get
      {
        return base.DockSite;
      }
      set
      {
        base.DockSite = value;
      }
    }
    [Browsable(true)]
[DefaultValue((short)(-12))]
    public new TCursor DragCursor
    {
      get
      {
        return base.DragCursor;
      }
      set
      {
        base.DragCursor = value;
      }
    }
    [Browsable(true)]
[DefaultValue((short)0)]
    public new TDragKind DragKind
    {
      get
      {
        return base.DragKind;
      }
      set
      {
        base.DragKind = value;
      }
    }
    [Browsable(true)]
[DefaultValue((short)0)]
    public new TDragMode DragMode
    {
      get
      {
        return base.DragMode;
      }
      set
      {
        base.DragMode = value;
      }
    }
    [Browsable(true)]
[DefaultValue((short)(-1))]
    public bool DragScroll
    {
      get
      {
        return FDragScroll;
      }
      set
      {
        SetDragScroll(value);
      }
    }
    public new bool Enabled
    {
      get
      {
        return base.Enabled;
      }
      set
      {
        base.Enabled = value;
      }
    }
    public new bool stored_Enabled()
    {
      return base.stored_Enabled();
    }
    public new TFont Font
    {
      get
      {
        return base.Font;
      }
      set
      {
        base.Font = value;
      }
    }
    public new bool stored_Font()
    {
      return base.stored_Font();
    }
    [Browsable(true)]
[DefaultValue(0)]
    public int Margin
    {
      get
      {
        return FMargin;
      }
      set
      {
        SetMargin(value);
      }
    }
    [Browsable(true)]
[DefaultValue((short)0)]
    public TPageScrollerOrientation Orientation
    {
      get
      {
        return FOrientation;
      }
      set
      {
        SetOrientation(value);
      }
    }
    [Browsable(true)]
[DefaultValue((short)(-1))]
    public new bool ParentBackground
    {
      get
      {
        return base.ParentBackground;
      }
      set
      {
        base.ParentBackground = value;
      }
    }
    [Browsable(true)]
[DefaultValue((short)(-1))]
    public new bool ParentColor
    {
      get
      {
        return base.ParentColor;
      }
      set
      {
        base.ParentColor = value;
      }
    }
    [Browsable(true)]
[DefaultValue((short)(-1))]
    public new bool ParentFont
    {
      get
      {
        return base.ParentFont;
      }
      set
      {
        base.ParentFont = value;
      }
    }
    [Browsable(true)]
[DefaultValue((short)(-1))]
    public new bool ParentShowHint
    {
      get
      {
        return base.ParentShowHint;
      }
      set
      {
        base.ParentShowHint = value;
      }
    }
    [Browsable(true)]
    public new TPopupMenu PopupMenu
    {
      get
      {
        return base.PopupMenu;
      }
      set
      {
        base.PopupMenu = value;
      }
    }
    /// <summary>
    /// Returns the cached FPosition, which CNNotify updates while scrolling and AlignControls
    /// refreshes from the window.
    /// </summary>
    [Browsable(true)]
[DefaultValue(0)]
    public int Position
    {
      get
      {
        return FPosition;
      }
      set
      {
        SetPosition(value);
      }
    }
    public new bool ShowHint
    {
      get
      {
        return base.ShowHint;
      }
      set
      {
        base.ShowHint = value;
      }
    }
    public new bool stored_ShowHint()
    {
      return base.stored_ShowHint();
    }
    [Browsable(true)]
[DefaultValue((short)(-1))]
    public new TTabOrder TabOrder
    {
      get
      {
        return base.TabOrder;
      }
      set
      {
        base.TabOrder = value;
      }
    }
    [Browsable(true)]
[DefaultValue((short)(-1))]
    public new bool TabStop
    {
      get
      {
        return base.TabStop;
      }
      set
      {
        base.TabStop = value;
      }
    }
public new bool Visible
    {
      get
      {
        return base.Visible;
      }
      set
      {
        base.Visible = value;
      }
    }
    public new bool stored_Visible()
    {
      return base.stored_Visible();
    }
    /// <summary>
    /// Synchronized makes each of these accessors lock on this instance for the call. They
    /// otherwise forward to the base member of the same name.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
public new TNotifyEvent get_OnClick()
    {
      return base.get_OnClick();
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new void set_OnClick(TNotifyEvent Value)
    {
      base.set_OnClick(Value);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new bool stored_OnClick()
    {
      return base.stored_OnClick();
    }
    public new event TNotifyEvent OnClick
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnClick += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnClick -= value;
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new TContextPopupEvent get_OnContextPopup()
    {
      return base.get_OnContextPopup();
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new void set_OnContextPopup(TContextPopupEvent Value)
    {
      base.set_OnContextPopup(Value);
    }
    public new event TContextPopupEvent OnContextPopup
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnContextPopup += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnContextPopup -= value;
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new TNotifyEvent get_OnDblClick()
    {
      return base.get_OnDblClick();
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new void set_OnDblClick(TNotifyEvent Value)
    {
      base.set_OnDblClick(Value);
    }
    public new event TNotifyEvent OnDblClick
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnDblClick += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDblClick -= value;
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new TDragDropEvent get_OnDragDrop()
    {
      return base.get_OnDragDrop();
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new void set_OnDragDrop(TDragDropEvent Value)
    {
      base.set_OnDragDrop(Value);
    }
    public new event TDragDropEvent OnDragDrop
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnDragDrop += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDragDrop -= value;
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new TDragOverEvent get_OnDragOver()
    {
      return base.get_OnDragOver();
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new void set_OnDragOver(TDragOverEvent Value)
    {
      base.set_OnDragOver(Value);
    }
    public new event TDragOverEvent OnDragOver
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnDragOver += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDragOver -= value;
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new TEndDragEvent get_OnEndDock()
    {
      return base.get_OnEndDock();
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new void set_OnEndDock(TEndDragEvent Value)
    {
      base.set_OnEndDock(Value);
    }
    public new event TEndDragEvent OnEndDock
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnEndDock += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEndDock -= value;
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new TEndDragEvent get_OnEndDrag()
    {
      return base.get_OnEndDrag();
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new void set_OnEndDrag(TEndDragEvent Value)
    {
      base.set_OnEndDrag(Value);
    }
    public new event TEndDragEvent OnEndDrag
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnEndDrag += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEndDrag -= value;
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new TNotifyEvent get_OnEnter()
    {
      return base.get_OnEnter();
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new void set_OnEnter(TNotifyEvent Value)
    {
      base.set_OnEnter(Value);
    }
    public new event TNotifyEvent OnEnter
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnEnter += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEnter -= value;
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new TNotifyEvent get_OnExit()
    {
      return base.get_OnExit();
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new void set_OnExit(TNotifyEvent Value)
    {
      base.set_OnExit(Value);
    }
    public new event TNotifyEvent OnExit
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnExit += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnExit -= value;
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new TKeyEvent get_OnKeyDown()
    {
      return base.get_OnKeyDown();
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new void set_OnKeyDown(TKeyEvent Value)
    {
      base.set_OnKeyDown(Value);
    }
    public new event TKeyEvent OnKeyDown
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnKeyDown += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnKeyDown -= value;
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new TKeyPressEvent get_OnKeyPress()
    {
      return base.get_OnKeyPress();
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new void set_OnKeyPress(TKeyPressEvent Value)
    {
      base.set_OnKeyPress(Value);
    }
    public new event TKeyPressEvent OnKeyPress
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnKeyPress += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnKeyPress -= value;
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new TKeyEvent get_OnKeyUp()
    {
      return base.get_OnKeyUp();
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new void set_OnKeyUp(TKeyEvent Value)
    {
      base.set_OnKeyUp(Value);
    }
    public new event TKeyEvent OnKeyUp
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnKeyUp += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnKeyUp -= value;
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new TMouseWheelEvent get_OnMouseWheel()
    {
      return base.OnMouseWheel;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new void set_OnMouseWheel(TMouseWheelEvent Value)
    {
      base.OnMouseWheel = Value;
    }
    public new event TMouseWheelEvent OnMouseWheel
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseWheel += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseWheel -= value;
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new TNotifyEvent get_OnResize()
    {
      return base.OnResize;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new void set_OnResize(TNotifyEvent Value)
    {
      base.OnResize = Value;
    }
    public new event TNotifyEvent OnResize
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnResize += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnResize -= value;
      }
    }
    /// <summary>
    /// OnScroll lives in the single field FScroll, read by Scroll.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
public TPageScrollEvent get_OnScroll()
    {
      return FScroll;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public void set_OnScroll(TPageScrollEvent Value)
    {
      FScroll = Value;
    }
    /// <summary>
    /// Single-cast: add replaces any handler already stored instead of combining. Remove clears the
    /// field only when given the exact stored reference. Example: adding A then B keeps only B, and
    /// removing A afterwards does nothing.
    /// </summary>
    public event TPageScrollEvent OnScroll
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnScroll(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (object.ReferenceEquals(get_OnScroll(), value)) set_OnScroll(null);
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new TStartDockEvent get_OnStartDock()
    {
      return base.get_OnStartDock();
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new void set_OnStartDock(TStartDockEvent Value)
    {
      base.set_OnStartDock(Value);
    }
    public new event TStartDockEvent OnStartDock
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnStartDock += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnStartDock -= value;
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new TStartDragEvent get_OnStartDrag()
    {
      return base.get_OnStartDrag();
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
public new void set_OnStartDrag(TStartDragEvent Value)
    {
      base.set_OnStartDrag(Value);
    }
    public new event TStartDragEvent OnStartDrag
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnStartDrag += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnStartDrag -= value;
      }
    }
    /// <summary>
    /// Always includes ssLeft, then adds one state per low bit; higher bits are ignored. Example: 5
    /// gives ssLeft, ssShift and ssAlt; 0 gives ssLeft alone.
    /// </summary>
    private static TShiftState KeysToShiftState(ushort u)
    {
      TShiftState v = TShiftState.ssLeft;
      if ((u & 1) != 0) v |=  TShiftState.ssShift;
      if ((u & 2) != 0) v |=  TShiftState.ssCtrl;
      if ((u & 4) != 0) v |=  TShiftState.ssAlt;
      return v;
    }
    /// <summary>
    /// Nested class derived from TWinControl.ga. Its static instance ctz is created in the static
    /// constructor, which also forces TPageScroller's class constructor to run.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [CLSCompliant(false)]
    #pragma warning disable 1591
    public new class pf : TWinControl.ga
    {
      public static pf ctz;
      public pf()
      {
        // Records TPageScroller's type handle and sets FClassParent to the inherited cla.
        FInstanceTypeHandle = typeof(TPageScroller).TypeHandle;
        FClassParent =  cla;
      }
      static pf()
      {
        ctz = new TPageScroller.pf();
        RuntimeHelpers.RunClassConstructor(typeof(TPageScroller).TypeHandle);
      }
      /// <summary>
      /// Builds a new TPageScroller owned by AOwner.
      /// </summary>
      public override object __n44d8890f883820620ec58307(
        Component AOwner)
      {
        return new TPageScroller(AOwner);
      }
    }
    #pragma warning restore 1591
    /// <summary>
    /// Makes sure Unit's static constructor has run before any TPageScroller member is used.
    /// </summary>
    static TPageScroller()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
}
