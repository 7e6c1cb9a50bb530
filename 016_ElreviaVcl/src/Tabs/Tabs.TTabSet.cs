/*
 * Implements the tab set's internal machinery: property setters, layout, construction of the edge
 * images, and the three drawing styles. DoCalcTabRecs sizes FTabsBitmap to the client area, places
 * the scroller, and calls _CalcTabRecs to fill FPositions, laying out again on a shorter strip
 * when the scroller is needed. _GetCurrentTheme computes FTabHeight and rebuilds FTabsBitmapMask
 * with four edge images, which _DrawHorizEdge places between tabs in the standard styles. All
 * geometry is written for a horizontal strip. For side positions _DrawLine, _DrawHorizEdge and
 * DrawVertical swap X and Y, and _SetupVerticalFont rotates the text.
 */
namespace Elrevia.Vcl.Tabs
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using System;
	
	public partial class TTabSet : Elrevia.Vcl.Controls.TCustomControl
	{
		/// <summary>
		/// Tab colors are drawn into the edge images, so the images are rebuilt before the repaint.
		/// </summary>
		internal void _SetSelectedColor(Elrevia.Vcl.Graphics.TColor Value)
		{
			if (Value != FSelectedColor)
			{
				FSelectedColor = Value;
				_GetCurrentTheme();
				Invalidate();
			}
		}
		
		internal void _SetUnselectedColor(Elrevia.Vcl.Graphics.TColor Value)
		{
			if (Value != FUnselectedColor)
			{
				FUnselectedColor = Value;
				_GetCurrentTheme();
				Invalidate();
			}
		}
		
		/// <summary>
		/// The background color affects the 8x8 brush tile in FTabsBitmapAlt and, with SoftTop on,
		/// the edge mask, so both are regenerated.
		/// </summary>
		internal void _SetBackgroundColor(Elrevia.Vcl.Graphics.TColor Value)
		{
			if (Value != FBackgroundColor)
			{
				FBackgroundColor = Value;
				_GetTabsBitmap(FTabsBitmapAlt);
				_GetCurrentTheme();
				FTabsBitmap.Canvas.Brush.Style = Elrevia.Vcl.Graphics.TBrushStyle.bsSolid;
				Invalidate();
			}
		}
		
		internal void _SetDitherBackground(bool Value)
		{
			if (Value != FDitherBackground)
			{
				FDitherBackground = Value;
				// Only the background tile depends on dithering. The edge images do not, so they
				// are left as they are.
				_GetTabsBitmap(FTabsBitmapAlt);
				FTabsBitmap.Canvas.Brush.Style = Elrevia.Vcl.Graphics.TBrushStyle.bsSolid;
				Invalidate();
			}
		}
		
		internal void _SetAutoScroll(bool Value)
		{
			if (Value != FAutoScroll)
			{
				FAutoScroll = Value;
				// Hides the scroller on every change. DoCalcTabRecs shows it again when AutoScroll
				// is on and tabs overflow.
				FScroller.Visible = false;
				Elrevia.Vcl.Windows.Unit.ShowWindow(FScroller.Handle, /*SW_HIDE*/0);
				Invalidate();
			}
		}
		
		internal void _SetStartMargin(int Value)
		{
			if (Value != FStartMargin)
			{
				FStartMargin = Value;
				Invalidate();
			}
		}
		
		internal void _SetEndMargin(int Value)
		{
			if (Value != FEndMargin)
			{
				FEndMargin = Value;
				Invalidate();
			}
		}
		
		internal void _SetFirstIndex(int Value)
		{
			// Values out of range are ignored without error, and with no tabs every value is
			// ignored.
			if (Value >= 0 && Value < Tabs.Count)
			{
				FFirstIndex = Value;
				Invalidate();
			}
		}
		
		internal void _SetTabs(Elrevia.Vcl.Classes.TStrings Value)
		{
			// Copies Value into the owned list instead of keeping the reference.
			FTabs.Assign(Value);
			// Clearing FTabIndex first means SetTabIndex sees a change even when tab 0 was already
			// selected, so OnChange and OnClick fire for the new first tab.
			FTabIndex = -1;
			if (FTabs.Count > 0)
				TabIndex = 0;
			else
				Invalidate();
		}
		
		internal void _SetStyle(TTabStyle Value)
		{
			if (Value != FStyle)
			{
				FStyle = Value;
				// Choosing soft tabs turns SoftTop on. Switching to another style leaves it on.
				if (FStyle == TTabStyle.tsSoftTabs)
					FSoftTop = true;
				_GetCurrentTheme();
				Invalidate();
			}
		}
		
		internal void _SetTabHeight(int Value)
		{
			if (Value != FOwnerDrawHeight)
			{
				// If rebuilding the theme throws, the previous requested height is restored before
				// the exception is rethrown.
				int I = FOwnerDrawHeight;
				try
				{
					FOwnerDrawHeight = Value;
					_GetCurrentTheme();
					Invalidate();
				}
				catch
				{
					FOwnerDrawHeight = I;
					throw;
				}
			}
		}
		
		/// <summary>
		/// Places the edge images for one tab boundary at (X, Y) on FTabsBitmap, in strip
		/// coordinates.
		/// </summary>
		internal void _DrawHorizEdge(int X, int Y, int Width, TEdgeType EdgeType)
		{
			int XY = 0;
			Elrevia.Vcl.ComCtrls.TTabPosition TabPosition = FTabPosition;
			if (TabPosition >= Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft && TabPosition <= Elrevia.Vcl.ComCtrls.TTabPosition.tpRight)
			{
				XY = X;
				X = Y;
				Y = XY;
			}
			// The image index passed to Draw is the edge part's position in TEdgePart, because
			// _GetCurrentTheme adds one image per part in that order.
			switch (EdgeType)
			{
				case TEdgeType.etFirstIsSel:
					FTabsBitmapMask.Draw(FTabsBitmap.Canvas, X, Y, /*epSelectedLeft*/0, true);
					break;
				
				case TEdgeType.etLastIsSel:
					FTabsBitmapMask.Draw(FTabsBitmap.Canvas, X, Y, /*epSelectedRight*/2, true);
					break;
				
				case TEdgeType.etFirstNotSel:
					FTabsBitmapMask.Draw(FTabsBitmap.Canvas, X, Y, /*epUnselectedLeft*/1, true);
					break;
				
				case TEdgeType.etLastNotSel:
					FTabsBitmapMask.Draw(FTabsBitmap.Canvas, X, Y, /*epUnselectedRight*/3, true);
					break;
				
				// An unselected tab followed by the selected one: the unselected right edge goes
				// down first and the selected left edge is drawn over it, so the selected tab
				// appears in front.
				case TEdgeType.etNotSelToSel:
					FTabsBitmapMask.Draw(FTabsBitmap.Canvas, X, Y, /*epUnselectedRight*/3, true);
					FTabsBitmapMask.Draw(FTabsBitmap.Canvas, X, Y, /*epSelectedLeft*/0, true);
					break;
				
				// The selected tab's right edge is drawn last, over the next tab's left edge, for
				// the same reason.
				case TEdgeType.etSelToNotSel:
					FTabsBitmapMask.Draw(FTabsBitmap.Canvas, X, Y, /*epUnselectedLeft*/1, true);
					FTabsBitmapMask.Draw(FTabsBitmap.Canvas, X, Y, /*epSelectedRight*/2, true);
					break;
				
				case TEdgeType.etNotSelToNotSel:
					FTabsBitmapMask.Draw(FTabsBitmap.Canvas, X, Y, /*epUnselectedLeft*/1, true);
					FTabsBitmapMask.Draw(FTabsBitmap.Canvas, X, Y, /*epUnselectedRight*/3, true);
					break;
				
				case TEdgeType.etNone:
					break;
			}
		}
		
		/// <summary>
		/// Paints the 8x8 tile that serves as the brush bitmap for the strip background: solid
		/// BackgroundColor, plus white pixels where the row and column parity match when dithering
		/// is on, for example at (0,0), (1,1) and (0,2).
		/// </summary>
		internal void _GetTabsBitmap(Elrevia.Vcl.Graphics.TBitmap Bitmap)
		{
			Bitmap.Width = 8;
			Bitmap.Height = 8;
			Elrevia.Vcl.Graphics.TCanvas Cnvs = Bitmap.Canvas;
			Cnvs.Brush.Style = Elrevia.Vcl.Graphics.TBrushStyle.bsSolid;
			Cnvs.Brush.Color = FBackgroundColor;
			Cnvs.FillRect(Elrevia.Vcl.Types.Unit.Rect(0, 0, Width, Height));
			if (FDitherBackground)
			{
				int Row, Col;
				for (Row = 0; Row < 8; Row++)
				{
					for (Col = 0; Col < 8; Col++)
					{
						if ((Row % 2) == (Col % 2))
							Cnvs[Col, Row] = (Elrevia.Vcl.Graphics.TColor)16777215;/*clWhite*/
					}
				}
			}
		}
		
		/// <summary>
		/// Lays out tabs from IFirstIndex starting at StartX, stores those that fit before EndX in
		/// FPositions, and returns how many it placed. With Reveal true a tab is kept only if it
		/// ends by EndX. With Reveal false the tab that crosses EndX is kept as well, partly
		/// visible.
		/// </summary>
		internal int _CalcTabRecs(int StartX, int EndX, Elrevia.Vcl.Graphics.TCanvas Cnvs, int IFirstIndex, bool Reveal)
		{
			int Result;
			TTabPos TempTab = default(TTabPos);
			int I, K, TotalWidth, ShrinkWidth, XOffset;
			FPositions.Count = 0;
			FTabRecs.Clear();
			XOffset = StartX;
			I = IFirstIndex;
			while (XOffset < EndX && I < Tabs.Count)
			{
				TempTab.StartPos = (ushort)XOffset;
				TempTab.Size = (ushort)ItemWidth(I);
				// The next tab starts after this one plus one overlap. For example, with StartX
				// 14, overlap 9 and widths 40 and 50, the tabs start at 14 and 63 and the next
				// offset is 122.
				XOffset += TempTab.Size + FTabOverlap;
				if (XOffset <= EndX || !Reveal)
				{
					FPositions.Add(TempTab);
					I++;
				}
				// FTabRecs receives every measured tab, including one that did not fit.
				FTabRecs.Add(TempTab);
			}
			// ShrinkToFit: measure the remaining tabs too, then shrink the widest group of tabs
			// until the total overflow is gone.
			if (FShrinkToFit && I < Tabs.Count)
			{
				I++;
				for (; I < Tabs.Count; I++)
				{
					TempTab.StartPos = (ushort)XOffset;
					TempTab.Size = (ushort)ItemWidth(I);
					XOffset += TempTab.Size + FTabOverlap;
					FTabRecs.Add(TempTab);
				}
				// Overflow in pixels past EndX.
				TotalWidth = XOffset - EndX;
				FTabRecs.Sort(new Elrevia.Vcl.Classes.TListSortCompare(Unit.CompareTabSizes));
				int J;
				// Each round takes J, the number of leading entries that share the first entry's
				// size. The step is the gap to the next different size, capped at the remaining
				// overflow, or the whole overflow if all sizes are equal. The step is split among
				// the J entries, at least 1 pixel each. For example, sizes 60,60,40 with overflow
				// 30 shrink to 50,50 and then to 45,45.
				while ((TotalWidth > 0) && (FTabRecs.Count > 0))
				{
					TempTab = (TTabPos)FTabRecs[0];
					ShrinkWidth = TotalWidth;
					J = 1;
					for (K = 1; K <= FTabRecs.Count - 1; K++)
					{
						TTabPos Temp = (TTabPos)FTabRecs[K];
						if (TempTab.Size != Temp.Size)
						{
							ShrinkWidth = Elrevia.Vcl.Math.Unit.Min((TempTab.Size - Temp.Size), TotalWidth);
							break;
						}
						J += 1;
					}
					// Integer division can round a share down to 0, so the maximum with 1 keeps
					// each round shrinking.
					ShrinkWidth = Elrevia.Vcl.Math.Unit.Max(1, ShrinkWidth / J);
					for (K = 0; K <= J - 1; K++)
					{
						TempTab = (TTabPos)FTabRecs[K];
						TempTab.Size = (ushort)(TempTab.Size - ShrinkWidth);
						FTabRecs[K] = TempTab;
						TotalWidth -= ShrinkWidth;
						if (TotalWidth <= 0)
							break;
					}
				}
				// After shrinking, the first entry's size caps every tab's width, and positions
				// are rebuilt from IFirstIndex using that cap.
				if (FTabRecs.Count > 0)
				{
					ShrinkWidth = ((TTabPos)FTabRecs[0]).Size;
					FPositions.Clear();
					XOffset = StartX;
					I = IFirstIndex;
					while (XOffset < EndX && I < Tabs.Count)
					{
						TempTab.StartPos = (ushort)XOffset;
						TempTab.Size = (ushort)Elrevia.Vcl.Math.Unit.Min(ItemWidth(I), ShrinkWidth);
						XOffset += TempTab.Size + FTabOverlap;
						if (XOffset <= EndX)
						{
							FPositions.Add(TempTab);
							I++;
						}
					}
				}
			}
			// Count of tabs placed, relative to IFirstIndex.
			Result = I - IFirstIndex;
			return Result;
		}
		
		/// <summary>
		/// The scroller starts hidden with an empty range. DoCalcTabRecs sets its range and shows
		/// it when tabs overflow.
		/// </summary>
		internal void _CreateScroller()
		{
			FScroller = new TScroller(this);
			TScroller Temp = FScroller;
			Temp.Parent = this;
			Temp.Top = 3;
			Temp.Min = 0;
			Temp.Max = 0;
			Temp.Position = 0;
			Temp.Visible = false;
			// Scroller clicks set FirstIndex through ScrollerResponse.
			Temp.set_OnClick(new Elrevia.Vcl.Classes.TNotifyEvent(ScrollerResponse));
		}
		
		internal void _CreateBitmaps()
		{
			FTabsBitmap = new Elrevia.Vcl.Graphics.TBitmap();
			FTabsBitmapAlt = new Elrevia.Vcl.Graphics.TBitmap();
		}
		
		internal void _DestroyBitmaps()
		{
			FTabsBitmap.Free();
			FTabsBitmapAlt.Free();
			Elrevia.Delphi.TObjectHelper.Free(FTabsBitmapMask);
		}
		
		/// <summary>
		/// Recomputes FTabHeight from the style, font and images, then replaces FTabsBitmapMask
		/// with a new list sized to one edge.
		/// </summary>
		internal void _GetCurrentTheme()
		{
			FTabsBitmap.Canvas.Font = Font;
			int OldTabHeight = FTabHeight;
			int YOffs, W, H;
			Elrevia.Vcl.Controls.TImageList TempImageList;
			try
			{
				// Owner-draw uses the requested height. Other styles use the text height of "T"
				// plus 4, raised to the image height plus 4 when images are taller. For example,
				// 13-pixel text with 16-pixel images gives 20.
				if (FStyle == TTabStyle.tsOwnerDraw)
					FTabHeight = FOwnerDrawHeight;
				else
				{
					FTabHeight = FTabsBitmap.Canvas.TextHeight("T") + 4;
					if (FImages != null && FTabHeight < FImages.Height + 4)
						FTabHeight = FImages.Height + 4;
				}
				// YOffs is the last pixel row across the strip, where the edges end or, for top
				// and left placement, start.
				YOffs = (FTabHeight - 1);
				Elrevia.Vcl.ComCtrls.TTabPosition TabPosition = FTabPosition;
				// An edge image is FTabOverlap along the strip and FTabHeight across it, turned
				// for side positions.
				if (TabPosition < Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft)
				{
					W = FTabOverlap;
					H = FTabHeight;
				}
				else
				{
					W = FTabHeight;
					H = FTabOverlap;
				}
				TempImageList = new Elrevia.Vcl.Controls.TImageList(W, H);
			}
			catch
			{
				FTabHeight = OldTabHeight;
				throw;
			}
			// The old list is freed only after the new one exists.
			Elrevia.Delphi.TObjectHelper.Free(FTabsBitmapMask);
			FTabsBitmapMask = TempImageList;
			// The modern styles draw their edges directly, so they get an empty image list.
			if (FStyle != TTabStyle.tsModernTabs && FStyle != TTabStyle.tsModernPopout)
			{
				Elrevia.Vcl.Graphics.TBitmap ImageEdge = new Elrevia.Vcl.Graphics.TBitmap();
				try
				{
					ImageEdge.Width = W;
					ImageEdge.Height = H;
					// Each edge image is first filled with this color, which AddMasked treats as
					// transparent, so only the drawn edge shapes remain.
					Elrevia.Vcl.Graphics.TColor TransparentColor = (Elrevia.Vcl.Graphics.TColor)32896;/*clOlive*/
					TEdgeRec TheEdgeRec = new TEdgeRec();
					Elrevia.Vcl.ComCtrls.TTabPosition TempIsExpr1 = FTabPosition;
					// TEdgeRec runs from the tab's base row Y toward YEnd, stepping YMod. Tabs
					// placed at the bottom or right go from 0 down to YOffs, and the others go the
					// other way.
					if (TempIsExpr1 == Elrevia.Vcl.ComCtrls.TTabPosition.tpBottom || TempIsExpr1 == Elrevia.Vcl.ComCtrls.TTabPosition.tpRight)
					{
						TheEdgeRec.Y = 0;
						TheEdgeRec.YMod = 1;
						TheEdgeRec.YEnd = YOffs;
					}
					else
					{
						TheEdgeRec.Y = YOffs;
						TheEdgeRec.YMod = -1;
						TheEdgeRec.YEnd = 0;
					}
					TEdgePart EdgePart = TEdgePart.epSelectedLeft;
					// One image per TEdgePart, in enum order, so the index of each image in the
					// list equals its part's ordinal.
					do
					{
						Elrevia.Vcl.Graphics.TCanvas Cnvs = ImageEdge.Canvas;
						Cnvs.Brush.Color = TransparentColor;
						Cnvs.Brush.Style = Elrevia.Vcl.Graphics.TBrushStyle.bsSolid;
						Cnvs.FillRect(Elrevia.Vcl.Types.Unit.Rect(0, 0, W, H));
						switch (EdgePart)
						{
							case TEdgePart.epSelectedLeft:
								DrawSelectedLeft(ref TheEdgeRec, this, ImageEdge.Canvas);
								break;
							
							case TEdgePart.epUnselectedLeft:
								DrawUnselectedLeft(ref TheEdgeRec, this, ImageEdge.Canvas);
								break;
							
							case TEdgePart.epSelectedRight:
								DrawSelectedRight(ref TheEdgeRec, this, ImageEdge.Canvas);
								break;
							
							case TEdgePart.epUnselectedRight:
								DrawUnselectedRight(ref TheEdgeRec, this, ImageEdge.Canvas);
								break;
						}
						// The image's transparent fill becomes the mask, so drawing it later
						// leaves the tab bodies under the edge visible.
						FTabsBitmapMask.AddMasked(ImageEdge, TransparentColor);
						EdgePart++;
					} while (EdgePart <= TEdgePart.epUnselectedRight);
				}
				finally
				{
					ImageEdge.Free();
				}
			}
		}
		
		/// <summary>
		/// Moves FFirstIndex so the selected tab is in view. It does nothing under ShrinkToFit or
		/// when there are no tabs.
		/// </summary>
		internal void _AdjustTabPosition()
		{
			if (!FShrinkToFit && Tabs.Count > 0)
			{
				if (FVisibleTabs < Tabs.Count)
					DoCalcTabRecs();
				// Index is the last visible tab. When the selection is at or past it, FFirstIndex
				// is recomputed so that the selection closes the strip. When the selection is
				// before FFirstIndex, the selection becomes the first visible tab.
				int Index = FFirstIndex + FVisibleTabs - 1;
				if (Index > 0 && FTabIndex >= Index)
				{
					// Walks back from the selected tab to the lowest index whose tabs, up to and
					// including the selection, fit before the available end.
					FFirstIndex = FirstFittableTab(this, GetWideAvailableTab(this), StartMargin, Canvas, FTabIndex);
					Index = FFirstIndex + FVisibleTabs - 1;
					// If the selection still lies past the last visible tab, the strip moves
					// forward by one more tab.
					if (FTabIndex > Index)
						FFirstIndex++;
				}
				else
					if (FTabIndex >= 0 && FTabIndex < FFirstIndex)
						FFirstIndex = FTabIndex;
			}
		}
		
		/// <summary>
		/// The scroller position is the first visible tab index. The FirstIndex setter ignores
		/// values out of range.
		/// </summary>
		internal void ScrollerResponse(object Sender)
		{
			FirstIndex = ((TScroller)Sender).Position;
		}
		
		/// <summary>
		/// The edge images depend on SoftTop, so they are rebuilt.
		/// </summary>
		internal void _SetSoftTop(bool Value)
		{
			if (Value != SoftTop)
			{
				FSoftTop = Value;
				_GetCurrentTheme();
				Invalidate();
			}
		}
		
		/// <summary>
		/// Moves the change-link registration and the free notification from the old list to the
		/// new one, so edits to the images repaint the control and a freed list is dropped in
		/// Notification. The tab height depends on the image height, hence the theme rebuild.
		/// </summary>
		internal void _SetImages(Elrevia.Vcl.ImgList.TCustomImageList Value)
		{
			if (!object.Equals(Images, Value))
			{
				if (Images != null)
					Images.UnRegisterChanges(FImagesChangeLink);
				FImages = Value;
				if (Images != null)
				{
					Images.RegisterChanges(FImagesChangeLink);
					Images.FreeNotification(this);
				}
				_GetCurrentTheme();
				Invalidate();
			}
		}
		
		/// <summary>
		/// The scroller's length along the strip plus 4 pixels of spacing.
		/// </summary>
		internal int _GetScrollSize()
		{
			int Result;
			Elrevia.Vcl.ComCtrls.TTabPosition TabPosition = FTabPosition;
			if (TabPosition < Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft)
				Result = FScroller.Width + 4;
			else
				Result = FScroller.Height + 4;
			return Result;
		}
		
		internal void _SetShrinkToFit(bool Value)
		{
			if (FShrinkToFit != Value)
			{
				FShrinkToFit = Value;
				Invalidate();
			}
		}
		
		/// <summary>
		/// A new placement rotates the fonts, turns the scroller's orientation and rebuilds the
		/// edge images, whose width and height swap for side positions.
		/// </summary>
		internal void _SetTabPosition(Elrevia.Vcl.ComCtrls.TTabPosition Value)
		{
			if (FTabPosition != Value)
			{
				FTabPosition = Value;
				_SetupVerticalFont(Canvas);
				_SetupVerticalFont(FTabsBitmap.Canvas);
				Elrevia.Vcl.ComCtrls.TTabPosition TabPosition = FTabPosition;
				if (TabPosition < Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft)
					FScroller.ScrollOrientation = TScrollOrientation.soLeftRight;
				else
					FScroller.ScrollOrientation = TScrollOrientation.soUpDown;
				_GetCurrentTheme();
				Invalidate();
			}
		}
		
		/// <summary>
		/// Font orientation is in tenths of a degree: right-side text turns 270 degrees, left-side
		/// text 90 degrees, and horizontal placements use none.
		/// </summary>
		internal void _SetupVerticalFont(Elrevia.Vcl.Graphics.TCanvas Cnvs)
		{
			if (FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpRight)
				Cnvs.Font.Orientation = 2700;
			else
				if (FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft)
					Cnvs.Font.Orientation = 900;
				else
					Cnvs.Font.Orientation = 0;
		}
		
		/// <summary>
		/// Takes strip coordinates and swaps X and Y for side positions, so callers use one set of
		/// coordinates for every placement.
		/// </summary>
		internal void _DrawLine(Elrevia.Vcl.Graphics.TCanvas Cnvs, int X1, int Y1, int X2, int Y2)
		{
			int XY = 0;
			Elrevia.Vcl.ComCtrls.TTabPosition TabPosition = FTabPosition;
			if (TabPosition >= Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft && TabPosition <= Elrevia.Vcl.ComCtrls.TTabPosition.tpRight)
			{
				XY = X1;
				X1 = Y1;
				Y1 = XY;
				XY = X2;
				X2 = Y2;
				Y2 = XY;
			}
			Cnvs.MoveTo(X1, Y1);
			Cnvs.LineTo(X2, Y2);
		}
		
		internal void _ImageListChange(object Sender)
		{
			Invalidate();
		}
		
		/// <summary>
		/// Draws tsStandard, tsSoftTabs and tsOwnerDraw tabs. It fills the background, draws the
		/// base lines, then for each tab in the layout draws the leading edge, the filled body, the
		/// image and caption or OnDrawTab, the trailing edge on the last visible tab, and the outer
		/// line.
		/// </summary>
		internal void _DrawStandardTabs()
		{
			int Index, YStart, YLine, YTabLine, YMod, TotalSize, MinTextSize, ImageIndex;
			bool First, Last, Selected, SelectedPrev;
			TTabPos CurRec;
			TEdgeType BeginType, EndType;
			Elrevia.Vcl.Types.TRect TabRect;
			string Label;
			Elrevia.Vcl.Graphics.TCanvas TabCanvas, Cnvs;
			// YStart is the near side of the tab band, YLine the base line on the body side,
			// YTabLine the far side of the band, and YMod the direction away from the body.
			if (FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpBottom || FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpRight)
			{
				YStart = 0;
				YLine = 0;
				YTabLine = FTabHeight;
				YMod = 1;
			}
			else
				if (FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpTop)
				{
					YStart = ClientHeight - FTabHeight;
					YLine = ClientHeight - 1;
					YMod = -1;
					YTabLine = YStart - 1;
				}
				else
				{
					YStart = ClientWidth - FTabHeight;
					YLine = ClientWidth - 1;
					YMod = -1;
					YTabLine = YStart - 1;
				}
			if (FTabPosition < Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft)
				TotalSize = FTabsBitmap.Width;
			else
				TotalSize = FTabsBitmap.Height;
			TabCanvas = FTabsBitmap.Canvas;
			// With a brush bitmap, FillRect tiles FTabsBitmapAlt.
			TabCanvas.Brush.Bitmap = FTabsBitmapAlt;
			// When themes are active and ParentBackground is set, the parent paints into the
			// bitmap instead of the tile being used.
			if (Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled && ParentBackground)
				Perform(/*WM_ERASEBKGND*/0x0014, (int)FTabsBitmap.Canvas.Handle, 0);
			else
				TabCanvas.FillRect(Elrevia.Vcl.Types.Unit.Rect(0, 0, FTabsBitmap.Width, FTabsBitmap.Height));
			TabCanvas.Pen.Width = 1;
			TabCanvas.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777200);/*clBtnShadow*/
			_DrawLine(FTabsBitmap.Canvas, 0, YLine, TotalSize + 1, YLine);
			if (!FSoftTop)
			{
				TabCanvas.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777210);/*clWindowFrame*/
				_DrawLine(FTabsBitmap.Canvas, 0, YLine + YMod, TotalSize + 1, YLine + YMod);
			}
			// A caption is drawn only if the text area is at least as wide as "X..." or the whole
			// caption fits, so very narrow tabs stay blank.
			MinTextSize = TabCanvas.TextWidth("X...");
			for (Index = 0; Index <= FPositions.Count - 1; Index++)
			{
				CurRec = (TTabPos)FPositions[Index];
				First = Index == 0;
				// Last compares with FVisibleTabs, so only the final placed tab gets a closing
				// edge.
				Last = Index == (FVisibleTabs - 1);
				Selected = (Index + FFirstIndex) == FTabIndex;
				SelectedPrev = (Index + FFirstIndex - 1) == FTabIndex;
				EndType = TEdgeType.etNone;
				if (Last)
				{
					if (Selected)
						EndType = TEdgeType.etLastIsSel;
					else
						EndType = TEdgeType.etLastNotSel;
				}
				// Every tab gets a leading edge, whose kind depends on whether this tab or the
				// previous one is selected.
				if (First)
				{
					if (Selected)
						BeginType = TEdgeType.etFirstIsSel;
					else
						BeginType = TEdgeType.etFirstNotSel;
				}
				else if (SelectedPrev)
					BeginType = TEdgeType.etSelToNotSel;
				else if (Selected)
					BeginType = TEdgeType.etNotSelToSel;
				else
					BeginType = TEdgeType.etNotSelToNotSel;
				if (BeginType != TEdgeType.etNone)
					_DrawHorizEdge(CurRec.StartPos - FTabOverlap, YStart, FTabHeight - 1, BeginType);
				if (FTabPosition < Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft)
					TabRect = Elrevia.Vcl.Types.Unit.Rect(CurRec.StartPos, YStart, CurRec.StartPos + CurRec.Size, YStart + FTabHeight);
				else
					TabRect = Elrevia.Vcl.Types.Unit.Rect(YStart, CurRec.StartPos, YStart + FTabHeight, CurRec.StartPos + CurRec.Size);
				if (Selected)
					FTabsBitmap.Canvas.Brush.Color = SelectedColor;
				else
					FTabsBitmap.Canvas.Brush.Color = UnselectedColor;
				FTabsBitmap.Canvas.FillRect(TabRect);
				if (FStyle == TTabStyle.tsOwnerDraw)
					DrawTab(FTabsBitmap.Canvas, TabRect, Index + FFirstIndex, Selected);
				else
				{
					Cnvs = FTabsBitmap.Canvas;
					if (FTabPosition < Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft)
					{
						TabRect.Top += 2;
						TabRect.Left += 1;
						TabRect.Right += 1;
					}
					else
					{
						// Right-side text is rotated 270 degrees, so the text area starts one text
						// height further in.
						if (FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpRight)
							TabRect.Left += (1 + Cnvs.TextHeight("X"));
						else
						{
							// Left-side text reads upward, so its origin moves to the far end of
							// the tab.
							TabRect.Left += 2;
							TabRect.Top += CurRec.Size;
						}
						TabRect.Right = TabRect.Left + CurRec.Size;
						TabRect.Bottom = TabRect.Top + FTabHeight;
					}
					if (FImages != null)
					{
						ImageIndex = GetImageIndex(Index + FFirstIndex);
						if (ImageIndex > -1 && ImageIndex < FImages.Count)
						{
							if (FTabPosition < Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft)
							{
								FImages.Draw(FTabsBitmap.Canvas, TabRect.Left, TabRect.Top, ImageIndex, true);
								TabRect.Left += (2 + FImages.Width);
								TabRect.Top += 2;
							}
							else
								if (FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpRight)
								{
									FImages.Draw(FTabsBitmap.Canvas, TabRect.Left - Cnvs.TextHeight("X"), TabRect.Top, ImageIndex, true);
									TabRect.Top += (2 + FImages.Height);
									TabRect.Right -= FImages.Height;
									TabRect.Left += 2;
								}
								else
								{
									FImages.Draw(FTabsBitmap.Canvas, TabRect.Left, TabRect.Top - FImages.Height, ImageIndex, true);
									TabRect.Top -= (2 + FImages.Height);
									TabRect.Right -= FImages.Height;
									TabRect.Left += 2;
								}
						}
					}
					Label = this.Tabs.get_Strings(Index + FFirstIndex);
					if (TabRect.Right - TabRect.Left >= MinTextSize || Cnvs.TextWidth(Label) <= TabRect.Right - TabRect.Left)
						Cnvs.TextRect(ref TabRect, ref Label, Elrevia.Vcl.Graphics.TTextFormat.tfEndEllipsis | Elrevia.Vcl.Graphics.TTextFormat.tfNoClip);
				}
				// The trailing edge sits in the gap after the tab.
				if (EndType != TEdgeType.etNone)
					_DrawHorizEdge(CurRec.StartPos + CurRec.Size, YStart, FTabHeight - 1, EndType);
				Cnvs = FTabsBitmap.Canvas;
				if (FStyle == TTabStyle.tsSoftTabs)
					Cnvs.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777200);/*clBtnShadow*/
				else
					Cnvs.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777210);/*clWindowFrame*/
				// Line along the tab's outer side, softer in soft-tab style.
				_DrawLine(FTabsBitmap.Canvas, CurRec.StartPos, YTabLine - YMod, CurRec.StartPos + CurRec.Size, YTabLine - YMod);
				// Unselected tabs get base lines across their bottom so they appear behind the
				// body. The selected tab stays open toward the body.
				if (!Selected)
				{
					if (SoftTop)
						Cnvs.Pen.Color = BackgroundColor;
					else
						Cnvs.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777210);/*clWindowFrame*/
					_DrawLine(FTabsBitmap.Canvas, CurRec.StartPos, YLine + YMod, CurRec.StartPos + CurRec.Size, YLine + YMod);
					Cnvs.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777200);/*clBtnShadow*/
					_DrawLine(FTabsBitmap.Canvas, CurRec.StartPos, YLine, CurRec.StartPos + CurRec.Size + 1, YLine);
				}
			}
		}
		
		/// <summary>
		/// Flat style: fills the bitmap with a lightened button face and draws a double base line.
		/// Only the selected tab is framed, with lines reaching half an overlap into each gap, and
		/// filled with SelectedColor. Other tabs get a short separator unless the next tab is the
		/// selected one.
		/// </summary>
		internal void _DrawModernTabs()
		{
			int YStart, YLine, TotalSize, EdgeWidth, MinTextSize, Index, ImageIndex;
			TTabPos TempTab;
			bool Selected, SelectedNext, HasImage;
			Elrevia.Vcl.Types.TRect TabRect;
			string Label;
			Elrevia.Vcl.Graphics.TCanvas Cnvs, TabCanvas;
			if (FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpBottom || FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpRight)
			{
				YStart = 2;
				YLine = 1;
			}
			else
				if (FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpTop)
				{
					YStart = ClientHeight - FTabHeight - 2;
					YLine = ClientHeight - 2;
				}
				else
				{
					YStart = ClientWidth - FTabHeight - 2;
					YLine = ClientWidth - 2;
				}
			if (FTabPosition < Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft)
				TotalSize = FTabsBitmap.Width;
			else
				TotalSize = FTabsBitmap.Height;
			TabCanvas = FTabsBitmap.Canvas;
			TabCanvas.Brush.Color = Elrevia.Vcl.GraphUtil.Unit.GetHighLightColor((Elrevia.Vcl.Graphics.TColor)(-16777201)/*clBtnFace*/, 33);
			TabCanvas.Pen.Width = 1;
			TabCanvas.Pen.Color = BackgroundColor;
			TabRect = Elrevia.Vcl.Types.Unit.Rect(0, 0, FTabsBitmap.Width, FTabsBitmap.Height);
			TabCanvas.Rectangle(TabRect);
			_DrawLine(FTabsBitmap.Canvas, 0, YLine, TotalSize, YLine);
			if (FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpBottom || FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpRight)
				YLine += 1;
			else
				YLine -= 1;
			TabCanvas.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777210);/*clWindowFrame*/
			_DrawLine(FTabsBitmap.Canvas, 0, YLine, TotalSize, YLine);
			MinTextSize = TabCanvas.TextWidth("X...");
			// Half the overlap, so the default of 9 gives 4 pixels on each side of the selected
			// tab.
			EdgeWidth = FTabOverlap / 2;
			for (Index = 0; Index <= FPositions.Count - 1; Index++)
			{
				TempTab = (TTabPos)FPositions[Index];
				Selected = (Index + FFirstIndex) == FTabIndex;
				SelectedNext = (Index + FFirstIndex + 1) == FTabIndex;
				// The selected frame also covers the separator of the tab before it, which is why
				// that separator is skipped.
				if (Selected)
				{
					FTabsBitmap.Canvas.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777210);/*clWindowFrame*/
					_DrawLine(FTabsBitmap.Canvas, TempTab.StartPos - EdgeWidth + 1, YStart, TempTab.StartPos - EdgeWidth + 1, YStart + FTabHeight);
					FTabsBitmap.Canvas.Pen.Color = Elrevia.Vcl.GraphUtil.Unit.GetHighLightColor(SelectedColor, 19);
					_DrawLine(FTabsBitmap.Canvas, TempTab.StartPos - EdgeWidth + 2, YStart, TempTab.StartPos - EdgeWidth + 2, YStart + FTabHeight);
					FTabsBitmap.Canvas.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777210);/*clWindowFrame*/
					if (FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpBottom || FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpRight)
						_DrawLine(FTabsBitmap.Canvas, TempTab.StartPos + 1 - EdgeWidth, YStart + FTabHeight - 1, TempTab.StartPos + TempTab.Size + 1 + EdgeWidth, YStart + FTabHeight - 1);
					else
						_DrawLine(FTabsBitmap.Canvas, TempTab.StartPos + 1 - EdgeWidth + 1, YStart, TempTab.StartPos + TempTab.Size + 1 + EdgeWidth, YStart);
					_DrawLine(FTabsBitmap.Canvas, TempTab.StartPos + TempTab.Size + EdgeWidth, YStart, TempTab.StartPos + TempTab.Size + EdgeWidth, YStart + FTabHeight - 1);
					FTabsBitmap.Canvas.Brush.Color = SelectedColor;
					if (FTabPosition < Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft)
						TabRect = Elrevia.Vcl.Types.Unit.Rect(TempTab.StartPos + 2 - EdgeWidth, YStart, TempTab.StartPos + TempTab.Size + EdgeWidth, YStart + FTabHeight - 1);
					else
						TabRect = Elrevia.Vcl.Types.Unit.Rect(YStart, TempTab.StartPos + 2 - EdgeWidth, YStart + FTabHeight - 1, TempTab.StartPos + TempTab.Size + EdgeWidth);
					if (FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpTop)
					{
						TabRect.Left += 1;
						TabRect.Top += 1;
						TabRect.Bottom += 1;
					}
					else if (FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft)
					{
						TabRect.Left += 1;
						TabRect.Top += 1;
						TabRect.Right += 1;
					}
					else if (FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpRight)
						TabRect.Top += 1;
					else
						TabRect.Left += 1;
					FTabsBitmap.Canvas.FillRect(TabRect);
				}
				else if (!SelectedNext)
				{
					// Separator after the tab, inset 3 and 2 pixels from the band's ends.
					FTabsBitmap.Canvas.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777200);/*clBtnShadow*/
					_DrawLine(FTabsBitmap.Canvas, TempTab.StartPos + TempTab.Size + EdgeWidth, YStart + 3, TempTab.StartPos + TempTab.Size + EdgeWidth, YStart + FTabHeight - 1 - 2);
				}
				if (FTabPosition < Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft)
					TabRect = Elrevia.Vcl.Types.Unit.Rect(TempTab.StartPos, YStart, TempTab.StartPos + TempTab.Size, YStart + FTabHeight);
				else
					TabRect = Elrevia.Vcl.Types.Unit.Rect(YStart, TempTab.StartPos, YStart + FTabHeight, TempTab.StartPos + TempTab.Size);
				Cnvs = FTabsBitmap.Canvas;
				Cnvs.Brush.Style = Elrevia.Vcl.Graphics.TBrushStyle.bsClear;
				if (FTabPosition < Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft)
				{
					TabRect.Top += 2;
					TabRect.Left += 1;
					TabRect.Right += 1;
				}
				else
				{
					if (FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpRight)
						TabRect.Left += (1 + Cnvs.TextHeight("X"));
					else
					{
						TabRect.Left += 2;
						TabRect.Top += TempTab.Size;
					}
					TabRect.Right = TabRect.Left + TempTab.Size + 2;
					TabRect.Bottom = TabRect.Top + FTabHeight;
				}
				if (FImages != null)
				{
					ImageIndex = GetImageIndex(Index + FFirstIndex);
					HasImage = ImageIndex > -1 && ImageIndex < FImages.Count;
					if (FTabPosition < Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft)
					{
						// The image is drawn only if it leaves room after it in the text area.
						if (HasImage && ((TabRect.Left + 2 + FImages.Width) < TabRect.Right))
						{
							FImages.Draw(FTabsBitmap.Canvas, TabRect.Left, TabRect.Top, ImageIndex, true);
							TabRect.Left += (2 + FImages.Width);
						}
						TabRect.Top += 2;
					}
					else
						if (FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpRight)
						{
							if (HasImage)
							{
								FImages.Draw(FTabsBitmap.Canvas, TabRect.Left - Cnvs.TextHeight("X") + 2, TabRect.Top, ImageIndex, true);
								TabRect.Top += (2 + FImages.Height);
								TabRect.Right -= FImages.Height;
							}
							TabRect.Left += 2;
						}
						else
						{
							if (HasImage)
							{
								FImages.Draw(FTabsBitmap.Canvas, TabRect.Left, TabRect.Top - FImages.Height, ImageIndex, true);
								TabRect.Top -= (2 + FImages.Height);
								TabRect.Right -= FImages.Height;
							}
							TabRect.Left += 2;
						}
				}
				Label = this.Tabs.get_Strings(Index + FFirstIndex);
				if (TabRect.Right - TabRect.Left >= MinTextSize || Cnvs.TextWidth(Label) <= TabRect.Right - TabRect.Left)
					Cnvs.TextRect(ref TabRect, ref Label, Elrevia.Vcl.Graphics.TTextFormat.tfEndEllipsis | Elrevia.Vcl.Graphics.TTextFormat.tfNoClip);
			}
		}
		
		/// <summary>
		/// Popout style: every tab is a bordered rectangle that reaches half an overlap into each
		/// gap, filled with the button face. The selected tab is filled with the highlight color
		/// and extended one pixel toward the body.
		/// </summary>
		internal void _DrawModernPopoutTabs()
		{
			int YStart, EdgeWidth, MinTextSize, Index, ImageIndex, ImageTop;
			TTabPos TempTab;
			bool Selected, HasImage;
			Elrevia.Vcl.Types.TRect TabRect;
			string Label;
			Elrevia.Vcl.Graphics.TCanvas Cnvs;
			if (FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpBottom || FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpRight)
				YStart = 0;
			else if (FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpTop)
				YStart = ClientHeight - FTabHeight;
			else
				YStart = ClientWidth - FTabHeight;
			FTabsBitmap.Canvas.Brush.Color = Elrevia.Vcl.GraphUtil.Unit.GetHighLightColor((Elrevia.Vcl.Graphics.TColor)(-16777201)/*clBtnFace*/, 33);
			TabRect = Elrevia.Vcl.Types.Unit.Rect(0, 0, FTabsBitmap.Width, FTabsBitmap.Height);
			FTabsBitmap.Canvas.FillRect(TabRect);
			MinTextSize = FTabsBitmap.Canvas.TextWidth("X...");
			EdgeWidth = FTabOverlap / 2;
			FTabsBitmap.Canvas.Pen.Width = 1;
			for (Index = 0; Index <= FPositions.Count - 1; Index++)
			{
				TempTab = (TTabPos)FPositions[Index];
				Selected = (Index + FFirstIndex) == FTabIndex;
				if (FTabPosition < Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft)
					TabRect = Elrevia.Vcl.Types.Unit.Rect(TempTab.StartPos - EdgeWidth, YStart, TempTab.StartPos + TempTab.Size + 2 + EdgeWidth, YStart + FTabHeight);
				else
					TabRect = Elrevia.Vcl.Types.Unit.Rect(YStart, TempTab.StartPos - EdgeWidth, YStart + FTabHeight, TempTab.StartPos + TempTab.Size + 2 + EdgeWidth);
				// Growing the selected tab toward the body side makes it stand out from its
				// neighbours.
				if (Selected)
				{
					switch (FTabPosition)
					{
						case Elrevia.Vcl.ComCtrls.TTabPosition.tpTop:
							TabRect.Top -= 1;
							break;
						
						case Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft:
							TabRect.Left -= 1;
							break;
						
						case Elrevia.Vcl.ComCtrls.TTabPosition.tpBottom:
							TabRect.Bottom += 1;
							break;
						
						case Elrevia.Vcl.ComCtrls.TTabPosition.tpRight:
							TabRect.Right += 1;
							break;
					}
				}
				Cnvs = FTabsBitmap.Canvas;
				Cnvs.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777200);/*clBtnShadow*/
				Cnvs.Pen.Width = 1;
				// The next line sets only the fill color. Rectangle draws the border with the
				// shadow pen set above.
				if (Selected)
					Cnvs.Brush.Color = (Elrevia.Vcl.Graphics.TColor)(-16777196);/*clBtnHighlight*/
				else
					Cnvs.Brush.Color = (Elrevia.Vcl.Graphics.TColor)(-16777201);/*clBtnFace*/
				Cnvs.Rectangle(TabRect);
				Cnvs.Brush.Style = Elrevia.Vcl.Graphics.TBrushStyle.bsClear;
				if (Selected)
				{
					if (FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpRight)
						TabRect.Left += 1;
					else if (FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpBottom)
						TabRect.Top += 1;
				}
				if (FTabPosition < Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft)
				{
					TabRect.Top += 1;
					TabRect.Left += 3;
				}
				else
				{
					TabRect.Top += 2;
					if (FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpRight)
						TabRect.Left += (1 + Cnvs.TextHeight("X"));
					else
					{
						TabRect.Left += 2;
						TabRect.Top += TempTab.Size + EdgeWidth;
					}
					TabRect.Right = TabRect.Left + TempTab.Size + EdgeWidth;
					TabRect.Bottom = TabRect.Top + FTabHeight;
				}
				if (FImages != null)
				{
					ImageIndex = GetImageIndex(Index + FFirstIndex);
					HasImage = ImageIndex > -1 && ImageIndex < FImages.Count;
					if (FTabPosition < Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft)
					{
						if (HasImage)
						{
							FImages.Draw(FTabsBitmap.Canvas, TabRect.Left, TabRect.Top + 1, ImageIndex, true);
							TabRect.Left += (2 + FImages.Width);
						}
						TabRect.Top += 2;
					}
					else
						if (FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpRight)
						{
							if (HasImage)
							{
								FImages.Draw(FTabsBitmap.Canvas, TabRect.Left - Cnvs.TextHeight("X") + 2, TabRect.Top, ImageIndex, true);
								TabRect.Top += (2 + FImages.Height);
								TabRect.Right -= FImages.Height;
							}
							TabRect.Left += 2;
						}
						else
						{
							ImageTop = TabRect.Top - FImages.Height;
							// On left placement the image is skipped if it would start before the
							// far end of the tab.
							if (HasImage && ImageTop >= TabRect.Top - TempTab.Size - EdgeWidth)
							{
								FImages.Draw(FTabsBitmap.Canvas, TabRect.Left, ImageTop, ImageIndex, true);
								TabRect.Top -= (2 + FImages.Height);
								TabRect.Right -= FImages.Height;
							}
							TabRect.Left += 2;
						}
				}
				Label = this.Tabs.get_Strings(Index + FFirstIndex);
				if (TabRect.Right - TabRect.Left >= MinTextSize || Cnvs.TextWidth(Label) <= TabRect.Right - TabRect.Left)
					Cnvs.TextRect(ref TabRect, ref Label, Elrevia.Vcl.Graphics.TTextFormat.tfEndEllipsis | Elrevia.Vcl.Graphics.TTextFormat.tfNoClip);
			}
		}
		
		/// <summary>
		/// Needs a window handle. Without one, the layout and scroller keep their previous state.
		/// </summary>
		internal void DoCalcTabRecs()
		{
			if (HandleAllocated())
			{
				int StartX, EndX, TotalSize, OldVisibleTabs;
				if (FTabPosition < Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft)
				{
					FTabsBitmap.Width = ClientWidth;
					// The bitmap is at least FTabHeight + 5 across the strip, so the tabs fit even
					// in a smaller client area.
					if (ClientHeight < FTabHeight + 5)
						FTabsBitmap.Height = FTabHeight + 5;
					else
						FTabsBitmap.Height = ClientHeight;
					// The layout length comes from the control's outer Width or Height, and the
					// scroller is placed 2 pixels from its end.
					TotalSize = Width;
					FScroller.Left = TotalSize - FScroller.Width - 2;
					FScroller.Top = 3;
				}
				else
				{
					FTabsBitmap.Height = ClientHeight;
					if (ClientWidth < FTabHeight + 5)
						FTabsBitmap.Width = FTabHeight + 5;
					else
						FTabsBitmap.Width = ClientWidth;
					TotalSize = Height;
					FScroller.Top = TotalSize - FScroller.Height - 2;
					if (FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpRight)
						FScroller.Left = 3;
					else
						FScroller.Left = Width - FScroller.Width - 2;
				}
				_SetupVerticalFont(Canvas);
				FTabsBitmap.Canvas.Font = Canvas.Font;
				StartX = StartMargin + FTabOverlap;
				EndX = TotalSize - EndMargin;
				// The first pass, with Reveal true, counts the tabs that fit fully. If some do not
				// and AutoScroll is on, the strip is shortened by the scroller and laid out again
				// with Reveal false, so a partly visible tab shows before the scroller.
				FVisibleTabs = _CalcTabRecs(StartX, EndX, FTabsBitmap.Canvas, FFirstIndex, true);
				// _ScrollerNeeded reads the FVisibleTabs value just computed.
				if (_ScrollerNeeded())
				{
					EndX -= _GetScrollSize();
					OldVisibleTabs = FVisibleTabs;
					FVisibleTabs = _CalcTabRecs(StartX, EndX, FTabsBitmap.Canvas, FFirstIndex, false);
					FScroller.Visible = true;
					Elrevia.Vcl.Windows.Unit.ShowWindow(FScroller.Handle, /*SW_SHOW*/5);
					FScroller.Min = 0;
					// Max is the tab count minus the tabs that fit fully in the first pass, so the
					// scroller can bring the last tab into view. For example, 10 tabs of which 6
					// fit give a range of 0 to 4.
					FScroller.Max = Tabs.Count - OldVisibleTabs;
					FScroller.Position = FFirstIndex;
				}
				else if (FVisibleTabs >= Tabs.Count)
				{
					// Hidden only when every tab fits. With AutoScroll off, the scroller stays as
					// _SetAutoScroll left it.
					FScroller.Visible = false;
					Elrevia.Vcl.Windows.Unit.ShowWindow(FScroller.Handle, /*SW_HIDE*/0);
				}
				// After WMSize has moved FirstIndex, the selection is brought back into view once
				// and the layout is redone, revealing a partial tab only when the scroller is
				// visible.
				if (FNeedAdjustment)
				{
					FNeedAdjustment = false;
					_AdjustTabPosition();
					FVisibleTabs = _CalcTabRecs(StartX, EndX, FTabsBitmap.Canvas, FFirstIndex, !FScroller.Visible);
				}
			}
		}
		
		/// <summary>
		/// Uses FVisibleTabs from the most recent layout pass.
		/// </summary>
		internal bool _ScrollerNeeded()
		{
			return AutoScroll && FVisibleTabs < Tabs.Count;
		}
		
		/// <summary>
		/// Draws a polygon or a polyline in strip coordinates, using the placement of the TTabSet
		/// argument.
		/// </summary>
		static private void DrawVertical(TTabSet Cnvs, Elrevia.Vcl.Graphics.TCanvas A, bool Filled, params Elrevia.Vcl.Types.TPoint[] Points)
		{
			int I;
			int TempY;
			Elrevia.Vcl.ComCtrls.TTabPosition TabPosition = Cnvs.FTabPosition;
			if (TabPosition >= Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft && TabPosition <= Elrevia.Vcl.ComCtrls.TTabPosition.tpRight)
			{
				// Swaps the coordinates in the Points array itself, so each caller passes a fresh
				// array.
				for (I = 0; I <= (Points != null ? Points.Length : 0) - 1; I++)
				{
					TempY = Points[I].X;
					Points[I].X = Points[I].Y;
					Points[I].Y = TempY;
				}
			}
			if (Filled)
				A.Polygon(Points);
			else
				A.Polyline(Points);
		}
		
		/// <summary>
		/// Draws the left edge of an unselected tab into an image FTabOverlap wide: a shadow line
		/// on the base row, the slope filled with UnselectedColor, then the outline. With SoftTop
		/// the row next to the base is painted in BackgroundColor and the outline skips it.
		/// </summary>
		static private void DrawUnselectedLeft(ref TEdgeRec TheEdgeRec, TTabSet Tabs, Elrevia.Vcl.Graphics.TCanvas Cnvs)
		{
			Cnvs.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777200);/*clBtnShadow*/
			DrawVertical(Tabs, Cnvs, false, Elrevia.Vcl.Types.Unit.Point(0, TheEdgeRec.Y), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap + 1, TheEdgeRec.Y));
			Cnvs.Pen.Color = Tabs.UnselectedColor;
			Cnvs.Brush.Color = Tabs.UnselectedColor;
			DrawVertical(Tabs, Cnvs, true, Elrevia.Vcl.Types.Unit.Point(3, TheEdgeRec.Y + TheEdgeRec.YMod), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap - 1, TheEdgeRec.YEnd), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap, TheEdgeRec.YEnd), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap, TheEdgeRec.Y + TheEdgeRec.YMod), Elrevia.Vcl.Types.Unit.Point(3, TheEdgeRec.Y + TheEdgeRec.YMod));
			if (Tabs.SoftTop)
			{
				Cnvs.Pen.Color = Tabs.BackgroundColor;
				DrawVertical(Tabs, Cnvs, false, Elrevia.Vcl.Types.Unit.Point(4, TheEdgeRec.Y + TheEdgeRec.YMod), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap + 1, TheEdgeRec.Y + TheEdgeRec.YMod));
				if (Tabs.FStyle == TTabStyle.tsSoftTabs)
					Cnvs.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777200);/*clBtnShadow*/
				else
					Cnvs.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777210);/*clWindowFrame*/
				DrawVertical(Tabs, Cnvs, false, Elrevia.Vcl.Types.Unit.Point(3, TheEdgeRec.Y + TheEdgeRec.YMod), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap - 1, TheEdgeRec.YEnd), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap, TheEdgeRec.YEnd));
			}
			else
			{
				if (Tabs.FStyle == TTabStyle.tsSoftTabs)
					Cnvs.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777200);/*clBtnShadow*/
				else
					Cnvs.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777210);/*clWindowFrame*/
				DrawVertical(Tabs, Cnvs, false, Elrevia.Vcl.Types.Unit.Point(0, TheEdgeRec.Y + TheEdgeRec.YMod), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap + 1, TheEdgeRec.Y + TheEdgeRec.YMod), Elrevia.Vcl.Types.Unit.Point(3, TheEdgeRec.Y + TheEdgeRec.YMod), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap - 1, TheEdgeRec.YEnd), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap, TheEdgeRec.YEnd));
			}
		}
		
		/// <summary>
		/// Draws the left edge of the selected tab: the slope filled with SelectedColor, then,
		/// outside soft-tab style, a short shadow on the base row and a highlight along the slope
		/// before the outline.
		/// </summary>
		static private void DrawSelectedLeft(ref TEdgeRec TheEdgeRec, TTabSet Tabs, Elrevia.Vcl.Graphics.TCanvas Cnvs)
		{
			Cnvs.Pen.Color = Tabs.SelectedColor;
			Cnvs.Brush.Color = Tabs.SelectedColor;
			DrawVertical(Tabs, Cnvs, true, Elrevia.Vcl.Types.Unit.Point(3, TheEdgeRec.Y), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap - 1, TheEdgeRec.YEnd), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap, TheEdgeRec.YEnd), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap, TheEdgeRec.Y), Elrevia.Vcl.Types.Unit.Point(3, TheEdgeRec.Y));
			Cnvs.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777200);/*clBtnShadow*/
			if (Tabs.FStyle != TTabStyle.tsSoftTabs)
			{
				DrawVertical(Tabs, Cnvs, false, Elrevia.Vcl.Types.Unit.Point(0, TheEdgeRec.Y), Elrevia.Vcl.Types.Unit.Point(4, TheEdgeRec.Y));
				Cnvs.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777196);/*clBtnHighlight*/
				DrawVertical(Tabs, Cnvs, false, Elrevia.Vcl.Types.Unit.Point(4, TheEdgeRec.Y + TheEdgeRec.YMod), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap, TheEdgeRec.YEnd + 1));
				Cnvs.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777210);/*clWindowFrame*/
			}
			if (Tabs.SoftTop)
				DrawVertical(Tabs, Cnvs, false, Elrevia.Vcl.Types.Unit.Point(3, TheEdgeRec.Y + TheEdgeRec.YMod), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap - 1, TheEdgeRec.YEnd), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap, TheEdgeRec.YEnd));
			else
				DrawVertical(Tabs, Cnvs, false, Elrevia.Vcl.Types.Unit.Point(0, TheEdgeRec.Y + TheEdgeRec.YMod), Elrevia.Vcl.Types.Unit.Point(3, TheEdgeRec.Y + TheEdgeRec.YMod), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap - 1, TheEdgeRec.YEnd), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap, TheEdgeRec.YEnd));
		}
		
		/// <summary>
		/// Mirror of DrawUnselectedLeft for the right edge. The slope runs from FTabOverlap - 3
		/// back toward 0, and the shadow on the base row is drawn before and after the fill.
		/// </summary>
		static private void DrawUnselectedRight(ref TEdgeRec TheEdgeRec, TTabSet Tabs, Elrevia.Vcl.Graphics.TCanvas Cnvs)
		{
			Cnvs.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777200);/*clBtnShadow*/
			DrawVertical(Tabs, Cnvs, false, Elrevia.Vcl.Types.Unit.Point(-1, TheEdgeRec.Y), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap + 1, TheEdgeRec.Y));
			Cnvs.Pen.Color = Tabs.UnselectedColor;
			Cnvs.Brush.Color = Tabs.UnselectedColor;
			DrawVertical(Tabs, Cnvs, true, Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap - 3, TheEdgeRec.Y + TheEdgeRec.YMod), Elrevia.Vcl.Types.Unit.Point(1, TheEdgeRec.YEnd), Elrevia.Vcl.Types.Unit.Point(0, TheEdgeRec.YEnd), Elrevia.Vcl.Types.Unit.Point(0, TheEdgeRec.Y + TheEdgeRec.YMod), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap - 3, TheEdgeRec.Y + TheEdgeRec.YMod));
			Cnvs.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777200);/*clBtnShadow*/
			DrawVertical(Tabs, Cnvs, false, Elrevia.Vcl.Types.Unit.Point(-1, TheEdgeRec.Y), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap + 1, TheEdgeRec.Y));
			if (Tabs.SoftTop)
			{
				Cnvs.Pen.Color = Tabs.BackgroundColor;
				DrawVertical(Tabs, Cnvs, false, Elrevia.Vcl.Types.Unit.Point(0, TheEdgeRec.Y + TheEdgeRec.YMod), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap - 1, TheEdgeRec.Y + TheEdgeRec.YMod));
				if (Tabs.FStyle == TTabStyle.tsSoftTabs)
					Cnvs.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777200);/*clBtnShadow*/
				else
					Cnvs.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777210);/*clWindowFrame*/
				DrawVertical(Tabs, Cnvs, false, Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap - 2, TheEdgeRec.Y + TheEdgeRec.YMod), Elrevia.Vcl.Types.Unit.Point(2, TheEdgeRec.YEnd), Elrevia.Vcl.Types.Unit.Point(-1, TheEdgeRec.YEnd));
			}
			else
			{
				if (Tabs.FStyle == TTabStyle.tsSoftTabs)
					Cnvs.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777200);/*clBtnShadow*/
				else
					Cnvs.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777210);/*clWindowFrame*/
				DrawVertical(Tabs, Cnvs, false, Elrevia.Vcl.Types.Unit.Point(0, TheEdgeRec.Y + TheEdgeRec.YMod), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap + 1, TheEdgeRec.Y + TheEdgeRec.YMod), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap - 2, TheEdgeRec.Y + TheEdgeRec.YMod), Elrevia.Vcl.Types.Unit.Point(2, TheEdgeRec.YEnd), Elrevia.Vcl.Types.Unit.Point(-1, TheEdgeRec.YEnd));
			}
		}
		
		/// <summary>
		/// Mirror of DrawSelectedLeft for the right edge. In soft-tab style only a short shadow
		/// stub is drawn on the base row, otherwise a full shadow outline is drawn before the
		/// frame.
		/// </summary>
		static private void DrawSelectedRight(ref TEdgeRec TheEdgeRec, TTabSet Tabs, Elrevia.Vcl.Graphics.TCanvas Cnvs)
		{
			Cnvs.Pen.Color = Tabs.SelectedColor;
			Cnvs.Brush.Color = Tabs.SelectedColor;
			DrawVertical(Tabs, Cnvs, true, Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap - 3, TheEdgeRec.Y + TheEdgeRec.YMod), Elrevia.Vcl.Types.Unit.Point(2, TheEdgeRec.YEnd), Elrevia.Vcl.Types.Unit.Point(0, TheEdgeRec.YEnd), Elrevia.Vcl.Types.Unit.Point(0, TheEdgeRec.Y), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap + 1, TheEdgeRec.Y));
			Cnvs.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777200);/*clBtnShadow*/
			// _DrawLine applies the same X/Y swap as DrawVertical, so this stub lines up with the
			// polygon edges.
			if (Tabs.FStyle == TTabStyle.tsSoftTabs)
				Tabs._DrawLine(Cnvs, Tabs.FTabOverlap + 1, TheEdgeRec.Y, Tabs.FTabOverlap - 2, TheEdgeRec.Y);
			else
			{
				DrawVertical(Tabs, Cnvs, false, Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap + 1, TheEdgeRec.Y), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap - 3, TheEdgeRec.Y), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap - 3, TheEdgeRec.Y + TheEdgeRec.YMod), Elrevia.Vcl.Types.Unit.Point(1, TheEdgeRec.YEnd), Elrevia.Vcl.Types.Unit.Point(-1, TheEdgeRec.YEnd));
				Cnvs.Pen.Color = (Elrevia.Vcl.Graphics.TColor)(-16777210);/*clWindowFrame*/
			}
			if (Tabs.SoftTop)
			{
				DrawVertical(Tabs, Cnvs, false, Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap - 2, TheEdgeRec.Y + TheEdgeRec.YMod), Elrevia.Vcl.Types.Unit.Point(2, TheEdgeRec.YEnd), Elrevia.Vcl.Types.Unit.Point(-1, TheEdgeRec.YEnd));
			}
			else
			{
				DrawVertical(Tabs, Cnvs, false, Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap, TheEdgeRec.Y + TheEdgeRec.YMod), Elrevia.Vcl.Types.Unit.Point(Tabs.FTabOverlap - 2, TheEdgeRec.Y + TheEdgeRec.YMod), Elrevia.Vcl.Types.Unit.Point(2, TheEdgeRec.YEnd), Elrevia.Vcl.Types.Unit.Point(-1, TheEdgeRec.YEnd));
			}
		}
		
		/// <summary>
		/// Position along the strip where tabs must end: the control's length minus EndMargin, and
		/// minus the scroller when AutoScroll is on and fewer than Count - 1 tabs are visible.
		/// </summary>
		static private int GetWideAvailableTab(TTabSet TabSet)
		{
			int Result;
			if ((TabSet.FTabPosition) >= Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft)
				Result = TabSet.Height - TabSet.EndMargin;
			else
				Result = TabSet.Width - TabSet.EndMargin;
			// Uses FVisibleTabs from the last layout, which decides whether room is reserved for
			// the scroller.
			if (TabSet.AutoScroll && (TabSet.FVisibleTabs < (TabSet.Tabs.Count - 1)))
				Result -= TabSet._GetScrollSize();
			return Result;
		}
		
		/// <summary>
		/// Walks back from IFirstIndex, subtracting each tab's width plus overlap from XCur, and
		/// returns the lowest index from which the tabs up to IFirstIndex fit above StartX. For
		/// example, with XCur 200, StartX 5 and 49 pixels per tab, XCur goes 151, 102, 53, 4, and
		/// the result is IFirstIndex - 2. Without a handle it returns the current FFirstIndex.
		/// </summary>
		static private int FirstFittableTab(TTabSet TabSet, int XCur, int StartX, Elrevia.Vcl.Graphics.TCanvas Cnvs, int IFirstIndex)
		{
			int Result;
			int Ctr;
			if (TabSet.HandleAllocated())
			{
				Ctr = IFirstIndex;
				while (XCur >= StartX && Ctr >= 0)
				{
					int TabWidth = TabSet.ItemWidth(Ctr) + TabSet.FTabOverlap;
					XCur -= TabWidth;
					if (XCur >= StartX)
						Ctr -= 1;
				}
				// The last step either went below StartX or ran past index 0, so the index is
				// moved forward one place to the last tab that fit.
				if ((XCur < StartX) || (Ctr < 0))
					++Ctr;
			}
			else
				Ctr = TabSet.FFirstIndex;
			Result = Ctr;
			return Result;
		}
		
		/// <summary>
		/// Walks forward from IFirstIndex, adding each tab's width plus overlap to XCur. It returns
		/// the index after the last tab that ends by EndX, which from IFirstIndex 0 is the number
		/// of tabs that fit.
		/// </summary>
		static private int LastFittableTab(TTabSet TabSet, int XCur, int EndX, Elrevia.Vcl.Graphics.TCanvas Cnvs, int IFirstIndex)
		{
			int Result;
			int Ctr;
			Ctr = IFirstIndex;
			while (XCur < EndX && Ctr < TabSet.Tabs.Count)
			{
				XCur += TabSet.ItemWidth(Ctr) + TabSet.FTabOverlap;
				// A tab that crosses EndX is not counted, and the loop ends because XCur has
				// reached EndX.
				if (XCur <= EndX)
					Ctr += 1;
			}
			Result = Ctr;
			return Result;
		}
	}
}
