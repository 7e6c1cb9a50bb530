/*
 * Wraps the native up-down common control as a VCL control that can drive a sibling "buddy"
 * control. Each property setter stores its value in a field and, only when a window handle exists,
 * sends it to the native control. Style-bearing settings instead detach the buddy and recreate the
 * window, so CreateParams rebuilds the style bits and CreateWnd re-sends range, position,
 * increment and buddy from the fields. Every proposed position change goes through DoCanChange,
 * which stores FNewValue and FNewValueDelta before CanChange reads them to fire the changing
 * handlers.
 */
namespace Elrevia.Vcl
{
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	using System.ComponentModel;
	using System;
	using System.Runtime.InteropServices;

	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public partial class TCustomUpDown : TWinControl
	{

		/// <summary>
		/// Widens the buddy by however much attaching it shrank it, and shifts it left by however
		/// much it moved right. E.g. width 100→80 and left 50→70 gives width 120 and left 30. Both
		/// callers send UDM_SETBUDDY again right after this, so if that second attach resizes by
		/// the same amount, the buddy ends at its original bounds.
		/// </summary>
		internal void UndoAutoResizing(TWinControl Value)
		{
			int W1 = Value.Width;
			int L1 = Value.Left;

			ComCtrls.SendMessage(this.Handle, ComCtrls.UDM_SETBUDDY, (int) Value.Handle, 0);

			int W2 = Value.Width;
			int L2;
			int l1 = Value.Left;

			L2 = W1 - W2;
			int l2 = l1 - L1;

			Value.Width = W1 + L2;
			Value.Left = L1 - l2;
		}

		internal void SetAssociate(TWinControl Value)
		{
			int I, C;
			string S;
			
			if (Value != null)
			{
				// Rejects a buddy that another up-down on the same parent already drives. The
				// exception names both controls.
				C = Parent.ControlCount - 1;
				for (I = 0; I <= C; I++)
				{
					if (((Parent.get_Controls(I) as object) is TCustomUpDown) && (!object.Equals(Parent.get_Controls(I), this)) && (object.Equals(((TCustomUpDown)(Parent.get_Controls(I) as object)).Associate, Value)))
						throw ExceptionHelper.CreateFmt(
							Elrevia.Delphi.Units.System.GetMetaFromHandle(typeof(System.Exception).TypeHandle),
							Elrevia.Delphi.Units.System.LoadResString(typeof(ComStrs), "Elrevia.Vcl.ComStrs:sUDAssociated"),
							new object[]{ Value.Name, Parent.get_Controls(I).Name });
				}
			}

			// Any current buddy is detached and cleared before the new one is checked. If the new
			// value then fails the conditions below, the control is left with no buddy and no
			// error.
			if (FAssociate != null)
			{
				if (HandleAllocated())
					ComCtrls.SendMessage(this.Handle, ComCtrls.UDM_SETBUDDY, 0, 0);
				FAssociate = null;
			}

			// A buddy must share this control's parent and must not be an up-down, tree view or
			// list view. The two DB classes are matched by name up the ancestor chain, so their
			// descendants are refused too.
			if ((Value != null) && object.Equals(Value.Parent, this.Parent) && 
				!(((object)Value) is TCustomUpDown) &&
				!(((object)Value) is TCustomTreeView) &&
				!(((object)Value) is TCustomListView) &&
				!IsClassNamed(Value.ClassType(), "TDBEdit") &&
				!IsClassNamed(Value.ClassType(), "TDBMemo") )
			{
				if (HandleAllocated())
				{
					UndoAutoResizing(Value);	
					ComCtrls.SendMessage(this.Handle, ComCtrls.UDM_SETBUDDY, (int) Value.Handle, 0);
				}
				FAssociate = Value;
				// An edit buddy immediately shows the current FPosition as text.
				if ((object)Value is TCustomEdit)
				{
					S = Convert.ToString(FPosition);
					((object)Value as TCustomEdit).Text = S;
				}
			}
		}

		internal short GetPosition()
		{
			short Result;
			
			if (HandleAllocated())
			{
				// The handle's position is cast to short and cached, so the value read while no
				// handle exists is the last one seen.
				Result = (short) ComCtrls.SendMessage(this.Handle, ComCtrls.UDM_GETPOS, 0, 0);
				FPosition = Result;
			}
			else
				Result = FPosition;
			return Result;
		}

		internal void SetMin(short Value)
		{
			int W;
			
			if (Value != FMin)
			{
				FMin = Value;
				if (HandleAllocated())
				{
					ushort MaxWord = (ushort) FMax;
					ushort MinWord = (ushort) FMin;
					// The range is packed into one LPARAM, with the maximum in the low word and
					// the minimum in the high word. E.g. Min 10, Max 100 gives 100 | (10 << 16) =
					// 655460.
					W = MaxWord | (MinWord << 16);
					ComCtrls.SendMessage(this.Handle, ComCtrls.UDM_SETRANGE, 0, W);
				}
			}
		}

		internal void SetMax(short Value)
		{
			int W;
			
			if (Value != FMax)
			{
				FMax = Value;
				if (HandleAllocated())
				{
					ushort MaxWord = (ushort) FMax;
					ushort MinWord = (ushort) FMin;
					W = MaxWord | (MinWord << 16);
					ComCtrls.SendMessage(this.Handle, ComCtrls.UDM_SETRANGE, 0, W);
				}
			}
		}

		internal void SetIncrement(int Value)
		{
			_UDACCEL[] A = new _UDACCEL[1];
			object Accel;
			
			if (Value != FIncrement)
			{
				FIncrement = Value;
				if (HandleAllocated())
				{
					Accel = A[0];
					// Only the first acceleration entry is read and rewritten. Its nInc changes
					// while its other fields stay as the control returned them.
					Messages.SendGetStructMessage(this.Handle, ComCtrls.UDM_GETACCEL, 1, ref Accel, false);
					A[0] = (_UDACCEL) Accel;
					A[0].nInc = (uint) Value;
					Messages.SendStructMessage(this.Handle, ComCtrls.UDM_SETACCEL, 1, A[0]);
				}
			}
		}

		internal void SetPosition(short Value)
		{
			int W;
			string S;
			
			// At design time the change is applied without consulting the changing handlers.
			if ((Value != FPosition) && 
				(((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) || DoCanChange(Value, (short) (Value - FPosition))))
			{
				FPosition = Value;
				// At design time an edit buddy's text is kept in step here.
				if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) && (FAssociate != null) && ((object)FAssociate is TCustomEdit))
				{
					S = Convert.ToString(FPosition);
					((object)FAssociate as TCustomEdit).Text = S;
				}
				if (HandleAllocated())
				{
					// Only the low 16 bits of the position are sent.
					ushort PosWord = (ushort) FPosition;
					W = PosWord;
					ComCtrls.SendMessage(this.Handle, ComCtrls.UDM_SETPOS, 0, W);
				}
			}
		}

