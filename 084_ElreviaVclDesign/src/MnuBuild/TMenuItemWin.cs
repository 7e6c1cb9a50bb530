/*
 * A custom control that draws one menu item in the menu designer inside a TMenuWin parent. It
 * holds a TMenuItem, which is either assigned from outside or a transient placeholder it creates
 * from MenuOwner() and later frees. It registers for free notification so that an item destroyed
 * elsewhere is dropped. SetExtentValues measures the caption and shortcut widths that drawing
 * depends on. Paint erases the background, then draws a separator, check glyphs, caption and
 * shortcut text, or a right-aligned bitmap for items with children. Selecting recolors the window
 * and updates the parent's child-menu and block-index state.
 */
namespace Elrevia.Vcl.Design.MnuBuild
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Types;

    public partial class TMenuItemWin : TCustomControl
    {
        /// <summary>
        /// Pixel width of the caption, including a one-"A" pad. A value of 0 means not yet
        /// measured, so GetCaptionExtent runs SetExtentValues on first use.
        /// </summary>
        internal int CaptionWidthCache;

        /// <summary>
        /// The item being shown. It may be a transient item created here, which SetMenuItem and
        /// Dispose free when it has no parent and bit 8 of its component state is clear.
        /// </summary>
        internal TMenuItem OwnedMenuItem;

        /// <summary>
        /// Backing flag for Selected. It changes only through SetSelected, which also recolors the
        /// window.
        /// </summary>
        internal bool SelectedFlag;

        /// <summary>
        /// Shortcut text width in pixels, set only by SetExtentValues. When it is 0,
        /// DrawShortCutText draws nothing.
        /// </summary>
        internal int ShortCutWidth;

        /// <summary>
        /// The parent menu window. MenuOwner() reads its menuBuilder, so this must be set before
        /// anything reads MenuItem or calls SetMenuItem.
        /// </summary>
        internal TMenuWin MenuWindow;

        /// <summary>
        /// Measured lazily: reading it can trigger SetExtentValues, which uses the canvas font.
        /// </summary>
        [Browsable(false)]
        public int CaptionExtent
        {
            get
            {
                return GetCaptionExtent();
            }
        }

        /// <summary>
        /// Reading can create and store a transient item when none is held and a menu owner exists.
        /// </summary>
        [Browsable(false)]
        public TMenuItem MenuItem
        {
            get
            {
                return GetMenuItem();
            }
            set
            {
                SetMenuItem(value);
            }
        }

        [Browsable(false)]
        public bool Selected
        {
            get
            {
                return SelectedFlag;
            }
            set
            {
                SetSelected(value);
            }
        }

        /// <summary>
        /// Returns the last measured value and does not re-measure, unlike CaptionExtent.
        /// </summary>
        [Browsable(false)]
        public int ShortCutExtent
        {
            get
            {
                return ShortCutWidth;
            }
        }

        /// <summary>
        /// The pen is set to the brush color so that Rectangle leaves no visible outline, then the
        /// pen is restored. For a 100x20 client area it fills (3,3) to (96,16), leaving the outer 3
        /// to 4 pixels untouched.
        /// </summary>
        private static void EraseBackground([In] TMenuItemWin itemWin)
        {
            TColor penColor;
            penColor = itemWin.Canvas.Pen.Color;
            itemWin.Canvas.Brush.Style = TBrushStyle.bsSolid;
            itemWin.Canvas.Pen.Color = itemWin.Canvas.Brush.Color;
            itemWin.Canvas.Rectangle(3, 3, itemWin.ClientWidth - 4, itemWin.ClientHeight - 4);
            itemWin.Canvas.Pen.Color = penColor;
        }

        /// <summary>
        /// Repaints the sibling radio items of the same GroupIndex so their check marks can update;
        /// this window's own item is excluded. Every child of the parent is cast to TMenuItemWin,
        /// so the parent must hold only item windows.
        /// </summary>
        private static void RefreshRadioGroup([In] TMenuItemWin itemWin)
        {
            TMenuItem menuItem;
            TMenuItemWin sibling;
            int index, last;
            TMenuWin menuWin;
            int first;
            menuWin = (TMenuWin) itemWin.Parent;
            first = 0;
            for (last = menuWin.ControlCount - 1, index = first; index <= last; index++)
            {
                sibling = (TMenuItemWin) (menuWin.get_Controls(index));
                menuItem = sibling.MenuItem;
                // Siblings with no item are skipped before their RadioItem and GroupIndex are
                // read.
                if (menuItem != null && !(object.Equals(menuItem, itemWin.MenuItem))
                    && menuItem.RadioItem && menuItem.GroupIndex == itemWin.MenuItem.GroupIndex)
                {
                    sibling.Refresh();
                }
            }
        }

        /// <summary>
        /// Both Canvas.Brush and the control's Brush get the new color. Paint compares
        /// Canvas.Brush.Color with clHighlight to choose the text color. The repaint happens only
        /// when the color actually changes.
        /// </summary>
        internal void ApplySelectionColor(bool selected)
        {
            TColor color;
            if (selected)
            {
                color = Elrevia.Vcl.Graphics.Unit.clHighlight;
            }
            else
            {
                color = Elrevia.Vcl.Graphics.Unit.clMenu;
            }
            if (color != Brush.Color) {
                Canvas.Brush.Color = color;
                Brush.Color = color;
                this.Refresh();
            }
        }

        /// <summary>
        /// Because the measured width always includes TextWidth("A"), a result of 0 normally means
        /// SetExtentValues has not run yet.
        /// </summary>
        internal int GetCaptionExtent()
        {
            if (CaptionWidthCache == 0)
            {
                SetExtentValues();
            }
            return CaptionWidthCache;
        }

        /// <summary>
        /// Returns null when there is no menu owner. Otherwise a missing item is created once and
        /// registered for free notification, so Notification clears the field if the item is
        /// destroyed elsewhere.
        /// </summary>
        internal TMenuItem GetMenuItem()
        {
            if (OwnedMenuItem == null && MenuOwner() != null)
            {
                OwnedMenuItem = Unit.CreateTransientItem(MenuOwner());
                OwnedMenuItem.FreeNotification(this);
            }

            return OwnedMenuItem;
        }

        /// <summary>
        /// Draws an inset dotted rectangle, 2 pixels from the top-left and 3 from the bottom-right.
        /// Paint uses it to mark an item whose caption is empty.
        /// </summary>
        internal void DrawFocusBorder()
        {
            TRect rect;
            rect.Left = 2;
            rect.Top = 2;
            rect.Right = ClientWidth - 3;
            rect.Bottom = ClientHeight - 3;
            Elrevia.Vcl.Windows.Unit.DrawFocusRect(Canvas.Handle, ref rect);
        }

        /// <summary>
        /// Loads a bitmap by id and draws it vertically centered, either at the left edge or flush
        /// right. For id 2, the bitmap loaded with id 32760 is used only for its size and its
        /// top-left pixel color. A frame control of that size is drawn into a second bitmap. The
        /// first bitmap is filled with the sampled color, and BrushCopy copies the frame drawing
        /// over it, replacing pixels of that color with the brush.
        /// </summary>
        internal void DrawCheckBitmap(bool alignLeft, int bitmapId)
        {
            TBitmap bitmap, frameBitmap;
            int left, top;
            TCanvas canvas;
            canvas = Canvas;
            bitmap = new TBitmap();
            try
            {
                if (bitmapId == 2)
                {
                    bitmap.Handle = Elrevia.Vcl.Windows.Unit.LoadBitmap(0, 32760);
                    TRect bounds = Elrevia.Vcl.Types.Unit.Rect(0, 0, bitmap.Width, bitmap.Height);
                    TColor transparentColor = bitmap.Canvas[0, 0];
                    frameBitmap = new TBitmap();
                    try
                    {
                        frameBitmap.Width = bitmap.Width;
                        frameBitmap.Height = bitmap.Height;
                        Elrevia.Vcl.Windows.Unit.DrawFrameControl(frameBitmap.Canvas.Handle, ref bounds, 2, 2);
                        bitmap.Canvas.Brush.Color = transparentColor;
                        bitmap.Canvas.FillRect(bounds);
                        bitmap.Canvas.BrushCopy(bounds, frameBitmap, bounds, transparentColor);
                    }
                    finally
                    {
                        frameBitmap.Free();
                    }
                }
                else
                {
                    bitmap.Handle = Elrevia.Vcl.Windows.Unit.LoadBitmap(0, bitmapId);
                }
                // Example: Width 120 with a 16-pixel bitmap gives left = 104 when right-aligned. A
                // Height of 20 gives top = (20 - 16) / 2 = 2.
                if (alignLeft) { left = 0; } else
                {
                    left = Width - bitmap.Width;
                }
                top = (Height - bitmap.Height) / 2;
                canvas.CopyMode = 13369376;
                canvas.Draw(left, top, bitmap);
            }
            finally
            {
                // The bitmap is freed in finally, so a failed load or draw does not leak it.
                bitmap.Free();
            }
        }

        /// <summary>
        /// Draws the shortcut in a column to the right of the parent's longest caption. This
        /// happens only for drop-down items (not menu bar) that have an item and a nonzero measured
        /// shortcut width.
        /// </summary>
        internal void DrawShortCutText(ushort format)
        {
            int bkMode;
            TColor fontColor;
            TRect textRect;
            if (MenuItem != null && !(((TMenuWin) Parent).TreatAsMenuBar()) && ShortCutExtent != 0)
            {
                bkMode = Elrevia.Vcl.Windows.Unit.GetBkMode(Canvas.Handle);
                string text = Elrevia.Vcl.Menus.Unit.ShortCutToText(MenuItem.ShortCut);
                // Under sfChicago, a disabled unselected item first gets a white copy drawn 1
                // pixel right and down. The background mode is then set to 1 before the second
                // draw in the normal font color over it.
                if ((Unit.MenuEditor.StateFlags & TStateFlags.sfChicago) != 0 &&
                    !(MenuItem.Enabled) && !(Selected))
                {
                    textRect.Left = ((TMenuWin) Parent).LongestCaption + 2 + 1 + 
                              ((TMenuWin) Parent).ItemMargin / 2;
                    textRect.Right = textRect.Left + ShortCutExtent + 1;
                    textRect.Top = 2; textRect.Bottom = ClientHeight + 1;
                    fontColor = Canvas.Font.Color;
                    Canvas.Font.Color = Elrevia.Vcl.Graphics.Unit.clWhite;
                    Elrevia.Vcl.Windows.Unit.DrawText(Canvas.Handle, text, text?.Length ?? 0, ref textRect, format);
                    Canvas.Font.Color = fontColor;
                    // SetBkMode returns the mode in force before this call, which is still the
                    // original, so the final SetBkMode restores it.
                    bkMode = Elrevia.Vcl.Windows.Unit.SetBkMode(Canvas.Handle, 1);
                }
                // Example: with LongestCaption 80 and itemMargin 10, left = 80 + 2 + 5 = 87, and
                // the text spans ShortCutExtent pixels from there.
                textRect.Left = ((TMenuWin) Parent).LongestCaption + 2 + ((TMenuWin) Parent).itemMargin / 2;
                textRect.Right = textRect.Left + ShortCutExtent;
                textRect.Top = 0;
                textRect.Bottom = ClientHeight;
                Elrevia.Vcl.Windows.Unit.DrawText(Canvas.Handle, text, text?.Length ?? 0, ref textRect, format);
                Elrevia.Vcl.Windows.Unit.SetBkMode(Canvas.Handle, bkMode);
            }
        }

        /// <summary>
        /// Draws the caption on the same shadow-then-text scheme as DrawShortCutText. A menu-bar
        /// item uses the whole client rectangle. A drop-down item starts after the editor's
        /// BitMapWidth and spans CaptionExtent pixels.
        /// </summary>
        internal void DrawCaptionText(ushort format)
        {
            int bkMode;
            TColor fontColor;
            TRect textRect;
            string caption;
            if (MenuItem != null)
            {
                bkMode = Elrevia.Vcl.Windows.Unit.GetBkMode(Canvas.Handle);
                // The white shadow copy is drawn only under sfChicago for disabled, unselected
                // items, offset 1 pixel right and down from the final text.
                if ((Unit.MenuEditor.StateFlags & TStateFlags.sfChicago) != 0 && !(MenuItem.Enabled) && !(Selected))
                {
                    textRect.Left = 1; textRect.Top = 1;
                    textRect.Right = ClientWidth + 1; textRect.Bottom = ClientHeight + 1;
                    if (!(((TMenuWin) Parent).TreatAsMenuBar()))
                    {
                        textRect.Left = Unit.MenuEditor.BitMapWidth + 1;
                        textRect.Right = textRect.Left + CaptionExtent + 1;
                    }
                    fontColor = Canvas.Font.Color;
                    Canvas.Font.Color = Elrevia.Vcl.Graphics.Unit.clWhite;
                    Elrevia.Vcl.Windows.Unit.DrawText(Canvas.Handle, MenuItem.Caption,
                                  (caption = MenuItem.Caption)?.Length ?? 0, ref textRect, format);
                    Canvas.Font.Color = fontColor;
                    bkMode = Elrevia.Vcl.Windows.Unit.SetBkMode(Canvas.Handle, 1);
                }
                textRect.Left = 0; textRect.Top = 0; textRect.Right = ClientWidth; textRect.Bottom = ClientHeight;
                if (!(((TMenuWin) Parent).TreatAsMenuBar()))
                {
                    textRect.Left = Unit.MenuEditor.BitMapWidth;
                    textRect.Right = textRect.Left + CaptionExtent;
                }
                // Default items get font style 1 and all other items the empty style set, so a
                // style left from an earlier paint never carries over.
                if (MenuItem.Default) { Canvas.Font.Style = (TFontStyles) 1; } else {
                    Canvas.Font.Style = (TFontStyles) 0;
                }
                Elrevia.Vcl.Windows.Unit.DrawText(Canvas.Handle, MenuItem.Caption,
                              (caption = MenuItem.Caption)?.Length ?? 0, ref textRect, format);
                Elrevia.Vcl.Windows.Unit.SetBkMode(Canvas.Handle, bkMode);
            }
        }

        /// <summary>
        /// Draws a line across the vertical middle. Under sfChicago, an unselected item gets a gray
        /// line with a white line one pixel below it. Otherwise one line is drawn in the current
        /// pen color. With ClientHeight 9 the lines fall at y = 4 and y = 5.
        /// </summary>
        internal void DrawSeparator()
        {
            if ((Unit.MenuEditor.StateFlags & TStateFlags.sfChicago) != 0 && !(Selected))
            {
                Canvas.Pen.Color = Elrevia.Vcl.Graphics.Unit.clGray;
                Canvas.MoveTo(0, ClientHeight / 2);
                Canvas.LineTo(ClientWidth, ClientHeight / 2);
                Canvas.Pen.Color = Elrevia.Vcl.Graphics.Unit.clWhite;
                Canvas.MoveTo(ClientWidth, ClientHeight / 2 + 1);
                Canvas.LineTo(0, ClientHeight / 2 + 1);
            }
            else
            {
                Canvas.MoveTo(0, ClientHeight / 2);
                Canvas.LineTo(ClientWidth, ClientHeight / 2);
            }
        }

        /// <summary>
        /// Replaces the shown item. The work is skipped only when value is null and
        /// MarkTransientIfUnnamed returns true for the current item.
        /// </summary>
        internal void SetMenuItem(TMenuItem value)
        {
            if (value != null || !(Unit.MarkTransientIfUnnamed(OwnedMenuItem))) {
                // The previous item is freed only when it differs from value, has no parent, and
                // bit 8 of its component state is clear. FreeAndNil works through an object local,
                // and the null it leaves is copied back to the field.
                if ((!(object.Equals(OwnedMenuItem, value)) && (OwnedMenuItem != null && (OwnedMenuItem.Parent == null
                        && ((int) TComponentHelper.get_ComponentState(OwnedMenuItem) & 8) == 0)))) {
                    object oldItem = OwnedMenuItem;
                    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref oldItem);
                    OwnedMenuItem = (TMenuItem) oldItem;
                }
                // A new value is kept only when its own state bit 8 is clear; otherwise the field
                // becomes null.
                if (value != null && ((int) TComponentHelper.get_ComponentState(value) & 8) == 0) { OwnedMenuItem = value; } else {
                    OwnedMenuItem = null;
                }
                // With a menu owner, a null field is replaced by a new transient item. Free
                // notification is then registered and the extents re-measured. Without an owner,
                // the field may stay null.
                if (MenuOwner() != null)
                {
                    if (OwnedMenuItem == null) { OwnedMenuItem = Unit.CreateTransientItem(MenuOwner()); }
                    OwnedMenuItem.FreeNotification(this);
                    SetExtentValues();
                }
            }
        }

        /// <summary>
        /// Acts only on a change. Inside a TMenuWin, it closes child menus when more than one item
        /// is selected. When selecting, it also records this window's index as LastBlockIndex, but
        /// only if that is still -1.
        /// </summary>
        internal void SetSelected(bool value)
        {
            TMenuWin menuWin;
            if (value != SelectedFlag) {
                SelectedFlag = value;
                this.ApplySelectionColor(value);
                if (Parent is TMenuWin)
                {
                    menuWin = (TMenuWin) Parent;
                    if (menuWin.ItemsSelected > 1) { menuWin.CloseChildMenus(); }
                    if (value && menuWin.LastBlockIndex == -1) { menuWin.LastBlockIndex = menuWin.IndexOfItemWindow(this); }
                }
            }
        }

        /// <summary>
        /// Does nothing without an item. The text color starts as menu text, becomes highlight text
        /// on a highlighted brush, and becomes gray for disabled items, so disabled wins over
        /// highlighted.
        /// </summary>
        protected override void Paint()
        {
            TColor textColor;
            if (MenuItem != null)
            {
                textColor = Elrevia.Vcl.Graphics.Unit.clMenuText;
                if ((int) Canvas.Brush.Color == (int) Elrevia.Vcl.Graphics.Unit.clHighlight) { textColor = Elrevia.Vcl.Graphics.Unit.clHighlightText; }
                if (!(MenuItem.Enabled)) { textColor = Elrevia.Vcl.Graphics.Unit.clGrayText; }
                Canvas.Font.Color = textColor;
                EraseBackground(this);
                // A caption of exactly "-" is drawn only as a separator; no glyphs or text are
                // drawn for it.
                if (MenuItem.Caption == "-")
                {
                    DrawSeparator();
                }
                else
                {
                    // In drop-down windows a checked item gets the id 32760 glyph. A checked radio
                    // item also gets the id 2 glyph drawn on top, so both calls run for it.
                    if (MenuItem.Checked && !(((TMenuWin) Parent).TreatAsMenuBar()))
                    {
                        this.DrawCheckBitmap(true, 32760);
                    }
                    if (MenuItem.RadioItem && MenuItem.Checked
                        && !(((TMenuWin) Parent).TreatAsMenuBar()))
                    {
                        this.DrawCheckBitmap(true, 2);
                    }
                    // An empty caption draws a focus border instead of text, so the placeholder
                    // item stays visible.
                    if (string.IsNullOrEmpty(MenuItem.Caption))
                    {
                        DrawFocusBorder();
                    }
                    else
                    {
                        ushort format;
                        // The menu-bar format 293 and the drop-down format 292 differ only in
                        // their lowest bit. The same format is passed to both text routines.
                        if (((TMenuWin) Parent).TreatAsMenuBar()) { format = 293; } else {
                            format = 292;
                        }
                        this.DrawCaptionText(format);
                        this.DrawShortCutText(format);
                    }
                    // Drop-down items with children get a right-aligned bitmap after the text.
                    if (!(((TMenuWin) Parent).TreatAsMenuBar()) && MenuItem.Count != 0)
                    {
                        this.DrawCheckBitmap(false, 32739);
                    }
                }
            }
        }

        [MessageMethod(135)]
        public virtual void WMGetDlgCode(ref TWMNoParams Message)
        {
            // The message is answered by setting Result to 135; no inherited handling is called.
            Message.Result = 135;
        }

        protected override void Notification(Component AComponent, TOperation Operation)
        {
            // Clearing the field when the held item is removed stops later reads from touching a
            // destroyed item. The next MenuItem read creates a new transient item if an owner
            // exists.
            if (Operation == TOperation.opRemove && object.Equals(OwnedMenuItem, AComponent)) { OwnedMenuItem = null; }
            base.Notification(AComponent, Operation);
        }

        /// <summary>
        /// Dereferences MenuWindow and its menuBuilder, so both must be set before this is called.
        /// </summary>
        protected internal Component MenuOwner()
        {
            return MenuWindow.menuBuilder.MenuOwner;
        }

        /// <summary>
        /// Sets the parent only when the owner is a TWinControl. Unit.MenuEditor must be set,
        /// because its StateFlags and MenuHeight are read here. The window starts 1 pixel wide at
        /// the editor's menu height, shifted 2 pixels right under sfChicago. SetExtentValues and
        /// the parent then set the real width.
        /// </summary>
        public TMenuItemWin(Component AOwner) : base(AOwner)
        {
            if (AOwner is TWinControl)
            {
                Parent = (TWinControl) AOwner;
            }
            base.ParentFont = true;
            base.Visible = true;
            Canvas.Brush.Color = Elrevia.Vcl.Graphics.Unit.clMenu;
            Brush.Color = Canvas.Brush.Color;
            if ((Unit.MenuEditor.StateFlags & TStateFlags.sfChicago) != 0)
            {
                SetBounds(2, 0, 1, Unit.MenuEditor.MenuHeight);
            }
            else
            {
                SetBounds(0, 0, 1, Unit.MenuEditor.MenuHeight);
            }
            OwnedMenuItem = null;
            SelectedFlag = false;
            TabStop = true;
            CaptionWidthCache = 0;
            ShortCutWidth = 0;
            Unit.InitNonClientMetrics(Canvas.Font);
            base.ParentFont = true;
        }

        public override void Dispose()
        {
            object oldItem;
            // Disposed_ makes repeated calls do nothing. The held item is freed only under the
            // same rule as in SetMenuItem: no parent and state bit 8 clear. Items with a parent
            // are not freed here.
            if (!(Disposed_)) {
                if ((OwnedMenuItem != null && (OwnedMenuItem.Parent == null
                        && ((int) TComponentHelper.get_ComponentState(OwnedMenuItem) & 8) == 0)))
                {
                    oldItem = OwnedMenuItem;
                    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref oldItem);
                    OwnedMenuItem = (TMenuItem) oldItem;
                }
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Re-measures the caption and shortcut widths and returns true when either one changed, so
        /// a caller can tell whether layout must be redone. When there is no item or the caption is
        /// empty, the caption falls back to SMenuItemCaption.
        /// </summary>
        public bool SetExtentValues()
        {
            int oldCaptionWidth, oldShortCutWidth;
            string text;
            oldCaptionWidth = CaptionWidthCache;
            oldShortCutWidth = ShortCutWidth;
            text = Elrevia.Vcl.Design.MnuConst.Unit.SMenuItemCaption;
            if (MenuItem != null && !string.IsNullOrEmpty(MenuItem.Caption))
            {
                text = MenuItem.Caption;
            }
            // Example: for "&Open" with TextWidth 40, "A" at 8 and "&" at 6, a drop-down item gets
            // 40 + 8 - 6 = 42.
            CaptionWidthCache = Canvas.TextWidth(text) + Canvas.TextWidth("A");
            // The ampersand width is subtracted only in a drop-down TMenuWin. Pos returns 0 when
            // "&" is absent, so the check is skipped then.
            if ((Parent is TMenuWin) && !(((TMenuWin) Parent).TreatAsMenuBar())
                && Elrevia.Delphi.Units.System.Pos("&", text) != 0)
            {
                CaptionWidthCache -= Canvas.TextWidth("&");
            }
            // Without an item, the shortcut text is empty, giving a shortcut width of
            // TextWidth("").
            if (MenuItem != null) { text = Elrevia.Vcl.Menus.Unit.ShortCutToText(MenuItem.ShortCut); } else {
                text = "";
            }
            ShortCutWidth = Canvas.TextWidth(text);
            return oldCaptionWidth != CaptionWidthCache || oldShortCutWidth != ShortCutWidth;
        }
    }
}
