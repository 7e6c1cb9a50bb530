/*
 * Paints action-manager menus in a standard style: menu items, top-level menu buttons, toolbar
 * scroll buttons, the expand button and the popup menu window. Each class overrides drawing hooks
 * of its base class. Most of them first set the canvas brush and pen colours from the action bar's
 * or menu's ColorMap, may shrink or shift the paint rectangle, and then call the base method,
 * which paints with those settings. Raised or sunken bevels are drawn as two L-shaped lines whose
 * colours swap when the element is down or checked. TStandardMenuPopup links the set by supplying
 * TStandardMenuExpandBtn as its expand button type and by painting its own window border.
 */
namespace Elrevia {
	namespace Vcl {
		namespace StdActnMenus {
			#pragma warning disable 1587
			/// <summary>
			/// Represents a TStandardMenuItem objects.
			/// </summary>
			#pragma warning restore 1587
			public partial class TStandardMenuItem : Elrevia.Vcl.ActnMenus.TCustomMenuItem {
				#region 'Public' section
				/// <summary>
				/// Forces the class constructor of Unit to run before this type is used, so
				/// anything that constructor sets up exists before an item paints.
				/// </summary>
				static TStandardMenuItem() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
				public TStandardMenuItem(System.ComponentModel.Component AOwner) : base(AOwner) {
					
				}
				/// <summary>
				/// Runs after the inherited text-change handling, so a separator's height is set
				/// after the base has reacted to the new caption. The result is half of system
				/// metric 15, using integer division.
				/// </summary>
				[Elrevia.Delphi.MessageMethodAttribute(45074)]
				public virtual void CMTextchanged(ref Elrevia.Vcl.Messages.TMessage Message) {
					base.CMTextchanged(ref  Message);
					if (Separator)
						Height = Elrevia.Vcl.Windows.Unit.GetSystemMetrics(15) / 2;
				}
				#endregion 'Public' section
				#region 'Protected' section
				/// <summary>
				/// Picks the brush colour that base.DrawBackground fills with, and narrows the
				/// selected area outside design mode. Later checks override earlier ones: menu
				/// colour, then selected colour, then unused colour for an unselected unused item,
				/// then the design-mode rule for a selected item without subitems.
				/// </summary>
				protected internal override void DrawBackground(ref Elrevia.Vcl.Types.TRect PaintRect) {
					if (ActionClient != null) {
						// Selection is highlighted when the item is enabled, or when it was
						// selected by keyboard rather than mouse.
						if (Selected && Enabled || Selected && !MouseSelected) {
							if (!ActionBar.DesignMode) {
								// Leaves the glyph column unhighlighted. For a 0..100 rect with a
								// glyph or check, the result is 21..99; otherwise it is 1..99.
								if (ActionClient.HasGlyph() || IsChecked())
									PaintRect.Left = PaintRect.Left + 21;
								else
									PaintRect.Left = PaintRect.Left + 1;
								PaintRect.Right = PaintRect.Right - 1;
							}
						}
						Canvas.Brush.Color = ActionBar.ColorMap.MenuColor;
						if (Selected) {
							// A selected separator gets the selected colour only in design mode;
							// at run time it keeps the menu colour.
							if (!Separator || ActionBar.DesignMode && Separator)
								Canvas.Brush.Color = ActionBar.ColorMap.SelectedColor;
						}
						if (ActionClient.Unused() && !Selected)
							Canvas.Brush.Color = ActionBar.ColorMap.UnusedColor;
						if (Selected && ActionBar.DesignMode && !ActionClient.HasItems) {
							if (ActionClient.Unused())
								Canvas.Brush.Color = ActionBar.ColorMap.UnusedColor;
							else
								Canvas.Brush.Color = ActionBar.ColorMap.MenuColor;
						}
						base.DrawBackground(ref  PaintRect);
					}
				}
				/// <summary>
				/// Does nothing while the mouse is dragging. Items with subitems get a four-bar
				/// outline instead of the base focus rectangle.
				/// </summary>
				protected internal override void DrawDesignFocus(ref Elrevia.Vcl.Types.TRect PaintRect) {
					if (!Elrevia.Vcl.Controls.Unit.Mouse.IsDragging) {
						Elrevia.Vcl.Graphics.TCanvas tmpCanvas = Canvas;
						if (ActionClient != null && ActionClient.HasItems) {
							Elrevia.Vcl.Types.TRect ClientRect = base.ClientRect;
							tmpCanvas.Brush.Color = (Elrevia.Vcl.Graphics.TColor) 0xFF0000;
							// The four PatBlt calls paint 2-pixel bars with the brush colour set
							// above and raster code 5898313: a top bar across the full width, a
							// right bar at Width-4, a bottom bar from Left+3 that is Width-7 wide,
							// and a left bar at Left+1.
							Elrevia.Vcl.Windows.Unit.PatBlt(tmpCanvas.Handle, ClientRect.Left, ClientRect.Top, Width, 2, 5898313);
							Elrevia.Vcl.Windows.Unit.PatBlt(tmpCanvas.Handle, ClientRect.Left + Width - 4, ClientRect.Top + 2, 2, Height, 5898313);
							Elrevia.Vcl.Windows.Unit.PatBlt(tmpCanvas.Handle, ClientRect.Left + 3, ClientRect.Top + Height - 2, Width - 7, 2, 5898313);
							Elrevia.Vcl.Windows.Unit.PatBlt(tmpCanvas.Handle, ClientRect.Left + 1, ClientRect.Top + 2, 2, Height, 5898313);
						}
						else
							base.DrawDesignFocus(ref  PaintRect);
					}
				}
				/// <summary>
				/// Adds a bevel on top of the base edge. Top and left use a highlight of the bar
				/// colour, and the right side uses a shadow colour. Each side is drawn only when
				/// its TMenuEdges flag is set.
				/// </summary>
				protected internal override void DrawEdge(Elrevia.Vcl.ActnMenus.TMenuEdges Edges) {
					Elrevia.Vcl.Graphics.TColor[] FrameColors = new Elrevia.Vcl.Graphics.TColor[2];
					base.DrawEdge(Edges);
					FrameColors[0] = Elrevia.Vcl.GraphUtil.Unit.GetHighLightColor(ActionBar.Color, 19);
					FrameColors[1] = Elrevia.Vcl.GraphUtil.Unit.GetShadowColor(ActionBar.Color, -50);
					Canvas.Pen.Color = FrameColors[0];
					Canvas.MoveTo(ClientRect.Right, ClientRect.Top);
					// When an edge flag is clear, MoveTo keeps the pen at the same corner, so the
					// next segment still starts in the right place.
					if ((Edges & Elrevia.Vcl.ActnMenus.TMenuEdges.ebTop) != 0)
						Canvas.LineTo(ClientRect.Left, ClientRect.Top);
					else
						Canvas.MoveTo(ClientRect.Left, ClientRect.Top);
					if ((Edges & Elrevia.Vcl.ActnMenus.TMenuEdges.ebLeft) != 0)
						Canvas.LineTo(ClientRect.Left, ClientRect.Bottom);
					else
						Canvas.MoveTo(ClientRect.Left, ClientRect.Bottom);
					Canvas.Pen.Color = FrameColors[1];
					Canvas.Pen.Width = 1;
					Canvas.MoveTo(ClientRect.Right - 1, ClientRect.Top);
					Canvas.LineTo(ClientRect.Right - 1, ClientRect.Bottom);
					Canvas.MoveTo(ClientRect.Right - 2, ClientRect.Top);
					Canvas.Pen.Color = FrameColors[1];
					// The inner right shadow line at Right-2 is drawn only for used items that
					// have the right edge. Otherwise the pen moves to Right-2, Bottom-1, where the
					// bottom line begins if ebBottom is set.
					if (ActionClient != null && !ActionClient.Unused() && (Edges & Elrevia.Vcl.ActnMenus.TMenuEdges.ebRight) != 0) {
						Canvas.LineTo(ClientRect.Right - 2, ClientRect.Bottom + 1);
					}
					else
						Canvas.MoveTo(ClientRect.Right - 2, ClientRect.Bottom - 1);
					if ((Edges & Elrevia.Vcl.ActnMenus.TMenuEdges.ebBottom) != 0)
						Canvas.LineTo(ClientRect.Left, ClientRect.Bottom - 1);
				}
				/// <summary>
				/// Paints the glyph frame first so the check mark and the base glyph land on top of
				/// it.
				/// </summary>
				protected internal override void DrawGlyph([System.Runtime.InteropServices.In] Elrevia.Vcl.Types.TPoint Location) {
					DrawGlyphFrame(Location);
					// Only a checked item without a glyph gets a drawn check mark. It is centred
					// in the glyph column: with TextBounds.Left 24 and Height 20, it sits at (9,
					// 10).
					if (!HasGlyph() && IsChecked()) {
						Canvas.Pen.Color = ActionBar.ColorMap.FontColor;
						Elrevia.Vcl.GraphUtil.Unit.DrawCheck(Canvas, Elrevia.Vcl.Types.Unit.Point((TextBounds.Left - 5) / 2, Height / 2), 2, true);
					}
					base.DrawGlyph(Location);
				}
				/// <summary>
				/// Frames and fills the glyph column of items that have a glyph or are checked. The
				/// column runs from Location.X-1 to Location.X+TextBounds.Left-5 over the full
				/// height. With X 2, TextBounds.Left 24 and Height 20, that is (1,0,21,20).
				/// </summary>
				protected internal void DrawGlyphFrame([System.Runtime.InteropServices.In] Elrevia.Vcl.Types.TPoint Location) {
					Elrevia.Vcl.Types.TRect ARect;
					Elrevia.Vcl.Graphics.TColor[] FrameColors = new Elrevia.Vcl.Graphics.TColor[2];
					if (HasGlyph() || IsChecked()) {
						ARect = Elrevia.Vcl.Types.Unit.Rect(Location.X - 1, 0, Location.X + TextBounds.Left - 5, Height);
						if (Selected && Enabled || Selected && !MouseSelected || IsChecked()) {
							// The bevel is drawn only while bit 16 of ComponentState is clear. The
							// top and bottom are inset by Unit.Offsets, indexed by whether the
							// item has that edge.
							if (((int) Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & 16) == 0) {
								ARect.Top = ARect.Top + Unit.Offsets[((Edges & Elrevia.Vcl.ActnMenus.TMenuEdges.ebTop) != 0) ? 1 : 0];
								ARect.Bottom = ARect.Bottom - Unit.Offsets[((Edges & Elrevia.Vcl.ActnMenus.TMenuEdges.ebBottom) != 0) ? 1 : 0];
								FrameColors[0] = Menu.ColorMap.FrameTopLeftInner;
								FrameColors[1] = Menu.ColorMap.FrameBottomRightInner;
								// A checked item draws the bottom-right colour on its top-left and
								// the top-left colour on its bottom-right, which gives a sunken
								// frame. Other items get a raised frame.
								Canvas.Pen.Color = FrameColors[IsChecked() ? 1 : 0];
								Canvas.MoveTo(ARect.Right - 1, ARect.Top);
								Canvas.LineTo(ARect.Left, ARect.Top);
								Canvas.LineTo(ARect.Left, ARect.Bottom);
								Canvas.Pen.Color = FrameColors[!IsChecked() ? 1 : 0];
								Canvas.MoveTo(ARect.Right - 1, ARect.Top);
								Canvas.LineTo(ARect.Right - 1, ARect.Bottom - 1);
								Canvas.LineTo(ARect.Left - 1, ARect.Bottom - 1);
							}
						}
						// An unselected checked item gets a two-colour pattern brush. Otherwise
						// the fill depends on whether the item is unused.
						if (!Transparent) {
							if (!Selected && IsChecked())
								Canvas.Brush.Bitmap = Elrevia.Vcl.Graphics.Unit.AllocPatternBitmap(Menu.ColorMap.MenuColor, Menu.ColorMap.UnusedColor);
							else
								if (ActionClient.Unused())
								Canvas.Brush.Color = Menu.ColorMap.UnusedColor;
							else
								Canvas.Brush.Color = Menu.ColorMap.MenuColor;
							// Shrinks the rectangle by one pixel on each side so the fill stays
							// inside the bevel lines. For example, (1,0,21,20) becomes
							// (2,1,20,19).
							Elrevia.Vcl.Windows.Unit.InflateRect(ref  ARect, -1, -1);
							Canvas.FillRect(ARect);
						}
					}
				}
				/// <summary>
				/// Copies the current brush colour into Color so the separator matches the
				/// background just painted. The base is always given 13, whatever Offset arrives.
				/// </summary>
				protected internal override void DrawSeparator([System.Runtime.InteropServices.In] int Offset) {
					Color = Canvas.Brush.Color;
					base.DrawSeparator(13);
				}
				protected internal override void DrawText(ref Elrevia.Vcl.Types.TRect Rect, ref uint Flags, string Text) {
					string NewText = Text;
					// When the parent action bar does not keep hot keys visible, FNoPrefix is
					// drawn in place of the passed text.
					if (Parent is Elrevia.Vcl.ActnMan.TCustomActionBar && !((Elrevia.Vcl.ActnMan.TCustomActionBar) Parent).PersistentHotKeys)
						NewText = FNoPrefix;
					Text = NewText;
					base.DrawText(ref  Rect, ref  Flags, Text);
				}
				/// <summary>
				/// Large glyphs get the same column frame as small ones before the base draws the
				/// image.
				/// </summary>
				protected internal override void DrawLargeGlyph(Elrevia.Vcl.Types.TPoint Location) {
					DrawGlyphFrame(Location);
					base.DrawLargeGlyph(Location);
				}
				#endregion 'Protected' section
			}
			#pragma warning disable 1587
			/// <summary>
			/// Represents a TStandardMenuButton objects.
			/// </summary>
			#pragma warning restore 1587
			public partial class TStandardMenuButton : Elrevia.Vcl.ActnMenus.TCustomMenuButton {
				#region 'Public' section
				static TStandardMenuButton() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
				public TStandardMenuButton(System.ComponentModel.Component AOwner) : base(AOwner) {
					
				}
				#endregion 'Public' section
				#region 'Protected' section
				/// <summary>
				/// For a selected button during a menu loop, draws a frame or an open-tab outline.
				/// The final brush colour is then chosen only by Selected, just before the base
				/// fills PaintRect.
				/// </summary>
				protected internal override void DrawBackground(ref Elrevia.Vcl.Types.TRect PaintRect) {
					if (ActionBar is Elrevia.Vcl.ActnMenus.TCustomActionMenuBar && ((Elrevia.Vcl.ActnMenus.TCustomActionMenuBar) ActionBar).InMenuLoop && Selected) {
						if (ActionClient.ChildActionBar == null) {
							// With no child bar and exactly one popup on the root menu's stack,
							// draws a bevel that is raised while the mouse is over the button and
							// sunken otherwise. This call also shrinks PaintRect by one pixel.
							if (Menu.RootMenu.PopupStack.Count() == 1) {
								DrawFrameEdges(ref  PaintRect, this, !MouseInControl);
								Canvas.Brush.Color = Menu.ColorMap.SelectedColor;
							}
						}
						else {
							Canvas.Brush.Color = Menu.ColorMap.BtnSelectedColor;
							Canvas.Pen.Color = ActionBar.ColorMap.FrameTopLeftOuter;
							Canvas.Rectangle(0, 0, Width, Height);
							Elrevia.Vcl.Types.TPoint NewLoc = Parent.ClientToScreen(BoundsRect.TopLeft);
							if (NewLoc.Y >= ActionClient.ChildActionBar.BoundsRect.Bottom)
								NewLoc.Y = 0;
							else
								NewLoc.Y = Height - 1;
							Canvas.Pen.Color = ActionBar.ColorMap.BtnSelectedColor;
							Canvas.MoveTo(1, NewLoc.Y);
							Canvas.LineTo(Width - 1, NewLoc.Y);
							Elrevia.Vcl.Windows.Unit.InflateRect(ref  PaintRect, -1, -1);
						}
					}
					if (Selected)
						Canvas.Brush.Color = ActionBar.ColorMap.BtnSelectedColor;
					else
						Canvas.Brush.Color = ActionBar.ColorMap.Color;
					base.DrawBackground(ref  PaintRect);
				}
				/// <summary>
				/// Shifts the caption one pixel right and down when the button is pressed or
				/// checked, giving a pushed look. This happens only while bit 16 of ComponentState
				/// is clear.
				/// </summary>
				protected internal override void DrawText(ref Elrevia.Vcl.Types.TRect ARect, ref uint Flags, string Text) {
					if (((int) Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & 16) == 0) {
						if (FState == Elrevia.Vcl.Buttons.TButtonState.bsDown || IsChecked())
							Elrevia.Vcl.Types.Unit.OffsetRect(ref  ARect, 1, 1);
					}
					base.DrawText(ref  ARect, ref  Flags, Text);
				}
				protected internal override void DrawDesignFocus(ref Elrevia.Vcl.Types.TRect PaintRect) {
					if (!Elrevia.Vcl.Controls.Unit.Mouse.IsDragging)
						base.DrawDesignFocus(ref  PaintRect);
				}
				/// <summary>
				/// After the base frame, adds an inner bevel when the button is down, not flat,
				/// hovered or checked. Down swaps the colours to give a sunken look and moves the
				/// line end points by one pixel.
				/// </summary>
				protected internal override void DrawFrame(Elrevia.Vcl.Types.TRect ARect, bool Down) {
					Elrevia.Vcl.Graphics.TColor[] FrameColors = new Elrevia.Vcl.Graphics.TColor[2];
					base.DrawFrame(ARect, Down);
					if (FState == Elrevia.Vcl.Buttons.TButtonState.bsDown || !Flat || MouseInControl || IsChecked()) {
						FrameColors[0] = ActionBar.ColorMap.FrameTopLeftInner;
						FrameColors[1] = ActionBar.ColorMap.FrameBottomRightInner;
						Canvas.Pen.Color = FrameColors[Down ? 1 : 0];
						Canvas.MoveTo(ARect.Right - (!Down ? 1 : 0), ARect.Top);
						Canvas.LineTo(ARect.Left, ARect.Top);
						Canvas.LineTo(ARect.Left, ARect.Bottom - (!Down ? 1 : 0));
						Canvas.Pen.Color = FrameColors[!Down ? 1 : 0];
						Canvas.MoveTo(ARect.Right - 1, ARect.Top - (Down ? 1 : 0));
						Canvas.LineTo(ARect.Right - 1, ARect.Bottom - 1);
						Canvas.LineTo(ARect.Left + (Down ? 1 : 0), ARect.Bottom - 1);
					}
				}
				#endregion 'Protected' section
				#region 'Private' section
				/// <summary>
				/// Draws the same bevel as DrawFrame, then shrinks ARect by one pixel on each side.
				/// Because ARect is passed by reference, the caller's PaintRect is reduced before
				/// the base background fill.
				/// </summary>
				static void DrawFrameEdges([System.Runtime.InteropServices.In] ref Elrevia.Vcl.Types.TRect ARect, [System.Runtime.InteropServices.In] TStandardMenuButton Button, bool Down) {
					Elrevia.Vcl.Graphics.TColor[] FrameColors = new Elrevia.Vcl.Graphics.TColor[2];
					FrameColors[0] = Button.ActionBar.ColorMap.FrameTopLeftInner;
					FrameColors[1] = Button.ActionBar.ColorMap.FrameBottomRightInner;
					Button.Canvas.Pen.Color = FrameColors[Down ? 1 : 0];
					Button.Canvas.MoveTo(ARect.Right - (!Down ? 1 : 0), ARect.Top);
					Button.Canvas.LineTo(ARect.Left, ARect.Top);
					Button.Canvas.LineTo(ARect.Left, ARect.Bottom - (!Down ? 1 : 0));
					Button.Canvas.Pen.Color = FrameColors[!Down ? 1 : 0];
					Button.Canvas.MoveTo(ARect.Right - 1, ARect.Top - (Down ? 1 : 0));
					Button.Canvas.LineTo(ARect.Right - 1, ARect.Bottom - 1);
					Button.Canvas.LineTo(ARect.Left + (Down ? 1 : 0), ARect.Bottom - 1);
					Elrevia.Vcl.Windows.Unit.InflateRect(ref  ARect, -1, -1);
				}
				#endregion 'Private' section
			}
			#pragma warning disable 1587
			/// <summary>
			/// Represents a TStandardToolScrollBtn objects.
			/// </summary>
			#pragma warning restore 1587
			public partial class TStandardToolScrollBtn : Elrevia.Vcl.ActnCtrls.TCustomToolScrollBtn {
				#region 'Public' section
				static TStandardToolScrollBtn() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
				public TStandardToolScrollBtn(System.ComponentModel.Component AOwner) : base(AOwner) {
					
				}
				#endregion 'Public' section
				#region 'Protected' section
				/// <summary>
				/// Draws the bevel only while the mouse is over the scroll button and does not call
				/// the base, so the button shows no frame otherwise.
				/// </summary>
				protected internal override void DrawFrame(Elrevia.Vcl.Types.TRect ARect, bool Down) {
					Elrevia.Vcl.Graphics.TColor[] FrameColors = new Elrevia.Vcl.Graphics.TColor[2];
					if (MouseInControl) {
						FrameColors[0] = ActionBar.ColorMap.FrameTopLeftInner;
						FrameColors[1] = ActionBar.ColorMap.FrameBottomRightInner;
						Canvas.Pen.Color = FrameColors[Down ? 1 : 0];
						Canvas.MoveTo(ARect.Right - (!Down ? 1 : 0), ARect.Top);
						Canvas.LineTo(ARect.Left, ARect.Top);
						Canvas.LineTo(ARect.Left, ARect.Bottom - (!Down ? 1 : 0));
						Canvas.Pen.Color = FrameColors[!Down ? 1 : 0];
						Canvas.MoveTo(ARect.Right - 1, ARect.Top - (Down ? 1 : 0));
						Canvas.LineTo(ARect.Right - 1, ARect.Bottom - 1);
						Canvas.LineTo(ARect.Left + (Down ? 1 : 0), ARect.Bottom - 1);
					}
				}
				#endregion 'Protected' section
			}
			#pragma warning disable 1587
			/// <summary>
			/// Represents a TStandardMenuExpandBtn objects.
			/// </summary>
			#pragma warning restore 1587
			public partial class TStandardMenuExpandBtn : Elrevia.Vcl.ActnMenus.TCustomMenuExpandBtn {
				#region 'Public' section
				static TStandardMenuExpandBtn() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
				public TStandardMenuExpandBtn(System.ComponentModel.Component AOwner) : base(AOwner) {
					
				}
				#endregion 'Public' section
				#region 'Protected' section
				/// <summary>
				/// Fills the button with the menu colour, lets the base draw, and then refills with
				/// the unused colour when the button is down, not flat, hovered or checked.
				/// </summary>
				protected internal override void DrawBackground(ref Elrevia.Vcl.Types.TRect PaintRect) {
					Canvas.Brush.Color = Menu.ColorMap.MenuColor;
					Canvas.FillRect(PaintRect);
					base.DrawBackground(ref  PaintRect);
					if (FState == Elrevia.Vcl.Buttons.TButtonState.bsDown || !Flat || MouseInControl || IsChecked()) {
						Canvas.Brush.Color = Menu.ColorMap.UnusedColor;
						Canvas.FillRect(PaintRect);
					}
				}
				/// <summary>
				/// Moves the frame one pixel down and insets it by 2 horizontally and 4 vertically
				/// before the base draws. For example, (0,0,20,16) becomes (0,1,20,17) and then
				/// (2,5,18,13).
				/// </summary>
				protected internal override void DrawFrame(Elrevia.Vcl.Types.TRect ARect, bool Down) {
					Elrevia.Vcl.Graphics.TColor[] FrameColors = new Elrevia.Vcl.Graphics.TColor[2];
					Elrevia.Vcl.Types.Unit.OffsetRect(ref  ARect, 0, 1);
					Elrevia.Vcl.Windows.Unit.InflateRect(ref  ARect, -2, -4);
					base.DrawFrame(ARect, Down);
					if (FState == Elrevia.Vcl.Buttons.TButtonState.bsDown || !Flat || MouseInControl || IsChecked()) {
						FrameColors[0] = Menu.ColorMap.FrameTopLeftInner;
						FrameColors[1] = Menu.ColorMap.FrameBottomRightInner;
						FrameColors[0] = ActionBar.ColorMap.FrameTopLeftInner;
						FrameColors[1] = ActionBar.ColorMap.FrameBottomRightInner;
						// Pen colours come from Menu.ColorMap and do not swap with Down; Down only
						// changes the line end points.
						Canvas.Pen.Color = Menu.ColorMap.FrameTopLeftInner;
						Canvas.MoveTo(ARect.Right - (!Down ? 1 : 0), ARect.Top);
						Canvas.LineTo(ARect.Left, ARect.Top);
						Canvas.LineTo(ARect.Left, ARect.Bottom - (!Down ? 1 : 0));
						Canvas.Pen.Color = Menu.ColorMap.FrameBottomRightInner;
						Canvas.MoveTo(ARect.Right - 1, ARect.Top - (Down ? 1 : 0));
						Canvas.LineTo(ARect.Right - 1, ARect.Bottom - 1);
						Canvas.LineTo(ARect.Left + (Down ? 1 : 0), ARect.Bottom - 1);
					}
				}
				#endregion 'Protected' section
			}
			#pragma warning disable 1587
			/// <summary>
			/// Represents a TStandardMenuPopup objects.
			/// </summary>
			#pragma warning restore 1587
			public partial class TStandardMenuPopup : Elrevia.Vcl.ActnMenus.TCustomActionPopupMenu {
				#region 'Public' section
				static TStandardMenuPopup() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
				public TStandardMenuPopup(System.ComponentModel.Component AOwner) : base(AOwner) {
					
				}
				#endregion 'Public' section
				#region 'Protected' section
				/// <summary>
				/// Keeps the base autosize decision but makes the popup one pixel taller than the
				/// base asked for.
				/// </summary>
				protected override bool CanAutoSize(ref int NewWidth, ref int NewHeight) {
					bool i;
					i = base.CanAutoSize(ref NewWidth, ref NewHeight);
					NewHeight = NewHeight + 1;
					return i;
				}
				/// <summary>
				/// The return type is aliased to TCustomMenuExpandBtnClass, and the value comes
				/// from TStandardMenuExpandBtn, so popups create that expand button.
				/// </summary>
				[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Vcl.ActnMenus.TCustomMenuExpandBtnClass))]
				protected internal override Elrevia.Vcl.ActnMenus.TCustomMenuExpandBtn.bb GetExpandBtnClass() => TStandardMenuExpandBtn.cl.lw;
				/// <summary>
				/// Paints only the window border. The client area is cut out of the clip region,
				/// and the window rectangle is rebased to (0,0) in window coordinates.
				/// </summary>
				protected override void NCPaint([Elrevia.Vcl.Windows.HDC] uint DC) {
					Elrevia.Vcl.Types.TRect WindowRect;
					int SaveDC;
					Elrevia.Vcl.Types.TRect ClientRect;
					Elrevia.Vcl.Windows.Unit.GetClientRect(Handle, out  ClientRect);
					Elrevia.Vcl.Windows.Unit.GetWindowRect(Handle, out  WindowRect);
					// Mapping the screen-space window rect into client coordinates makes its Left
					// and Top the negative border offsets. Subtracting them from the client rect
					// then gives the client area in window coordinates. With a 2-pixel border, the
					// client rect (0,0,W-4,H-4) becomes (2,2,W-2,H-2).
					Elrevia.Vcl.Windows.Unit.MapWindowPoints(0, Handle, ref  WindowRect, 2);
					Elrevia.Vcl.Types.Unit.OffsetRect(ref  ClientRect, -WindowRect.Left, -WindowRect.Top);
					Elrevia.Vcl.Windows.Unit.ExcludeClipRect(DC, ClientRect.Left, ClientRect.Top, ClientRect.Right, ClientRect.Bottom);
					Elrevia.Vcl.Types.Unit.OffsetRect(ref  WindowRect, -WindowRect.Left, -WindowRect.Top);
					// The canvas is pointed at the supplied DC only for this drawing. The finally
					// block restores the previous handle even if a drawing call throws.
					SaveDC = (int) Canvas.Handle;
					try {
						Canvas.Handle = DC;
						Canvas.Pen.Width = 1;
						// Draws four nested L-shaped lines: outer and inner top-left, then outer
						// and inner bottom-right. Each inner line is inset by one pixel.
						Canvas.Pen.Color = ColorMap.FrameTopLeftOuter;
						Canvas.MoveTo(WindowRect.Right, WindowRect.Top);
						Canvas.LineTo(WindowRect.Left, WindowRect.Top);
						Canvas.LineTo(WindowRect.Left, WindowRect.Bottom);
						Canvas.Pen.Color = ColorMap.FrameTopLeftInner;
						Canvas.MoveTo(WindowRect.Right - 1, WindowRect.Top + 1);
						Canvas.LineTo(WindowRect.Left + 1, WindowRect.Top + 1);
						Canvas.LineTo(WindowRect.Left + 1, WindowRect.Bottom - 2);
						Canvas.Pen.Color = ColorMap.FrameBottomRightOuter;
						Canvas.MoveTo(WindowRect.Right - 1, WindowRect.Top);
						Canvas.LineTo(WindowRect.Right - 1, WindowRect.Bottom - 1);
						Canvas.LineTo(WindowRect.Left - 1, WindowRect.Bottom - 1);
						Canvas.Pen.Color = ColorMap.FrameBottomRightInner;
						Canvas.MoveTo(WindowRect.Right - 2, WindowRect.Top + 1);
						Canvas.LineTo(WindowRect.Right - 2, WindowRect.Bottom - 2);
						Canvas.LineTo(WindowRect.Left, WindowRect.Bottom - 2);
					}
					finally {
						Canvas.Handle = (uint)SaveDC;
					}
				}
				/// <summary>
				/// After the base placement, a submenu that opened to the right of its parent's
				/// container is pulled left so it overlaps by 6 pixels. With the container at
				/// 100..250 and the popup at 260, Left becomes 244.
				/// </summary>
				protected internal override void PositionPopup(Elrevia.Vcl.ActnMan.TCustomActionBar AnOwner, Elrevia.Vcl.ActnMan.TCustomActionControl ParentItem) {
					base.PositionPopup(AnOwner, ParentItem);
					if (ParentItem is Elrevia.Vcl.ActnMenus.TCustomMenuItem) {
						if (Left > ((Elrevia.Vcl.Controls.TControl) ParentItem).Parent.BoundsRect.Left)
							Left = ((Elrevia.Vcl.Controls.TControl) ParentItem).Parent.BoundsRect.Right - 6;
					}
				}
				#endregion 'Protected' section
			}
		}
	}
}