		internal void SetAlignButton(TUDAlignButton Value)
		{
			if (Value != FAlignButton)
			{
				FAlignButton = Value;
				// The buddy is detached before RecreateWnd; CreateWnd reattaches it from
				// FAssociate.
				if (HandleAllocated())
					ComCtrls.SendMessage(this.Handle, ComCtrls.UDM_SETBUDDY, 0, 0);
				this.RecreateWnd();
			}
		}

		internal void SetOrientation(TUDOrientation Value)
		{
			if (Value != FOrientation)
			{
				FOrientation = Value;
				// Width and height are swapped for the new orientation unless the component is
				// loading or updating.
				if ((TComponentHelper.get_ComponentState(this) & (TComponentState.csLoading | TComponentState.csUpdating)) == 0)
					SetBounds(Left, Top, Height, Width);
				if (HandleAllocated())
					ComCtrls.SendMessage(this.Handle, ComCtrls.UDM_SETBUDDY, 0, 0);
				this.RecreateWnd();
			}
		}

		internal void SetArrowKeys(bool Value)
		{
			if (Value != FArrowKeys)
			{
				FArrowKeys = Value;
				if (HandleAllocated())
					ComCtrls.SendMessage(this.Handle, ComCtrls.UDM_SETBUDDY, 0, 0);
				this.RecreateWnd();
			}
		}

