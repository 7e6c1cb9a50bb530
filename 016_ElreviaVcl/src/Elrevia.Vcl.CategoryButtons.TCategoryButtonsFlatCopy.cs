/*
 * Implements a scrollable panel of categorized buttons. Categories are stacked along one axis: by
 * height when FButtonFlow is 0, by width otherwise. Each is drawn as a framed block with a chevron
 * and a caption and, when expanded, a grid of fixed-size buttons. Resize lays every category out
 * by writing its FStart and FEnd in unscrolled pixels and sizes the scroll bar in units of
 * FGutterSize; Paint, GetButtonRect and the hit tests add or subtract GetScrollOffset against
 * those stored extents, so layout changes must be followed by Resize. Mouse, wheel and key
 * handlers move the hot, pressed, focused and selected buttons and repaint through UpdateButton or
 * Invalidate. With boAllowReorder, MouseDown records a drag candidate, MouseMove starts the drag,
 * DoStartDrag renders the drag image, DragOver auto-scrolls and places insertion markers, and
 * DragDrop copies or moves buttons or categories.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Classes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Menus;
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.CategoryButtons")]
	public class TCategoryButtons : TCustomControl
	{
		/// <summary>
		/// Scrolls one line at a time for as long as the pointer stays in the edge zone tested by
		/// ShouldScrollDown or ShouldScrollUp, chosen through ShouldAutoScroll by the code in
		/// scrollState. It blocks the caller (DragOver) until the pointer leaves the zone or the
		/// position reaches its limit. The delay returned by the test sets the pace, so the nearer
		/// the pointer is to the edge, the faster the view moves. Stale insertion markers are
		/// removed once, before scrolling starts.
		/// </summary>
		internal void AutoScroll(TScrollCode ScrollCode)
		{
			jp scrollState;
			scrollState.ScrollCode = ScrollCode;
			// The drag image is hidden around every repaint so it is not captured into the
			// window's pixels and then drawn a second time over itself.
			FDragImageList.HideDragImage();
			RemoveInsertionPoints();
			FDragImageList.ShowDragImage();
			int now, elapsed;
			// Starting at 0 makes the first elapsed value the whole tick count, so the first step
			// normally runs without any sleep.
			int lastTick = 0;
			int delay;
			// ShouldScrollDown returns false once FScrollBarPos reaches FScrollBarMax and
			// ShouldScrollUp once it reaches 0, so the loop also ends at either end of the range.
			while (ShouldAutoScroll(this, ref scrollState, out delay))
			{
				now = (int)Elrevia.Vcl.Units.Windows.GetTickCount();
				elapsed = now - lastTick;
				// Only the part of the delay not already spent is slept; for example, a delay of
				// 120 ms with 50 ms since the last step sleeps 70 ms.
				if (elapsed < delay)
				{
					System.Threading.Thread.Sleep(delay - elapsed);
				}
				lastTick = now;
				FDragImageList.HideDragImage();
				ScrollPosChanged(scrollState.ScrollCode, 0);
				// UpdateWindow paints the invalidated area now, before the drag image is shown
				// again over it; this loop does not pump messages, so without it nothing would
				// repaint until the loop ended.
				Elrevia.Vcl.Units.Windows.UpdateWindow(Handle);
				FDragImageList.ShowDragImage();
			}
		}

		/// <summary>
		/// Wired to FImageChangeLink in the constructor; SetImages keeps that link registered with
		/// the attached list only, so any change in that list repaints the whole control.
		/// </summary>
		internal void ImageListChange(object Sender)
		{
			UpdateAllButtons();
		}

		/// <summary>
		/// Number of button columns in flow 0: one with boFullSize; otherwise the client width left
		/// after FSideBufferSize, divided by FButtonWidth and raised to 1 when it comes out 0, so
		/// callers can divide by it. For example, ClientWidth 100, FSideBufferSize 23 and
		/// FButtonWidth 24 give 77 / 24 = 3. FButtonWidth cannot be 0, because the constructor sets
		/// 24 and SetButtonWidth accepts only positive values.
		/// </summary>
		internal int CalcButtonsPerRow()
		{
			int result;
			if ((ButtonOptions & TCatButtonOptions.boFullSize) != 0)
			{
				result = 1;
			}
			else
			{
				result = (ClientWidth - FSideBufferSize) / FButtonWidth;
				if (result == 0)
				{
					result = 1;
				}
			}
			return result;
		}

		/// <summary>
		/// Counterpart of CalcButtonsPerRow for the other flow: rows of buttons that fit in the
		/// client height after the side buffer, at least 1. There is no full-size case here.
		/// </summary>
		internal int CalcButtonsPerCol()
		{
			int result = (ClientHeight - FSideBufferSize) / FButtonHeight;
			if (result == 0)
			{
				result = 1;
			}
			return result;
		}

		/// <summary>
		/// Measures the control's font on its canvas, which needs a window handle, so it does
		/// nothing until the handle exists; CreateHandle, CMFontchanged, SetCatButtonOptions and
		/// SetButtonFlow call it again. FCollapsedHeight is one caption line, FGutterSize is one
		/// pixel more and also serves as the scroll unit, and FSideBufferSize is the space
		/// CalcButtonsPerRow and CalcButtonsPerCol leave free.
		/// </summary>
		internal void CalcBufferSizes()
		{
			if (HandleAllocated())
			{
				Canvas.Font = Font;
				FCollapsedHeight = Canvas.TextHeight("Wg");
				FGutterSize = FCollapsedHeight + 1;
				bool verticalCaptions = (ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) != 0;
				// The caption strip takes space along the rows when it lies across them: vertical
				// flow with vertical captions, or horizontal flow with horizontal captions. In
				// those cases the side buffer includes the gutter; for example, a gutter of 15
				// gives 23 instead of 8.
				if (FButtonFlow == TCatButtonFlow.cbfVertical & verticalCaptions || FButtonFlow == TCatButtonFlow.cbfHorizontal && !verticalCaptions)
				{
					FSideBufferSize = FGutterSize + 8;
				}
				else
				{
					FSideBufferSize = 8;
				}
			}
		}

		/// <summary>
		/// Height of one category in flow 0. A collapsed or empty category is one caption line plus
		/// 5. Otherwise it is the number of rows, rounded up, times FButtonHeight, plus 5, plus the
		/// gutter when captions sit on top. For example, 7 items at 3 per row give 3 rows: 72 + 5 +
		/// 15 = 92 with a gutter of 15.
		/// </summary>
		internal int CalcCategoryHeight([System.Runtime.InteropServices.In] TButtonCategory Category, [System.Runtime.InteropServices.In] int ButtonsPerRow)
		{
			int result;
			// Items is checked for null before Count, so a category without an item collection is
			// treated like an empty one.
			if (Category.Collapsed || (object)Category.Items == null || Category.Items.Count == 0)
			{
				result = FCollapsedHeight + 5;
			}
			else
			{
				// Integer division followed by a remainder test rounds the row count up, so a
				// partial last row still takes a full FButtonHeight.
				int rows = Category.Items.Count / ButtonsPerRow;
				if (Category.Items.Count % ButtonsPerRow != 0)
				{
					rows++;
				}
				result = rows * FButtonHeight + 5;
				// Vertical captions sit beside the buttons and take width rather than height, so
				// the gutter is added only for horizontal captions.
				if ((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) == 0)
				{
					result += FGutterSize;
				}
			}
			return result;
		}

		/// <summary>
		/// Width of one category in the other flow, mirroring CalcCategoryHeight: columns rounded
		/// up, times FButtonWidth, plus 5. A collapsed or empty category also measures
		/// FCollapsedHeight + 5, here as a width, so a closed category becomes a strip one caption
		/// line thick.
		/// </summary>
		internal int CalcCategoryWidth([System.Runtime.InteropServices.In] TButtonCategory Category, [System.Runtime.InteropServices.In] int ButtonsPerCol)
		{
			int result;
			if (Category.Collapsed || (object)Category.Items == null || Category.Items.Count == 0)
			{
				result = FCollapsedHeight + 5;
			}
			else
			{
				int cols = Category.Items.Count / ButtonsPerCol;
				if (Category.Items.Count % ButtonsPerCol != 0)
				{
					cols++;
				}
				result = cols * FButtonWidth + 5;
				// In this flow the gutter is added for vertical captions, because they then sit
				// beside the columns and lengthen the category along the flow axis.
				if ((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) != 0)
				{
					result += FGutterSize;
				}
			}
			return result;
		}

		/// <summary>
		/// Paints one category whose leading edge is at StartingPos along the flow axis:
		/// background, outline, selection frame, chevron, caption and, when expanded, every button
		/// with its current state. Paint calls it with scrolled positions; DoStartDrag calls it
		/// with 0 into a bitmap. Button looks are derived from the hot, down, selected, focused and
		/// insertion fields at paint time, so other methods change a button's look by setting those
		/// fields and invalidating.
		/// </summary>
		internal void DrawCategory([System.Runtime.InteropServices.In] TButtonCategory Category, [System.Runtime.InteropServices.In] TCanvas Canvas, int StartingPos)
		{
			jq drawState;
			drawState.Canvas = Canvas;
			TColor cornerColor;
			TRect frameRect;
			int buttonLeft, index, buttonTop, buttonRight;
			TRect buttonRect;
			int buttonWidth, rowStart, buttonBottom, captionWidth;
			bool verticalCaption;
			int captionOffset;
			TButtonDrawState buttonState;
			TButtonItem button;
			int captionLength;
			TRect categoryBounds = default, buttonBounds = default;
			GetCategoryBounds(Category, StartingPos, ref categoryBounds, ref buttonBounds);
			TRect chevronBounds;
			TColor gradientColor, baseColor;
			// 536870911 acts as "not set" here: the category's own color is used only when it
			// differs from that value; otherwise the control's Color is used. The gradient color
			// and BackgroundGradientColor are tested the same way below.
			if (Category.Color != (TColor)536870911)
			{
				baseColor = Category.Color;
			}
			else
			{
				baseColor = Color;
			}
			frameRect = categoryBounds;
			// With boCaptionOnlyBorder in flow 0, an expanded category with items gets its fill
			// and outline only on the caption strip: a left strip FCollapsedHeight + 5 wide for
			// vertical captions, or a top strip of that height otherwise. The buttons then sit on
			// the plain background.
			if ((ButtonOptions & TCatButtonOptions.boCaptionOnlyBorder) != 0 && (byte)FButtonFlow == 0 && !Category.Collapsed && Category.Items.Count > 0)
			{
				if ((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) != 0)
				{
					frameRect.Right = frameRect.Left + FCollapsedHeight + 5;
				}
				else
				{
					frameRect.Bottom = frameRect.Top + FCollapsedHeight + 5;
				}
			}
			// The fill goes from the category's base color to its gradient color, or to the
			// control Color when no gradient color is set, in FGradientDirection.
			if ((FButtonOptions & TCatButtonOptions.boGradientFill) != 0)
			{
				if (Category.GradientColor != (TColor)536870911)
				{
					gradientColor = Category.GradientColor;
				}
				else
				{
					gradientColor = Color;
				}
				Elrevia.Vcl.Units.GraphUtil.GradientFillCanvas(drawState.Canvas, baseColor, gradientColor, frameRect, FGradientDirection);
			}
			else
			{
				drawState.Canvas.Brush.Color = baseColor;
				drawState.Canvas.FillRect(frameRect);
			}
			// The three pixels at each corner are overwritten before the outline is drawn, with
			// Color on the left side and, when set, BackgroundGradientColor on the right. The fill
			// therefore does not show outside the cut corners of the outline.
			cornerColor = Color;
			drawState.Canvas[frameRect.Left, frameRect.Top] = cornerColor;
			drawState.Canvas[frameRect.Left + 1, frameRect.Top] = cornerColor;
			drawState.Canvas[frameRect.Left, frameRect.Top + 1] = cornerColor;
			drawState.Canvas[frameRect.Left, frameRect.Bottom] = cornerColor;
			drawState.Canvas[frameRect.Left + 1, frameRect.Bottom] = cornerColor;
			drawState.Canvas[frameRect.Left, frameRect.Bottom - 1] = cornerColor;
			if (BackgroundGradientColor != (TColor)536870911)
			{
				cornerColor = BackgroundGradientColor;
			}
			drawState.Canvas[frameRect.Right, frameRect.Top] = cornerColor;
			drawState.Canvas[frameRect.Right - 1, frameRect.Top] = cornerColor;
			drawState.Canvas[frameRect.Right, frameRect.Top + 1] = cornerColor;
			drawState.Canvas[frameRect.Right, frameRect.Bottom] = cornerColor;
			drawState.Canvas[frameRect.Right - 1, frameRect.Bottom] = cornerColor;
			drawState.Canvas[frameRect.Right, frameRect.Bottom - 1] = cornerColor;
			// The outline uses a darker shade of the base color, so it follows each category's own
			// color.
			drawState.Canvas.Pen.Color = Elrevia.Vcl.Units.GraphUtil.GetShadowColor(baseColor, -10);
			TCanvas polyCanvas = drawState.Canvas;
			// Nine points trace the outline with each corner cut 2 pixels diagonally; the ninth
			// point repeats the first to close the shape.
			TPoint[] points = new TPoint[9];
			points[0] = Elrevia.Vcl.Units.Types.Point(frameRect.Left + 2, frameRect.Top);
			points[1] = Elrevia.Vcl.Units.Types.Point(frameRect.Right - 2, frameRect.Top);
			points[2] = Elrevia.Vcl.Units.Types.Point(frameRect.Right, frameRect.Top + 2);
			points[3] = Elrevia.Vcl.Units.Types.Point(frameRect.Right, frameRect.Bottom - 2);
			points[4] = Elrevia.Vcl.Units.Types.Point(frameRect.Right - 2, frameRect.Bottom);
			points[5] = Elrevia.Vcl.Units.Types.Point(frameRect.Left + 2, frameRect.Bottom);
			points[6] = Elrevia.Vcl.Units.Types.Point(frameRect.Left, frameRect.Bottom - 2);
			points[7] = Elrevia.Vcl.Units.Types.Point(frameRect.Left, frameRect.Top + 2);
			points[8] = Elrevia.Vcl.Units.Types.Point(frameRect.Left + 2, frameRect.Top);
			polyCanvas.Polyline(points);
			// A collapsed category hides its buttons, so when it holds the selected item a darker
			// frame just inside the outline marks it instead. SetSelectedItem invalidates such
			// categories so this frame appears and disappears.
			if (Category.Collapsed && (object)FSelectedItem != null && object.Equals((object)FSelectedItem.Category, (object)Category))
			{
				drawState.Canvas.Brush.Color = Elrevia.Vcl.Units.GraphUtil.GetShadowColor(baseColor, -75);
				drawState.Canvas.FrameRect(Elrevia.Vcl.Units.Types.Rect(frameRect.Left + 1, frameRect.Top + 1, frameRect.Right, frameRect.Bottom));
			}
			// The chevron is placed from frameRect and drawn only when there are items; MouseUp
			// likewise toggles collapse only for categories with items.
			chevronBounds = GetChevronBounds(frameRect);
			if (Category.Items.Count > 0)
			{
				DrawChevron(this, ref drawState, chevronBounds.Left, chevronBounds.Top, Category.Collapsed);
			}
			// Flow 0: the caption is vertical only with boVerticalCategoryCaptions on an expanded
			// category with items. Other flow: it is vertical unless the option is off and the
			// category is expanded with items, so a collapsed or empty category there always gets
			// a vertical caption along its thin strip.
			verticalCaption = true;
			if ((byte)FButtonFlow == 0)
			{
				if ((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) == 0 || Category.Collapsed || (object)Category.Items == null || Category.Items.Count == 0)
				{
					verticalCaption = false;
				}
			}
			else  if ((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) == 0 && !Category.Collapsed && (object)Category.Items != null && Category.Items.Count != 0)
			{
				verticalCaption = false;
			}
			string caption = Category.Caption;
			if ((ButtonOptions & TCatButtonOptions.boBoldCaptions) != 0)
			{
				drawState.Canvas.Font.Style = drawState.Canvas.Font.Style | TFontStyles.fsBold;
			}
			// The width is measured after any bold style is applied, so the centering below uses
			// the width actually drawn.
			captionWidth = drawState.Canvas.TextWidth(caption);
			if (verticalCaption)
			{
				// Room for the caption: the category's length along the caption, less the border
				// pixels and the 13 pixels reserved for the chevron, the size GetChevronBounds
				// uses.
				captionLength = categoryBounds.Bottom - categoryBounds.Top - 3 - 13;
			}
			else
			{
				captionLength = categoryBounds.Right - categoryBounds.Left - 2 - 13;
			}
			// Centers the text in that room, but never closer than 2 pixels to its start. For
			// example, a room of 120 and a text width of 60 give an offset of 30; a caption wider
			// than the room gets 2 and is cut with an ellipsis.
			captionOffset = (captionLength - captionWidth) / 2;
			if (captionOffset < 2)
			{
				captionOffset = 2;
			}
			drawState.Canvas.Brush.Style = TBrushStyle.bsClear;
			drawState.Canvas.Font.Color = Category.TextColor;
			TRect captionRect = default;
			// A horizontal caption starts left-aligned just past the chevron and ignores
			// captionOffset. A vertical caption is rotated through Font.Orientation and anchored
			// captionOffset pixels above the bottom of the category.
			if (!verticalCaption)
			{
				captionRect.Left = categoryBounds.Left + 4 + 13;
				captionRect.Top = categoryBounds.Top + 2;
			}
			else
			{
				captionRect.Left = categoryBounds.Left + 1;
				captionRect.Top = categoryBounds.Bottom - captionOffset;
				drawState.Canvas.Font.Orientation = 900;
			}
			captionRect.Right = captionRect.Left + captionLength;
			captionRect.Bottom = captionRect.Top + drawState.Canvas.TextHeight(caption);
			// tfEndEllipsis shortens a caption that does not fit, and tfNoClip keeps the rotated
			// glyphs, which extend outside captionRect, from being cut off.
			drawState.Canvas.TextRect(ref captionRect, ref caption, TTextFormat.tfEndEllipsis | TTextFormat.tfNoClip);
			// Runs under the same option test as the style change made before measuring. The brush
			// style and Orientation are reset right after, so the buttons drawn next use
			// horizontal text on a solid brush.
			if ((ButtonOptions & TCatButtonOptions.boBoldCaptions) != 0)
			{
				drawState.Canvas.Font.Style = (TFontStyles)(byte)((byte)drawState.Canvas.Font.Style & ~1);
			}
			drawState.Canvas.Brush.Style = TBrushStyle.bsSolid;
			drawState.Canvas.Font.Orientation = 0;
			if (!Category.Collapsed)
			{
				// With boFullSize in flow 0, each button spans the client width less the side
				// buffer, so every row holds exactly one button.
				if ((byte)FButtonFlow == 0 && (ButtonOptions & TCatButtonOptions.boFullSize) != 0)
				{
					buttonWidth = ClientWidth - FSideBufferSize;
				}
				else
				{
					buttonWidth = FButtonWidth;
				}
				rowStart = buttonBounds.Left;
				buttonTop = buttonBounds.Top;
				buttonLeft = rowStart;
				int firstIndex = 0;
				int lastIndex = Category.Items.Count - 1;
				index = firstIndex;
				// Draws items 0 through Count - 1 in row-major order. buttonLeft and buttonTop
				// advance for every item, even ones skipped as off screen, so positions stay
				// aligned with GetButtonRect.
				if (lastIndex >= index)
				{
					lastIndex++;
					do
					{
						// In flow 0 every later button lies further down, so once a row starts
						// below the client area the loop stops. The other flow has no such cutoff
						// here.
						if ((byte)FButtonFlow == 0 && buttonTop > ClientHeight)
						{
							break;
						}
						buttonBottom = buttonTop + FButtonHeight;
						buttonRight = buttonLeft + buttonWidth;
						// Buttons that end before the client origin (scrolled past) are skipped,
						// but their positions are still advanced.
						if (buttonBottom >= 0 && buttonRight >= 0)
						{
							buttonRect = Elrevia.Vcl.Units.Types.Rect(buttonLeft, buttonTop, buttonRight, buttonBottom);
							button = Category.Items[index];
							buttonState = (TButtonDrawState)0;
							if (object.Equals((object)button, (object)FHotButton))
							{
								buttonState |= TButtonDrawState.quavabexHot;
								// The pressed look applies only while the button is also hot, so
								// moving the pointer off a held button shows it released.
								if (object.Equals((object)button, (object)FDownButton))
								{
									buttonState |= TButtonDrawState.quavabexDown;
								}
							}
							if (object.Equals((object)button, (object)FSelectedItem))
							{
								buttonState |= TButtonDrawState.quavabexSelected;
							}
							else  if (object.Equals((object)button, (object)FFocusedItem) && Focused() && (object)FDownButton == null)
							{
								buttonState |= TButtonDrawState.quavabexFocused;
							}
							// At most one insertion flag is set, tried in the order top, bottom,
							// right, left. SetInsertionButton never puts the same button in two of
							// these fields at once.
							if (object.Equals((object)button, (object)FInsertTop))
							{
								buttonState |= TButtonDrawState.quavabexInsertTop;
							}
							else  if (object.Equals((object)button, (object)FInsertBottom))
							{
								buttonState |= TButtonDrawState.quavabexInsertBottom;
							}
							else  if (object.Equals((object)button, (object)FInsertRight))
							{
								buttonState |= TButtonDrawState.quavabexInsertRight;
							}
							else  if (object.Equals((object)button, (object)FInsertLeft))
							{
								buttonState |= TButtonDrawState.quavabexInsertLeft;
							}
							DrawButton(button, drawState.Canvas, buttonRect, buttonState);
						}
						// Wraps to the next row when the following button would extend past
						// ButtonBounds.Right. For example, with buttons 24 wide and a button area
						// 77 wide, buttons start at offsets 0, 24 and 48; the next would end at
						// 96, so it wraps.
						buttonLeft += buttonWidth;
						if (buttonLeft + buttonWidth > buttonBounds.Right)
						{
							buttonLeft = rowStart;
							buttonTop += FButtonHeight;
						}
						index++;
					}
					while (index != lastIndex);
				}
			}
		}

		/// <summary>
		/// Computes two rectangles in the same coordinates as StartingPos: CategoryBounds for the
		/// whole block and ButtonBounds for its button grid. ButtonBounds is written only for
		/// expanded categories, so callers pass a zeroed rect. Paint, GetButtonRect and
		/// GetCategoryRect pass scrolled positions (FStart minus GetScrollOffset); GetButtonAt and
		/// GetPageButton pass FStart unscrolled and compare against unscrolled pointer positions.
		/// </summary>
		internal void GetCategoryBounds([System.Runtime.InteropServices.In] TButtonCategory Category, [System.Runtime.InteropServices.In] int StartingPos, ref TRect CategoryBounds, ref TRect ButtonBounds)
		{
			int buttonsPerRow, buttonsPerCol, left, top, height, width;
			if ((byte)FButtonFlow == 0)
			{
				// Flow 0 spans from x = 2 to ClientWidth - 3 across. Along the flow, each block
				// starts 1 pixel after StartingPos and ends 1 pixel before the next block's start,
				// leaving a 2-pixel gap between neighbours.
				left = 2;
				int right = ClientWidth - 3;
				buttonsPerRow = CalcButtonsPerRow();
				height = CalcCategoryHeight(Category, buttonsPerRow);
				CategoryBounds.Left = left;
				CategoryBounds.Top = StartingPos + 1;
				CategoryBounds.Right = right;
				CategoryBounds.Bottom = StartingPos + height - 1;
				if (!Category.Collapsed)
				{
					// With boCaptionOnlyBorder the block is drawn 3 pixels taller and the buttons
					// start 3 pixels lower, which separates them from the framed caption strip.
					if ((ButtonOptions & TCatButtonOptions.boCaptionOnlyBorder) != 0)
					{
						CategoryBounds.Bottom = CategoryBounds.Bottom + 3;
					}
					// Buttons start 3 pixels below the block top. Vertical captions push them
					// right, past the gutter; horizontal captions push them down by the gutter
					// instead.
					ButtonBounds.Top = StartingPos + 3;
					if ((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) != 0)
					{
						ButtonBounds.Left = left + FGutterSize + 1;
					}
					else
					{
						ButtonBounds.Left = left + 2;
						ButtonBounds.Top = ButtonBounds.Top + FGutterSize;
					}
					ButtonBounds.Right = right - 1;
					// The grid bottom is the number of rows, rounded up, times FButtonHeight; for
					// example, 7 items at 3 per row give 2 * 24 + 24 = 72 pixels. This matches the
					// row count in CalcCategoryHeight.
					ButtonBounds.Bottom = ButtonBounds.Top + Category.Items.Count / buttonsPerRow * FButtonHeight;
					if (Category.Items.Count % buttonsPerRow != 0)
					{
						ButtonBounds.Bottom = ButtonBounds.Bottom + FButtonHeight;
					}
					if ((ButtonOptions & TCatButtonOptions.boCaptionOnlyBorder) != 0)
					{
						ButtonBounds.Top = ButtonBounds.Top + 3;
					}
				}
			}
			else
			{
				// The other flow mirrors flow 0: from y = 2 to ClientHeight - 3 down, and along
				// the flow from StartingPos + 1 to 1 pixel before the block's end.
				top = 2;
				int bottom = ClientHeight - 3;
				buttonsPerCol = CalcButtonsPerCol();
				width = CalcCategoryWidth(Category, buttonsPerCol);
				CategoryBounds.Left = StartingPos + 1;
				CategoryBounds.Top = top;
				CategoryBounds.Right = StartingPos + width - 1;
				CategoryBounds.Bottom = bottom;
				if (!Category.Collapsed)
				{
					ButtonBounds.Left = StartingPos + 3;
					// Horizontal captions take the gutter at the top, so the buttons start below
					// it; vertical captions push the buttons right by the gutter.
					if ((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) == 0)
					{
						ButtonBounds.Top = top + FGutterSize + 1;
					}
					else
					{
						ButtonBounds.Top = top + 2;
						ButtonBounds.Left = ButtonBounds.Left + FGutterSize;
					}
					ButtonBounds.Bottom = bottom - 1;
					// The grid right edge is the number of columns, rounded up, times
					// FButtonWidth, matching CalcCategoryWidth.
					ButtonBounds.Right = ButtonBounds.Left + Category.Items.Count / buttonsPerCol * FButtonWidth;
					if (Category.Items.Count % buttonsPerCol != 0)
					{
						ButtonBounds.Right = ButtonBounds.Right + FButtonWidth;
					}
				}
			}
		}

		/// <summary>
		/// Returns the chevron square: 13 by 13 pixels, 2 pixels in from the top-left corner of the
		/// given rectangle. DrawCategory reserves the same 13 pixels when it sizes the caption.
		/// </summary>
		internal TRect GetChevronBounds([System.Runtime.InteropServices.In] TRect CategoryBounds)
		{
			TRect result = default;
			result.Left = CategoryBounds.Left + 2;
			result.Top = CategoryBounds.Top + 2;
			result.Right = result.Left + 13;
			result.Bottom = result.Top + 13;
			return result;
		}

		/// <summary>
		/// Index of the first category whose FEnd is at or past the scroll offset, i.e. the first
		/// one at least partly visible, based on the extents from the last Resize. Returns -1 when
		/// there are no categories or every category ends before the offset. For example, with
		/// offset 45 and extents [0,30] and [30,77], the result is 1.
		/// </summary>
		internal int GetIndexOfFirstCategory()
		{
			int index, last, offset;
			int result = -1;
			offset = GetScrollOffset();
			int first = 0;
			last = FButtonCategories.Count - 1;
			index = first;
			if (last >= index)
			{
				last++;
				do
				{
					if (FButtonCategories[index].FEnd >= offset)
					{
						result = index;
						break;
					}
					index++;
				}
				while (index != last);
			}
			return result;
		}

		/// <summary>
		/// Returns the item just after or before StartingButton in its own category, or null at
		/// either end of the category or when StartingButton is null. It does not check whether the
		/// category is collapsed.
		/// </summary>
		internal TButtonItem GetNextButtonInGroup([System.Runtime.InteropServices.In] TButtonItem StartingButton, bool GoForward)
		{
			int index;
			TButtonCategory category;
			TButtonItem result = null;
			if ((object)StartingButton != null)
			{
				category = StartingButton.Category;
				if (GoForward)
				{
					index = StartingButton.Index + 1;
				}
				else
				{
					index = StartingButton.Index - 1;
				}
				if (index > -1 && index < category.Items.Count)
				{
					result = category.Items[index];
				}
			}
			return result;
		}

		/// <summary>
		/// Steps to the next or previous button, first within the same category and then across
		/// categories. GetEdgeButton skips collapsed and empty categories and takes the first item
		/// going forward or the last going backward. Returns null when nothing lies further in that
		/// direction, so wheel navigation simply stops at the ends.
		/// </summary>
		internal TButtonItem GetNextButton([System.Runtime.InteropServices.In] TButtonItem StartingButton, bool GoForward)
		{
			js searchState;
			searchState.GoForward = GoForward;
			TButtonItem result;
			if ((object)StartingButton != null)
			{
				result = GetNextButtonInGroup(StartingButton, searchState.GoForward);
				if ((object)result == null)
				{
					int index;
					if (searchState.GoForward)
					{
						// Forward search: categories after the start's category, in order,
						// stopping at the first that yields a button.
						int first = StartingButton.Category.Index + 1;
						int last = FButtonCategories.Count - 1;
						index = first;
						if (last >= index)
						{
							last++;
							do
							{
								result = GetEdgeButton(ref searchState, FButtonCategories[index]);
								if ((object)result != null)
								{
									break;
								}
								index++;
							}
							while (index != last);
						}
					}
					else
					{
						// Backward search: categories before the start's category, down to index
						// 0.
						index = StartingButton.Category.Index - 1;
						if (index >= 0)
						{
							do
							{
								result = GetEdgeButton(ref searchState, FButtonCategories[index]);
								if ((object)result != null)
								{
									break;
								}
								index--;
							}
							while (index != -1);
						}
					}
				}
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Converts FScrollBarPos from scroll units to pixels; one unit is FGutterSize pixels, so
		/// position 3 with a gutter of 15 is an offset of 45. Every conversion between client and
		/// layout coordinates in this class goes through this value.
		/// </summary>
		internal int GetScrollOffset()
		{
			int result = FScrollBarPos * FGutterSize;
			return result;
		}

		/// <summary>
		/// Depth of the edge zones used for drag auto-scrolling: twice the gutter, but at least 6
		/// pixels. For example, a gutter of 2 would give 4, which is raised to 6.
		/// </summary>
		internal int GetScrollBuffer()
		{
			int result = FGutterSize << 1;
			if (result < 6)
			{
				result = 6;
			}
			return result;
		}

		/// <summary>
		/// Applies a scroll code to FScrollBarPos. Code 0 and scLineDown move by one unit within 0
		/// to FScrollBarMax. The page codes move by FPageAmount and clamp. Codes 4 and 5 take
		/// ScrollPos as given, without clamping. scTop and scBottom jump to the ends. The scroll
		/// bar thumb and the repaint are updated only when the position actually changed.
		/// </summary>
		internal void ScrollPosChanged(TScrollCode ScrollCode, int ScrollPos)
		{
			int oldPos = FScrollBarPos;
			if ((byte)ScrollCode == 0 && FScrollBarPos > 0)
			{
				FScrollBarPos--;
			}
			else  if (ScrollCode == TScrollCode.scLineDown && FScrollBarPos < FScrollBarMax)
			{
				FScrollBarPos++;
			}
			else  if (ScrollCode == TScrollCode.scPageUp)
			{
				FScrollBarPos -= FPageAmount;
				if (FScrollBarPos < 0)
				{
					FScrollBarPos = 0;
				}
			}
			else  if (ScrollCode == TScrollCode.scPageDown)
			{
				FScrollBarPos += FPageAmount;
				if (FScrollBarPos > FScrollBarMax)
				{
					FScrollBarPos = FScrollBarMax;
				}
			}
			else  if ((byte)ScrollCode >= 4u && (byte)ScrollCode < 6u)
			{
				FScrollBarPos = ScrollPos;
			}
			else  if (ScrollCode == TScrollCode.scTop)
			{
				FScrollBarPos = 0;
			}
			else  if (ScrollCode == TScrollCode.scBottom)
			{
				FScrollBarPos = FScrollBarMax;
			}
			if (oldPos != FScrollBarPos)
			{
				// cScrollBarKind is indexed by the flow, so the thumb moves on the bar that
				// belongs to the current flow.
				Elrevia.Vcl.Units.Windows.SetScrollPos(Handle, Elrevia.Vcl.Units.CategoryButtons.cScrollBarKind[(int)(byte)FButtonFlow], FScrollBarPos, unchecked((Elrevia.Delphi.LongBool)(-1)));
				Invalidate();
			}
		}

		/// <summary>
		/// DrawButton chooses between owner draw and built-in drawing by testing this handler, so
		/// every assignment repaints; set_OnDrawButton and the OnDrawButton event route here.
		/// </summary>
		internal void SetOnDrawButton([System.Runtime.InteropServices.In] TCatButtonDrawEvent Value)
		{
			FOnDrawButton = Value;
			Invalidate();
		}

		/// <summary>
		/// DrawButton asks this handler for the icon and its width in place of the image list, so
		/// changing it repaints.
		/// </summary>
		internal void SetOnDrawIcon([System.Runtime.InteropServices.In] TCatButtonDrawIconEvent Value)
		{
			FOnDrawIcon = Value;
			Invalidate();
		}

		/// <summary>
		/// The border style takes effect in CreateParams, so the window is recreated when the style
		/// changes.
		/// </summary>
		internal void SetBorderStyle([System.Runtime.InteropServices.In] TBorderStyle Value)
		{
			if (FBorderStyle != Value)
			{
				FBorderStyle = Value;
				RecreateWnd();
			}
		}

		/// <summary>
		/// Assigns Value into the collection this control already owns, rather than replacing the
		/// reference; Dispose frees that owned instance.
		/// </summary>
		internal void SetButtonCategories([System.Runtime.InteropServices.In] TButtonCategories Value)
		{
			FButtonCategories.Assign((System.MarshalByRefObject)Value);
		}

		/// <summary>
		/// Values of zero or less are ignored, which keeps every division by FButtonHeight defined.
		/// Resize recomputes the category extents and the scroll bar for the new height.
		/// </summary>
		internal void SetButtonHeight([System.Runtime.InteropServices.In] int Value)
		{
			if (FButtonHeight != Value && Value > 0)
			{
				FButtonHeight = Value;
				Resize();
				UpdateAllButtons();
			}
		}

		/// <summary>
		/// CalcBufferSizes runs first because the side buffer depends on the caption options;
		/// Resize then recomputes the layout from it.
		/// </summary>
		internal void SetCatButtonOptions([System.Runtime.InteropServices.In] TCatButtonOptions Value)
		{
			if (FButtonOptions != Value)
			{
				FButtonOptions = Value;
				CalcBufferSizes();
				Resize();
				UpdateAllButtons();
			}
		}

		/// <summary>
		/// Values of zero or less are ignored, keeping CalcButtonsPerRow and the hit tests away
		/// from a zero divisor.
		/// </summary>
		internal void SetButtonWidth([System.Runtime.InteropServices.In] int Value)
		{
			if (FButtonWidth != Value && Value > 0)
			{
				FButtonWidth = Value;
				Resize();
				UpdateAllButtons();
			}
		}

		/// <summary>
		/// Repaints the whole control only when the focused item actually changes.
		/// </summary>
		internal void SetFocusedItem([System.Runtime.InteropServices.In] TButtonItem Value)
		{
			if (!object.Equals((object)FFocusedItem, (object)Value))
			{
				FFocusedItem = Value;
				Invalidate();
			}
		}

		/// <summary>
		/// Moves the change link from the old list to the new one, so ImageListChange fires only
		/// for the attached list. FreeNotification makes Notification set Images to null when that
		/// list is destroyed.
		/// </summary>
		internal void SetImages([System.Runtime.InteropServices.In] TCustomImageList Value)
		{
			if (!object.Equals((object)Images, (object)Value))
			{
				if ((object)Images != null)
				{
					Images.UnRegisterChanges(FImageChangeLink);
				}
				FImages = Value;
				if ((object)Images != null)
				{
					Images.RegisterChanges(FImageChangeLink);
					Images.FreeNotification(this);
				}
				UpdateAllButtons();
			}
		}

		/// <summary>
		/// Changes the selection and repaints around it. The old focused and selected buttons are
		/// invalidated first, the new value is scrolled into view, and then it becomes both
		/// selected and focused. Collapsed categories are invalidated too, because their selection
		/// frame is drawn by DrawCategory. A null value clears the selection but leaves
		/// FFocusedItem unchanged.
		/// </summary>
		internal void SetSelectedItem([System.Runtime.InteropServices.In] TButtonItem Value)
		{
			if (!object.Equals((object)FSelectedItem, (object)Value))
			{
				// Focus moves to the new selection below, so the old focused button is repainted
				// to erase its focus frame, unless it is the new value.
				if (!object.Equals((object)FFocusedItem, (object)Value))
				{
					UpdateButton(FFocusedItem);
				}
				if ((object)FSelectedItem != null)
				{
					UpdateButton(FSelectedItem);
					if (FSelectedItem.Category.Collapsed)
					{
						InvalidateCategory(this, FSelectedItem.Category);
					}
				}
				if ((object)Value != null)
				{
					ScrollIntoView(Value);
				}
				FSelectedItem = Value;
				if ((object)Value != null)
				{
					FFocusedItem = Value;
				}
				if ((object)FSelectedItem != null)
				{
					UpdateButton(FSelectedItem);
					if (FSelectedItem.Category.Collapsed)
					{
						InvalidateCategory(this, FSelectedItem.Category);
					}
				}
				// OnSelectedItemChange is not raised while bit 8 of the component state is set;
				// WMKillFocus checks the same bit.
				if (((int)TComponentHelper.get_ComponentState(this) & 8) == 0)
				{
					DoSelectedItemChanged(FSelectedItem);
				}
			}
		}

		/// <summary>
		/// Calls Windows only when the visibility actually changes, caching the state in
		/// FScrollBarShown. Resize calls it on every layout pass.
		/// </summary>
		internal void ShowScrollBar([System.Runtime.InteropServices.In] bool Visible)
		{
			if (Visible != FScrollBarShown)
			{
				FScrollBarShown = Visible;
				Elrevia.Vcl.Units.Windows.ShowScrollBar(Handle, Elrevia.Vcl.Units.CategoryButtons.cScrollBarKind[(int)(byte)ButtonFlow], (Elrevia.Delphi.LongBool)(-((Visible) ? 1 : 0)));
			}
		}

		/// <summary>
		/// Like the other color setters below, this repaints only on a real change; DrawButton
		/// reads the color at paint time.
		/// </summary>
		internal void SetHotButtonColor([System.Runtime.InteropServices.In] TColor Value)
		{
			if (FHotButtonColor != Value)
			{
				FHotButtonColor = Value;
				Invalidate();
			}
		}

		internal void SetRegularButtonColor([System.Runtime.InteropServices.In] TColor Value)
		{
			if (FRegularButtonColor != Value)
			{
				FRegularButtonColor = Value;
				Invalidate();
			}
		}

		internal void SetSelectedButtonColor([System.Runtime.InteropServices.In] TColor Value)
		{
			if (FSelectedButtonColor != Value)
			{
				FSelectedButtonColor = Value;
				Invalidate();
			}
		}

		/// <summary>
		/// Changing the flow swaps the layout axis, so buffer sizes are recomputed and the scroll
		/// position, which counts along the old axis, resets to 0.
		/// </summary>
		internal void SetButtonFlow([System.Runtime.InteropServices.In] TCatButtonFlow Value)
		{
			if (FButtonFlow != Value)
			{
				TCatButtonFlow oldFlow = FButtonFlow;
				FButtonFlow = Value;
				CalcBufferSizes();
				FScrollBarPos = 0;
				// The old flow indexes cScrollBarKind here, because the bar to hide belongs to the
				// previous axis. When no bar was shown, the layout and repaint are done directly.
				if (FScrollBarShown)
				{
					FScrollBarShown = false;
					Elrevia.Vcl.Units.Windows.ShowScrollBar(Handle, Elrevia.Vcl.Units.CategoryButtons.cScrollBarKind[(int)(byte)oldFlow], (Elrevia.Delphi.LongBool)0);
				}
				else
				{
					Resize();
					Invalidate();
				}
			}
		}

		/// <summary>
		/// True when content lies ahead (FScrollBarPos below FScrollBarMax) and the pointer, in
		/// client coordinates, is inside the control across the flow and within the last
		/// GetScrollBuffer pixels along it. Delay = 400 * (distance to the far edge / buffer) + 20
		/// ms, shrinking toward 20 as the pointer nears the edge. For example, a buffer of 30 and a
		/// pointer 6 pixels from the edge give 400 * 0.2 + 20 = 100 ms.
		/// </summary>
		internal bool ShouldScrollDown(out int Delay)
		{
			Delay = 0;
			bool result = FScrollBarPos < FScrollBarMax;
			if (result)
			{
				int extent, pos, crossExtent;
				int buffer = GetScrollBuffer();
				int crossPos;
				TPoint mousePos = ScreenToClient(Elrevia.Vcl.Units.Controls.Mouse.CursorPos);
				// Horizontal flow: the position along the flow is X, the cross position is Y, the
				// cross extent is Height and the extent is Width. The other flow uses the
				// transposed values.
				if (FButtonFlow == TCatButtonFlow.cbfHorizontal)
				{
					crossExtent = mousePos.X;
					crossPos = mousePos.Y;
					pos = crossExtent;
					crossExtent = Height;
					extent = Width;
				}
				else
				{
					crossExtent = Width;
					extent = Height;
					crossPos = mousePos.X;
					pos = mousePos.Y;
				}
				// pos > extent rejects a pointer past the far edge; pos < extent - buffer means
				// the pointer is not yet inside the zone.
				if (crossPos < 0 || crossPos > crossExtent || pos > extent || pos < extent - buffer)
				{
					result = false;
				}
				else
				{
					Delay = (int)(Elrevia.Delphi.Units.System.Round(400d * ((double)(extent - pos) / (double)buffer)) + 20L);
				}
			}
			return result;
		}

		/// <summary>
		/// Mirror of ShouldScrollDown for the leading edge: true when FScrollBarPos is above 0 and
		/// the pointer lies within the first GetScrollBuffer pixels along the flow. Delay = 400 *
		/// (pos / buffer) + 20, so a pointer at 0 scrolls every 20 ms.
		/// </summary>
		internal bool ShouldScrollUp(out int Delay)
		{
			Delay = 0;
			bool result = FScrollBarPos > 0;
			if (result)
			{
				int pos, crossExtent, crossPos;
				int buffer = GetScrollBuffer();
				TPoint mousePos = ScreenToClient(Elrevia.Vcl.Units.Controls.Mouse.CursorPos);
				if (FButtonFlow == TCatButtonFlow.cbfHorizontal)
				{
					crossExtent = mousePos.X;
					crossPos = mousePos.Y;
					pos = crossExtent;
					crossExtent = Height;
				}
				else
				{
					crossExtent = Width;
					crossPos = mousePos.X;
					pos = mousePos.Y;
				}
				if (crossPos < 0 || crossPos > crossExtent || pos < 0 || pos > buffer)
				{
					result = false;
				}
				else
				{
					Delay = (int)(Elrevia.Delphi.Units.System.Round(400d * ((double)pos / (double)buffer)) + 20L);
				}
			}
			return result;
		}

		/// <summary>
		/// Affects only the category fill in DrawCategory, so a repaint is enough.
		/// </summary>
		internal void SetGradientDirection([System.Runtime.InteropServices.In] TGradientDirection Value)
		{
			if (FGradientDirection != Value)
			{
				FGradientDirection = Value;
				Invalidate();
			}
		}

		/// <summary>
		/// Keyboard navigation. The starting point is the selected item, or else the focused item.
		/// Each recognised code computes newItem with a helper, and a found item becomes the
		/// selection, which scrolls it into view through SetSelectedItem. base.CNKeyDown is called
		/// only for codes outside the list, so recognised codes never reach the base even when no
		/// item is found.
		/// </summary>
		[Elrevia.Delphi.MessageMethodAttribute(48384)]
		public virtual void CNKeydown(ref TWMKey Message)
		{
			jt keyState = default;
			keyState.CurrentItem = FSelectedItem;
			if ((object)keyState.CurrentItem == null)
			{
				keyState.CurrentItem = FFocusedItem;
			}
			TButtonItem newItem = null;
			// Codes 40 and 38 ask GetVerticalNeighbor for the item one row ahead or one row back.
			if (Message.CharCode == 40)
			{
				newItem = GetVerticalNeighbor(this, ref keyState, true);
			}
			else  if (Message.CharCode == 38)
			{
				newItem = GetVerticalNeighbor(this, ref keyState, false);
			}
			else  if (Message.CharCode == 37)
			{
				if ((object)keyState.CurrentItem != null)
				{
					if (IsControlKeyDown() && !keyState.CurrentItem.Category.Collapsed)
					{
						keyState.CurrentItem.Category.Collapsed = true;
					}
					else
					{
						newItem = GetHorizontalNeighbor(this, ref keyState, true);
					}
				}
			}
			else  if (Message.CharCode == 39)
			{
				if ((object)keyState.CurrentItem != null)
				{
					if (IsControlKeyDown() && keyState.CurrentItem.Category.Collapsed)
					{
						keyState.CurrentItem.Category.Collapsed = false;
					}
					else
					{
						newItem = GetHorizontalNeighbor(this, ref keyState, false);
					}
				}
			}
			else  if (Message.CharCode == 34)
			{
				newItem = GetPageButton(ref keyState, this, true);
			}
			else  if (Message.CharCode == 33)
			{
				newItem = GetPageButton(ref keyState, this, false);
			}
			else  if (Message.CharCode == 13 && (object)keyState.CurrentItem != null)
			{
				if (keyState.CurrentItem.Category.Collapsed)
				{
					keyState.CurrentItem.Category.Collapsed = false;
				}
				SelectedItem = keyState.CurrentItem;
				DoItemClicked(keyState.CurrentItem);
			}
			else
			{
				int index;
				// Code 36 goes to the first item of the first category with items and code 35 to
				// the last item of the last such category, whether or not that category is
				// collapsed.
				if (Message.CharCode == 36)
				{
					int first = 0;
					int last = Categories.Count - 1;
					index = first;
					if (last >= index)
					{
						last++;
						do
						{
							if (Categories[index].Items.Count > 0)
							{
								newItem = Categories[index].Items[0];
								break;
							}
							index++;
						}
						while (index != last);
					}
				}
				else  if (Message.CharCode == 35)
				{
					index = Categories.Count - 1;
					if (index >= 0)
					{
						do
						{
							if (Categories[index].Items.Count > 0)
							{
								newItem = Categories[index].Items[Categories[index].Items.Count - 1];
								break;
							}
							index--;
						}
						while (index != -1);
					}
				}
				else
				{
					base.CNKeyDown(ref Message);
				}
			}
			// The hover highlight is cleared so it does not stay on the button under the pointer
			// while the keyboard moves the selection. UpdateButton runs before the field is nulled
			// so the old rectangle gets repainted.
			if ((object)newItem != null)
			{
				UpdateButton(FHotButton);
				FHotButton = null;
				SelectedItem = newItem;
			}
		}

		/// <summary>
		/// Clears FMouseInControl so the next MouseMove requests tracking again. Drops the hover
		/// state and reports it through DoHotButton. During a drag, removes the insertion markers
		/// with the drag image hidden.
		/// </summary>
		[Elrevia.Delphi.MessageMethodAttribute(675)]
		public virtual void WMMouseLeave(ref TMessage Message)
		{
			FMouseInControl = false;
			if ((object)FHotButton != null)
			{
				UpdateButton(FHotButton);
				FHotButton = null;
				DoHotButton();
			}
			if (FDragImageList.Dragging)
			{
				FDragImageList.HideDragImage();
				RemoveInsertionPoints();
				Elrevia.Vcl.Units.Windows.UpdateWindow(Handle);
				FDragImageList.ShowDragImage();
			}
		}

		/// <summary>
		/// Both scroll messages go to ScrollPosChanged; which bar exists depends on the flow,
		/// through cScrollBarKind.
		/// </summary>
		[Elrevia.Delphi.MessageMethodAttribute(277)]
		public virtual void WMVScroll(ref TWMScroll Message)
		{
			ScrollPosChanged((TScrollCode)(byte)Message.ScrollCode, Message.Pos);
		}

		[Elrevia.Delphi.MessageMethodAttribute(276)]
		public virtual void WMHScroll(ref TWMScroll Message)
		{
			ScrollPosChanged((TScrollCode)(byte)Message.ScrollCode, Message.Pos);
		}

		/// <summary>
		/// The focus frame depends on Focused(), so the focused button is repainted after the base
		/// handler has updated the focus.
		/// </summary>
		[Elrevia.Delphi.MessageMethodAttribute(7)]
		public virtual void WMSetFocus(ref TWMSetFocus Message)
		{
			base.WMSetFocus(ref Message);
			UpdateButton(FFocusedItem);
		}

		/// <summary>
		/// The repaint is skipped while bit 8 of the component state is set, the same state in
		/// which SetSelectedItem suppresses its event.
		/// </summary>
		[Elrevia.Delphi.MessageMethodAttribute(8)]
		public virtual void WMKillFocus(ref TWMKillFocus Message)
		{
			base.WMKillFocus(ref Message);
			if (((int)TComponentHelper.get_ComponentState(this) & 8) == 0)
			{
				UpdateButton(FFocusedItem);
			}
		}

		/// <summary>
		/// Setting DragButton marks a drag as started and takes the current pointer position as its
		/// start. MouseUp acts only when FDragStarted is false, so the release is then not treated
		/// as a click.
		/// </summary>
		internal void SetDragButton([System.Runtime.InteropServices.In] TButtonItem Value)
		{
			FDragButton = Value;
			FDragStarted = true;
			FDragStartPos = ScreenToClient(Elrevia.Vcl.Units.Controls.Mouse.CursorPos);
		}

		internal void SetBackgroundGradientColor([System.Runtime.InteropServices.In] TColor Value)
		{
			if (FBackgroundGradientColor != Value)
			{
				FBackgroundGradientColor = Value;
				Invalidate();
			}
		}

		internal void SetBackGradientDirection([System.Runtime.InteropServices.In] TGradientDirection Value)
		{
			if (FBackGradientDirection != Value)
			{
				FBackGradientDirection = Value;
				Invalidate();
			}
		}

		/// <summary>
		/// Starts a drag only when the pointer, read from the cursor rather than from a message, is
		/// over a button. The fixed block pins FDragStartPos while its coordinates are read through
		/// a pointer.
		/// </summary>
		protected internal override unsafe void BeginAutoDrag()
		{
			FDragStartPos = ScreenToClient(Elrevia.Vcl.Units.Controls.Mouse.CursorPos);
			fixed (TPoint* pos = &FDragStartPos)
			{
				FDragButton = GetButtonAt(pos->X, pos->Y, null);
				if ((object)FDragButton != null)
				{
					FDragStarted = true;
					DoBeginDrag(Elrevia.Vcl.Units.Controls.Mouse.DragImmediate, Elrevia.Vcl.Units.Controls.Mouse.DragThreshold);
				}
				return;
			}
		}

		/// <summary>
		/// CalcBufferSizes needs the handle and Resize needs a nonzero FGutterSize, so both run
		/// again once the window exists.
		/// </summary>
		protected internal override void CreateHandle()
		{
			base.CreateHandle();
			CalcBufferSizes();
			Resize();
		}

		/// <summary>
		/// For bsSingle the style and extended style bits are adjusted; SetBorderStyle recreates
		/// the window so this runs again after a change.
		/// </summary>
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			if (FBorderStyle == TBorderStyle.bsSingle)
			{
				Params.Style = Params.Style & 4286578687u;
				Params.ExStyle = Params.ExStyle | 512u;
			}
		}

		/// <summary>
		/// Overridable hook; MouseMove calls it with (true, -1) and BeginAutoDrag with the mouse
		/// settings.
		/// </summary>
		protected internal virtual void DoBeginDrag(bool Immediate, int Threshold)
		{
			BeginDrag(Immediate, Threshold);
		}

		/// <summary>
		/// Adds a new item at the end of the target category, moves it to the target button's index
		/// when one is given, and then copies Button's properties into it with Assign. Without a
		/// target button the copy stays last. OnCopyButton receives both the source and the new
		/// item.
		/// </summary>
		protected internal virtual void DoCopyButton([System.Runtime.InteropServices.In] TButtonItem Button, [System.Runtime.InteropServices.In] TButtonCategory TargetCategory, [System.Runtime.InteropServices.In] TButtonItem TargetButton)
		{
			TButtonItem newButton = TargetCategory.Items.Add();
			if ((object)TargetButton != null)
			{
				newButton.Index = TargetButton.Index;
			}
			newButton.Assign((System.MarshalByRefObject)Button);
			if (FOnCopyButton != null)
			{
				FOnCopyButton.Invoke(this, Button, newButton);
			}
		}

		/// <summary>
		/// Clears the drag candidates and any insertion markers after the base handling, so the
		/// next press starts from a clean state.
		/// </summary>
		protected internal override void DoEndDrag(object Target, int X, int Y)
		{
			base.DoEndDrag(Target, X, Y);
			FDragImageList.EndDrag();
			FDragButton = null;
			FDragCategory = null;
			RemoveInsertionPoints();
		}

		/// <summary>
		/// Reports the current hot button, which is null when the pointer is over no button.
		/// </summary>
		protected internal virtual void DoHotButton()
		{
			if (FOnHotButton != null)
			{
				FOnHotButton.Invoke(this, FHotButton);
			}
		}

		/// <summary>
		/// Moves Button to the drop position. Within one category the button takes the target's
		/// index, less one when moving down. If the target category is its own, with no target
		/// button, it moves to the end. If the category differs, it moves into that category at the
		/// target button's index, or at the end. FIgnoreUpdate stays true during the moves and is
		/// reset in finally even if one throws.
		/// </summary>
		protected internal virtual void DoReorderButton([System.Runtime.InteropServices.In] TButtonItem Button, [System.Runtime.InteropServices.In] TButtonCategory TargetCategory, [System.Runtime.InteropServices.In] TButtonItem TargetButton)
		{
			FIgnoreUpdate = true;
			int newIndex;
			TButtonCategory sourceCategory;
			try
			{
				// The source category is captured before any move, because Button.Category changes
				// when the button leaves it and the event needs the original.
				sourceCategory = Button.Category;
				if ((object)TargetButton != null && object.Equals((object)Button.Category, (object)TargetButton.Category))
				{
					// Removing the button shifts later items back by one, so the index is reduced
					// when moving down. For example, button 1 dropped before target 4 gets index 3
					// and lands just before the target.
					newIndex = TargetButton.Index;
					if (newIndex > Button.Index)
					{
						newIndex--;
					}
					Button.Index = newIndex;
				}
				else  if ((object)TargetCategory != null)
				{
					if (object.Equals((object)TargetCategory, (object)Button.Category))
					{
						Button.Index = TargetCategory.Items.Count - 1;
					}
					else
					{
						// Reassigning Collection moves the item into the target category's items.
						// Both categories change size, so Resize recomputes the extents.
						Button.Collection = (TCollection)TargetCategory.Items;
						if ((object)TargetButton != null)
						{
							Button.Index = TargetButton.Index;
						}
						Resize();
					}
				}
			}
			finally
			{
				FIgnoreUpdate = false;
			}
			// The repaint and event come after FIgnoreUpdate is cleared; the event receives the
			// button, its original category and the target category.
			Invalidate();
			if (FOnReorderButton != null)
			{
				FOnReorderButton.Invoke(this, Button, sourceCategory, TargetCategory);
			}
		}

		/// <summary>
		/// Moves SourceCategory to the target category's index, or to the end when there is no
		/// target, i.e. a drop past the last category, then raises OnReorderCategory.
		/// </summary>
		protected internal virtual void DoReorderCategory([System.Runtime.InteropServices.In] TButtonCategory SourceCategory, [System.Runtime.InteropServices.In] TButtonCategory TargetCategory)
		{
			if ((object)TargetCategory == null)
			{
				SourceCategory.Index = FButtonCategories.Count - 1;
			}
			else
			{
				SourceCategory.Index = TargetCategory.Index;
			}
			if (FOnReorderCategory != null)
			{
				FOnReorderCategory.Invoke(this, SourceCategory, TargetCategory);
			}
		}

		/// <summary>
		/// Builds the drag image: a bitmap of the dragged button, drawn with quavabexDragged (plus
		/// quavabexSelected when it is the selection), or of the whole dragged category. It fills
		/// FDragImageList with that bitmap and sets the hotspot so the image keeps its offset under
		/// the pointer. The bitmap is freed in finally in either case.
		/// </summary>
		protected internal override void DoStartDrag(ref TDragObject DragObject)
		{
			base.DoStartDrag(ref DragObject);
			TBitmap bitmap = new TBitmap();
			TButtonDrawState state;
			int startPos;
			TRect rect = default;
			try
			{
				if ((object)FDragButton != null)
				{
					rect = GetButtonRect(FDragButton);
					bitmap.Width = rect.Right - rect.Left;
					bitmap.Height = rect.Bottom - rect.Top;
					state = TButtonDrawState.quavabexDragged;
					if (object.Equals((object)FSelectedItem, (object)FDragButton))
					{
						state |= TButtonDrawState.quavabexSelected;
					}
					// The bitmap is cleared to one fixed color before drawing, so any pixels the
					// button drawing leaves untouched have a known value.
					bitmap.Canvas.Brush.Color = (TColor)(-16777201);
					bitmap.Canvas.FillRect(Elrevia.Vcl.Units.Types.Rect(0, 0, bitmap.Width, bitmap.Height));
					DrawButton(FDragButton, bitmap.Canvas, Elrevia.Vcl.Units.Types.Rect(0, 0, bitmap.Width, bitmap.Height), state);
				}
				else  if ((object)FDragCategory != null)
				{
					rect = GetCategoryRect(FDragCategory);
					// In flow 0 a category drawn at 0 starts 2 pixels in horizontally and 1
					// vertically, and its outline pixels are set at Right and Bottom inclusive.
					// Adding 3 and 2 makes the bitmap just large enough to hold it.
					bitmap.Width = rect.Right - rect.Left + 3;
					bitmap.Height = rect.Bottom - rect.Top + 2;
					bitmap.Canvas.Brush.Color = (TColor)(-16777201);
					bitmap.Canvas.FillRect(Elrevia.Vcl.Units.Types.Rect(0, 0, bitmap.Width, bitmap.Height));
					startPos = 0;
					DrawCategory(FDragCategory, bitmap.Canvas, startPos);
				}
				if ((object)FDragButton != null || (object)FDragCategory != null)
				{
					FDragImageList.Clear();
					FDragImageList.Width = bitmap.Width;
					FDragImageList.Height = bitmap.Height;
					FDragImageList.Add(bitmap, null);
					// The hotspot is the press position relative to the item's rectangle, less the
					// drag threshold in each direction. MouseMove moves FDragStartPos to where the
					// threshold was crossed.
					FDragImageList.DragHotspot = TPoint.Create(FDragStartPos.X - rect.Left - Elrevia.Vcl.Units.Controls.Mouse.DragThreshold, FDragStartPos.Y - rect.Top - Elrevia.Vcl.Units.Controls.Mouse.DragThreshold);
				}
			}
			finally
			{
				bitmap.Free();
			}
		}

		/// <summary>
		/// Handles drags that come from this control when boAllowReorder is set; anything else goes
		/// to the base. It first auto-scrolls, then finds the drop target, decides Accept for copy
		/// mode, button moves and category moves, and finally shows or removes the insertion
		/// markers for button drags.
		/// </summary>
		protected internal override void DragOver(object Source, int X, int Y, TDragState State, ref bool Accept)
		{
			TButtonItem targetButton = default;
			TButtonCategory targetCategory = default;
			if ((ButtonOptions & TCatButtonOptions.boAllowReorder) != 0)
			{
				if (object.Equals(Source, (object)this) || Source is TBaseDragControlObject && object.Equals((object)(Source as TBaseDragControlObject).Control, (object)this))
				{
					int delay;
					// AutoScroll blocks until the pointer leaves the edge zone, so the target
					// below is computed against the scrolled layout.
					if (ShouldScrollDown(out delay))
					{
						AutoScroll(TScrollCode.scLineDown);
					}
					else  if (ShouldScrollUp(out delay))
					{
						AutoScroll(TScrollCode.scLineUp);
					}
					GetTargetAt(X, Y, ref targetButton, ref targetCategory);
					// Copy mode applies when boAllowCopyingButtons is set and GetKeyState(17)
					// reports that key down. Any button drag is then acceptable, with its own
					// cursor.
					if ((ButtonOptions & TCatButtonOptions.boAllowCopyingButtons) != 0 && Elrevia.Vcl.Units.Windows.GetKeyState(17) < 0)
					{
						Accept = (object)FDragButton != null;
						DragCursor = (TCursor)(-23);
					}
					else
					{
						ref bool accept = ref Accept;
						int allow;
						// A move is accepted for a different target button that is not the one
						// right after the dragged button. For example, dragging index 2 onto
						// target 3 would give DoReorderButton a new index of 2, which is no move.
						// A null target is rejected here but may pass the fallback test below.
						if ((object)FDragButton != null && !object.Equals((object)targetButton, (object)FDragButton) && (object)targetButton != null && targetButton.Index != FDragButton.Index + 1)
						{
							allow = 1;
						}
						else
						{
							allow = 0;
						}
						accept = (allow) != 0;
						DragCursor = (TCursor)(-12);
					}
					if (!Accept)
					{
						ref bool acceptMove = ref Accept;
						int allowMove;
						// Fallback for button moves: a drop into a different category is accepted
						// even without a target button (it lands at the end), and the
						// same-category test is repeated.
						if ((object)FDragButton != null && (object)targetCategory != null && (!object.Equals((object)targetCategory, (object)FDragButton.Category) || ((object.Equals((object)FDragButton, (object)targetButton)) == false && (object)targetButton != null && targetButton.Index != FDragButton.Index + 1)))
						{
							allowMove = 1;
						}
						else
						{
							allowMove = 0;
						}
						acceptMove = (allowMove) != 0;
						// Category drags accept any category other than the dragged one.
						if (!Accept && (object)FDragCategory != null)
						{
							targetButton = null;
							Accept = !object.Equals((object)targetCategory, (object)FDragCategory);
							if (Accept && (object)targetCategory == null)
							{
								// A null target category means a drop past the last category,
								// which DoReorderCategory turns into a move to the end; it is
								// refused when the dragged category is already last.
								Accept = !(FDragCategory.Index == Categories.Count - 1);
							}
						}
					}
					if ((object)FDragButton != null)
					{
						// While the drag is accepted and still over the control, the markers
						// follow the target; otherwise they are removed with the drag image
						// hidden, as in AutoScroll.
						if (Accept && State != TDragState.dsDragLeave)
						{
							SetInsertionButton(targetButton, targetCategory);
						}
						else
						{
							if (FDragImageList.Dragging)
							{
								FDragImageList.HideDragImage();
							}
							RemoveInsertionPoints();
							if (FDragImageList.Dragging)
							{
								Elrevia.Vcl.Units.Windows.UpdateWindow(Handle);
								FDragImageList.ShowDragImage();
							}
						}
					}
				}
				else
				{
					base.DragOver(Source, X, Y, State, ref Accept);
				}
			}
			else
			{
				base.DragOver(Source, X, Y, State, ref Accept);
			}
		}

		/// <summary>
		/// Draws one button in Rect. If OnDrawButton is set and bit 16 of the component state is
		/// clear, that handler does all the drawing. Otherwise the built-in drawing runs, with
		/// hooks before, for the icon, for the text and after. Either way the brush is reset to
		/// Color at the end, so later fills on the same canvas use the control color.
		/// </summary>
		protected internal virtual void DrawButton([System.Runtime.InteropServices.In] TButtonItem Button, TCanvas Canvas, TRect Rect, TButtonDrawState State)
		{
			if (FOnDrawButton != null && ((int)TComponentHelper.get_ComponentState(this) & 16) == 0)
			{
				FOnDrawButton.Invoke(this, Button, Canvas, Rect, State);
			}
			else
			{
				TColor fillColor;
				int textTop, textLeft, rectHeight, imageTop, iconWidth;
				TColor frameColor;
				TRect insertRect, textRect;
				TRect fullRect = Rect;
				if (FOnBeforeDrawButton != null)
				{
					FOnBeforeDrawButton.Invoke(this, Button, Canvas, Rect, State);
				}
				// The rectangle is shrunk by 1 pixel per side, leaving a gap between neighbouring
				// buttons; fullRect keeps the original size for the hooks.
				Elrevia.Vcl.Units.Windows.InflateRect(ref Rect, -1, -1);
				Canvas.Font.Color = (TColor)(-16777198);
				// Hot buttons use FHotButtonColor, darkened when also selected; selected ones use
				// FSelectedButtonColor; all others use FRegularButtonColor. The frame is a shade
				// 50 darker than the fill, except that a focused regular button takes its frame
				// from the selected color.
				if ((State & TButtonDrawState.quavabexHot) != 0)
				{
					fillColor = FHotButtonColor;
					if ((State & TButtonDrawState.quavabexSelected) != 0)
					{
						fillColor = Elrevia.Vcl.Units.GraphUtil.GetShadowColor(fillColor, -10);
					}
					frameColor = Elrevia.Vcl.Units.GraphUtil.GetShadowColor(fillColor, -50);
				}
				else  if ((State & TButtonDrawState.quavabexSelected) != 0)
				{
					fillColor = FSelectedButtonColor;
					frameColor = Elrevia.Vcl.Units.GraphUtil.GetShadowColor(fillColor, -50);
				}
				else
				{
					fillColor = FRegularButtonColor;
					if ((State & TButtonDrawState.quavabexFocused) != 0)
					{
						frameColor = Elrevia.Vcl.Units.GraphUtil.GetShadowColor(FSelectedButtonColor, -50);
					}
					else
					{
						frameColor = Elrevia.Vcl.Units.GraphUtil.GetShadowColor(fillColor, -50);
					}
				}
				Canvas.Brush.Color = fillColor;
				// With the "not set" fill value, no fill or frame is drawn, so only the icon and
				// text appear over the category background.
				if (fillColor != (TColor)536870911)
				{
					Canvas.FillRect(Rect);
					Canvas.Brush.Color = frameColor;
					Canvas.FrameRect(Rect);
				}
				// The focus mark is a second frame one pixel further in, still in frameColor
				// because the brush has not been changed back yet.
				if ((State & TButtonDrawState.quavabexFocused) != 0)
				{
					Elrevia.Vcl.Units.Windows.InflateRect(ref Rect, -1, -1);
					Canvas.FrameRect(Rect);
				}
				Canvas.Brush.Color = fillColor;
				textLeft = Rect.Left + 4;
				rectHeight = Rect.Bottom - Rect.Top;
				// The text is centered vertically by the height of "Wg", but never above the
				// rectangle top. For example, with a rectangle 22 high and text 14 high, it starts
				// 4 pixels down.
				textTop = Rect.Top + (rectHeight - Canvas.TextHeight("Wg")) / 2;
				if ((ButtonOptions & TCatButtonOptions.boFullSize) != 0)
				{
					textLeft += 4;
				}
				if (textTop < Rect.Top)
				{
					textTop = Rect.Top;
				}
				// A pressed button shifts its text, and below its image, one pixel down and right.
				if ((State & TButtonDrawState.quavabexDown) != 0)
				{
					textTop++;
					textLeft++;
				}
				iconWidth = 0;
				// OnDrawIcon receives the full rectangle and reports the icon's width through
				// iconWidth. Without it, the image list draws only for an index in range, and
				// iconWidth becomes the image width plus 1 so the caption starts after the image.
				if (FOnDrawIcon != null)
				{
					FOnDrawIcon.Invoke(this, Button, Canvas, fullRect, State, ref iconWidth);
				}
				else  if ((object)FImages != null && Button.ImageIndex > -1 && Button.ImageIndex < FImages.Count)
				{
					imageTop = Rect.Top + (rectHeight - FImages.Height) / 2;
					if (imageTop < Rect.Top)
					{
						imageTop = Rect.Top;
					}
					if ((State & TButtonDrawState.quavabexDown) != 0)
					{
						imageTop++;
					}
					FImages.Draw(Canvas, textLeft - 1, imageTop, Button.ImageIndex, true);
					iconWidth = FImages.Width + 1;
				}
				// Draws the insertion marker: a 2-pixel bar just outside the chosen edge of the
				// shrunk rectangle, in the gap between neighbouring buttons. SetInsertionButton
				// marks a button with top or left and its predecessor with bottom or right, so the
				// two bars meet in the same gap.
				if ((480 & (ushort)Elrevia.Delphi.Units.System.ConvertSet((ulong)(ushort)State, 2, 0, 2, 0)) != 0)
				{
					Canvas.Brush.Color = Elrevia.Vcl.Units.GraphUtil.GetShadowColor(frameColor, -50);
					insertRect = Rect;
					if ((State & TButtonDrawState.quavabexInsertLeft) != 0)
					{
						insertRect.Left = insertRect.Left - 2;
						insertRect.Right = insertRect.Left + 2;
					}
					else  if ((State & TButtonDrawState.quavabexInsertTop) != 0)
					{
						insertRect.Top = insertRect.Top - 1;
						insertRect.Bottom = insertRect.Top + 2;
					}
					else  if ((State & TButtonDrawState.quavabexInsertRight) != 0)
					{
						insertRect.Right = insertRect.Right + 2;
						insertRect.Left = insertRect.Right - 2;
					}
					else  if ((State & TButtonDrawState.quavabexInsertBottom) != 0)
					{
						insertRect.Bottom = insertRect.Bottom + 1;
						insertRect.Top = insertRect.Bottom - 2;
					}
					Canvas.FillRect(insertRect);
					Canvas.Brush.Color = fillColor;
				}
				// Captions are drawn only with boShowCaptions. The text area starts after the
				// indent and any icon, and stops 2 pixels before the right edge.
				if ((FButtonOptions & TCatButtonOptions.boShowCaptions) != 0)
				{
					// With the "not set" fill, the brush is made transparent so the text is drawn
					// without a solid box behind it.
					if (fillColor == (TColor)536870911)
					{
						Canvas.Brush.Style = TBrushStyle.bsClear;
					}
					textLeft += iconWidth;
					textRect.Left = textLeft;
					textRect.Right = Rect.Right - 2;
					textRect.Top = textTop;
					textRect.Bottom = Rect.Bottom - 1;
					if (FOnDrawText != null)
					{
						FOnDrawText.Invoke(this, Button, Canvas, textRect, State);
					}
					else
					{
						string caption = Button.Caption;
						Canvas.TextRect(ref textRect, ref caption, TTextFormat.tfEndEllipsis);
					}
				}
				if (FOnAfterDrawButton != null)
				{
					FOnAfterDrawButton.Invoke(this, Button, Canvas, fullRect, State);
				}
			}
			Canvas.Brush.Color = Color;
		}

		/// <summary>
		/// A button's own OnClick takes precedence; only when it has none is the control-level
		/// OnButtonClicked raised, which also happens for a null Button.
		/// </summary>
		protected internal virtual void DoItemClicked([System.Runtime.InteropServices.In] TButtonItem Button)
		{
			if ((object)Button?.get_OnClick() != null)
			{
				Button.get_OnClick().Invoke(this);
			}
			else  if (FOnButtonClicked != null)
			{
				FOnButtonClicked.Invoke(this, Button);
			}
		}

		/// <summary>
		/// Hook raised by SetSelectedItem after each change, with the new selection or null.
		/// </summary>
		protected internal virtual void DoSelectedItemChanged([System.Runtime.InteropServices.In] TButtonItem Button)
		{
			if (FOnSelectedItemChange != null)
			{
				FOnSelectedItemChange.Invoke(this, Button);
			}
		}

		/// <summary>
		/// Runs only when the base does not handle the wheel. It clears the hover state and always
		/// reports the wheel as handled. With no shift bits and a scrollable view it scrolls one
		/// line; with bit 4 it scrolls a page; with bit 1 it moves the selection back through
		/// GetNextButton. When nothing applies, nothing moves, but the wheel still counts as
		/// handled.
		/// </summary>
		protected internal override bool DoMouseWheelUp(TShiftState Shift, TPoint MousePos)
		{
			bool handled = base.DoMouseWheelUp(Shift, MousePos);
			if (!handled)
			{
				UpdateButton(FHotButton);
				FHotButton = null;
				handled = true;
				if (FScrollBarMax > 0 && Shift == (TShiftState)0)
				{
					ScrollPosChanged(TScrollCode.scLineUp, 0);
				}
				else  if (FScrollBarMax > 0 && ((int)Shift & 4) != 0)
				{
					ScrollPosChanged(TScrollCode.scPageUp, 0);
				}
				else  if (((int)Shift & 1) != 0)
				{
					TButtonItem next = GetNextButton(SelectedItem, false);
					if ((object)next != null)
					{
						SelectedItem = next;
					}
				}
			}
			return handled;
		}

		/// <summary>
		/// Same as DoMouseWheelUp in the forward direction: one line down, a page down, or the next
		/// button.
		/// </summary>
		protected internal override bool DoMouseWheelDown(TShiftState Shift, TPoint MousePos)
		{
			bool handled = base.DoMouseWheelDown(Shift, MousePos);
			if (!handled)
			{
				UpdateButton(FHotButton);
				FHotButton = null;
				handled = true;
				if (FScrollBarMax > 0 && Shift == (TShiftState)0)
				{
					ScrollPosChanged(TScrollCode.scLineDown, 0);
				}
				else  if (FScrollBarMax > 0 && ((int)Shift & 4) != 0)
				{
					ScrollPosChanged(TScrollCode.scPageDown, 0);
				}
				else  if (((int)Shift & 1) != 0)
				{
					TButtonItem next = GetNextButton(SelectedItem, true);
					if ((object)next != null)
					{
						SelectedItem = next;
					}
				}
			}
			return handled;
		}

		/// <summary>
		/// MouseDown and MouseMove consult this virtual method; DragOver and DragDrop test
		/// boAllowReorder directly.
		/// </summary>
		protected internal virtual bool GetAllowReorder()
		{
			bool result = (ButtonOptions & TCatButtonOptions.boAllowReorder) != 0;
			return result;
		}

		/// <summary>
		/// The constructor creates the category collection from the value returned here, so a
		/// descendant can override it to supply another class. The two methods below follow the
		/// same pattern for categories and items.
		/// </summary>
		protected internal virtual TButtonCategories.aas GetButtonCategoriesClass()
		{
			TButtonCategories.aas result = TButtonCategories.aas.bed;
			return result;
		}

		protected internal virtual TButtonCategory.aaq GetButtonCategoryClass()
		{
			TButtonCategory.aaq result = TButtonCategory.aaq.beb;
			return result;
		}

		protected internal virtual TButtonItem.aao GetButtonItemClass()
		{
			TButtonItem.aao result = TButtonItem.aao.bdz;
			return result;
		}

		/// <summary>
		/// Returns the position in scroll units, not pixels; multiply by FGutterSize for the
		/// offset.
		/// </summary>
		protected internal int GetScrollPos()
		{
			int result = FScrollBarPos;
			return result;
		}

		/// <summary>
		/// Stores the position without clamping. Resize, skipped while the categories are in an
		/// update (UpdateCount not 0), clamps it to FScrollBarMax and pushes it to the scroll bar.
		/// </summary>
		protected internal void SetScrollPos([System.Runtime.InteropServices.In] int Value)
		{
			if (FScrollBarPos != Value)
			{
				FScrollBarPos = Value;
				if (Categories.UpdateCount == 0)
				{
					Resize();
				}
			}
		}

		/// <summary>
		/// Only button value 0 is handled. The press resets FDragStarted, takes focus when
		/// possible, and records a drag candidate: the pressed button, shown pressed at once, or,
		/// with reordering allowed, the category under the pointer when no button is hit.
		/// </summary>
		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseDown(Button, Shift, X, Y);
			if ((byte)Button == 0)
			{
				FDragStarted = false;
				TButtonCategory category = GetCategoryAt(X, Y);
				FDownButton = GetButtonAt(X, Y, category);
				if (!Focused() && CanFocus())
				{
					Elrevia.Vcl.Units.Windows.SetFocus(Handle);
				}
				if ((object)FDownButton != null)
				{
					FDragButton = FDownButton;
					FDragStartPos = Elrevia.Vcl.Units.Types.Point(X, Y);
					UpdateButton(FDownButton);
				}
				else  if ((object)category != null && GetAllowReorder())
				{
					FDragCategory = category;
					FDragStartPos = Elrevia.Vcl.Units.Types.Point(X, Y);
				}
			}
		}

		/// <summary>
		/// With reordering allowed and a drag candidate recorded, a move of at least the drag
		/// threshold along either axis starts the drag and skips hover tracking. For example, with
		/// a threshold of 5, going from (10,10) to (14,15) starts it through dy = 5. Otherwise the
		/// hot button follows the pointer, and leave tracking is requested once per entry into the
		/// control.
		/// </summary>
		protected internal override unsafe void MouseMove(TShiftState Shift, int X, int Y)
		{
			base.MouseMove(Shift, X, Y);
			TButtonItem button;
			int threshold;
			TButtonItem oldHot;
			if (GetAllowReorder())
			{
				if ((object)FDragButton != null || (object)FDragCategory != null)
				{
					threshold = Elrevia.Vcl.Units.Controls.Mouse.DragThreshold;
					if (System.Math.Abs(FDragStartPos.X - X) >= threshold || System.Math.Abs(FDragStartPos.Y - Y) >= threshold)
					{
						FDragStartPos.X = X;
						FDragStartPos.Y = Y;
						// Starting a drag cancels the pressed look and the hover state;
						// UpdateWindow paints the old hot button before DoBeginDrag renders the
						// drag image.
						FDownButton = null;
						if ((object)FHotButton != null)
						{
							oldHot = FHotButton;
							FHotButton = null;
							UpdateButton(oldHot);
							Elrevia.Vcl.Units.Windows.UpdateWindow(Handle);
							DoHotButton();
						}
						FDragStarted = true;
						DoBeginDrag(true, -1);
						return;
					}
				}
			}
			button = GetButtonAt(X, Y, null);
			if (!object.Equals((object)button, (object)FHotButton))
			{
				oldHot = FHotButton;
				FHotButton = button;
				UpdateButton(oldHot);
				UpdateButton(FHotButton);
				DoHotButton();
			}
			// FMouseInControl keeps the tracking request to once per entry; WMMouseLeave clears
			// it.
			if (!FMouseInControl)
			{
				FMouseInControl = true;
				tagTRACKMOUSEEVENT trackEvent;
				trackEvent.cbSize = (uint)sizeof(tagTRACKMOUSEEVENT);
				trackEvent.dwFlags = 2u;
				trackEvent.hwndTrack = Handle;
				trackEvent.dwHoverTime = 0u;
				Elrevia.Vcl.Units.Windows.TrackMouseEvent(ref trackEvent);
			}
		}

		/// <summary>
		/// Treats a release of button value 0 as a click only when no drag started. If the pressed
		/// button is still under the pointer, it becomes selected and is clicked. Otherwise the
		/// category under the pointer, if it has items, toggles between collapsed and expanded.
		/// OnClick is raised in either case, and FDragStarted is cleared for every release.
		/// </summary>
		protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseUp(Button, Shift, X, Y);
			if ((byte)Button == 0 && !FDragStarted)
			{
				TButtonItem button = FDownButton;
				FDownButton = null;
				FDragButton = null;
				FDragCategory = null;
				if ((object)button != null)
				{
					UpdateButton(button);
				}
				if ((object)button != null && object.Equals((object)GetButtonAt(X, Y, null), (object)button))
				{
					SelectedItem = button;
					DoItemClicked(FSelectedItem);
				}
				else
				{
					TButtonCategory category = GetCategoryAt(X, Y);
					if (category?.Items.Count > 0)
					{
						category.Collapsed = !category.Collapsed;
					}
				}
				if ((object)FOnClick != null)
				{
					FOnClick.Invoke(this);
				}
			}
			FDragStarted = false;
		}

		/// <summary>
		/// For operation 1, drops references to the removed component: Images is set to null
		/// through its setter, and any item whose Action is that component loses it. Every item of
		/// every category is checked.
		/// </summary>
		protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (Operation == (TOperation)1)
			{
				if (object.Equals((object)AComponent, (object)Images))
				{
					Images = null;
				}
				else  if ((object)AComponent is TBasicAction)
				{
					int firstCategory = 0;
					int itemIndex, lastItem, categoryIndex;
					int lastCategory = FButtonCategories.Count - 1;
					categoryIndex = firstCategory;
					if (lastCategory >= categoryIndex)
					{
						lastCategory++;
						do
						{
							int firstItem = 0;
							lastItem = FButtonCategories[categoryIndex].Items.Count - 1;
							itemIndex = firstItem;
							if (lastItem >= itemIndex)
							{
								lastItem++;
								do
								{
									if (object.Equals((object)AComponent, (object)FButtonCategories[categoryIndex].Items[itemIndex].Action))
									{
										FButtonCategories[categoryIndex].Items[itemIndex].Action = null;
									}
									itemIndex++;
								}
								while (itemIndex != lastItem);
							}
							categoryIndex++;
						}
						while (categoryIndex != lastCategory);
					}
				}
			}
		}

		/// <summary>
		/// Fills the background with Color, or with a gradient when BackgroundGradientColor is set.
		/// Then draws categories from the first visible one, each at its FStart minus the scroll
		/// offset, stopping after the one that passes the client edge. For example, with offset 45
		/// and the first visible category at [30,77], drawing starts at -15 and the next category
		/// starts at 32.
		/// </summary>
		protected internal override void Paint()
		{
			int pos;
			TButtonCategory category;
			int last, index;
			int first = GetIndexOfFirstCategory();
			if (BackgroundGradientColor == (TColor)536870911)
			{
				Canvas.Brush.Color = Color;
				Canvas.FillRect(ClientRect);
			}
			else
			{
				Elrevia.Vcl.Units.GraphUtil.GradientFillCanvas(Canvas, Color, BackgroundGradientColor, ClientRect, BackgroundGradientDirection);
			}
			if (first > -1 && first < FButtonCategories.Count)
			{
				pos = FButtonCategories[first].FStart - GetScrollOffset();
				int limit;
				if ((byte)FButtonFlow == 0)
				{
					limit = ClientHeight;
				}
				else
				{
					limit = ClientWidth;
				}
				int start = first;
				last = FButtonCategories.Count - 1;
				index = start;
				if (last >= index)
				{
					last++;
					do
					{
						category = FButtonCategories[index];
						DrawCategory(category, Canvas, pos);
						pos = pos + category.FEnd - category.FStart;
						if (pos > limit)
						{
							break;
						}
						index++;
					}
					while (index != last);
				}
			}
		}

		/// <summary>
		/// Recomputes the layout (CalcCategoryHeights or CalcCategoryWidths writes each category's
		/// FStart and FEnd) and sizes the scroll bar in gutter units. Needs a handle and a nonzero
		/// FGutterSize, which CalcBufferSizes provides.
		/// </summary>
		protected internal override unsafe void Resize()
		{
			base.Resize();
			int clientExtent, totalExtent;
			tagSCROLLINFO scrollInfo = default;
			if (HandleAllocated() && FGutterSize != 0)
			{
				if ((byte)FButtonFlow == 0)
				{
					totalExtent = CalcCategoryHeights(this);
					clientExtent = ClientHeight;
				}
				else
				{
					totalExtent = CalcCategoryWidths(this);
					clientExtent = ClientWidth;
				}
				if (totalExtent > clientExtent)
				{
					// Converts pixels to units. For example, total 600, client 200 and gutter 15
					// give a max of 40 and a page of 13, so positions run 0 to 28. nMax is sent as
					// 40 with nPage 13; the thumb range follows from those.
					FScrollBarMax = totalExtent / FGutterSize;
					scrollInfo.nMax = FScrollBarMax;
					clientExtent /= FGutterSize;
					if (FScrollBarMax > clientExtent)
					{
						FPageAmount = clientExtent;
					}
					else
					{
						FPageAmount = FScrollBarMax;
					}
					FScrollBarMax = FScrollBarMax - FPageAmount + 1;
					// A layout that got shorter can leave the position past the new maximum, so it
					// is pulled back.
					if (FScrollBarPos > FScrollBarMax)
					{
						FScrollBarPos = FScrollBarMax;
					}
					scrollInfo.cbSize = (uint)sizeof(tagSCROLLINFO);
					scrollInfo.fMask = 7u;
					scrollInfo.nMin = 0;
					scrollInfo.nPos = FScrollBarPos;
					scrollInfo.nPage = (uint)FPageAmount;
					Elrevia.Vcl.Units.Windows.SetScrollInfo(Handle, Elrevia.Vcl.Units.CategoryButtons.cScrollBarKind[(int)(byte)FButtonFlow], ref scrollInfo, unchecked((Elrevia.Delphi.LongBool)(-1)));
					ShowScrollBar(true);
				}
				else
				{
					// Everything fits: the position resets and the bar is hidden.
					FScrollBarPos = 0;
					FScrollBarMax = 0;
					ShowScrollBar(false);
				}
			}
		}

		/// <summary>
		/// Scrolls just enough to bring a client-coordinate rectangle into view along the flow
		/// axis, in whole scroll units rounded up by CalcScrollAmount, clamped to 0 and
		/// FScrollBarMax.
		/// </summary>
		protected internal void ScrollRectIntoView([System.Runtime.InteropServices.In] TRect Rect)
		{
			jn scroll = default;
			int startPos, clientExtent, endPos;
			if ((byte)FButtonFlow == 0)
			{
				startPos = Rect.Top;
				endPos = Rect.Bottom;
				clientExtent = ClientHeight;
			}
			else
			{
				startPos = Rect.Left;
				endPos = Rect.Right;
				clientExtent = ClientWidth;
			}
			if (startPos < 0)
			{
				// The rectangle starts before the view: scroll back by its start, without going
				// below 0.
				CalcScrollAmount(this, ref scroll, -1 * startPos);
				if (FScrollBarPos - scroll.Amount < 0)
				{
					scroll.Amount = FScrollBarPos;
				}
				ScrollPosChanged(TScrollCode.scPosition, FScrollBarPos - scroll.Amount);
			}
			else  if (startPos > clientExtent)
			{
				// The rectangle starts past the view: if it is longer than the view, its start is
				// brought to the leading edge; otherwise its end is brought to the trailing edge.
				if (endPos - startPos > clientExtent)
				{
					CalcScrollAmount(this, ref scroll, startPos);
				}
				else
				{
					CalcScrollAmount(this, ref scroll, endPos - clientExtent);
				}
				if (FScrollBarPos + scroll.Amount > FScrollBarMax)
				{
					ScrollPosChanged(TScrollCode.scPosition, FScrollBarMax);
				}
				else
				{
					ScrollPosChanged(TScrollCode.scPosition, FScrollBarPos + scroll.Amount);
				}
			}
			else  if (endPos > clientExtent)
			{
				// The rectangle ends past the view. For example, a bottom of 214 with ClientHeight
				// 200 needs 14 pixels, which is 1 unit with a gutter of 15.
				CalcScrollAmount(this, ref scroll, endPos - clientExtent);
				if (FScrollBarPos + scroll.Amount > FScrollBarMax)
				{
					ScrollPosChanged(TScrollCode.scPosition, FScrollBarMax);
				}
				else
				{
					ScrollPosChanged(TScrollCode.scPosition, FScrollBarPos + scroll.Amount);
				}
			}
		}

		/// <summary>
		/// Font metrics set the gutter, caption and buffer sizes, so they are recomputed, followed
		/// by layout and a repaint.
		/// </summary>
		[Elrevia.Delphi.MessageMethodAttribute(45070)]
		public virtual void CMFontchanged(ref TMessage Message)
		{
			base.CMFontChanged(ref Message);
			CalcBufferSizes();
			Resize();
			Invalidate();
		}

		/// <summary>
		/// Sets the defaults: 100 by 100 pixels, 24-pixel buttons, a single border, gradient fills
		/// with captions, and vertical category captions. It creates the owned category collection,
		/// the image change link and an unowned drag image list, all freed in Dispose. The category
		/// collection is created from GetButtonCategoriesClass so descendants can substitute it.
		/// </summary>
		public TCategoryButtons(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			Width = 100;
			Height = 100;
			ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csDoubleClicks | TControlStyle.csDisplayDragImage | TControlStyle.csPannable;
			FButtonCategories = GetButtonCategoriesClass().__n44d8890f883820620ec58307(this) as TButtonCategories;
			FBorderStyle = TBorderStyle.bsSingle;
			FButtonWidth = 24;
			FButtonHeight = 24;
			FGradientDirection = TGradientDirection.gdHorizontal;
			FImageChangeLink = new TChangeLink();
			FImageChangeLink.set_OnChange(new TNotifyEvent(ImageListChange));
			FDoubleBuffered = true;
			FDragImageList = new TDragImageList((System.ComponentModel.Component)null);
			FButtonOptions = TCatButtonOptions.boGradientFill | TCatButtonOptions.boShowCaptions | TCatButtonOptions.boVerticalCategoryCaptions;
			FHotButtonColor = (TColor)15717318;
			FSelectedButtonColor = Elrevia.Vcl.Units.GraphUtil.GetShadowColor((TColor)(-16777201), -10);
			FRegularButtonColor = Elrevia.Vcl.Units.GraphUtil.GetHighLightColor((TColor)(-16777201), 15);
			FBackgroundGradientColor = (TColor)536870911;
			TabStop = true;
			Color = (TColor)(-16777211);
		}

		/// <summary>
		/// Frees the owned objects and drops the selection references once; Disposed_ makes later
		/// calls do nothing.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				FDragImageList.Free();
				FButtonCategories.Free();
				FImageChangeLink.Free();
				FSelectedItem = null;
				FFocusedItem = null;
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Copies categories, button size and options from another instance through their setters,
		/// so each triggers its own layout update; any other source goes to the base.
		/// </summary>
		public override void Assign(System.MarshalByRefObject Source)
		{
			if ((object)Source is TCategoryButtons)
			{
				Categories = ((object)Source as TCategoryButtons).Categories;
				ButtonHeight = ((object)Source as TCategoryButtons).ButtonHeight;
				ButtonWidth = ((object)Source as TCategoryButtons).ButtonWidth;
				ButtonOptions = ((object)Source as TCategoryButtons).ButtonOptions;
			}
			else
			{
				base.Assign(Source);
			}
		}

		/// <summary>
		/// Not shown in the designer. The setter goes through SetDragButton, which also marks the
		/// drag as started.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public TButtonItem DragButton
		{
			get
			{
				TButtonItem result = FDragButton;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetDragButton(value);
			}
		}

		/// <summary>
		/// Set directly without side effects; MouseDown, DragDrop and DoEndDrag also write the
		/// field.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public TButtonCategory DragCategory
		{
			get
			{
				TButtonCategory result = FDragCategory;
				return result;
			}
			set
			{
				FDragCategory = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public TDragImageList DragImageList
		{
			get
			{
				TDragImageList result = FDragImageList;
				return result;
			}
		}

		/// <summary>
		/// Completes a drag from this control when boAllowReorder is set. Markers are removed
		/// first, then the target decides the action. A button drop copies it (same copy test as
		/// DragOver) or moves it; a category drop reorders the category. A button dropped outside
		/// every category does nothing. The drag candidates are cleared afterwards.
		/// </summary>
		public override void DragDrop(object Source, int X, int Y)
		{
			TButtonItem targetButton = default;
			TButtonCategory targetCategory = default;
			if ((ButtonOptions & TCatButtonOptions.boAllowReorder) != 0)
			{
				if (object.Equals(Source, (object)this) || Source is TBaseDragControlObject && object.Equals((object)(Source as TBaseDragControlObject).Control, (object)this))
				{
					RemoveInsertionPoints();
					GetTargetAt(X, Y, ref targetButton, ref targetCategory);
					if ((object)targetCategory != null && (object)FDragButton != null)
					{
						if ((ButtonOptions & TCatButtonOptions.boAllowCopyingButtons) != 0 && Elrevia.Vcl.Units.Windows.GetKeyState(17) < 0)
						{
							DoCopyButton(FDragButton, targetCategory, targetButton);
						}
						else
						{
							DoReorderButton(FDragButton, targetCategory, targetButton);
						}
					}
					else  if ((object)FDragCategory != null)
					{
						DoReorderCategory(FDragCategory, targetCategory);
					}
					FDragButton = null;
					FDragCategory = null;
				}
				else
				{
					base.DragDrop(Source, X, Y);
				}
			}
			else
			{
				base.DragDrop(Source, X, Y);
			}
		}

		/// <summary>
		/// Rectangle of a button in client coordinates, from its category's FStart less the scroll
		/// offset, laid out row-major. For example, with 3 per row, index 5 is row 1, column 2. It
		/// uses the same row and column arithmetic as DrawCategory and GetButtonAt, so all three
		/// agree.
		/// </summary>
		public TRect GetButtonRect([System.Runtime.InteropServices.In] TButtonItem Button)
		{
			int perRow, row;
			int start = Button.Category.FStart - GetScrollOffset();
			int col;
			TRect result = default, categoryBounds = default, buttonBounds = default;
			GetCategoryBounds(Button.Category, start, ref categoryBounds, ref buttonBounds);
			if ((byte)FButtonFlow == 0)
			{
				perRow = CalcButtonsPerRow();
			}
			else
			{
				// In the other flow the column count is the width of the button grid divided by
				// the button width, at least 1.
				perRow = (buttonBounds.Right - buttonBounds.Left) / FButtonWidth;
				if (perRow == 0)
				{
					perRow = 1;
				}
			}
			row = Button.Index / perRow;
			result.Top = buttonBounds.Top + row * FButtonHeight;
			if ((byte)FButtonFlow == 0 && (FButtonOptions & TCatButtonOptions.boFullSize) != 0)
			{
				result.Left = buttonBounds.Left;
				result.Right = buttonBounds.Right;
			}
			else
			{
				col = Button.Index % perRow;
				result.Left = buttonBounds.Left + col * FButtonWidth;
				result.Right = result.Left + FButtonWidth;
			}
			result.Bottom = result.Top + FButtonHeight;
			return result;
		}

		/// <summary>
		/// Category block in client coordinates: FStart less the scroll offset, passed through
		/// GetCategoryBounds.
		/// </summary>
		public TRect GetCategoryRect([System.Runtime.InteropServices.In] TButtonCategory Category)
		{
			int start;
			TRect result = Elrevia.Vcl.Units.Types.Rect(0, 0, 0, 0);
			start = Category.FStart - GetScrollOffset();
			TRect buttonBounds = default;
			GetCategoryBounds(Category, start, ref result, ref buttonBounds);
			return result;
		}

		public override TDragImageList GetDragImages()
		{
			TDragImageList result = FDragImageList;
			return result;
		}

		/// <summary>
		/// Button under a client point, or null. The point is shifted into layout coordinates
		/// because the bounds are computed from the unscrolled FStart. A point past the last full
		/// column, or in an empty cell of the last row, gives null. A caller that already knows the
		/// category may pass it to skip the category search.
		/// </summary>
		public TButtonItem GetButtonAt(int X, int Y, [System.Runtime.InteropServices.DefaultParameterValue(null)] TButtonCategory Category)
		{
			TRect categoryBounds = default, buttonBounds = default;
			TButtonItem result = null;
			if ((object)Category == null)
			{
				Category = GetCategoryAt(X, Y);
			}
			if ((object)Category != null)
			{
				if ((byte)FButtonFlow == 0)
				{
					Y += GetScrollOffset();
				}
				else
				{
					X += GetScrollOffset();
				}
				GetCategoryBounds(Category, Category.FStart, ref categoryBounds, ref buttonBounds);
				if (X >= buttonBounds.Left && X <= buttonBounds.Right && Y >= buttonBounds.Top && Y <= buttonBounds.Bottom)
				{
					int col, index, perRow;
					// For example, after the shift, X = 60 and Y = 40 against a grid at left 18,
					// top 3 give row 1 and column 1, so index 4 with 3 per row.
					int row = (Y - buttonBounds.Top) / FButtonHeight;
					if ((byte)FButtonFlow == 0 && (FButtonOptions & TCatButtonOptions.boFullSize) != 0)
					{
						col = 0;
					}
					else
					{
						col = (X - buttonBounds.Left) / FButtonWidth;
						if (buttonBounds.Left + (col + 1) * FButtonWidth > buttonBounds.Right)
						{
							return result;
						}
					}
					if ((byte)FButtonFlow == 0)
					{
						perRow = CalcButtonsPerRow();
					}
					else
					{
						perRow = (buttonBounds.Right - buttonBounds.Left) / FButtonWidth;
					}
					index = row * perRow + col;
					if (index < Category.Items.Count)
					{
						result = Category.Items[index];
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Category under a client point, or null outside the control. The point is shifted by the
		/// scroll offset, and the first category whose FEnd is at or past it is returned; a point
		/// beyond the last category gives null.
		/// </summary>
		public TButtonCategory GetCategoryAt(int X, int Y)
		{
			int index, last, pos;
			TButtonCategory result = null;
			if (X >= 0 && X < Width && Y >= 0 && Y < Height)
			{
				if ((byte)FButtonFlow == 0)
				{
					pos = Y + GetScrollOffset();
				}
				else
				{
					pos = X + GetScrollOffset();
				}
				int first = 0;
				last = FButtonCategories.Count - 1;
				index = first;
				if (last >= index)
				{
					last++;
					do
					{
						if (pos <= FButtonCategories[index].FEnd)
						{
							result = FButtonCategories[index];
							break;
						}
						index++;
					}
					while (index != last);
				}
			}
			return result;
		}

		/// <summary>
		/// Clears all four marker fields, repainting each button that had one.
		/// </summary>
		public void RemoveInsertionPoints()
		{
			ClearInsertionButton(this, ref FInsertTop);
			ClearInsertionButton(this, ref FInsertLeft);
			ClearInsertionButton(this, ref FInsertRight);
			ClearInsertionButton(this, ref FInsertBottom);
		}

		/// <summary>
		/// A button in a collapsed category has no visible rectangle, so its category is scrolled
		/// into view instead.
		/// </summary>
		public void ScrollIntoView([System.Runtime.InteropServices.In] TButtonItem Button)
		{
			if (Button.Category.Collapsed)
			{
				ScrollIntoView(Button.Category);
			}
			else
			{
				ScrollRectIntoView(GetButtonRect(Button));
			}
		}

		public void ScrollIntoView([System.Runtime.InteropServices.In] TButtonCategory Category)
		{
			ScrollRectIntoView(GetCategoryRect(Category));
		}

		/// <summary>
		/// Places the insertion markers for a button drag; category drags leave them alone. A
		/// button target gets a top marker (single column) or a left marker, and the button before
		/// it gets the matching bottom or right marker, so both sides of the gap show. A drop past
		/// the last button of a non-empty category marks that last button's bottom or right.
		/// </summary>
		public void SetInsertionButton(TButtonItem InsertionButton, TButtonCategory InsertionCategory)
		{
			ju insertState;
			insertState.InsertionCategory = InsertionCategory;
			if ((object)FDragCategory == null)
			{
				int perRow = GetInsertionColumns(ref insertState, this);
				// No target button but a non-empty category means a drop after its last button, as
				// GetTargetAt reports for the end of a category.
				if ((object)InsertionButton == null && (object)insertState.InsertionCategory != null && insertState.InsertionCategory.Items.Count > 0)
				{
					if (FDragImageList.Dragging)
					{
						FDragImageList.HideDragImage();
					}
					RemoveInsertionPoints();
					InsertionButton = insertState.InsertionCategory.Items[insertState.InsertionCategory.Items.Count - 1];
					if (perRow == 1)
					{
						FInsertBottom = InsertionButton;
					}
					else
					{
						FInsertRight = InsertionButton;
					}
					UpdateInsertionButtons(this);
					if (FDragImageList.Dragging)
					{
						FDragImageList.ShowDragImage();
					}
				}
				else if ((perRow == 1 && !object.Equals((object)FInsertTop, (object)InsertionButton)) || (perRow > 1 && !object.Equals((object)FInsertLeft, (object)InsertionButton)))
				{
					if (FDragImageList.Dragging)
					{
						FDragImageList.HideDragImage();
					}
					RemoveInsertionPoints();
					if (perRow == 1)
					{
						FInsertTop = InsertionButton;
						FInsertBottom = GetNextButtonInGroup(InsertionButton, false);
					}
					else
					{
						FInsertLeft = InsertionButton;
						FInsertRight = GetNextButtonInGroup(InsertionButton, false);
					}
					UpdateInsertionButtons(this);
					if (FDragImageList.Dragging)
					{
						FDragImageList.ShowDragImage();
					}
				}
			}
		}

		/// <summary>
		/// Finds the drop target under a client point. Over a button, the target moves to the next
		/// button when the point is in the button's second half, so a drop goes before the returned
		/// button; past the last button the target becomes null, meaning the end. Over a category's
		/// empty area, the first item is the target when the point is in its first half, or left of
		/// mid-client in multi-column layouts.
		/// </summary>
		public void GetTargetAt(int X, int Y, ref TButtonItem TargetButton, ref TButtonCategory TargetCategory)
		{
			TargetCategory = GetCategoryAt(X, Y);
			TargetButton = GetButtonAt(X, Y, TargetCategory);
			if ((object)TargetButton != null)
			{
				TRect rect = GetButtonRect(TargetButton);
				if ((byte)FButtonFlow == 0 && CalcButtonsPerRow() == 1)
				{
					// For example, for a button spanning y 50 to 74, a Y of 63 is past the
					// midpoint 62, so the target becomes the next button.
					if (Y > rect.Top + (rect.Bottom - rect.Top) / 2)
					{
						TargetButton = GetNextButtonInGroup(TargetButton, true);
					}
				}
				else  if (X > rect.Left + (rect.Right - rect.Left) / 2)
				{
					TargetButton = GetNextButtonInGroup(TargetButton, true);
				}
			}
			else  if ((object)TargetCategory != null && TargetCategory.Items.Count > 0)
			{
				// FStart and FEnd are unscrolled, so the point is shifted before comparing with
				// them.
				if ((byte)FButtonFlow == 0)
				{
					Y += GetScrollOffset();
				}
				else
				{
					X += GetScrollOffset();
				}
				if ((byte)FButtonFlow == 0 && CalcButtonsPerRow() == 1)
				{
					if (Y < TargetCategory.FStart + (TargetCategory.FEnd - TargetCategory.FStart) / 2 && !TargetCategory.Collapsed)
					{
						TargetButton = TargetCategory.Items[0];
					}
				}
				else  if (X < ClientWidth / 2 && !TargetCategory.Collapsed)
				{
					TargetButton = TargetCategory.Items[0];
				}
			}
		}

		/// <summary>
		/// Invalidates only the button's rectangle without erasing it, after checking for a null
		/// button and a missing handle; the repaint happens through Paint later.
		/// </summary>
		public void UpdateButton([System.Runtime.InteropServices.In] TButtonItem Button)
		{
			if ((object)Button != null && HandleAllocated())
			{
				TRect rect = GetButtonRect(Button);
				Elrevia.Vcl.Units.Windows.InvalidateRect(Handle, ref rect, (Elrevia.Delphi.LongBool)0);
			}
		}

		/// <summary>
		/// All button looks come from Paint, so a full invalidation updates every button.
		/// </summary>
		public void UpdateAllButtons()
		{
			Invalidate();
		}

		[System.ComponentModel.Browsable(false)]
		public TButtonItem SelectedItem
		{
			get
			{
				TButtonItem result = FSelectedItem;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetSelectedItem(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public TButtonItem FocusedItem
		{
			get
			{
				TButtonItem result = FFocusedItem;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetFocusedItem(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)0)]
		public TAlign Align
		{
			get
			{
				TAlign result = base.Align;
				return result;
			}
			set
			{
				base.Align = value;
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public TAnchors get_Anchors()
		{
			TAnchors result = base.Anchors;
			return result;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_Anchors(TAnchors Value)
		{
			base.Anchors = Value;
		}

		/// <summary>
		/// The stored_ methods pass the base's decision through, so these republished properties
		/// are stored exactly when the base would store them.
		/// </summary>
		public bool stored_Anchors()
		{
			bool result = base.stored_Anchors();
			return result;
		}

		[System.ComponentModel.DefaultValue((short)15)]
		[System.ComponentModel.Browsable(true)]
		public TBevelEdges BevelEdges
		{
			get
			{
				TBevelEdges result = base.BevelEdges;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.BevelEdges = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)2)]
		public TBevelCut BevelInner
		{
			get
			{
				TBevelCut result = base.BevelInner;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.BevelInner = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)1)]
		public TBevelCut BevelOuter
		{
			get
			{
				TBevelCut result = base.BevelOuter;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.BevelOuter = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)0)]
		public TBevelKind BevelKind
		{
			get
			{
				TBevelKind result = base.BevelKind;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.BevelKind = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(1)]
		public TBevelWidth BevelWidth
		{
			get
			{
				TBevelWidth result = base.BevelWidth;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.BevelWidth = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(0)]
		public TBorderWidth BorderWidth
		{
			get
			{
				TBorderWidth result = base.BorderWidth;
				return result;
			}
			set
			{
				base.BorderWidth = value;
			}
		}

		/// <summary>
		/// Writes go through SetBorderStyle, which recreates the window because the border comes
		/// from CreateParams.
		/// </summary>
		[System.ComponentModel.DefaultValue((short)1)]
		[System.ComponentModel.Browsable(true)]
		public TBorderStyle BorderStyle
		{
			get
			{
				TBorderStyle result = FBorderStyle;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetBorderStyle(value);
			}
		}

		/// <summary>
		/// Writes go through SetButtonFlow, which resets the scroll position and swaps the layout
		/// axis.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public TCatButtonFlow ButtonFlow
		{
			get
			{
				TCatButtonFlow result = FButtonFlow;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetButtonFlow(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(24)]
		public int ButtonHeight
		{
			get
			{
				int result = FButtonHeight;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetButtonHeight(value);
			}
		}

		[System.ComponentModel.DefaultValue(24)]
		[System.ComponentModel.Browsable(true)]
		public int ButtonWidth
		{
			get
			{
				int result = FButtonWidth;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetButtonWidth(value);
			}
		}

		/// <summary>
		/// Writes go through SetCatButtonOptions, which recomputes buffer sizes and layout.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)56)]
		public TCatButtonOptions ButtonOptions
		{
			get
			{
				TCatButtonOptions result = FButtonOptions;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetCatButtonOptions(value);
			}
		}

		[System.ComponentModel.DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public bool DockSite
		{
			get
			{
				bool result = base.DockSite;
				return result;
			}
			set
			{
				base.DockSite = value;
			}
		}

		/// <summary>
		/// DragOver switches this cursor between copy and move while dragging.
		/// </summary>
		[System.ComponentModel.DefaultValue((short)(-12))]
		[System.ComponentModel.Browsable(true)]
		public TCursor DragCursor
		{
			get
			{
				TCursor result = base.DragCursor;
				return result;
			}
			set
			{
				base.DragCursor = value;
			}
		}

		[System.ComponentModel.DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public TDragKind DragKind
		{
			get
			{
				TDragKind result = base.DragKind;
				return result;
			}
			set
			{
				base.DragKind = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)0)]
		public TDragMode DragMode
		{
			get
			{
				TDragMode result = base.DragMode;
				return result;
			}
			set
			{
				base.DragMode = value;
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public bool get_Enabled()
		{
			bool result = base.Enabled;
			return result;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_Enabled(bool Value)
		{
			base.Enabled = Value;
		}

		public bool stored_Enabled()
		{
			bool result = base.stored_Enabled();
			return result;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public TFont get_Font()
		{
			TFont result = base.Font;
			return result;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_Font(TFont Value)
		{
			base.Font = Value;
		}

		public bool stored_Font()
		{
			bool result = base.stored_Font();
			return result;
		}

		[System.ComponentModel.DefaultValue(100)]
		[System.ComponentModel.Browsable(true)]
		public int Height
		{
			get
			{
				int result = base.Height;
				return result;
			}
			set
			{
				base.Height = value;
			}
		}

		/// <summary>
		/// Writes go through SetImages, which moves the change link and requests a free
		/// notification.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public TCustomImageList Images
		{
			get
			{
				TCustomImageList result = FImages;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetImages(value);
			}
		}

		/// <summary>
		/// The default matches the value the constructor assigns, which Paint and DrawCategory
		/// treat as "no background gradient".
		/// </summary>
		[System.ComponentModel.DefaultValue(536870911)]
		[System.ComponentModel.Browsable(true)]
		public TColor BackgroundGradientColor
		{
			get
			{
				TColor result = FBackgroundGradientColor;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetBackgroundGradientColor(value);
			}
		}

		[System.ComponentModel.DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public TGradientDirection BackgroundGradientDirection
		{
			get
			{
				TGradientDirection result = FBackGradientDirection;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetBackGradientDirection(value);
			}
		}

		/// <summary>
		/// Writes copy into the owned collection through SetButtonCategories; reads return that
		/// same collection.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public TButtonCategories Categories
		{
			get
			{
				TButtonCategories result = FButtonCategories;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetButtonCategories(value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public TColor get_Color()
		{
			TColor result = base.Color;
			return result;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_Color(TColor Value)
		{
			base.Color = Value;
		}

		public bool stored_Color()
		{
			bool result = base.stored_Color();
			return result;
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)0)]
		public TCursor Cursor
		{
			get
			{
				TCursor result = base.Cursor;
				return result;
			}
			set
			{
				base.Cursor = value;
			}
		}

		[System.ComponentModel.DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public TGradientDirection GradientDirection
		{
			get
			{
				TGradientDirection result = FGradientDirection;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetGradientDirection(value);
			}
		}

		/// <summary>
		/// The default matches the value the constructor assigns.
		/// </summary>
		[System.ComponentModel.DefaultValue(15717318)]
		[System.ComponentModel.Browsable(true)]
		public TColor HotButtonColor
		{
			get
			{
				TColor result = FHotButtonColor;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetHotButtonColor(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public TPopupMenu PopupMenu
		{
			get
			{
				TPopupMenu result = base.PopupMenu;
				return result;
			}
			set
			{
				base.PopupMenu = value;
			}
		}

		/// <summary>
		/// No default is declared because the constructor derives this color at run time.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public TColor RegularButtonColor
		{
			get
			{
				TColor result = FRegularButtonColor;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetRegularButtonColor(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public TColor SelectedButtonColor
		{
			get
			{
				TColor result = FSelectedButtonColor;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetSelectedButtonColor(value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public bool get_ShowHint()
		{
			bool result = base.ShowHint;
			return result;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}

		public bool stored_ShowHint()
		{
			bool result = base.stored_ShowHint();
			return result;
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)(-1))]
		public TTabOrder TabOrder
		{
			get
			{
				TTabOrder result = base.TabOrder;
				return result;
			}
			set
			{
				base.TabOrder = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)(-1))]
		public bool TabStop
		{
			get
			{
				bool result = base.TabStop;
				return result;
			}
			set
			{
				base.TabStop = value;
			}
		}

		[System.ComponentModel.DefaultValue(100)]
		[System.ComponentModel.Browsable(true)]
		public int Width
		{
			get
			{
				int result = base.Width;
				return result;
			}
			set
			{
				base.Width = value;
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public bool get_Visible()
		{
			bool result = base.Visible;
			return result;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_Visible(bool Value)
		{
			base.Visible = Value;
		}

		public bool stored_Visible()
		{
			bool result = base.stored_Visible();
			return result;
		}

		/// <summary>
		/// The accessors and events below lock the instance (MethodImplOptions.Synchronized).
		/// Inherited events are forwarded to the base with += and -=.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TAlignInsertBeforeEvent get_OnAlignInsertBefore()
		{
			TAlignInsertBeforeEvent result = base.get_OnAlignInsertBefore();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnAlignInsertBefore(TAlignInsertBeforeEvent Value)
		{
			base.set_OnAlignInsertBefore(Value);
		}

		public event TAlignInsertBeforeEvent OnAlignInsertBefore
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnAlignInsertBefore += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnAlignInsertBefore -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TAlignPositionEvent get_OnAlignPosition()
		{
			TAlignPositionEvent result = base.get_OnAlignPosition();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnAlignPosition(TAlignPositionEvent Value)
		{
			base.set_OnAlignPosition(Value);
		}

		public event TAlignPositionEvent OnAlignPosition
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnAlignPosition += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnAlignPosition -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TCatButtonDrawEvent get_OnAfterDrawButton()
		{
			TCatButtonDrawEvent result = FOnAfterDrawButton;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnAfterDrawButton(TCatButtonDrawEvent Value)
		{
			FOnAfterDrawButton = Value;
		}

		/// <summary>
		/// The events below that this class stores itself hold one handler each: add replaces it,
		/// and remove clears it only when the same delegate is passed.
		/// </summary>
		public event TCatButtonDrawEvent OnAfterDrawButton
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnAfterDrawButton(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnAfterDrawButton() == (object)value)
				{
					set_OnAfterDrawButton(null);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TCatButtonDrawEvent get_OnBeforeDrawButton()
		{
			TCatButtonDrawEvent result = FOnBeforeDrawButton;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnBeforeDrawButton(TCatButtonDrawEvent Value)
		{
			FOnBeforeDrawButton = Value;
		}

		public event TCatButtonDrawEvent OnBeforeDrawButton
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnBeforeDrawButton(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnBeforeDrawButton() == (object)value)
				{
					set_OnBeforeDrawButton(null);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TCatButtonEvent get_OnButtonClicked()
		{
			TCatButtonEvent result = FOnButtonClicked;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnButtonClicked(TCatButtonEvent Value)
		{
			FOnButtonClicked = Value;
		}

		public event TCatButtonEvent OnButtonClicked
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnButtonClicked(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnButtonClicked() == (object)value)
				{
					set_OnButtonClicked(null);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TCategoryCollapseEvent get_OnCategoryCollapase()
		{
			TCategoryCollapseEvent result = FOnCategoryCollapase;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnCategoryCollapase(TCategoryCollapseEvent Value)
		{
			FOnCategoryCollapase = Value;
		}

		public event TCategoryCollapseEvent OnCategoryCollapase
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnCategoryCollapase(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCategoryCollapase() == (object)value)
				{
					set_OnCategoryCollapase(null);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClick()
		{
			TNotifyEvent result = FOnClick;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnClick(TNotifyEvent Value)
		{
			FOnClick = Value;
		}

		/// <summary>
		/// Raised by MouseUp for every release that is not a drag, whether it hit a button or
		/// toggled a category.
		/// </summary>
		public event TNotifyEvent OnClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnClick(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnClick() == (object)value)
				{
					set_OnClick(null);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TContextPopupEvent get_OnContextPopup()
		{
			TContextPopupEvent result = base.get_OnContextPopup();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnContextPopup(TContextPopupEvent Value)
		{
			base.set_OnContextPopup(Value);
		}

		public event TContextPopupEvent OnContextPopup
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnContextPopup += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnContextPopup -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TCatButtonCopyEvent get_OnCopyButton()
		{
			TCatButtonCopyEvent result = FOnCopyButton;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnCopyButton(TCatButtonCopyEvent Value)
		{
			FOnCopyButton = Value;
		}

		public event TCatButtonCopyEvent OnCopyButton
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnCopyButton(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCopyButton() == (object)value)
				{
					set_OnCopyButton(null);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TDockDropEvent get_OnDockDrop()
		{
			TDockDropEvent result = base.get_OnDockDrop();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDockDrop(TDockDropEvent Value)
		{
			base.set_OnDockDrop(Value);
		}

		public event TDockDropEvent OnDockDrop
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnDockDrop += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDockDrop -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TDockOverEvent get_OnDockOver()
		{
			TDockOverEvent result = base.get_OnDockOver();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDockOver(TDockOverEvent Value)
		{
			base.set_OnDockOver(Value);
		}

		public event TDockOverEvent OnDockOver
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnDockOver += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDockOver -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TDragDropEvent get_OnDragDrop()
		{
			TDragDropEvent result = base.get_OnDragDrop();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(TDragDropEvent Value)
		{
			base.set_OnDragDrop(Value);
		}

		public event TDragDropEvent OnDragDrop
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnDragDrop += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDragDrop -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TDragOverEvent get_OnDragOver()
		{
			TDragOverEvent result = base.get_OnDragOver();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragOver(TDragOverEvent Value)
		{
			base.set_OnDragOver(Value);
		}

		public event TDragOverEvent OnDragOver
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnDragOver += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDragOver -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TCatButtonDrawEvent get_OnDrawButton()
		{
			TCatButtonDrawEvent result = FOnDrawButton;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDrawButton([System.Runtime.InteropServices.In] TCatButtonDrawEvent Value)
		{
			SetOnDrawButton(Value);
		}

		/// <summary>
		/// Both add and remove go through SetOnDrawButton, so attaching or detaching the owner-draw
		/// handler repaints the control.
		/// </summary>
		public event TCatButtonDrawEvent OnDrawButton
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnDrawButton(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnDrawButton() == (object)value)
				{
					set_OnDrawButton(null);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TCatButtonDrawIconEvent get_OnDrawIcon()
		{
			TCatButtonDrawIconEvent result = FOnDrawIcon;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDrawIcon([System.Runtime.InteropServices.In] TCatButtonDrawIconEvent Value)
		{
			SetOnDrawIcon(Value);
		}

		/// <summary>
		/// Routed through SetOnDrawIcon, which repaints because DrawButton uses this handler in
		/// place of the image list.
		/// </summary>
		public event TCatButtonDrawIconEvent OnDrawIcon
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnDrawIcon(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnDrawIcon() == (object)value)
				{
					set_OnDrawIcon(null);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TCatButtonDrawEvent get_OnDrawText()
		{
			TCatButtonDrawEvent result = FOnDrawText;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDrawText(TCatButtonDrawEvent Value)
		{
			FOnDrawText = Value;
		}

		/// <summary>
		/// DrawButton hands the caption rectangle to this handler in place of drawing the caption
		/// itself.
		/// </summary>
		public event TCatButtonDrawEvent OnDrawText
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnDrawText(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnDrawText() == (object)value)
				{
					set_OnDrawText(null);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDock()
		{
			TEndDragEvent result = base.get_OnEndDock();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEndDock(TEndDragEvent Value)
		{
			base.set_OnEndDock(Value);
		}

		public event TEndDragEvent OnEndDock
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnEndDock += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEndDock -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDrag()
		{
			TEndDragEvent result = base.get_OnEndDrag();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(TEndDragEvent Value)
		{
			base.set_OnEndDrag(Value);
		}

		public event TEndDragEvent OnEndDrag
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnEndDrag += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEndDrag -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnEnter()
		{
			TNotifyEvent result = base.get_OnEnter();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEnter(TNotifyEvent Value)
		{
			base.set_OnEnter(Value);
		}

		public event TNotifyEvent OnEnter
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnEnter += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEnter -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnExit()
		{
			TNotifyEvent result = base.get_OnExit();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnExit(TNotifyEvent Value)
		{
			base.set_OnExit(Value);
		}

		public event TNotifyEvent OnExit
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnExit += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnExit -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TCatButtonGetHint get_OnGetHint()
		{
			TCatButtonGetHint result = FOnGetHint;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnGetHint(TCatButtonGetHint Value)
		{
			FOnGetHint = Value;
		}

		public event TCatButtonGetHint OnGetHint
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnGetHint(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnGetHint() == (object)value)
				{
					set_OnGetHint(null);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TCatButtonEvent get_OnHotButton()
		{
			TCatButtonEvent result = FOnHotButton;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnHotButton(TCatButtonEvent Value)
		{
			FOnHotButton = Value;
		}

		/// <summary>
		/// DoHotButton raises this handler whenever the hot button changes, including to null.
		/// </summary>
		public event TCatButtonEvent OnHotButton
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnHotButton(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnHotButton() == (object)value)
				{
					set_OnHotButton(null);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TKeyEvent get_OnKeyDown()
		{
			TKeyEvent result = base.get_OnKeyDown();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyDown(TKeyEvent Value)
		{
			base.set_OnKeyDown(Value);
		}

		public event TKeyEvent OnKeyDown
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnKeyDown += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnKeyDown -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TKeyPressEvent get_OnKeyPress()
		{
			TKeyPressEvent result = base.get_OnKeyPress();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyPress(TKeyPressEvent Value)
		{
			base.set_OnKeyPress(Value);
		}

		public event TKeyPressEvent OnKeyPress
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnKeyPress += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnKeyPress -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TKeyEvent get_OnKeyUp()
		{
			TKeyEvent result = base.get_OnKeyUp();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyUp(TKeyEvent Value)
		{
			base.set_OnKeyUp(Value);
		}

		public event TKeyEvent OnKeyUp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnKeyUp += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnKeyUp -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TCatButtonReorderEvent get_OnReorderButton()
		{
			TCatButtonReorderEvent result = FOnReorderButton;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnReorderButton(TCatButtonReorderEvent Value)
		{
			FOnReorderButton = Value;
		}

		/// <summary>
		/// Raised by DoReorderButton after the move, with the original and target categories.
		/// </summary>
		public event TCatButtonReorderEvent OnReorderButton
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnReorderButton(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnReorderButton() == (object)value)
				{
					set_OnReorderButton(null);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TCategoryReorderEvent get_OnReorderCategory()
		{
			TCategoryReorderEvent result = FOnReorderCategory;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnReorderCategory(TCategoryReorderEvent Value)
		{
			FOnReorderCategory = Value;
		}

		public event TCategoryReorderEvent OnReorderCategory
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnReorderCategory(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnReorderCategory() == (object)value)
				{
					set_OnReorderCategory(null);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseActivateEvent get_OnMouseActivate()
		{
			TMouseActivateEvent result = base.get_OnMouseActivate();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseActivate(TMouseActivateEvent Value)
		{
			base.set_OnMouseActivate(Value);
		}

		public event TMouseActivateEvent OnMouseActivate
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseActivate += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseActivate -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseDown()
		{
			TMouseEvent result = base.get_OnMouseDown();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(TMouseEvent Value)
		{
			base.set_OnMouseDown(Value);
		}

		public event TMouseEvent OnMouseDown
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseDown += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseDown -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnMouseEnter()
		{
			TNotifyEvent result = base.get_OnMouseEnter();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseEnter(TNotifyEvent Value)
		{
			base.set_OnMouseEnter(Value);
		}

		public event TNotifyEvent OnMouseEnter
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseEnter += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseEnter -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnMouseLeave()
		{
			TNotifyEvent result = base.get_OnMouseLeave();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseLeave(TNotifyEvent Value)
		{
			base.set_OnMouseLeave(Value);
		}

		public event TNotifyEvent OnMouseLeave
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseLeave += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseLeave -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseMoveEvent get_OnMouseMove()
		{
			TMouseMoveEvent result = base.get_OnMouseMove();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.set_OnMouseMove(Value);
		}

		public event TMouseMoveEvent OnMouseMove
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseMove += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseMove -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseUp()
		{
			TMouseEvent result = base.get_OnMouseUp();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(TMouseEvent Value)
		{
			base.set_OnMouseUp(Value);
		}

		public event TMouseEvent OnMouseUp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseUp += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseUp -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseWheelEvent get_OnMouseWheel()
		{
			TMouseWheelEvent result = base.get_OnMouseWheel();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseWheel(TMouseWheelEvent Value)
		{
			base.set_OnMouseWheel(Value);
		}

		public event TMouseWheelEvent OnMouseWheel
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseWheel += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseWheel -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseWheelUpDownEvent get_OnMouseWheelDown()
		{
			TMouseWheelUpDownEvent result = base.get_OnMouseWheelDown();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseWheelDown(TMouseWheelUpDownEvent Value)
		{
			base.set_OnMouseWheelDown(Value);
		}

		public event TMouseWheelUpDownEvent OnMouseWheelDown
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseWheelDown += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseWheelDown -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseWheelUpDownEvent get_OnMouseWheelUp()
		{
			TMouseWheelUpDownEvent result = base.get_OnMouseWheelUp();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseWheelUp(TMouseWheelUpDownEvent Value)
		{
			base.set_OnMouseWheelUp(Value);
		}

		public event TMouseWheelUpDownEvent OnMouseWheelUp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseWheelUp += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseWheelUp -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TCatButtonEvent get_OnSelectedItemChange()
		{
			TCatButtonEvent result = FOnSelectedItemChange;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnSelectedItemChange(TCatButtonEvent Value)
		{
			FOnSelectedItemChange = Value;
		}

		/// <summary>
		/// Raised by DoSelectedItemChange, except while bit 8 of the component state is set.
		/// </summary>
		public event TCatButtonEvent OnSelectedItemChange
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnSelectedItemChange(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnSelectedItemChange() == (object)value)
				{
					set_OnSelectedItemChange(null);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TStartDockEvent get_OnStartDock()
		{
			TStartDockEvent result = base.get_OnStartDock();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnStartDock(TStartDockEvent Value)
		{
			base.set_OnStartDock(Value);
		}

		public event TStartDockEvent OnStartDock
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnStartDock += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnStartDock -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TStartDragEvent get_OnStartDrag()
		{
			TStartDragEvent result = base.get_OnStartDrag();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnStartDrag(TStartDragEvent Value)
		{
			base.set_OnStartDrag(Value);
		}

		public event TStartDragEvent OnStartDrag
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnStartDrag += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnStartDrag -= value;
			}
		}

		/// <summary>
		/// Runs the class constructor of Elrevia.Vcl.Units.CategoryButtons before this class is
		/// used, so its static data such as cScrollBarKind is initialized.
		/// </summary>
		static TCategoryButtons()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CategoryButtons).TypeHandle);
		}

		/// <summary>
		/// Draws the expand/collapse mark at X, Y: a plus/minus box with boUsePlusMinus, otherwise
		/// two arrow shapes stacked 5 pixels apart in one fixed color, both pointing according to
		/// Collapsed.
		/// </summary>
		private static void DrawChevron([System.Runtime.InteropServices.In] TCategoryButtons Self, [System.Runtime.InteropServices.In] ref jq drawState, int X, int Y, bool Collapsed)
		{
			jr chevron = default;
			chevron.Collapsed = Collapsed;
			chevron.Y = Y;
			chevron.X = X;
			if ((Self.ButtonOptions & TCatButtonOptions.boUsePlusMinus) != 0)
			{
				DrawPlusMinus(ref drawState, ref chevron);
			}
			else
			{
				chevron.EdgeColor = (TColor)(-16777200);
				int offset = 6;
				DrawArrow(ref drawState, ref chevron, chevron.X + offset - 2, chevron.Y + offset - 4);
				DrawArrow(ref drawState, ref chevron, chevron.X + offset - 2, chevron.Y + offset + 1);
			}
		}

		/// <summary>
		/// Sets twelve pixels forming a three-step arrow shape whose left corner is at X - 1.
		/// Collapsed: widest at row Y and narrowing to one pixel at Y + 3. Expanded: the same shape
		/// mirrored vertically, one pixel at Y widening to Y + 3.
		/// </summary>
		private static void DrawArrow([System.Runtime.InteropServices.In] ref jq drawState, [System.Runtime.InteropServices.In] ref jr chevron, [System.Runtime.InteropServices.In] int X, [System.Runtime.InteropServices.In] int Y)
		{
			if (chevron.Collapsed)
			{
				drawState.Canvas[X - 1, Y] = chevron.EdgeColor;
				drawState.Canvas[X + 0, Y] = chevron.EdgeColor;
				drawState.Canvas[X + 4, Y] = chevron.EdgeColor;
				drawState.Canvas[X + 5, Y] = chevron.EdgeColor;
				drawState.Canvas[X + 0, Y + 1] = chevron.EdgeColor;
				drawState.Canvas[X + 1, Y + 1] = chevron.EdgeColor;
				drawState.Canvas[X + 3, Y + 1] = chevron.EdgeColor;
				drawState.Canvas[X + 4, Y + 1] = chevron.EdgeColor;
				drawState.Canvas[X + 1, Y + 2] = chevron.EdgeColor;
				drawState.Canvas[X + 2, Y + 2] = chevron.EdgeColor;
				drawState.Canvas[X + 3, Y + 2] = chevron.EdgeColor;
				drawState.Canvas[X + 2, Y + 3] = chevron.EdgeColor;
			}
			else
			{
				drawState.Canvas[X + 2, Y] = chevron.EdgeColor;
				drawState.Canvas[X + 1, Y + 1] = chevron.EdgeColor;
				drawState.Canvas[X + 2, Y + 1] = chevron.EdgeColor;
				drawState.Canvas[X + 3, Y + 1] = chevron.EdgeColor;
				drawState.Canvas[X, Y + 2] = chevron.EdgeColor;
				drawState.Canvas[X + 1, Y + 2] = chevron.EdgeColor;
				drawState.Canvas[X + 3, Y + 2] = chevron.EdgeColor;
				drawState.Canvas[X + 4, Y + 2] = chevron.EdgeColor;
				drawState.Canvas[X - 1, Y + 3] = chevron.EdgeColor;
				drawState.Canvas[X + 0, Y + 3] = chevron.EdgeColor;
				drawState.Canvas[X + 4, Y + 3] = chevron.EdgeColor;
				drawState.Canvas[X + 5, Y + 3] = chevron.EdgeColor;
			}
		}

		/// <summary>
		/// Draws a 9-by-9 box 2 pixels in from the chevron origin. With themes enabled, the themed
		/// tree-view element is drawn, chosen by Collapsed. Otherwise a framed box gets a
		/// horizontal bar from 2 to 7 pixels across at the middle row 4, plus a vertical bar for
		/// collapsed.
		/// </summary>
		private static void DrawPlusMinus([System.Runtime.InteropServices.In] ref jq drawState, [System.Runtime.InteropServices.In] ref jr chevron)
		{
			int size = 9;
			int height = size;
			chevron.X = chevron.X + 2;
			chevron.Y = chevron.Y + 2;
			if (Elrevia.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
			{
				TThemedElementDetails details;
				if (chevron.Collapsed)
				{
					details = Elrevia.Vcl.Units.Themes.ThemeServices().GetElementDetails((TThemedTreeview)(byte)7);
				}
				else
				{
					details = Elrevia.Vcl.Units.Themes.ThemeServices().GetElementDetails((TThemedTreeview)(byte)8);
				}
				Elrevia.Vcl.Units.Themes.ThemeServices().DrawElement(drawState.Canvas.Handle, details, Elrevia.Vcl.Units.Types.Rect(chevron.X, chevron.Y, chevron.X + size, chevron.Y + size));
			}
			else
			{
				drawState.Canvas.Pen.Color = (TColor)(-16777200);
				drawState.Canvas.Brush.Color = (TColor)(-16777211);
				drawState.Canvas.Rectangle(chevron.X, chevron.Y, chevron.X + size, chevron.Y + height);
				drawState.Canvas.Pen.Color = (TColor)(-16777208);
				drawState.Canvas.MoveTo(chevron.X + 2, chevron.Y + size / 2);
				drawState.Canvas.LineTo(chevron.X + size - 2, chevron.Y + size / 2);
				if (chevron.Collapsed)
				{
					drawState.Canvas.MoveTo(chevron.X + size / 2, chevron.Y + 2);
					drawState.Canvas.LineTo(chevron.X + size / 2, chevron.Y + size - 2);
				}
			}
		}

		/// <summary>
		/// Lays categories end to end from 0 along the flow, writing each one's FStart and FEnd,
		/// and returns the total. For example, heights 92 and 20 give [0,92] and [92,112] and a
		/// total of 112. Hit tests, Paint and GetButtonRect rely on these stored values.
		/// </summary>
		private static int CalcCategoryHeights([System.Runtime.InteropServices.In] TCategoryButtons Self)
		{
			TButtonCategory category;
			int pos, last, index, result;
			int perRow = Self.CalcButtonsPerRow();
			pos = 0;
			int first = 0;
			last = Self.FButtonCategories.Count - 1;
			index = first;
			if (last >= index)
			{
				last++;
				do
				{
					category = Self.FButtonCategories[index];
					category.FStart = pos;
					category.FEnd = pos + Self.CalcCategoryHeight(category, perRow);
					pos = category.FEnd;
					index++;
				}
				while (index != last);
			}
			result = pos;
			return result;
		}

		/// <summary>
		/// Same as CalcCategoryHeights using widths, for the other flow.
		/// </summary>
		private static int CalcCategoryWidths([System.Runtime.InteropServices.In] TCategoryButtons Self)
		{
			TButtonCategory category;
			int pos, last, index, result;
			int perCol = Self.CalcButtonsPerCol();
			pos = 0;
			int first = 0;
			last = Self.FButtonCategories.Count - 1;
			index = first;
			if (last >= index)
			{
				last++;
				do
				{
					category = Self.FButtonCategories[index];
					category.FStart = pos;
					category.FEnd = pos + Self.CalcCategoryWidth(category, perCol);
					pos = category.FEnd;
					index++;
				}
				while (index != last);
			}
			result = pos;
			return result;
		}

		/// <summary>
		/// The field is nulled before the repaint request, so when the area is painted DrawCategory
		/// no longer finds this button in an insertion field.
		/// </summary>
		private static void ClearInsertionButton([System.Runtime.InteropServices.In] TCategoryButtons Self, ref TButtonItem Item)
		{
			if ((object)Item != null)
			{
				TButtonItem button = Item;
				Item = null;
				Self.UpdateButton(button);
			}
		}

		/// <summary>
		/// scLineDown checks the trailing edge; every other code checks the leading edge.
		/// </summary>
		private static bool ShouldAutoScroll([System.Runtime.InteropServices.In] TCategoryButtons Self, [System.Runtime.InteropServices.In] ref jp scrollState, out int Delay)
		{
			bool result;
			if (scrollState.ScrollCode == TScrollCode.scLineDown)
			{
				result = Self.ShouldScrollDown(out Delay);
			}
			else
			{
				result = Self.ShouldScrollUp(out Delay);
			}
			return result;
		}

		/// <summary>
		/// First item found from category StartIndex onward, skipping empty categories (collapsed
		/// ones are not skipped). It takes the item at SuggestedIndex, clamped to the last item,
		/// which keeps the column when that category's rows are long enough.
		/// </summary>
		private static TButtonItem FindButtonForward([System.Runtime.InteropServices.In] TCategoryButtons Self, [System.Runtime.InteropServices.In] int StartIndex, int SuggestedIndex)
		{
			int count, index, last;
			TButtonItem result = null;
			int first = StartIndex;
			last = Self.FButtonCategories.Count - 1;
			index = first;
			if (last >= index)
			{
				last++;
				do
				{
					count = Self.FButtonCategories[index].Items.Count;
					if (count > 0)
					{
						if (SuggestedIndex >= count)
						{
							SuggestedIndex = count - 1;
						}
						result = Self.FButtonCategories[index].Items[SuggestedIndex];
						break;
					}
					index++;
				}
				while (index != last);
			}
			return result;
		}

		/// <summary>
		/// Item in the last row of the nearest non-empty category at or before StartIndex, at
		/// column Col, clamped to the last item. For example, 7 items at 3 per row give a last row
		/// of 2, so column 1 maps to 7, which is clamped to 6.
		/// </summary>
		private static TButtonItem FindButtonBackward([System.Runtime.InteropServices.In] TCategoryButtons Self, [System.Runtime.InteropServices.In] int StartIndex, int Col)
		{
			int count, index;
			TButtonCategory category;
			int perRow;
			TButtonItem result = null;
			perRow = Self.CalcButtonsPerRow();
			index = StartIndex;
			if (index >= 0)
			{
				do
				{
					category = Self.FButtonCategories[index];
					count = category.Items.Count;
					if (count > 0)
					{
						int lastRow = count / perRow - 1;
						if (count % perRow != 0)
						{
							lastRow++;
						}
						Col += lastRow * perRow;
						if (Col >= count)
						{
							Col = count - 1;
						}
						result = category.Items[Col];
						break;
					}
					index--;
				}
				while (index != -1);
			}
			return result;
		}

		/// <summary>
		/// Buttons per line for keyboard moves: CalcButtonsPerRow in flow 0; otherwise the current
		/// category's width, measured at position 0, divided by FButtonWidth, at least 1.
		/// </summary>
		private static int GetButtonsPerLine([System.Runtime.InteropServices.In] ref jt keyState, [System.Runtime.InteropServices.In] TCategoryButtons Self)
		{
			int result;
			TRect categoryBounds = default, buttonBounds = default;
			if ((byte)Self.FButtonFlow == 0)
			{
				result = Self.CalcButtonsPerRow();
			}
			else
			{
				Self.GetCategoryBounds(keyState.CurrentItem.Category, 0, ref categoryBounds, ref buttonBounds);
				result = (categoryBounds.Right - categoryBounds.Left) / Self.FButtonWidth;
				if (result == 0)
				{
					result = 1;
				}
			}
			return result;
		}

		/// <summary>
		/// Item one row ahead of or behind the current one. It stays in the category while that row
		/// exists and the category is open, clamping to the last item in a partial row. Otherwise,
		/// in flow 0 only, it moves into the neighbouring category at the same column. With no
		/// current item, a forward move in cbfVertical flow starts at the first item found.
		/// </summary>
		private static TButtonItem GetVerticalNeighbor([System.Runtime.InteropServices.In] TCategoryButtons Self, [System.Runtime.InteropServices.In] ref jt keyState, bool GoForward)
		{
			int row, perLine;
			TButtonItem result = null;
			if ((object)keyState.CurrentItem != null)
			{
				perLine = GetButtonsPerLine(ref keyState, Self);
				int count = keyState.CurrentItem.Category.Items.Count;
				row = keyState.CurrentItem.Index / perLine;
				int col = keyState.CurrentItem.Index % perLine;
				if (GoForward)
				{
					row++;
				}
				else
				{
					row--;
				}
				int index;
				// For example, with 7 items at 3 per line, going forward from item 4 (row 1,
				// column 1) reaches row 2; 6 < 7, so index 7 is clamped to 6.
				if (row > -1 && row * perLine < count && !keyState.CurrentItem.Category.Collapsed)
				{
					index = col + row * perLine;
					if (index >= count)
					{
						index = count - 1;
					}
					result = keyState.CurrentItem.Category.Items[index];
				}
				else  if ((byte)Self.FButtonFlow == 0)
				{
					index = keyState.CurrentItem.Category.Index;
					if (GoForward)
					{
						index++;
						result = FindButtonForward(Self, index, col);
					}
					else
					{
						index--;
						result = FindButtonBackward(Self, index, col);
					}
				}
			}
			else  if (Self.FButtonFlow == TCatButtonFlow.cbfVertical & GoForward)
			{
				result = FindButtonForward(Self, 0, 0);
			}
			return result;
		}

		/// <summary>
		/// Item one column left or right within the current row; at the row's edge, in
		/// cbfHorizontal flow only, it moves into the neighbouring category on the same row, at its
		/// last column when going left or its first when going right. The caller guarantees a
		/// current item.
		/// </summary>
		private static TButtonItem GetHorizontalNeighbor([System.Runtime.InteropServices.In] TCategoryButtons Self, [System.Runtime.InteropServices.In] ref jt keyState, bool IsLeft)
		{
			int index, perLine, col;
			TButtonItem result = null;
			perLine = GetButtonsPerLine(ref keyState, Self);
			col = keyState.CurrentItem.Index % perLine;
			if (IsLeft && col > 0)
			{
				index = keyState.CurrentItem.Index - 1;
			}
			else  if (!IsLeft && col < perLine - 1)
			{
				index = keyState.CurrentItem.Index + 1;
			}
			else
			{
				index = -1;
			}
			if (index >= 0 && index < keyState.CurrentItem.Category.Items.Count)
			{
				result = keyState.CurrentItem.Category.Items[index];
			}
			else  if (Self.FButtonFlow == TCatButtonFlow.cbfHorizontal)
			{
				if (IsLeft)
				{
					if (keyState.CurrentItem.Category.Index != 0)
					{
						result = FindButtonBackward(Self, keyState.CurrentItem.Category.Index - 1, 0);
					}
				}
				else
				{
					result = FindButtonForward(Self, keyState.CurrentItem.Category.Index + 1, 0);
				}
				if ((object)result != null)
				{
					int row = keyState.CurrentItem.Index / perLine;
					// CurrentItem is replaced so GetButtonsPerLine measures the category being
					// entered, which can have a different column count.
					keyState.CurrentItem = result;
					perLine = GetButtonsPerLine(ref keyState, Self);
					if (IsLeft)
					{
						col = perLine - 1;
					}
					else
					{
						col = 0;
					}
					index = col + row * perLine;
					if (index >= result.Category.Items.Count)
					{
						index = result.Category.Items.Count - 1;
					}
					result = result.Category.Items[index];
				}
			}
			return result;
		}

		/// <summary>
		/// Tests the high bit of GetKeyState(17), which Windows sets while the key is down; this
		/// matches the &lt; 0 test in DragOver and DragDrop.
		/// </summary>
		private static bool IsControlKeyDown()
		{
			bool result = (Elrevia.Vcl.Units.Windows.GetKeyState(17) & -32768) != 0;
			return result;
		}

		/// <summary>
		/// Finds the item about one client height ahead of or behind the current one. pos starts at
		/// plus or minus ClientHeight, adds the current button's top in layout coordinates (the
		/// scrolled top plus the scroll offset in pixels), and is clamped to 0 through the last
		/// FEnd. The first non-empty category whose FEnd lies past pos supplies the result: its
		/// first item when collapsed, otherwise an item chosen from how far pos lies below its
		/// buttons' top.
		/// </summary>
		private static TButtonItem GetPageButton([System.Runtime.InteropServices.In] ref jt keyState, [System.Runtime.InteropServices.In] TCategoryButtons Self, bool GoForward)
		{
			int index, last;
			int pos = Self.ClientHeight;
			if (!GoForward)
			{
				pos *= -1;
			}
			if ((object)keyState.CurrentItem != null)
			{
				pos += Self.GetButtonRect(keyState.CurrentItem).Top + Self.FGutterSize * Self.FScrollBarPos;
			}
			if (pos < 0)
			{
				pos = 0;
			}
			else  if (pos > Self.FButtonCategories[Self.FButtonCategories.Count - 1].FEnd)
			{
				pos = Self.FButtonCategories[Self.FButtonCategories.Count - 1].FEnd - 1;
			}
			TButtonCategory category = null;
			int first = 0;
			last = Self.FButtonCategories.Count - 1;
			index = first;
			if (last >= index)
			{
				last++;
				do
				{
					if (Self.FButtonCategories[index].Items.Count > 0 && pos < Self.FButtonCategories[index].FEnd)
					{
						category = Self.FButtonCategories[index];
						break;
					}
					index++;
				}
				while (index != last);
			}
			TButtonItem result;
			if ((object)category != null)
			{
				if (category.Collapsed)
				{
					result = category.Items[0];
				}
				else
				{
					TRect categoryBounds = default, buttonBounds = default;
					Self.GetCategoryBounds(category, category.FStart, ref categoryBounds, ref buttonBounds);
					int offset = pos - buttonBounds.Top;
					if (offset < 0)
					{
						offset = 0;
					}
					// The distance is divided by FButtonHeight and rounded up, then clamped to the
					// item range. For example, 50 pixels with 24-pixel buttons gives 2 with a
					// remainder, so 3.
					index = offset / Self.FButtonHeight;
					if (offset % Self.FButtonHeight != 0)
					{
						index++;
					}
					if (index < 0)
					{
						index = 0;
					}
					else  if (index >= category.Items.Count)
					{
						index = category.Items.Count - 1;
					}
					result = category.Items[index];
				}
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Invalidates all four marked buttons and paints them at once with UpdateWindow, so the
		/// markers appear while the caller has the drag image hidden.
		/// </summary>
		private static void UpdateInsertionButtons([System.Runtime.InteropServices.In] TCategoryButtons Self)
		{
			Self.UpdateButton(Self.FInsertTop);
			Self.UpdateButton(Self.FInsertLeft);
			Self.UpdateButton(Self.FInsertBottom);
			Self.UpdateButton(Self.FInsertRight);
			Elrevia.Vcl.Units.Windows.UpdateWindow(Self.Handle);
		}

		/// <summary>
		/// Column count that SetInsertionButton uses to choose between top/bottom and left/right
		/// markers: per row in flow 0; otherwise the category width, measured at position 0,
		/// divided by FButtonWidth.
		/// </summary>
		private static int GetInsertionColumns([System.Runtime.InteropServices.In] ref ju insertState, [System.Runtime.InteropServices.In] TCategoryButtons Self)
		{
			int result;
			TRect categoryBounds = default, buttonBounds = default;
			if ((byte)Self.FButtonFlow == 0)
			{
				result = Self.CalcButtonsPerRow();
			}
			else
			{
				Self.GetCategoryBounds(insertState.InsertionCategory, 0, ref categoryBounds, ref buttonBounds);
				result = (categoryBounds.Right - categoryBounds.Left) / Self.FButtonWidth;
			}
			return result;
		}

		/// <summary>
		/// Invalidates a category's whole block without erasing it; used for the selection frame on
		/// collapsed categories.
		/// </summary>
		private static void InvalidateCategory([System.Runtime.InteropServices.In] TCategoryButtons Self, [System.Runtime.InteropServices.In] TButtonCategory Category)
		{
			if (Self.HandleAllocated())
			{
				TRect rect = Self.GetCategoryRect(Category);
				Elrevia.Vcl.Units.Windows.InvalidateRect(Self.Handle, ref rect, (Elrevia.Delphi.LongBool)0);
			}
		}

		/// <summary>
		/// Converts pixels to scroll units, rounding up. For example, 34 pixels with a gutter of 15
		/// give 2 with a remainder, so 3.
		/// </summary>
		private static void CalcScrollAmount([System.Runtime.InteropServices.In] TCategoryButtons Self, [System.Runtime.InteropServices.In] ref jn scroll, [System.Runtime.InteropServices.In] int ScrollPixels)
		{
			scroll.Amount = ScrollPixels / Self.FGutterSize;
			if (ScrollPixels % Self.FGutterSize != 0)
			{
				scroll.Amount = scroll.Amount + 1;
			}
		}

		/// <summary>
		/// First item when searching forward, last when searching backward; null for a collapsed or
		/// empty category, which makes GetNextButton skip it.
		/// </summary>
		private static TButtonItem GetEdgeButton([System.Runtime.InteropServices.In] ref js searchState, [System.Runtime.InteropServices.In] TButtonCategory Category)
		{
			TButtonItem result;
			if (!Category.Collapsed && Category.Items.Count > 0)
			{
				if (searchState.GoForward)
				{
					result = Category.Items[0];
				}
				else
				{
					result = Category.Items[Category.Items.Count - 1];
				}
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Class reference for TCategoryButtons. Its instance records the TCategoryButtons type
		/// handle and the TCustomControl parent class, and its factory method creates a control
		/// with the given owner. The static constructor creates the shared instance bea and runs
		/// TCategoryButtons' class constructor.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class aap : TCustomControl.lq
		{
			public aap()
			{
				FInstanceTypeHandle = typeof(TCategoryButtons).TypeHandle;
				FClassParent = TCustomControl.lq.apj;
			}

			static aap()
			{
				bea = new TCategoryButtons.aap();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCategoryButtons).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object result = new TCategoryButtons(AOwner);
				return result;
			}
		}
	}
}
