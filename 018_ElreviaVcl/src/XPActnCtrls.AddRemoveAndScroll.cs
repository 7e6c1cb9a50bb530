/*
 * Draws the XP look of customize-menu add/remove items and toolbar scroll buttons, taking colors
 * from the owning bar's color map. For an add/remove item, DrawBackground paints a left gutter and
 * a text area in separate colors, then fills and frames the whole item when it is highlighted.
 * DrawGlyph draws check marks or an offset glyph inside that gutter. DrawText and DrawSeparator
 * place text and rules relative to it, and CalcBounds sets the row heights. The scroll button is
 * highlighted and framed only while enabled and under the mouse.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.ActnCtrls;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.ActnMenus;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
namespace Elrevia.Vcl.XPActnCtrls
{
	using System.Runtime.CompilerServices;
	#region Delphi Classes as C# Classes
	[TUnitNameAttribute("Elrevia.Vcl.XPActnCtrls")]
	public partial class TXPStyleAddRemoveItem : TCustomAddRemoveItem
	{
		protected internal override void DrawBackground(ref TRect PaintRect)
		{
			if (ActionClient != null)
			{
				if (ActionClient.Color != (TColor)536870912)
					Canvas.Brush.Color = ActionClient.Color;
				TRect r;
				TRect R = PaintRect;
				TRect per = TextBounds;
				if (per.Left > GlyphPos.X)
					R.Left = 0;
				r = PaintRect;
				{
					TRect per_ = TextBounds;
					if (per_.Left > GlyphPos.X)
					{
						TRect per__ = TextBounds;
						r.Right = per__.Left - 3;
					}
					else
					{
						r.Right = TextBounds.Right + 3;
					}
					// Whichever branch ran, the gutter ends at x 44 and R starts at 44 minus
					// r.Left; with PaintRect.Left 0 the gutter spans 0..44 and the text area
					// starts at 44.
					r.Right = 44;
					R.Left = r.Right - r.Left;
					// The gutter color shows whether the client is marked unused.
					if (ActionClient.Unused())
						Canvas.Brush.Color = Menu.ColorMap.UnusedColor;
					else
						Canvas.Brush.Color = Menu.ColorMap.BtnSelectedColor;
					base.DrawBackground(ref r);
					Canvas.Brush.Color = Menu.ColorMap.MenuColor;
					// An item is highlighted when selected and enabled, or selected without
					// MouseSelected; PaintRect is a ref parameter, so narrowing it by 1 also
					// reaches the caller.
					if ((Selected && Enabled) || (Selected && (!MouseSelected)))
					{
						Canvas.Brush.Color = Menu.ColorMap.SelectedColor;
						PaintRect.Right = PaintRect.Right - 1;
					}
					base.DrawBackground(ref R);
					if ((Selected && Enabled) || (Selected && (!MouseSelected)))
					{
						// The highlight covers gutter and text alike and is outlined in the button
						// frame color.
						Canvas.FillRect(PaintRect);
						Canvas.Brush.Color = ActionBar.ColorMap.BtnFrameColor;
						Canvas.FrameRect(PaintRect);
					}
				}
			}
		}

		protected internal override void DrawGlyph(TPoint Location)
		{
			TBitmap Glyph;
			TColor OldBrushColor;
			TCustomActionList List;
			TColor SelectColor;
			TPoint TmpLocation;
			TRect Rect;
			// A checked action without its own glyph gets a drawn check mark, boxed when
			// IsChecked.
			if ((ActionClient != null) && (!ActionClient.HasGlyph()) && (Action is TCustomAction) && (Action as TCustomAction).Checked)
			{
				if (IsChecked())
				{
					Rect = Types.Unit.Rect(Location.X - 1, 1, Location.X + 20, Height - 1);
					Canvas.Brush.Color = Menu.ColorMap.SelectedColor;
					Canvas.FillRect(Rect);
					Canvas.Pen.Color = ActionBar.ColorMap.BtnFrameColor;
					Canvas.Rectangle(Rect);
				}
				Canvas.Pen.Color = Menu.ColorMap.FontColor;
				GraphUtil.Unit.DrawCheck (Canvas, Types.Unit.Point(Location.X + 6, Location.Y + 3), 2, true);
			}
			else
			{
				if (IsChecked())
				{
					Rect = Types.Unit.Rect(Location.X - 1, 1, Location.X + 20, Height - 1);
					Canvas.Brush.Color = Menu.ColorMap.SelectedColor;
					Canvas.Pen.Color = ActionBar.ColorMap.BtnFrameColor;
					Canvas.Rectangle(Rect);
				}
				// The brush color is restored at the end of this branch, so the glyph drawing
				// leaves it unchanged.
				OldBrushColor = Canvas.Brush.Color;
				if ((Selected && Enabled) || (Selected && (!MouseSelected)))
					Canvas.Brush.Color = Menu.ColorMap.SelectedColor;
				else
					Canvas.Brush.Color = Menu.ColorMap.BtnSelectedColor;
				TmpLocation = Location;
				// A selected, enabled item with a glyph gets a state image at (X+3, Y+2) and then
				// the normal glyph shifted 1 px right; otherwise the glyph moves by (2, 1). For
				// Location (4, 2) that gives (7, 4) and (5, 2).
				if (Selected && Enabled && ActionClient.HasGlyph())
				{
					SelectColor = Canvas.Brush.Color;
					Glyph = new TBitmap();
					try
					{
						Canvas.Brush.Color = (TColor)(-16777200);
						List = ((TContainedAction)Action).ActionList;
						if (List.Images.GetBitmap(ActionClient.ImageIndex, Glyph))
						{
							Glyph.Width = List.Images.Width;
							Glyph.Height = List.Images.Width;
							Windows.Unit.DrawState (Canvas.Handle, Canvas.Brush.Handle, null, (int)Glyph.Handle, 0, TmpLocation.X + 3, TmpLocation.Y + 2, 0, 0, 132);
						}
					}
					finally
					{
						// Runs even if GetBitmap throws, releasing the bitmap and restoring the
						// selection color.
						Glyph.Free();
						Canvas.Brush.Color = SelectColor;
					}
					TmpLocation.X = TmpLocation.X + 1;
					base.DrawGlyph(TmpLocation);
				}
				else
				{
					TmpLocation.X = TmpLocation.X + 2;
					TmpLocation.Y = TmpLocation.Y + 1;
					base.DrawGlyph(TmpLocation);
				}
				Canvas.Brush.Color = OldBrushColor;
			}
			// Apart from the branches above, a boxed check is drawn at the left when the root
			// bar's client item at this item's Index is Visible; this needs ActionClient set and
			// Index in range.
			if (Menu.RootMenu.ParentControl.ActionBar.ActionClient.Items[ActionClient.Index].Visible)
			{
				Rect = Types.Unit.Rect(1, 1, 18, Height - 1);
				Canvas.Brush.Color = Menu.ColorMap.SelectedColor;
				Canvas.FillRect(Rect);
				Canvas.Pen.Color = ActionBar.ColorMap.BtnFrameColor;
				Canvas.Rectangle(Rect);
				Canvas.Pen.Color = Menu.ColorMap.FontColor;
				// For Height 22 the check is placed at (6, 10).
				GraphUtil.Unit.DrawCheck (Canvas, Types.Unit.Point(Rect.Left + 5, Height / 2 - 1), 2, true);
			}
		}

		protected internal override void DrawSeparator(int Offset)
		{
			if (Selected)
				Canvas.FillRect(ClientRect);
			TPenRecall PenRecall;
			// The recall objects put the pen and brush back when freed in the finally block.
			TBrushRecall BrushRecall = new TBrushRecall(Canvas.Brush);
			PenRecall = new TPenRecall(Canvas.Pen);
			try
			{
				// An unused, opaque client gets only a solid brush; any other item has edges drawn
				// on its BoundsRect.
				if ((ActionClient != null) && ActionClient.Unused() && (!Transparent))
					Canvas.Brush.Style = TBrushStyle.bsSolid;
				else
				{
					Canvas.Brush.Color = Color;
					TRect pRect = BoundsRect;
					Windows.Unit.DrawEdge (Canvas.Handle, ref pRect, 4, 1);
					Windows.Unit.DrawEdge (Canvas.Handle, ref pRect, 4, 4);
				}
				Canvas.Pen.Color = (TColor)(-16777200);
				// The rule runs from x 32 to the right edge at half height, e.g. y 1 when
				// ClientHeight is 3.
				Canvas.MoveTo(32, (int)(ClientHeight / 2));
				Canvas.LineTo(ClientWidth, (int)(ClientHeight / 2));
			}
			finally
			{
				BrushRecall.Free();
				PenRecall.Free();
			}
		}

		protected internal override void DrawText(ref TRect Rect, ref uint Flags, string Text)
		{
			string s = Text;
			// Pos is 1-based, so subtracting 1 gives the Remove index; only the first ampersand
			// goes, turning "&Reset" into "Reset" and "&&" into "&".
			if (((Parent is TCustomActionBar) && (!(Parent as TCustomActionBar).PersistentHotKeys)) && (Elrevia.Delphi.Units.System.Pos("&", s) > 0))
				s = s.Remove(Elrevia.Delphi.Units.System.Pos("&", s) - 1, 1);
			Text = s;
			// Text starts 6 px further right, and since Rect is passed by ref the caller sees the
			// shift.
			Types.Unit.OffsetRect(ref Rect, 6, 0);
			if (Enabled)
				Canvas.Font.Color = Menu.ColorMap.FontColor;
			else
				Canvas.Font.Color = Menu.ColorMap.DisabledFontColor;
			base.DrawText(ref Rect, ref Flags, Text);
		}

		/// <summary>
		/// Left empty so the base class draws no unused-item edges for this style.
		/// </summary>
		protected internal override void DrawUnusedEdges()
		{
			//nothing
		}

		public override void CalcBounds()
		{
			base.CalcBounds();
			// Separators are fixed at 3 px, and every other item is 2 px taller than the base
			// height.
			if (Separator)
				Height = 3;
			else
			{
				Height = Height + 2;
			}
		}

		public TXPStyleAddRemoveItem(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
		}
	}
	[TUnitNameAttribute("Elrevia.Vcl.XPActnCtrls")]
	public partial class TXPStyleToolScrollBtn : TCustomToolScrollBtn
	{
		protected internal override void DrawBackground(ref TRect PaintRect)
		{
			// The hover color and frame apply only when the button is enabled.
			if (Enabled && MouseInControl)
				Canvas.Brush.Color = ActionBar.ColorMap.SelectedColor;
			else
				Canvas.Brush.Color = ActionBar.ColorMap.Color;
			base.DrawBackground(ref PaintRect);
			if (Enabled && MouseInControl)
			{
				Canvas.Pen.Color = ActionBar.ColorMap.BtnFrameColor;
				Canvas.Rectangle(ClientRect);
			}
		}

		public TXPStyleToolScrollBtn(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
		}
	}
	#endregion
}