		internal void SetThousands(bool Value)
		{
			if (Value != FThousands)
			{
				FThousands = Value;
				if (HandleAllocated())
					ComCtrls.SendMessage(this.Handle, ComCtrls.UDM_SETBUDDY, 0, 0);
				this.RecreateWnd();
			}
		}

		internal void SetWrap(bool Value)
		{
			if (Value != FWrap)
			{
				FWrap = Value;
				if (HandleAllocated())
					ComCtrls.SendMessage(this.Handle, ComCtrls.UDM_SETBUDDY, 0, 0);
				this.RecreateWnd();
			}
		}

		[MessageMethodAttribute(45118)]
		public virtual void CMAllChildrenFlipped(ref TMessage Message)
		{
			
			// Toggles the button side; any value other than udRight becomes udRight.
			if (FAlignButton == TUDAlignButton.udRight)
				SetAlignButton(TUDAlignButton.udLeft);
			else
				SetAlignButton(TUDAlignButton.udRight);
		}

		[MessageMethodAttribute(48206)]
		public virtual void CNNotify(ref TWMNotifyUD Message)
		{
			_NM_UPDOWN P;
			
			P = Message.NMUpDown;
			// For notification code -722 the proposed value is iPos + iDelta. Result is 1 when
			// DoCanChange refuses the change and 0 when it allows it.
			if (P.hdr.code == -722)
				Message.Result = !DoCanChange((short)(P.iPos + P.iDelta), (short)P.iDelta) ? 1 : 0;
		}

		[MessageMethodAttribute(48404)]
		public virtual void WMHScroll(ref TWMScroll Message)
		{
			
			object MessageObject = Message;
			// The default handling runs first. Only for scroll code 4 is the new Pos compared with
			// the cached FPosition to fire Click. An equal position fires nothing but is still
			// cached.
			this.DefaultHandler(ref MessageObject);
			Message = MessageObject as TWMScroll;
			if (Message.ScrollCode == 4)
			{
				if (Message.Pos > FPosition)
					Click(TUDBtnType.btNext);
				else
					if (Message.Pos < FPosition)
						Click(TUDBtnType.btPrev);
				FPosition = Message.Pos;
			}
		}

		[MessageMethodAttribute(5)]
		public virtual void WMSize(ref TWMSize Message)
		{
			TRect R;
			
			base.WMSize(ref Message);
			R = ClientRect;
			// The whole client area is invalidated without erasing. CreateParams strips the
			// class's horizontal and vertical redraw styles, so a resize does not repaint on its
			// own.
			Windows.InvalidateRect(this.Handle, ref R, (Elrevia.Delphi.LongBool)0);
		}

		[MessageMethodAttribute(48405)]
		public virtual void WMVScroll(ref TWMScroll Message)
		{
			
			object MessageObject = Message;
			this.DefaultHandler(ref MessageObject);
			Message = MessageObject as TWMScroll;
			if (Message.ScrollCode == 4)
			{
				if (Message.Pos > FPosition)
					Click(TUDBtnType.btNext);
				else
					if (Message.Pos < FPosition)
						Click(TUDBtnType.btPrev);
				FPosition = Message.Pos;
			}
		}

		protected internal bool DoCanChange(short NewVal, short Delta)
		{
			bool Result;
			
			// These fields must be set before CanChange, which reads them rather than taking
			// parameters.
			FNewValue = NewVal;
			FNewValueDelta = Delta;
			Result = CanChange();
			return Result;
		}

		protected internal virtual bool CanChange()
		{
			bool Result;
			TUpDownDirection Direction;
			
			Result = true;
			Direction = TUpDownDirection.updNone;
			// Direction is updNone when the value is past a bound and still moving outward,
			// otherwise it follows the sign of Delta. E.g. with Min 0 and Max 100, value 101 with
			// delta +1 gives updNone, and 50 with -1 gives updDown.
			if (((FNewValue < Min) && (FNewValueDelta < 0)) || ((FNewValue > Max) && (FNewValueDelta > 0)))
				Direction = TUpDownDirection.updNone;
			else
				if (FNewValueDelta < 0)
					Direction = TUpDownDirection.updDown;
				else
					if (FNewValueDelta > 0)
						Direction = TUpDownDirection.updUp;

			// Result starts true and either handler may clear it. OnChangingEx runs second and
			// sees any veto from OnChanging.
			if (FOnChanging != null)
				FOnChanging(this, ref Result);
			if (FOnChangingEx != null)
				FOnChangingEx(this, ref Result, FNewValue, Direction);
			
			return Result;
		}

