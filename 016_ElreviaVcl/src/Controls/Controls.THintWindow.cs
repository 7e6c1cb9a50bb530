/*
 * Implements a bordered popup hint window that sizes itself to its text, keeps itself inside the
 * desktop and can animate in when shown. CalcHintRect measures a hint, and ActivateHint takes a
 * rectangle and text. ActivateHint sets Caption with Updating raised, so CMTextChanged leaves the
 * size alone, then clamps, shows and repaints the window. Paint draws the text and NCPaint draws
 * the raised frame, which WMNCPaint and WMPrint both reuse. LastTime records each activation so
 * that quick repeats skip the animation.
 */
namespace Elrevia.Vcl.Controls {

    public partial class THintWindow : TCustomControl {

		/// <summary>
		/// Raised only while ActivateHint runs, so the Caption assignment there does not make
		/// CMTextChanged replace the bounds taken from the caller's rectangle.
		/// </summary>
		private bool Updating;
		/// <summary>
		/// Tick count at the end of the last ActivateHint, whether or not it succeeded.
		/// </summary>
		private uint LastTime;

		/// <summary>
		/// Answers with -1 and never calls the base handler, so the cursor position plays no part.
		/// </summary>
		[Elrevia.Delphi.MessageMethodAttribute(132)]
		public virtual void WMNCHitTest(ref Elrevia.Vcl.Messages.TWMPosition Message) {
			((Elrevia.Vcl.Messages.TWMNoParams)(Message)).Result = -1;
		}

		[Elrevia.Delphi.MessageMethodAttribute(133)]
		public virtual void WMNCPaint(ref Elrevia.Vcl.Messages.TWMNCPaint Message) {
			uint tempDC;
			// The window DC covers the border too, which is why NCPaint draws from 0,0 at the full
			// Width and Height.
			tempDC = Elrevia.Vcl.Windows.Unit.GetWindowDC(Handle);
			try {
				NCPaint(tempDC);
			}
			finally {
				Elrevia.Vcl.Windows.Unit.ReleaseDC(Handle, tempDC);
			}
		}

		[Elrevia.Delphi.MessageMethodAttribute(45074)]
		public virtual void CMTextChanged(ref Elrevia.Vcl.Messages.TMessage Message) {
			base.CMTextChanged(ref Message);
			// Auto-sizes only outside ActivateHint. For example, text measuring 100 by 14 pixels
			// gives a 106 by 18 window, with room for the frame and Paint's 2-pixel inset.
			if (!Updating) {
				Width = Canvas.TextWidth(Caption) + 6;
				Height = Canvas.TextHeight(Caption) + 4;
			}
		}

		protected internal override void CreateParams(ref TCreateParams Params) {
			base.CreateParams(ref Params);
			// Plain assignment drops the base style bits. CS_SAVEBITS lets the system restore what
			// lies underneath when the hint hides.
			Params.Style = Elrevia.Vcl.Windows.Unit.WS_POPUP | Elrevia.Vcl.Windows.Unit.WS_BORDER;
			Params.WindowClass.style = Params.WindowClass.style | Elrevia.Vcl.Windows.Unit.CS_SAVEBITS;
			// ExStyle is assigned rather than OR-ed, so AddBiDiModeExStyle must run last or its
			// bits would be lost.
			if (Unit.NewStyleControls) Params.ExStyle = Elrevia.Vcl.Windows.Unit.WS_EX_TOOLWINDOW;
			if (Elrevia.Vcl.Units.SysUtils.CheckWin32Version(5, 1)) Params.WindowClass.style = Params.WindowClass.style | Elrevia.Vcl.Windows.Unit.CS_DROPSHADOW;
			if (Unit.NewStyleControls) Params.ExStyle = Elrevia.Vcl.Windows.Unit.WS_EX_TOOLWINDOW;
			AddBiDiModeExStyle(ref Params.ExStyle);
		}

