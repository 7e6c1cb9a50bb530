/*
 * Implements one item of an action menu. The item sizes itself from the system menu height, its
 * glyph, its caption and its shortcut text. It draws the caption without hotkey marks when
 * required, the shortcut right-aligned, a submenu arrow and edge lines, and it records whether the
 * current selection came from the mouse or the keyboard. Selection also highlights the parent
 * item's control and is reported to the owning menu bar. Releasing the mouse on an item without a
 * submenu checks grouped actions and posts an execute message to the parent window, while drag and
 * drop handling closes submenus and clears delayed items.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.GraphUtil;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi.System;
using Elrevia.Vcl.ActnCtrls;
namespace Elrevia.Vcl.ActnMenus
{
	public partial class TCustomMenuItem : TCustomActionControl
	{
		private const int CM_TEXTCHANGED = 0xB012;
		private const int CM_MOUSEENTER = 0xB013;
		private const uint CM_ACTIONEXECUTE = 0xB403;
		private const int DT_RIGHT = 2;
		private const int SM_CYMENU = 15;
		#region Fields
		/// <summary>
		/// Which border lines the item draws; changing it through SetEdges also changes Height.
		/// </summary>
		internal TMenuEdges FEdges;
		/// <summary>
		/// Set only when the owner passed to the constructor is a TCustomActionMenuBar; otherwise
		/// it stays null.
		/// </summary>
		internal TCustomActionMenuBar FMenu;
		/// <summary>
		/// True when the current selection came from the mouse; cleared by keyboard selection and
		/// whenever the item is deselected.
		/// </summary>
		internal bool FMouseSelected;
		/// <summary>
		/// Shortcut text rectangle filled in by CalcBounds and shifted to the right edge when
		/// drawn.
		/// </summary>
		internal TRect FShortCutBounds;
		internal int FItemHeight;
		/// <summary>
		/// Caption with hotkey markers removed, refreshed on each text change so the draw methods
		/// need not strip it on every paint.
		/// </summary>
		protected internal string FNoPrefix;
		#endregion
		#region Methods
		internal void SetEdges([In] TMenuEdges e)
		{
			if (this.FEdges != e)
			{
				int f = base.Height;
				// Each border added grows the height by one pixel and each one removed shrinks it
				// by one: Height 20 going from no edges to top and bottom gives 22.
				if ((e & TMenuEdges.ebTop) != 0 && !((this.FEdges & TMenuEdges.ebTop) != 0))
					f = f + 1;
				else if ((e & TMenuEdges.ebTop) == 0 && (this.FEdges & TMenuEdges.ebTop) != 0)
					f = f - 1;
				if ((e & TMenuEdges.ebBottom) != 0 && !((this.FEdges & TMenuEdges.ebBottom) != 0))
					f = f + 1;
				else if ((e & TMenuEdges.ebBottom) == 0 && (this.FEdges & TMenuEdges.ebBottom) != 0)
					f = f - 1;
				// The bar's last visible item gets one pixel more, so in the example above it
				// would end at 23.
				TActionClientItem g = ActionBar.FindLastVisibleItem();
				if (g != null && object.Equals(this, g.Control))
					f = f + 1;
				// The field is assigned only after the comparisons above, which need the old
				// edges.
				this.FEdges = e;
				base.Height = f;
				this.Invalidate();
			}
		}
		[MessageMethod(CM_MOUSEENTER)]
		public virtual void CMMouseEnter(ref TMessage Message)
		{
			 base.CMMouseEnter(ref Message);
			// Hover selection is skipped during automatic dragging and for items that own a child
			// bar.
			if (DragMode != TDragMode.dmAutomatic && (ActionClient == null || ActionClient.ChildActionBar == null))
			{
				this.FMouseSelected = true;
				SetSelected(true);
				// Hovering a disabled item that is not a separator clears the root menu's delayed
				// item.
				if (!Separator && !Enabled && Menu != null)
				{
					TCustomActionMenuBar e = Menu;
					e.RootMenu.DelayItem = null;
				}
			}
		}
		[MessageMethod(CM_TEXTCHANGED)]
		public virtual void CMTextchanged(ref TMessage Message)
		{
			 base.CMTextChanged(ref Message);
			this.FNoPrefix = Elrevia.Vcl.Menus.Unit.StripHotkey(Caption);
		}
		protected internal override void CalcLayout()
		{
			base.CalcLayout();
			// Centres the glyph vertically, one pixel low: Height 22 and a 16-pixel image give y =
			// 11 - 8 + 1 = 4.
			GlyphPos = Types.Unit.Point(Margins.Left, base.Height / 2 - GetImageSize().Y / 2 + 1);
		}
		protected internal virtual void DrawEdge(TMenuEdges Edges) { }
		protected internal virtual void DrawSubMenuGlyph()
		{
			// The arrow is drawn only when the item has at least one visible child.
			if (ActionClient != null && ActionClient.HasItems && ActionClient.Items.VisibleCount() != 0)
			{
				TCanvas e = base.Canvas;
				if (Selected)
					e.Pen.Color = ActionBar.ColorMap.SelectedFontColor;
				else
					e.Pen.Color = ActionBar.ColorMap.FontColor;
				// The brush matches the pen so the arrow is filled in the same colour.
				e.Brush.Color = e.Pen.Color;
				if (Selected)
					base.Canvas.Pen.Color = Menu.ColorMap.SelectedFontColor;
				// A 3-pixel right arrow placed 11 pixels from the right edge and 3 pixels above
				// mid-height.
				GraphUtil.Unit.DrawArrow(base.Canvas, TScrollDirection.sdRight, Types.Unit.Point(base.Width - 11, base.Height / 2 - 3), 3);
			}
		}
		protected internal override void DrawShadowedText(TRect Rect, uint Flags, string Text, TColor TextColor, TColor ShadowColor)
		{
			// Hotkey markers are hidden unless the bar keeps hotkeys persistent.
			if (base.Parent is TCustomActionBar && !ActionBar.PersistentHotKeys)
				Text = FNoPrefix;
			if (Selected)
				ShadowColor = ActionBar.ColorMap.HotColor;
			base.DrawShadowedText(Rect, Flags, Text, TextColor, ShadowColor);
			if (ShowShortCut)
			{
				Flags = (uint)base.DrawTextBiDiModeFlags(DT_RIGHT);
				TRect e = FShortCutBounds;
				// Moves the shortcut rectangle so its right edge sits 21 pixels in from the item's
				// right: Width 150 and a shortcut rectangle with Right 40 give 89 to 129.
				Types.Unit.OffsetRect(ref e, base.Width - 21 - FShortCutBounds.Right, 0);
				base.DrawShadowedText(e, Flags, ActionClient.ShortCutText, TextColor, ShadowColor);
			}
		}
		protected internal override void DrawText(ref TRect ARect, ref uint Flags, string Text)
		{
			 if (base.Parent is TCustomActionBar && !ActionBar.PersistentHotKeys)
				Text = FNoPrefix;
			base.DrawText(ref ARect, ref Flags, Text);
			if (ShowShortCut)
			{
				Flags = (uint)base.DrawTextBiDiModeFlags(DT_RIGHT);
				TRect e = FShortCutBounds;
				Types.Unit.OffsetRect(ref e, base.Width - 21 - FShortCutBounds.Right, 0);
				base.DrawText(ref e, ref Flags, ActionClient.ShortCutText);
			}
		}
		protected internal virtual void DrawUnusedEdges()
		{
			TRect e = base.ClientRect;
			if ((this.FEdges & TMenuEdges.ebTop) != 0)
			{
				base.Canvas.Pen.Color = ActionBar.ColorMap.ShadowColor;
				base.Canvas.MoveTo(e.Left, e.Top);
				base.Canvas.LineTo(e.Right, e.Top);
			}
			if ((this.FEdges & TMenuEdges.ebBottom) != 0)
			{
				base.Canvas.Pen.Color = ActionBar.ColorMap.UnusedColor;
				base.Canvas.MoveTo(e.Left, e.Bottom - 1);
				base.Canvas.LineTo(e.Right, e.Bottom - 1);
			}
			if ((this.FEdges & TMenuEdges.ebRight) != 0 && (Edges & TMenuEdges.ebTop) != 0)
				e.Top = e.Top + 1;
		}
		protected override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			 base.MouseUp(Button, Shift, X, Y);
			// Only leaf items act on mouse release; items with a child bar leave that to their
			// submenu.
			if (ActionClient == null || ActionClient.ChildActionBar == null)
			{
				if (base.Action is TCustomAction)
				{
					TCustomAction e = base.Action as TCustomAction;
					// Grouped actions that do not check themselves automatically are checked here,
					// in the way radio items are.
					if (e.GroupIndex > 0 && !(e.AutoCheck))
						e.Checked = true;
				}
				if (!Separator)
				{
					System.Runtime.InteropServices.GCHandle f = System.Runtime.InteropServices.GCHandle.Alloc(this);
					// The item reaches the parent through a GCHandle in lParam and runs later,
					// when the parent processes the posted CM_ACTIONEXECUTE.
					Elrevia.Vcl.Windows.Unit.PostMessage(base.Parent.Handle, CM_ACTIONEXECUTE, 1, (int)(System.IntPtr)f);
				}
			}
		}
		protected override void Paint()
		{
			base.Paint();
			if (ActionClient.HasItems)
				DrawSubMenuGlyph();
			// Edge lines are left out only while designing with this item selected.
			if (!ActionBar.DesignMode || (ActionBar.DesignMode && !Selected))
				DrawUnusedEdges();
		}
		protected internal override void PositionChanged()
		{
			base.PositionChanged();
			if (ActionClient != null)
				ActionClient.CheckUnused = true;
			if (!Menu.Expanded)
				Menu.Expand(true);
		}
		protected internal override void SetSelected(bool Value)
		{
			if (!Value)
				this.FMouseSelected = false;
			// Selecting or deselecting a submenu item keeps its parent menu item highlighted.
			if (ActionClient.ParentItem is TActionClientItem && (ActionClient.ParentItem as TActionClientItem).Control is TCustomMenuItem)
				((ActionClient.ParentItem as TActionClientItem).Control as TCustomMenuItem).Selected = true;
			base.SetSelected(Value);
			if (Menu != null)
				Menu.DoItemSelected(this);
		}
		protected override void DragOver(object Source, int X, int Y, TDragState State, ref bool Accept)
		{
			 if (Source is TActionItemDragObject)
			{
				TActionItemDragObject e = (TActionItemDragObject)Source;
				// Dragging an item over itself closes its open submenu.
				if (object.Equals(ActionClient, e.ClientItem))
					if (ActionClient.ChildActionBar is TCustomActionMenuBar)
				{
					TCustomActionMenuBar f = (TCustomActionMenuBar)ActionClient.ChildActionBar;
					f.CloseMenu();
				}
				// A pending delayed item for the dragged client is cancelled.
				if (Menu.RootMenu.DelayItem != null)
					if (object.Equals(Menu.RootMenu.DelayItem.ActionClient, e.ClientItem))
					Menu.RootMenu.DelayItem = null;
			}
			base.DragOver(Source, X, Y, State, ref Accept);
			// An accepted drag inside a running menu loop highlights this item.
			if (Accept)
				if (ActionBar is TCustomActionMenuBar)
					if ((ActionBar as TCustomActionMenuBar).InMenuLoop)
					Selected = true;
		}
		protected internal TCustomActionMenuBar Menu
		{
			get
			{
				return this.FMenu;
			}
		}
		protected internal bool MouseSelected
		{
			get
			{
				return this.FMouseSelected;
			}
		}
		protected internal TRect ShortCutBounds
		{
			get
			{
				return this.FShortCutBounds;
			}
			set
			{
				this.FShortCutBounds = value;
			}
		}
		public TCustomMenuItem(Component AOwner) : base(AOwner)
		{
			base.ControlStyle &= ~TControlStyle.csCaptureMouse;
			Margins = Types.Unit.Rect(2, 0, 10, 0);
			Spacing = 10;
			if (AOwner is TCustomActionMenuBar)
				this.FMenu = AOwner as TCustomActionMenuBar;
			// The base item height is the system menu-bar height.
			this.FItemHeight = Windows.Unit.GetSystemMetrics(SM_CYMENU);
		}
		public override void CalcBounds()
		{
			base.CalcBounds();
			int e, f, g;
			TRect h;
			TPoint i = GetImageSize();
			e = this.FItemHeight;
			// Separators use two thirds of the item height, rounded down: 19 gives (19 / 3) << 1 =
			// 12.
			if (Separator)
				e = this.FItemHeight / 3 << 1;
			else if (i.Y > 16)
				e = i.Y + 4;
			if (ActionClient != null)
			{
				// Text starts at 24 pixels for glyphs up to 16 wide, otherwise 6 pixels past the
				// glyph width.
				if (i.X <= 16)
					g = 24;
				else
					g = i.X + 6;
				h = TextBounds;
				// Shifts the text to that left position and centres it vertically within height e.
				Types.Unit.OffsetRect(ref h, g - TextBounds.Left, e / 2 - TextBounds.Bottom / 2 - 1);
				TextBounds = h;
				ShortCutBounds = Types.Unit.EmptyRect;
				if (ActionClient.ShortCut != (TShortCut)0)
				{
					Windows.Unit.DrawText(base.Canvas.Handle, ActionClient.ShortCutText, -1, ref this.FShortCutBounds, (uint)1024);
					// The shortcut rectangle then takes the caption's top and bottom so both lines
					// of text align.
					this.FShortCutBounds.Top = TextBounds.Top;
					this.FShortCutBounds.Bottom = TextBounds.Bottom;
					// Width adds the shortcut width, the text offset and Spacing after the
					// caption; without a shortcut, the right padding equals the left offset.
					f = TextBounds.Right + this.FShortCutBounds.Right + g + Spacing;
				}
				else
					f = TextBounds.Right + TextBounds.Left;
				SetBounds(base.Left, base.Top, f, e);
			}
		}
		public override void Click()
		{
			// Clicking returns focus to the root menu's parent form, if there is one.
			TCustomForm e = Menu.RootMenu.FParentForm;
			if (e != null)
				e.SetFocus();
		}
		public override void Dispose()
		{
			if (!Disposed_)
			{
				// Closes an open submenu before the control is torn down.
				if (ActionClient != null && ActionClient.ChildActionBar is TCustomActionMenuBar)
					(ActionClient.ChildActionBar as TCustomActionMenuBar).CloseMenu();
				base.Dispose();
				Disposed_ = true;
			}
		}
		public override void Keyed()
		{
			SetSelected(true);
			// Marks the selection as made from the keyboard.
			this.FMouseSelected = false;
			if (base.Action is TCustomAction)
			{
				TCustomAction e = (TCustomAction)base.Action;
				if (e.GroupIndex > 0 && !(e.AutoCheck))
					e.Checked = true;
			}
			base.Keyed();
		}
		public override void DragDrop(object Source, int X, int Y)
		{
			 base.DragDrop(Source, X, Y);
			if (ActionBar is TCustomActionMenuBar)
			{
				TCustomActionMenuBar e = (TCustomActionMenuBar)ActionBar;
				// After a drop in a menu whose root has a parent, focus goes to the application
				// window.
				if (e.RootMenu != null && e.RootMenu.Parent != null)
					Windows.Unit.SetFocus(Forms.Unit.Application.Handle);
			}
		}
		[Browsable(false)]
		public TMenuEdges Edges
		{
			get
			{
				return this.FEdges;
			}
			[param: In]
			set
			{
				this.SetEdges(value);
			}
		}
		#endregion
		static TCustomMenuItem()
		{
			// Runs the unit's static initialization before any instance is used.
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}
