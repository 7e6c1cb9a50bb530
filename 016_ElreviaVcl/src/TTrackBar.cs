/*
 * Wraps the Windows trackbar control ("msctls_trackbar32") as a component whose private fields
 * (FMin, FMax, FPosition, FThumbLength and others) stay the record of its settings. Each setter
 * updates its field, then either sends one message to the live window or calls RecreateWnd so that
 * CreateParams and CreateWnd rebuild the window from the fields. SetPosition, SetMin and SetMax
 * all go through SetParams, which clamps the position and fires Changed. Scroll notifications flow
 * back through CNHScroll and CNVScroll, which reread the position from the window, while CNNotify
 * and WMEraseBkGnd paint a themed parent background. The nested ws class carries run-time type
 * data and a factory that constructs new instances.
 */
namespace Elrevia.Vcl
{
	using Elrevia.Vcl.Units;
	using Elrevia.Delphi;
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public partial class TTrackBar : TWinControl
	{
		/// <summary>
		/// Reads the value from the live window when one exists, so it reflects what the control is
		/// actually using; before the handle is created it falls back to the cached FThumbLength.
		/// </summary>
		internal int GetThumbLength()
		{
			int thumbLength;
			if (HandleAllocated())
			{
				thumbLength = Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 1052u, 0, 0);
			}
			else
			{
				thumbLength = FThumbLength;
			}
			return thumbLength;
		}
		
		/// <summary>
		/// Orientation is a window style, so changing it needs a new window. Swapping Height and
		/// Width keeps the control's shape turned with it: a 150x45 horizontal bar becomes 45x150.
		/// </summary>
		internal void SetOrientation(TTrackBarOrientation Value)
		{
			if (Value != FOrientation)
			{
				FOrientation = Value;
				// The swap is skipped while any state bit in mask 65 is set, so bounds restored
				// from stored values are not flipped a second time.
				if (((int)TComponentHelper.get_ComponentState(this) & 65) == 0)
				{
					SetBounds(Left, Top, Height, Width);
				}
				// Recreation rebuilds the style from the new FOrientation in CreateParams.
				RecreateWnd();
			}
		}
		
