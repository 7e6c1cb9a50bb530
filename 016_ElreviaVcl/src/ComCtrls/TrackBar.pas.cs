/*
 * Wraps the native "msctls_trackbar32" window as a VCL control. Range, position, step sizes,
 * selection, thumb length and tick settings are cached in fields, so they survive when the window
 * is destroyed and recreated. Each setter updates its field and sends the value to the window only
 * while a handle exists. Changes that alter window styles recreate the window instead, after which
 * CreateParams rebuilds the style and CreateWnd pushes every cached value back in. Scroll
 * notifications read the thumb position back and raise OnChange. With themes enabled, custom draw
 * and background erasing paint the parent's background behind the control. The remaining members
 * republish inherited properties and events.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.Windows;
using SupportUnit = Elrevia.Vcl.ComCtrls.Unit;

namespace Elrevia.Vcl.ComCtrls
{
	public partial class TTrackBar : TWinControl
	{
		/// <summary>
		/// Cached range; SetParams rejects AMax below AMin, and SetMin and SetMax drop such values,
		/// so FMin never exceeds FMax.
		/// </summary>
		private int FMin;
		private int FMax;
		/// <summary>
		/// SetParams keeps this within [FMin, FMax]; the scroll handlers overwrite it with the
		/// value read from the window.
		/// </summary>
		private int FPosition;
		private int FLineSize;
		private int FPageSize;
		private int FFrequency;
		/// <summary>
		/// When both FSelStart and FSelEnd are zero, UpdateSelection treats the selection as empty.
		/// </summary>
		private int FSelStart;
		private int FSelEnd;
		private int FThumbLength;
		private TTickMark FTickMarks;
		private TTickStyle FTickStyle;
		private TTrackBarOrientation FOrientation;
		private bool FSliderVisible;
		/// <summary>
		/// Holds a single handler, not a chain; see the OnChange event below.
		/// </summary>
		private TNotifyEvent FOnChange;

		/// <summary>
		/// No handle exists yet, so these defaults stay only in fields until CreateWnd sends them;
		/// they match the DefaultValue attributes on the properties below.
		/// </summary>
		public TTrackBar(Component AOwner)
			: base(AOwner)
		{
			Width = 150;
			Height = 45;
			TabStop = true;
			FMin = 0;
			FMax = 10;
			FPosition = 0;
			FLineSize = 1;
			FPageSize = 2;
			FFrequency = 1;
			FSelStart = 0;
			FSelEnd = 0;
			FThumbLength = 20;
			FTickMarks = TTickMark.tmBottomRight;
			FTickStyle = TTickStyle.tsAuto;
			FOrientation = TTrackBarOrientation.trHorizontal;
			// Double clicks are removed from the control style.
			ControlStyle = ControlStyle & ~TControlStyle.csDoubleClicks;
			FSliderVisible = true;
		}

		/// <summary>
		/// Asks the live window when a handle exists, otherwise returns the value cached for the
		/// next window creation.
		/// </summary>
		internal int GetThumbLength()
		{
			if (HandleAllocated())
			{
				return SupportUnit.a(Handle, 1052u, 0, 0);
			}
			return FThumbLength;
		}

		/// <summary>
		/// Orientation is a create-time style bit (see CreateParams), so a change needs a new
		/// window.
		/// </summary>
		internal void SetOrientation(TTrackBarOrientation Value)
		{
			if (Value != FOrientation)
			{
				FOrientation = Value;
				// Outside loading or updating, width and height are swapped, so a 150x45
				// horizontal bar becomes 45x150 vertical.
				if ((TComponentHelper.get_ComponentState(this) & (TComponentState.csLoading | TComponentState.csUpdating)) == 0)
				{
					SetBounds(Left, Top, Height, Width);
				}
				RecreateWnd();
			}
		}

		/// <summary>
		/// Validates the range, clamps the position into it, sends only the values that changed,
		/// and raises Changed only when the position moves. Example: Min 0, Max 10, APosition 15
		/// stores and sends 10.
		/// </summary>
		internal void SetParams(int APosition, int AMin, int AMax)
		{
			// Throws before any field is touched, so a rejected call leaves the control unchanged.
			if (AMax < AMin)
			{
				throw EInvalidOperation.CreateFmt(
					EInvalidOperation.__n2638342b4b50bc1af2eb73ee.Instance,
					Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), "Elrevia.Vcl.Consts:SPropertyOutOfRange"),
					new object[] { TControl.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(this) as TTrackBar.od) });
			}
			if (APosition < AMin)
			{
				APosition = AMin;
			}
			if (APosition > AMax)
			{
				APosition = AMax;
			}
			// Whether the span exceeds 10000 selects a row of the dcr style table in CreateParams,
			// so crossing that line either way recreates the window. Example: FMin 0 and FMax 10
			// with a new AMax of 20000 gives 20000 > 10000 against 10 > 10000, so the window is
			// rebuilt. The fields are assigned first so CreateParams sees the new range, and the
			// two checks below then find nothing left to send.
			if ((AMax - AMin > 10000) != (FMax - FMin > 10000))
			{
				FMin = AMin;
				FMax = AMax;
				RecreateWnd();
			}
			if (FMin != AMin)
			{
				FMin = AMin;
				if (HandleAllocated())
				{
					SupportUnit.a(Handle, 1031u, 1, AMin);
				}
			}
			if (FMax != AMax)
			{
				FMax = AMax;
				if (HandleAllocated())
				{
					SupportUnit.a(Handle, 1032u, 1, AMax);
				}
			}
			// A range change can move the position too: Position 8 followed by SetMax(5) clamps
			// APosition to 5 and raises Changed.
			if (FPosition != APosition)
			{
				FPosition = APosition;
				if (HandleAllocated())
				{
					SupportUnit.a(Handle, 1029u, 1, APosition);
				}
				Changed();
			}
		}

		internal void SetPosition(int Value)
		{
			SetParams(Value, FMin, FMax);
		}

		/// <summary>
		/// Values above FMax are ignored silently, so the exception in SetParams is never reached
		/// from here. To raise both bounds past the current Max, set Max first.
		/// </summary>
		internal void SetMin(int Value)
		{
			if (Value <= FMax)
			{
				SetParams(FPosition, Value, FMax);
			}
		}

		/// <summary>
		/// Values below FMin are ignored in the same way, so lower Min first when moving the range
		/// down.
		/// </summary>
		internal void SetMax(int Value)
		{
			if (Value >= FMin)
			{
				SetParams(FPosition, FMin, Value);
			}
		}

		/// <summary>
		/// Without a handle the new frequency waits in the field until CreateWnd sends it.
		/// </summary>
		internal void SetTickFrequency(int Value)
		{
			if (Value != FFrequency)
			{
				FFrequency = Value;
				if (HandleAllocated())
				{
					SupportUnit.a(Handle, 1044u, FFrequency, 1);
				}
			}
		}

		/// <summary>
		/// Tick style feeds the dcr table in CreateParams, so only a recreated window reflects it.
		/// </summary>
		internal void SetTickStyle(TTickStyle Value)
		{
			if (Value != FTickStyle)
			{
				FTickStyle = Value;
				RecreateWnd();
			}
		}

		/// <summary>
		/// Tick marks index the dcs table in CreateParams, which needs window recreation.
		/// </summary>
		internal void SetTickMarks(TTickMark Value)
		{
			if (Value != FTickMarks)
			{
				FTickMarks = Value;
				RecreateWnd();
			}
		}

		internal void SetLineSize(int Value)
		{
			if (Value != FLineSize)
			{
				FLineSize = Value;
				if (HandleAllocated())
				{
					SupportUnit.a(Handle, 1047u, 0, FLineSize);
				}
			}
		}

		internal void SetPageSize(int Value)
		{
			if (Value != FPageSize)
			{
				FPageSize = Value;
				if (HandleAllocated())
				{
					SupportUnit.a(Handle, 1045u, 0, FPageSize);
				}
			}
		}

		internal void SetThumbLength(int Value)
		{
			if (Value != FThumbLength)
			{
				FThumbLength = Value;
				if (HandleAllocated())
				{
					SupportUnit.a(Handle, 1051u, Value, 0);
				}
			}
		}

		/// <summary>
		/// SliderVisible controls an extra style bit in CreateParams, so changing it recreates the
		/// window.
		/// </summary>
		internal void SetSliderVisible(bool Value)
		{
			if (FSliderVisible != Value)
			{
				FSliderVisible = Value;
				RecreateWnd();
			}
		}

		/// <summary>
		/// SelStart is not checked against SelEnd or the range; the pair is resent whenever either
		/// one changes.
		/// </summary>
		internal void SetSelStart(int Value)
		{
			if (Value != FSelStart)
			{
				FSelStart = Value;
				UpdateSelection();
			}
		}

		internal void SetSelEnd(int Value)
		{
			if (Value != FSelEnd)
			{
				FSelEnd = Value;
				UpdateSelection();
			}
		}

		/// <summary>
		/// Sends nothing without a handle; CreateWnd calls this again after creation.
		/// </summary>
		internal void UpdateSelection()
		{
			if (HandleAllocated())
			{
				// Both zero sends a separate message instead of a packed pair, so a selection of
				// exactly 0..0 cannot be set.
				if (FSelStart == 0 && FSelEnd == 0)
				{
					SupportUnit.a(Handle, 1043u, 1, 0);
				}
				else
				{
					// MakeLong puts the start in the low word and the end in the high word, so 3
					// and 7 become 0x00070003. The ushort casts keep only the low 16 bits of each
					// value.
					SupportUnit.a(Handle, 1034u, 1, Windows.Unit.MakeLong((ushort)FSelStart, (ushort)FSelEnd));
				}
			}
		}

		/// <summary>
		/// The default handler runs first so the native control moves the thumb, and then the
		/// position is read back. FPosition is written directly, bypassing SetParams, and Changed
		/// fires on every scroll message even when the value did not move.
		/// </summary>
		[MessageMethod(48404)]
		public virtual void CNHScroll(ref TWMScroll Message)
		{
			// The message is boxed to pass through DefaultHandler's object parameter, then unboxed
			// back into the ref argument.
			object Msg = Message;
			base.DefaultHandler(ref Msg);
			Message = Msg as TWMScroll;
			FPosition = SupportUnit.a(Handle, 1024u, 0, 0);
			Changed();
			Message.Result = 0;
		}

		/// <summary>
		/// With themes enabled, every notification code is handled here and returns without calling
		/// the default handler; only custom draw gets any work. Without themes, everything goes to
		/// the default handler.
		/// </summary>
		[MessageMethod(48206)]
		public virtual void CNNotify(ref TWMNotifyTRB Message)
		{
			if (Themes.Unit.ThemeServices().ThemesEnabled)
			{
				switch (Message.NMHdr.code)
				{
					case -12: // NM_CUSTOMDRAW
						TRect ClientRect = default(TRect);
						switch (Message.NMCustomDraw.dwDrawStage)
						{
							case 1: // CDDS_PREPAINT
								// Requesting per-item notifications is what makes the
								// item-prepaint stage below arrive at all.
								Message.Result = 32; // CDRF_NOTIFYITEMDRAW
								break;
							case 65537: // CDDS_ITEMPREPAINT
								switch (Message.NMCustomDraw.dwItemSpec)
								{
									case 1: // TBCD_TICS
										// The tics area gets the parent background over the client
										// rect, inset one pixel per side when the control is
										// focused and bit 0 of the Perform(297) result is clear.
										// The same rule appears in WMEraseBkGnd.
										ClientRect = this.ClientRect;
										if (Focused() && (Perform(297, 0, 0) & 0x1) == 0)
										{
											Windows.Unit.InflateRect(ref ClientRect, -1, -1);
										}
										Themes.Unit.ThemeServices().DrawParentBackground(Handle, Message.NMCustomDraw.hdc, IntPtr.Zero, false, ClientRect);
										break;

									case 3: // TBCD_CHANNEL
										// The channel rect is fetched from the window and then
										// stretched to the full client width (horizontal) or
										// height (vertical), less one pixel at each end when
										// focused. Example: client 0..150, focused, gives 1..149.
										object obj_ClientRect = ClientRect;
										Messages.Unit.SendGetStructMessage(Handle, 1050u, 0, ref obj_ClientRect, false);
										ClientRect = (TRect) obj_ClientRect;
										int Inc = 0;
										if (Focused())
										{
											Inc++;
										}
										if(Orientation == TTrackBarOrientation.trHorizontal)
										{
											ClientRect.Left = this.ClientRect.Left + Inc;
											ClientRect.Right = this.ClientRect.Right - Inc;
										}
										else
										{
											ClientRect.Top = this.ClientRect.Top + Inc;
											ClientRect.Bottom = this.ClientRect.Bottom - Inc;
										}
										// The clip region limits parent-background painting to the
										// channel strip. It is deleted and the DC clip is reset
										// afterwards, so later drawing on this DC is not clipped.
										uint ClipRgn = 0;
										ClipRgn = Windows.Unit.CreateRectRgn(ClientRect.Left, ClientRect.Top, ClientRect.Right, ClientRect.Bottom);
										Windows.Unit.SelectClipRgn(Message.NMCustomDraw.hdc, ClipRgn);
										TThemedTrackBar tTB = TThemedTrackBar.ttbThumbTics;
										TThemedElementDetails Details = Themes.Unit.ThemeServices().GetElementDetails(tTB);
										Themes.Unit.ThemeServices().DrawParentBackground(Handle, Message.NMCustomDraw.hdc, Details, false);
										Windows.Unit.DeleteObject(ClipRgn);
										Windows.Unit.SelectClipRgn(Message.NMCustomDraw.hdc, 0u);
										break;
								}
								// Every item stage returns the default result, so the control
								// still draws its own tics, channel and thumb over the
								// backgrounds.
								Message.Result = 0; // CDRF_DODEFAULT
								break;
							default:
								Message.Result = 0;
								break;
						}
						break;
				}
				return;
			}
			object Msg = Message;
			base.DefaultHandler(ref Msg);
			Message = Msg as TWMNotifyTRB;
		}

		[MessageMethod(48405)]
		public virtual void CNVScroll(ref TWMScroll Message)
		{
			object Msg = Message;
			base.DefaultHandler(ref Msg);
			Message = Msg as TWMScroll;
			FPosition = SupportUnit.a(Handle, 1024u, 0, 0);
			Changed();
			Message.Result = 0;
		}

		[MessageMethod(20)]
		public virtual void WMEraseBkGnd(ref TWMEraseBkgnd Message)
		{
			// Uses the same focus inset as the tics stage. Returning 1 reports the background as
			// erased, so the window does not erase it again.
			if (Themes.Unit.ThemeServices().ThemesEnabled)
			{
				TRect ClientRect = default(TRect);
				ClientRect = this.ClientRect;
				if (Focused() && (Perform(297, 0, 0) & 0x1) == 0)
				{
					Windows.Unit.InflateRect(ref ClientRect, -1, -1);
				}
				Themes.Unit.ThemeServices().DrawParentBackground(Handle, Message.DC, IntPtr.Zero, false, ClientRect);
				Message.Result = 1;
			}
			else
			{
				base.WMEraseBkgnd(ref Message);
			}
		}

		/// <summary>
		/// The style is built from three tables indexed by orientation, by (span above 10000, tick
		/// style), and by tick marks, plus fixed bits. Example: FMax - FMin = 10 picks row 0 of
		/// dcr.
		/// </summary>
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			SupportUnit.InitCommonControl(4);
			base.CreateParams(ref Params);
			CreateSubClass(ref Params, "msctls_trackbar32");
			Params.Style = Params.Style | SupportUnit.dcq[(int)FOrientation] | SupportUnit.dcr[FMax - FMin > 10000 ? 1 : 0, (int)FTickStyle] | SupportUnit.dcs[(int)FTickMarks] | 64u | 32u;
			Params.WindowClass.style = Params.WindowClass.style & ~3u | 8u;
			// A hidden slider adds one more style bit, which is why SetSliderVisible recreates the
			// window.
			if (!FSliderVisible)
			{
				Params.Style = Params.Style | 128u;
			}
		}

		/// <summary>
		/// A new window starts without the cached values, so every field is pushed after base
		/// creation. The range goes before the position, so the position is sent against the
		/// current Min and Max.
		/// </summary>
		protected internal override void CreateWnd()
		{
			base.CreateWnd();
			if (HandleAllocated())
			{
				SupportUnit.a(Handle, 1051u, FThumbLength, 0);
				SupportUnit.a(Handle, 1047u, 0, FLineSize);
				SupportUnit.a(Handle, 1045u, 0, FPageSize);
				SupportUnit.a(Handle, 1031u, 0, FMin);
				SupportUnit.a(Handle, 1032u, 0, FMax);
				UpdateSelection();
				SupportUnit.a(Handle, 1029u, 1, FPosition);
				SupportUnit.a(Handle, 1044u, FFrequency, 1);
			}
		}

		protected internal override void DestroyWnd()
		{
			base.DestroyWnd();
		}

		/// <summary>
		/// Virtual hook called from SetParams and both scroll handlers; it does nothing when no
		/// handler is assigned.
		/// </summary>
		protected internal virtual void Changed()
		{
			if (FOnChange != null)
			{
				FOnChange(this);
			}
		}

		/// <summary>
		/// The following properties, events and accessor pairs republish inherited members
		/// unchanged, adding only designer attributes.
		/// </summary>
		[Browsable(true)]
		[DefaultValue((short) TAlign.alNone)]
		public new TAlign Align
		{
			get
			{
				return base.Align;
			}
			set
			{
				base.Align = (value);
			}
		}

		[Browsable(true)]
		public new TAnchors Anchors
		{
			get
			{
				return base.Anchors;
			}
			set
			{
				base.Anchors = (value);
			}
		}

		public new bool stored_Anchors()
		{
			return base.stored_Anchors();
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
				base.BorderWidth = (value);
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

		public new bool get_Ctl3D()
		{
			return base.Ctl3D;
		}

		public new void set_Ctl3D(bool Value)
		{
			base.Ctl3D = Value;
		}

		public new bool stored_Ctl3D()
		{
			return base.stored_Ctl3D();
		}

		[Browsable(true)]
		[DefaultValue((short) -12)]
		public new TCursor DragCursor
		{
			get
			{
				return base.DragCursor;
			}
			set
			{
				base.DragCursor = (value);
			}
		}

		[Browsable(true)]
		[DefaultValue((short) TDragKind.dkDrag)]
		public new TDragKind DragKind
		{
			get
			{
				return base.DragKind;
			}
			set
			{
				base.DragKind = (value);
			}
		}

		[Browsable(true)]
		[DefaultValue((short) TDragMode.dmManual)]
		public new TDragMode DragMode
		{
			get
			{
				return base.DragMode;
			}
			set
			{
				base.DragMode = (value);
			}
		}

		public new bool get_Enabled()
		{
			return base.Enabled;
		}

		public new void set_Enabled(bool Value)
		{
			base.Enabled = Value;
		}

		public new bool stored_Enabled()
		{
			return base.stored_Enabled();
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
		/// Like the other own properties below, the getter returns the cached field and the setter
		/// goes through the matching Set method, so handle checks and recreation apply.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(1)]
		public int LineSize
		{
			get
			{
				return FLineSize;
			}
			set
			{
				SetLineSize(value);
			}
		}

		/// <summary>
		/// Goes through SetMax, so a value below Min is dropped with no error.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(10)]
		public int Max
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

		[Browsable(true)]
		[DefaultValue(0)]
		public int Min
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

		[Browsable(true)]
		[DefaultValue((short)TTrackBarOrientation.trHorizontal)]
		public TTrackBarOrientation Orientation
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
		[DefaultValue((short)-1)]
		public bool ParentCtl3D
		{
			get
			{
				return base.ParentCtl3D;
			}
			set
			{
				base.ParentCtl3D = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)-1)]
		public bool ParentShowHint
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
		[DefaultValue(2)]
		public int PageSize
		{
			get
			{
				return FPageSize;
			}
			set
			{
				SetPageSize(value);
			}
		}

		[Browsable(true)]
		public TPopupMenu PopupMenu
		{
			get
			{
				return base.PopupMenu;
			}
			set
			{
				base.PopupMenu = (value);
			}
		}

		[Browsable(true)]
		[DefaultValue(1)]
		public int Frequency
		{
			get
			{
				return FFrequency;
			}
			set
			{
				SetTickFrequency(value);
			}
		}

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

		/// <summary>
		/// The tick is sent only to a live window and is stored in no field, so CreateWnd does not
		/// send it again after the window is recreated.
		/// </summary>
		public void SetTick(int Value)
		{
			if (HandleAllocated())
			{
				SupportUnit.a(Handle, 1028u, 0, Value);
			}
		}

		[Browsable(true)]
		[DefaultValue((short)-1)]
		public bool SliderVisible
		{
			get
			{
				return FSliderVisible;
			}
			set
			{
				SetSliderVisible(value);
			}
		}

		[Browsable(true)]
		[DefaultValue(0)]
		public int SelEnd
		{
			get
			{
				return FSelEnd;
			}
			set
			{
				SetSelEnd(value);
			}
		}

		[Browsable(true)]
		[DefaultValue(0)]
		public int SelStart
		{
			get
			{
				return FSelStart;
			}
			set
			{
				SetSelStart(value);
			}
		}

		public new bool get_ShowHint()
		{
			return base.ShowHint;
		}

		public new void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}

		public new bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}

		[Browsable(true)]
		[DefaultValue((short) - 1)]
		public new TTabOrder TabOrder
		{
			get
			{
				return base.TabOrder;
			}
			set
			{
				base.TabOrder = (value);
			}
		}

		[Browsable(true)]
		[DefaultValue((short) -1)]
		public new bool TabStop
		{
			get
			{
				return base.TabStop;
			}
			set
			{
				base.TabStop = (value);
			}
		}

		/// <summary>
		/// Unlike the other properties, the getter asks the window through GetThumbLength whenever
		/// a handle exists.
		/// </summary>
		[DefaultValue(20)]
		[Browsable(true)]
		public int ThumbLength
		{
			get
			{
				return GetThumbLength();
			}
			set
			{
				SetThumbLength(value);
			}
		}

		[Browsable(true)]
		[DefaultValue((short) TTickMark.tmBottomRight)]
		public TTickMark TickMarks
		{
			get
			{
				return FTickMarks;
			}
			set
			{
				SetTickMarks(value);
			}
		}

		[Browsable(true)]
		[DefaultValue((short) TTickStyle.tsAuto)]
		public TTickStyle TickStyle
		{
			get
			{
				return FTickStyle;
			}
			set
			{
				SetTickStyle(value);
			}
		}

		public new bool get_Visible()
		{
			return base.Visible;
		}

		public new void set_Visible(bool Value)
		{
			base.Visible = Value;
		}

		public new bool stored_Visible()
		{
			return base.stored_Visible();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange()
		{
			return FOnChange;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value)
		{
			FOnChange = Value;
		}

		/// <summary>
		/// Adding a handler replaces the stored one rather than combining, and removing clears it
		/// only when the same delegate reference is passed.
		/// </summary>
		public event TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnChange() == (object)value)
				{
					set_OnChange(null);
				}
			}
		}

		/// <summary>
		/// Runs SupportUnit's static constructor so its static state is initialized before
		/// CreateParams indexes dcq, dcr and dcs.
		/// </summary>
		static TTrackBar()
		{
			RuntimeHelpers.RunClassConstructor(typeof (SupportUnit).TypeHandle);
		}

		/// <summary>
		/// Nested type that records TTrackBar's type handle and TWinControl.ga.cla as parent, and
		/// whose override builds a TTrackBar for a given owner.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class od : TWinControl.ga
		{
			public static od csz;

			public od()
			{
				FInstanceTypeHandle = typeof (TTrackBar).TypeHandle;
				FClassParent = TWinControl.ga.cla;
			}

			static od()
			{
				// One shared instance is kept in csz, and TTrackBar's static constructor is then
				// forced to run.
				csz = new TTrackBar.od();
				RuntimeHelpers.RunClassConstructor(typeof (TTrackBar).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TTrackBar(AOwner);
			}
		}
	}
}
