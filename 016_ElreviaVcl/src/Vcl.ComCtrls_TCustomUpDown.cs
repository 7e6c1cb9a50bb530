/*
 * Wraps a native up-down window class as a VCL-style control. CreateParams turns the alignment,
 * orientation, arrow-key, thousands and wrap fields into style bits, and CreateWnd then sends the
 * range, position, increment and any attached control to the new window. The setters keep the
 * fields as the source of truth: they send a message at once when a handle exists, and otherwise
 * leave the value for the next CreateWnd. Changes coming from the window pass through CNNotify,
 * DoCanChange and CanChange, where OnChanging and OnChangingEx can veto them. Scroll messages fire
 * OnClick and resync FPosition, and a nested factory builds instances for an owner.
 */
namespace Elrevia.Vcl
{
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
public partial class TCustomUpDown : TWinControl
{
#region Methods
    /// <summary>
    /// Rebuilds the native state from the fields after the window exists, so that state survives
    /// RecreateWnd calls from the style setters.
    /// </summary>
    [System.Security.Permissions.UIPermission(System.Security.Permissions.SecurityAction.LinkDemand, Window=System.Security.Permissions.UIPermissionWindow.AllWindows)]
    protected internal override void CreateWnd()
    {
        // Width read before the base window is made, so it can be put back after the associate is
        // attached.
        int SaveWidth;
        // One-element acceleration array; only its first entry is read back and rewritten below.
        _UDACCEL[] uda = new _UDACCEL[1] {default(_UDACCEL)};
        
        SaveWidth = Width;
        base.CreateWnd();
        // The associate is attached before the range and position are sent, because SetAssociate
        // only stores the field when no handle was allocated yet.
        if (FAssociate != null)
        {
            // Resize compensation runs first; it sends message 1129 itself, and the next line
            // repeats it with the same handle.
            UndoAutoResizing(FAssociate);
            Windows.SendMessage(Handle, 1129U, FAssociate.Handle, System.IntPtr.Zero);
        }
        // Restores the width captured before window creation and attachment, which may have
        // changed it.
        Width = SaveWidth;
        // Packs Max into the low word and Min into the high word, e.g. Min 0 and Max 100 give 100;
        // negative shorts keep their 16-bit pattern through the ushort cast.
        Windows.SendMessage(Handle, 1125U, System.IntPtr.Zero, THandleHelper.op_Implicit(Windows.MakeLong((ushort)Max, (ushort)Min)));
        // Position goes in the low word with a zero high word.
        Windows.SendMessage(Handle, 1127U, System.IntPtr.Zero, THandleHelper.op_Implicit(Windows.MakeLong((ushort)FPosition, 0)));
        {
            // The struct is boxed because SendGetStructMessage fills it through an object
            // reference; it is unboxed back into the array afterwards.
            object _copyobj = uda[0];
            
            System.IntPtr _resobj = Messages.SendGetStructMessage(Handle, 1132U, THandleHelper.op_Implicit((byte)1), ref _copyobj, false);
            
            uda[0] = (_UDACCEL)_copyobj;
        }
        // Only the step size of the first acceleration entry is replaced; the other fields keep
        // what the window returned, and the entry is then written back with 1131.
        uda[0].nInc = (uint)Increment;
        Messages.SendStructMessage(Handle, 1131U, THandleHelper.op_Implicit((byte)1), uda[0]);
    }
    
    /// <summary>
    /// The style bits are collected from the fields here, which is why the style setters have to
    /// call RecreateWnd for a change to take effect.
    /// </summary>
    protected internal override unsafe void CreateParams(ref TCreateParams Params)
    {
        Elrevia.Vcl.Units.ComCtrls.InitCommonControl(16);
        base.CreateParams(ref Params);
        // This bit is always set, whatever the fields hold.
        Params.Style = Params.Style | 0x00000002;
        if (FAlignButton == TUDAlignButton.udRight)
        {
            // Right and left alignment are exclusive: any value other than udRight takes the else
            // branch.
            Params.Style = Params.Style | 0x00000004;
        }
        else
        {
            Params.Style = Params.Style | 0x00000008;
        }
        if (FOrientation == TUDOrientation.udHorizontal)
        {
            Params.Style = Params.Style | 0x00000040;
        }
        if (FArrowKeys)
        {
            Params.Style = Params.Style | 0x00000020;
        }
        // The bit is added when Thousands is false, so the default of true leaves it clear.
        if (!FThousands)
        {
            Params.Style = Params.Style | 0x00000080;
        }
        if (FWrap)
        {
            Params.Style = Params.Style | 0x00000001;
        }
        // Subclasses the native "msctls_updown32" class into Params before its class style is
        // adjusted below.
        CreateSubClass(ref Params, "msctls_updown32");
        {
            TWndClassInfo* _ptr_WindowClass;
            // The window class record is pinned so its style can be changed in place; the two
            // lowest bits are cleared and bit 3 is set.
            fixed (TWndClassInfo* _ptr_WindowClass_fixed = &Params.WindowClass)
            {
                _ptr_WindowClass = _ptr_WindowClass_fixed;
                _ptr_WindowClass->style = _ptr_WindowClass->style & 0xFFFFFFFC | 0x00000008;
            }
        }
    }
    
