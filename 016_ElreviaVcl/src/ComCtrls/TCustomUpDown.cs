/*
 * Wraps the native up-down common control as a window control that keeps its own copy of range,
 * position, increment and style settings, and pushes them to the window whenever a handle exists.
 * Setters write the field first and send a message only when HandleAllocated is true, so values
 * set before the window exists are applied later by CreateWnd. Settings that become window styles
 * detach the buddy and call RecreateWnd, and CreateWnd then reattaches FAssociate. Position
 * changes made in code outside design time, and those reported through the control's notification,
 * pass through DoCanChange and CanChange, where the OnChanging and OnChangingEx handlers can
 * refuse them.
 */
namespace Elrevia.Vcl.ComCtrls
{
    using System;
    using Elrevia.Delphi;
    using Elrevia.Vcl.CommCtrl;
    using Elrevia.Vcl.ComStrs;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Registry;
    using Elrevia.Vcl.RTLConsts;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Variants;
    using Elrevia.Vcl.Windows;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using Elrevia.Vcl;
    
    public partial class TCustomUpDown : TWinControl
    {
        /// <summary>
        /// Attaches Control as the buddy window, then reacts to the size and position change that
        /// the attach caused. diff is how much the width shrank and diff2 is how far the left edge
        /// moved, and each is applied again from the starting values. For example, a width of 100
        /// cut to 80 ends as 120, and a left of 10 moved to 30 ends as -10. Callers send the buddy
        /// message again afterwards.
        /// </summary>
        internal void UpdateControlPos(TWinControl Control)
        {
            int width = Control.Width;
            int left = Control.Left;
            Windows.Unit.SendMessage(Handle, CommCtrl.Unit.UDM_SETBUDDY, (int)Control.Handle, 0);
            int diff;
            int diff2;
            diff = width - Control.Width;
            diff2 = Control.Left - left;
            Control.Width = width + diff;
            Control.Left = left - diff2;
        }
        
        /// <summary>
        /// Changes the buddy control. Before anything is detached, it scans Parent's controls and
        /// raises the sUDAssociated error, formatted with Value's name and the other control's
        /// name, if another up-down on the same parent already has Value as its associate. Parent
        /// must therefore be set whenever Value is not null. Assigning null only detaches.
        /// </summary>
        internal void SetAssociate(TWinControl Value)
        {
            ClassReference e;
            if (Value != null)
            {
                int i;
                i = 0;
                while( i < Parent.ControlCount )
                {
                    // Skips this instance, so reassigning the current associate does not trip the
                    // duplicate check.
                    if (Parent.get_Controls(i) is TCustomUpDown && !object.Equals((object)Parent.get_Controls(i), (object)this) && object.Equals((object)((TCustomUpDown)Parent.get_Controls(i)).Associate, (object)Value))
                    {
                        e = Elrevia.Delphi.Units.System.GetClassFromTypeHandle(typeof(Exception).TypeHandle);
                        object[] temp = new object[2] { Value.Name, Parent.get_Controls(i).Name };
                        throw ExceptionHelper.CreateFmt(e, Elrevia.Delphi.Units.System.LoadResString(typeof(ComStrs.Unit), "Elrevia.Vcl.ComStrs:sUDAssociated"), temp);
                    }
                    ++i;
                }
            }
            // The old buddy is detached even if Value then fails the checks below, so an
            // unsuitable Value leaves no associate and raises no error.
            if (FAssociate != null)
            {
                if (HandleAllocated())
                    Windows.Unit.SendMessage(Handle, CommCtrl.Unit.UDM_SETBUDDY, 0, 0);
                FAssociate = null;
            }
            // Value is kept only if it shares this control's parent and is not an up-down, tree
            // view or list view. It also must not be a class named TDBEdit or TDBMemo or derived
            // from one; those are matched by name through ClassNameIsAscendant.
            if (Value != null)
                if (object.Equals((object)Value.Parent, (object)Parent) && !(Value is TCustomUpDown) && !(Value is TCustomTreeView) && !(Value is TCustomListView) && !ClassNameIsAscendant(TObjectHelper.ClassType(Value), "TDBEdit") && !ClassNameIsAscendant(TObjectHelper.ClassType(Value), "TDBMemo"))
                {
                    // Without a handle only FAssociate is stored; CreateWnd does the positioning
                    // and sends the buddy message once the window exists.
                    if (HandleAllocated())
                    {
                        UpdateControlPos(Value);
                        Windows.Unit.SendMessage(Handle, CommCtrl.Unit.UDM_SETBUDDY, (int)Value.Handle, 0);
                    }
                    FAssociate = Value;
                    // An edit associate gets the cached position as text at once, so FPosition 42
                    // writes "42".
                    if (Value is TCustomEdit)
                        ((TCustomEdit)Value).Text = Elrevia.Vcl.Units.SysUtils.IntToStr((int)FPosition);
                }
        }
        