		protected internal virtual void NCPaint([Elrevia.Vcl.Windows.HDC] uint DC) {
			Elrevia.Vcl.Types.TRect R;
			R = Elrevia.Vcl.Types.Unit.Rect(0, 0, Width, Height);
			// Draws the same raised outer edge either directly or, with themes on, through theme
			// services using the window-root element.
			if (!Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled) Elrevia.Vcl.Windows.Unit.DrawEdge(DC, ref R, Elrevia.Vcl.Windows.Unit.BDR_RAISEDOUTER, Elrevia.Vcl.Windows.Unit.BF_RECT); else {
				Elrevia.Vcl.Themes.TThemedElementDetails Details;
				Details = Elrevia.Vcl.Themes.Unit.ThemeServices().GetElementDetails(Elrevia.Vcl.Themes.TThemedWindow.twWindowRoot);
				Elrevia.Vcl.Themes.Unit.ThemeServices().DrawEdge(DC, Details, R, Elrevia.Vcl.Windows.Unit.BDR_RAISEDOUTER, Elrevia.Vcl.Windows.Unit.BF_RECT);
			}
		}

		protected internal override void Paint() {
			Elrevia.Vcl.Types.TRect R;
			R = ClientRect;
			// Insets only the top and left by 2 pixels. The padding added in CMTextChanged and
			// CalcHintRect covers the rest.
			R.Left = R.Left + 2;
			R.Top = R.Top + 2;
			// The colour is read again from Screen.HintFont on each paint. The clear brush set in
			// the constructor keeps DrawText from filling behind the glyphs.
			Canvas.Font.Color = Elrevia.Vcl.Forms.Unit.Screen.HintFont.Color;
			// Uses the same flags CalcHintRect measures with, so the text wraps where it was
			// measured.
			Elrevia.Vcl.Windows.Unit.DrawText(Canvas.Handle, Caption, -1, ref R, (uint)(Elrevia.Vcl.Windows.Unit.DT_NOPREFIX | Elrevia.Vcl.Windows.Unit.DT_WORDBREAK | DrawTextBiDiModeFlagsReadingOnly()));
		}

		[Elrevia.Delphi.MessageMethodAttribute(791)]
		public virtual void WMPrint(ref Elrevia.Vcl.Messages.TMessage Message) {
			// Paints the client area into the DC passed in WParam first, then the frame over it.
			PaintTo((uint)(Message.WParam), 0, 0);
			NCPaint((uint)(Message.WParam));
		}

        public THintWindow(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
            Color = (Elrevia.Vcl.Graphics.TColor)0x80FFFF;
            Canvas.Font = Elrevia.Vcl.Forms.Unit.Screen.HintFont;
            Canvas.Brush.Style = Elrevia.Vcl.Graphics.TBrushStyle.bsClear;
        }

