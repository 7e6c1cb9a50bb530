/*
 * Wraps a native pager window, subclassed from "SysPager", that scrolls one child window control.
 * Settings live in managed fields and are pushed to the window handle. For button size, margin and
 * position, the setter sends the value and then reads back whatever the window reports into the
 * same field. AutoScroll, DragScroll and Orientation only reach the window through CreateParams,
 * so changing one recreates the window, and CreateWnd replays the cached child, color, button
 * size, margin and position onto each new handle. The child flows in through the Control property,
 * child insertion and free notification, and CNNotify answers the pager's size and scroll
 * notifications from FPreferredSize, BorderWidth and the OnScroll handler.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl
{
	  /// <summary>
	  /// FControl, FPreferredSize and FPosition are shared by the setters, the alignment pass and
	  /// the notification handler. FPreferredSize changes only in UpdatePreferredSize, so it holds
	  /// the child's extent as of the last child assignment or alignment pass that measured it.
	  /// </summary>
	  [TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	  public class TPageScroller : TWinControl
	  {
		    
		    /// <summary>
		    /// Nested helper. Its instance constructor records TPageScroller's type handle and a
		    /// class parent taken from the base helper, and its override builds a TPageScroller for
		    /// a given owner.
		    /// </summary>
		    [CLSCompliantAttribute(false)]
		    [ComVisible(false)]
		    public class xr : TWinControl.lm
		    {
			      
			      public xr()
			      {
				        this.FInstanceTypeHandle = typeof(TPageScroller).TypeHandle;
				        this.FClassParent = TWinControl.lm.apf;
			      }
			      static xr()
			      {
				        // One shared instance is stored in bbc first. Then TPageScroller's static
				        // constructor is forced to run, which in turn runs the ComCtrls unit's
				        // static constructor before the helper is used.
				        TPageScroller.xr.bbc = new TPageScroller.xr();
				        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPageScroller).TypeHandle);
			      }
			      /// <summary>
			      /// Returns a newly constructed scroller owned by AOwner, typed as object. It
			      /// carries the defaults set in the TPageScroller constructor.
			      /// </summary>
			      public override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			      {
				        System.Object result = new TPageScroller(AOwner);
				        return result;
			      }
		    }
		    
		    /// <summary>
		    /// Dispatches on the notification header code. One case reports the content size the
		    /// pager should scroll. The other lets the OnScroll handler adjust a scroll step, then
		    /// caches the resulting position. Any other code leaves the message untouched.
		    /// </summary>
		    [MessageMethodAttribute(48206)]
		    public virtual void CNNotify(ref TWMNotifyPS Message)
		    {
			      TPageScrollerOrientation scrollOrientation;
			      NMPGCALCSIZE calcSize;
			      NMPGSCROLL scrollInfo;
			      tagNMHDR header;
			      
			      header = Message.NMHdr;
			      switch (header.code)
			      {
				        // Size request: the active axis uses FPreferredSize and the cross axis
				        // uses the child's current size, each padded by BorderWidth on both sides.
				        // Example: horizontal, FPreferredSize 300, Control.Height 40 and
				        // BorderWidth 2 give iWidth 304 and iHeight 44. With no child, the size
				        // fields stay as the pager sent them.
				        case -902:
				          
				          if ((System.Object) this.Control != null)
				          {
					            // The size record is copied into a local, edited there, and
					            // written back at the end so the changes land in the message.
					            calcSize = Message.NMPGCalcSize;
					            if ((System.Byte) this.Orientation == (System.Byte) TPageScrollerOrientation.soHorizontal)
					            {
						              calcSize.iWidth = this.FPreferredSize + 2 * ((System.Int32) (System.UInt32) this.BorderWidth);
						              calcSize.iHeight = this.Control.Height + 2 * ((System.Int32) (System.UInt32) this.BorderWidth);
					            }
					            else
					            {
						              // Vertical mirror of the case above: the width comes from
						              // the child and the height from FPreferredSize. Example:
						              // Control.Width 100, FPreferredSize 500 and BorderWidth 0
						              // give 100 by 500.
						              calcSize.iWidth = this.Control.Width + 2 * ((System.Int32) (System.UInt32) this.BorderWidth);
						              calcSize.iHeight = this.FPreferredSize + 2 * ((System.Int32) (System.UInt32) this.BorderWidth);
					            }
					            Message.NMPGCalcSize = calcSize;
				          }
				          break;
				        case -901:
				          
				          // Directions 1 and 2 count as vertical and every other value as
				          // horizontal. Directions 1 and 4 flip the sign of the step, so the
				          // handler sees a negative Delta for those and a positive one for the
				          // rest. Example: iDir 1 with iScroll 15 reaches Scroll as -15 on the
				          // vertical axis.
				          scrollInfo = Message.NMPGScroll;
				          if (scrollInfo.iDir >= 1 && scrollInfo.iDir < 3)
				          {
					            scrollOrientation = TPageScrollerOrientation.soVertical;
					            if (scrollInfo.iDir == 1)
					            {
						              scrollInfo.iScroll = -scrollInfo.iScroll;
					            }
				          }
				          else
				          {
					            scrollOrientation = TPageScrollerOrientation.soHorizontal;
					            if (scrollInfo.iDir == 4)
					            {
						              scrollInfo.iScroll = -scrollInfo.iScroll;
					            }
				          }
				          // The mouse key flags are turned into a shift state first. The handler
				          // can rewrite the step through the ref argument, and everything after
				          // this line works on the possibly changed value.
				          this.Scroll(KeysToShiftState(scrollInfo.fwKeys), scrollInfo.iXpos, scrollInfo.iYpos, scrollOrientation, ref scrollInfo.iScroll);
				          // A positive step taken while the first button reports invisible is
				          // lengthened by ButtonSize. Example: a step of 20 with ButtonSize 12
				          // becomes 32. A negative or zero step is never widened.
				          if (scrollInfo.iScroll > 0 && this.GetButtonState(TPageScrollerButton.sbFirst) == TPageScrollerButtonState.bsInvisible)
				          {
					            scrollInfo.iScroll += this.ButtonSize;
				          }
				          // FPosition is derived from the current offset on the active axis plus
				          // the signed step. For example, iXpos 40 and step 15 give 55, step -15
				          // gives 25. This is only the value cached on the managed side.
				          if ((System.Byte) this.Orientation == (System.Byte) TPageScrollerOrientation.soHorizontal)
				          {
					            // The axis here follows the Orientation property, not the
					            // direction-derived scrollOrientation that was passed to the
					            // handler.
					            this.FPosition = scrollInfo.iXpos + scrollInfo.iScroll;
				          }
				          else
				          {
					            this.FPosition = scrollInfo.iYpos + scrollInfo.iScroll;
				          }
				          // The native side gets back a magnitude only. The sign was only for the
				          // handler and the cached position, so it is removed here whatever the
				          // direction.
				          if (scrollInfo.iScroll < 0)
				          {
					            scrollInfo.iScroll = (System.Int32) -scrollInfo.iScroll;
				          }
				          // Writing the record back is what returns the adjusted, unsigned step to
				          // the pager.
				          Message.NMPGScroll = scrollInfo;
				          break;
			      }
		    }
		    
		    /// <summary>
		    /// Makes Value the scrolled child and tells the window about it. SetControl and
		    /// ControlChange call it directly, and Notification reaches it through the Control
		    /// property. The field is updated even while this scroller is being destroyed, but
		    /// every window call is skipped in that state.
		    /// </summary>
		    internal void DoSetControl(TWinControl Value)
		    {
			      this.FControl = Value;
			      if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0)
			      {
				        if ((System.Object) this.FControl != null)
				        {
					          // The preferred size is measured before reparenting, from the
					          // child's Left or Top plus its size.
					          this.UpdatePreferredSize();
					          // Registers for free notification, so Notification clears Control
					          // when the child is freed rather than keeping a reference to it.
					          this.FControl.FreeNotification(this);
					          this.FControl.Parent = this;
					          // Passes the child's window handle, cast to an int, as the last
					          // message argument.
					          Elrevia.Vcl.Units.ComCtrls.SendMessage((System.IntPtr) this.Handle, (System.UInt32) 5121, 0, (System.Int32) this.FControl.Handle);
				          }
				          else
				          {
					            // With no child, zero goes in place of a handle.
					            Elrevia.Vcl.Units.ComCtrls.SendMessage((System.IntPtr) this.Handle, (System.UInt32) 5121, 0, 0);
				          }
				          // Sent after either branch. SetPosition, AlignControls and CreateWnd use
				          // the same zero-argument message after the position, alignment or window
				          // changes.
				          Elrevia.Vcl.Units.ComCtrls.SendMessage((System.IntPtr) this.Handle, (System.UInt32) 5122, 0, 0);
			      }
		    }
		    
		    /// <summary>
		    /// The value reaches the pager only as a style bit in CreateParams, so a change
		    /// recreates the window. Assigning the current value does nothing.
		    /// </summary>
		    internal void SetAutoScroll(System.Boolean Value)
		    {
			      if (this.AutoScroll != Value)
			      {
				        this.FAutoScroll = Value;
				        this.RecreateWnd();
			      }
		    }
		    
		    /// <summary>
		    /// Stores the requested size, sends it to the window, then overwrites the field with
		    /// the size the window reports. After a change, ButtonSize therefore holds the pager's
		    /// value rather than the request. An equal value skips the round trip entirely.
		    /// </summary>
		    internal void SetButtonSize(System.Int32 Value)
		    {
			      if (this.ButtonSize != Value)
			      {
				        this.FButtonSize = Value;
				        Elrevia.Vcl.Units.ComCtrls.SendMessage((System.IntPtr) this.Handle, (System.UInt32) 5130, 0, Value);
				        this.FButtonSize = (System.Int32) (System.UInt32) this.Perform((System.UInt32) 5131, 0, 0);
			      }
		    }
		    
		    /// <summary>
		    /// Assigning the control already held does nothing. Otherwise the new child is
		    /// installed first, then the previous one is handed to this scroller's own Parent. A
		    /// previous child that is itself being destroyed is not reparented.
		    /// </summary>
		    internal void SetControl(TWinControl Value)
		    {
			      TWinControl oldControl;
			      
			      if (!object.Equals((System.Object) this.Control, (System.Object) Value))
			      {
				        oldControl = this.FControl;
				        this.DoSetControl(Value);
				        if ((System.Object) oldControl != null && (TComponentHelper.get_ComponentState(oldControl) & TComponentState.csDestroying) == 0)
				        {
					          oldControl.Parent = this.Parent;
				        }
			      }
		    }
		    
		    /// <summary>
		    /// Style-backed like AutoScroll: a change recreates the window so CreateParams can
		    /// apply the new bit.
		    /// </summary>
		    internal void SetDragScroll(System.Boolean Value)
		    {
			      if (this.DragScroll != Value)
			      {
				        this.FDragScroll = Value;
				        this.RecreateWnd();
			      }
		    }
		    
		    /// <summary>
		    /// Same write-then-read-back pattern as SetButtonSize, so Margin ends up as the value
		    /// the window reports.
		    /// </summary>
		    internal void SetMargin(System.Int32 Value)
		    {
			      if (this.Margin != Value)
			      {
				        this.FMargin = Value;
				        Elrevia.Vcl.Units.ComCtrls.SendMessage((System.IntPtr) this.Handle, (System.UInt32) 5126, 0, Value);
				        this.FMargin = (System.Int32) (System.UInt32) this.Perform((System.UInt32) 5127, 0, 0);
			      }
		    }
		    
		    /// <summary>
		    /// Orientation is a style bit as well. Recreating the window also makes CreateWnd
		    /// resend the child, sizes and position for the new axis.
		    /// </summary>
		    internal void SetOrientation(TPageScrollerOrientation Value)
		    {
			      if (this.Orientation != Value)
			      {
				        this.FOrientation = Value;
				        this.RecreateWnd();
			      }
		    }
		    
		    /// <summary>
		    /// Write-then-read-back like SetButtonSize. The zero-argument message that follows
		    /// child changes is performed between the write and the read-back, so FPosition is read
		    /// only after that message.
		    /// </summary>
		    internal void SetPosition(System.Int32 Value)
		    {
			      if (this.Position != Value)
			      {
				        this.FPosition = Value;
				        Elrevia.Vcl.Units.ComCtrls.SendMessage((System.IntPtr) this.Handle, (System.UInt32) 5128, 0, Value);
				        this.Perform((System.UInt32) 5122, 0, 0);
				        this.FPosition = (System.Int32) (System.UInt32) this.Perform((System.UInt32) 5129, 0, 0);
			      }
		    }
		    
		    /// <summary>
		    /// Measures the content extent along the active axis as the child's far edge: Left plus
		    /// Width when horizontal, Top plus Height when vertical. Example: Left 10 and Width 290
		    /// give 300. Control must be non-null, and both callers here check that before calling.
		    /// </summary>
		    internal void UpdatePreferredSize()
		    {
			      if ((System.Byte) this.Orientation == (System.Byte) TPageScrollerOrientation.soHorizontal)
			      {
				        this.FPreferredSize = this.Control.Left + this.Control.Width;
			      }
			      else
			      {
				        this.FPreferredSize = this.Control.Top + this.Control.Height;
			      }
		    }
		    
		    /// <summary>
		    /// With no child controls, the hit test is answered with 1 without consulting the base
		    /// class. Once any child is present, the inherited handling decides.
		    /// </summary>
		    [MessageMethodAttribute(132)]
		    public virtual void WMNCHitTest(ref TWMPosition Message)
		    {
			      if (this.ControlCount == 0)
			      {
				        Message.Result = 1;
			      }
			      else
			      {
				        base.WMNCHitTest(ref Message);
			      }
		    }
		    
		    /// <summary>
		    /// The color is pushed as an RGB value only when a handle exists. CreateWnd performs
		    /// this same message number after creating the handle, so a color set earlier is
		    /// applied then. The inherited handler runs in both cases.
		    /// </summary>
		    [MessageMethodAttribute(45069)]
		    public virtual void CMColorChanged(ref TMessage Message)
		    {
			      if (this.HandleAllocated())
			      {
				        Elrevia.Vcl.Units.ComCtrls.SendMessage((System.IntPtr) this.Handle, (System.UInt32) 5124, 0, Elrevia.Vcl.Units.Graphics.ColorToRGB(this.Color));
			      }
			      base.CMColorChanged(ref Message);
		    }
		    
		    /// <summary>
		    /// Outside loading, any window control inserted as a child becomes the scrolled
		    /// Control. It replaces FControl without reparenting the previous child. Removals and
		    /// non-window controls are ignored here, and removal of Control is handled in
		    /// Notification.
		    /// </summary>
		    protected internal override void ControlChange(System.Boolean Inserting, TControl Child)
		    {
			      if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 && Child is TWinControl)
			      {
				        if (Inserting)
				        {
					          this.DoSetControl(Child as TWinControl);
				        }
			      }
		    }
		    
		    protected internal override void AlignControls(TControl AControl, ref TRect Rect)
		    {
			      // The inherited alignment runs only at design time or when the control being
			      // aligned is the scrolled child. Other children are not passed to the base here.
			      if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) || (((System.Object) AControl != null) && object.Equals((System.Object) AControl, (System.Object) this.Control)))
			      {
				        base.AlignControls(AControl, ref Rect);
				        if ((System.Object) this.Control != null)
				        {
					          this.UpdatePreferredSize();
					          // When the child spans the full client extent across the scroll
					          // axis, the pager gets the zero-argument message. Example:
					          // horizontal with Control.Height equal to ClientHeight triggers it,
					          // and a child one pixel shorter does not.
					          if (((System.Byte) this.Orientation == (System.Byte) TPageScrollerOrientation.soHorizontal && this.Control.Height == this.ClientHeight) || (this.Orientation == TPageScrollerOrientation.soVertical && this.Control.Width == this.ClientWidth))
					          {
						            this.Perform((System.UInt32) 5122, 0, 0);
					          }
				        }
			      }
			      // Runs whichever branch was taken, so Position is refreshed from the window
			      // after every alignment pass.
			      this.FPosition = (System.Int32) (System.UInt32) this.Perform((System.UInt32) 5129, 0, 0);
		    }
		    
		    /// <summary>
		    /// Builds creation parameters for the pager. The common control group is initialized
		    /// before the base parameters are built, the window is subclassed from "SysPager", and
		    /// AutoScroll, DragScroll and Orientation become style bits. This is the only place
		    /// those three settings reach the window, which is why their setters recreate it.
		    /// </summary>
		    protected internal override void CreateParams(ref TCreateParams Params)
		    {
			      Elrevia.Vcl.Units.ComCtrls.InitCommonControl(4096);
			      base.CreateParams(ref Params);
			      this.CreateSubClass(ref Params, "SysPager");
			      if (this.AutoScroll)
			      {
				        Params.Style |= (System.UInt32) 2;
			      }
			      if (this.DragScroll)
			      {
				        Params.Style |= (System.UInt32) 4;
			      }
			      
			      // The orientation style comes from a lookup indexed by the orientation's byte
			      // value.
			      Params.Style |= hv.OrientationStyle[(int) (System.Byte) this.Orientation];
			      
			      // Masking with 4294967292 clears the two lowest bits of the window class style
			      // and keeps every other bit.
			      Params.WindowClass.style &= (System.UInt32) 4294967292U;
		    }
		    
		    /// <summary>
		    /// Replays managed state onto a fresh handle in a fixed order: color, the child handle
		    /// if there is one, button size, margin and position, then the zero-argument message.
		    /// This is what preserves settings across RecreateWnd. Nothing is read back here, so
		    /// the cached fields keep their values.
		    /// </summary>
		    protected internal override void CreateWnd()
		    {
			      base.CreateWnd();
			      // Performing the color-change message number routes to CMColorChanged, which now
			      // sees an allocated handle.
			      this.Perform((System.UInt32) 45069U, 0, 0);
			      if ((System.Object) this.FControl != null)
			      {
				        this.Perform((System.UInt32) 5121U, 0, (System.Int32) this.FControl.Handle);
			      }
			      this.Perform((System.UInt32) 5130U, 0, this.ButtonSize);
			      this.Perform((System.UInt32) 5126U, 0, this.Margin);
			      this.Perform((System.UInt32) 5128U, 0, this.Position);
			      this.Perform((System.UInt32) 5122U, 0, 0);
		    }
		    
		    /// <summary>
		    /// After the inherited handling, removal of the scrolled control clears it through the
		    /// Control property. That path sends a zero handle to the pager. The free notification
		    /// registered in DoSetControl is what delivers this call. Other components and
		    /// operations only get the inherited handling.
		    /// </summary>
		    protected internal override void Notification(Component AComponent, TOperation Operation)
		    {
			      base.Notification(AComponent, (TOperation) Operation);
			      if (Operation == TOperation.opRemove && object.Equals((System.Object) AComponent, (System.Object) this.Control))
			      {
				        this.Control = (TWinControl) null;
			      }
		    }
		    
		    /// <summary>
		    /// Hook between the scroll notification and OnScroll. An override can inspect or change
		    /// Delta before CNNotify turns it into a position. With no handler assigned, Delta
		    /// comes back as passed.
		    /// </summary>
		    protected internal virtual void Scroll(TShiftState Shift, System.Int32 X, System.Int32 Y, TPageScrollerOrientation Orientation, ref System.Int32 Delta)
		    {
			      if (this.FOnScroll != null)
			      {
				        this.FOnScroll(this, Shift, X, Y, Orientation, ref Delta);
			      }
		    }
		    /// <summary>
		    /// Defaults: 150 by 45, tab stop on, button size 12, drag scroll on and auto scroll
		    /// off. The control style has the bits of 34 cleared and the bits of 786433 set. No
		    /// window exists yet, so CreateParams and CreateWnd apply these values later.
		    /// </summary>
		    public TPageScroller(Component AOwner) : base(AOwner)
		    {
			      this.Width = 150;
			      this.Height = 45;
			      this.TabStop = true;
			      this.ControlStyle = (TControlStyle) (((System.UInt32) this.ControlStyle & ~34U) | 786433U);
			      this.FButtonSize = 12;
			      this.FDragScroll = true;
			      this.FAutoScroll = false;
		    }
		    
		    /// <summary>
		    /// Asks the window for one button's state, passing a value looked up by the button
		    /// enum's byte value. Results 1, 2, 4 and 8 map to normal, grayed, depressed and hot.
		    /// Any other result, zero included, counts as invisible, which is the case CNNotify
		    /// checks before widening a positive step.
		    /// </summary>
		    public TPageScrollerButtonState GetButtonState(TPageScrollerButton Button)
		    {
			      TPageScrollerButtonState result;
			      
			      switch (Elrevia.Vcl.Units.ComCtrls.SendMessage((System.IntPtr) this.Handle, (System.UInt32) 5132, 0, hu.ButtonPos[(int) (System.Byte) Button]))
			      {
				        case 1:
				          result = TPageScrollerButtonState.bsNormal;
				          break;
				        case 2:
				          result = TPageScrollerButtonState.bsGrayed;
				          break;
				        case 4:
				          result = TPageScrollerButtonState.bsDepressed;
				          break;
				        case 8:
				          result = TPageScrollerButtonState.bsHot;
				          break;
				        default:
				          
				          result = TPageScrollerButtonState.bsInvisible;
				          break;
			      }
			      return result;
		    }
		    /// <summary>
		    /// Inherited members redeclared with new here and below only add designer attributes.
		    /// Each getter and setter forwards to the base member, so their behavior is the base
		    /// class's.
		    /// </summary>
		    [BrowsableAttribute(true)]
		    [DefaultValueAttribute((System.Int16) 0)]
		    public new TAlign Align
		    {
			      get
			      {
				        TAlign result = base.Align;
				        return result;
			      }
			      set
			      {base.Align = value;}
		    }
		    
		    public new TAnchors Anchors
		    {
			      get
			      {
				        TAnchors result = base.Anchors;
				        return result;
			      }
			      set
			      {base.Anchors = value;}
		    }
		    /// <summary>
		    /// Forwards the base class's answer unchanged. The other stored_ methods in this class
		    /// follow the same pattern.
		    /// </summary>
		    public new Boolean stored_Anchors()
		    {
			      Boolean result = base.stored_Anchors();
			      return result;
		    }
		    /// <summary>
		    /// Read straight from the field. Writes go through SetAutoScroll, which recreates the
		    /// window on change.
		    /// </summary>
		    [BrowsableAttribute(true)]
		    [DefaultValueAttribute((System.Int16) 0)]
		    public System.Boolean AutoScroll
		    {
			      get
			      {
				        System.Boolean result = this.FAutoScroll;
				        return result;
			      }
			      set
			      {this.SetAutoScroll((System.Boolean) value);}
		    }
		    [BrowsableAttribute(true)]
		    [DefaultValueAttribute(0)]
		    public new TBorderWidth BorderWidth
		    {
			      get
			      {
				        TBorderWidth result = base.BorderWidth;
				        return result;
			      }
			      set
			      {base.BorderWidth = value;}
		    }
		    /// <summary>
		    /// The default of 12 matches the constructor. After a change, reads return the value
		    /// read back from the window, not necessarily the one assigned.
		    /// </summary>
		    [BrowsableAttribute(true)]
		    [DefaultValueAttribute(12)]
		    public System.Int32 ButtonSize
		    {
			      get
			      {
				        System.Int32 result = this.FButtonSize;
				        return result;
			      }
			      set
			      {this.SetButtonSize((System.Int32) value);}
		    }
		    
		    public new TColor Color
		    {
			      get
			      {
				        TColor result = base.Color;
				        return result;
			      }
			      set
			      {base.Color = value;}
		    }
		    public new Boolean stored_Color()
		    {
			      Boolean result = base.stored_Color();
			      return result;
		    }
		    [BrowsableAttribute(true)]
		    public new TSizeConstraints Constraints
		    {
			      get
			      {
				        TSizeConstraints result = base.Constraints;
				        return result;
			      }
			      [param: In]set
			      {base.Constraints = value;}
		    }
		    /// <summary>
		    /// Writes route through SetControl. The field behind the getter can also change through
		    /// ControlChange when a window control is inserted, and through Notification when the
		    /// child is freed.
		    /// </summary>
		    [BrowsableAttribute(true)]
		    public TWinControl Control
		    {
			      get
			      {
				        TWinControl result = this.FControl;
				        return result;
			      }
			      set
			      {this.SetControl((TWinControl) value);}
		    }
		    [BrowsableAttribute(true)]
		    [DefaultValueAttribute((System.Int16) 0)]
		    public new System.Boolean DockSite
		    {
			      get
			      {
				        System.Boolean result = base.DockSite;
				        return result;
			      }
			      set
			      {base.DockSite = value;}
		    }
		    [BrowsableAttribute(true)]
		    [DefaultValueAttribute((System.Int16) (-12))]
		    public new TCursor DragCursor
		    {
			      get
			      {
				        TCursor result = base.DragCursor;
				        return result;
			      }
			      set
			      {base.DragCursor = value;}
		    }
		    [DefaultValueAttribute((System.Int16) 0)]
		    [BrowsableAttribute(true)]
		    public new TDragKind DragKind
		    {
			      get
			      {
				        TDragKind result = base.DragKind;
				        return result;
			      }
			      set
			      {base.DragKind = value;}
		    }
		    [BrowsableAttribute(true)]
		    [DefaultValueAttribute((System.Int16) 0)]
		    public new TDragMode DragMode
		    {
			      get
			      {
				        TDragMode result = base.DragMode;
				        return result;
			      }
			      set
			      {base.DragMode = value;}
		    }
		    /// <summary>
		    /// Writes go through SetDragScroll, which recreates the window on change. The
		    /// constructor starts this at true.
		    /// </summary>
		    [DefaultValueAttribute((System.Int16) (-1))]
		    [BrowsableAttribute(true)]
		    public System.Boolean DragScroll
		    {
			      get
			      {
				        System.Boolean result = this.FDragScroll;
				        return result;
			      }
			      set
			      {this.SetDragScroll((System.Boolean) value);}
		    }
		    
		    public new Boolean Enabled
		    {
			      get
			      {
				        Boolean result = base.Enabled;
				        return result;
			      }
			      set
			      {base.Enabled = value;}
		    }
		    public new Boolean stored_Enabled()
		    {
			      Boolean result = base.stored_Enabled();
			      return result;
		    }
		    
		    public new TFont Font
		    {
			      get
			      {
				        TFont result = base.Font;
				        return result;
			      }
			      set
			      {base.Font = value;}
		    }
		    public new Boolean stored_Font()
		    {
			      Boolean result = base.stored_Font();
			      return result;
		    }
		    /// <summary>
		    /// Like ButtonSize, this returns the window's read-back value once a change has been
		    /// made.
		    /// </summary>
		    [BrowsableAttribute(true)]
		    [DefaultValueAttribute(0)]
		    public System.Int32 Margin
		    {
			      get
			      {
				        System.Int32 result = this.FMargin;
				        return result;
			      }
			      set
			      {this.SetMargin((System.Int32) value);}
		    }
		    /// <summary>
		    /// Besides the style bit, this chooses the axis in UpdatePreferredSize, in CNNotify's
		    /// size reply and position cache, and in AlignControls' fill check.
		    /// </summary>
		    [BrowsableAttribute(true)]
		    [DefaultValueAttribute((System.Int16) 0)]
		    public TPageScrollerOrientation Orientation
		    {
			      get
			      {
				        TPageScrollerOrientation result = this.FOrientation;
				        return result;
			      }
			      set
			      {this.SetOrientation((TPageScrollerOrientation) value);}
		    }
		    [DefaultValueAttribute((System.Int16) (-1))]
		    [BrowsableAttribute(true)]
		    public new System.Boolean ParentBackground
		    {
			      get
			      {
				        System.Boolean result = base.ParentBackground;
				        return result;
			      }
			      set
			      {base.ParentBackground = value;}
		    }
		    [DefaultValueAttribute((System.Int16) (-1))]
		    [BrowsableAttribute(true)]
		    public new System.Boolean ParentColor
		    {
			      get
			      {
				        System.Boolean result = base.ParentColor;
				        return result;
			      }
			      set
			      {base.ParentColor = value;}
		    }
		    [DefaultValueAttribute((System.Int16) (-1))]
		    [BrowsableAttribute(true)]
		    public new System.Boolean ParentFont
		    {
			      get
			      {
				        System.Boolean result = base.ParentFont;
				        return result;
			      }
			      set
			      {
				        base.ParentFont = value;}
		    }
		    [BrowsableAttribute(true)]
		    [DefaultValueAttribute((System.Int16) (-1))]
		    public new System.Boolean ParentShowHint
		    {
			      get
			      {
				        System.Boolean result = base.ParentShowHint;
				        return result;
			      }
			      set
			      {base.ParentShowHint = value;}
		    }
		    [BrowsableAttribute(true)]
		    public new TPopupMenu PopupMenu
		    {
			      get
			      {
				        TPopupMenu result = base.PopupMenu;
				        return result;
			      }
			      set
			      {
				        base.PopupMenu = value;}
		    }
		    /// <summary>
		    /// Returns the cached FPosition, which is refreshed by scroll notifications, alignment
		    /// passes and SetPosition. The window is not queried on each read.
		    /// </summary>
		    [DefaultValueAttribute(0)]
		    [BrowsableAttribute(true)]
		    public System.Int32 Position
		    {
			      get
			      {
				        System.Int32 result = this.FPosition;
				        return result;
			      }
			      set
			      {this.SetPosition((System.Int32) value);}
		    }
		    
		    public new System.Boolean ShowHint
		    {
			      get
			      {Boolean  result = base.ShowHint; return result;}
			      set
			      {base.ShowHint = value;}
		    }
		    
		    public new System.Boolean stored_ShowHint()
		    {System.Boolean result = base.stored_ShowHint(); return result;}
		    [BrowsableAttribute(true)]
		    [DefaultValueAttribute((System.Int16) (-1))]
		    public new TTabOrder TabOrder
		    {
			      get
			      {
				        TTabOrder result = base.TabOrder;
				        return result;
			      }
			      set
			      {base.TabOrder = value;}
		    }
		    [BrowsableAttribute(true)]
		    [DefaultValueAttribute((System.Int16) (-1))]
		    public new System.Boolean TabStop
		    {
			      get
			      {
				        System.Boolean result = base.TabStop;
				        return result;
			      }
			      set
			      {
				        base.TabStop = value;}
		    }
		    
		    public new Boolean Visible
		    {
			      get
			      {
				        Boolean result = base.Visible;
				        return result;
			      }
			      set
			      {base.Visible = value;}
		    }
		    public new Boolean stored_Visible()
		    {
			      Boolean result = base.stored_Visible();
			      return result;
		    }
		    
		    /// <summary>
		    /// Synchronized accessors lock on this instance around the base call. The matching
		    /// event's add and remove forward to the base event, and the same pattern repeats for
		    /// the inherited events below.
		    /// </summary>
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new Elrevia.Vcl.TNotifyEvent get_OnClick()
		    {
			      TNotifyEvent result = base.get_OnClick();
			      return result;
		    }
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new void set_OnClick(Elrevia.Vcl.TNotifyEvent Value)
		    {
			      base.set_OnClick((Elrevia.Vcl.TNotifyEvent) Value);
		    }
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new Boolean stored_OnClick()
		    {
			      Boolean result = base.stored_OnClick();
			      return result;
		    }
		    
		    public new event Elrevia.Vcl.TNotifyEvent OnClick
		    {
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      add
			      {
				        base.OnClick += value;
			      }
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      remove
			      {
				        base.OnClick -= value;
			      }
		    }
		    
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new Elrevia.Vcl.TContextPopupEvent get_OnContextPopup()
		    {Elrevia.Vcl.TContextPopupEvent result = base.get_OnContextPopup(); return result;}
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new void set_OnContextPopup(Elrevia.Vcl.TContextPopupEvent Value)
		    {base.set_OnContextPopup((Elrevia.Vcl.TContextPopupEvent) Value);}
		    
		    public new event Elrevia.Vcl.TContextPopupEvent OnContextPopup
		    {
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      add
			      {
				        base.OnContextPopup += value;
			      }
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      remove
			      {
				        base.OnContextPopup -= value;
			      }
		    }
		    
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new Elrevia.Vcl.TNotifyEvent get_OnDblClick()
		    {
			      TNotifyEvent result = base.get_OnDblClick();
			      return result;
		    }
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new void set_OnDblClick(Elrevia.Vcl.TNotifyEvent Value)
		    {
			      base.set_OnDblClick((Elrevia.Vcl.TNotifyEvent) Value);
		    }
		    
		    public new event Elrevia.Vcl.TNotifyEvent OnDblClick
		    {
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      add
			      {
				        base.OnDblClick += value;
			      }
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      remove
			      {
				        base.OnDblClick -= value;
			      }
		    }
		    
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new Elrevia.Vcl.TDragDropEvent get_OnDragDrop()
		    {
			      TDragDropEvent result = base.get_OnDragDrop();
			      return result;
		    }
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new void set_OnDragDrop(Elrevia.Vcl.TDragDropEvent Value)
		    {
			      base.set_OnDragDrop((Elrevia.Vcl.TDragDropEvent) Value);
		    }
		    
		    public new event Elrevia.Vcl.TDragDropEvent OnDragDrop
		    {
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      add
			      {
				        base.OnDragDrop += value;
			      }
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      remove
			      {
				        base.OnDragDrop -= value;
			      }
		    }
		    
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new Elrevia.Vcl.TDragOverEvent get_OnDragOver()
		    {
			      TDragOverEvent result = base.get_OnDragOver();
			      return result;
		    }
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new void set_OnDragOver(Elrevia.Vcl.TDragOverEvent Value)
		    {
			      base.set_OnDragOver((Elrevia.Vcl.TDragOverEvent) Value);
		    }
		    
		    public new event Elrevia.Vcl.TDragOverEvent OnDragOver
		    {
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      add
			      {
				        base.OnDragOver += value;
			      }
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      remove
			      {
				        base.OnDragOver -= value;
			      }
		    }
		    
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new Elrevia.Vcl.TEndDragEvent get_OnEndDock()
		    {
			      TEndDragEvent result = base.get_OnEndDock();
			      return result;
		    }
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new void set_OnEndDock(Elrevia.Vcl.TEndDragEvent Value)
		    {
			      base.set_OnEndDock((Elrevia.Vcl.TEndDragEvent) Value);
		    }
		    
		    public new event Elrevia.Vcl.TEndDragEvent OnEndDock
		    {
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      add
			      {
				        base.OnEndDock += value;
			      }
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      remove
			      {
				        base.OnEndDock -= value;
			      }
		    }
		    
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new Elrevia.Vcl.TEndDragEvent get_OnEndDrag()
		    {
			      TEndDragEvent result = base.get_OnEndDrag();
			      return result;
		    }
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new void set_OnEndDrag(Elrevia.Vcl.TEndDragEvent Value)
		    {
			      base.set_OnEndDrag((Elrevia.Vcl.TEndDragEvent) Value);
		    }
		    
		    public new event Elrevia.Vcl.TEndDragEvent OnEndDrag
		    {
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      add
			      {
				        base.OnEndDrag += value;
			      }
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      remove
			      {
				        base.OnEndDrag -= value;
			      }
		    }
		    
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new Elrevia.Vcl.TNotifyEvent get_OnEnter()
		    {
			      TNotifyEvent result = base.get_OnEnter();
			      return result;
		    }
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new void set_OnEnter(Elrevia.Vcl.TNotifyEvent Value)
		    {
			      base.set_OnEnter((Elrevia.Vcl.TNotifyEvent) Value);
		    }
		    
		    public new event Elrevia.Vcl.TNotifyEvent OnEnter
		    {
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      add
			      {
				        base.OnEnter += value;
			      }
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      remove
			      {
				        base.OnEnter -= value;
			      }
		    }
		    
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new Elrevia.Vcl.TNotifyEvent get_OnExit()
		    {
			      TNotifyEvent result = base.get_OnExit();
			      return result;
		    }
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new void set_OnExit(Elrevia.Vcl.TNotifyEvent Value)
		    {
			      base.set_OnExit((Elrevia.Vcl.TNotifyEvent) Value);
		    }
		    
		    public new event Elrevia.Vcl.TNotifyEvent OnExit
		    {
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      add
			      {
				        base.OnExit += value;
			      }
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      remove
			      {
				        base.OnExit -= value;
			      }
		    }
		    
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new Elrevia.Vcl.TKeyEvent get_OnKeyDown()
		    {
			      TKeyEvent result = base.get_OnKeyDown();
			      return result;
		    }
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new void set_OnKeyDown(Elrevia.Vcl.TKeyEvent Value)
		    {
			      base.set_OnKeyDown((Elrevia.Vcl.TKeyEvent) Value);
		    }
		    
		    public new event Elrevia.Vcl.TKeyEvent OnKeyDown
		    {
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      add
			      {
				        base.OnKeyDown += value;
			      }
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      remove
			      {
				        base.OnKeyDown -= value;
			      }
		    }
		    
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new Elrevia.Vcl.TKeyPressEvent get_OnKeyPress()
		    {
			      TKeyPressEvent result = base.get_OnKeyPress();
			      return result;
		    }
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new void set_OnKeyPress(Elrevia.Vcl.TKeyPressEvent Value)
		    {
			      base.set_OnKeyPress((Elrevia.Vcl.TKeyPressEvent) Value);
		    }
		    
		    public new event Elrevia.Vcl.TKeyPressEvent OnKeyPress
		    {
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      add
			      {
				        base.OnKeyPress += value;
			      }
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      remove
			      {
				        base.OnKeyPress -= value;
			      }
		    }
		    
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new Elrevia.Vcl.TKeyEvent get_OnKeyUp()
		    {
			      TKeyEvent result = base.get_OnKeyUp();
			      return result;
		    }
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new void set_OnKeyUp(Elrevia.Vcl.TKeyEvent Value)
		    {
			      base.set_OnKeyUp((Elrevia.Vcl.TKeyEvent) Value);
		    }
		    
		    public new event Elrevia.Vcl.TKeyEvent OnKeyUp
		    {
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      add
			      {
				        base.OnKeyUp += value;
			      }
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      remove
			      {
				        base.OnKeyUp -= value;
			      }
		    }
		    
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new Elrevia.Vcl.TMouseWheelEvent get_OnMouseWheel()
		    {
			      TMouseWheelEvent result = base.get_OnMouseWheel();
			      return result;
		    }
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new void set_OnMouseWheel(Elrevia.Vcl.TMouseWheelEvent Value)
		    {
			      base.set_OnMouseWheel((Elrevia.Vcl.TMouseWheelEvent) Value);
		    }
		    
		    public new event Elrevia.Vcl.TMouseWheelEvent OnMouseWheel
		    {
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      add
			      {
				        base.OnMouseWheel += value;
			      }
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      remove
			      {
				        base.OnMouseWheel -= value;
			      }
		    }
		    
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new Elrevia.Vcl.TNotifyEvent get_OnResize()
		    {
			      TNotifyEvent result = base.get_OnResize();
			      return result;
		    }
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new void set_OnResize(Elrevia.Vcl.TNotifyEvent Value)
		    {
			      base.set_OnResize((Elrevia.Vcl.TNotifyEvent) Value);
		    }
		    
		    public new event Elrevia.Vcl.TNotifyEvent OnResize
		    {
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      add
			      {
				        base.OnResize += value;
			      }
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      remove
			      {
				        base.OnResize -= value;
			      }
		    }
		    
		    /// <summary>
		    /// OnScroll is backed by a single field, FOnScroll, rather than a list of handlers.
		    /// </summary>
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public Elrevia.Vcl.TPageScrollEvent get_OnScroll()
		    {
			      TPageScrollEvent result = this.FOnScroll;
			      return result;
		    }
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public void set_OnScroll(Elrevia.Vcl.TPageScrollEvent Value)
		    {
			      this.FOnScroll = Value;
		    }
		    
		    /// <summary>
		    /// Adding a handler replaces any previous one instead of combining them.
		    /// </summary>
		    public event Elrevia.Vcl.TPageScrollEvent OnScroll
		    {
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      add
			      {this.set_OnScroll(value);}
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      remove
			      {
				        // The field is cleared only when the given delegate is the one stored.
				        // Removing any other delegate changes nothing.
				        if ((System.Object) this.get_OnScroll() == (System.Object) value)
				        {
					          this.set_OnScroll((Elrevia.Vcl.TPageScrollEvent) null);
				        }
			      }
		    }
		    
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new Elrevia.Vcl.TStartDockEvent get_OnStartDock()
		    {
			      TStartDockEvent result = base.get_OnStartDock();
			      return result;
		    }
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new void set_OnStartDock(Elrevia.Vcl.TStartDockEvent Value)
		    {
			      base.set_OnStartDock((Elrevia.Vcl.TStartDockEvent) Value);
		    }
		    
		    public new event Elrevia.Vcl.TStartDockEvent OnStartDock
		    {
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      add
			      {
				        base.OnStartDock += value;
			      }
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      remove
			      {
				        base.OnStartDock -= value;
			      }
		    }
		    
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new Elrevia.Vcl.TStartDragEvent get_OnStartDrag()
		    {
			      TStartDragEvent result = base.get_OnStartDrag();
			      return result;
		    }
		    [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
		    public new void set_OnStartDrag(Elrevia.Vcl.TStartDragEvent Value)
		    {
			      base.set_OnStartDrag((Elrevia.Vcl.TStartDragEvent) Value);
		    }
		    
		    public new event Elrevia.Vcl.TStartDragEvent OnStartDrag
		    {
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      add
			      {
				        base.OnStartDrag += value;
			      }
			      [MethodImpl((System.Runtime.CompilerServices.MethodImplOptions.Synchronized))]
			      remove
			      {
				        base.OnStartDrag -= value;
			      }
		    }
		    /// <summary>
		    /// Forces the ComCtrls unit's static constructor to run before this class is used, so
		    /// the ComCtrls helpers called here have their static state ready.
		    /// </summary>
		    static TPageScroller()
		    {
			      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
		    }
		    
		    /// <summary>
		    /// Builds the shift state passed to Scroll. ssLeft is always present, and bits 1, 2 and
		    /// 4 of the key flags add Shift, Ctrl and Alt. Example: Keys 3 gives ssLeft, ssShift
		    /// and ssCtrl, and Keys 0 gives ssLeft alone. Any other bits are ignored.
		    /// </summary>
		    private static TShiftState KeysToShiftState(System.UInt16 Keys)
		    {
			      TShiftState result = TShiftState.ssLeft;
			      if ((Keys & 1) != 0)
			      {
				        result |= TShiftState.ssShift;
			      }
			      if ((Keys & 2) != 0)
			      {
				        result |= TShiftState.ssCtrl;
			      }
			      if ((Keys & 4) != 0)
			      {
				        result |= TShiftState.ssAlt;
			      }
			      return result;
		    }
	  }
}