        /// <summary>
        /// With a handle, returns the window's current position and refreshes the FPosition cache
        /// with it, so a later CreateWnd reapplies the latest value. Without a handle, the cached
        /// field is returned.
        /// </summary>
        internal short GetPosition()
        {
            short result;
            if (HandleAllocated())
            {
                // The message result is cut to 16 bits by the unchecked cast to fit the short
                // position.
                result = unchecked((short)Windows.Unit.SendMessage(Handle, CommCtrl.Unit.UDM_GETPOS, 0, 0));
                FPosition = result;
            }
            else
                result = FPosition;
            return result;
        }
        
        /// <summary>
        /// MakeLong packs FMax into the low word and FMin into the high word of lParam. SetMax uses
        /// the same packing, so both bounds are always resent together, and neither setter compares
        /// the new bound with the other one.
        /// </summary>
        internal void SetMin(short Value)
        {
            if (Value != FMin)
            {
                FMin = Value;
                if (HandleAllocated())
                    Windows.Unit.SendMessage(Handle, CommCtrl.Unit.UDM_SETRANGE, 0, (int)Windows.Unit.MakeLong((ushort)FMax, (ushort)FMin));
            }
        }
        
        /// <summary>
        /// Same steps as SetMin: an unchanged value is ignored; otherwise the field is stored and
        /// the whole range resent when a handle exists.
        /// </summary>
        internal void SetMax(short Value)
        {
            if (Value != FMax)
            {
                FMax = Value;
                if (HandleAllocated())
                    Windows.Unit.SendMessage(Handle, CommCtrl.Unit.UDM_SETRANGE, 0, (int)Windows.Unit.MakeLong((ushort)FMax, (ushort)FMin));
            }
        }
        
        /// <summary>
        /// Changes the step per button press. With a handle, the first acceleration entry is read
        /// back from the control, only its nInc is replaced, and the entry is sent back, so the
        /// entry's other fields keep the values the control reported.
        /// </summary>
        internal void SetIncrement(int Value)
        {
            int res;
            _UDACCEL[] acc = new _UDACCEL[1];
            if (Value != FIncrement)
            {
                FIncrement = Value;
                if (HandleAllocated())
                {
                    object tmpacc0 = acc[0];
                    res = Messages.Unit.SendGetStructMessage(Handle, CommCtrl.Unit.UDM_GETACCEL, 1, ref tmpacc0, false);
                    acc[0] = (_UDACCEL)tmpacc0;
                    acc[0].nInc = (uint)Value;
                    Messages.Unit.SendStructMessage(Handle, CommCtrl.Unit.UDM_SETACCEL, 1, acc[0]);
                }
            }
        }
        
