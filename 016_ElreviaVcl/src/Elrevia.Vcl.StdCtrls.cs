/*
 * Implements a static text control on a native "STATIC" window. Alignment, border and accelerator
 * settings recreate the window, while transparency only triggers a repaint. AdjustBounds resizes
 * the control to the caption's measured text whenever the font or text changes, loading finishes,
 * or autosize is switched on. Accelerator characters move focus to a linked FocusControl, and that
 * link is cleared when the target is removed. Color messages paint the parent's background when
 * themes are enabled and the control is transparent.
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
	[TUnitName("Elrevia.Vcl.StdCtrls")]
	public class TCustomStaticText : TWinControl
	{
		/// <summary>
		/// Class reference that creates TCustomStaticText instances; its static constructor stores
		/// one instance in ayr and forces the control's static constructor to run.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class StaticTextFactory : TWinControl.WinControlClassRef
		{
			static StaticTextFactory()
			{
				ayr = new StaticTextFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomStaticText).TypeHandle);
			}

			public StaticTextFactory()
			{
				FInstanceTypeHandle = typeof(TCustomStaticText).TypeHandle;
				FClassParent = TWinControl.WinControlClassRef.atk;
			}

			public override object __n44d8890f883820620ec58307(Component AOwner) => new TCustomStaticText(AOwner);
		}

		static TCustomStaticText()
		{
			// Runs StdCtrls' static constructor first, so that class's static state is ready
			// before this control is used.
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
		}

		[MessageMethod(48440)]
		public virtual void CNCtlColorStatic(ref TWMCtlColor Message)
		{
			// With themes on and transparency set, the parent background is drawn into the child
			// DC and a stock object becomes the result; otherwise default handling applies.
			var themeServices = Themes.ThemeServices();
			if (themeServices.ThemesEnabled && Transparent)
			{
				Windows.SetBkMode(Message.ChildDC, 1);
				themeServices.DrawParentBackground(Handle, Message.ChildDC, IntPtr.Zero, false);
				Message.Result = Windows.GetStockObject(5);
			}
			else
			{
				// Boxes the message so DefaultHandler can take it by ref as object, then casts it
				// back; the cast gives null if the handler stored a different type.
				object obj = Message;
				DefaultHandler(ref obj);
				Message = obj as TWMCtlColor;
			}
		}

		[MessageMethod(45062)]
		public virtual void CMDialogChar(ref TWMKey Message)
		{
			// Acts only when a focus control is linked, this control is enabled, accelerators are
			// shown and the char matches the caption's accelerator; Result is set to 1 only when
			// focus actually moves.
			if ((FFocusControl != null) && Enabled && ShowAccelChar && Forms.IsAccel(Message.CharCode, Caption))
			{
				var tWinControl = FFocusControl;
				if (tWinControl.CanFocus())
				{
					tWinControl.SetFocus();
					Message.Result = THandleHelper.op_Implicit((byte)1);
				}
			}
		}

		[MessageMethod(45070)]
		public virtual void CMFontChanged(ref TMessage Message)
		{
			base.CMFontChanged(ref Message);
			AdjustBounds();
		}

		[MessageMethod(45074)]
		public virtual void CMTextChanged(ref TMessage Message)
		{
			base.CMTextChanged(ref Message);
			AdjustBounds();
			Invalidate();
		}

		internal void AdjustBounds()
		{
			// Skips resizing while bit 2 of ComponentState is set, and Loaded calls this again
			// afterwards.
			if (((int)TComponentHelper.get_ComponentState(this) & 2) == 0 && FAutoSize)
			{
				// Measures on the screen DC with the control's font selected, restoring the
				// previous object before release; a null caption is measured with length 0.
				var dC = Windows.GetDC(IntPtr.Zero);
				TSize sizeStruct;
				try
				{
					var obj = Windows.SelectObject(dC, Font.Handle);
					var dC2 = dC;
					var text = Caption;
					var num = text?.Length ?? 0;
					Windows.GetTextExtentPoint32(dC2, text, num, out sizeStruct);
					Windows.SelectObject(dC, obj);
				}
				finally
				{
					Windows.ReleaseDC(IntPtr.Zero, dC);
				}
				// Pads each dimension by four times a system metric: a 40x13 extent with both
				// metrics equal to 1 gives 44x17, with Left and Top unchanged.
				SetBounds(Left, Top, sizeStruct.cx + ((Windows.GetSystemMetrics(5) << 2)), sizeStruct.cy + ((Windows.GetSystemMetrics(6) << 2)));
			}
		}

		/// <summary>
		/// These setters recreate the window because CreateParams bakes their values into the
		/// window style; assigning the current value does nothing.
		/// </summary>
		internal void SetAlignment(TAlignment Value)
		{
			if (FAlignment != Value)
			{
				FAlignment = Value;
				RecreateWnd();
			}
		}

		internal void SetBorderStyle(TStaticBorderStyle Value)
		{
			if (FBorderStyle != Value)
			{
				FBorderStyle = Value;
				RecreateWnd();
			}
		}

		internal void SetFocusControl(TWinControl Value)
		{
			// Registers for free notification so that Notification can clear the link when the
			// target is removed.
			FFocusControl = Value;
			if (Value != null)
			{
				Value.FreeNotification(this);
			}
		}

		internal void SetShowAccelChar(bool Value)
		{
			if (FShowAccelChar != Value)
			{
				FShowAccelChar = Value;
				RecreateWnd();
			}
		}

		internal void SetTransparent([In] bool Value)
		{
			// Transparency is stored as the absence of csOpaque in ControlStyle rather than in a
			// field, so a repaint is enough.
			if (Transparent != Value)
			{
				if (Value)
				{
					ControlStyle &= ~TControlStyle.csOpaque;
				}
				else
				{
					ControlStyle |= TControlStyle.csOpaque;
				}
				Invalidate();
			}
		}

		internal bool GetTransparent()
		{
			var result = !((ControlStyle & TControlStyle.csOpaque) != 0);
			return result;
		}

		protected internal TAlignment Alignment
		{
			get
			{
				var result = FAlignment;
				return result;
			}
			set => SetAlignment(value);
		}

		protected internal bool AutoSize
		{
			get
			{
				var result = FAutoSize;
				return result;
			}
			set => SetAutoSize(value);
		}

		protected internal TStaticBorderStyle BorderStyle
		{
			get
			{
				var result = FBorderStyle;
				return result;
			}
			set => SetBorderStyle(value);
		}

		protected internal TWinControl FocusControl
		{
			get
			{
				var result = FFocusControl;
				return result;
			}
			set => SetFocusControl(value);
		}

		protected internal bool ShowAccelChar
		{
			get
			{
				var result = FShowAccelChar;
				return result;
			}
			set => SetShowAccelChar(value);
		}

		protected internal bool Transparent
		{
			get
			{
				var result = GetTransparent();
				return result;
			}
			[param: In]
			set => SetTransparent(value);
		}

		public TCustomStaticText(Component AOwner) : base(AOwner)
		{
			// csOpaque is not in the initial style, so new instances start transparent; the
			// control is then sized to its caption at once.
			ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption |
			               TControlStyle.csDoubleClicks | TControlStyle.csReplicatable;
			Width = 65;
			Height = 17;
			FAutoSize = true;
			FShowAccelChar = true;
			AdjustBounds();
		}

		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			CreateSubClass(ref Params, "STATIC");
			// Adds a fixed flag, an alignment entry selected by the right-to-left row and the
			// FAlignment index, and a border entry indexed by FBorderStyle; 128 is added only when
			// accelerators are hidden.
			Params.Style |= (256u | er.Alignments[UseRightToLeftAlignment() ? 1 : 0, (int)FAlignment] | er.Borders[(int)FBorderStyle]);
			if (!FShowAccelChar)
			{
				Params.Style |= 128u;
			}
			ref var windowClass = ref Params.WindowClass;
			// Clears the lowest bit of the window class style.
			windowClass.style &= 4294967294u;
		}

		protected internal override void Loaded()
		{
			base.Loaded();
			AdjustBounds();
		}

		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if ((Operation == TOperation.opRemove) && object.Equals(AComponent, FFocusControl))
			{
				FFocusControl = null;
			}
		}

		protected internal override void SetAutoSize(bool Value)
		{
			if (FAutoSize != Value)
			{
				FAutoSize = Value;
				// Turning autosize on resizes immediately; turning it off keeps the current
				// bounds.
				if (Value)
				{
					AdjustBounds();
				}
			}
		}
	}
}