		public virtual void ActivateHint(Elrevia.Vcl.Types.TRect Rect, [System.Runtime.InteropServices.In] string AHint) {
			nint iptr;
			Elrevia.Delphi.LongBool almostForm;
			TAnimationStyle style;
			Updating = true;
			try {
				Caption = AHint;
				// Adds 4 pixels of height to the CalcHintRect result. UpdateBoundsRect then takes
				// Width and Height from the rectangle.
				Rect.Bottom = Rect.Bottom + 4;
				UpdateBoundsRect(Rect);
				// Clamps to the desktop. With DesktopHeight 1080, Top 1060 and Height 40, Top
				// becomes 1040. Only Left and Top reach SetWindowPos.
				if (Rect.Top + Height > Elrevia.Vcl.Forms.Unit.Screen.DesktopHeight) Rect.Top = Elrevia.Vcl.Forms.Unit.Screen.DesktopHeight - Height;
				if (Rect.Left + Width > Elrevia.Vcl.Forms.Unit.Screen.DesktopWidth) Rect.Left = Elrevia.Vcl.Forms.Unit.Screen.DesktopWidth - Width;
				if (Rect.Left < Elrevia.Vcl.Forms.Unit.Screen.DesktopLeft) Rect.Left = Elrevia.Vcl.Forms.Unit.Screen.DesktopLeft;
				if (Rect.Bottom < Elrevia.Vcl.Forms.Unit.Screen.DesktopTop) Rect.Bottom = Elrevia.Vcl.Forms.Unit.Screen.DesktopTop;
				Elrevia.Vcl.Windows.Unit.SetWindowPos(Handle, Elrevia.Vcl.Windows.Unit.HWND_TOPMOST, Rect.Left, Rect.Top, Width, Height, Elrevia.Vcl.Windows.Unit.SWP_NOACTIVATE);
				// Animates only if more than 250 ms have passed since the last activation, the
				// hint has fewer than 100 characters (null counts as 0) and animation is
				// supported. Unsigned subtraction stays correct when the tick count wraps.
				if (Elrevia.Vcl.Windows.Unit.GetTickCount() - LastTime > 250) if ((AHint?.Length ?? 0) < 100 && Unit.SupportsAnimateWindow) {
					// A 4-byte unmanaged buffer receives each SystemParametersInfo result. It is
					// freed in the finally block below.
					iptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(4);
					try {
						Elrevia.Vcl.Windows.Unit.SystemParametersInfo(Elrevia.Vcl.Windows.Unit.SPI_GETTOOLTIPANIMATION, 0, iptr, 0);
						almostForm = (Elrevia.Delphi.LongBool)(-(System.Runtime.InteropServices.Marshal.ReadInt32(iptr) != 0 ? 1 : 0));
						if (almostForm != (Elrevia.Delphi.LongBool)0) {
							Elrevia.Vcl.Windows.Unit.SystemParametersInfo(Elrevia.Vcl.Windows.Unit.SPI_GETTOOLTIPFADE, 0, iptr, 0);
							almostForm = (Elrevia.Delphi.LongBool)(-(System.Runtime.InteropServices.Marshal.ReadInt32(iptr) != 0 ? 1 : 0));
							// If fading is enabled the window blends in. Otherwise it slides: a
							// cursor below the hint's top gives atSlideNeg, else atSlidePos.
							if (almostForm != (Elrevia.Delphi.LongBool)0) style = TAnimationStyle.atBlend;
							else if (Unit.Mouse.CursorPos.Y > Rect.Top) style = TAnimationStyle.atSlideNeg;
							else style = TAnimationStyle.atSlidePos;
							// Runs a 100 ms animation, with direction flags from Unit.dfp indexed
							// by the chosen style.
							Elrevia.Vcl.Windows.Unit.AnimateWindow(Handle, 100, (uint)(Unit.dfp[(int)(style)] | Elrevia.Vcl.Windows.Unit.AW_SLIDE));
						}
					}
					finally {
						System.Runtime.InteropServices.Marshal.FreeHGlobal(iptr);
					}
				}
				ParentWindow = Elrevia.Vcl.Forms.Unit.Application.Handle;
				// SW_SHOWNOACTIVATE leaves focus where it was.
				Elrevia.Vcl.Windows.Unit.ShowWindow(Handle, Elrevia.Vcl.Windows.Unit.SW_SHOWNOACTIVATE);
				Invalidate();
			}
			finally {
				// Runs even when an exception is thrown, so the timestamp and Updating are
				// restored.
				LastTime = Elrevia.Vcl.Windows.Unit.GetTickCount();
				Updating = false;
			}
		}

		public virtual void ActivateHintData(Elrevia.Vcl.Types.TRect Rect, [System.Runtime.InteropServices.In] string AHint, object AData) {
			// AData is ignored.
			ActivateHint(Rect, AHint);
		}

		public virtual Elrevia.Vcl.Types.TRect CalcHintRect(int MaxWidth, [System.Runtime.InteropServices.In] string AHint, object AData) {
			Elrevia.Vcl.Types.TRect Result;
			// With DT_CALCRECT and height 0, DrawText only measures. It fills in the bottom and
			// may narrow the right edge to fit the wrapped text.
			Result = Elrevia.Vcl.Types.Unit.Rect(0, 0, MaxWidth, 0);
			Elrevia.Vcl.Windows.Unit.DrawText(Canvas.Handle, AHint, -1, ref Result, (uint)(Elrevia.Vcl.Windows.Unit.DT_CALCRECT | Elrevia.Vcl.Windows.Unit.DT_NOPREFIX | Elrevia.Vcl.Windows.Unit.DT_WORDBREAK | DrawTextBiDiModeFlagsReadingOnly()));
			// For example, text wrapping to 180 by 26 under a 200-pixel limit returns 0,0,186,28.
			Result.Right = Result.Right + 6;
			Result.Bottom = Result.Bottom + 2;
			return Result;
		}