    /// <summary>
    /// Raises OnClick with the button that was inferred from a scroll position change; nothing
    /// happens if no handler is set.
    /// </summary>
    protected internal virtual void Click(TUDBtnType Button)
    {
        if (FOnClick != null)
        {
            FOnClick(this, Button);
        }
    }
    
    /// <summary>
    /// When the parent's children are mirrored, the button side is swapped. SetAlignButton then
    /// recreates the window so the new side is applied.
    /// </summary>
    [Elrevia.Delphi.MessageMethodAttribute(45118)]
    public virtual void CMAllChildrenFlipped(ref TMessage Message)
    {
        if (FAlignButton == TUDAlignButton.udRight)
        {
            SetAlignButton(TUDAlignButton.udLeft);
        }
        else
        {
            SetAlignButton(TUDAlignButton.udRight);
        }
    }
    
    /// <summary>
    /// Handles the window's notification and answers only code -722, letting other codes pass
    /// without setting a result.
    /// </summary>
    [Elrevia.Delphi.MessageMethodAttribute(48206)]
    public virtual void CNNotify(ref TWMNotifyUD Message)
    {
        _NM_UPDOWN updown = Message.NMUpDown;
        
        // The proposed value is iPos + iDelta truncated to short, e.g. 10 and 1 give 11. A result
        // of 1 is returned when DoCanChange refuses the change and 0 when it allows it.
        if (updown.hdr.code == -722)
        {
            ((TWMNoParams)Message).Result = THandleHelper.op_Implicit(!DoCanChange((short)(updown.iPos + updown.iDelta), (short)updown.iDelta) ? 1 : 0);
        }
    }
    
    /// <summary>
    /// Starts from true and lets OnChanging and then OnChangingEx change it. The second handler
    /// sees and may overturn the first handler's answer.
    /// </summary>
    protected internal virtual bool CanChange()
    {
        bool Result = true;
        TUpDownDirection Direction;
        
        Direction = TUpDownDirection.updNone;
        // A step that moves further past a bound is reported as updNone. For example, with Max
        // 100, a new value of 105 with delta +5 is updNone, 50 with delta -1 is updDown, and any
        // zero delta stays updNone.
        if ((FNewValue < Min && FNewValueDelta < 0) || (FNewValue > Max && FNewValueDelta > 0))
        {
            Direction = TUpDownDirection.updNone;
        }
        else
        {
            if (FNewValueDelta < 0)
            {
                Direction = TUpDownDirection.updDown;
            }
            else
            {
                if (FNewValueDelta > 0)
                {
                    Direction = TUpDownDirection.updUp;
                }
            }
        }
        if (FOnChanging != null)
        {
            FOnChanging(this, ref Result);
        }
        if (FOnChangingEx != null)
        {
            FOnChangingEx(this, ref Result, FNewValue, Direction);
        }
        return Result;
    }
    
    /// <summary>
    /// Stores the proposed value and delta in fields so that CanChange, which takes no arguments,
    /// can read them. Used both for window notifications and for SetPosition.
    /// </summary>
    protected internal bool DoCanChange(short NewVal, short Delta)
    {
        bool Result;
        
        FNewValue = NewVal;
        FNewValueDelta = Delta;
        Result = CanChange();
        return Result;
    }
    
