/*
 * Implements a custom-drawn control that shows an ordered list of categories, each holding
 * buttons, either stacked top to bottom or side by side, depending on ButtonFlow. Resize lays the
 * categories out end to end by storing each one's start and end offsets (cfl, cfm) through
 * CalcVerticalLayout or CalcHorizontalLayout, and configures one scroll bar whose unit is the
 * caption line height cdu. Paint, hit testing (GetCategoryAt, GetButtonAt, IsChevronAt) and
 * GetButtonRect all work from those offsets, shifted by GetScrollOffset. Mouse, key and wheel
 * handlers track the hot, pressed, focused and selected buttons and repaint only the affected
 * rectangles through UpdateButton. Drag and drop copies or reorders buttons and reorders
 * categories, drawing insertion markers and a drag image and auto-scrolling near the edges. Resize
 * does nothing while cdu is zero, so CreateHandle calls UpdateCaptionMetrics before Resize.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.GraphUtil;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Unit = Elrevia.Vcl.CategoryButtons.Unit;
namespace Elrevia.Vcl.CategoryButtons
{
	/// <summary>
	/// A customizable collection of categorized buttons. Buttons can be grouped in any order.
	/// </summary>
	public partial class TCategoryButtons : TCustomControl
	{
		/// <summary>
		/// Scrolls one line at a time in the given direction for as long as CanAutoScroll reports
		/// the cursor inside the auto-scroll margin at that edge. The loop runs inside a single
		/// drag-over call, so each step repaints synchronously. Insertion markers are removed first
		/// because their positions would no longer match the content once it scrolls.
		/// </summary>
		internal void DragAutoScroll(TScrollCode scrollCode)
		{
			ee state;
			state.ScrollCode = scrollCode;
			cds.HideDragImage();
			RemoveInsertionPoints();
			cds.ShowDragImage();
			int now, elapsed;
			// lastTime starts at 0, so on the first pass elapsed equals the whole tick count and
			// normally no sleep happens; later passes sleep only for whatever part of delay has
			// not yet passed since the previous step.
			int lastTime = 0;
			int delay;
			// delay is recomputed on every pass from the cursor position, so moving closer to the
			// edge speeds scrolling up while the loop runs. For example, with a 28-pixel margin
			// and the cursor 7 pixels from the edge, delay is 400 * 7 / 28 + 20 = 120 ms.
			while (CanAutoScroll(this, ref state, out delay))
			{
				now = Elrevia.Vcl.Windows.Unit.GetCurrentTime();
				elapsed = now - lastTime;
				if (elapsed < delay)
					Elrevia.Vcl.Units.SysUtils.Sleep((uint)(delay - elapsed));
				lastTime = now;
				// The drag image is hidden while the content moves and the window repaints, then
				// shown again, so the image is drawn over the new content.
				cds.HideDragImage();
				// The position argument is ignored for line scrolling; ChangeScrollPosition reads
				// it only for scPosition and scTrack.
				this.ChangeScrollPosition(state.ScrollCode, 0);
				// Forces the invalidated area to paint now, because the loop does not return to
				// the message loop between steps.
				Elrevia.Vcl.Windows.Unit.UpdateWindow(Handle);
				cds.ShowDragImage();
			}
		}
		/// <summary>
		/// Handler attached to the image-list change link in the constructor; any change to the
		/// image list repaints the whole control.
		/// </summary>
		internal void ImageListChange(object Sender)
		{
			UpdateAllButtons();
		}
		/// <summary>
		/// With boFullSize every button spans the row, so there is one column. Otherwise the width
		/// left after cdv is divided by ButtonWidth, with a minimum of 1. Example: ClientWidth 100,
		/// cdv 8, ButtonWidth 24 gives 92 / 24 = 3 columns.
		/// </summary>
		internal int GetColumnCount()
		{
			int columns;
			if ((ButtonOptions & TCatButtonOptions.boFullSize) != 0)
				columns = 1;
			else
			{
				columns = (ClientWidth - cdv) / cej;
				if (columns == 0)
					columns = 1;
			}
			return columns;
		}
		/// <summary>
		/// Number of button rows that fit across the height in horizontal flow, found as
		/// (ClientHeight - cdv) / ButtonHeight with a minimum of 1. Example: 100 - 22 = 78, and 78
		/// / 24 = 3 rows.
		/// </summary>
		internal int GetRowCount()
		{
			int rows = (ClientHeight - cdv) / h;
			if (rows == 0)
				rows = 1;
			return rows;
		}
		/// <summary>
		/// Measures the font only when a window handle exists, because the canvas needs one.
		/// Measuring "Wg" covers both the tall and the descending parts of the text. cdl is the
		/// text height and cdu is one pixel more; cdu is also the scroll unit. cdv is the space
		/// reserved across the flow. It is a caption strip plus 8 when captions run across the
		/// flow: vertical captions in vertical flow take a strip at the left, and horizontal
		/// captions in horizontal flow take a strip at the top. Otherwise cdv is just 8. Example:
		/// text height 13 gives cdl 13, cdu 14, and cdv either 22 or 8.
		/// </summary>
		internal void UpdateCaptionMetrics()
		{
			if (HandleAllocated())
			{
				Canvas.Font = Font;
				cdl = Canvas.TextHeight("Wg");
				cdu = cdl + 1;
				bool verticalCaptions = (ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) != 0;
				if ((cdk == TCatButtonFlow.cbfVertical & verticalCaptions) || (cdk == TCatButtonFlow.cbfHorizontal && !verticalCaptions))
					cdv = cdu + 8;
				else
					cdv = 8;
			}
		}
		/// <summary>
		/// Length of a category along vertical flow. A collapsed or empty category shows only its
		/// caption line, cdl + 5. Otherwise the rows are rounded up and multiplied by ButtonHeight,
		/// plus 5 pixels of padding, plus cdu when the caption sits above the buttons. Example: 7
		/// items in 3 columns make 3 rows, so 3 * 24 + 5 = 77, and 77 + 14 = 91 with a horizontal
		/// caption.
		/// </summary>
		internal int GetCategoryHeight([In()] TButtonCategory category, [In()] int columns)
		{
			int height;
			if (category.Collapsed || Object.Equals(category.Items, null) || category.Items.Count == 0)
				height = cdl + 5;
			else
			{
				int rows = category.Items.Count / columns;
				if (category.Items.Count % columns != 0)
					rows++;
				height = rows * h + 5;
				if ((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) == 0)
					height += cdu;
			}
			return height;
		}
		/// <summary>
		/// Mirror of GetCategoryHeight for horizontal flow. Columns are the item count divided by
		/// rows, rounded up, times ButtonWidth, plus 5, plus cdu when vertical captions take a
		/// strip at the left. Example: 5 items in 3 rows make 2 columns, so 2 * 24 + 5 = 53.
		/// </summary>
		internal int GetCategoryWidth([In()] TButtonCategory category, [In()] int rows)
		{
			int width;
			if (category.Collapsed || Object.Equals(category.Items, null) || category.Items.Count == 0)
				width = cdl + 5;
			else
			{
				int columns = category.Items.Count / rows;
				if (category.Items.Count % rows != 0)
					columns++;
				width = columns * cej + 5;
				if ((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) != 0)
					width += cdu;
			}
			return width;
		}
		/// <summary>
		/// Draws one category whose leading edge lies at start along the flow axis. Paint passes a
		/// start already shifted by the scroll offset, and DoStartDrag passes 0 to draw onto the
		/// drag bitmap. Drawing runs in this order: optional gradient, border clearing, rounded
		/// outline, selection frame for a collapsed category, chevron, caption, then each visible
		/// button through DrawButton.
		/// </summary>
		internal void DrawCategory([In()] TButtonCategory category, [In()] TCanvas canvas, int start)
		{
			ef drawData;
			drawData.Canvas = canvas;
			int left;
			TButtonItem button;
			int top, index, right;
			TRect buttonRect;
			int buttonWidth, rowLeft, bottom, captionWidth;
			bool verticalCaption;
			int captionOffset;
			TButtonDrawState state;
			int captionSpace;
			TRect categoryBounds = default(TRect), buttonBounds = default(TRect);
			this.GetCategoryBounds(category, start, ref categoryBounds, ref buttonBounds);
			TRect chevronBounds;
			TColor gradientColor, categoryColor;
			// A category colour equal to this special value means "use the control's Color"; the
			// gradient's end colour below follows the same rule.
			if (category.Color != (TColor)536870911)
				categoryColor = category.Color;
			else
				categoryColor = Color;
			if ((cei & TCatButtonOptions.boGradientFill) != 0)
			{
				if (category.GradientColor != (TColor)536870911)
					gradientColor = category.GradientColor;
				else
					gradientColor = Color;
				Elrevia.Vcl.GraphUtil.Unit.GradientFillCanvas(drawData.Canvas, categoryColor, gradientColor, categoryBounds, cdt);
			}
			// Frames the outer rectangle, one pixel larger, in the control's Color, so the corner
			// pixels that the cut-corner outline below leaves out match the background instead of
			// keeping gradient colour.
			drawData.Canvas.Brush.Color = Color;
			drawData.Canvas.FrameRect(Elrevia.Vcl.Types.Unit.Rect(categoryBounds.Left, categoryBounds.Top, categoryBounds.Right + 1, categoryBounds.Bottom + 1));
			// The outline is drawn in a colour 150 steps darker than the category colour.
			drawData.Canvas.Pen.Color = Elrevia.Vcl.GraphUtil.Unit.GetShadowColor(categoryColor, -150);
			TCanvas frameCanvas = drawData.Canvas;
			string caption;
			TRect captionRect = default(TRect);
			int lastIndex;
			// Nine points trace the border with 2-pixel diagonal cuts at each corner; the last
			// point repeats the first to close the outline.
			TPoint[] frame = new TPoint[9];
			frame[0] = Elrevia.Vcl.Types.Unit.Point(categoryBounds.Left + 2, categoryBounds.Top);
			frame[1] = Elrevia.Vcl.Types.Unit.Point(categoryBounds.Right - 2, categoryBounds.Top);
			frame[2] = Elrevia.Vcl.Types.Unit.Point(categoryBounds.Right, categoryBounds.Top + 2);
			frame[3] = Elrevia.Vcl.Types.Unit.Point(categoryBounds.Right, categoryBounds.Bottom - 2);
			frame[4] = Elrevia.Vcl.Types.Unit.Point(categoryBounds.Right - 2, categoryBounds.Bottom);
			frame[5] = Elrevia.Vcl.Types.Unit.Point(categoryBounds.Left + 2, categoryBounds.Bottom);
			frame[6] = Elrevia.Vcl.Types.Unit.Point(categoryBounds.Left, categoryBounds.Bottom - 2);
			frame[7] = Elrevia.Vcl.Types.Unit.Point(categoryBounds.Left, categoryBounds.Top + 2);
			frame[8] = Elrevia.Vcl.Types.Unit.Point(categoryBounds.Left + 2, categoryBounds.Top);
			frameCanvas.Polyline(frame);
			// The selected button cannot be seen inside a collapsed category, so the category
			// itself gets an inner frame in the outline colour to show where the selection is.
			if (category.Collapsed && Object.Equals(cel, null) == false && Object.Equals(cel.Category, category))
			{
				drawData.Canvas.Brush.Color = drawData.Canvas.Pen.Color;
				drawData.Canvas.FrameRect(Elrevia.Vcl.Types.Unit.Rect(categoryBounds.Left + 1, categoryBounds.Top + 1, categoryBounds.Right, categoryBounds.Bottom));
			}
			chevronBounds = this.GetChevronBounds(categoryBounds);
			// A chevron is drawn only when the category has items, which matches IsChevronAt
			// returning false for empty categories.
			if (category.Items.Count > 0)
				DrawChevron(ref drawData, chevronBounds.Left, chevronBounds.Top, category.Collapsed);
			// In vertical flow the caption is rotated only when vertical captions are enabled and
			// the category is expanded with items. In horizontal flow it stays rotated unless
			// vertical captions are off and the category is expanded with items, so collapsed or
			// empty categories, which are only cdl + 5 wide, always get a rotated caption.
			verticalCaption = true;
			if (cdk == TCatButtonFlow.cbfVertical)
			{
				if ((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) == 0 || category.Collapsed || category.Items.Count == 0)
					verticalCaption = false;
			}
			else if ((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) == 0 && category.Collapsed == false && category.Items.Count != 0)
				verticalCaption = false;
			caption = category.Caption;
			captionWidth = drawData.Canvas.TextWidth(caption);
			// captionSpace is the length available along the text direction after the 13-pixel
			// chevron and padding. captionOffset centres the text within that length, but it is
			// never less than 2. Example: an outline 100 high gives 100 - 3 - 13 = 84, and a
			// caption 50 wide gives an offset of 17.
			if (verticalCaption)
				captionSpace = categoryBounds.Bottom - categoryBounds.Top - 3 - 13;
			else
				captionSpace = categoryBounds.Right - categoryBounds.Left - 2 - 13;
			captionOffset = (captionSpace - captionWidth) / 2;
			if (captionOffset < 2)
				captionOffset = 2;
			drawData.Canvas.Brush.Style = TBrushStyle.bsClear;
			drawData.Canvas.Font.Color = category.TextColor;
			// Horizontal captions start just right of the chevron and do not use captionOffset.
			// Rotated captions begin captionOffset above the bottom edge and run upward, because
			// Font.Orientation is given in tenths of a degree, so 900 turns the text by 90
			// degrees.
			if (verticalCaption == false)
			{
				captionRect.Left = categoryBounds.Left + 4 + 13;
				captionRect.Top = categoryBounds.Top + 2;
			}
			else
			{
				captionRect.Left = categoryBounds.Left + 1;
				captionRect.Top = categoryBounds.Bottom - captionOffset;
				drawData.Canvas.Font.Orientation = 900;
			}
			captionRect.Right = captionRect.Left + captionSpace;
			captionRect.Bottom = captionRect.Top + drawData.Canvas.TextHeight(caption);
			// The end-ellipsis flag shortens captions longer than captionSpace.
			drawData.Canvas.TextRect(ref captionRect, ref caption, TTextFormat.tfEndEllipsis | TTextFormat.tfNoClip);
			// Brush style and font orientation are reset because the same canvas then draws the
			// buttons.
			drawData.Canvas.Brush.Style = TBrushStyle.bsSolid;
			drawData.Canvas.Font.Orientation = 0;
			if (category.Collapsed == false)
			{
				// Full-size buttons in vertical flow take the whole client width minus cdv;
				// otherwise each takes ButtonWidth.
				if (cdk == TCatButtonFlow.cbfVertical && (ButtonOptions & TCatButtonOptions.boFullSize) != 0)
					buttonWidth = ClientWidth - cdv;
				else
					buttonWidth = cej;
				rowLeft = buttonBounds.Left;
				top = buttonBounds.Top;
				left = rowLeft;
				lastIndex = category.Items.Count - 1;
				for (index = 0; index <= lastIndex; index++)
				{
					// In vertical flow drawing stops once a row starts below the client area;
					// buttons in later rows cannot be visible.
					if (cdk == TCatButtonFlow.cbfVertical && top > ClientHeight)
						break;
					bottom = top + h;
					right = left + buttonWidth;
					// Buttons scrolled completely above or left of the client area are skipped,
					// but the position still advances, so later buttons land in the right cells.
					if (bottom >= 0 && right >= 0)
					{
						buttonRect = Elrevia.Vcl.Types.Unit.Rect(left, top, right, bottom);
						button = category.Items[index];
						state = 0;
						// Hot state comes from cdw, which MouseMove sets to the button under the
						// cursor. Down is added only when that hot button is also the pressed one,
						// so pressing a button and moving off it draws it as normal.
						if (Object.Equals(button, cdw))
						{
							state |= TButtonDrawState.quavabexHot;
							if (Object.Equals(button, cdm))
								state |= TButtonDrawState.quavabexDown;
						}
						// The selected state takes priority over focus. The focus state is shown
						// only while the control has focus and no button is pressed.
						if (Object.Equals(button, cel))
							state |= TButtonDrawState.quavabexSelected;
						else if (Object.Equals(button, i) && Focused() && Object.Equals(cdm, null))
							state |= TButtonDrawState.quavabexFocused;
						// At most one insertion-marker flag is set, chosen from the four marker
						// fields in a fixed order.
						if (Object.Equals(button, cea))
							state |= TButtonDrawState.quavabexInsertTop;
						else if (Object.Equals(button, cec))
							state |= TButtonDrawState.quavabexInsertBottom;
						else if (Object.Equals(button, ceb))
							state |= TButtonDrawState.quavabexInsertRight;
						else if (Object.Equals(button, cdz))
							state |= TButtonDrawState.quavabexInsertLeft;
						DrawButton(button, drawData.Canvas, buttonRect, state);
					}
					// After each button the position moves one width; when the next button would
					// cross the right edge of the button area, drawing wraps to a new row.
					// Example: a 72-pixel area with 24-pixel buttons wraps after the third button.
					left += buttonWidth;
					if (left + buttonWidth > buttonBounds.Right)
					{
						left = rowLeft;
						top += h;
					}
				}
			}
		}
		/// <summary>
		/// Fills categoryBounds with the outline and buttonBounds with the area holding the
		/// buttons, both for a category whose leading edge is at start. buttonBounds is written
		/// only for expanded categories; callers pass zeroed rectangles, so a collapsed category
		/// leaves it empty. In vertical flow the outline spans from 2 to ClientWidth - 3 and is
		/// inset 1 pixel at each end. Buttons begin 3 pixels in from the outline and move past the
		/// caption strip: right by cdu + 1 for vertical captions, or down by cdu for horizontal
		/// ones.
		/// </summary>
		internal void GetCategoryBounds([In()] TButtonCategory category, [In()] int start, ref TRect categoryBounds, ref TRect buttonBounds)
		{
			int columns, rows, left, top, height, width;
			if (cdk == TCatButtonFlow.cbfVertical)
			{
				left = 2;
				int right = ClientWidth - 3;
				columns = this.GetColumnCount();
				height = this.GetCategoryHeight(category, columns);
				categoryBounds.Left = left;
				categoryBounds.Top = start + 1;
				categoryBounds.Right = right;
				categoryBounds.Bottom = start + height - 1;
				if (category.Collapsed == false)
				{
					buttonBounds.Top = start + 3;
					if ((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) != 0)
						buttonBounds.Left = left + cdu + 1;
					else
					{
						buttonBounds.Left = left + 2;
						buttonBounds.Top = buttonBounds.Top + cdu;
					}
					buttonBounds.Right = right - 1;
					// The button area ends after the number of rows rounded up. Example: 7 items
					// in 3 columns give 2 full rows plus one partial row, so 3 * ButtonHeight.
					buttonBounds.Bottom = buttonBounds.Top + (category.Items.Count / columns) * h;
					if (category.Items.Count % columns != 0)
						buttonBounds.Bottom = buttonBounds.Bottom + h;
				}
			}
			else
			{
				// Horizontal flow mirrors the vertical case. The outline spans from 2 to
				// ClientHeight - 3, and the button area grows by ButtonWidth for each column,
				// rounded up.
				top = 2;
				int bottom = ClientHeight - 3;
				rows = this.GetRowCount();
				width = this.GetCategoryWidth(category, rows);
				categoryBounds.Left = start + 1;
				categoryBounds.Top = top;
				categoryBounds.Right = start + width - 1;
				categoryBounds.Bottom = bottom;
				if (category.Collapsed == false)
				{
					buttonBounds.Left = start + 3;
					if ((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) == 0)
						buttonBounds.Top = top + cdu + 1;
					else
					{
						buttonBounds.Top = top + 2;
						buttonBounds.Left = buttonBounds.Left + cdu;
					}
					buttonBounds.Bottom = bottom - 1;
					buttonBounds.Right = buttonBounds.Left + (category.Items.Count / rows) * cej;
					if (category.Items.Count % rows != 0)
						buttonBounds.Right = buttonBounds.Right + cej;
				}
			}
		}
		/// <summary>
		/// The chevron is a 13-by-13 square 2 pixels inside the outline's top-left corner;
		/// DrawCategory reserves the same 13 pixels when it places captions.
		/// </summary>
		internal TRect GetChevronBounds([In()] TRect categoryBounds)
		{
			TRect chevronBounds = default(TRect);
			chevronBounds.Left = categoryBounds.Left + 2;
			chevronBounds.Top = categoryBounds.Top + 2;
			chevronBounds.Right = chevronBounds.Left + 13;
			chevronBounds.Bottom = chevronBounds.Top + 13;
			return chevronBounds;
		}
		/// <summary>
		/// Returns the first category whose end offset is at or beyond the scroll offset, or -1
		/// when there are no categories or all of them end before it. Because the layout offsets
		/// increase in order, this is the first category that is at least partly visible.
		/// </summary>
		internal int GetFirstVisibleCategory()
		{
			int index;
			int result = -1;
			int offset = GetScrollOffset();
			for (index = 0; index <= ceh.Count - 1; index++)
			{
				if (ceh[index].cfm >= offset)
				{
					result = index;
					break;
				}
			}
			return result;
		}
		/// <summary>
		/// Looks only within the button's own category. It returns null at either end of the
		/// category or when button is null.
		/// </summary>
		internal TButtonItem GetAdjacentButton([In()] TButtonItem button, bool goForward)
		{
			int index;
			TButtonCategory category;
			TButtonItem result = null;
			if (Object.Equals(button, null) == false)
			{
				category = button.Category;
				if (goForward)
					index = button.Index + 1;
				else
					index = button.Index - 1;
				if (index > -1 && index < category.Items.Count)
					result = category.Items[index];
			}
			return result;
		}
		/// <summary>
		/// When no neighbour exists within the category, scans the following or preceding
		/// categories for the first or last button of an expanded, non-empty one. Collapsed
		/// categories are skipped, and the result is null when nothing is found.
		/// </summary>
		internal TButtonItem GetNextButton([In()] TButtonItem button, bool goForward)
		{
			eh search;
			search.GoForward = goForward;
			TButtonItem result;
			if (Object.Equals(button, null) == false)
			{
				result = this.GetAdjacentButton(button, search.GoForward);
				if (Object.Equals(result, null))
				{
					int index;
					if (search.GoForward)
					{
						for (index = button.Category.Index + 1; index <= ceh.Count - 1; index++)
						{
							result = GetEdgeButton(ref search, ceh[index]);
							if (Object.Equals(result, null) == false)
								break;
						}
					}
					else
					{
						for (index = button.Category.Index - 1; index >= 0; index--)
						{
							result = GetEdgeButton(ref search, ceh[index]);
							if (Object.Equals(result, null) == false)
								break;
						}
					}
				}
			}
			else
				result = null;
			return result;
		}
		internal int GetScrollOffset()
		{
			return cef * cdu;
		}
		/// <summary>
		/// The auto-scroll band is two caption lines deep but never less than 6 pixels. Example:
		/// cdu 14 gives 28.
		/// </summary>
		internal int GetAutoScrollMargin()
		{
			int margin = cdu << 1;
			if (margin < 6)
				margin = 6;
			return margin;
		}
		/// <summary>
		/// Client coordinates are moved into layout coordinates by adding the scroll offset, so
		/// that bounds computed at the category's unscrolled start cfl can be compared directly.
		/// chevronBounds first receives the unused button rectangle and is then replaced with the
		/// chevron square.
		/// </summary>
		internal bool IsChevronAt([In()] TButtonCategory category, int x, int y)
		{
			TRect categoryBounds = default(TRect);
			TRect chevronBounds = default(TRect);
			if (category.Items.Count > 0)
			{
				if (cdk == TCatButtonFlow.cbfVertical)
					y += GetScrollOffset();
				else
					x += GetScrollOffset();
				this.GetCategoryBounds(category, category.cfl, ref categoryBounds, ref chevronBounds);
				chevronBounds = this.GetChevronBounds(categoryBounds);
				return Elrevia.Vcl.Types.Unit.PtInRect(chevronBounds, Elrevia.Vcl.Types.Unit.Point(x, y));
			}
			else
				return false;
		}
		/// <summary>
		/// Line and page steps are clamped to the range 0 to cee, and a page step is ceg lines.
		/// scPosition and scTrack take position as given. Example: cef 5, ceg 4 and cee 7 make
		/// PageDown land on 9, which is clamped to 7.
		/// </summary>
		internal void ChangeScrollPosition(TScrollCode scrollCode, int position)
		{
			int oldPosition = cef;
			if (scrollCode == TScrollCode.scLineUp && cef > 0)
				cef--;
			else if (scrollCode == TScrollCode.scLineDown && cef < cee)
				cef++;
			else if (scrollCode == TScrollCode.scPageUp)
			{
				cef -= ceg;
				if (cef < 0)
					cef = 0;
			}
			else if (scrollCode == TScrollCode.scPageDown)
			{
				cef += ceg;
				if (cef > cee)
					cef = cee;
			}
			else if (scrollCode == TScrollCode.scPosition || scrollCode == TScrollCode.scTrack)
				cef = position;
			else if (scrollCode == TScrollCode.scTop)
				cef = 0;
			else if (scrollCode == TScrollCode.scBottom)
				cef = cee;
			// The scroll bar and the repaint are updated only when the position actually changed,
			// so repeated requests at a limit cost nothing.
			if (oldPosition != cef)
			{
				Elrevia.Vcl.Windows.Unit.SetScrollPos(Handle, Unit.a[(int)cdk], cef, unchecked((LongBool)(-1)));
				Invalidate();
			}
		}
		/// <summary>
		/// A new draw handler changes how every button looks, so the whole control is repainted.
		/// </summary>
		internal void SetDrawButtonEvent([In()] TCatButtonDrawEvent value)
		{
			cet = value;
			Invalidate();
		}
		internal void SetDrawIconEvent([In()] TCatButtonDrawIconEvent value)
		{
			ces = value;
			Invalidate();
		}
		/// <summary>
		/// The window is recreated because CreateParams reads the border style only when the window
		/// is created.
		/// </summary>
		internal void SetBorderStyle([In()] Elrevia.Vcl.Forms.TBorderStyle value)
		{
			if (cek != value)
			{
				cek = value;
				RecreateWnd();
			}
		}
		/// <summary>
		/// Assign copies the given collection into the collection this control already owns; the
		/// field keeps pointing at the same object.
		/// </summary>
		internal void SetCategories([In()] TButtonCategories value)
		{
			ceh.Assign(value);
		}
		/// <summary>
		/// Button size affects every category's length, so layout and scroll range are recomputed
		/// before repainting.
		/// </summary>
		internal void SetButtonHeight([In()] int value)
		{
			if (h != value)
			{
				h = value;
				Resize();
				UpdateAllButtons();
			}
		}
		/// <summary>
		/// UpdateCaptionMetrics runs first because boVerticalCategoryCaptions changes cdv, which
		/// Resize uses through the column and row counts.
		/// </summary>
		internal void SetButtonOptions([In()] TCatButtonOptions value)
		{
			if (cei != value)
			{
				cei = value;
				this.UpdateCaptionMetrics();
				Resize();
				UpdateAllButtons();
			}
		}
		internal void SetButtonWidth([In()] int value)
		{
			if (cej != value)
			{
				cej = value;
				Resize();
				UpdateAllButtons();
			}
		}
		/// <summary>
		/// Repaints the whole control when the focused item changes.
		/// </summary>
		internal void SetFocusedItem([In()] TButtonItem value)
		{
			if (Object.Equals(i, value) == false)
			{
				i = value;
				Invalidate();
			}
		}
		/// <summary>
		/// Moves the change link from the old image list to the new one. FreeNotification makes
		/// Notification clear Images if the list is destroyed, and the unregister step keeps a
		/// released list from calling back.
		/// </summary>
		internal void SetImages([In()] TCustomImageList value)
		{
			if (Object.Equals(Images, value) == false)
			{
				if (Object.Equals(Images, null) == false)
					Images.UnRegisterChanges(cdx);
				cdy = value;
				if (Object.Equals(Images, null) == false)
				{
					Images.RegisterChanges(cdx);
					Images.FreeNotification(this);
				}
				UpdateAllButtons();
			}
		}
		/// <summary>
		/// The steps run in this order. The old focused and old selected buttons are invalidated.
		/// The new button is scrolled into view before it becomes the selection. A non-null
		/// selection also becomes the focused item. The new selection is invalidated. Buttons in
		/// collapsed categories are not drawn, so their whole category is repainted so its
		/// selection frame updates. The change event fires with the new value, which may be null.
		/// </summary>
		internal void SetSelectedItem([In()] TButtonItem value)
		{
			if (Object.Equals(cel, value) == false)
			{
				if (Object.Equals(i, value) == false)
					UpdateButton(i);
				if (Object.Equals(cel, null) == false)
				{
					UpdateButton(cel);
					if (cel.Category.Collapsed)
						InvalidateCategory(this, cel.Category);
				}
				if (Object.Equals(value, null) == false)
					ScrollIntoView(value);
				cel = value;
				if (Object.Equals(value, null) == false)
					i = value;
				if (Object.Equals(cel, null) == false)
				{
					UpdateButton(cel);
					if (cel.Category.Collapsed)
						InvalidateCategory(this, cel.Category);
				}
				DoSelectedItemChanged(cel);
			}
		}
		/// <summary>
		/// cfb records the current visibility so ShowScrollBar is called only on a real change; -1
		/// is passed as the true value.
		/// </summary>
		internal void SetScrollBarVisible([In()] bool value)
		{
			if (value != cfb)
			{
				cfb = value;
				Elrevia.Vcl.Windows.Unit.ShowScrollBar(Handle, Unit.a[(int)ButtonFlow], (LongBool)(-(value != false ? 1 : 0)));
			}
		}
		internal void SetHotButtonColor([In()] TColor value)
		{
			if (cfc != value)
			{
				cfc = value;
				Invalidate();
			}
		}
		internal void SetRegularButtonColor([In()] TColor value)
		{
			if (cfe != value)
			{
				cfe = value;
				Invalidate();
			}
		}
		internal void SetSelectedButtonColor([In()] TColor value)
		{
			if (cfd != value)
			{
				cfd = value;
				Invalidate();
			}
		}
		/// <summary>
		/// UpdateCaptionMetrics runs first because cdv depends on the flow. The scroll position is
		/// reset to the start because line counts differ between axes. When a scroll bar was
		/// showing, only that bar is hidden here and Resize is not called directly.
		/// </summary>
		internal void SetButtonFlow([In()] TCatButtonFlow value)
		{
			if (cdk != value)
			{
				TCatButtonFlow oldFlow = cdk;
				cdk = value;
				this.UpdateCaptionMetrics();
				cef = 0;
				if (cfb)
				{
					cfb = false;
					Elrevia.Vcl.Windows.Unit.ShowScrollBar(Handle, Unit.a[(int)oldFlow], (LongBool)0);
				}
				else
				{
					Resize();
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Succeeds only when content remains past the view and the cursor lies across the control
		/// and inside the last margin pixels at the far end. The delay grows with the distance from
		/// that edge. Example: Height 200, margin 28 and cursor at y 193 give 400 * 7 / 28 + 20 =
		/// 120 ms.
		/// </summary>
		internal bool CanScrollDown(out int delay)
		{
			delay = 0;
			bool result = cef < cee;
			if (result)
			{
				int alongSize, along, acrossSize;
				int margin = GetAutoScrollMargin();
				int across;
				// The cursor is read from the global mouse state, because this runs during drag
				// and auto-scroll loops rather than in a mouse message.
				TPoint point = ScreenToClient(Elrevia.Vcl.Controls.Unit.Mouse.CursorPos);
				if (cdk == TCatButtonFlow.cbfHorizontal)
				{
					across = point.Y;
					along = point.X;
					acrossSize = Height;
					alongSize = Width;
				}
				else
				{
					acrossSize = Width;
					alongSize = Height;
					across = point.X;
					along = point.Y;
				}
				if (across < 0 || across > acrossSize || along > alongSize || along < alongSize - margin)
					result = false;
				else
					delay = (int)(Elrevia.Delphi.Units.System.Round(400d * ((double)(alongSize - along) / (double)margin)) + 20L);
			}
			return result;
		}
		/// <summary>
		/// Mirror of CanScrollDown for the near edge: the cursor must be within margin pixels of
		/// the start and the view must be scrolled away from the start. Example: along 7 with
		/// margin 28 gives 120 ms.
		/// </summary>
		internal bool CanScrollUp(out int delay)
		{
			delay = 0;
			bool result = cef > 0;
			if (result)
			{
				int along, acrossSize, across;
				int margin = GetAutoScrollMargin();
				TPoint point = ScreenToClient(Elrevia.Vcl.Controls.Unit.Mouse.CursorPos);
				if (cdk == TCatButtonFlow.cbfHorizontal)
				{
					across = point.Y;
					along = point.X;
					acrossSize = Height;
				}
				else
				{
					acrossSize = Width;
					across = point.X;
					along = point.Y;
				}
				if (across < 0 || across > acrossSize || along < 0 || along > margin)
					result = false;
				else
					delay = (int)(Elrevia.Delphi.Units.System.Round(400d * ((double)along / (double)margin)) + 20L);
			}
			return result;
		}
		/// <summary>
		/// Repaints the whole control when the gradient direction changes.
		/// </summary>
		internal void SetGradientDirection([In()] TGradientDirection value)
		{
			if (cdt != value)
			{
				cdt = value;
				Invalidate();
			}
		}
		/// <summary>
		/// Key navigation starts from the selected item, or from the focused item when nothing is
		/// selected. Up and Down move by rows and Page keys by a screen. With Ctrl held, Left
		/// collapses and Right expands the current category instead of moving. Home and End jump to
		/// the first or last button of any non-empty category. Return expands a collapsed category,
		/// then selects and clicks. Space selects and clicks. Other keys go to the inherited
		/// handler.
		/// </summary>
		[MessageMethod(48384)]
		public virtual void CNKeydown(ref TWMKey Message)
		{
			ei navigation = default(ei);
			navigation.CurrentItem = cel;
			if (Object.Equals(navigation.CurrentItem, null))
				navigation.CurrentItem = i;
			TButtonItem newItem = null;
			if (Message.CharCode == Elrevia.Vcl.Windows.Unit.VK_DOWN)
				newItem = MoveVertical(this, ref navigation, true);
			else if (Message.CharCode == Elrevia.Vcl.Windows.Unit.VK_UP)
				newItem = MoveVertical(this, ref navigation, false);
			else if (Message.CharCode == Elrevia.Vcl.Windows.Unit.VK_LEFT)
			{
				if (Object.Equals(navigation.CurrentItem, null) == false)
				{
					if (IsControlDown() && navigation.CurrentItem.Category.Collapsed == false)
						navigation.CurrentItem.Category.Collapsed = true;
					else
						newItem = MoveHorizontal(this, ref navigation, true);
				}
			}
			else if (Message.CharCode == Elrevia.Vcl.Windows.Unit.VK_RIGHT)
			{
				if (Object.Equals(navigation.CurrentItem, null) == false)
				{
					if (IsControlDown() && navigation.CurrentItem.Category.Collapsed)
						navigation.CurrentItem.Category.Collapsed = false;
					else
						newItem = MoveHorizontal(this, ref navigation, false);
				}
			}
			else if (Message.CharCode == Elrevia.Vcl.Windows.Unit.VK_NEXT)
				newItem = MovePage(ref navigation, this, true);
			else if (Message.CharCode == Elrevia.Vcl.Windows.Unit.VK_PRIOR)
				newItem = MovePage(ref navigation, this, false);
			else if (Message.CharCode == Elrevia.Vcl.Windows.Unit.VK_RETURN && Object.Equals(navigation.CurrentItem, null) == false)
			{
				if (navigation.CurrentItem.Category.Collapsed)
					navigation.CurrentItem.Category.Collapsed = false;
				SelectedItem = navigation.CurrentItem;
				DoItemClicked(navigation.CurrentItem);
			}
			else
			{
				int index;
				if (Message.CharCode == Elrevia.Vcl.Windows.Unit.VK_HOME)
				{
					for (index = 0; index <= Categories.Count - 1; index++)
					{
						if (Categories[index].Items.Count > 0)
						{
							newItem = Categories[index].Items[0];
							break;
						}
					}
				}
				else if (Message.CharCode == Elrevia.Vcl.Windows.Unit.VK_END)
				{
					for (index = Categories.Count - 1; index >= 0; index--)
					{
						if (Categories[index].Items.Count > 0)
						{
							newItem = Categories[index].Items[Categories[index].Items.Count - 1];
							break;
						}
					}
				}
				else if ((Message.CharCode == Elrevia.Vcl.Windows.Unit.VK_RETURN || Message.CharCode == Elrevia.Vcl.Windows.Unit.VK_SPACE) && Object.Equals(navigation.CurrentItem, null) == false)
				{
					SelectedItem = navigation.CurrentItem;
					DoItemClicked(navigation.CurrentItem);
				}
				else
					base.CNKeyDown(ref Message);
			}
			// Selecting the new item also scrolls it into view. The hot button is cleared first so
			// keyboard movement does not leave a stale hover highlight.
			if (Object.Equals(newItem, null) == false)
			{
				UpdateButton(cdw);
				cdw = null;
				SelectedItem = newItem;
			}
		}
		/// <summary>
		/// Clearing cem lets the next MouseMove request leave tracking again. The hot button is
		/// cleared and reported as null. During a drag the insertion markers are removed so none
		/// stay behind once the cursor leaves.
		/// </summary>
		[MessageMethod(675)]
		public virtual void WMMouseLeave(ref TMessage Message)
		{
			cem = false;
			if (Object.Equals(cdw, null) == false)
			{
				UpdateButton(cdw);
				cdw = null;
				DoHotButton();
			}
			if (cds.Dragging)
			{
				cds.HideDragImage();
				RemoveInsertionPoints();
				Elrevia.Vcl.Windows.Unit.UpdateWindow(Handle);
				cds.ShowDragImage();
			}
			DoMouseLeave();
		}
		/// <summary>
		/// Both scroll messages share ChangeScrollPosition, which keeps a single position cef
		/// whatever the flow.
		/// </summary>
		[MessageMethod(277)]
		public virtual void WMVScroll(ref TWMScroll Message)
		{
			this.ChangeScrollPosition((TScrollCode)Message.ScrollCode, (int)Message.Pos);
		}
		[MessageMethod(276)]
		public virtual void WMHScroll(ref TWMScroll Message)
		{
			this.ChangeScrollPosition((TScrollCode)Message.ScrollCode, (int)Message.Pos);
		}
		/// <summary>
		/// Repaints the focused button so its focus frame appears; DrawCategory sets the focused
		/// state only while the control has focus.
		/// </summary>
		[MessageMethod(7)]
		public virtual void WMSetFocus(ref TWMSetFocus Message)
		{
			base.WMSetFocus(ref Message);
			UpdateButton(i);
		}
		[MessageMethod(8)]
		public virtual void WMKillFocus(ref TWMKillFocus Message)
		{
			base.WMKillFocus(ref Message);
			UpdateButton(i);
		}
		/// <summary>
		/// Setting the drag button also marks the drag as started (cdr), so MouseUp skips click
		/// handling, and records the current cursor point as the anchor for the drag image hotspot.
		/// </summary>
		internal void SetDragButton([In()] TButtonItem value)
		{
			cdo = value;
			cdr = true;
			cdq = ScreenToClient(Elrevia.Vcl.Controls.Unit.Mouse.CursorPos);
		}
		/// <summary>
		/// Automatic drags start only from a button under the cursor; categories are dragged only
		/// through the threshold check in MouseMove.
		/// </summary>
		protected internal override void BeginAutoDrag()
		{
			cdq = ScreenToClient(Elrevia.Vcl.Controls.Unit.Mouse.CursorPos);
			cdo = GetButtonAt(cdq.X, cdq.Y, null);
			if (Object.Equals(cdo, null) == false)
			{
				cdr = true;
				DoBeginDrag(Elrevia.Vcl.Controls.Unit.Mouse.DragImmediate, Elrevia.Vcl.Controls.Unit.Mouse.DragThreshold);
			}
		}
		/// <summary>
		/// Caption metrics need a canvas, which needs a handle, so the first real layout happens
		/// here.
		/// </summary>
		protected internal override void CreateHandle()
		{
			base.CreateHandle();
			this.UpdateCaptionMetrics();
			Resize();
		}
		/// <summary>
		/// With a single border, one window style bit is removed and an extended style bit is added
		/// in its place.
		/// </summary>
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			if (cek == Elrevia.Vcl.Forms.TBorderStyle.bsSingle)
			{
				Params.Style = Params.Style & ~0x00800000u;
				Params.ExStyle = Params.ExStyle | 0x00000200u;
			}
		}
		/// <summary>
		/// Virtual hook through which every drag in this control begins.
		/// </summary>
		protected internal virtual void DoBeginDrag(bool Immediate, int Threshold)
		{
			BeginDrag(Immediate, Threshold);
		}
		/// <summary>
		/// The copy is added at the end of the target category and then moved to the target
		/// button's index, which inserts it before that button; with no target button it stays
		/// last. Properties are copied from the source, and then OnCopyButton receives the source
		/// and the copy.
		/// </summary>
		protected internal virtual void DoCopyButton([In()] TButtonItem Button, [In()] TButtonCategory TargetCategory, [In()] TButtonItem TargetButton)
		{
			TButtonItem newButton = TargetCategory.Items.Add();
			if (Object.Equals(TargetButton, null) == false)
				newButton.Index = TargetButton.Index;
			newButton.Assign(Button);
			if (Object.Equals(ceo, null) == false)
				ceo.Invoke(this, Button, newButton);
		}
		/// <summary>
		/// Clears both drag sources and the markers and ends the drag image, whatever the drop
		/// outcome.
		/// </summary>
		protected internal override void DoEndDrag(object Target, int X, int Y)
		{
			base.DoEndDrag(Target, X, Y);
			cds.EndDrag();
			cdo = null;
			cdp = null;
			RemoveInsertionPoints();
		}
		protected internal virtual void DoHotButton()
		{
			if (Object.Equals(ceq, null) == false)
				ceq.Invoke(this, cdw);
		}
		protected internal virtual void DoMouseLeave()
		{
			if (Object.Equals(cew, null) == false)
				cew.Invoke(this);
		}
		/// <summary>
		/// ced stays true while the collection changes and is reset in finally even if a move
		/// throws.
		/// </summary>
		protected internal virtual void DoReorderButton([In()] TButtonItem Button, [In()] TButtonCategory TargetCategory, [In()] TButtonItem TargetButton)
		{
			ced = true;
			int newIndex;
			TButtonCategory sourceCategory;
			try
			{
				sourceCategory = Button.Category;
				// Within one category, moving forward lowers the target index by one, because
				// removing the button first shifts the later items down. Example: a button at 1
				// dropped before item 4 gets index 3 and lands just before that item.
				if (Object.Equals(TargetButton, null) == false && Object.Equals(Button.Category, TargetButton.Category))
				{
					newIndex = TargetButton.Index;
					if (newIndex > Button.Index)
						newIndex--;
					Button.Index = newIndex;
				}
				else if (Object.Equals(TargetCategory, null) == false)
				{
					// Dropped on its own category without a target button, the button moves to the
					// end. Dropped on another category, it changes collection, optionally takes
					// the target's index, and Resize runs because both category sizes change.
					if (Object.Equals(TargetCategory, Button.Category))
						Button.Index = TargetCategory.Items.Count - 1;
					else
					{
						Button.Collection = (TCollection)TargetCategory.Items;
						if (Object.Equals(TargetButton, null) == false)
							Button.Index = TargetButton.Index;
						Resize();
					}
				}
			}
			finally
			{
				ced = false;
			}
			Invalidate();
			// The event reports the category the button came from, captured before the move.
			if (Object.Equals(cex, null) == false)
				cex.Invoke(this, Button, sourceCategory, TargetCategory);
		}
		/// <summary>
		/// A null target means the drop fell past the last category, so the category moves to the
		/// end; otherwise it takes the target's index and the others shift.
		/// </summary>
		protected internal virtual void DoReorderCategory([In()] TButtonCategory SourceCategory, [In()] TButtonCategory TargetCategory)
		{
			if (Object.Equals(TargetCategory, null))
				SourceCategory.Index = ceh.Count - 1;
			else
				SourceCategory.Index = TargetCategory.Index;
			SourceCategory.ScrollIntoView();
			if (Object.Equals(cey, null) == false)
				cey.Invoke(this, SourceCategory, TargetCategory);
		}
		/// <summary>
		/// Builds the drag image as a bitmap. A dragged button is drawn in its dragged state, plus
		/// selected when it is the selection. A dragged category is drawn at start 0 on a slightly
		/// larger bitmap. The bitmap is freed in finally.
		/// </summary>
		protected internal override void DoStartDrag(ref TDragObject DragObject)
		{
			base.DoStartDrag(ref DragObject);
			TBitmap dragBitmap = new TBitmap();
			TButtonDrawState state;
			TRect bounds = default(TRect);
			try
			{
				if (Object.Equals(cdo, null) == false)
				{
					bounds = GetButtonRect(cdo);
					dragBitmap.Width = bounds.Right - bounds.Left;
					dragBitmap.Height = bounds.Bottom - bounds.Top;
					state = TButtonDrawState.quavabexDragged;
					if (Object.Equals(cel, cdo))
						state |= TButtonDrawState.quavabexSelected;
					dragBitmap.Canvas.Brush.Color = (TColor)(-16777201);
					dragBitmap.Canvas.FillRect(Elrevia.Vcl.Types.Unit.Rect(0, 0, dragBitmap.Width, dragBitmap.Height));
					DrawButton(cdo, dragBitmap.Canvas, Elrevia.Vcl.Types.Unit.Rect(0, 0, dragBitmap.Width, dragBitmap.Height), state);
				}
				else
				{
					// When no button is being dragged, a category is expected to be.
					if (Object.Equals(cdp, null))
						Elrevia.Delphi.Units.System.Assert("Assertion failure", "C:\\Builds\\TP\\clr\\vcl\\Elrevia.Vcl.CategoryButtons.pas", 1693);
					if (Object.Equals(cdp, null) == false)
					{
						bounds = GetCategoryRect(cdp);
						dragBitmap.Width = bounds.Right - bounds.Left + 3;
						dragBitmap.Height = bounds.Bottom - bounds.Top + 2;
						dragBitmap.Canvas.Brush.Color = (TColor)(-16777201);
						dragBitmap.Canvas.FillRect(Elrevia.Vcl.Types.Unit.Rect(0, 0, dragBitmap.Width, dragBitmap.Height));
						this.DrawCategory(cdp, dragBitmap.Canvas, 0);
					}
				}
				if (Object.Equals(cdo, null) == false || Object.Equals(cdp, null) == false)
				{
					// The image list is sized to the bitmap. The hotspot is the anchor point's
					// offset from the element's top-left corner, less the drag threshold on each
					// axis.
					cds.Clear();
					cds.Width = dragBitmap.Width;
					cds.Height = dragBitmap.Height;
					cds.Add(dragBitmap, null);
					cds.DragHotspot = TPoint.Create(cdq.X - bounds.Left - Elrevia.Vcl.Controls.Unit.Mouse.DragThreshold, cdq.Y - bounds.Top - Elrevia.Vcl.Controls.Unit.Mouse.DragThreshold);
				}
			}
			finally
			{
				dragBitmap.Free();
			}
		}
		/// <summary>
		/// Handles only drags that started in this control while reordering is allowed; anything
		/// else goes to the inherited handler. It may auto-scroll first, then finds the target
		/// under the pointer.
		/// </summary>
		protected internal override void DragOver(object Source, int X, int Y, TDragState State, ref bool Accept)
		{
			TButtonItem targetButton = default(TButtonItem);
			TButtonCategory targetCategory = default(TButtonCategory);
			if ((ButtonOptions & TCatButtonOptions.boAllowReorder) != 0 && (Object.Equals(Source, this) || (Source is TBaseDragControlObject && Object.Equals((Source as TBaseDragControlObject).Control, this))))
			{
				int delay;
				if (this.CanScrollDown(out delay))
					this.DragAutoScroll(TScrollCode.scLineDown);
				else if (this.CanScrollUp(out delay))
					this.DragAutoScroll(TScrollCode.scLineUp);
				GetTargetAt(X, Y, ref targetButton, ref targetCategory);
				// Holding Ctrl with copying allowed accepts any button drag, since a copy can go
				// anywhere.
				if ((ButtonOptions & TCatButtonOptions.boAllowCopyingButtons) != 0 && Elrevia.Vcl.Windows.Unit.GetKeyState(Elrevia.Vcl.Windows.Unit.VK_CONTROL) < 0)
				{
					Accept = Object.Equals(cdo, null) == false;
					DragCursor = (TCursor)(-23);
				}
				else
				{
					// A move onto a button is accepted only when that button is neither the
					// dragged one nor the one right after it, because inserting before either
					// would leave the order unchanged.
					Accept = Object.Equals(cdo, null) == false && Object.Equals(targetButton, cdo) == false && Object.Equals(targetButton, null) == false && targetButton.Index != cdo.Index + 1;
					DragCursor = (TCursor)(-12);
				}
				if (!Accept)
				{
					// Otherwise a drop on a category is accepted, except within the dragged
					// button's own category when the target is the button itself, the next button
					// or no button.
					Accept = Object.Equals(cdo, null) == false && Object.Equals(targetCategory, null) == false
						&& !(Object.Equals(targetCategory, cdo.Category) && (Object.Equals(cdo, targetButton) || Object.Equals(targetButton, null) || targetButton.Index == cdo.Index + 1));
					// For a category drag the target button is ignored. Dropping onto itself is
					// refused, and so is dropping past the end when the category is already last.
					if (!Accept && Object.Equals(cdp, null) == false)
					{
						targetButton = null;
						Accept = Object.Equals(targetCategory, cdp) == false;
						if (Accept && Object.Equals(targetCategory, null))
							Accept = cdp.Index != Categories.Count - 1;
					}
				}
				// Insertion markers are shown only for button drags. On rejection or drag-leave
				// they are removed, with the drag image hidden around the synchronous repaint.
				if (Object.Equals(cdo, null) == false)
				{
					if (Accept && State != TDragState.dsDragLeave)
						SetInsertionButton(targetButton, targetCategory);
					else
					{
						if (cds.Dragging)
							cds.HideDragImage();
						RemoveInsertionPoints();
						if (cds.Dragging)
						{
							Elrevia.Vcl.Windows.Unit.UpdateWindow(Handle);
							cds.ShowDragImage();
						}
					}
				}
			}
			else
				base.DragOver(Source, X, Y, State, ref Accept);
		}
		/// <summary>
		/// A custom OnDrawButton handler replaces all default drawing except at design time. The
		/// default path calls OnBeforeDrawButton with the original rectangle and shrinks the
		/// rectangle by one pixel. It then fills and frames the button, adds the focus frame, draws
		/// the icon, insertion marker and caption, and calls OnAfterDrawButton with the original
		/// rectangle.
		/// </summary>
		protected internal virtual void DrawButton([In()] TButtonItem Button, TCanvas Canvas, TRect Rect, TButtonDrawState State)
		{
			if (Object.Equals(cet, null) == false && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
				cet.Invoke(this, Button, Canvas, Rect, State);
			else
			{
				TColor fillColor;
				int textTop, textLeft, buttonHeight, imageTop, imageWidth;
				TColor edgeColor;
				TRect insertRect;
				TRect textRect = default(TRect);
				TRect originalRect = Rect;
				if (Object.Equals(ceu, null) == false)
					ceu.Invoke(this, Button, Canvas, Rect, State);
				Elrevia.Vcl.Windows.Unit.InflateRect(ref Rect, -1, -1);
				Canvas.Font.Color = (TColor)(-16777198);
				// Hot uses HotButtonColor, 10 steps darker when also selected. Selected uses
				// SelectedButtonColor. Otherwise RegularButtonColor is used, and a focused button
				// takes its edge from the selected colour. Each edge is 50 steps darker than its
				// base colour.
				if ((State & TButtonDrawState.quavabexHot) != 0)
				{
					fillColor = cfc;
					if ((State & TButtonDrawState.quavabexSelected) != 0)
						fillColor = Elrevia.Vcl.GraphUtil.Unit.GetShadowColor(fillColor, -10);
					edgeColor = Elrevia.Vcl.GraphUtil.Unit.GetShadowColor(fillColor, -50);
				}
				else if ((State & TButtonDrawState.quavabexSelected) != 0)
				{
					fillColor = cfd;
					edgeColor = Elrevia.Vcl.GraphUtil.Unit.GetShadowColor(fillColor, -50);
				}
				else
				{
					fillColor = cfe;
					if ((State & TButtonDrawState.quavabexFocused) != 0)
						edgeColor = Elrevia.Vcl.GraphUtil.Unit.GetShadowColor(cfd, -50);
					else
						edgeColor = Elrevia.Vcl.GraphUtil.Unit.GetShadowColor(fillColor, -50);
				}
				Canvas.Brush.Color = fillColor;
				// A fill equal to this special value skips both fill and frame, and later the
				// caption is drawn with a clear brush.
				if (fillColor != (TColor)536870911)
				{
					Canvas.FillRect(Rect);
					Canvas.Brush.Color = edgeColor;
					Canvas.FrameRect(Rect);
				}
				// The focus frame is a second frame one pixel further in.
				if ((State & TButtonDrawState.quavabexFocused) != 0)
				{
					Elrevia.Vcl.Windows.Unit.InflateRect(ref Rect, -1, -1);
					Canvas.FrameRect(Rect);
				}
				Canvas.Brush.Color = fillColor;
				textLeft = Rect.Left + 4;
				buttonHeight = Rect.Bottom - Rect.Top;
				// Text is centred vertically using the height of "Wg" but never starts above the
				// rectangle; a pressed button moves it one pixel right and down. Example: 22
				// pixels of height and 13 of text put it 4 pixels down.
				textTop = Rect.Top + (buttonHeight - Canvas.TextHeight("Wg")) / 2;
				if (textTop < Rect.Top)
					textTop = Rect.Top;
				if ((State & TButtonDrawState.quavabexDown) != 0)
				{
					textTop++;
					textLeft++;
				}
				imageWidth = 0;
				// OnDrawIcon, when set, draws the icon and reports its width through imageWidth.
				// Otherwise the image list draws only for an index inside its range, and the width
				// used is the image width plus one.
				if (Object.Equals(ces, null) == false)
					ces.Invoke(this, Button, Canvas, originalRect, State, ref imageWidth);
				else if (Object.Equals(cdy, null) == false && Button.ImageIndex > -1 && Button.ImageIndex < cdy.Count)
				{
					imageTop = Rect.Top + (buttonHeight - cdy.Height) / 2;
					if (imageTop < Rect.Top)
						imageTop = Rect.Top;
					if ((State & TButtonDrawState.quavabexDown) != 0)
						imageTop++;
					cdy.Draw(Canvas, textLeft - 1, imageTop, Button.ImageIndex, true);
					imageWidth = cdy.Width + 1;
				}
				// Draws the insertion marker as a 2-pixel bar on the chosen side of the inner
				// rectangle, darker than the edge colour.
				if ((State & (TButtonDrawState.quavabexInsertLeft | TButtonDrawState.quavabexInsertTop | TButtonDrawState.quavabexInsertRight | TButtonDrawState.quavabexInsertBottom)) != 0)
				{
					Canvas.Brush.Color = Elrevia.Vcl.GraphUtil.Unit.GetShadowColor(edgeColor, -50);
					insertRect = Rect;
					if ((State & TButtonDrawState.quavabexInsertLeft) != 0)
					{
						insertRect.Left = insertRect.Left - 2;
						insertRect.Right = insertRect.Left + 2;
					}
					else if ((State & TButtonDrawState.quavabexInsertTop) != 0)
					{
						insertRect.Top = insertRect.Top - 1;
						insertRect.Bottom = insertRect.Top + 2;
					}
					else if ((State & TButtonDrawState.quavabexInsertRight) != 0)
					{
						insertRect.Right = insertRect.Right + 2;
						insertRect.Left = insertRect.Right - 2;
					}
					else if ((State & TButtonDrawState.quavabexInsertBottom) != 0)
					{
						insertRect.Bottom = insertRect.Bottom + 1;
						insertRect.Top = insertRect.Bottom - 2;
					}
					Canvas.FillRect(insertRect);
					Canvas.Brush.Color = fillColor;
				}
				// The caption starts after any icon and is cut with an ellipsis at 2 pixels from
				// the right edge.
				if ((cei & TCatButtonOptions.boShowCaptions) != 0)
				{
					if (fillColor == (TColor)536870911)
						Canvas.Brush.Style = TBrushStyle.bsClear;
					textLeft += imageWidth;
					textRect.Left = textLeft;
					textRect.Right = Rect.Right - 2;
					textRect.Top = textTop;
					textRect.Bottom = Rect.Bottom - 1;
					string caption = Button.Caption;
					Canvas.TextRect(ref textRect, ref caption, TTextFormat.tfEndEllipsis);
				}
				if (Object.Equals(cev, null) == false)
					cev.Invoke(this, Button, Canvas, originalRect, State);
			}
			// Runs for both custom and default drawing, so later painting on the canvas starts
			// from the control's Color.
			Canvas.Brush.Color = Color;
		}
		/// <summary>
		/// A button's own OnClick takes priority; OnButtonClicked fires only for buttons without
		/// one.
		/// </summary>
		protected internal virtual void DoItemClicked([In()] TButtonItem Button)
		{
			if (Object.Equals(Button, null) == false && Object.Equals(Button.get_OnClick(), null) == false)
				Button.get_OnClick().Invoke(this);
			else if (Object.Equals(cen, null) == false)
				cen.Invoke(this, Button);
		}
		protected internal virtual void DoSelectedItemChanged([In()] TButtonItem Button)
		{
			if (Object.Equals(cep, null) == false)
				cep.Invoke(this, Button);
		}
		/// <summary>
		/// Acts only when the inherited handling did not claim the wheel, and then always reports
		/// it handled. No modifier scrolls one line and Ctrl scrolls a page, both only when
		/// scrolling is possible. Shift selects the previous button across categories. The hot
		/// button is cleared because the content under the cursor may move.
		/// </summary>
		protected internal override bool DoMouseWheelUp(TShiftState Shift, TPoint MousePos)
		{
			bool handled = base.DoMouseWheelUp(Shift, MousePos);
			if (!handled)
			{
				UpdateButton(cdw);
				cdw = null;
				handled = true;
				if (cee > 0 && Shift == 0)
					this.ChangeScrollPosition(TScrollCode.scLineUp, 0);
				else if (cee > 0 && (Shift & TShiftState.ssCtrl) != 0)
					this.ChangeScrollPosition(TScrollCode.scPageUp, 0);
				else if ((Shift & TShiftState.ssShift) != 0)
				{
					TButtonItem button = this.GetNextButton(SelectedItem, false);
					if (Object.Equals(button, null) == false)
						SelectedItem = button;
				}
			}
			return handled;
		}
		/// <summary>
		/// Mirror of DoMouseWheelUp: scrolls down a line or a page, or with Shift selects the next
		/// button.
		/// </summary>
		protected internal override bool DoMouseWheelDown(TShiftState Shift, TPoint MousePos)
		{
			bool handled = base.DoMouseWheelDown(Shift, MousePos);
			if (!handled)
			{
				UpdateButton(cdw);
				cdw = null;
				handled = true;
				if (cee > 0 && Shift == 0)
					this.ChangeScrollPosition(TScrollCode.scLineDown, 0);
				else if (cee > 0 && (Shift & TShiftState.ssCtrl) != 0)
					this.ChangeScrollPosition(TScrollCode.scPageDown, 0);
				else if ((Shift & TShiftState.ssShift) != 0)
				{
					TButtonItem button = this.GetNextButton(SelectedItem, true);
					if (Object.Equals(button, null) == false)
						SelectedItem = button;
				}
			}
			return handled;
		}
		/// <summary>
		/// Reordering by drag depends only on the boAllowReorder option.
		/// </summary>
		protected internal virtual bool GetAllowReorder()
		{
			return (ButtonOptions & TCatButtonOptions.boAllowReorder) != 0;
		}
		/// <summary>
		/// Virtual class-reference hooks; the constructor creates the categories collection from
		/// GetButtonCategoriesClass, so a descendant can return another class.
		/// </summary>
		[return: TAliasTypeAttribute(typeof(TButtonCategoriesClass))]
		protected internal virtual TButtonCategories.ue GetButtonCategoriesClass()
		{
			return TButtonCategories.ue.cyw;
		}
		[return: TAliasTypeAttribute(typeof(TButtonCategoryClass))]
		protected internal virtual TButtonCategory.uc GetButtonCategoryClass()
		{
			return TButtonCategory.uc.cyu;
		}
		[return: TAliasTypeAttribute(typeof(TButtonItemClass))]
		protected internal virtual TButtonItem.ua GetButtonItemClass()
		{
			return TButtonItem.ua.cys;
		}
		/// <summary>
		/// Handles only the left button and resets the chevron-press flag cdn and the drag-started
		/// flag cdr. It takes focus when possible. A pressed button becomes the drag candidate with
		/// the press point as anchor and is repainted down. On a category, a chevron press is
		/// recorded for MouseUp. A double-click elsewhere on a non-empty category toggles collapse;
		/// otherwise the category becomes the drag candidate when reordering is allowed.
		/// </summary>
		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseDown(Button, Shift, X, Y);
			if (Button == TMouseButton.mbLeft)
			{
				cdn = false;
				cdr = false;
				TButtonCategory category = GetCategoryAt(X, Y);
				cdm = GetButtonAt(X, Y, category);
				if (!Focused() && CanFocus())
					Elrevia.Vcl.Windows.Unit.SetFocus(Handle);
				if (Object.Equals(cdm, null) == false)
				{
					cdo = cdm;
					cdq = Elrevia.Vcl.Types.Unit.Point(X, Y);
					UpdateButton(cdm);
				}
				else if (Object.Equals(category, null) == false)
				{
					cdn = this.IsChevronAt(category, X, Y);
					if (!cdn)
					{
						if ((Shift & TShiftState.ssDouble) != 0 && category.Items.Count > 0)
							category.Collapsed = !category.Collapsed;
						else if (GetAllowReorder())
						{
							cdp = category;
							cdq = Elrevia.Vcl.Types.Unit.Point(X, Y);
						}
					}
				}
			}
		}
		protected internal override void MouseMove(TShiftState Shift, int X, int Y)
		{
			base.MouseMove(Shift, X, Y);
			TButtonItem button;
			int threshold;
			TButtonItem oldHotButton;
			// A drag starts once a candidate exists and the cursor has moved at least the system
			// drag threshold on either axis. The press state and hover highlight are cleared, and
			// the drag begins immediately, because the threshold has already been checked. Hot
			// tracking is skipped for that move.
			if (GetAllowReorder() && (Object.Equals(cdo, null) == false || Object.Equals(cdp, null) == false))
			{
				threshold = Elrevia.Vcl.Controls.Unit.Mouse.DragThreshold;
				if (System.Math.Abs(cdq.X - X) >= threshold || System.Math.Abs(cdq.Y - Y) >= threshold)
				{
					cdq.X = X;
					cdq.Y = Y;
					cdm = null;
					if (Object.Equals(cdw, null) == false)
					{
						oldHotButton = cdw;
						cdw = null;
						UpdateButton(oldHotButton);
						Elrevia.Vcl.Windows.Unit.UpdateWindow(Handle);
						DoHotButton();
					}
					cdr = true;
					DoBeginDrag(true, -1);
					return;
				}
			}
			// Hot tracking repaints the old and new hot buttons and fires OnHotButton only when
			// the button under the cursor changes, including to null.
			button = GetButtonAt(X, Y, null);
			if (Object.Equals(button, cdw) == false)
			{
				oldHotButton = cdw;
				cdw = button;
				UpdateButton(oldHotButton);
				UpdateButton(cdw);
				DoHotButton();
			}
			// Leave tracking is requested once; WMMouseLeave clears cem so the next move asks
			// again.
			if (!cem)
			{
				cem = true;
				Elrevia.Vcl.Windows.tagTRACKMOUSEEVENT trackEvent = default(Elrevia.Vcl.Windows.tagTRACKMOUSEEVENT);
				trackEvent.cbSize = (uint)Marshal.SizeOf(typeof(Elrevia.Vcl.Windows.tagTRACKMOUSEEVENT));
				trackEvent.dwFlags = 2u;
				trackEvent.hwndTrack = Handle;
				trackEvent.dwHoverTime = 0u;
				Elrevia.Vcl.Windows.Unit.TrackMouseEvent(ref trackEvent);
			}
		}
		/// <summary>
		/// Click logic runs only for a left release with no drag started. A button click needs the
		/// release over the same button that was pressed, so sliding off cancels it. A chevron
		/// toggle needs both press and release on a chevron. OnClick fires for every such release,
		/// and cdr is cleared for any button.
		/// </summary>
		protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseUp(Button, Shift, X, Y);
			if (Button == TMouseButton.mbLeft && !cdr)
			{
				TButtonItem pressedButton = cdm;
				cdm = null;
				cdo = null;
				cdp = null;
				if (Object.Equals(pressedButton, null) == false)
					UpdateButton(pressedButton);
				if (Object.Equals(pressedButton, null) == false && Object.Equals(GetButtonAt(X, Y, null), pressedButton))
				{
					SelectedItem = pressedButton;
					DoItemClicked(cel);
				}
				else if (cdn)
				{
					cdn = false;
					TButtonCategory category = GetCategoryAt(X, Y);
					if (Object.Equals(category, null) == false && this.IsChevronAt(category, X, Y))
						category.Collapsed = !category.Collapsed;
				}
				if (Object.Equals(cfa, null) == false)
					cfa.Invoke(this);
			}
			cdr = false;
		}
		/// <summary>
		/// Assigning null through the Images setter also unregisters the change link from the list
		/// being removed.
		/// </summary>
		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (Operation == TOperation.opRemove && Object.Equals(AComponent, Images))
				Images = null;
		}
		/// <summary>
		/// Clears the background and draws categories from the first visible one. start is that
		/// category's layout offset minus the scroll offset, and it advances by each category's
		/// length. Drawing stops once start passes the visible extent. Example: cdu 14 and cef 3
		/// give an offset of 42, so a category at 30 starts at -12, partly scrolled off.
		/// </summary>
		protected internal override void Paint()
		{
			int start;
			TButtonCategory category;
			int index;
			int first = this.GetFirstVisibleCategory();
			Canvas.Brush.Color = Color;
			Canvas.FillRect(ClientRect);
			if (first > -1 && first < ceh.Count)
			{
				start = ceh[first].cfl - GetScrollOffset();
				int limit;
				if (cdk == TCatButtonFlow.cbfVertical)
					limit = ClientHeight;
				else
					limit = ClientWidth;
				for (index = first; index <= ceh.Count - 1; index++)
				{
					category = ceh[index];
					this.DrawCategory(category, Canvas, start);
					start = start + category.cfm - category.cfl;
					if (start > limit)
						break;
				}
			}
		}
		/// <summary>
		/// Rebuilds the layout offsets on every category and compares the total length with the
		/// client size. When the content is longer, the scroll range is counted in cdu lines.
		/// Example: total 300, cdu 14 and ClientHeight 100 give cee 21 lines with a page ceg of 7,
		/// so the last position is 21 - 7 + 1 = 15.
		/// </summary>
		protected internal override void Resize()
		{
			base.Resize();
			int clientSize, totalSize;
			Elrevia.Vcl.Windows.tagSCROLLINFO scrollInfo = default(Elrevia.Vcl.Windows.tagSCROLLINFO);
			if (HandleAllocated() && cdu != 0)
			{
				if (cdk == TCatButtonFlow.cbfVertical)
				{
					totalSize = CalcVerticalLayout(this);
					clientSize = ClientHeight;
				}
				else
				{
					totalSize = CalcHorizontalLayout(this);
					clientSize = ClientWidth;
				}
				if (totalSize > clientSize)
				{
					cee = totalSize / cdu;
					scrollInfo.nMax = cee;
					clientSize /= cdu;
					// When rounding leaves the line count no larger than a page, for example total
					// 105 with client 100 and cdu 14 giving 7 and 7, the page equals the whole
					// range and cee becomes 1.
					if (cee > clientSize)
						ceg = clientSize;
					else
						ceg = cee;
					cee = cee - ceg + 1;
					// The current position is clamped in case content shrank below it.
					if (cef > cee)
						cef = cee;
					scrollInfo.cbSize = (uint)Marshal.SizeOf(typeof(Elrevia.Vcl.Windows.tagSCROLLINFO));
					scrollInfo.fMask = 7u;
					scrollInfo.nMin = 0;
					scrollInfo.nPos = cef;
					scrollInfo.nPage = (uint)ceg;
					Elrevia.Vcl.Windows.Unit.SetScrollInfo(Handle, Unit.a[(int)cdk], ref scrollInfo, unchecked((LongBool)(-1)));
					this.SetScrollBarVisible(true);
				}
				else
				{
					// Content that fits resets scrolling and hides the bar.
					cef = 0;
					cee = 0;
					this.SetScrollBarVisible(false);
				}
			}
		}
		/// <summary>
		/// Scrolls by whole cdu lines so the client-coordinate rectangle becomes visible. A
		/// rectangle starting before the view scrolls back, clamped at 0. One starting past the
		/// view scrolls so its end meets the far edge, or so its start reaches the top when it is
		/// longer than the view. One that starts inside but runs past the end scrolls just far
		/// enough. Results are clamped to cee.
		/// </summary>
		protected internal void ScrollRectIntoView([In()] TRect Rect)
		{
			ec scroll = default(ec);
			int rectStart, clientSize, rectEnd;
			if (cdk == TCatButtonFlow.cbfVertical)
			{
				rectStart = Rect.Top;
				rectEnd = Rect.Bottom;
				clientSize = ClientHeight;
			}
			else
			{
				rectStart = Rect.Left;
				rectEnd = Rect.Right;
				clientSize = ClientWidth;
			}
			if (rectStart < 0)
			{
				CalcScrollAmount(this, ref scroll, -1 * rectStart);
				if (cef - scroll.Amount < 0)
					scroll.Amount = cef;
				this.ChangeScrollPosition(TScrollCode.scPosition, cef - scroll.Amount);
			}
			else if (rectStart > clientSize)
			{
				if (rectEnd - rectStart > clientSize)
					CalcScrollAmount(this, ref scroll, rectStart);
				else
					CalcScrollAmount(this, ref scroll, rectEnd - clientSize);
				if (cef + scroll.Amount > cee)
					this.ChangeScrollPosition(TScrollCode.scPosition, cee);
				else
					this.ChangeScrollPosition(TScrollCode.scPosition, cef + scroll.Amount);
			}
			else if (rectEnd > clientSize)
			{
				// Example: a rectangle ending at 130 in a 100-pixel view with cdu 14 needs 30 / 14
				// rounded up, which is 3 lines, or 42 pixels.
				CalcScrollAmount(this, ref scroll, rectEnd - clientSize);
				if (cef + scroll.Amount > cee)
					this.ChangeScrollPosition(TScrollCode.scPosition, cee);
				else
					this.ChangeScrollPosition(TScrollCode.scPosition, cef + scroll.Amount);
			}
		}
		/// <summary>
		/// Caption metrics and therefore the whole layout depend on the font.
		/// </summary>
		[MessageMethod(45070)]
		public virtual void CMFontchanged(ref TMessage Message)
		{
			base.CMFontChanged(ref Message);
			this.UpdateCaptionMetrics();
			Resize();
			Invalidate();
		}
		/// <summary>
		/// The drag-and-drop source button.
		/// </summary>
		[BrowsableAttribute(false)]
		public TButtonItem DragButton
		{
			get
			{
				return cdo;
			}
			// Setting this also marks a drag as started and records the cursor as anchor, unlike
			// DragCategory.
			set
			{
				this.SetDragButton(value);
			}
		}
		/// <summary>
		/// The drag-and-drop source category.
		/// </summary>
		[BrowsableAttribute(false)]
		public TButtonCategory DragCategory
		{
			get
			{
				return cdp;
			}
			// Plain assignment with no repaint or other side effect.
			set
			{
				cdp = value;
			}
		}
		/// <summary>
		/// The drag and drop image list.
		/// </summary>
		[BrowsableAttribute(false)]
		public TDragImageList DragImageList
		{
			get
			{
				return cds;
			}
		}
		/// <summary>
		/// Uses the same guard as DragOver. Markers are removed before the target is found. A
		/// button drop copies when Ctrl is held and copying is allowed, and reorders otherwise; it
		/// needs a target category. A category drop may have a null target, meaning the end. Both
		/// drag sources are cleared afterwards.
		/// </summary>
		public override void DragDrop(object Source, int X, int Y)
		{
			TButtonItem targetButton = default(TButtonItem);
			TButtonCategory targetCategory = default(TButtonCategory);
			if ((ButtonOptions & TCatButtonOptions.boAllowReorder) != 0 && (Object.Equals(Source, this) || (Source is TBaseDragControlObject && Object.Equals((Source as TBaseDragControlObject).Control, this))))
			{
				RemoveInsertionPoints();
				GetTargetAt(X, Y, ref targetButton, ref targetCategory);
				if (Object.Equals(targetCategory, null) == false && Object.Equals(cdo, null) == false)
				{
					if ((ButtonOptions & TCatButtonOptions.boAllowCopyingButtons) != 0 && Elrevia.Vcl.Windows.Unit.GetKeyState(Elrevia.Vcl.Windows.Unit.VK_CONTROL) < 0)
						DoCopyButton(cdo, targetCategory, targetButton);
					else
						DoReorderButton(cdo, targetCategory, targetButton);
				}
				else if (Object.Equals(cdp, null) == false)
					DoReorderCategory(cdp, targetCategory);
				cdo = null;
				cdp = null;
			}
			else
				base.DragDrop(Source, X, Y);
		}
		/// <summary>
		/// Returns the rectangle enclosing the given item as it is currently displayed
		/// </summary>
		public TRect GetButtonRect([In()] TButtonItem Button)
		{
			// The result is in client coordinates, because start already subtracts the scroll
			// offset. Vertical flow uses the control-wide column count; horizontal flow counts
			// columns from the width of the button area. Example: index 5 with 3 columns is row 1,
			// column 2, so Left is the area's left plus 48.
			int columns, row;
			int start = Button.Category.cfl - GetScrollOffset();
			int column;
			TRect result = default(TRect), categoryBounds = default(TRect), buttonBounds = default(TRect);
			this.GetCategoryBounds(Button.Category, start, ref categoryBounds, ref buttonBounds);
			if (cdk == TCatButtonFlow.cbfVertical)
				columns = this.GetColumnCount();
			else
				columns = (buttonBounds.Right - buttonBounds.Left) / cej;
			row = Button.Index / columns;
			result.Top = buttonBounds.Top + row * h;
			if (cdk == TCatButtonFlow.cbfVertical && (cei & TCatButtonOptions.boFullSize) != 0)
			{
				result.Left = buttonBounds.Left;
				result.Right = buttonBounds.Right;
			}
			else
			{
				column = Button.Index % columns;
				result.Left = buttonBounds.Left + column * cej;
				result.Right = result.Left + cej;
			}
			result.Bottom = result.Top + h;
			return result;
		}
		/// <summary>
		/// Returns the rectangle enclosing the given category as it is currently displayed.
		/// </summary>
		public TRect GetCategoryRect([In()] TButtonCategory Category)
		{
			// Returns the category outline in client coordinates, using the same start calculation
			// as GetButtonRect.
			int start;
			TRect result = Elrevia.Vcl.Types.Unit.Rect(0, 0, 0, 0);
			start = Category.cfl - GetScrollOffset();
			TRect buttonBounds = default(TRect);
			this.GetCategoryBounds(Category, start, ref result, ref buttonBounds);
			return result;
		}
		public override TDragImageList GetDragImages()
		{
			return cds;
		}
		/// <summary>
		/// Returns the button at the given coordinates.
		/// </summary>
		public TButtonItem GetButtonAt(int X, int Y, [DefaultParameterValue(null)] TButtonCategory Category)
		{
			TRect categoryBounds = default(TRect), buttonBounds = default(TRect);
			TButtonItem result = null;
			// The category is looked up before the coordinates are shifted, because GetCategoryAt
			// applies the scroll offset itself.
			if (Object.Equals(Category, null))
				Category = GetCategoryAt(X, Y);
			if (Object.Equals(Category, null) == false)
			{
				if (cdk == TCatButtonFlow.cbfVertical)
					Y += GetScrollOffset();
				else
					X += GetScrollOffset();
				this.GetCategoryBounds(Category, Category.cfl, ref categoryBounds, ref buttonBounds);
				// Bounds are checked inclusively in layout coordinates. A point in a strip at the
				// right too narrow for a whole button returns null, and so does a cell past the
				// last item in a partial final row. Example: 50 pixels into the area with 24-pixel
				// buttons is column 2.
				if (X >= buttonBounds.Left && X <= buttonBounds.Right && Y >= buttonBounds.Top && Y <= buttonBounds.Bottom)
				{
					int column, index, columns;
					int row = (Y - buttonBounds.Top) / h;
					if (cdk == TCatButtonFlow.cbfVertical && (cei & TCatButtonOptions.boFullSize) != 0)
						column = 0;
					else
					{
						column = (X - buttonBounds.Left) / cej;
						if (buttonBounds.Left + (column + 1) * cej > buttonBounds.Right)
							return result;
					}
					if (cdk == TCatButtonFlow.cbfVertical)
						columns = this.GetColumnCount();
					else
						columns = (buttonBounds.Right - buttonBounds.Left) / cej;
					index = row * columns + column;
					if (index < Category.Items.Count)
						result = Category.Items[index];
				}
			}
			return result;
		}
		/// <summary>
		/// Returns the category at the given coordinates.
		/// </summary>
		public TButtonCategory GetCategoryAt(int X, int Y)
		{
			int index, position;
			TButtonCategory result = null;
			// Points outside the control return null. Since categories are laid out end to end,
			// the first one whose end offset is at or beyond the position contains it, and a point
			// exactly on a boundary belongs to the earlier category.
			if (X >= 0 && X < Width && Y >= 0 && Y < Height)
			{
				if (cdk == TCatButtonFlow.cbfVertical)
					position = Y + GetScrollOffset();
				else
					position = X + GetScrollOffset();
				for (index = 0; index <= ceh.Count - 1; index++)
				{
					if (position <= ceh[index].cfm)
					{
						result = ceh[index];
						break;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Removes the insertion markers.
		/// </summary>
		public void RemoveInsertionPoints()
		{
			ClearInsertionButton(this, ref cea);
			ClearInsertionButton(this, ref cdz);
			ClearInsertionButton(this, ref ceb);
			ClearInsertionButton(this, ref cec);
		}
		/// <summary>
		/// Scrolls the components so that the item is visible.
		/// </summary>
		public void ScrollIntoView([In()] TButtonItem Button)
		{
			// A button in a collapsed category has no visible cell, so the category is scrolled
			// into view instead.
			if (Button.Category.Collapsed)
				ScrollIntoView(Button.Category);
			else
				ScrollRectIntoView(GetButtonRect(Button));
		}
		/// <summary>
		/// Scrolls the components so that the category is visible.
		/// </summary>
		public void ScrollIntoView([In()] TButtonCategory Category)
		{
			ScrollRectIntoView(GetCategoryRect(Category));
		}
		/// <summary>
		/// Sets the insertion point for drag and drop.
		/// </summary>
		public void SetInsertionButton(TButtonItem InsertionButton, TButtonCategory InsertionCategory)
		{
			ej insertion;
			insertion.InsertionCategory = InsertionCategory;
			if (Object.Equals(cdp, null))
			{
				int columns = GetInsertionColumns(ref insertion, this);
				if (Object.Equals(InsertionButton, null) && Object.Equals(insertion.InsertionCategory, null) == false && insertion.InsertionCategory.Items.Count > 0)
				{
					if (cds.Dragging)
						cds.HideDragImage();
					RemoveInsertionPoints();
					InsertionButton = insertion.InsertionCategory.Items[insertion.InsertionCategory.Items.Count - 1];
					if (columns == 1)
						cec = InsertionButton;
					else
						ceb = InsertionButton;
					UpdateInsertionButtons(this);
					if (cds.Dragging)
						cds.ShowDragImage();
				}
				else if ((columns == 1 && Object.Equals(cea, InsertionButton) == false) || (columns > 1 && Object.Equals(cdz, InsertionButton) == false))
				{
					if (cds.Dragging)
						cds.HideDragImage();
					RemoveInsertionPoints();
					if (columns == 1)
					{
						cea = InsertionButton;
						cec = this.GetAdjacentButton(InsertionButton, false);
					}
					else
					{
						cdz = InsertionButton;
						ceb = this.GetAdjacentButton(InsertionButton, false);
					}
					UpdateInsertionButtons(this);
					if (cds.Dragging)
						cds.ShowDragImage();
				}
			}
		}
		/// <summary>
		/// Returns the button or category at the given coordinates for drag and drop operations.
		/// </summary>
		public void GetTargetAt(int X, int Y, ref TButtonItem TargetButton, ref TButtonCategory TargetCategory)
		{
			// Pointing at the later half of a button moves the target to the next button, so
			// insertion before the target places the drop on the pointer's side; past the last
			// button the target becomes null, meaning the end. Single-column vertical layouts
			// compare Y; others compare X.
			TargetCategory = GetCategoryAt(X, Y);
			TargetButton = GetButtonAt(X, Y, TargetCategory);
			if (Object.Equals(TargetButton, null) == false)
			{
				TRect buttonRect = GetButtonRect(TargetButton);
				if (cdk == TCatButtonFlow.cbfVertical && this.GetColumnCount() == 1)
				{
					if (Y > buttonRect.Top + (buttonRect.Bottom - buttonRect.Top) / 2)
						TargetButton = this.GetAdjacentButton(TargetButton, true);
				}
				else if (X > buttonRect.Left + (buttonRect.Right - buttonRect.Left) / 2)
					TargetButton = this.GetAdjacentButton(TargetButton, true);
			}
			else if (Object.Equals(TargetCategory, null) == false && TargetCategory.Items.Count > 0)
			{
				// Over a category but not over a button, an expanded category targets its first
				// button when the pointer is in the first half, measured in layout coordinates;
				// otherwise the target stays null.
				if (cdk == TCatButtonFlow.cbfVertical)
					Y += GetScrollOffset();
				else
					X += GetScrollOffset();
				if (cdk == TCatButtonFlow.cbfVertical && this.GetColumnCount() == 1)
				{
					if (Y < TargetCategory.cfl + (TargetCategory.cfm - TargetCategory.cfl) / 2 && TargetCategory.Collapsed == false)
						TargetButton = TargetCategory.Items[0];
				}
				else if (X < ClientWidth / 2 && TargetCategory.Collapsed == false)
					TargetButton = TargetCategory.Items[0];
			}
		}
		/// <summary>
		/// Repaint the button rectangle.
		/// </summary>
		public void UpdateButton([In()] TButtonItem Button)
		{
			// Invalidates only the button's current rectangle without erasing the background; it
			// does nothing for null or before a handle exists.
			if (Object.Equals(Button, null) == false && HandleAllocated())
			{
				TRect buttonRect = GetButtonRect(Button);
				Elrevia.Vcl.Windows.Unit.InvalidateRect(Handle, ref buttonRect, (LongBool)0);
			}
		}
		/// <summary>
		/// Repaint all buttons on the component.
		/// </summary>
		public void UpdateAllButtons()
		{
			Invalidate();
		}
		/// <summary>
		/// The selected button.
		/// </summary>
		[BrowsableAttribute(false)]
		public TButtonItem SelectedItem
		{
			get
			{
				return cel;
			}
			// Routed through SetSelectedItem, which repaints, scrolls into view and raises the
			// change event.
			set
			{
				this.SetSelectedItem(value);
			}
		}
		/// <summary>
		/// The focused button.
		/// </summary>
		[BrowsableAttribute(false)]
		public TButtonItem FocusedItem
		{
			get
			{
				return i;
			}
			set
			{
				this.SetFocusedItem(value);
			}
		}
		/// <summary>
		/// Redeclares the inherited property with its own attributes; both accessors pass straight
		/// through to base, and the same pattern repeats for the other redeclared properties below.
		/// </summary>
		[DefaultValueAttribute((short)0)]
		[BrowsableAttribute(true)]
		public new TAlign Align
		{
			get
			{
				return base.Align;
			}
			set
			{
				base.Align = value;
			}
		}
		public new TAnchors Anchors
		{
			get
			{
				return base.Anchors;
			}
			set
			{
				base.Anchors = value;
			}
		}
		/// <summary>
		/// Forwards the storage check to the inherited implementation.
		/// </summary>
		public new bool stored_Anchors()
		{
			return base.stored_Anchors();
		}
		/// <summary>
		/// Represents the border thickness of the component.
		/// </summary>
		[BrowsableAttribute(true), DefaultValueAttribute((short)1)]
		public Elrevia.Vcl.Forms.TBorderStyle BorderStyle
		{
			get
			{
				return cek;
			}
			// Changing the border style recreates the window.
			set
			{
				this.SetBorderStyle(value);
			}
		}
		/// <summary>
		/// Specifies the orientation of the buttons in the categories (horizontal or vertical).
		/// </summary>
		[BrowsableAttribute(true)]
		public TCatButtonFlow ButtonFlow
		{
			get
			{
				return cdk;
			}
			// Changing the flow resets scrolling and recomputes caption metrics.
			set
			{
				this.SetButtonFlow(value);
			}
		}
		/// <summary>
		/// Defines the height of the buttons (in pixels).
		/// </summary>
		[DefaultValueAttribute(24)]
		[BrowsableAttribute(true)]
		public int ButtonHeight
		{
			get
			{
				return h;
			}
			set
			{
				this.SetButtonHeight(value);
			}
		}
		/// <summary>
		/// Defines the width of the buttons (in pixels).
		/// </summary>
		[BrowsableAttribute(true), DefaultValueAttribute(24)]
		public int ButtonWidth
		{
			get
			{
				return cej;
			}
			set
			{
				this.SetButtonWidth(value);
			}
		}
		/// <summary>
		/// Determines the appearance and behavior of the buttons.
		/// </summary>
		[DefaultValueAttribute((short)56)]
		[BrowsableAttribute(true)]
		public TCatButtonOptions ButtonOptions
		{
			get
			{
				return cei;
			}
			// The options drive caption metrics and layout, so setting them runs
			// UpdateCaptionMetrics, Resize and a full repaint.
			set
			{
				this.SetButtonOptions(value);
			}
		}
		[BrowsableAttribute(true), DefaultValueAttribute((short)0)]
		public new bool DockSite
		{
			get
			{
				return base.DockSite;
			}
			set
			{
				base.DockSite = value;
			}
		}
		[BrowsableAttribute(true), DefaultValueAttribute((short)(-12))]
		public new TCursor DragCursor
		{
			get
			{
				return base.DragCursor;
			}
			set
			{
				base.DragCursor = value;
			}
		}
		[DefaultValueAttribute((short)0), BrowsableAttribute(true)]
		public new TDragMode DragMode
		{
			get
			{
				return base.DragMode;
			}
			set
			{
				base.DragMode = value;
			}
		}
		public new TFont Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}
		public new bool stored_Font()
		{
			return base.stored_Font();
		}
		[BrowsableAttribute(true), DefaultValueAttribute(100)]
		public new int Height
		{
			get
			{
				return base.Height;
			}
			set
			{
				base.Height = value;
			}
		}
		/// <summary>
		/// The imagelist associated with the buttons.
		/// </summary>
		[BrowsableAttribute(true)]
		public TCustomImageList Images
		{
			get
			{
				return cdy;
			}
			// Goes through SetImages so the change link and free notification move to the new
			// list.
			set
			{
				this.SetImages(value);
			}
		}
		/// <summary>
		/// Collection of button categories associated with the component.
		/// </summary>
		[BrowsableAttribute(true)]
		public TButtonCategories Categories
		{
			get
			{
				return ceh;
			}
			// Copies the assigned collection's contents instead of replacing the owned collection.
			set
			{
				this.SetCategories(value);
			}
		}
		public new TColor Color
		{
			get
			{
				return base.Color;
			}
			set
			{
				base.Color = value;
			}
		}
		public new bool stored_Color()
		{
			return base.stored_Color();
		}
		[BrowsableAttribute(true), DefaultValueAttribute((short)0)]
		public new TCursor Cursor
		{
			get
			{
				return base.Cursor;
			}
			set
			{
				base.Cursor = value;
			}
		}
		/// <summary>
		/// The gradient direction for the category backgrounds.
		/// </summary>
		[DefaultValueAttribute((short)0), BrowsableAttribute(true)]
		public TGradientDirection GradientDirection
		{
			get
			{
				return cdt;
			}
			set
			{
				this.SetGradientDirection(value);
			}
		}
		/// <summary>
		/// The button color when the mouse hovers over the button.
		/// </summary>
		[BrowsableAttribute(true), DefaultValueAttribute(15717318)]
		public TColor HotButtonColor
		{
			get
			{
				return cfc;
			}
			set
			{
				this.SetHotButtonColor(value);
			}
		}
		/// <summary>
		/// Built-in context menu.
		/// </summary>
		[BrowsableAttribute(true)]
		public TPopupMenu PopupMenu
		{
			get
			{
				return base.PopupMenu;
			}
			set
			{
				base.PopupMenu = value;
			}
		}
		/// <summary>
		/// The background color of normal buttons.
		/// </summary>
		[BrowsableAttribute(true)]
		public TColor RegularButtonColor
		{
			get
			{
				return cfe;
			}
			set
			{
				this.SetRegularButtonColor(value);
			}
		}
		/// <summary>
		/// The button color when the button is selected.
		/// </summary>
		[BrowsableAttribute(true)]
		public TColor SelectedButtonColor
		{
			get
			{
				return cfd;
			}
			set
			{
				this.SetSelectedButtonColor(value);
			}
		}
		/// <summary>
		/// Specifies whether the component displays a Hint.
		/// </summary>
		public new bool ShowHint
		{
			get
			{
				return base.ShowHint;
			}
			set
			{
				base.ShowHint = value;
			}
		}
		public new bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}
		/// <summary>
		/// The position of the component on the Tab order of its parent.
		/// </summary>
		[BrowsableAttribute(true), DefaultValueAttribute((short)(-1))]
		public new TTabOrder TabOrder
		{
			get
			{
				return base.TabOrder;
			}
			set
			{
				base.TabOrder = value;
			}
		}
		/// <summary>
		/// Specifies whether the component can be tabbed to (entered through the Tab key).
		/// </summary>
		[BrowsableAttribute(true), DefaultValueAttribute((short)(-1))]
		public new bool TabStop
		{
			get
			{
				return base.TabStop;
			}
			set
			{
				base.TabStop = value;
			}
		}
		[DefaultValueAttribute(100), BrowsableAttribute(true)]
		public new int Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				base.Width = value;
			}
		}
		public new bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}
		public new bool stored_Visible()
		{
			return base.stored_Visible();
		}
		/// <summary>
		/// Occurs after a button is drawn, so that custom images can be painted on top of it.
		/// </summary>
		public event TCatButtonDrawEvent OnAfterDrawButton
		{
			// Adding a handler replaces any existing one, because add stores a single delegate
			// through the setter. Remove clears it only when the same delegate is currently set.
			// Accessors lock on the instance. The other events backed by fields of this class
			// follow the same pattern.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnAfterDrawButton(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnAfterDrawButton() == (object)value)
					set_OnAfterDrawButton(null);
			}
		}
		/// <summary>
		/// Occurs before a button is drawn.
		/// </summary>
		public event TCatButtonDrawEvent OnBeforeDrawButton
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnBeforeDrawButton(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnBeforeDrawButton() == (object)value)
					set_OnBeforeDrawButton(null);
			}
		}
		/// <summary>
		/// Occurs when the user clicks a button. (NOTE: This event is triggered only when
		/// Button.OnClick property is not specified).
		/// </summary>
		public event TCatButtonEvent OnButtonClicked
		{
			// As documented, this event is raised only for buttons whose own OnClick is unset.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnButtonClicked(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnButtonClicked() == (object)value)
					set_OnButtonClicked(null);
			}
		}
		/// <summary>
		/// Occurs when the user collapses or expands a button category.
		/// </summary>
		public event TCategoryCollapseEvent OnCategoryCollapase
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCategoryCollapase(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCategoryCollapase() == (object)value)
					set_OnCategoryCollapase(null);
			}
		}
		/// <summary>
		/// Occurs when the user clicks something on a component.
		/// </summary>
		public event TNotifyEvent OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnClick(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnClick() == (object)value)
					set_OnClick(null);
			}
		}
		/// <summary>
		/// Occurs when the user copies a button by dragging it to the target.
		/// </summary>
		public event TCatButtonCopyEvent OnCopyButton
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCopyButton(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCopyButton() == (object)value)
					set_OnCopyButton(null);
			}
		}
		/// <summary>
		/// Occurs when the user drops a control onto a valid dock site.
		/// </summary>
		public new event TDockDropEvent OnDockDrop
		{
			// Events declared over inherited ones simply forward add and remove to the base event.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDockDrop += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDockDrop -= value;
			}
		}
		/// <summary>
		/// Occurs when the mouse pointer passes over a control during a dock-and-drop operation.
		/// </summary>
		public new event TDockOverEvent OnDockOver
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDockOver += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDockOver -= value;
			}
		}
		/// <summary>
		/// Occurs when the user releases the mouse to end a drag operation,
		/// dropping the drag source on the drag target.
		/// </summary>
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
		/// <summary>
		/// Occurs when the user drags an object over a component control.
		/// </summary>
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
		/// <summary>
		/// Occurs at various times while a button is being drawn. The OnDrawButton event replaces
		/// (that is, overrides) the default drawing style of the component's buttons.
		/// </summary>
		public event TCatButtonDrawEvent OnDrawButton
		{
			// Its setter goes through SetDrawButtonEvent, so attaching or detaching a handler also
			// repaints.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnDrawButton(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnDrawButton() == (object)value)
					set_OnDrawButton(null);
			}
		}
		/// <summary>
		/// Occurs at various times while an icon is being drawn. The OnDrawIcon event replaces
		/// (that is, overrides) the default drawing style of the component's icons.
		/// </summary>
		public event TCatButtonDrawIconEvent OnDrawIcon
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnDrawIcon(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnDrawIcon() == (object)value)
					set_OnDrawIcon(null);
			}
		}
		/// <summary>
		/// Occurs when the user releases the mouse to end a dock operation, dropping the docking
		/// source control on the docking target control.
		/// </summary>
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
		/// <summary>
		/// Occurs when the user releases the mouse to end a drag operation, dropping the drag source
		/// control on the drag target control.
		/// </summary>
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
		/// <summary>
		/// Occurs when a Hint is about to be displayed. The OnGetHint event lets you provide your
		/// own pop-up hint for the component.
		/// </summary>
		public event TCatButtonGetHint OnGetHint
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnGetHint(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnGetHint() == (object)value)
					set_OnGetHint(null);
			}
		}
		/// <summary>
		/// Occurs whenever the mouse hovers over a button.
		/// </summary>
		public event TCatButtonEvent OnHotButton
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnHotButton(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnHotButton() == (object)value)
					set_OnHotButton(null);
			}
		}
		/// <summary>
		/// Occurs when the user drags the button to the target.
		/// </summary>
		public event TCatButtonReorderEvent OnReorderButton
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnReorderButton(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnReorderButton() == (object)value)
					set_OnReorderButton(null);
			}
		}
		/// <summary>
		/// Occurs when the user drags the category to the target.
		/// </summary>
		public event TCategoryReorderEvent OnReorderCategory
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnReorderCategory(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnReorderCategory() == (object)value)
					set_OnReorderCategory(null);
			}
		}
		/// <summary>
		/// Occurs when the user presses a mouse button while the mouse pointer is over a component.
		/// </summary>
		public new event TMouseEvent OnMouseDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseDown += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseDown -= value;
			}
		}
		/// <summary>
		/// Occurs after the mouse pointer leaves the component's client area.
		/// </summary>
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
				if ((object)get_OnMouseLeave() == (object)value)
					set_OnMouseLeave(null);
			}
		}
		/// <summary>
		/// Occurs when the position of the mouse pointer, indicated by (X, Y), changes while the
		/// pointer is over a component.
		/// </summary>
		public new event TMouseMoveEvent OnMouseMove
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseMove += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseMove -= value;
			}
		}
		/// <summary>
		/// Occurs when the user releases a mouse button that was pressed while the pointer was
		/// over a component.
		/// </summary>
		public new event TMouseEvent OnMouseUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseUp += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseUp -= value;
			}
		}
		/// <summary>
		/// Occurs when the mouse wheel moves while the component has focus.
		/// </summary>
		public new event TMouseWheelEvent OnMouseWheel
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseWheel += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseWheel -= value;
			}
		}
		/// <summary>
		/// Occurs when the user rotates the mouse wheel toward the user (down) while the component
		/// has focus.
		/// </summary>
		public new event TMouseWheelUpDownEvent OnMouseWheelDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseWheelDown += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseWheelDown -= value;
			}
		}
		/// <summary>
		/// Occurs when the user rotates the mouse wheel away from the user (up) while the control
		/// has focus.
		/// </summary>
		public new event TMouseWheelUpDownEvent OnMouseWheelUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseWheelUp += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseWheelUp -= value;
			}
		}
		/// <summary>
		/// Occurs when the selected button changes.
		/// </summary>
		public event TCatButtonEvent OnSelectedItemChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnSelectedItemChange(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnSelectedItemChange() == (object)value)
					set_OnSelectedItemChange(null);
			}
		}
		/// <summary>
		/// Occurs when the user begins docking the component.
		/// </summary>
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
		/// <summary>
		/// Occurs when the user begins dragging the component.
		/// </summary>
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
		/// <summary>
		/// Runs the type initializer of Unit before the class is used, because methods here read
		/// static members of Unit.
		/// </summary>
		static TCategoryButtons()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		/// <summary>
		/// Sets the starting values: size 100 by 100, single border, 24-pixel buttons, horizontal
		/// gradient, default options, and three button colours. The categories collection comes
		/// from the overridable class hook. Double buffering is turned on, and the image-list
		/// change link is wired to ImageListChange. The drag image list has no owner and is freed
		/// in Dispose.
		/// </summary>
		public TCategoryButtons(Component AOwner) : base(AOwner)
		{
			Width = 100;
			Height = 100;
			ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csDoubleClicks | TControlStyle.csDisplayDragImage;
			ceh = GetButtonCategoriesClass().__n44d8890f883820620ec58307(this) as TButtonCategories;
			cek = Elrevia.Vcl.Forms.TBorderStyle.bsSingle;
			cej = 24;
			h = 24;
			cdt = TGradientDirection.gdHorizontal;
			cdx = new TChangeLink();
			cdx.set_OnChange(new TNotifyEvent(this.ImageListChange));
			FDoubleBuffered = true;
			cds = new TDragImageList((Component)null);
			cei = TCatButtonOptions.boGradientFill | TCatButtonOptions.boShowCaptions | TCatButtonOptions.boVerticalCategoryCaptions;
			cfc = (TColor)15717318;
			cfd = Elrevia.Vcl.GraphUtil.Unit.GetShadowColor((TColor)(-16777201), -10);
			cfe = Elrevia.Vcl.GraphUtil.Unit.GetHighLightColor((TColor)(-16777201), 15);
			TabStop = true;
			Color = (TColor)(-16777211);
		}
		/// <summary>
		/// Frees the owned drag image list, categories and change link once; Disposed_ makes later
		/// calls do nothing.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				cds.Free();
				ceh.Free();
				cdx.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Copies only the categories and the button height, width and options from another
		/// instance of this control; any other source goes to the inherited Assign.
		/// </summary>
		public override void Assign(MarshalByRefObject Source)
		{
			if ((Source is TCategoryButtons))
			{
				Categories = (Source as TCategoryButtons).Categories;
				ButtonHeight = (Source as TCategoryButtons).ButtonHeight;
				ButtonWidth = (Source as TCategoryButtons).ButtonWidth;
				ButtonOptions = (Source as TCategoryButtons).ButtonOptions;
			}
			else
				base.Assign(Source);
		}
		/// <summary>
		/// Locked accessors backing the events; most store the delegate in a field of this class,
		/// and the rest forward to the inherited storage.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnAfterDrawButton(TCatButtonDrawEvent Value)
		{
			this.cev = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TCatButtonDrawEvent get_OnAfterDrawButton()
		{
			return cev;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnBeforeDrawButton(TCatButtonDrawEvent Value)
		{
			this.ceu = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TCatButtonDrawEvent get_OnBeforeDrawButton()
		{
			return ceu;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnButtonClicked(TCatButtonEvent Value)
		{
			this.cen = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TCatButtonEvent get_OnButtonClicked()
		{
			return cen;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCategoryCollapase(TCategoryCollapseEvent Value)
		{
			this.cez = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TCategoryCollapseEvent get_OnCategoryCollapase()
		{
			return cez;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClick(TNotifyEvent Value)
		{
			this.cfa = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClick()
		{
			return cfa;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCopyButton(TCatButtonCopyEvent Value)
		{
			this.ceo = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TCatButtonCopyEvent get_OnCopyButton()
		{
			return ceo;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDockDrop(TDockDropEvent Value)
		{
			base.OnDockDrop = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TDockDropEvent get_OnDockDrop()
		{
			return base.OnDockDrop;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDockOver(TDockOverEvent Value)
		{
			base.OnDockOver = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TDockOverEvent get_OnDockOver()
		{
			return base.OnDockOver;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDragDrop(TDragDropEvent Value)
		{
			base.set_OnDragDrop(Value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TDragDropEvent get_OnDragDrop()
		{
			return base.get_OnDragDrop();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDragOver(TDragOverEvent Value)
		{
			base.set_OnDragOver(Value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TDragOverEvent get_OnDragOver()
		{
			return base.get_OnDragOver();
		}
		/// <summary>
		/// Routed through SetDrawButtonEvent so the control repaints with the new handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDrawButton([In()] TCatButtonDrawEvent Value)
		{
			this.SetDrawButtonEvent(Value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TCatButtonDrawEvent get_OnDrawButton()
		{
			return cet;
		}
		/// <summary>
		/// Routed through SetDrawIconEvent for the same repaint.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDrawIcon([In()] TCatButtonDrawIconEvent Value)
		{
			this.SetDrawIconEvent(Value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TCatButtonDrawIconEvent get_OnDrawIcon()
		{
			return ces;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEndDock(TEndDragEvent Value)
		{
			base.set_OnEndDock(Value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TEndDragEvent get_OnEndDock()
		{
			return base.get_OnEndDock();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEndDrag(TEndDragEvent Value)
		{
			base.set_OnEndDrag(Value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TEndDragEvent get_OnEndDrag()
		{
			return base.get_OnEndDrag();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnGetHint(TCatButtonGetHint Value)
		{
			this.cer = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TCatButtonGetHint get_OnGetHint()
		{
			return cer;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnHotButton(TCatButtonEvent Value)
		{
			this.ceq = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TCatButtonEvent get_OnHotButton()
		{
			return ceq;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnReorderButton(TCatButtonReorderEvent Value)
		{
			this.cex = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TCatButtonReorderEvent get_OnReorderButton()
		{
			return cex;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnReorderCategory(TCategoryReorderEvent Value)
		{
			this.cey = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TCategoryReorderEvent get_OnReorderCategory()
		{
			return cey;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseDown(TMouseEvent Value)
		{
			base.set_OnMouseDown(Value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseEvent get_OnMouseDown()
		{
			return base.get_OnMouseDown();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseLeave(TNotifyEvent Value)
		{
			this.cew = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnMouseLeave()
		{
			return cew;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.set_OnMouseMove(Value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseMoveEvent get_OnMouseMove()
		{
			return base.get_OnMouseMove();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseUp(TMouseEvent Value)
		{
			base.set_OnMouseUp(Value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseEvent get_OnMouseUp()
		{
			return base.get_OnMouseUp();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseWheel(TMouseWheelEvent Value)
		{
			base.OnMouseWheel = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseWheelEvent get_OnMouseWheel()
		{
			return base.OnMouseWheel;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseWheelDown(TMouseWheelUpDownEvent Value)
		{
			base.OnMouseWheelDown = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseWheelUpDownEvent get_OnMouseWheelDown()
		{
			return base.OnMouseWheelDown;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseWheelUp(TMouseWheelUpDownEvent Value)
		{
			base.OnMouseWheelUp = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseWheelUpDownEvent get_OnMouseWheelUp()
		{
			return base.OnMouseWheelUp;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnSelectedItemChange(TCatButtonEvent Value)
		{
			this.cep = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TCatButtonEvent get_OnSelectedItemChange()
		{
			return cep;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnStartDock(TStartDockEvent Value)
		{
			base.set_OnStartDock(Value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TStartDockEvent get_OnStartDock()
		{
			return base.get_OnStartDock();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnStartDrag(TStartDragEvent Value)
		{
			base.set_OnStartDrag(Value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TStartDragEvent get_OnStartDrag()
		{
			return base.get_OnStartDrag();
		}
		/// <summary>
		/// Draws two identical arrows, one 5 pixels below the other, starting near the chevron
		/// square's top-left corner. The pen colour is set here, but the arrows are drawn pixel by
		/// pixel in the same colour.
		/// </summary>
		private static void DrawChevron([In()] ref ef drawData, int x, int y, bool collapsed)
		{
			eg chevron;
			chevron.Collapsed = collapsed;
			chevron.EdgeColor = (TColor)(-16777200);
			drawData.Canvas.Pen.Color = chevron.EdgeColor;
			int offset = 6;
			DrawChevronArrow(ref drawData, ref chevron, x + offset - 2, y + offset - 4);
			DrawChevronArrow(ref drawData, ref chevron, x + offset - 2, y + (offset + 1));
		}
		private static void DrawChevronArrow([In()] ref ef drawData, [In()] ref eg chevron, [In()] int x, [In()] int y)
		{
			// A collapsed category gets an arrow whose rows narrow from 6 pixels to 1 going down,
			// so it points downward. An expanded category gets the same shape flipped vertically,
			// pointing upward.
			if (chevron.Collapsed)
			{
				drawData.Canvas[x - 1, y] = chevron.EdgeColor;
				drawData.Canvas[x + 0, y] = chevron.EdgeColor;
				drawData.Canvas[x + 4, y] = chevron.EdgeColor;
				drawData.Canvas[x + 5, y] = chevron.EdgeColor;
				drawData.Canvas[x + 0, y + 1] = chevron.EdgeColor;
				drawData.Canvas[x + 1, y + 1] = chevron.EdgeColor;
				drawData.Canvas[x + 3, y + 1] = chevron.EdgeColor;
				drawData.Canvas[x + 4, y + 1] = chevron.EdgeColor;
				drawData.Canvas[x + 1, y + 2] = chevron.EdgeColor;
				drawData.Canvas[x + 2, y + 2] = chevron.EdgeColor;
				drawData.Canvas[x + 3, y + 2] = chevron.EdgeColor;
				drawData.Canvas[x + 2, y + 3] = chevron.EdgeColor;
			}
			else
			{
				drawData.Canvas[x + 2, y] = chevron.EdgeColor;
				drawData.Canvas[x + 1, y + 1] = chevron.EdgeColor;
				drawData.Canvas[x + 2, y + 1] = chevron.EdgeColor;
				drawData.Canvas[x + 3, y + 1] = chevron.EdgeColor;
				drawData.Canvas[x, y + 2] = chevron.EdgeColor;
				drawData.Canvas[x + 1, y + 2] = chevron.EdgeColor;
				drawData.Canvas[x + 3, y + 2] = chevron.EdgeColor;
				drawData.Canvas[x + 4, y + 2] = chevron.EdgeColor;
				drawData.Canvas[x - 1, y + 3] = chevron.EdgeColor;
				drawData.Canvas[x + 0, y + 3] = chevron.EdgeColor;
				drawData.Canvas[x + 4, y + 3] = chevron.EdgeColor;
				drawData.Canvas[x + 5, y + 3] = chevron.EdgeColor;
			}
		}
		/// <summary>
		/// Lays categories end to end from 0, giving each its start (cfl) and end (cfm) offsets,
		/// and returns the total length. Example: heights 91 and 18 give ranges 0–91 and 91–109,
		/// total 109.
		/// </summary>
		private static int CalcVerticalLayout([In()] TCategoryButtons owner)
		{
			TButtonCategory category;
			int position, index;
			int columns = owner.GetColumnCount();
			position = 0;
			for (index = 0; index <= owner.ceh.Count - 1; index++)
			{
				category = owner.ceh[index];
				category.cfl = position;
				category.cfm = position + owner.GetCategoryHeight(category, columns);
				position = category.cfm;
			}
			return position;
		}
		/// <summary>
		/// Horizontal counterpart of CalcVerticalLayout, using widths computed for the current row
		/// count.
		/// </summary>
		private static int CalcHorizontalLayout([In()] TCategoryButtons owner)
		{
			TButtonCategory category;
			int position, index;
			int rows = owner.GetRowCount();
			position = 0;
			for (index = 0; index <= owner.ceh.Count - 1; index++)
			{
				category = owner.ceh[index];
				category.cfl = position;
				category.cfm = position + owner.GetCategoryWidth(category, rows);
				position = category.cfm;
			}
			return position;
		}
		/// <summary>
		/// Nulls the marker field through the reference before invalidating the old button, so its
		/// next paint has no marker.
		/// </summary>
		private static void ClearInsertionButton([In()] TCategoryButtons owner, ref TButtonItem button)
		{
			if (Object.Equals(button, null) == false)
			{
				TButtonItem oldButton = button;
				button = null;
				owner.UpdateButton(oldButton);
			}
		}
		/// <summary>
		/// Any scroll code other than scLineDown is treated as scrolling up.
		/// </summary>
		private static bool CanAutoScroll([In()] TCategoryButtons owner, [In()] ref ee state, out int delay)
		{
			if (state.ScrollCode == TScrollCode.scLineDown)
				return owner.CanScrollDown(out delay);
			else
				return owner.CanScrollUp(out delay);
		}
		/// <summary>
		/// Finds the first non-empty category at or after categoryIndex, collapsed ones included,
		/// and returns its item at column, or its last item when it has fewer. Example: column 2 in
		/// a category of 2 items gives item 1.
		/// </summary>
		private static TButtonItem FindButtonForward([In()] TCategoryButtons owner, [In()] int categoryIndex, int column)
		{
			int count, index;
			TButtonItem result = null;
			for (index = categoryIndex; index <= owner.ceh.Count - 1; index++)
			{
				count = owner.ceh[index].Items.Count;
				if (count > 0)
				{
					if (column >= count)
						column = count - 1;
					result = owner.ceh[index].Items[column];
					break;
				}
			}
			return result;
		}
		/// <summary>
		/// Searches backward for the first non-empty category and places column on its last row,
		/// clamped to the last item. Example: 7 items in 3 columns give last row 2, so column 1
		/// becomes 1 + 6 = 7, which is clamped to 6.
		/// </summary>
		private static TButtonItem FindButtonBackward([In()] TCategoryButtons owner, [In()] int categoryIndex, int column)
		{
			int count, index;
			TButtonCategory category;
			int columns;
			TButtonItem result = null;
			columns = owner.GetColumnCount();
			for (index = categoryIndex; index >= 0; index--)
			{
				category = owner.ceh[index];
				count = category.Items.Count;
				if (count > 0)
				{
					int lastRow = count / columns - 1;
					if (count % columns != 0)
						lastRow++;
					column += lastRow * columns;
					if (column >= count)
						column = count - 1;
					result = category.Items[column];
					break;
				}
			}
			return result;
		}
		/// <summary>
		/// Vertical flow uses the control-wide column count. Horizontal flow divides the category
		/// outline's width by ButtonWidth, with a minimum of 1.
		/// </summary>
		private static int GetNavigationColumns([In()] ref ei navigation, [In()] TCategoryButtons owner)
		{
			int columns;
			TRect categoryBounds = default(TRect), buttonBounds = default(TRect);
			if (owner.cdk == TCatButtonFlow.cbfVertical)
				columns = owner.GetColumnCount();
			else
			{
				owner.GetCategoryBounds(navigation.CurrentItem.Category, 0, ref categoryBounds, ref buttonBounds);
				columns = (categoryBounds.Right - categoryBounds.Left) / owner.cej;
				if (columns == 0)
					columns = 1;
			}
			return columns;
		}
		/// <summary>
		/// Moves one row within the current expanded category, clamping to its last item. Past the
		/// category's edge in vertical flow, it moves to the neighbouring category while keeping
		/// the column. Example: item 4 in 3 columns is row 1, column 1; moving down to row 2 gives
		/// item 7, which is clamped to 6 when there are 7 items. With nothing current, Down in
		/// vertical flow picks the first button of any category.
		/// </summary>
		private static TButtonItem MoveVertical([In()] TCategoryButtons owner, [In()] ref ei navigation, bool goDown)
		{
			int row, columns;
			TButtonItem result = null;
			if (Object.Equals(navigation.CurrentItem, null) == false)
			{
				columns = GetNavigationColumns(ref navigation, owner);
				int count = navigation.CurrentItem.Category.Items.Count;
				row = navigation.CurrentItem.Index / columns;
				int column = navigation.CurrentItem.Index % columns;
				if (goDown)
					row++;
				else
					row--;
				int index;
				if (row > -1 && row * columns < count && navigation.CurrentItem.Category.Collapsed == false)
				{
					index = column + row * columns;
					if (index >= count)
						index = count - 1;
					result = navigation.CurrentItem.Category.Items[index];
				}
				else if (owner.cdk == TCatButtonFlow.cbfVertical)
				{
					index = navigation.CurrentItem.Category.Index;
					if (goDown)
					{
						index++;
						result = FindButtonForward(owner, index, column);
					}
					else
					{
						index--;
						result = FindButtonBackward(owner, index, column);
					}
				}
			}
			else if (owner.cdk == TCatButtonFlow.cbfVertical & goDown)
				result = FindButtonForward(owner, 0, 0);
			return result;
		}
		/// <summary>
		/// Moves within the row; the caller guarantees a current item. At a row edge, in horizontal
		/// flow only, it moves to the neighbouring category and keeps the row, landing on its last
		/// column when going left or its first column when going right, clamped to the item count.
		/// In vertical flow a row edge gives null.
		/// </summary>
		private static TButtonItem MoveHorizontal([In()] TCategoryButtons owner, [In()] ref ei navigation, bool goLeft)
		{
			int index, columns, column;
			TButtonItem result = null;
			columns = GetNavigationColumns(ref navigation, owner);
			column = navigation.CurrentItem.Index % columns;
			if (goLeft && column > 0)
				index = navigation.CurrentItem.Index - 1;
			else if (goLeft == false && column < columns - 1)
				index = navigation.CurrentItem.Index + 1;
			else
				index = -1;
			if (index >= 0 && index < navigation.CurrentItem.Category.Items.Count)
				result = navigation.CurrentItem.Category.Items[index];
			else if (owner.cdk == TCatButtonFlow.cbfHorizontal)
			{
				if (goLeft)
				{
					if (navigation.CurrentItem.Category.Index != 0)
						result = FindButtonBackward(owner, navigation.CurrentItem.Category.Index - 1, 0);
				}
				else
					result = FindButtonForward(owner, navigation.CurrentItem.Category.Index + 1, 0);
				if (Object.Equals(result, null) == false)
				{
					int row = navigation.CurrentItem.Index / columns;
					navigation.CurrentItem = result;
					columns = GetNavigationColumns(ref navigation, owner);
					if (goLeft)
						column = columns - 1;
					else
						column = 0;
					index = column + row * columns;
					if (index >= result.Category.Items.Count)
						index = result.Category.Items.Count - 1;
					result = result.Category.Items[index];
				}
			}
			return result;
		}
		/// <summary>
		/// GetKeyState sets the high bit while the key is held down.
		/// </summary>
		private static bool IsControlDown()
		{
			return (Elrevia.Vcl.Windows.Unit.GetKeyState(Elrevia.Vcl.Windows.Unit.VK_CONTROL) & -32768) != 0;
		}
		/// <summary>
		/// Aims one client height down or up from the current button's position in layout
		/// coordinates, which is its client top plus the scroll offset. The target is clamped into
		/// the laid-out range, and the first non-empty category ending beyond it is chosen. A
		/// collapsed category yields its first item. Otherwise the distance into its button area,
		/// divided by ButtonHeight and rounded up, is used as the item index, clamped. Example: top
		/// 40, offset 42 and height 100 give 182.
		/// </summary>
		private static TButtonItem MovePage([In()] ref ei navigation, [In()] TCategoryButtons owner, bool goDown)
		{
			int index;
			int position = owner.ClientHeight;
			if (goDown == false)
				position *= -1;
			if (Object.Equals(navigation.CurrentItem, null) == false)
				position += owner.GetButtonRect(navigation.CurrentItem).Top + owner.cdu * owner.cef;
			if (position < 0)
				position = 0;
			else if (owner.ceh.Count > 0 && position > owner.ceh[owner.ceh.Count - 1].cfm)
				position = owner.ceh[owner.ceh.Count - 1].cfm - 1;
			TButtonCategory category = null;
			for (index = 0; index <= owner.ceh.Count - 1; index++)
			{
				if (owner.ceh[index].Items.Count > 0 && position < owner.ceh[index].cfm)
				{
					category = owner.ceh[index];
					break;
				}
			}
			TRect categoryBounds = default(TRect), buttonBounds = default(TRect);
			int offset;
			if (Object.Equals(category, null) == false)
			{
				if (category.Collapsed)
					return category.Items[0];
				else
				{
					owner.GetCategoryBounds(category, category.cfl, ref categoryBounds, ref buttonBounds);
					offset = position - buttonBounds.Top;
					if (offset < 0)
						offset = 0;
					index = offset / owner.h;
					if (offset % owner.h != 0)
						index++;
					if (index < 0)
						index = 0;
					else if (index >= category.Items.Count)
						index = category.Items.Count - 1;
					return category.Items[index];
				}
			}
			else
				return null;
		}
		/// <summary>
		/// Invalidates all four marker buttons, null ones included, and paints them at once,
		/// because a drag is in progress.
		/// </summary>
		private static void UpdateInsertionButtons([In()] TCategoryButtons owner)
		{
			owner.UpdateButton(owner.cea);
			owner.UpdateButton(owner.cdz);
			owner.UpdateButton(owner.cec);
			owner.UpdateButton(owner.ceb);
			Elrevia.Vcl.Windows.Unit.UpdateWindow(owner.Handle);
		}
		/// <summary>
		/// Like GetNavigationColumns, but without the minimum of one column.
		/// </summary>
		private static int GetInsertionColumns([In()] ref ej insertion, [In()] TCategoryButtons owner)
		{
			TRect categoryBounds = default(TRect), buttonBounds = default(TRect);
			if (owner.cdk == TCatButtonFlow.cbfVertical)
				return owner.GetColumnCount();
			else
			{
				owner.GetCategoryBounds(insertion.InsertionCategory, 0, ref categoryBounds, ref buttonBounds);
				return (categoryBounds.Right - categoryBounds.Left) / owner.cej;
			}
		}
		/// <summary>
		/// Invalidates the category's outline without erasing, and only once a handle exists.
		/// </summary>
		private static void InvalidateCategory([In()] TCategoryButtons owner, [In()] TButtonCategory category)
		{
			if (owner.HandleAllocated())
			{
				TRect categoryRect = owner.GetCategoryRect(category);
				Elrevia.Vcl.Windows.Unit.InvalidateRect(owner.Handle, ref categoryRect, (LongBool)0);
			}
		}
		/// <summary>
		/// Converts a pixel distance into scroll lines, rounding up. Example: 30 pixels with cdu 14
		/// is 3 lines.
		/// </summary>
		private static void CalcScrollAmount([In()] TCategoryButtons owner, [In()] ref ec scroll, [In()] int distance)
		{
			scroll.Amount = distance / owner.cdu;
			if (distance % owner.cdu != 0)
				scroll.Amount = scroll.Amount + 1;
		}
		/// <summary>
		/// First or last button of an expanded, non-empty category; otherwise null, so
		/// GetNextButton skips it.
		/// </summary>
		private static TButtonItem GetEdgeButton([In()] ref eh search, [In()] TButtonCategory category)
		{
			if (category.Collapsed == false && category.Items.Count > 0)
			{
				if (search.GoForward)
					return category.Items[0];
				else
					return category.Items[category.Items.Count - 1];
			}
			else
				return null;
		}
		[CLSCompliant(false), ComVisible(false)]
		public partial class ub : TCustomControl.hd
		{
			/// <summary>
			/// Class-reference object for this control: it records TCategoryButtons as the instance
			/// type and TCustomControl's class object as its parent. Its static constructor keeps a
			/// single instance in cyt, and its factory override creates a new control for the given
			/// owner.
			/// </summary>
			public ub()
			{
				FInstanceTypeHandle = typeof(TCategoryButtons).TypeHandle;
				FClassParent = TCustomControl.hd.cme;
			}
			static ub()
			{
				cyt = new TCategoryButtons.ub();
				RuntimeHelpers.RunClassConstructor(typeof(TCategoryButtons).TypeHandle);
			}
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TCategoryButtons(AOwner);
			}
		}
	}
}