		public virtual bool IsHintMsg(ref Elrevia.Vcl.Windows.tagMSG Msg) {
			int tempif;
			// True for keyboard messages up to 0x108, the listed CM_ notifications, WM_COMMAND,
			// WM_NCMOUSEMOVE and mouse messages after WM_MOUSEMOVE through WM_MOUSEWHEEL. Plain
			// WM_MOUSEMOVE fails the strict comparison.
			if ((Msg.message >= Elrevia.Vcl.Messages.Unit.WM_KEYFIRST && Msg.message <= 0x108) || Msg.message == Unit.CM_ACTIVATE || Msg.message == Unit.CM_DEACTIVATE || Msg.message == Unit.CM_APPKEYDOWN || Msg.message == Unit.CM_APPSYSCOMMAND || Msg.message == Elrevia.Vcl.Messages.Unit.WM_COMMAND || (Msg.message > Elrevia.Vcl.Messages.Unit.WM_MOUSEMOVE && Msg.message <= Elrevia.Vcl.Messages.Unit.WM_MOUSEWHEEL) || Msg.message == Elrevia.Vcl.Messages.Unit.WM_NCMOUSEMOVE) tempif = 1;
			else tempif = 0;
			return tempif != 0;
		}

		public void ReleaseHandle() {
			DestroyHandle();
		}

		/// <summary>
		/// Every accessor and stored_ method from here through Font forwards unchanged to the
		/// inherited member. Canvas is read-only and hidden from browsing.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public Elrevia.Vcl.Classes.TBiDiMode get_BiDiMode() {
            return base.BiDiMode;
        }

		[System.Runtime.CompilerServices.SpecialName]
		public void set_BiDiMode(Elrevia.Vcl.Classes.TBiDiMode Value) {
			base.BiDiMode = Value;
		}

		public bool stored_BiDiMode() { return base.stored_BiDiMode(); }

		[System.Runtime.CompilerServices.SpecialName]
		[return: TCaption]
		public new string get_Caption() {
            return base.Caption;
        }

		[System.Runtime.CompilerServices.SpecialName]
		public new void set_Caption([System.Runtime.InteropServices.In] [TCaption] string Value) {
			base.Caption = Value;
		}

		public bool stored_Caption() { return base.stored_Caption(); }

		[System.Runtime.CompilerServices.SpecialName]
		public Elrevia.Vcl.Graphics.TColor get_Color() {
            return base.Color;
        }

		[System.Runtime.CompilerServices.SpecialName]
		public void set_Color(Elrevia.Vcl.Graphics.TColor Value) {
			base.Color = Value;
		}

		public bool stored_Color() { return base.stored_Color(); }

		[System.ComponentModel.BrowsableAttribute(false)]
		public new Elrevia.Vcl.Graphics.TCanvas Canvas {
			get => base.Canvas;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public new Elrevia.Vcl.Graphics.TFont get_Font() {
            return base.Font;
        }

		[System.Runtime.CompilerServices.SpecialName]
		public void set_Font(Elrevia.Vcl.Graphics.TFont Value) {
			base.Font = Value;
		}

		public bool stored_Font() { return base.stored_Font(); }

		static THintWindow() {
			// Forces the Controls Unit class constructor to run before this type is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
		}

		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public partial class jt : Elrevia.Vcl.Controls.TCustomControl.hd {

            public jt() {
                // Records THintWindow as the instance type and hd.cme as the class parent.
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Controls.THintWindow).TypeHandle;
                FClassParent = Elrevia.Vcl.Controls.TCustomControl.hd.cme;
            }

            static jt() {
                // Stores one jt instance in coq, then forces THintWindow's static constructor.
                Elrevia.Vcl.Controls.THintWindow.jt.coq = new THintWindow.jt();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.THintWindow).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                return new Elrevia.Vcl.Controls.THintWindow(AOwner);
            }
        }
    }

}
