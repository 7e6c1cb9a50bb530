/*
 * Implements a label control that draws its caption on its own canvas and has no window of its
 * own. Changes to alignment, layout, word wrap, ellipsis and text invalidate the control, and
 * changes that affect size also go through AdjustBounds. AdjustBounds resizes the control to the
 * measured text while auto-size is on. Paint and AdjustBounds both send their text through
 * DoDrawText, which adds accelerator, bidi, ellipsis and disabled-state handling. An accelerator
 * key moves focus to a linked windowed control, whose removal the label watches through free
 * notification.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.StdCtrls
{
	public class TCustomLabel : TGraphicControl
	{
		private TWinControl FFocusControl;
		private TAlignment FAlignment;
		private TTextLayout FLayout;
		private bool FWordWrap;
		private bool FShowAccelChar;
		private TNotifyEvent FOnMouseLeave;
		private TNotifyEvent FOnMouseEnter;
		private TEllipsisPosition FEllipsisPosition;
		private bool FTransparentSet;

		/// <summary>
		/// The label counts as transparent whenever the opaque style bit is clear. The constructor
		/// and SetTransparent are the only shown writers of that bit.
		/// </summary>
		internal bool GetTransparent()
		{
			return  !((ControlStyle &  TControlStyle.csOpaque) != 0);
		}

		internal void SetAlignment(TAlignment Value)
		{
			if (FAlignment != Value)
			{
				FAlignment = Value;
				Invalidate();
			}
		}

		internal void SetEllipsisPosition(TEllipsisPosition Value)
		{
			if (FEllipsisPosition != Value)
			{
				FEllipsisPosition = Value;
				// Auto-size is cleared directly, without going through SetAutoSize, so the bounds
				// are not recomputed here. SetAutoSize clears the ellipsis in turn, which keeps
				// the two settings exclusive.
				FAutoSize = false;
				Invalidate();
			}
		}

		internal void SetFocusControl(TWinControl Value)
		{
			FFocusControl = Value;
			// The free notification lets Notification clear the reference if the target is
			// destroyed first.
			if (Value != null)
				Value.FreeNotification(this);
		}

		internal void SetShowAccelChar(bool Value)
		{
			if (FShowAccelChar != Value)
			{
				FShowAccelChar = Value;
				Invalidate();
			}
		}

		internal void SetTransparent(bool Value)
		{
			if (Transparent != Value)
			{
				if (Value)
					ControlStyle &= ~TControlStyle.csOpaque;
				else
					ControlStyle |= TControlStyle.csOpaque;
				Invalidate();
			}
			// This is set even when the value does not change, so stored_Transparent reports true
			// once the property has been assigned at all.
			FTransparentSet = true;
		}

		internal void SetLayout(TTextLayout Value)
		{
			if (FLayout != Value)
			{
				FLayout = Value;
				Invalidate();
			}
		}

		internal void SetWordWrap(bool Value)
		{
			if (FWordWrap != Value)
			{
				FWordWrap = Value;
				AdjustBounds();
				Invalidate();
			}
		}

		[MessageMethod(45074)]
		virtual public void CMTextChanged(ref TMessage Message)
		{
			Invalidate();
			AdjustBounds();
		}

		[MessageMethod(45070)]
		virtual public void CMFontChanged(ref TMessage Message)
		{
			base.CMFontChanged(ref Message);
			AdjustBounds();
		}

		[MessageMethod(45062)]
		virtual public void CMDialogChar(ref TWMKey Message)
		{
			// All four conditions must hold. Result is set to 1 only when focus actually moves, so
			// a target that cannot take focus leaves the key unhandled.
			if (FFocusControl != null && Enabled && ShowAccelChar && Elrevia.Vcl.Forms.Unit.IsAccel(Message.CharCode, Caption))
			{
				TWinControl FocusTarget = FFocusControl;
				if (FocusTarget.CanFocus())
				{
					FocusTarget.SetFocus();
					Message.Result = 1;
				}
			}
		}

		[MessageMethod(45075)]
		virtual public void CMMouseEnter(ref TMessage Message)
		{
			base.CMMouseEnter(ref Message);
			FOnMouseEnter?.Invoke(this);
		}

		[MessageMethod(45076)]
		virtual public void CMMouseLeave(ref TMessage Message)
		{
			base.CMMouseLeave(ref Message);
			FOnMouseLeave?.Invoke(this);
		}

		protected internal virtual void AdjustBounds()
		{
			// Resizing is skipped while the component is being read, because Loaded calls
			// AdjustBounds once reading has finished.
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0)
			{
				if (FAutoSize)
				{
					uint DC;
					int X;
					TRect TextRect = ClientRect;
					// Measurement borrows the screen device context, attaches it to the canvas,
					// and detaches and releases it afterwards.
					DC = Elrevia.Vcl.Windows.Unit.GetDC(0);
					Canvas.Handle = DC;
					DoDrawText(ref TextRect, 1088 |  Unit.WordWraps[FWordWrap ? 1 : 0]);
					Canvas.Handle = 0;
					Elrevia.Vcl.Windows.Unit.ReleaseDC(0, DC);
					X = Left;
					TAlignment AAlignment = FAlignment;
					if (UseRightToLeftAlignment())
						Elrevia.Vcl.Controls.Unit.ChangeBiDiModeAlignment(ref AAlignment);
					// A right-justified label keeps its right edge in place. With Left 100, Width
					// 80 and a measured width of 50, X becomes 130, so the right edge stays at
					// 180.
					if (AAlignment == TAlignment.taRightJustify)
						X += Width - TextRect.Right;
					SetBounds(X, Top, TextRect.Right, TextRect.Bottom);
				}
			}
		}

		protected internal virtual void DoDrawText(ref TRect Rect, int Flags)
		{
			int TextHeight, Delimiter;
			String LabelText = GetLabelText();
			// With flag 1024 set, empty text or a lone accelerator marker gets a trailing space,
			// so the measured string is never blank.
			if ((Flags & 1024) != 0)
				if (Elrevia.Delphi.Units.System.CompareStr(LabelText, "") ==  0 || FShowAccelChar && LabelText[0] == '&' && (LabelText.Length == 1 || LabelText[1] == '\0'))
					LabelText += " ";
			if (!FShowAccelChar)
				Flags |= 2048;
			Flags = DrawTextBiDiModeFlags(Flags);
			Canvas.Font = Font;
			string DisplayText = LabelText;
			// Ellipsis styles replace the 1088 bits only when auto-size is off.
			if (FEllipsisPosition !=  TEllipsisPosition.epNone && !FAutoSize)
			{
				Flags &= ~1088;
				Flags |= Unit.EllipsisStyles[(int) FEllipsisPosition];
				if (FWordWrap)
				{
					TRect NewRect;
					TEllipsisPosition Position = FEllipsisPosition;
					if (Position >= TEllipsisPosition.epEndEllipsis && Position <= TEllipsisPosition.epWordEllipsis)
					{
						DisplayText = LabelText;
						// Each pass measures the text with room kept for "..." and stops once the
						// height fits the client area or one font line. Otherwise it cuts the text
						// back to its last space or tab.
						do
						{
							NewRect = Rect;
							NewRect.Right -= Canvas.TextWidth("...");
							Elrevia.Vcl.Windows.Unit.DrawText(Canvas.Handle, DisplayText, (DisplayText != null) ? DisplayText.Length : 0, ref NewRect, (uint) (Flags | 1024));
							TextHeight = NewRect.Bottom - NewRect.Top;
							if (TextHeight <= ClientHeight || TextHeight <= Canvas.Font.Height)
							{
								break;
							}
							Delimiter = Elrevia.Vcl.Units.SysUtils.LastDelimiter(" \t", LabelText);
							// Zero is treated as "no delimiter found", so the position is taken as
							// 1-based, and with no delimiter the whole length is used. For "Hello
							// big world" the last space is at 10, Delimiter becomes 9, and the
							// result is "Hello big" with "..." appended. Without a space, one
							// character is dropped per pass.
							if (Delimiter == 0)
								Delimiter = LabelText != null ? LabelText.Length : 0;
							Delimiter--;
							LabelText = Elrevia.Delphi.Units.System.Copy(LabelText, 1, Delimiter);
							DisplayText = LabelText + "...";
						}
						while (Elrevia.Delphi.Units.System.CompareStr(LabelText, "") != 0);
					}
				}
				// If trimming emptied the text, the untrimmed caption is drawn instead of the
				// truncated display text.
				if (Elrevia.Delphi.Units.System.CompareStr(LabelText, "") !=  0)
					LabelText = DisplayText;
			}
			if (Enabled == false)
			{
				// A disabled label is drawn twice: once offset by one pixel in one colour, and
				// once at the original position in another.
				Elrevia.Vcl.Types.Unit.OffsetRect(ref Rect, 1, 1);
				Canvas.Font.Color = (TColor) (- 16777196);
				Elrevia.Vcl.Windows.Unit.DrawText(Canvas.Handle, LabelText, (LabelText != null) ? LabelText.Length : 0, ref Rect, (uint) Flags);
				Elrevia.Vcl.Types.Unit.OffsetRect(ref Rect, - 1, - 1);
				Canvas.Font.Color = (TColor) (- 16777200);
				Elrevia.Vcl.Windows.Unit.DrawText(Canvas.Handle, LabelText, (LabelText != null) ? LabelText.Length : 0, ref Rect, (uint) Flags);
			}
			else
				Elrevia.Vcl.Windows.Unit.DrawText(Canvas.Handle, LabelText, (LabelText != null) ? LabelText.Length : 0, ref Rect, (uint) Flags);
		}

		/// <summary>
		/// Paint and AdjustBounds both read the displayed text through this virtual method, so a
		/// subclass can show text other than the caption.
		/// </summary>
		protected internal virtual string GetLabelText()
		{
			return Caption;
		}

		protected internal override void Loaded()
		{
			base.Loaded();
			AdjustBounds();
		}

		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			// Paired with the FreeNotification in SetFocusControl. It drops the link so that
			// CMDialogChar never reaches a removed control.
			if (Operation ==  TOperation.opRemove && object.Equals(AComponent, FFocusControl))
				FFocusControl = null;
		}

		protected internal override void Paint()
		{
			TCanvas ACanvas = Canvas;
			// The background is filled only when the label is opaque. The brush is then cleared so
			// the text draws without a background box.
			if (!Transparent)
			{
				ACanvas.Brush.Color = Color;
				ACanvas.Brush.Style =  TBrushStyle.bsSolid;
				ACanvas.FillRect(ClientRect);
			}
			ACanvas.Brush.Style =  TBrushStyle.bsClear;
			int DrawFlags;
			TRect DrawRect = ClientRect;
			DrawFlags =  64 |  Unit.WordWraps[FWordWrap ? 1 : 0] |  Unit.Alignments[(int) FAlignment];
			// For non-top layouts, a measuring pass with flag 1024 is run first. With Height 40
			// and a measured bottom of 16, bottom layout shifts the text down by 24 and centred
			// layout shifts it down by 12.
			if (FLayout !=  TTextLayout.tlTop)
			{
				TRect CalcRect = DrawRect;
				DoDrawText(ref CalcRect, DrawFlags | 1024);
				if (FLayout ==  TTextLayout.tlBottom)
					Elrevia.Vcl.Types.Unit.OffsetRect(ref DrawRect, 0, Height - CalcRect.Bottom);
				else
					Elrevia.Vcl.Types.Unit.OffsetRect(ref DrawRect, 0, (Height - CalcRect.Bottom) / 2);
			}
			DoDrawText(ref DrawRect, DrawFlags);
		}

		protected internal override void SetAutoSize(bool Value)
		{
			if (FAutoSize != Value)
			{
				// Turning auto-size on or off clears any ellipsis, because DoDrawText ignores
				// ellipsis styles while auto-size is on.
				FAutoSize = Value;
				FEllipsisPosition = TEllipsisPosition.epNone;
				AdjustBounds();
			}
		}

		protected internal TAlignment Alignment
		{
			get
			{
				return FAlignment;
			}
			set
			{
				SetAlignment(value);
			}
		}

		protected new internal bool AutoSize
		{
			get
			{
				return FAutoSize;
			}
			set
			{
				SetAutoSize(value);
			}
		}

		protected internal TEllipsisPosition EllipsisPosition
		{
			get
			{
				return FEllipsisPosition;
			}
			set
			{
				SetEllipsisPosition(value);
			}
		}

		protected internal TWinControl FocusControl
		{
			get
			{
				return FFocusControl;
			}
			set
			{
				SetFocusControl(value);
			}
		}

		protected internal bool ShowAccelChar
		{
			get
			{
				return FShowAccelChar;
			}
			set
			{
				SetShowAccelChar(value);
			}
		}

		protected internal bool Transparent
		{
			get
			{
				return GetTransparent();
			}
			set
			{
				SetTransparent(value);
			}
		}

		protected internal bool stored_Transparent()
		{
			return FTransparentSet;
		}

		protected internal TTextLayout Layout
		{
			get
			{
				return FLayout;
			}
			set
			{
				SetLayout(value);
			}
		}

		protected internal bool WordWrap
		{
			get
			{
				return FWordWrap;
			}
			set
			{
				SetWordWrap(value);
			}
		}

		public TCustomLabel(Component AOwner) : base(AOwner)
		{
			ControlStyle |= TControlStyle.csReplicatable;
			Width = 65;
			Height = 17;
			FAutoSize = true;
			FShowAccelChar = true;
			// The starting opacity follows whether themes are enabled, so themed labels start out
			// transparent.
			if (Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled)
				ControlStyle &= ~TControlStyle.csOpaque;
			else
				ControlStyle |= TControlStyle.csOpaque;
		}

		[return: TCaption]
		public new string get_Caption()
		{
			return base.Caption;
		}

		public new void set_Caption([In, TCaption] String Value)
		{
			base.Caption = Value;
		}

		public new bool stored_Caption()
		{
			return base.stored_Caption();
		}

		[Browsable(false)]
		public new TCanvas Canvas
		{
			get
			{
				return base.Canvas;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnMouseEnter()
		{
			return FOnMouseEnter;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseEnter(TNotifyEvent Value)
		{
			FOnMouseEnter = Value;
		}

		[Browsable(false)]
		public event TNotifyEvent OnMouseEnter
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnMouseEnter(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnMouseEnter() == value)
					set_OnMouseEnter(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnMouseLeave()
		{
			return FOnMouseLeave;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseLeave(TNotifyEvent Value)
		{
			FOnMouseLeave = Value;
		}

		[Browsable(false)]
		public event TNotifyEvent OnMouseLeave
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnMouseLeave(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnMouseLeave() == value)
					set_OnMouseLeave(null);
			}
		}

		/// <summary>
		/// Forces Unit's static initializer to run, so its WordWraps, Alignments and EllipsisStyles
		/// tables are ready before any label uses them.
		/// </summary>
		static TCustomLabel()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Unit).TypeHandle);
		}

		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public class km : TGraphicControl.ie
		{
			public static km cpj;

			public km()
			{
				FInstanceTypeHandle = typeof (Elrevia.Vcl.StdCtrls.TCustomLabel).TypeHandle;
				FClassParent = TGraphicControl.ie.cne;
			}

			static km()
			{
				cpj = new Elrevia.Vcl.StdCtrls.TCustomLabel.km();
				// Building the single instance also runs TCustomLabel's static constructor, so
				// Unit is initialized as well.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Vcl.StdCtrls.TCustomLabel).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TCustomLabel(AOwner);
			}
		}
	}
}