    /// <summary>
    /// Walks the class chain from ClassType upward by name, so a class is found without being
    /// referenced as a type. It returns false when the chain ends in null without a match.
    /// </summary>
    private static bool ClassInheritsFrom([Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassInfoHandle))] Elrevia.Delphi.ClassInfoHandle ClassType, [System.Runtime.InteropServices.In] string Name)
    {
        while (ClassType != null)
        {
            if (Elrevia.Delphi.TObjectHelper.ClassNameIs(ClassType, Name))
            {
                return true;
            }
            ClassType = Elrevia.Delphi.TObjectHelper.ClassParent(ClassType);
        }
        return false;
    }
    
    /// <summary>
    /// When the attached control is destroyed, the link is cleared: in the window with a zero
    /// handle if one exists, and always in the field, so FAssociate never points to a freed
    /// control.
    /// </summary>
    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
        base.Notification(AComponent, Operation);
        if (Operation == TOperation.opRemove && object.Equals(AComponent, FAssociate))
        {
            if (HandleAllocated())
            {
                Windows.SendMessage(Handle, 1129U, System.IntPtr.Zero, System.IntPtr.Zero);
            }
            FAssociate = null;
        }
    }
    
    /// <summary>
    /// Sets defaults matching what CreateParams and CreateWnd will send: range 0 to 100, position
    /// 0, step 1, right-aligned, vertical, arrow keys and thousands on, wrap off.
    /// </summary>
    public TCustomUpDown(Component AOwner)
        : base(AOwner)
    {
        Width = Windows.GetSystemMetrics(2);
        Height = Windows.GetSystemMetrics(20);
        // Height becomes one and a half times the metric, using integer division, e.g. 16 gives 24
        // and 17 gives 25.
        Height += Height / 2;
        FArrowKeys = true;
        FWrap = false;
        FPosition = 0;
        FMin = 0;
        FMax = 100;
        FIncrement = 1;
        FAlignButton = TUDAlignButton.udRight;
        FOrientation = TUDOrientation.udVertical;
        FThousands = true;
        // Removes csDoubleClicks from the control style set.
        ControlStyle = ControlStyle & ~TControlStyle.csDoubleClicks;
    }
    
    /// <summary>
    /// Synchronized accessors lock on the instance, so reads and writes of the handler field are
    /// serialised with the add and remove accessors.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal TUDChangingEvent get_OnChanging()
    {
        TUDChangingEvent Result = FOnChanging;
        
        return Result;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal void set_OnChanging(TUDChangingEvent Value)
    {
        FOnChanging = Value;
    }
    
    /// <summary>
    /// Add replaces the stored handler rather than combining delegates, so only the last one added
    /// is kept; remove strips the given delegate from the stored one.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    protected internal event TUDChangingEvent OnChanging
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            set_OnChanging(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            set_OnChanging((TUDChangingEvent)System.Delegate.Remove(FOnChanging, value));
        }
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal TUDChangingEventEx get_OnChangingEx()
    {
        TUDChangingEventEx Result = FOnChangingEx;
        
        return Result;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal void set_OnChangingEx(TUDChangingEventEx Value)
    {
        FOnChangingEx = Value;
    }
    
    /// <summary>
    /// Same single-handler rule as OnChanging: add overwrites and remove uses Delegate.Remove.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    protected internal event TUDChangingEventEx OnChangingEx
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            set_OnChangingEx(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            set_OnChangingEx((TUDChangingEventEx)System.Delegate.Remove(FOnChangingEx, value));
        }
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal TUDClickEvent get_OnClick()
    {
        TUDClickEvent Result = FOnClick;
        
        return Result;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal void set_OnClick(TUDClickEvent Value)
    {
        FOnClick = Value;
    }
    
    /// <summary>
    /// Same single-handler rule: adding a second OnClick handler replaces the first.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    protected internal event TUDClickEvent OnClick
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            set_OnClick(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            set_OnClick((TUDClickEvent)System.Delegate.Remove(FOnClick, value));
        }
    }
    
    /// <summary>
    /// Lets the default handler run first, then for scroll code 4 compares the new position with
    /// the last known FPosition to decide the clicked button.
    /// </summary>
    [Elrevia.Delphi.MessageMethodAttribute(48404)]
    public virtual void WMHScroll(ref TWMScroll Message)
    {
        object msg = Message;
        DefaultHandler(ref msg);
        Message = msg as TWMScroll;
        if (Message.ScrollCode == 4)
        {
            // A larger position means btNext and a smaller one btPrev. An equal position fires no
            // click, but FPosition is still stored below.
            if (Message.Pos > FPosition)
            {
                Click(TUDBtnType.btNext);
            }
            else
            {
                if (Message.Pos < FPosition)
                {
                    Click(TUDBtnType.btPrev);
                }
            }
            FPosition = Message.Pos;
        }
    }
    
    /// <summary>
    /// After the inherited sizing, the whole client area is invalidated with no background erase so
    /// it is repainted at the new size.
    /// </summary>
    [Elrevia.Delphi.MessageMethodAttribute(5)]
    public virtual void WMSize(ref TWMSize Message)
    {
        TRect er = default(TRect);
        
        base.WMSize(ref Message);
        er = ClientRect;
        Windows.InvalidateRect(Handle, ref er, (Elrevia.Delphi.LongBool)0);
    }
    
    /// <summary>
    /// Same logic as WMHScroll, for the vertical scroll message.
    /// </summary>
    [Elrevia.Delphi.MessageMethodAttribute(48405)]
    public virtual void WMVScroll(ref TWMScroll Message)
    {
        object msg = Message;
        DefaultHandler(ref msg);
        Message = msg as TWMScroll;
        if (Message.ScrollCode == 4)
        {
            if (Message.Pos > FPosition)
            {
                Click(TUDBtnType.btNext);
            }
            else
            {
                if (Message.Pos < FPosition)
                {
                    Click(TUDBtnType.btPrev);
                }
            }
            FPosition = Message.Pos;
        }
    }
    
    /// <summary>
    /// Measures how attaching the control with message 1129 changes its width and left edge. It
    /// then grows the width by the amount it shrank and moves the left edge opposite to its shift.
    /// For example, width 100 at left 10 becoming 85 at left 10 gives width 115 at left 10. Needs
    /// Handle, so callers use it only when a window exists.
    /// </summary>
    internal void UndoAutoResizing(TWinControl Value)
    {
        int OldWidth;
        int OldLeft;
        int NewWidth;
        int NewLeft;
        
        OldWidth = Value.Width;
        OldLeft = Value.Left;
        Windows.SendMessage(Handle, 1129U, Value.Handle, System.IntPtr.Zero);
        NewWidth = Value.Width;
        NewLeft = Value.Left;
        Value.Width = OldWidth + (OldWidth - NewWidth);
        Value.Left = OldLeft - (NewLeft - OldLeft);
    }
    
    /// <summary>
    /// Refuses a control already attached to a sibling up-down, detaches the current one, and then
    /// attaches Value only if it qualifies. A null Value just detaches.
    /// </summary>
    internal void SetAssociate(TWinControl Value)
    {
        if (Value != null)
        {
            int i = 0;
            // One past the last index, so the loop visits every child of Parent.
            int stop = ((Parent).ControlCount - 1) + 1;
            
            while (i != stop)
            {
                if ((Parent).get_Controls(i) is TCustomUpDown && !object.Equals((Parent).get_Controls(i), this) && object.Equals(((TCustomUpDown)(Parent).get_Controls(i)).Associate, Value))
                {
                    // Raises the sUDAssociated resource message formatted with the control's name
                    // and the name of the up-down that already holds it.
                    throw ExceptionHelper.CreateResFmt(Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ComStrs), "Elrevia.Vcl.ComStrs:sUDAssociated"), new object[2] {(Value).Name, (Parent).get_Controls(i).Name});
                }
                i = i + 1;
            }
        }
        // The old associate is unlinked before the new one is checked, so a rejected Value still
        // leaves the control with no associate.
        if (FAssociate != null)
        {
            if (HandleAllocated())
            {
                Windows.SendMessage(Handle, 1129U, System.IntPtr.Zero, System.IntPtr.Zero);
            }
            FAssociate = null;
        }
        // Only siblings with the same Parent qualify. Up-downs, tree views, list views and classes
        // named TDBEdit or TDBMemo anywhere in their chain are refused, and a refusal is silent
        // with FAssociate left null.
        if (Value != null && object.Equals(Value.Parent, Parent) && !(Value is TCustomUpDown) && !(Value is TCustomTreeView) && !(Value is TCustomListView) && !ClassInheritsFrom((Value).ClassType(), "TDBEdit") && !ClassInheritsFrom((Value).ClassType(), "TDBMemo"))
        {
            // Without a handle only the field is stored; CreateWnd attaches it later.
            if (HandleAllocated())
            {
                UndoAutoResizing(Value);
                Windows.SendMessage(Handle, 1129U, (Value).Handle, System.IntPtr.Zero);
            }
            FAssociate = Value;
            // An edit associate is shown the current FPosition as text at once.
            if ((Value as TCustomEdit) != null)
            {
                ((TCustomEdit)Value).Text = Elrevia.Vcl.Units.SysUtils.IntToStr(FPosition);
            }
        }
    }
    
    /// <summary>
    /// With a window, the position is read back from it, its low 16 bits are taken as signed (e.g.
    /// 0xFFFE gives -2), and the result is cached in FPosition. Without a window, the cached field
    /// is returned.
    /// </summary>
    internal short GetPosition()
    {
        short Result;
        
        if (HandleAllocated())
        {
            Result = (short)(ushort)THandleHelper.op_Implicit(Windows.SendMessage(Handle, 1128U, System.IntPtr.Zero, System.IntPtr.Zero));
            FPosition = Result;
        }
        else
        {
            Result = FPosition;
        }
        return Result;
    }
    
    /// <summary>
    /// Both bounds are sent together because the message carries Max and Min in one packed value;
    /// an unchanged value sends nothing.
    /// </summary>
    internal void SetMin(short Value)
    {
        if (Value != FMin)
        {
            FMin = Value;
            if (HandleAllocated())
            {
                Windows.SendMessage(Handle, 1125U, System.IntPtr.Zero, THandleHelper.op_Implicit(Windows.MakeLong((ushort)Max, (ushort)Min)));
            }
        }
    }
    
    internal void SetMax(short Value)
    {
        if (Value != FMax)
        {
            FMax = Value;
            if (HandleAllocated())
            {
                Windows.SendMessage(Handle, 1125U, System.IntPtr.Zero, THandleHelper.op_Implicit(Windows.MakeLong((ushort)Max, (ushort)Min)));
            }
        }
    }
    
    /// <summary>
    /// Only the first acceleration entry's step is changed, by reading the table from the window
    /// and writing it back. Without a handle, the field alone carries the value to CreateWnd.
    /// </summary>
    internal void SetIncrement(int Value)
    {
        _UDACCEL[] uda = new _UDACCEL[1] {default(_UDACCEL)};
        
        if (Value != FIncrement)
        {
            FIncrement = Value;
            if (HandleAllocated())
            {
                {
                    object _copyobj = uda[0];
                    
                    System.IntPtr _resobj = Messages.SendGetStructMessage(Handle, 1132U, THandleHelper.op_Implicit((byte)1), ref _copyobj, false);
                    
                    uda[0] = (_UDACCEL)_copyobj;
                }
                uda[0].nInc = (uint)Value;
                Messages.SendStructMessage(Handle, 1131U, THandleHelper.op_Implicit((byte)1), uda[0]);
            }
        }
    }
    
    /// <summary>
    /// Outside design mode a change must pass DoCanChange, with delta Value - FPosition truncated
    /// to short, e.g. FPosition 3 and Value 8 give delta 5. A vetoed change leaves FPosition and
    /// the window as they were.
    /// </summary>
    internal void SetPosition(short Value)
    {
        if (Value != FPosition)
        {
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 || DoCanChange(Value, ((short)(Value - FPosition))))
            {
                FPosition = Value;
                // Here the edit associate's text is refreshed only in design mode.
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 && FAssociate != null && (FAssociate as TCustomEdit) != null)
                {
                    ((TCustomEdit)FAssociate).Text = Elrevia.Vcl.Units.SysUtils.IntToStr(FPosition);
                }
                if (HandleAllocated())
                {
                    Windows.SendMessage(Handle, 1127U, System.IntPtr.Zero, THandleHelper.op_Implicit(Windows.MakeLong((ushort)FPosition, 0)));
                }
            }
        }
    }
    
    /// <summary>
    /// Style-bound setters detach the associate before RecreateWnd, since CreateParams reads the
    /// new field and CreateWnd re-attaches FAssociate.
    /// </summary>
    internal void SetAlignButton(TUDAlignButton Value)
    {
        if (Value != FAlignButton)
        {
            FAlignButton = Value;
            if (HandleAllocated())
            {
                Windows.SendMessage(Handle, 1129U, System.IntPtr.Zero, System.IntPtr.Zero);
            }
            RecreateWnd();
        }
    }
    
    internal void SetOrientation(TUDOrientation Value)
    {
        if (Value != FOrientation)
        {
            FOrientation = Value;
            // Swaps width and height to match the new orientation, e.g. 16x24 becomes 24x16,
            // except while loading or updating, when stored bounds are kept.
            if ((TComponentHelper.get_ComponentState(this) & (TComponentState.csLoading | TComponentState.csUpdating)) == 0)
            {
                SetBounds(Left, Top, Height, Width);
            }
            if (HandleAllocated())
            {
                Windows.SendMessage(Handle, 1129U, System.IntPtr.Zero, System.IntPtr.Zero);
            }
            RecreateWnd();
        }
    }
    
    /// <summary>
    /// Detaches and recreates, like the other style-bound setters.
    /// </summary>
    internal void SetArrowKeys(bool Value)
    {
        if (Value != FArrowKeys)
        {
            FArrowKeys = Value;
            if (HandleAllocated())
            {
                Windows.SendMessage(Handle, 1129U, System.IntPtr.Zero, System.IntPtr.Zero);
            }
            RecreateWnd();
        }
    }
    
    /// <summary>
    /// Detaches and recreates, like the other style-bound setters.
    /// </summary>
    internal void SetThousands(bool Value)
    {
        if (Value != FThousands)
        {
            FThousands = Value;
            if (HandleAllocated())
            {
                Windows.SendMessage(Handle, 1129U, System.IntPtr.Zero, System.IntPtr.Zero);
            }
            RecreateWnd();
        }
    }
    
    /// <summary>
    /// Detaches and recreates, like the other style-bound setters.
    /// </summary>
    internal void SetWrap(bool Value)
    {
        if (Value != FWrap)
        {
            FWrap = Value;
            if (HandleAllocated())
            {
                Windows.SendMessage(Handle, 1129U, System.IntPtr.Zero, System.IntPtr.Zero);
            }
            RecreateWnd();
        }
    }
    
    protected internal TUDAlignButton AlignButton
    {
        get
        {
            TUDAlignButton Result = FAlignButton;
            
            return Result;
        }
        set
        {
            SetAlignButton(value);
        }
    }
    
    protected internal bool ArrowKeys
    {
        get
        {
            bool Result = FArrowKeys;
            
            return Result;
        }
        set
        {
            SetArrowKeys(value);
        }
    }
    
    protected internal TWinControl Associate
    {
        get
        {
            TWinControl Result = FAssociate;
            
            return Result;
        }
        set
        {
            SetAssociate(value);
        }
    }
    
    protected internal short Min
    {
        get
        {
            short Result = FMin;
            
            return Result;
        }
        set
        {
            SetMin(value);
        }
    }
    
    protected internal short Max
    {
        get
        {
            short Result = FMax;
            
            return Result;
        }
        set
        {
            SetMax(value);
        }
    }
    
    protected internal int Increment
    {
        get
        {
            int Result = FIncrement;
            
            return Result;
        }
        set
        {
            SetIncrement(value);
        }
    }
    
    protected internal TUDOrientation Orientation
    {
        get
        {
            TUDOrientation Result = FOrientation;
            
            return Result;
        }
        set
        {
            SetOrientation(value);
        }
    }
    
    /// <summary>
    /// Unlike the other getters, this one reads from the window when a handle exists, because the
    /// user can change the value through the buttons without a setter running.
    /// </summary>
    protected internal short Position
    {
        get
        {
            short Result = GetPosition();
            
            return Result;
        }
        set
        {
            SetPosition(value);
        }
    }
    
    protected internal bool Thousands
    {
        get
        {
            bool Result = FThousands;
            
            return Result;
        }
        set
        {
            SetThousands(value);
        }
    }
    
    protected internal bool Wrap
    {
        get
        {
            bool Result = FWrap;
            
            return Result;
        }
        set
        {
            SetWrap(value);
        }
    }
#endregion Methods

/// <summary>
/// Factory that creates TCustomUpDown instances for an owner through the overridden CreateInstance,
/// and publishes one shared instance.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[System.CLSCompliant(false)]
public class UpDownClassFactory : TWinControl.mi
{
    public static UpDownClassFactory sharedInstance;
    
    public override object CreateInstance(Component AOwner)
    {
        object Result;
        
        {
            TCustomUpDown o;
            
            o = new TCustomUpDown(AOwner);
            Result = o;
        }
        return Result;
    }
    
    public UpDownClassFactory()
    {
        FInstanceTypeHandle = typeof(Elrevia.Vcl.TCustomUpDown).TypeHandle;
        FClassParent = TWinControl.mi.arx;
    }
    
    /// <summary>
    /// Builds the shared instance and forces TCustomUpDown's static constructor to run, so ComCtrls
    /// is initialised before any instance is created.
    /// </summary>
    static UpDownClassFactory()
    {
        sharedInstance = new UpDownClassFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TCustomUpDown).TypeHandle);
    }
}
    
    /// <summary>
    /// Runs the ComCtrls unit's class constructor before this class is first used.
    /// </summary>
    static TCustomUpDown()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
    }
}

}