		protected internal override unsafe void CreateParams(ref TCreateParams Params)
		{
			// The up-down class is initialised before the base builds the parameters and the
			// subclass is created.
			ComCtrls.InitCommonControl(ComCtrls.ICC_UPDOWN_CLASS);
			base.CreateParams(ref Params);
			
			// UDS_SETBUDDYINT is always set. Thousands maps inversely, adding UDS_NOTHOUSANDS only
			// when it is false.
			Params.Style = unchecked((uint)(Params.Style |
				ComCtrls.UDS_SETBUDDYINT));
			if (FAlignButton == TUDAlignButton.udRight)
				Params.Style = unchecked((uint)(Params.Style |     
					ComCtrls.UDS_ALIGNRIGHT));
			else
				Params.Style = unchecked((uint)(Params.Style |     
					ComCtrls.UDS_ALIGNLEFT));
			if (FOrientation == TUDOrientation.udHorizontal)
				Params.Style = unchecked((uint)(Params.Style |     
					ComCtrls.UDS_HORZ));
			if (FArrowKeys)
				Params.Style = unchecked((uint)(Params.Style |     
					ComCtrls.UDS_ARROWKEYS));
			if (!FThousands)
				Params.Style = unchecked((uint)(Params.Style |     
					ComCtrls.UDS_NOTHOUSANDS));
			if (FWrap)
				Params.Style = unchecked((uint)(Params.Style |     
					ComCtrls.UDS_WRAP));
			base.CreateSubClass(ref Params, "msctls_updown32");
			fixed (TWndClassInfo* WindowClass =     
				&Params.WindowClass)
			{
				// The window class drops its redraw-on-resize styles, which WMSize makes up for,
				// and keeps double-click messages.
				WindowClass->style = unchecked((uint)(
					(WindowClass->style & ~(uint)(
					Windows.CS_VREDRAW | Windows.CS_HREDRAW)) |  
					Windows.CS_DBLCLKS));
			}
		}

