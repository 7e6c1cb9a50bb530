/*
 * A radio group keeps one radio button child for each string in its item list, lays the buttons
 * out in columns, and tracks which index is checked. Edits to the item list reach ItemsChange,
 * which clamps the index and calls UpdateButtons to resize the button list, copy captions and word
 * wrap, re-check the selection and rearrange. Layout reruns after font, size and load events.
 * While FReading is set during ReadState, layout and index clamping are skipped, and one
 * UpdateButtons call runs afterward. Each child button adds itself to the group's FButtons when
 * constructed and removes itself when disposed, and its clicks are routed to ButtonClick.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Elrevia.Delphi;

namespace Elrevia.Vcl {
	using Elrevia.Vcl.Units;
	
	[TUnitNameAttribute("Elrevia.Vcl.ExtCtrls")]
	public partial class TCustomRadioGroup : TCustomGroupBox {
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class RadioGroupClassInfo : TCustomGroupBox.GroupBoxClassInfo {
			public RadioGroupClassInfo() : base() {
				FInstanceTypeHandle = typeof(TCustomRadioGroup).TypeHandle;
				FClassParent = TCustomGroupBox.GroupBoxClassInfo.axm;
			}
			
			static RadioGroupClassInfo() {
				azw = new TCustomRadioGroup.RadioGroupClassInfo();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomRadioGroup).TypeHandle);
			}
			/// <summary>
			/// Builds a new group owned by AOwner.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component AOwner) {
				object result;
				result = new TCustomRadioGroup(AOwner);
				return result;
			}
		}
		
		private const int CM_ENABLEDCHANGED = 0xB000 + 12;
		private const int CM_FONTCHANGED = 0xB000 + 14;
		private const int WM_SIZE = 0x0005;
		private const uint SWP_NOZORDER = 0x0004;
		private const uint SWP_NOACTIVATE = 0x0010;
		
		internal TRadioButton GetButtons(int Index) {
			return ((TRadioButton)this.FButtons[Index]);
		}
		/// <summary>
		/// Returns early with no buttons, which also keeps Rows from being zero in the divisions
		/// below.
		/// </summary>
		internal void ArrangeButtons() {
			if (this.FButtons.Count == 0)
				return;
			if (this.FReading)
				return;
			int windth;
			int Height;
			int Left;
			int Rows;
            // A screen device context is borrowed only to read the height of this control's font;
            // the previous font is selected back before the context is released.
            IntPtr DC = Windows.GetDC(IntPtr.Zero);
			IntPtr OldFont = Windows.SelectObject(DC, this.Font.Handle);
			tagTEXTMETRIC SaveFont;
			Windows.GetTextMetrics(DC, out SaveFont);
			Windows.SelectObject(DC, OldFont);
            Windows.ReleaseDC(IntPtr.Zero, DC);
			// Rows rounds up so that every button fits. For example, 5 buttons in 2 columns give
			// (5+2-1)/2 = 3 rows.
			Rows = (this.FButtons.Count + this.FColumns - 1) / this.FColumns;
			// Each column gets an equal share of the width minus a margin. With Width 210 and 2
			// columns, each column is 100.
			windth = (this.Width - 10) / this.FColumns;
			// The space under the caption line is split evenly among rows. With Height 100 and a
			// font height of 16, this gives 79 pixels; over 3 rows that is 26 per row, and the
			// remainder 1 halves to 0, so StartPos is 17.
			Height = this.Height - SaveFont.tmHeight - 5;
			int MaxHeight = Height / Rows;
			int StartPos = SaveFont.tmHeight + 1 + Height % Rows / 2;
			// The moves are batched, and the finally block applies them all together even if one
			// step throws.
			IntPtr Info = Windows.BeginDeferWindowPos(this.FButtons.Count);
			try {
			for (int i_ = 0; i_ < this.FButtons.Count; i_++) {
				RadioGroupButton Button = ((RadioGroupButton)this.FButtons[i_]);
				Button.BiDiMode = this.BiDiMode;
				// Buttons fill column by column. With 3 rows, button 3 goes to column 1 at 100+8 =
				// 108, and a right-to-left layout mirrors this within the client width.
				Left = i_ / Rows * windth + 8;
				if (Button.UseRightToLeftAlignment())
					Left = this.ClientWidth - Left - windth;
                Info = Windows.DeferWindowPos(Info, Button.Handle, IntPtr.Zero, Left, (i_ % Rows) *  MaxHeight + StartPos, windth, MaxHeight, SWP_NOZORDER | SWP_NOACTIVATE);
				// Buttons are created hidden and first become visible here.
				Button.Visible = true;
			}
			} finally { Windows.EndDeferWindowPos(Info); }
		}
		internal void ButtonClick(object Sender) {
			// FUpdating is set while UpdateButtons restores the checked button, so no Changed or
			// Click event fires for that.
			if (this.FUpdating)
				return;
			this.FItemIndex = FButtons.IndexOf(Sender);
			Changed();
			Click();
		}
		internal void ItemsChange(object Sender) {
			if (this.FReading)
				return;
			// When items shrink, the index is clamped. For example, index 4 with 3 items becomes
			// 2; an empty list gives -1.
			if (FItemIndex >= FItems.Count)
				this.FItemIndex = FItems.Count - 1;
			UpdateButtons();
		}
		/// <summary>
		/// Both loops depend on the RadioGroupButton constructor adding the button to FButtons and
		/// its Dispose removing it, so the count moves on each pass.
		/// </summary>
		internal void SetButtonCount(int Value) {
			while (FButtons.Count < Value)
				new RadioGroupButton(this, default(RadioGroupButton.ButtonOption));
			while (FButtons.Count > Value)
				((RadioGroupButton)this.FButtons[FButtons.Count - 1]).Free();
		}
		internal void SetColumns(int Value) {
			// Columns is kept within 1 to 16, so ArrangeButtons never divides by zero.
			if (Value < 1)
				Value = 1;
			if (Value > 16)
				Value = 16;
			if (this.FColumns != Value) {
				this.FColumns = Value;
				ArrangeButtons();
				Invalidate();
			}
		}
		internal void SetItemIndex(int Value) {
			// While streaming, the value is stored as given, because the buttons do not exist yet;
			// UpdateButtons checks the button after ReadState.
			if (this.FReading)
				this.FItemIndex = Value;
			else {
				// Otherwise the value is clamped to -1 through Count-1. For example, 7 with 3
				// buttons becomes 2. The old button is unchecked before the new one is checked.
				if (Value < -1)
					Value = -1;
				if (Value >= FButtons.Count)
					Value = FButtons.Count - 1;
				if (this.FItemIndex != Value) {
					if (this.FItemIndex >= 0)
						((RadioGroupButton)this.FButtons[FItemIndex]).Checked = false;
					this.FItemIndex = Value;
					if (this.FItemIndex >= 0)
						((RadioGroupButton)this.FButtons[FItemIndex]).Checked = true;
				}
			}
		}
		/// <summary>
		/// Assign changes the list, which raises OnChange and so rebuilds the buttons through
		/// ItemsChange.
		/// </summary>
		internal void SetItems(TStrings Value) {
			this.FItems.Assign(Value);
		}
		internal void SetWordWrap(bool Value) {
			if (Value != this.FWordWrap) {
				this.FWordWrap = Value;
				UpdateButtons();
			}
		}
		internal void UpdateButtons() {
			// The button count follows the item count first, so each caption index below is valid.
			SetButtonCount(FItems.Count);
			for (int i_ = 0; i_ < FButtons.Count; i_++) {
				((RadioGroupButton)this.FButtons[i_]).Caption = this.FItems[i_];
				((RadioGroupButton)this.FButtons[i_]).WordWrap = this.WordWrap;
			}
			if (this.FItemIndex >= 0) {
				this.FUpdating = true;
				((RadioGroupButton)this.FButtons[FItemIndex]).Checked = true;
				this.FUpdating = false;
			}
			ArrangeButtons();
			Invalidate();
		}
		[MessageMethod(CM_ENABLEDCHANGED)]
		public virtual void CMEnabledChanged(ref TMessage Message) {
			base.CMEnabledChanged(ref Message);
			// The buttons follow the group's enabled state.
			for (int i_ = 0; i_ < FButtons.Count; i_++)
				((RadioGroupButton)this.FButtons[i_]).Enabled = Enabled;
		}
		[MessageMethod(CM_FONTCHANGED)]
		public virtual void CMFontChanged(ref TMessage Message) {
			base.CMFontChanged(ref Message);
			ArrangeButtons();
		}
		[MessageMethod(WM_SIZE)]
		public virtual void WMSize(ref TWMSize Message) {
			base.WMSize(ref Message);
			ArrangeButtons();
		}
		protected internal override void Loaded() {
			base.Loaded();
			ArrangeButtons();
		}
		protected internal override void ReadState(TReader Reader) {
			// The flag stops ItemsChange and ArrangeButtons from running for each streamed
			// property; a single UpdateButtons call then builds everything.
			this.FReading = true;
			base.ReadState(Reader);
			this.FReading = false;
			UpdateButtons();
		}
		/// <summary>
		/// Always true here. Button command and key handling consult it before letting the check
		/// state change.
		/// </summary>
		protected internal virtual bool CanModify() {
			bool Result_ = default(bool);
			Result_ = true;
			return Result_;
		}
		protected internal int Columns {
			get {
				int Result_ = default(int);
				Result_ = this.FColumns;
				return Result_;
			}
			set {
				SetColumns(value);
			}
		}
		protected internal int ItemIndex {
			get {
				int Result_ = default(int);
				Result_ = this.FItemIndex;
				return Result_;
			}
			set {
				SetItemIndex(value);
			}
		}
		protected internal TStrings Items {
			get {
				TStrings Result_ = null;
				Result_ = this.FItems;
				return Result_;
			}
			set {
				SetItems(value);
			}
		}
		/// <summary>
		/// Exposed under the indexer name Buttons as read-only access to the child buttons.
		/// </summary>
		[IndexerName("Buttons")]
		[Browsable(false)]
		public TRadioButton this[int Index] {
			get {
				TRadioButton Result_ = null;
				Result_ = GetButtons(Index);
				return Result_;
			}
		}
		public TCustomRadioGroup(System.ComponentModel.Component AOwner) : base(AOwner) {
			ControlStyle = TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csParentBackground;
			this.FButtons = new TList();
			this.FItems = new TStringList();
			((TStringList)this.FItems).OnChange = new TNotifyEvent(ItemsChange);
			this.FItemIndex = -1;
			this.FColumns = 1;
		}
		public override void Dispose() {
			if (Disposed_) return;
			// The buttons are freed while FButtons still exists, because each button's Dispose
			// removes it from that list. The change handler is detached before the items are
			// freed.
			SetButtonCount(0);
			((TStringList)this.FItems).OnChange = null;
			FItems.Free();
			FButtons.Free();
			base.Dispose();
			Disposed_ = true;
		}
		/// <summary>
		/// Left empty: buttons are not mirrored as children here, because ArrangeButtons handles
		/// right-to-left placement.
		/// </summary>
		public override void FlipChildren(bool AllLevels) {
		}
		[UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
		public override void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) {
		}
		[Browsable(false)]
		public bool WordWrap {
			get {
				bool Result_ = default(bool);
				Result_ = this.FWordWrap;
				return Result_;
			}
			set {
				SetWordWrap(value);
			}
		}
		static TCustomRadioGroup() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
		}
	}
	
	internal partial class RadioGroupButton : TRadioButton {
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class RadioGroupButtonClassInfo : TRadioButton.RadioButtonClassInfo {
			public RadioGroupButtonClassInfo() : base() {
				FInstanceTypeHandle = typeof(RadioGroupButton).TypeHandle;
				FClassParent = TRadioButton.RadioButtonClassInfo.ayl;
			}
			
			static RadioGroupButtonClassInfo() {
				azx = new RadioGroupButton.RadioGroupButtonClassInfo();
				RuntimeHelpers.RunClassConstructor(typeof(RadioGroupButton).TypeHandle);
			}
			public virtual object CreateForGroup(TCustomRadioGroup RadioGroup, [In, DefaultParameterValue(default(ButtonOption))] ButtonOption Option) {
				object result;
				result = new RadioGroupButton(RadioGroup, Option);
				return result;
			}
			public override object CreateInstance(System.ComponentModel.Component AOwner) {
				object result;
				result = new RadioGroupButton(AOwner);
				return result;
			}
		}
		
		private const int CN_COMMAND = 0xBC00 + 0x0111;
		
		[MessageMethod(CN_COMMAND)]
		public virtual void CNCommand(ref TWMCommand Message) {
			// FInClick blocks re-entry while a command is being handled. Only notification codes 0
			// and 5 are passed on, and only when the group allows changes.
			if (FInClick)
				return;
			FInClick = true;
			try {
			if (Message.NotifyCode == 0 || Message.NotifyCode == 5)
				if (((TCustomRadioGroup)Parent).CanModify())
					base.CNCommand(ref Message);
			} catch(Exception E_) {
				// A wrapped non-Exception object is unwrapped, then handed to the application's
				// handler as the current exception so it does not escape message handling.
				object ExceptionObject = E_ is RuntimeWrappedException ? ((RuntimeWrappedException)E_).WrappedException : E_;
				Elrevia.Delphi.Units.System.CurrentException = ExceptionObject;
				Elrevia.Vcl.Units.Forms.Application.HandleException(this);
				Elrevia.Delphi.Units.System.CurrentException = null;
			}
			FInClick = false;
		}
		protected internal override void KeyDown(ref ushort Key, TShiftState Shift) {
			base.KeyDown(ref Key, Shift);
			// Keys are forwarded to the group so its own key handlers see them too.
			Parent.KeyDown(ref Key, Shift);
		}
		protected internal override void KeyPress(ref char Key) {
			base.KeyPress(ref Key);
			Parent.KeyPress(ref Key);
			// Backspace and space are cancelled when the group refuses changes, so the keyboard
			// cannot change the check state.
			if (Key == '\b' || Key == ' ')
				if (!((TCustomRadioGroup)Parent).CanModify())
					Key = '\0';
		}
		[TIdentifierAttribute("InternalCreate")]
		public RadioGroupButton(TCustomRadioGroup RadioGroup, [In, DefaultParameterValue(default(ButtonOption))] ButtonOption Option) : base(RadioGroup) {
			RadioGroup.FButtons.Add(this);
			Visible = false;
			Enabled = RadioGroup.Enabled;
			ParentShowHint = false;
			OnClick = new TNotifyEvent(RadioGroup.ButtonClick);
			Parent = RadioGroup;
		}
		public override void Dispose() {
			if (Disposed_) return;
			((TCustomRadioGroup)TComponentHelper.get_Owner(this)).FButtons.Remove(this);
			base.Dispose();
			Disposed_ = true;
		}
		static RadioGroupButton() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
		}
		public RadioGroupButton(System.ComponentModel.Component AOwner) : base(AOwner) {
		}
	}
}