		/// <summary>
		/// Sets position, minimum and maximum together, which lets the clamp see the final range.
		/// The live window only gets messages for values that changed, and Changed fires only when
		/// the position moves.
		/// </summary>
		internal void SetParams(int APosition, int AMin, int AMax)
		{
			// SetMin and SetMax already drop values that would cross the other bound. This check
			// catches direct callers that pass an inverted range.
			if (AMax < AMin)
			{
				EInvalidOperation.__n2638342b4b50bc1af2eb73ee exceptionClass = EInvalidOperation.__n2638342b4b50bc1af2eb73ee.Instance;
				// The message comes from a resource string and is formatted with the runtime class
				// name of this instance.
				string format = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SPropertyOutOfRange");
				object[] args = new object[1];
				args[0] = TControl.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(this) as TTrackBar.ws);
				throw EInvalidOperation.CreateFmt(exceptionClass, format, args);
			}
			// Clamps into [AMin, AMax]. For example, APosition 15 with range 0..10 becomes 10, and
			// -3 becomes 0.
			if (APosition < AMin)
			{
				APosition = AMin;
			}
			if (APosition > AMax)
			{
				APosition = AMax;
			}
			// CreateParams chooses its tick-style row by whether the span exceeds 10000, so
			// crossing that threshold either way needs a new window. Going from 0..10 to 0..20000
			// recreates it, while going from 0..10 to 0..500 does not.
			if ((AMax - AMin > 10000) != (FMax - FMin > 10000))
			{
				// The fields are assigned before RecreateWnd because CreateParams and CreateWnd
				// read them. This also makes the FMin and FMax comparisons below false, so no
				// duplicate messages are sent.
				FMin = AMin;
				FMax = AMax;
				RecreateWnd();
			}
			// Minimum is applied before maximum and position. When no handle exists, only the
			// field changes, and CreateWnd pushes it later.
			if (FMin != AMin)
			{
				FMin = AMin;
				if (HandleAllocated())
				{
					Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 1031u, 1, AMin);
				}
			}
			if (FMax != AMax)
			{
				FMax = AMax;
				if (HandleAllocated())
				{
					Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 1032u, 1, AMax);
				}
			}
			// The position is compared after clamping, so a request that clamps to the current
			// value fires no Changed.
			if (FPosition != APosition)
			{
				FPosition = APosition;
				if (HandleAllocated())
				{
					Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 1029u, 1, APosition);
				}
				Changed();
			}
		}
		
		/// <summary>
		/// Keeps the current range, so the value is only clamped and can never raise the range
		/// exception.
		/// </summary>
		internal void SetPosition(int Value)
		{
			SetParams(Value, FMin, FMax);
		}
		
		/// <summary>
		/// A minimum above the current maximum is ignored without notice. With Max 10, setting Min
		/// to 12 leaves everything unchanged.
		/// </summary>
		internal void SetMin(int Value)
		{
			if (Value <= FMax)
			{
				SetParams(FPosition, Value, FMax);
			}
		}
		
		/// <summary>
		/// A maximum below the current minimum is ignored in the same way as in SetMin.
		/// </summary>
		internal void SetMax(int Value)
		{
			if (Value >= FMin)
			{
				SetParams(FPosition, FMin, Value);
			}
		}
		
		/// <summary>
		/// Sent only to an existing window; CreateWnd resends FFrequency when the window is built.
		/// </summary>
		internal void SetFrequency(int Value)
		{
			if (Value != FFrequency)
			{
				FFrequency = Value;
				if (HandleAllocated())
				{
					Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 1044u, FFrequency, 1);
				}
			}
		}
		
		/// <summary>
		/// Tick style feeds the window style in CreateParams, so it takes effect only through a
		/// recreated window.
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
		/// Tick placement is also a window style bit, handled the same way as SetTickStyle.
		/// </summary>
		internal void SetTickMarks(TTickMark Value)
		{
			if (Value != FTickMarks)
			{
				FTickMarks = Value;
				RecreateWnd();
			}
		}
		
		/// <summary>
		/// Stored first, then pushed to the live window if there is one; CreateWnd replays
		/// FLineSize after recreation.
		/// </summary>
		internal void SetLineSize(int Value)
		{
			if (Value != FLineSize)
			{
				FLineSize = Value;
				if (HandleAllocated())
				{
					Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 1047u, 0, FLineSize);
				}
			}
		}
		
		/// <summary>
		/// Handled the same way as SetLineSize, with FPageSize replayed by CreateWnd.
		/// </summary>
		internal void SetPageSize(int Value)
		{
			if (Value != FPageSize)
			{
				FPageSize = Value;
				if (HandleAllocated())
				{
					Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 1045u, 0, FPageSize);
				}
			}
		}
		
		/// <summary>
		/// The tooltip adds a style bit in CreateParams and a follow-up message in CreateWnd, so it
		/// needs recreation. Recreation is skipped while state bit 16 is set, and the field alone
		/// carries the change until the next window is built.
		/// </summary>
		internal void SetPositionToolTip([In] TPositionToolTip Value)
		{
			if (Value != FPositionToolTip)
			{
				FPositionToolTip = Value;
				if (((int)TComponentHelper.get_ComponentState(this) & 16) == 0)
				{
					RecreateWnd();
				}
			}
		}
		
		/// <summary>
		/// FThumbLength is what CreateWnd sends to a new window. The getter reads the window itself
		/// once a handle exists.
		/// </summary>
		internal void SetThumbLength(int Value)
		{
			if (Value != FThumbLength)
			{
				FThumbLength = Value;
				if (HandleAllocated())
				{
					Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 1051u, Value, 0);
				}
			}
		}
		
		/// <summary>
		/// Hiding the slider sets a style bit in CreateParams, so a new window is required.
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
		/// SelStart and SelEnd are sent together as one packed value, so either change goes through
		/// UpdateSelection.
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
		/// The range display is a style bit in CreateParams and takes effect on recreation.
		/// </summary>
		internal void SetShowSelRange([In] bool Value)
		{
			if (Value != FShowSelRange)
			{
				FShowSelRange = Value;
				RecreateWnd();
			}
		}
		
		/// <summary>
		/// Start and end both zero means "no selection" and sends a different message. Otherwise
		/// each end is cut to 16 bits and packed, start low and end high. For example, start 3 and
		/// end 7 give 3 | 7&lt;&lt;16 = 458755. A value outside 0..65535 wraps, so -1 is sent as
		/// 65535.
		/// </summary>
		internal void UpdateSelection()
		{
			if (HandleAllocated())
			{
				if (FSelStart == 0 && FSelEnd == 0)
				{
					Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 1043u, 1, 0);
				}
				else
				{
					ushort selStart = (ushort)FSelStart;
					ushort selEnd = (ushort)FSelEnd;
					int range = selStart | selEnd << 16;
					Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 1034u, 1, range);
				}
			}
		}
		
		[MessageMethod(((int)(48404)))]
		public virtual void CNHScroll(ref TWMScroll Message)
		{
			// Default handling runs first so the window has moved the thumb before its position is
			// read back.
			object message = Message;
			DefaultHandler(ref message);
			Message = message as TWMScroll;
			// The position is read from the window rather than computed. FPosition is written
			// directly, bypassing SetParams, and Changed fires on every scroll message even if the
			// value did not change.
			FPosition = Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 1024u, 0, 0);
			Changed();
			((TWMNoParams)Message).Result = 0;
		}
		
		[MessageMethod(((int)(48206)))]
		public virtual void CNNotify(ref TWMNotifyTRB Message)
		{
			// Custom drawing is handled only when themes are on. Other notification codes return
			// here without a result and without DefaultHandler, while the unthemed path defers
			// entirely to DefaultHandler.
			TRect rect = default(TRect);
			if (Elrevia.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
			{
				if (((TWMNotify)Message).NMHdr.code == -12)
				{
					tagNMCUSTOMDRAWINFO info = Message.NMCustomDraw;
					switch (info.dwDrawStage)
					{
						// The first stage answers with 32 so the control sends the per-item stages
						// that the case below handles.
						case 1:
							((TWMNoParams)Message).Result = 32;
							break;
						case 65537:
							switch (info.dwItemSpec)
							{
								// For item 1, the parent background is painted over the client
								// area. It is inset by one pixel when the control is focused and
								// bit 0 of Perform(297) is clear, which leaves the outer pixel
								// ring untouched.
								case 1:
									rect = ClientRect;
									if (Focused() && (Perform(297u, 0, 0) & 1) == 0)
									{
										Elrevia.Vcl.Units.Windows.InflateRect(ref rect, -1, -1);
									}
									Elrevia.Vcl.Units.Themes.ThemeServices().DrawParentBackground(Handle, info.hdc, IntPtr.Zero, false, rect);
									break;
								case 3:
									// For item 3, the rectangle returned by message 1050 is
									// widened along the bar's axis to the client edges, less one
									// pixel when focused. A focused horizontal bar whose client
									// area spans 0..150 gets Left 1 and Right 149.
									object rectObject = rect;
									Elrevia.Vcl.Units.Messages.SendGetStructMessage(Handle, 1050u, 0, ref rectObject, false);
									rect = (TRect)rectObject;
									int offset = 0;
									if (Focused())
									{
										offset++;
									}
									if (Orientation == TTrackBarOrientation.trHorizontal)
									{
										rect.Left = ClientRect.Left + offset;
										rect.Right = ClientRect.Right - offset;
									}
									else
									{
										rect.Top = ClientRect.Top + offset;
										rect.Bottom = ClientRect.Bottom - offset;
									}
									// A clip region limits the parent-background paint to that
									// strip. The region is deleted and the clip cleared
									// afterwards, so the device context is handed back unclipped.
									uint region = Elrevia.Vcl.Units.Windows.CreateRectRgn(rect.Left, rect.Top, rect.Right, rect.Bottom);
									Elrevia.Vcl.Units.Windows.SelectClipRgn(info.hdc, region);
									TThemedElementDetails details = Elrevia.Vcl.Units.Themes.ThemeServices().GetElementDetails(TThemedTrackBar.ttbThumbTics);
									Elrevia.Vcl.Units.Themes.ThemeServices().DrawParentBackground(Handle, info.hdc, details, false);
									Elrevia.Vcl.Units.Windows.DeleteObject(region);
									Elrevia.Vcl.Units.Windows.SelectClipRgn(info.hdc, 0u);
									break;
							}
							((TWMNoParams)Message).Result = 0;
							break;
						default:
							((TWMNoParams)Message).Result = 0;
							break;
					}
				}
			}
			else
			{
				object message = Message;
				DefaultHandler(ref message);
				Message = message as TWMNotifyTRB;
			}
		}
		
		[MessageMethod(((int)(48405)))]
		public virtual void CNVScroll(ref TWMScroll Message)
		{
			// Vertical twin of CNHScroll, with the same order: default handling, then reread
			// FPosition, then Changed.
			object message = Message;
			DefaultHandler(ref message);
			Message = message as TWMScroll;
			FPosition = Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 1024u, 0, 0);
			Changed();
			((TWMNoParams)Message).Result = 0;
		}
		
		[MessageMethod(((int)(20)))]
		public virtual void WMEraseBkGnd(ref TWMEraseBkgnd Message)
		{
			// Under themes, the parent background replaces the normal erase, with the same focus
			// inset as CNNotify. A result of 1 reports the background as erased.
			if (Elrevia.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
			{
				TRect rect = ClientRect;
				if (Focused() && (Perform(297u, 0, 0) & 1) == 0)
				{
					Elrevia.Vcl.Units.Windows.InflateRect(ref rect, -1, -1);
				}
				Elrevia.Vcl.Units.Themes.ThemeServices().DrawParentBackground(Handle, Message.DC, IntPtr.Zero, false, rect);
				((TWMNoParams)Message).Result = 1;
			}
			else
			{
				base.WMEraseBkgnd(ref Message);
			}
		}
		
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			// The common control is initialised before the base builds its parameters, and
			// CreateSubClass then swaps in the trackbar window class.
			Elrevia.Vcl.Units.ComCtrls.InitCommonControl(4);
			base.CreateParams(ref Params);
			CreateSubClass(ref Params, "msctls_trackbar32");
			uint tickStyle;
			// The zero check prevents division by zero. The row index is 1 when the span, divided
			// by the frequency when that is set, exceeds 10000. For example, span 20000 with
			// frequency 4 gives 5000, row 0, while frequency 0 uses 20000, row 1.
			if (Frequency != 0)
			{
				tickStyle = he.TickStyles[(FMax - FMin) / Frequency > 10000 ? 1 : 0, (int)FTickStyle];
			}
			else
			{
				tickStyle = he.TickStyles[FMax - FMin > 10000 ? 1 : 0, (int)FTickStyle];
			}
			// The style combines table lookups for orientation, tick style and tick marks, plus a
			// fixed 64 bit. The optional bits below are ORed onto it.
			Params.Style = Params.Style | he.OrientationStyle[(int)FOrientation] | tickStyle | he.TickMarks[(int)FTickMarks] | 64u;
			// Clears the two lowest class-style bits (mask 4294967292 keeps all the others) and
			// then sets bit 8.
			Params.WindowClass.style = Params.WindowClass.style & 4294967292u | 8u;
			if (!FSliderVisible)
			{
				Params.Style = Params.Style | 128u;
			}
			if (FShowSelRange)
			{
				Params.Style = Params.Style | 32u;
			}
			if (FPositionToolTip != TPositionToolTip.ptNone)
			{
				Params.Style = Params.Style | 256u;
			}
		}
		
		/// <summary>
		/// The base creates the window without the trackbar settings, so each cached field is
		/// pushed here. Min and max are sent before the selection and the position so the window
		/// clamps against the right range.
		/// </summary>
		protected internal override void CreateWnd()
		{
			base.CreateWnd();
			if (HandleAllocated())
			{
				Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 1051u, FThumbLength, 0);
				Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 1047u, 0, FLineSize);
				Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 1045u, 0, FPageSize);
				Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 1031u, 0, FMin);
				Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 1032u, 0, FMax);
				UpdateSelection();
				Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 1029u, 1, FPosition);
				Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 1044u, FFrequency, 1);
				if (FPositionToolTip != TPositionToolTip.ptNone)
				{
					// The tooltip setting is mapped through hf.APositionToolTip before being sent,
					// and only when a tooltip is requested.
					Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 1055u, (int)hf.APositionToolTip[(int)FPositionToolTip], 0);
				}
			}
		}
		
		protected internal override void DestroyWnd()
		{
			base.DestroyWnd();
		}
		
		/// <summary>
		/// Raised by SetParams when the position changes and by the scroll handlers on every scroll
		/// message. It calls at most one handler.
		/// </summary>
		protected internal virtual void Changed()
		{
			if (FOnChange != null)
			{
				FOnChange.Invoke(this);
			}
		}
		
		public TTrackBar(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			// Defaults mirror the DefaultValue attributes on the properties, such as range 0..10,
			// line size 1, page size 2 and thumb length 20.
			Width = 150;
			Height = 45;
			TabStop = true;
			FMin = 0;
			FMax = 10;
			FPosition = 0;
			FLineSize = 1;
			FPageSize = 2;
			FPositionToolTip = TPositionToolTip.ptNone;
			FFrequency = 1;
			FSelStart = 0;
			FSelEnd = 0;
			FThumbLength = 20;
			FTickMarks = TTickMark.tmBottomRight;
			FTickStyle = TTickStyle.tsAuto;
			FOrientation = TTrackBarOrientation.trHorizontal;
			// Clears bit 128 of ControlStyle.
			ControlStyle = (TControlStyle)((uint)ControlStyle & ~128u);
			FSliderVisible = true;
			FShowSelRange = true;
		}
		
		/// <summary>
		/// Adds one tick mark directly to the window. The value is not kept in any field, so
		/// CreateWnd does not replay it after recreation, and calls made before the handle exists
		/// do nothing.
		/// </summary>
		public void SetTick(int Value)
		{
			if (HandleAllocated())
			{
				Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 1028u, 0, Value);
			}
		}
		
		[DefaultValue(((short)(0)))]
		[Browsable(true)]
		public new TAlign Align
		{
			get { return base.Align; }
			set { base.Align = value; }
		}
		
		[SpecialName]
		public new TAnchors get_Anchors()
		{
			return base.Anchors;
		}
		
		[SpecialName]
		public new void set_Anchors(TAnchors Value)
		{
			base.Anchors = Value;
		}
		
		public new bool stored_Anchors()
		{
			return base.stored_Anchors();
		}
		
		[DefaultValue(((int)(0)))]
		[Browsable(true)]
		public new TBorderWidth BorderWidth
		{
			get { return base.BorderWidth; }
			set { base.BorderWidth = value; }
		}
		
		[SpecialName]
		public new bool get_Ctl3D()
		{
			return base.Ctl3D;
		}
		
		[SpecialName]
		public new void set_Ctl3D(bool Value)
		{
			base.Ctl3D = Value;
		}
		
		public new bool stored_Ctl3D()
		{
			return base.stored_Ctl3D();
		}
		
		[DefaultValue(((short)(-12)))]
		[Browsable(true)]
		public new TCursor DragCursor
		{
			get { return base.DragCursor; }
			set { base.DragCursor = value; }
		}
		
		[DefaultValue(((short)(0)))]
		[Browsable(true)]
		public new TDragKind DragKind
		{
			get { return base.DragKind; }
			set { base.DragKind = value; }
		}
		
		[DefaultValue(((short)(0)))]
		[Browsable(true)]
		public new TDragMode DragMode
		{
			get { return base.DragMode; }
			set { base.DragMode = value; }
		}
		
		[SpecialName]
		public new bool get_Enabled()
		{
			return base.Enabled;
		}
		
		[SpecialName]
		public new void set_Enabled(bool Value)
		{
			base.Enabled = Value;
		}
		
		public new bool stored_Enabled()
		{
			return base.stored_Enabled();
		}
		
		[Browsable(true)]
		public new TSizeConstraints Constraints
		{
			get { return base.Constraints; }
			[param: In]
			set { base.Constraints = value; }
		}
		
		[DefaultValue(((int)(1)))]
		[Browsable(true)]
		public new int LineSize
		{
			get { return FLineSize; }
			set { SetLineSize(value); }
		}
		
		[DefaultValue(((int)(10)))]
		[Browsable(true)]
		public new int Max
		{
			get { return FMax; }
			set { SetMax(value); }
		}
		
		[DefaultValue(((int)(0)))]
		[Browsable(true)]
		public new int Min
		{
			get { return FMin; }
			set { SetMin(value); }
		}
		
		[DefaultValue(((short)(0)))]
		[Browsable(true)]
		public TTrackBarOrientation Orientation
		{
			get { return FOrientation; }
			set { SetOrientation(value); }
		}
		
		[DefaultValue(((short)(-1)))]
		[Browsable(true)]
		public new bool ParentCtl3D
		{
			get { return base.ParentCtl3D; }
			set { base.ParentCtl3D = value; }
		}
		
		[DefaultValue(((short)(-1)))]
		[Browsable(true)]
		public new bool ParentShowHint
		{
			get { return base.ParentShowHint; }
			set { base.ParentShowHint = value; }
		}
		
		[DefaultValue(((int)(2)))]
		[Browsable(true)]
		public new int PageSize
		{
			get { return FPageSize; }
			set { SetPageSize(value); }
		}
		
		[Browsable(true)]
		public new TPopupMenu PopupMenu
		{
			get { return base.PopupMenu; }
			set { base.PopupMenu = value; }
		}
		
		[DefaultValue(((int)(1)))]
		[Browsable(true)]
		public int Frequency
		{
			get { return FFrequency; }
			set { SetFrequency(value); }
		}
		
		[DefaultValue(((int)(0)))]
		[Browsable(true)]
		public int Position
		{
			get { return FPosition; }
			set { SetPosition(value); }
		}
		
		[DefaultValue(((short)(0)))]
		[Browsable(true)]
		public TPositionToolTip PositionToolTip
		{
			get { return FPositionToolTip; }
			[param: In]
			set { SetPositionToolTip(value); }
		}
		
		[DefaultValue(((short)(-1)))]
		[Browsable(true)]
		public bool SliderVisible
		{
			get { return FSliderVisible; }
			set { SetSliderVisible(value); }
		}
		
		[DefaultValue(((int)(0)))]
		[Browsable(true)]
		public int SelEnd
		{
			get { return FSelEnd; }
			set { SetSelEnd(value); }
		}
		
		[DefaultValue(((int)(0)))]
		[Browsable(true)]
		public int SelStart
		{
			get { return FSelStart; }
			set { SetSelStart(value); }
		}
		
		[SpecialName]
		public new bool get_ShowHint()
		{
			return base.ShowHint;
		}
		
		[SpecialName]
		public new void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}
		
		public new bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}
		
		[DefaultValue(((short)(-1)))]
		[Browsable(true)]
		public bool ShowSelRange
		{
			get { return FShowSelRange; }
			[param: In]
			set { SetShowSelRange(value); }
		}
		
		[DefaultValue(((short)(-1)))]
		[Browsable(true)]
		public new TTabOrder TabOrder
		{
			get { return base.TabOrder; }
			set { base.TabOrder = value; }
		}
		
		[DefaultValue(((short)(-1)))]
		[Browsable(true)]
		public new bool TabStop
		{
			get { return base.TabStop; }
			set { base.TabStop = value; }
		}
		
		[DefaultValue(((int)(20)))]
		[Browsable(true)]
		public int ThumbLength
		{
			// Unlike the other properties, the getter may query the window, so it can differ from
			// FThumbLength.
			get { return GetThumbLength(); }
			set { SetThumbLength(value); }
		}
		
		[DefaultValue(((short)(0)))]
		[Browsable(true)]
		public TTickMark TickMarks
		{
			get { return FTickMarks; }
			set { SetTickMarks(value); }
		}
		
		[DefaultValue(((short)(1)))]
		[Browsable(true)]
		public TTickStyle TickStyle
		{
			get { return FTickStyle; }
			set { SetTickStyle(value); }
		}
		
		[SpecialName]
		public new bool get_Visible()
		{
			return base.Visible;
		}
		
		[SpecialName]
		public new void set_Visible(bool Value)
		{
			base.Visible = Value;
		}
		
		public new bool stored_Visible()
		{
			return base.stored_Visible();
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
			add { base.OnContextPopup += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnContextPopup -= value; }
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
		/// OnChange holds a single handler: adding replaces any existing one, and removing clears
		/// it only when the exact same delegate is passed.
		/// </summary>
		public event TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnChange(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnChange() == (object)value)
				{
					set_OnChange(null);
				}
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
			add { base.OnDragDrop += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnDragDrop -= value; }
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
			add { base.OnDragOver += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnDragOver -= value; }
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
			add { base.OnEndDock += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnEndDock -= value; }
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
			add { base.OnEndDrag += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnEndDrag -= value; }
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
			add { base.OnEnter += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnEnter -= value; }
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
			add { base.OnExit += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnExit -= value; }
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
			add { base.OnKeyDown += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnKeyDown -= value; }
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
			add { base.OnKeyPress += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnKeyPress -= value; }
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
			add { base.OnKeyUp += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnKeyUp -= value; }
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
			add { base.OnStartDock += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnStartDock -= value; }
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
			add { base.OnStartDrag += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnStartDrag -= value; }
		}
		
		/// <summary>
		/// Runs the ComCtrls static constructor first, so its tables exist before any TTrackBar is
		/// used.
		/// </summary>
		static TTrackBar()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
		}
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ws : TWinControl.lm
		{
			/// <summary>
			/// Records TTrackBar as the instance type and TWinControl.lm.apf as the parent class
			/// data.
			/// </summary>
			public ws()
			{
				FInstanceTypeHandle = typeof(TTrackBar).TypeHandle;
				FClassParent = TWinControl.lm.apf;
			}
			
			/// <summary>
			/// Stores one shared ws instance in bad, then forces TTrackBar's own static constructor
			/// to run.
			/// </summary>
			static ws()
			{
				bad = new TTrackBar.ws();
				RuntimeHelpers.RunClassConstructor(typeof(TTrackBar).TypeHandle);
			}
			
			/// <summary>
			/// Factory used through the ws class reference; it builds a trackbar owned by AOwner.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TTrackBar(AOwner);
			}
		}
	}
}