		protected internal override void CreateWnd()
		{
			int BuddyWidth, W;
			_UDACCEL[] A = new _UDACCEL[1];
			object Accel;
			
			// Width is captured before the window and buddy attachment exist and restored
			// afterwards. Any size change during those steps is undone.
			BuddyWidth = Width;
			base.CreateWnd();
			if (FAssociate != null)
			{
				UndoAutoResizing(FAssociate);
				ComCtrls.SendMessage(this.Handle, ComCtrls.UDM_SETBUDDY, (int) FAssociate.Handle, 0);
			}
			Width = BuddyWidth;
			ushort MaxWord = (ushort) FMax;
			ushort MinWord = (ushort) FMin;
			W = MaxWord | (MinWord << 16);
			// Range, position and increment are re-sent from the fields here, because the setters
			// only send them while a handle exists.
			ComCtrls.SendMessage(this.Handle, ComCtrls.UDM_SETRANGE, 0, W);
			ushort PosWord = (ushort) FPosition;
			W = PosWord;
			ComCtrls.SendMessage(this.Handle, ComCtrls.UDM_SETPOS, 0, W);
			Accel = A[0];
			Messages.SendGetStructMessage(this.Handle, ComCtrls.UDM_GETACCEL, 1, ref Accel, false);
			A[0] = (_UDACCEL) Accel;
			A[0].nInc = ((uint)FIncrement);
			Messages.SendStructMessage(this.Handle, ComCtrls.UDM_SETACCEL, 1, A[0]);
		}

		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (Operation != TOperation.opRemove)
				return;
			// The reference to a removed buddy is dropped; the window is detached only when it
			// has a handle.
			if (object.Equals(AComponent, FAssociate))
			{
				if (HandleAllocated())
					ComCtrls.SendMessage(this.Handle, ComCtrls.UDM_SETBUDDY, 0, 0);
				FAssociate = null;
			}
		}

		/// <summary>
		/// Raised by the scroll handlers with btNext or btPrev according to the direction of the
		/// position change.
		/// </summary>
		protected internal virtual void Click(TUDBtnType Button)
		{
			if (FOnClick != null)
				FOnClick(this, Button);
		}

		protected internal TUDAlignButton AlignButton
		{
			get { return FAlignButton; }
			set { SetAlignButton(value); }
		}

		protected internal bool ArrowKeys
		{
			get { return FArrowKeys; }
			set { SetArrowKeys(value); }
		}

		protected internal TWinControl Associate
		{
			get { return FAssociate; }
			set { SetAssociate(value); }
		}

		protected internal short Min
		{
			get { return FMin; }
			set { SetMin(value); }
		}

		protected internal short Max
		{
			get { return FMax; }
			set { SetMax(value); }
		}

		protected internal int Increment
		{
			get { return FIncrement; }
			set { SetIncrement(value); }
		}

		protected internal TUDOrientation Orientation
		{
			get { return FOrientation; }
			set { SetOrientation(value); }
		}

		protected internal short Position
		{
			get { return GetPosition(); }
			set { SetPosition(value); }
		}

		protected internal bool Thousands
		{
			get { return FThousands; }
			set { SetThousands(value); }
		}

		protected internal bool Wrap
		{
			get { return FWrap; }
			set { SetWrap(value); }
		}

		[System.ComponentModel.Browsable(false)]
		protected internal event TUDChangingEvent OnChanging
		{

			[method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				// Assigning replaces the single stored handler instead of combining delegates.
				// Removal clears it only when the same delegate is passed.
				this.set_OnChanging(value);
			}

			[method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if((object)this.get_OnChanging() == (object)value)
				{
					this.set_OnChanging(null);
				}
			}
		}

		[method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TUDChangingEvent get_OnChanging()
		{
			TUDChangingEvent Result = FOnChanging;
			return Result;
		}

		[method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnChanging(TUDChangingEvent @Value)
		{
			FOnChanging = @Value;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TUDChangingEventEx OnChangingEx
		{

			[method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnChangingEx(value);
			}

			[method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if((object)this.get_OnChangingEx() == (object)value)
				{
					this.set_OnChangingEx(null);
				}
			}
		}

		[method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TUDChangingEventEx get_OnChangingEx()
		{
			TUDChangingEventEx Result = FOnChangingEx;
			return Result;
		}

		[method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnChangingEx(TUDChangingEventEx @Value)
		{
			FOnChangingEx = @Value;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TUDClickEvent OnClick
		{

			[method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnClick(value);
			}

			[method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if((object)this.get_OnClick() == (object)value)
				{
					this.set_OnClick(null);
				}
			}
		}

		[method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TUDClickEvent get_OnClick()
		{
			TUDClickEvent Result = FOnClick;
			return Result;
		}

		[method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnClick(TUDClickEvent @Value)
		{
			FOnClick = @Value;
		}

		private static bool IsClassNamed([Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))] Elrevia.Delphi.TClass ClassType, [In] string Name)
		{
			bool Result = false;
			
			// Walks from the given class up its ancestors until a name matches. A null class, or
			// reaching the root, returns false.
			while ((ClassType != null) && !Result)
			{
				if (Elrevia.Delphi.TObjectHelper.ClassNameIs(ClassType, Name))
					Result = true;
				else
					ClassType = Elrevia.Delphi.TObjectHelper.ClassParent(ClassType);
			}
			return Result;
		}

		public TCustomUpDown(Component AOwner) : base(AOwner)
		{
			// Takes the system scroll-bar metrics as its default size, with the height raised by
			// half using integer division. E.g. 17 becomes 17 + 8 = 25.
			Width = Windows.GetSystemMetrics(Windows.SM_CXVSCROLL);
			Height = Windows.GetSystemMetrics(Windows.SM_CYVSCROLL);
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
			// Double clicks are removed from the control style here, even though the native window
			// class keeps CS_DBLCLKS.
			this.ControlStyle = this.ControlStyle &     
				~TControlStyle.csDoubleClicks;
		}
	}
}