        /// <summary>
        /// Ignores an unchanged value. Outside design time DoCanChange is asked with Delta = Value
        /// - FPosition (5 to 8 gives 3, 8 to 5 gives -3), and a false answer leaves both the field
        /// and the window untouched. At design time no handler is asked.
        /// </summary>
        internal void SetPosition(short Value)
        {
            if (Value != FPosition)
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 || DoCanChange(Value, (short)(Value - FPosition)))
                {
                    FPosition = Value;
                    // Only at design time does this method write an edit associate's text; at run
                    // time it leaves that text alone.
                    if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) && FAssociate != null)
                        if (FAssociate is TCustomEdit)
                            ((TCustomEdit)FAssociate).Text = Elrevia.Vcl.Units.SysUtils.IntToStr((int)FPosition);
                    // The position goes in the low word of lParam, with a zero high word.
                    if (HandleAllocated())
                        Windows.Unit.SendMessage(Handle, CommCtrl.Unit.UDM_SETPOS, 0, (int)Windows.Unit.MakeLong((ushort)FPosition, (ushort)0));
                }
        }
        
        /// <summary>
        /// Alignment is a style chosen in CreateParams, so the buddy is detached and the window
        /// recreated, and CreateWnd reattaches FAssociate afterwards. SetArrowKeys, SetThousands
        /// and SetWrap follow the same steps.
        /// </summary>
        internal void SetAlignButton(TUDAlignButton Value)
        {
            if (Value != FAlignButton)
            {
                FAlignButton = Value;
                if (HandleAllocated())
                    Windows.Unit.SendMessage(Handle, CommCtrl.Unit.UDM_SETBUDDY, 0, 0);
                RecreateWnd();
            }
        }
        
        /// <summary>
        /// Switching orientation also swaps Height and Width through SetBounds, so a vertical
        /// control 20 wide and 30 high becomes 30 wide and 20 high. The swap is skipped while the
        /// component is loading or updating.
        /// </summary>
        internal void SetOrientation(TUDOrientation Value)
        {
            if (Value != FOrientation)
            {
                FOrientation = Value;
                if ((TComponentHelper.get_ComponentState(this) & (TComponentState.csLoading | TComponentState.csUpdating)) == 0)
                    SetBounds(Left, Top, Height, Width);
                if (HandleAllocated())
                    Windows.Unit.SendMessage(Handle, CommCtrl.Unit.UDM_SETBUDDY, 0, 0);
                RecreateWnd();
            }
        }
        
        internal void SetArrowKeys(bool Value)
        {
            if (Value != FArrowKeys)
            {
                FArrowKeys = Value;
                if (HandleAllocated())
                    Windows.Unit.SendMessage(Handle, CommCtrl.Unit.UDM_SETBUDDY, 0, 0);
                RecreateWnd();
            }
        }
        
        /// <summary>
        /// FThousands is applied inverted in CreateParams: style bit 128 is set only when it is
        /// false.
        /// </summary>
        internal void SetThousands(bool Value)
        {
            if (Value != FThousands)
            {
                FThousands = Value;
                if (HandleAllocated())
                    Windows.Unit.SendMessage(Handle, CommCtrl.Unit.UDM_SETBUDDY, 0, 0);
                RecreateWnd();
            }
        }
        
        internal void SetWrap(bool Value)
        {
            if (Value != FWrap)
            {
                FWrap = Value;
                if (HandleAllocated())
                    Windows.Unit.SendMessage(Handle, CommCtrl.Unit.UDM_SETBUDDY, 0, 0);
                RecreateWnd();
            }
        }
        
        /// <summary>
        /// Toggles the button side: udRight becomes udLeft and any other value becomes udRight.
        /// Each change goes through SetAlignButton, so the window is recreated.
        /// </summary>
        [MessageMethod(45118)]
        public virtual void CMAllChildrenFlipped(ref TMessage Message)
        {
            if (FAlignButton == TUDAlignButton.udRight)
                SetAlignButton(TUDAlignButton.udLeft);
            else
                SetAlignButton(TUDAlignButton.udRight);
        } // CMAllChildrenFlipped
        
        /// <summary>
        /// For notification code -722, other codes being ignored, runs DoCanChange on iPos plus
        /// iDelta. For example, iPos 10 and iDelta -1 ask about 9 with delta -1. Result is 0 when
        /// DoCanChange allows the value and 1 when it refuses.
        /// </summary>
        [MessageMethod(48206)]
        public virtual void CNNotify(ref TWMNotifyUD Message)
        {
            _NM_UPDOWN info;
            info = Message.NMUpDown;
            if (info.hdr.code == -722)
                ((TWMNoParams)Message).Result = DoCanChange((short)((int)info.iPos + info.iDelta), (short)info.iDelta) ? 0 : 1;
        } // CNNotify
        
        /// <summary>
        /// Lets the default handler process the scroll first. For scroll code 4 it then compares
        /// the reported position with the cached FPosition, raising Click with btNext for a larger
        /// value, btPrev for a smaller one and nothing when equal, and finally caches the new
        /// position. No CanChange check happens here, and WMVScroll repeats these steps.
        /// </summary>
        [MessageMethod(48404)]
        public virtual void WMHScroll(ref TWMScroll Message)
        {
            // The message is passed as object to match DefaultHandler's by-ref parameter, then
            // cast back.
            object tempMessage;
            tempMessage = Message;
            DefaultHandler(ref tempMessage);
            Message = tempMessage as TWMScroll;
            if (Message.ScrollCode == 4)
            {
                if (Message.Pos > FPosition)
                    Click(TUDBtnType.btNext);
                else
                    if (Message.Pos < FPosition)
                        Click(TUDBtnType.btPrev);
                FPosition = Message.Pos;
            }
        } // WMHScroll
        
        /// <summary>
        /// After the base sizing, invalidates the whole client rectangle with the erase flag false,
        /// so the entire control repaints at its new size.
        /// </summary>
        [MessageMethod(5)]
        public virtual void WMSize(ref TWMSize Message)
        {
            TRect rect;
            base.WMSize(ref Message);
            rect = ClientRect;
            Windows.Unit.InvalidateRect(Handle, ref rect, (LongBool)0);
        } // WMSize
        
        [MessageMethod(48405)]
        public virtual void WMVScroll(ref TWMScroll Message)
        {
            object tempMessage;
            tempMessage = Message;
            DefaultHandler(ref tempMessage);
            Message = tempMessage as TWMScroll;
            if (Message.ScrollCode == 4)
            {
                if (Message.Pos > FPosition)
                    Click(TUDBtnType.btNext);
                else
                    if (Message.Pos < FPosition)
                        Click(TUDBtnType.btPrev);
                FPosition = Message.Pos;
            }
        } // WMVScroll
        
        /// <summary>
        /// Stores the proposed value and delta in FNewValue and FDelta before calling CanChange.
        /// CanChange takes no parameters, so it and any override read the request from these
        /// fields.
        /// </summary>
        protected internal bool DoCanChange(short NewVal, short Delta)
        {
            FNewValue = NewVal;
            FDelta = Delta;
            return CanChange();
        }
        
        /// <summary>
        /// Starts from true and derives Direction. A value below FMin while moving down, or above
        /// FMax while moving up, gives updNone, as does a zero delta. Otherwise a negative delta
        /// gives updDown and a positive one updUp, so with Min 0 a request for -1 with delta -1
        /// reports updNone. OnChanging runs first, then OnChangingEx receives its verdict and may
        /// overwrite it, so the Ex handler decides when both are set.
        /// </summary>
        protected internal virtual bool CanChange()
        {
            bool result;
            TUpDownDirection Direction;
            TUDChangingEvent OnChangingLocal;
            TUDChangingEventEx OnChangingExLocal;
            result = true;
            Direction = TUpDownDirection.updNone;
            if (FNewValue < FMin && FDelta < 0 || FNewValue > FMax && FDelta > 0)
                Direction = TUpDownDirection.updNone;
            else
                if (FDelta < 0)
                    Direction = TUpDownDirection.updDown;
                else
                    if (FDelta > 0)
                        Direction = TUpDownDirection.updUp;
            // Each handler is copied to a local before the null check and the call.
            OnChangingLocal = FOnChanging;
            if (OnChangingLocal != null)
                OnChangingLocal(this, ref result);
            OnChangingExLocal = FOnChangingEx;
            if (OnChangingExLocal != null)
                OnChangingExLocal(this, ref result, FNewValue, Direction);
            return result;
        }
        
        /// <summary>
        /// Builds the creation parameters from the fields, so a style-affecting setter must
        /// recreate the window for its change to show. Every bit is ORed onto the base's style: bit
        /// 4 or bit 8 by FAlignButton, 64 by horizontal orientation, 32 by FArrowKeys, 128 by
        /// FThousands being false, and 1 by FWrap.
        /// </summary>
        protected internal override void CreateParams(ref TCreateParams Params)
        {
            TWndClassInfo temp;

            // Initialises the common control group first, before the window class is subclassed
            // below.
            Unit.InitCommonControl(16);
            base.CreateParams(ref Params);
            Params.Style = Params.Style | 2;
            if (FAlignButton == TUDAlignButton.udRight)
                Params.Style = Params.Style | 4;
            else
                Params.Style = Params.Style | 8;
            if (FOrientation == TUDOrientation.udHorizontal)
                Params.Style = Params.Style | 64;
            if (FArrowKeys)
                Params.Style = Params.Style | 32;
            if (!FThousands)
                Params.Style = Params.Style | 128;
            if (FWrap)
                Params.Style = Params.Style | 1;
            CreateSubClass(ref Params, "msctls_updown32");
            // WindowClass is copied, edited and written back: the two lowest class style bits are
            // cleared and bit 8 is set.
            temp = Params.WindowClass;
            temp.style = temp.style & unchecked((uint)~3) | 8;
            Params.WindowClass = temp;
        }
        
        /// <summary>
        /// Width is saved before base.CreateWnd and restored after the buddy is attached, undoing
        /// any change to this control's width made during creation or buddy attachment. Range,
        /// position and increment are then sent from the cached fields, which hold any values set
        /// while there was no handle.
        /// </summary>
        protected internal override void CreateWnd()
        {
            int w;
            int res;
            _UDACCEL[] acc = new _UDACCEL[1];
            w = Width;
            base.CreateWnd();
            if (FAssociate != null)
            {
                UpdateControlPos(FAssociate);
                Windows.Unit.SendMessage(Handle, CommCtrl.Unit.UDM_SETBUDDY, (int)FAssociate.Handle, 0);
            }
            Width = w;
            Windows.Unit.SendMessage(Handle, CommCtrl.Unit.UDM_SETRANGE, 0, (int)Windows.Unit.MakeLong((ushort)FMax, (ushort)FMin));
            Windows.Unit.SendMessage(Handle, CommCtrl.Unit.UDM_SETPOS, 0, (int)Windows.Unit.MakeLong((ushort)FPosition, (ushort)0));
            // Same read-modify-write of the first acceleration entry as in SetIncrement.
            object tmpacc0 = acc[0];
            res = Messages.Unit.SendGetStructMessage(Handle, CommCtrl.Unit.UDM_GETACCEL, 1, ref tmpacc0, false);
            acc[0] = (_UDACCEL)tmpacc0;
            acc[0].nInc = (uint)FIncrement;
            Messages.Unit.SendStructMessage(Handle, CommCtrl.Unit.UDM_SETACCEL, 1, acc[0]);
        }
        
        /// <summary>
        /// When the associated control is removed, the buddy link is dropped and FAssociate is
        /// cleared, so no reference to the removed component remains.
        /// </summary>
        protected internal override void Notification(Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if (Operation == TOperation.opRemove)
                if (object.Equals((object)AComponent, (object)FAssociate))
                {
                    if (HandleAllocated())
                        Windows.Unit.SendMessage(Handle, CommCtrl.Unit.UDM_SETBUDDY, 0, 0);
                    FAssociate = null;
                }
        }
        
        /// <summary>
        /// Raises OnClick with the button type. It is called by both scroll handlers and can be
        /// overridden.
        /// </summary>
        protected internal virtual void Click(TUDBtnType Button)
        {
            TUDClickEvent OnClickLocal;
            OnClickLocal = FOnClick;
            if (OnClickLocal != null)
                OnClickLocal(this, Button);
        }
        
        protected internal TUDAlignButton AlignButton
        {
            get
            {
                return FAlignButton;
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
                return FArrowKeys;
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
                return FAssociate;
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
                return FMin;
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
                return FMax;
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
                return FIncrement;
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
                return FOrientation;
            }
            set
            {
                SetOrientation(value);
            }
        }
        
        /// <summary>
        /// Reading goes through GetPosition, which queries the window and refreshes FPosition;
        /// writing goes through SetPosition and may be refused by the changing handlers.
        /// </summary>
        protected internal short Position
        {
            get
            {
                return GetPosition();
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
                return FThousands;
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
                return FWrap;
            }
            set
            {
                SetWrap(value);
            }
        }
        
        /// <summary>
        /// Synchronized accessors lock on this instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TUDChangingEvent get_OnChanging()
        {
            return FOnChanging;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnChanging(TUDChangingEvent Value)
        {
            FOnChanging = Value;
        }
        
        /// <summary>
        /// Holds a single handler: add replaces whatever was stored, and remove clears it only when
        /// the same delegate instance is passed. OnChangingEx and OnClick follow the same rule.
        /// </summary>
        [Browsable(false)]
        protected internal event TUDChangingEvent OnChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnChanging(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.ReferenceEquals(get_OnChanging(), value))
                    set_OnChanging(null);
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TUDChangingEventEx get_OnChangingEx()
        {
            return FOnChangingEx;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnChangingEx(TUDChangingEventEx Value)
        {
            FOnChangingEx = Value;
        }
        
        [Browsable(false)]
        protected internal event TUDChangingEventEx OnChangingEx
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnChangingEx(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.ReferenceEquals(get_OnChangingEx(), value))
                    set_OnChangingEx(null);
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TUDClickEvent get_OnClick()
        {
            return FOnClick;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnClick(TUDClickEvent Value)
        {
            FOnClick = Value;
        }
        
        [Browsable(false)]
        protected internal event TUDClickEvent OnClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnClick(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.ReferenceEquals(get_OnClick(), value))
                    set_OnClick(null);
            }
        }
        
        /// <summary>
        /// The width and height come from system metrics, with the height raised by half using
        /// integer division, so a metric of 17 gives 17 + 8 = 25. The fields then start at position
        /// 0, range 0 to 100, step 1, right-aligned vertical buttons, arrow keys and thousands on,
        /// and wrap off. csDoubleClicks is removed from ControlStyle.
        /// </summary>
        public TCustomUpDown(Component AOwner) : base(AOwner)
        {
            Width = Windows.Unit.GetSystemMetrics(2);
            Height = Windows.Unit.GetSystemMetrics(20);
            Height = Height + Height / 2;
            FArrowKeys = true;
            FWrap = false;
            FPosition = 0;
            FMin = 0;
            FMax = 100;
            FIncrement = 1;
            FAlignButton = TUDAlignButton.udRight;
            FOrientation = TUDOrientation.udVertical;
            FThousands = true;
            ControlStyle = ControlStyle & ~TControlStyle.csDoubleClicks;
        }
        
        /// <summary>
        /// Forces the Unit class's static initialisation to run before this type is used.
        /// </summary>
        static TCustomUpDown()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        
        /// <summary>
        /// Walks AClass and its ancestors by class name, returning true at the first match and
        /// false once the chain ends at null; a null AClass gives false at once.
        /// </summary>
        private static bool ClassNameIsAscendant(ClassReference AClass, string AClassName)
        {
            while (AClass != null)
            {
                if (TObjectHelper.ClassNameIs(AClass, AClassName))
                    return true;
                AClass = TObjectHelper.ClassParent(AClass);
            }
            return false;
        }
        
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public new partial class ClassInfoClass : TWinControl.ga
        {
            /// <summary>
            /// Single shared metadata instance for TCustomUpDown, created by the static
            /// constructor.
            /// </summary>
            public static ClassInfoClass CustomUpDownClassInfo;
            /// <summary>
            /// Records the described instance type and the parent metadata entry.
            /// </summary>
            public ClassInfoClass() : base()
            {
                FInstanceTypeHandle = typeof(TCustomUpDown).TypeHandle;
                FClassParent = TWinControl.ga.cla;
            } // ClassInfoClass
            
            /// <summary>
            /// Creating the metadata instance also triggers TCustomUpDown's static constructor.
            /// </summary>
            static ClassInfoClass()
            {
                CustomUpDownClassInfo = new ClassInfoClass();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomUpDown).TypeHandle);
            }
            
            /// <summary>
            /// Builds a new TCustomUpDown for the given owner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TCustomUpDown(AOwner);
            }
        }
    }
}
