/*
 * Declares the tab set's state, its constructor and teardown, and its public surface: hit testing,
 * tab rectangles, width measurement, and the published properties and events. Tab layout lives in
 * FPositions, which DoCalcTabRecs fills with a start position and size for each tab drawn from
 * FFirstIndex onward. ItemAtPos and ItemRect read FPositions back, so their answers reflect the
 * last layout pass. Most property setters hand off to _Set methods that repaint and, where the
 * look changes, rebuild the edge images. Most events forward to the base control, but OnChange,
 * OnDrawTab, OnGetImageIndex and OnMeasureTab each keep a single handler in a field.
 */
namespace Elrevia.Vcl.Tabs
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using System;
	
	public partial class TTabSet : Elrevia.Vcl.Controls.TCustomControl
	{
		protected internal Elrevia.Vcl.Graphics.TColor FSelectedColor;
		protected internal Elrevia.Vcl.Graphics.TColor FUnselectedColor;
		protected internal Elrevia.Vcl.Graphics.TColor FBackgroundColor;
		protected internal bool FDitherBackground;
		/// <summary>
		/// Margins in pixels before the first tab and after the last one along the strip. Layout
		/// starts at StartMargin plus FTabOverlap.
		/// </summary>
		protected internal int FStartMargin;
		protected internal int FEndMargin;
		protected internal int FFirstIndex;
		protected internal TScroller FScroller;
		protected internal bool FAutoScroll;
		/// <summary>
		/// One TTabPos per tab in the current layout, holding its start and size along the strip.
		/// _CalcTabRecs rebuilds it; hit testing, ItemRect and every drawing style read it.
		/// </summary>
		protected internal Elrevia.Vcl.Classes.TList FPositions;
		/// <summary>
		/// Scratch list that _CalcTabRecs refills on each call. When shrinking, it holds the widths
		/// of all tabs.
		/// </summary>
		protected internal Elrevia.Vcl.Classes.TList FTabRecs;
		/// <summary>
		/// Strip height actually used for layout and drawing. _GetCurrentTheme derives it from the
		/// font, the image height, or FOwnerDrawHeight.
		/// </summary>
		protected internal int FTabHeight;
		/// <summary>
		/// Height requested through TabHeight. It is used directly only in tsOwnerDraw style.
		/// </summary>
		protected internal int FOwnerDrawHeight;
		protected internal Elrevia.Vcl.Classes.TStrings FTabs;
		protected internal int FTabIndex;
		/// <summary>
		/// Number of tabs placed by the last layout pass, as returned by _CalcTabRecs.
		/// </summary>
		protected internal int FVisibleTabs;
		protected internal bool FShrinkToFit;
		/// <summary>
		/// FTabsBitmap is the off-screen surface every style draws on. FTabsBitmapAlt is the 8x8
		/// background brush tile. FTabsBitmapMask holds the four masked edge images that
		/// _DrawHorizEdge places between tabs.
		/// </summary>
		protected internal Elrevia.Vcl.Graphics.TBitmap FTabsBitmap;
		protected internal Elrevia.Vcl.Graphics.TBitmap FTabsBitmapAlt;
		protected internal Elrevia.Vcl.Controls.TImageList FTabsBitmapMask;
		/// <summary>
		/// Width of the slanted edge between neighbouring tabs. Tabs are spaced by this amount, and
		/// hit testing extends each tab into it.
		/// </summary>
		protected internal int FTabOverlap;
		/// <summary>
		/// Set by WMSize so that the next DoCalcTabRecs runs _AdjustTabPosition once.
		/// </summary>
		protected internal bool FNeedAdjustment;
		protected internal Elrevia.Vcl.ComCtrls.TTabPosition FTabPosition;
		protected internal TTabChangeEvent FTabChange;
		protected internal Elrevia.Vcl.ImgList.TChangeLink FImagesChangeLink;
		protected internal TTabStyle FStyle;
		protected internal bool FSoftTop;
		protected internal Elrevia.Vcl.ImgList.TCustomImageList FImages;
		protected internal Elrevia.Vcl.ComCtrls.TTabGetImageEvent FOnGetImageIndex;
		protected internal TMeasureTabEvent FOnMeasureTab;
		protected internal TDrawTabEvent FOnDrawTab;
		
		public TTabSet(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			// csOpaque fits Paint, which covers the client area with FTabsBitmap.
			this.ControlStyle = Elrevia.Vcl.Controls.TControlStyle.csCaptureMouse | Elrevia.Vcl.Controls.TControlStyle.csOpaque | Elrevia.Vcl.Controls.TControlStyle.csDoubleClicks;
			this.Width = 185;
			this.Height = 21;
			FPositions = new Elrevia.Vcl.Classes.TList();
			FTabRecs = new Elrevia.Vcl.Classes.TList();
			// Provisional value. _GetCurrentTheme at the end of the constructor recomputes it.
			this.FTabHeight = 20;
			// CreateTabs is virtual, but the next line requires its result to be a TTabList.
			FTabs = CreateTabs();
			(FTabs as TTabList).FOwner = this;
			// The bitmaps must exist before _GetTabsBitmap and _GetCurrentTheme draw into them
			// below.
			_CreateBitmaps();
			_CreateScroller();
			// -1 means no tab is selected.
			FTabIndex = -1;
			FFirstIndex = 0;
			FVisibleTabs = 0;
			FStartMargin = 5;
			FEndMargin = 5;
			this.FTabPosition = Elrevia.Vcl.ComCtrls.TTabPosition.tpBottom;
			FImagesChangeLink = new Elrevia.Vcl.ImgList.TChangeLink();
			FImagesChangeLink.set_OnChange(new Elrevia.Vcl.Classes.TNotifyEvent(_ImageListChange));
			// Sets both the width of each edge image and the gap between tab bodies.
			this.FTabOverlap = 9;
			this.FSelectedColor = (Elrevia.Vcl.Graphics.TColor)(-16777201);/*clBtnFace*/
			this.FUnselectedColor = (Elrevia.Vcl.Graphics.TColor)(-16777211);/*clWindow*/
			this.FBackgroundColor = (Elrevia.Vcl.Graphics.TColor)(-16777201);/*clBtnFace*/
			this.FDitherBackground = true;
			// Draws the background tile from the background color and dither flag set above, so it
			// must come after them.
			_GetTabsBitmap(FTabsBitmapAlt);
			this.FAutoScroll = true;
			this.FStyle = TTabStyle.tsStandard;
			this.FOwnerDrawHeight = 20;
			// The font is set explicitly so the tabs do not follow the parent's font.
			// _GetCurrentTheme then sizes FTabHeight from it.
			ParentFont = false;
			Font.Name = Elrevia.Vcl.Graphics.Unit.DefFontData.Name;
			Font.Height = Elrevia.Vcl.Graphics.Unit.DefFontData.Height;
			Font.Style = default(Elrevia.Vcl.Graphics.TFontStyles);
			// Runs last because it reads the style, image list, position and font to compute
			// FTabHeight and build the edge images.
			this._GetCurrentTheme();
		}
		
		/// <summary>
		/// Frees the owned tab list, layout lists, bitmaps and image change link, and Disposed_
		/// makes any later call do nothing.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				// Each FreeAndNil works through a temporary object, and the result is cast back so
				// that the field ends up null.
				object TempTabs = FTabs as object;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempTabs);
				FTabs = TempTabs as Elrevia.Vcl.Classes.TStrings;
				object TempPositions = FPositions as object;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempPositions);
				FPositions = TempPositions as Elrevia.Vcl.Classes.TList;
				object TempTabRecs = FTabRecs as object;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempTabRecs);
				FTabRecs = TempTabRecs as Elrevia.Vcl.Classes.TList;
				_DestroyBitmaps();
				object TempChangeLink = FImagesChangeLink as object;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempChangeLink);
				FImagesChangeLink = TempChangeLink as Elrevia.Vcl.ImgList.TChangeLink;
				base.Dispose();
				this.Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Left empty, so the control reports no child components.
		/// </summary>
		public override void GetChildren(Elrevia.Vcl.Classes.TGetChildProc Proc, System.ComponentModel.Component Root)
		{
		}
		
		/// <summary>
		/// Returns the absolute index of the tab under Pos, given in client coordinates, or -1. It
		/// reads FPositions from the last layout pass.
		/// </summary>
		public int ItemAtPos(Elrevia.Vcl.Types.TPoint Pos, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool IgnoreTabHeight)
		{
			int Result;
			int I, X, X1, X2;
			TTabPos CurRec;
			Result = -1;
			// Points outside the client area never hit a tab.
			if (Pos.X >= 0 && Pos.X <= ClientWidth && Pos.Y >= 0 && Pos.Y <= ClientHeight)
			{
				int YCoord;
				// YCoord is where the tab band starts across the strip. For side positions X and Y
				// are swapped, so the rest of the method works along a single axis.
				switch (this.FTabPosition)
				{
					case Elrevia.Vcl.ComCtrls.TTabPosition.tpBottom:
						YCoord = 0;
						break;
					
					case Elrevia.Vcl.ComCtrls.TTabPosition.tpTop:
						YCoord = ClientHeight - FTabHeight;
						break;
					
					case Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft:
						X = Pos.X;
						Pos.X = Pos.Y;
						Pos.Y = X;
						// After the swap, Pos.Y runs across the width, so a left-side band starts
						// FTabHeight before the client width.
						YCoord = ClientWidth - FTabHeight;
						break;
					
					case Elrevia.Vcl.ComCtrls.TTabPosition.tpRight:
						X = Pos.X;
						Pos.X = Pos.Y;
						Pos.Y = X;
						YCoord = 0;
						break;
					
					default:
						YCoord = 0;
						break;
				}
				// IgnoreTabHeight skips the band test, so only the position along the strip
				// matters.
				if (IgnoreTabHeight || (Pos.Y >= YCoord && Pos.Y <= YCoord + FTabHeight))
				{
					// In the half of the band nearer YCoord each tab is widened by FTabOverlap/3
					// on both sides, and in the other half by FTabOverlap/2, following the slanted
					// edges. With the default overlap of 9 that is 3 and 4 pixels.
					if (Pos.Y < (YCoord + (FTabHeight / 2)))
						X1 = FTabOverlap / 3;
					else
						X1 = FTabOverlap / 2;
					for (I = 0; I <= FPositions.Count - 1; I++)
					{
						CurRec = (TTabPos)FPositions[I];
						X = CurRec.StartPos - X1;
						X2 = CurRec.StartPos + CurRec.Size + X1;
						// Example: a tab at StartPos 14 with Size 40 and X1 of 4 accepts X from 10
						// to 58. Where widened ranges overlap, the earlier tab wins because of the
						// break.
						if (Pos.X >= X && Pos.X <= X2)
						{
							// FPositions is relative to FFirstIndex, so adding it gives the
							// absolute tab index.
							Result = FFirstIndex + I;
							break;
						}
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Returns the client rectangle of absolute tab Item. It returns EmptyRect when that tab is
		/// not in the current layout, for example when it is scrolled off or no layout pass has run
		/// yet.
		/// </summary>
		public Elrevia.Vcl.Types.TRect ItemRect(int Item)
		{
			Elrevia.Vcl.Types.TRect Result;
			int YOffset;
			TTabPos TempTab;
			// Converts the absolute index into a position in FPositions.
			if (FFirstIndex > 0)
				Item -= FFirstIndex;
			if (FPositions.Count > 0 && Item >= 0 && Item < FPositions.Count)
			{
				TempTab = ((TTabPos)FPositions[Item]);
				Elrevia.Vcl.ComCtrls.TTabPosition TabPosition = FTabPosition;
				// The band offset matches ItemAtPos: the band sits at the client edge on the side
				// where tabs are placed.
				if (TabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpBottom || TabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpRight)
					YOffset = 0;
				else if (FTabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpTop)
					YOffset = ClientHeight - FTabHeight;
				else
					YOffset = ClientWidth - FTabHeight;
				if (FTabPosition < Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft)
				{
					Result = Elrevia.Vcl.Types.Unit.Rect(TempTab.StartPos, YOffset, TempTab.StartPos + TempTab.Size, YOffset + FTabHeight);
					// Horizontal placement adds one pixel on each side and trims two pixels top
					// and bottom. For example, StartPos 14, Size 40, YOffset 0 and height 20 give
					// (13,2)-(55,18).
					Elrevia.Vcl.Windows.Unit.InflateRect(ref Result, 1, -2);
				}
				else
				{
					// For side positions the axes are swapped, and the inflation is swapped with
					// them.
					Result = Elrevia.Vcl.Types.Unit.Rect(YOffset, TempTab.StartPos, YOffset + FTabHeight, TempTab.StartPos + TempTab.Size);
					Elrevia.Vcl.Windows.Unit.InflateRect(ref Result, -1, 1);
				}
			}
			else
				Result = Elrevia.Vcl.Types.Unit.EmptyRect;
			return Result;
		}
		
		/// <summary>
		/// Width of tab Index along the strip: the caption's text width, plus the image width and 2
		/// when the tab has a valid image, then passed to OnMeasureTab in owner-draw style. For
		/// example, text of 30 pixels with 16-pixel images gives 48.
		/// </summary>
		public int ItemWidth(int Index)
		{
			int Result;
			Elrevia.Vcl.Graphics.TCanvas Cnvs;
			int ImageIndex;
			Cnvs = Canvas;
			// Applies the font rotation for side positions before measuring. Cnvs and Canvas refer
			// to the same canvas.
			_SetupVerticalFont(Canvas);
			Result = Cnvs.TextWidth(this.Tabs.get_Strings(Index));
			if (FImages != null)
			{
				ImageIndex = GetImageIndex(Index);
				// An image index outside the list adds no width, matching how the drawing code
				// skips such images.
				if (ImageIndex > -1 && ImageIndex < FImages.Count)
					Result += (FImages.Width + 2);
			}
			if (FStyle == TTabStyle.tsOwnerDraw)
				MeasureTab(Index, ref Result);
			return Result;
		}
		
		/// <summary>
		/// Both shorter overloads measure every tab, and only the second can add room for the
		/// scroller.
		/// </summary>
		public Elrevia.Vcl.Types.TRect MinClientRect()
		{
			Elrevia.Vcl.Types.TRect Result = MinClientRect(Tabs.Count, false);
			return Result;
		}
		
		public Elrevia.Vcl.Types.TRect MinClientRect(bool IncludeScroller)
		{
			Elrevia.Vcl.Types.TRect Result = MinClientRect(Tabs.Count, IncludeScroller);
			return Result;
		}
		
		/// <summary>
		/// The smallest client rectangle that shows the first TabCount tabs side by side. For side
		/// positions the width and height are swapped.
		/// </summary>
		public Elrevia.Vcl.Types.TRect MinClientRect(int TabCount, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool IncludeScroller)
		{
			Elrevia.Vcl.Types.TRect Result;
			int Index;
			int Temp;
			// Starts with StartMargin as the width and FTabHeight + 5 as the height, the same
			// minimum height that DoCalcTabRecs gives FTabsBitmap.
			Result = Elrevia.Vcl.Types.Unit.Rect(0, 0, StartMargin, FTabHeight + 5);
			for (Index = 0; Index <= TabCount - 1; Index++)
				Result.Right += (ItemWidth(Index) + FTabOverlap);
			Result.Right += EndMargin;
			// The scroller's length along the strip plus 4 pixels of spacing.
			if (IncludeScroller)
				Result.Right += _GetScrollSize();
			Elrevia.Vcl.ComCtrls.TTabPosition TabPosition = FTabPosition;
			// The rectangle is built for a horizontal strip and transposed for side positions.
			if (TabPosition >= Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft && TabPosition <= Elrevia.Vcl.ComCtrls.TTabPosition.tpRight)
			{
				Temp = Result.Right;
				Result.Right = Result.Bottom;
				Result.Bottom = Temp;
			}
			return Result;
		}
		
		/// <summary>
		/// Moves the selection one tab forward when Direction is true, otherwise back, wrapping at
		/// both ends. It does nothing with fewer than two tabs. From no selection (-1), forward
		/// gives 0 and back gives the last tab. The move goes through SetTabIndex, so OnChange can
		/// still veto it.
		/// </summary>
		public void SelectNext(bool Direction)
		{
			if (Tabs.Count > 1)
			{
				int NewIndex = TabIndex;
				if (Direction)
					NewIndex++;
				else
					NewIndex--;
				if (NewIndex == Tabs.Count)
					NewIndex = 0;
				else if (NewIndex < 0)
					NewIndex = Tabs.Count - 1;
				SetTabIndex(NewIndex);
			}
		}
		
		/// <summary>
		/// Makes the inherited canvas public. ItemWidth and CMHintShow measure text on it.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public Elrevia.Vcl.Graphics.TCanvas Canvas
		{
			get
			{
				return base.Canvas;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public int FirstIndex
		{
			get
			{
				return FFirstIndex;
			}
			// The setter ignores values outside 0..Count-1 and otherwise repaints from the new
			// first tab.
			set
			{
				this._SetFirstIndex(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)0)]
		public Elrevia.Vcl.Controls.TAlign Align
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
		
		/// <summary>
		/// These get_, set_ and stored_ methods, and the similar ones below, re-expose inherited
		/// properties unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public new Elrevia.Vcl.Controls.TAnchors get_Anchors()
		{
			return base.Anchors;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_Anchors(Elrevia.Vcl.Controls.TAnchors Value)
		{
			base.Anchors = Value;
		}
		
		public bool stored_Anchors()
		{
			bool Result = base.stored_Anchors();
			return Result;
		}
		
		/// <summary>
		/// Turning it on or off hides the scroller. DoCalcTabRecs shows it again on the next paint
		/// if it is needed.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)(-1))]
		public bool AutoScroll
		{
			get
			{
				return FAutoScroll;
			}
			set
			{
				this._SetAutoScroll(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute(-16777201)]
		public Elrevia.Vcl.Graphics.TColor BackgroundColor
		{
			get
			{
				return FBackgroundColor;
			}
			set
			{
				this._SetBackgroundColor(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public Elrevia.Vcl.Controls.TSizeConstraints Constraints
		{
			get
			{
				return base.Constraints;
			}
			set
			{
				base.Constraints = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)(-1)), System.ComponentModel.BrowsableAttribute(true)]
		public bool DitherBackground
		{
			get
			{
				return FDitherBackground;
			}
			set
			{
				this._SetDitherBackground(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)(-12))]
		public Elrevia.Vcl.Controls.TCursor DragCursor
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
		
		[System.ComponentModel.DefaultValueAttribute((short)0), System.ComponentModel.BrowsableAttribute(true)]
		public Elrevia.Vcl.Controls.TDragKind DragKind
		{
			get
			{
				return base.DragKind;
			}
			set
			{
				base.DragKind = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)0)]
		public Elrevia.Vcl.Controls.TDragMode DragMode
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
		
		[System.Runtime.CompilerServices.SpecialName]
		public new bool get_Enabled()
		{
			return base.Enabled;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_Enabled(bool Value)
		{
			base.Enabled = Value;
		}
		
		public bool stored_Enabled()
		{
			bool Result = base.stored_Enabled();
			return Result;
		}
		
		[System.ComponentModel.DefaultValueAttribute(5), System.ComponentModel.BrowsableAttribute(true)]
		public int EndMargin
		{
			get
			{
				return FEndMargin;
			}
			set
			{
				this._SetEndMargin(value);
			}
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public new Elrevia.Vcl.Graphics.TFont get_Font()
		{
			return base.Font;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_Font(Elrevia.Vcl.Graphics.TFont Value)
		{
			base.Font = Value;
		}
		
		public bool stored_Font()
		{
			bool Result = base.stored_Font();
			return Result;
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public Elrevia.Vcl.ImgList.TCustomImageList Images
		{
			get
			{
				return FImages;
			}
			set
			{
				this._SetImages(value);
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)0), System.ComponentModel.BrowsableAttribute(true)]
		public bool ParentBackground
		{
			get
			{
				return base.ParentBackground;
			}
			set
			{
				base.ParentBackground = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)(-1)), System.ComponentModel.BrowsableAttribute(true)]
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
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public Elrevia.Vcl.Menus.TPopupMenu PopupMenu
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
		
		[System.Runtime.CompilerServices.SpecialName]
		public new bool get_ShowHint()
		{
			return base.ShowHint;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}
		
		public bool stored_ShowHint()
		{
			bool Result = base.stored_ShowHint();
			return Result;
		}
		
		/// <summary>
		/// Changing it only repaints. Positions, including shrunk widths, are recomputed on the
		/// next paint.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)0)]
		public bool ShrinkToFit
		{
			get
			{
				return FShrinkToFit;
			}
			set
			{
				this._SetShrinkToFit(value);
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute(5), System.ComponentModel.BrowsableAttribute(true)]
		public int StartMargin
		{
			get
			{
				return FStartMargin;
			}
			set
			{
				this._SetStartMargin(value);
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute(-16777201), System.ComponentModel.BrowsableAttribute(true)]
		public Elrevia.Vcl.Graphics.TColor SelectedColor
		{
			get
			{
				return FSelectedColor;
			}
			set
			{
				this._SetSelectedColor(value);
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)0), System.ComponentModel.BrowsableAttribute(true)]
		public bool SoftTop
		{
			get
			{
				return FSoftTop;
			}
			set
			{
				this._SetSoftTop(value);
			}
		}
		
		/// <summary>
		/// The setter rebuilds the edge images, and choosing tsSoftTabs also switches SoftTop on.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)0)]
		public TTabStyle Style
		{
			get
			{
				return FStyle;
			}
			set
			{
				this._SetStyle(value);
			}
		}
		
		/// <summary>
		/// Reads the requested height, FOwnerDrawHeight, not FTabHeight. The two match only in
		/// tsOwnerDraw style.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute(20)]
		public int TabHeight
		{
			get
			{
				return FOwnerDrawHeight;
			}
			set
			{
				this._SetTabHeight(value);
			}
		}
		
		/// <summary>
		/// The setter copies the strings into the owned list rather than keeping Value, then resets
		/// the selection.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public Elrevia.Vcl.Classes.TStrings Tabs
		{
			get
			{
				return FTabs;
			}
			set
			{
				this._SetTabs(value);
			}
		}
		
		/// <summary>
		/// Writes go through SetTabIndex, so the range check, the OnChange veto and OnClick all
		/// apply.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute(-1), System.ComponentModel.BrowsableAttribute(true)]
		public int TabIndex
		{
			get
			{
				return FTabIndex;
			}
			set
			{
				SetTabIndex(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)1)]
		public Elrevia.Vcl.ComCtrls.TTabPosition TabPosition
		{
			get
			{
				return FTabPosition;
			}
			set
			{
				this._SetTabPosition(value);
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute(-16777211), System.ComponentModel.BrowsableAttribute(true)]
		public Elrevia.Vcl.Graphics.TColor UnselectedColor
		{
			get
			{
				return FUnselectedColor;
			}
			set
			{
				this._SetUnselectedColor(value);
			}
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public new bool get_Visible()
		{
			return base.Visible;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_Visible(bool Value)
		{
			base.Visible = Value;
		}
		
		public bool stored_Visible()
		{
			bool Result = base.stored_Visible();
			return Result;
		}
		
		/// <summary>
		/// Read-only. It reflects the last layout pass.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public int VisibleTabs
		{
			get
			{
				return FVisibleTabs;
			}
		}
		
		/// <summary>
		/// The accessors are Synchronized, so each one locks on the instance while it forwards to
		/// the base control.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TAlignInsertBeforeEvent get_OnAlignInsertBefore()
		{
			return base.OnAlignInsertBefore;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnAlignInsertBefore(Elrevia.Vcl.Controls.TAlignInsertBeforeEvent Value)
		{
			base.OnAlignInsertBefore = Value;
		}
		
		public new event Elrevia.Vcl.Controls.TAlignInsertBeforeEvent OnAlignInsertBefore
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
		public new Elrevia.Vcl.Controls.TAlignPositionEvent get_OnAlignPosition()
		{
			return base.OnAlignPosition;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnAlignPosition(Elrevia.Vcl.Controls.TAlignPositionEvent Value)
		{
			base.OnAlignPosition = Value;
		}
		
		public new event Elrevia.Vcl.Controls.TAlignPositionEvent OnAlignPosition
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
		public new Elrevia.Vcl.Classes.TNotifyEvent get_OnClick()
		{
			return base.get_OnClick();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnClick(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_OnClick(Value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new bool stored_OnClick()
		{
			bool Result = base.stored_OnClick();
			return Result;
		}
		
		public new event Elrevia.Vcl.Classes.TNotifyEvent OnClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnClick += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnClick -= value;
			}
		}
		
		/// <summary>
		/// OnChange is stored in FTabChange, which CanChange calls with the proposed index.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TTabChangeEvent get_OnChange()
		{
			return FTabChange;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnChange(TTabChangeEvent Value)
		{
			FTabChange = Value;
		}
		
		/// <summary>
		/// Holds only one handler: add replaces any previous handler, and remove clears it only
		/// when the same delegate is passed.
		/// </summary>
		public event TTabChangeEvent OnChange
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (object.ReferenceEquals(get_OnChange(), value))
					set_OnChange(null);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TDragDropEvent get_OnDragDrop()
		{
			return base.get_OnDragDrop();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnDragDrop(Elrevia.Vcl.Controls.TDragDropEvent Value)
		{
			base.set_OnDragDrop(Value);
		}
		
		public new event Elrevia.Vcl.Controls.TDragDropEvent OnDragDrop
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
		public new Elrevia.Vcl.Controls.TDragOverEvent get_OnDragOver()
		{
			return base.get_OnDragOver();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnDragOver(Elrevia.Vcl.Controls.TDragOverEvent Value)
		{
			base.set_OnDragOver(Value);
		}
		
		public new event Elrevia.Vcl.Controls.TDragOverEvent OnDragOver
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
		public TDrawTabEvent get_OnDrawTab()
		{
			return FOnDrawTab;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDrawTab(TDrawTabEvent Value)
		{
			FOnDrawTab = Value;
		}
		
		/// <summary>
		/// Same single-handler rule as OnChange. DrawTab invokes this handler in owner-draw style.
		/// </summary>
		public event TDrawTabEvent OnDrawTab
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnDrawTab(value);
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (object.ReferenceEquals(get_OnDrawTab(), value))
					set_OnDrawTab(null);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDock()
		{
			return base.get_OnEndDock();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnEndDock(Elrevia.Vcl.Controls.TEndDragEvent Value)
		{
			base.set_OnEndDock(Value);
		}
		
		public new event Elrevia.Vcl.Controls.TEndDragEvent OnEndDock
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
		public new Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDrag()
		{
			return base.get_OnEndDrag();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnEndDrag(Elrevia.Vcl.Controls.TEndDragEvent Value)
		{
			base.set_OnEndDrag(Value);
		}
		
		public new event Elrevia.Vcl.Controls.TEndDragEvent OnEndDrag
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
		public new Elrevia.Vcl.Classes.TNotifyEvent get_OnEnter()
		{
			return base.get_OnEnter();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnEnter(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_OnEnter(Value);
		}
		
		public new event Elrevia.Vcl.Classes.TNotifyEvent OnEnter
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
		public new Elrevia.Vcl.Classes.TNotifyEvent get_OnExit()
		{
			return base.get_OnExit();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnExit(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_OnExit(Value);
		}
		
		public new event Elrevia.Vcl.Classes.TNotifyEvent OnExit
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
		public Elrevia.Vcl.ComCtrls.TTabGetImageEvent get_OnGetImageIndex()
		{
			return FOnGetImageIndex;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnGetImageIndex(Elrevia.Vcl.ComCtrls.TTabGetImageEvent Value)
		{
			FOnGetImageIndex = Value;
		}
		
		/// <summary>
		/// Same single-handler rule. GetImageIndex lets this handler remap a tab's image.
		/// </summary>
		public event Elrevia.Vcl.ComCtrls.TTabGetImageEvent OnGetImageIndex
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnGetImageIndex(value);
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (object.ReferenceEquals(get_OnGetImageIndex(), value))
					set_OnGetImageIndex(null);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TMouseEvent get_OnMouseDown()
		{
			return base.get_OnMouseDown();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnMouseDown(Elrevia.Vcl.Controls.TMouseEvent Value)
		{
			base.set_OnMouseDown(Value);
		}
		
		public new event Elrevia.Vcl.Controls.TMouseEvent OnMouseDown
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
		public new Elrevia.Vcl.Controls.TMouseMoveEvent get_OnMouseMove()
		{
			return base.get_OnMouseMove();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnMouseMove(Elrevia.Vcl.Controls.TMouseMoveEvent Value)
		{
			base.set_OnMouseMove(Value);
		}
		
		public new event Elrevia.Vcl.Controls.TMouseMoveEvent OnMouseMove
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
		public new Elrevia.Vcl.Controls.TMouseEvent get_OnMouseUp()
		{
			return base.get_OnMouseUp();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnMouseUp(Elrevia.Vcl.Controls.TMouseEvent Value)
		{
			base.set_OnMouseUp(Value);
		}
		
		public new event Elrevia.Vcl.Controls.TMouseEvent OnMouseUp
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
		public TMeasureTabEvent get_OnMeasureTab()
		{
			return FOnMeasureTab;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMeasureTab(TMeasureTabEvent Value)
		{
			FOnMeasureTab = Value;
		}
		
		/// <summary>
		/// Same single-handler rule. ItemWidth lets this handler adjust the width in owner-draw
		/// style.
		/// </summary>
		public event TMeasureTabEvent OnMeasureTab
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnMeasureTab(value);
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (object.ReferenceEquals(get_OnMeasureTab(), value))
					set_OnMeasureTab(null);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TStartDockEvent get_OnStartDock()
		{
			return base.get_OnStartDock();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnStartDock(Elrevia.Vcl.Controls.TStartDockEvent Value)
		{
			base.set_OnStartDock(Value);
		}
		
		public new event Elrevia.Vcl.Controls.TStartDockEvent OnStartDock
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
		public new Elrevia.Vcl.Controls.TStartDragEvent get_OnStartDrag()
		{
			return base.get_OnStartDrag();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnStartDrag(Elrevia.Vcl.Controls.TStartDragEvent Value)
		{
			base.set_OnStartDrag(Value);
		}
		
		public new event Elrevia.Vcl.Controls.TStartDragEvent OnStartDrag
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
		/// Nested helper whose shown code records TTabSet's type handle, keeps one shared instance,
		/// and creates tab sets for a given owner.
		/// </summary>
		[System.CLSCompliantAttribute(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class ul : Elrevia.Vcl.Controls.TCustomControl.hd
		{
			public static ul czd;
			/// <summary>
			/// Records TTabSet's type handle and hd.cme as the parent.
			/// </summary>
			public ul() : base()
			{
				this.FInstanceTypeHandle = typeof(TTabSet).TypeHandle;
				this.FClassParent = Elrevia.Vcl.Controls.TCustomControl.hd.cme;
			}
			
			/// <summary>
			/// Creates the single instance czd and runs TTabSet's class constructor.
			/// </summary>
			static ul()
			{
				czd = new ul();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTabSet).TypeHandle);
			}
			
			/// <summary>
			/// Creates a new TTabSet owned by AOwner.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TTabSet(AOwner);
			}
		}
	}
}
