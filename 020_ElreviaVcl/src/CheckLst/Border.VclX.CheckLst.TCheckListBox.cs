/*
 * Implements a list box whose items each carry a check box with an unchecked, checked or grayed
 * state, plus per-item disabled and header flags. Per-item state lives in a
 * TCheckListBoxDataWrapper stored as the item's raw data. The overridden GetItemData and
 * SetItemData show callers only the wrapper's FData, and a wrapper is created on the first write
 * that changes something. Painting runs through CNDrawItem, which narrows the item rectangle by
 * GetCheckWidth, and then DrawItem, which draws the box in the freed strip before the text. Clicks
 * in that strip and the space key go through ToggleClickCheck. When the window is recreated,
 * DestroyWnd saves each item's state and disabled flag into saveStates and CreateWnd writes them
 * back.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.Windows;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.CheckLst;

public partial class TCheckListBox : TCustomListBox
{
    /// <summary>
    /// When true, ToggleClickCheck moves an unchecked item to grayed instead of checked. In this
    /// file only that method reads it.
    /// </summary>
    internal bool allowGrayed;

    /// <summary>
    /// Selects the flat drawing in DrawCheck. The constructor sets it to true, and SetFlat repaints
    /// when it changes.
    /// </summary>
    internal bool flat;

    /// <summary>
    /// Text height measured by ResetItemHeight from the current font. In this file it is only
    /// written.
    /// </summary>
    internal int standardItemHeight;

    /// <summary>
    /// Single handler raised by ClickCheck after a user toggle. The OnClickCheck event's add
    /// accessor replaces it rather than chaining.
    /// </summary>
    internal TNotifyEvent onClickCheck;

    /// <summary>
    /// Non-null only between DestroyWnd and the next CreateWnd. It holds one saved entry per item,
    /// in item order, and CreateWnd frees it and sets it back to null after restoring.
    /// </summary>
    internal TList saveStates;

    /// <summary>
    /// Font colour used for header items in DrawItem. It is initialised in the constructor.
    /// </summary>
    internal Elrevia.Vcl.Graphics.TColor headerColor;

    /// <summary>
    /// Brush colour used behind header items in DrawItem. It is initialised in the constructor.
    /// </summary>
    internal Elrevia.Vcl.Graphics.TColor headerBackgroundColor;

    internal void ResetItemHeight()
    {
        // Measuring needs a handle-backed canvas, so this does nothing until a handle exists and
        // does nothing for owner-draw styles. CreateWnd calls it again once the handle is
        // allocated.
        if (base.HandleAllocated() && Style == TListBoxStyle.lbStandard)
        {
            base.Canvas.Font = Font;
            // The height of "Wg" covers both an ascender and a descender, so the measured height
            // fits the tallest and lowest glyphs of the font.
            standardItemHeight = base.Canvas.TextHeight("Wg");
            // Sends message 416 to the window, with the measured height as the last argument.
            base.Perform(416u, 0, standardItemHeight);
        }
    }

    /// <summary>
    /// The box is centred in rect. For example, a 15-wide strip with Unit.CheckWidth = 13 puts the box one
    /// pixel in from the strip's left edge.
    /// </summary>
    internal void DrawCheck(Elrevia.Vcl.Types.TRect rect, TCheckBoxState state, bool enabled)
    {
        Elrevia.Vcl.Types.TRect lpRect = default(Elrevia.Vcl.Types.TRect);
        // The box is centred in both axes. With an odd leftover, integer division puts the extra
        // pixel on the right or bottom side.
        lpRect.Left = rect.Left + (rect.Right - rect.Left - Unit.CheckWidth) / 2;
        lpRect.Top = rect.Top + (rect.Bottom - rect.Top - Unit.CheckHeight) / 2;
        lpRect.Right = lpRect.Left + Unit.CheckWidth;
        lpRect.Bottom = lpRect.Top + Unit.CheckHeight;
        Elrevia.Vcl.Graphics.TCanvas canvas = base.Canvas;
        uint hRgn = 0u;
        // In flat mode the current clip region is saved into hRgn, and clipping is narrowed to the
        // box inset by 2 pixels on each side. The 3D frame drawn next then only shows its inside.
        // For a box spanning 1..14, painting is clipped to 3..12.
        if (Flat)
        {
            hRgn = Elrevia.Vcl.Windows.Unit.CreateRectRgn(0, 0, 0, 0);
            Elrevia.Vcl.Units.Windows.GetClipRgn((System.IntPtr)(long)canvas.Handle, (System.IntPtr)(long)hRgn);
            uint num = Elrevia.Vcl.Windows.Unit.CreateRectRgn(lpRect.Left + 2, lpRect.Top + 2, lpRect.Right - 2, lpRect.Bottom - 2);
            Elrevia.Vcl.Windows.Unit.SelectClipRgn(canvas.Handle, num);
            // SelectClipRgn keeps its own copy of the region, so the temporary handle can be
            // deleted right after it is selected.
            Elrevia.Vcl.Windows.Unit.DeleteObject(num);
        }
        if (Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled)
        {
            TThemedElementDetails tThemedElementDetails = default(TThemedElementDetails);
            // Picks one of six theme parts from state and enabled. Any state other than unchecked
            // or checked, including grayed, maps to the mixed parts.
            tThemedElementDetails = ((state == TCheckBoxState.cbUnchecked) ? ((!enabled) ? Elrevia.Vcl.Themes.Unit.ThemeServices().GetElementDetails(TThemedButton.tbCheckBoxUncheckedDisabled) : Elrevia.Vcl.Themes.Unit.ThemeServices().GetElementDetails(TThemedButton.tbCheckBoxUncheckedNormal)) : ((state != TCheckBoxState.cbChecked) ? ((!enabled) ? Elrevia.Vcl.Themes.Unit.ThemeServices().GetElementDetails(TThemedButton.tbCheckBoxMixedDisabled) : Elrevia.Vcl.Themes.Unit.ThemeServices().GetElementDetails(TThemedButton.tbCheckBoxMixedNormal)) : ((!enabled) ? Elrevia.Vcl.Themes.Unit.ThemeServices().GetElementDetails(TThemedButton.tbCheckBoxCheckedDisabled) : Elrevia.Vcl.Themes.Unit.ThemeServices().GetElementDetails(TThemedButton.tbCheckBoxCheckedNormal))));
            // The themed element is drawn into the whole strip rect, not into the centred lpRect
            // used by the classic path.
            Elrevia.Vcl.Themes.Unit.ThemeServices().DrawElement(canvas.Handle, tThemedElementDetails, rect);
        }
        else
        {
            // Classic flags: 0 for unchecked, 1024 for checked, 1032 for any other state. 0x100 is
            // added below when the item is disabled.
            int uType = ((state != TCheckBoxState.cbUnchecked) ? ((state != TCheckBoxState.cbChecked) ? 1032 : 1024) : 0);
            if (!enabled)
            {
                uType |= 0x100;
            }
            Elrevia.Vcl.Windows.Unit.DrawFrameControl(canvas.Handle, ref lpRect, 4u, (uint)uType);
        }
        // Restores the saved clip region and then draws a one-pixel clBtnShadow outline inset by
        // 1, for example 2..13 for a box at 1..14. The brush style and colour and the pen colour
        // are saved first and put back afterwards, so the caller's canvas settings survive.
        if (Flat)
        {
            Elrevia.Vcl.Windows.Unit.SelectClipRgn(canvas.Handle, hRgn);
            Elrevia.Vcl.Windows.Unit.DeleteObject(hRgn);
            TBrushStyle style = canvas.Brush.Style;
            Elrevia.Vcl.Graphics.TColor color = canvas.Brush.Color;
            Elrevia.Vcl.Graphics.TColor color2 = canvas.Pen.Color;
            canvas.Brush.Style = TBrushStyle.bsClear;
            canvas.Pen.Color = TColor.clBtnShadow;
            canvas.Rectangle(lpRect.Left + 1, lpRect.Top + 1, lpRect.Right - 1, lpRect.Bottom - 1);
            canvas.Brush.Style = style;
            canvas.Brush.Color = color;
            canvas.Pen.Color = color2;
        }
    }

    internal void SetChecked(int index, bool value)
    {
        // The comparison reads through GetChecked, which creates no wrapper. An unchanged value
        // therefore neither allocates a wrapper nor repaints.
        if (value != this[index])
        {
            ((TCheckListBoxDataWrapper)GetWrapper(index)).SetChecked(value);
            // Only the check strip of this item is repainted, not the whole control.
            InvalidateCheck(index);
        }
    }

    /// <summary>
    /// Returns false for any item without a wrapper, without creating one. ExtractWrapper still
    /// throws EListError for an index out of range.
    /// </summary>
    internal bool GetChecked(int index)
    {
        if (HaveWrapper(index))
        {
            return ((TCheckListBoxDataWrapper)GetWrapper(index)).GetChecked();
        }
        return false;
    }

    internal void SetState(int index, TCheckBoxState value)
    {
        // As with SetChecked, a value equal to the current state does nothing. A new value creates
        // the wrapper through GetWrapper before storing it.
        if (value != get_State(index))
        {
            ((TCheckListBoxDataWrapper)GetWrapper(index)).State = value;
            InvalidateCheck(index);
        }
    }

    internal TCheckBoxState GetState(int index)
    {
        // Items without a wrapper report TCheckListBoxDataWrapper.GetDefaultState(), so reading
        // never allocates a wrapper.
        if (HaveWrapper(index))
        {
            return ((TCheckListBoxDataWrapper)GetWrapper(index)).State;
        }
        return TCheckListBoxDataWrapper.GetDefaultState();
    }

    internal void ToggleClickCheck(int index)
    {
        // Out-of-range indexes, including -1 for no selection, and disabled items are ignored
        // silently. No state change happens and OnClickCheck is not raised.
        if (index >= 0 && index < Items.Count && GetItemEnabled(index))
        {
            TCheckBoxState state = get_State(index);
            // The cycle is unchecked → checked → unchecked, or, with AllowGrayed, unchecked →
            // grayed → checked → unchecked. A grayed item always goes to checked, even if
            // AllowGrayed was later turned off.
            switch (state)
            {
                case TCheckBoxState.cbUnchecked:
                    state = ((!AllowGrayed) ? TCheckBoxState.cbChecked : TCheckBoxState.cbGrayed);
                    break;
                case TCheckBoxState.cbChecked:
                    state = TCheckBoxState.cbUnchecked;
                    break;
                case TCheckBoxState.cbGrayed:
                    state = TCheckBoxState.cbChecked;
                    break;
            }
            // set_State goes through SetState, which repaints the check strip. ClickCheck then
            // raises OnClickCheck only for user toggles, not for state set from code.
            set_State(index, state);
            ClickCheck();
        }
    }

    internal void InvalidateCheck(int index)
    {
        // Header items have no check strip, so there is nothing to invalidate for them.
        if (!get_Header(index))
        {
            Elrevia.Vcl.Types.TRect aRect = ItemRect(index);
            if (!this.UseRightToLeftAlignment())
            {
                // The strip is GetCheckWidth pixels wide, on the left for left-to-right and on the
                // right for right-to-left. This matches where DrawItem draws it and where
                // MouseDown hit-tests it.
                aRect.Right = aRect.Left + GetCheckWidth();
            }
            else
            {
                aRect.Left = aRect.Right - GetCheckWidth();
            }
            // The erase argument is -1 (true) when bit 64 of ControlStyle is clear and 0 when it
            // is set. UpdateWindow then repaints at once instead of waiting for the message queue.
            Elrevia.Vcl.Windows.Unit.InvalidateRect(base.Handle, ref aRect, (LongBool)((((int)base.ControlStyle & 64) == 0) ? -1 : 0));
            Elrevia.Vcl.Windows.Unit.UpdateWindow(base.Handle);
        }
    }

    internal object CreateWrapper(int index)
    {
        // The wrapper is stored through base.SetItemData, which this class does not override, so
        // it becomes the raw item data rather than going into an existing wrapper's FData.
        TCheckListBoxDataWrapper tCheckListBoxDataWrapper = new TCheckListBoxDataWrapper();
        base.SetItemData(index, tCheckListBoxDataWrapper);
        return tCheckListBoxDataWrapper;
    }

    internal object ExtractWrapper(int index)
    {
        // Indexes outside 0..Count-1 raise EListError with the list-index message formatted with
        // the bad index. Every wrapper accessor shares this check.
        if (index < 0 || index >= base.Count)
        {
            string listIndexError = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SListIndexError");
            object[] args = new object[1] { index };
            throw new EListError(Elrevia.Vcl.Units.SysUtils.Format(listIndexError, args));
        }
        // base.GetItemData reads the raw slot, not the overridden GetItemData that would return
        // FData.
        object itemData = base.GetItemData(index);
        // Raw data of any other type is reported as no wrapper, so GetWrapper will later replace
        // it with a new wrapper.
        if (itemData != null && !(itemData is TCheckListBoxDataWrapper))
        {
            itemData = null;
        }
        return itemData;
    }

    internal object GetWrapper(int index)
    {
        // Returns the existing wrapper, or creates and attaches one. Setters use this path, while
        // getters test HaveWrapper first so that reading never allocates.
        object obj = ExtractWrapper(index);
        if (obj == null)
        {
            obj = CreateWrapper(index);
        }
        return obj;
    }

    internal bool HaveWrapper(int index)
    {
        return ExtractWrapper(index) != null;
    }

    internal void SetFlat(bool value)
    {
        // Repaints the whole control only when the value actually changes.
        if (value != this.flat)
        {
            this.flat = value;
            this.Invalidate();
        }
    }

    internal bool GetItemEnabled(int index)
    {
        if (HaveWrapper(index))
        {
            // The wrapper stores Disabled, so the enabled result is its negation. Items without a
            // wrapper count as enabled.
            return !((TCheckListBoxDataWrapper)GetWrapper(index)).Disabled;
        }
        return true;
    }

    internal void SetItemEnabled(int index, [In] bool value)
    {
        // Compares with the current enabled state before writing, so a wrapper is created only
        // when the value changes. The check strip is then repainted to show the new look.
        if (value != GetItemEnabled(index))
        {
            ((TCheckListBoxDataWrapper)GetWrapper(index)).Disabled = !value;
            InvalidateCheck(index);
        }
    }

    internal bool GetHeader(int index)
    {
        if (HaveWrapper(index))
        {
            // Items without a wrapper are never headers.
            return ((TCheckListBoxDataWrapper)GetWrapper(index)).Header;
        }
        return false;
    }

    internal void SetHeader(int index, [In] bool value)
    {
        // Only a changed value creates the wrapper and triggers the strip repaint.
        if (value != GetHeader(index))
        {
            ((TCheckListBoxDataWrapper)GetWrapper(index)).Header = value;
            InvalidateCheck(index);
        }
    }

    internal void SetHeaderBackgroundColor([In] Elrevia.Vcl.Graphics.TColor value)
    {
        // Changing the header background repaints the whole control, because header rows use it
        // across the full item width.
        if (value != this.HeaderBackgroundColor)
        {
            this.headerBackgroundColor = value;
            this.Invalidate();
        }
    }

    internal void SetHeaderColor([In] Elrevia.Vcl.Graphics.TColor value)
    {
        // Same change test and full repaint as SetHeaderBackgroundColor, for the header text
        // colour.
        if (value != this.HeaderColor)
        {
            this.headerColor = value;
            this.Invalidate();
        }
    }

    [MessageMethod(48171)]
    public virtual void CNDrawItem(ref Elrevia.Vcl.Messages.TWMDrawItem Message)
    {
        // With no items there is nothing to adjust, and the message is not passed to the base
        // handler.
        if (Items.Count != 0)
        {
            Elrevia.Vcl.Windows.tagDRAWITEMSTRUCT drawItemStruct = Message.DrawItemStruct;
            // For ordinary items the item rectangle is narrowed by the check strip width before
            // the base handler sees it, so later drawing code gets only the text area. Header
            // items keep the full width.
            if (!get_Header((int)drawItemStruct.itemID))
            {
                if (UseRightToLeftAlignment())
                {
                    drawItemStruct.rcItem.Right -= GetCheckWidth();
                }
                else
                {
                    drawItemStruct.rcItem.Left += GetCheckWidth();
                }
                // The edited structure is assigned back into the message so that base.CNDrawItem
                // receives the narrowed rectangle.
                Message.DrawItemStruct = drawItemStruct;
            }
            base.CNDrawItem(ref Message);
        }
    }

    [MessageMethod(45070)]
    public virtual void CMFontChanged(ref Elrevia.Vcl.Messages.TMessage Message)
    {
        // The base handler runs first so that Font already holds the new font when ResetItemHeight
        // measures it.
        base.CMFontChanged(ref Message);
        ResetItemHeight();
    }

    [MessageMethod(2)]
    public virtual void WMDestroy(ref Elrevia.Vcl.Messages.TWMNoParams Msg)
    {
        // Wrappers are freed while the items still exist, before the base class handles the
        // destroy.
        ResetContent();
        base.WMDestroy(ref Msg);
    }

    protected override void DrawItem(int Index, Elrevia.Vcl.Types.TRect Rect, Elrevia.Vcl.Windows.TOwnerDrawState State)
    {
        // Rect arrives already narrowed by CNDrawItem, so the check strip lies just outside it.
        // For left-to-right with Rect.Left = 15 and width 15, the strip becomes 0..15.
        int checkWidth = GetCheckWidth();
        if (Index < Items.Count)
        {
            Elrevia.Vcl.Types.TRect aRect = Rect;
            // The box and the text are drawn as disabled if either the whole control or this item
            // is disabled.
            bool flag = Enabled && GetItemEnabled(Index);
            if (!get_Header(Index))
            {
                if (!UseRightToLeftAlignment())
                {
                    aRect.Right = Rect.Left;
                    aRect.Left = aRect.Right - checkWidth;
                }
                else
                {
                    aRect.Left = Rect.Right;
                    aRect.Right = aRect.Left + checkWidth;
                }
                DrawCheck(aRect, GetState(Index), flag);
            }
            else
            {
                // Header items get no check box. They are drawn with HeaderColor text on a
                // HeaderBackgroundColor brush, which the base drawing below then uses.
                base.Canvas.Font.Color = HeaderColor;
                base.Canvas.Brush.Color = HeaderBackgroundColor;
            }
            if (!flag)
            {
                // Disabled items use clGrayText, overriding the header text colour if the item is
                // also a header.
                base.Canvas.Font.Color = TColor.clGrayText;
            }
        }
        // For lbStandard, OnDrawItem is detached while base.DrawItem runs, so the base draws with
        // no handler assigned. The finally block puts the handler back even if drawing throws.
        if (Style == TListBoxStyle.lbStandard && get_OnDrawItem() != null)
        {
            TDrawItemEvent onDrawItem = get_OnDrawItem();
            set_OnDrawItem(null);
            try
            {
                base.DrawItem(Index, Rect, State);
            }
            finally
            {
                set_OnDrawItem(onDrawItem);
            }
        }
        else
        {
            base.DrawItem(Index, Rect, State);
        }
    }

    protected override object InternalGetItemData(int Index)
    {
        // Internal accessors read and write the raw slot, which holds the wrapper itself,
        // bypassing the FData mapping of GetItemData and SetItemData.
        return base.GetItemData(Index);
    }

    protected override void InternalSetItemData(int Index, object AData)
    {
        base.SetItemData(Index, AData);
    }

    protected override void SetItemData(int Index, object AData)
    {
        // Storing null on an item that has no wrapper does nothing, so clearing data never
        // allocates a wrapper. Any other call stores the value in the wrapper's FData and leaves
        // the check state untouched.
        if (HaveWrapper(Index) || AData != null)
        {
            TCheckListBoxDataWrapper tCheckListBoxDataWrapper = GetWrapper(Index) as TCheckListBoxDataWrapper;
            tCheckListBoxDataWrapper.FData = AData;
        }
    }

    protected override object GetItemData(int Index)
    {
        // Items without a wrapper return null. Caller data is only ever held in FData, never in
        // the raw slot.
        object result = null;
        if (HaveWrapper(Index))
        {
            result = ((TCheckListBoxDataWrapper)GetWrapper(Index)).FData;
        }
        return result;
    }

    protected override void KeyPress(ref char Key)
    {
        // Space toggles the focused item before the base handler sees the key. ToggleClickCheck
        // ignores the -1 index used when nothing is selected.
        if (Key == ' ')
        {
            ToggleClickCheck(base.ItemIndex);
        }
        base.KeyPress(ref Key);
    }

    protected override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
    {
        // The base handler runs first. Only the left button can toggle, and only on an enabled
        // item under the cursor.
        base.MouseDown(Button, Shift, X, Y);
        if (Button != TMouseButton.mbLeft)
        {
            return;
        }
        int num = ItemAtPos(Elrevia.Vcl.Types.Unit.Point(X, Y), true);
        if (num != -1 && GetItemEnabled(num))
        {
            if (!this.UseRightToLeftAlignment())
            {
                // Left-to-right hit test: the click must fall within GetCheckWidth pixels of the
                // item's left edge. With Left = 0 and width 15, X = 14 toggles and X = 15 does
                // not.
                if (X - ItemRect(num).Left < GetCheckWidth())
                {
                    ToggleClickCheck(num);
                }
            }
            else
            {
                // Right-to-left: X is made relative to the strip's start. With Right = 200 and
                // width 15, X = 190 becomes 5 and toggles, while X = 185 becomes 0 and does not,
                // because both ends of the range are excluded.
                X -= ItemRect(num).Right - GetCheckWidth();
                if (X > 0 && X < GetCheckWidth())
                {
                    ToggleClickCheck(num);
                }
            }
        }
    }

    protected override void ResetContent()
    {
        // Every item's wrapper is freed before the base clears the list, since the base only drops
        // the raw slots. An empty list skips the loop.
        int num = Items.Count - 1;
        if (num >= 0)
        {
            int num2 = 0;
            do
            {
                if (HaveWrapper(num2))
                {
                    // HaveWrapper has just confirmed that a wrapper exists, so GetWrapper returns
                    // it and does not create one.
                    TObjectHelper.Free(GetWrapper(num2));
                }
                num2++;
            }
            while (num2 <= num);
        }
        base.ResetContent();
    }

    protected override void DeleteString(int Index)
    {
        if (HaveWrapper(Index))
        {
            // Frees this item's wrapper before the base removes the string and its data slot.
            TObjectHelper.Free(GetWrapper(Index));
        }
        base.DeleteString(Index);
    }

    protected internal virtual void ClickCheck()
    {
        // Does nothing when no handler is assigned. It is virtual so that subclasses can react to
        // user toggles.
        get_OnClickCheck()?.Invoke(this);
    }

    protected override void CreateParams(ref Elrevia.Vcl.Controls.TCreateParams Params)
    {
        base.CreateParams(ref Params);
        // Ensures at least one of the two style bits in 0x30 is set, adding 16 when neither is,
        // and leaves any style already chosen by the base alone.
        if ((Params.Style & 0x30) == 0)
        {
            Params.Style |= 16u;
        }
    }

    protected override void CreateWnd()
    {
        base.CreateWnd();
        // Restores what DestroyWnd saved. It assumes saveStates has no more entries than there are
        // items, and it creates wrappers as needed.
        if (saveStates != null)
        {
            int num = saveStates.Count - 1;
            if (num >= 0)
            {
                int num2 = 0;
                do
                {
                    TCheckListBoxDataWrapper tCheckListBoxDataWrapper = GetWrapper(num2) as TCheckListBoxDataWrapper;
                    object obj = saveStates[num2];
                    // FState and FDisabled are written directly, so no repaint is requested while
                    // the window is still being created.
                    tCheckListBoxDataWrapper.FState = Unit.GetSaveState(obj);
                    tCheckListBoxDataWrapper.FDisabled = Unit.GetSaveDisabled(obj);
                    num2++;
                }
                while (num2 <= num);
            }
            object instance = saveStates;
            // FreeAndNil takes its argument by reference as an object, so the list goes through a
            // local and the resulting null is copied back into saveStates.
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref instance);
            saveStates = (TList)instance;
        }
        // The handle now exists, so the item height can finally be measured and applied.
        ResetItemHeight();
    }

    protected override void DestroyWnd()
    {
        // Only the check state and the disabled flag of each item are recorded, as one entry per
        // item in order. With no items, saveStates stays null and CreateWnd restores nothing.
        if (Items.Count > 0)
        {
            saveStates = new TList();
            int num = Items.Count - 1;
            if (num >= 0)
            {
                int num2 = 0;
                do
                {
                    saveStates.Add(Unit.MakeSaveState(get_State(num2), !get_ItemEnabled(num2)));
                    num2++;
                }
                while (num2 <= num);
            }
        }
        // The states are captured before the base destroys the window.
        base.DestroyWnd();
    }

    /// <summary>
    /// The width is two pixels more than Unit.CheckWidth, so the strip has a margin around the box.
    /// </summary>
    protected internal int GetCheckWidth()
    {
        // DrawItem, CNDrawItem, InvalidateCheck and MouseDown all use this same width, so the
        // strip that is reserved, drawn, invalidated and hit-tested stays the same.
        return Unit.CheckWidth + 2;
    }

    public TCheckListBox(Component AOwner)
        : base(AOwner)
    {
        // Defaults: a flat check box, and header rows in the clInfoText and clInfoBk colours.
        flat = true;
        headerColor = TColor.clInfoText;
        headerBackgroundColor = TColor.clInfoBk;
    }

    public override void Dispose()
    {
        // Disposed_ guards against a second call, so saveStates is freed and the base disposed at
        // most once.
        if (!Disposed_)
        {
            saveStates.Free();
            base.Dispose();
            Disposed_ = true;
        }
    }

    [IndexerName("Checked")]
    [Browsable(false)]
    public bool this[int Index]
    {
        get
        {
            // Reading does not create a wrapper. Writing through SetChecked creates one only when
            // the value changes.
            return GetChecked(Index);
        }
        set
        {
            SetChecked(Index, value);
        }
    }

    [SpecialName]
    public bool get_ItemEnabled(int Index)
    {
        // The ItemEnabled, State and Header accessor pairs below forward to the internal getters
        // and setters, keeping their lazy-wrapper and repaint behaviour.
        return GetItemEnabled(Index);
    }

    [SpecialName]
    public void set_ItemEnabled(int Index, [In] bool Value)
    {
        SetItemEnabled(Index, Value);
    }

    [SpecialName]
    public TCheckBoxState get_State(int Index)
    {
        return GetState(Index);
    }

    [SpecialName]
    public void set_State(int Index, TCheckBoxState AState)
    {
        SetState(Index, AState);
    }

    [SpecialName]
    public bool get_Header(int Index)
    {
        return GetHeader(Index);
    }

    [SpecialName]
    public void set_Header(int Index, [In] bool Value)
    {
        SetHeader(Index, Value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnClickCheck()
    {
        // The accessors are synchronized on the instance, so reads and writes of the handler field
        // do not interleave.
        return this.onClickCheck;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnClickCheck(TNotifyEvent Value)
    {
        this.onClickCheck = Value;
    }

    public event TNotifyEvent OnClickCheck
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            // Adding assigns the single handler, so a second add replaces the first instead of
            // chaining.
            set_OnClickCheck(value);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            // Removing clears the handler only if the given delegate equals the current one. Any
            // other delegate is ignored.
            if (object.Equals(get_OnClickCheck(), value))
            {
                set_OnClickCheck(null);
            }
        }
    }

    [DefaultValue((short)0)]
    [Browsable(true)]
    public TAlign Align
    {
        get
        {
            // This and the following plain properties forward unchanged to the inherited member
            // and only add Browsable and DefaultValue attributes.
            return base.Align;
        }
        set
        {
            base.Align = value;
        }
    }

    [Browsable(true)]
    [DefaultValue((short)0)]
    public bool AllowGrayed
    {
        get
        {
            // Changing AllowGrayed does not repaint. It only affects the next call to
            // ToggleClickCheck.
            return this.allowGrayed;
        }
        set
        {
            this.allowGrayed = value;
        }
    }

    [SpecialName]
    public TAnchors get_Anchors()
    {
        return base.Anchors;
    }

    [SpecialName]
    public void set_Anchors(TAnchors Value)
    {
        base.Anchors = Value;
    }

    /// <summary>
    /// The stored_ methods forward to the base, which decides whether the value is written when the
    /// form is saved.
    /// </summary>
    public bool stored_Anchors()
    {
        return base.stored_Anchors();
    }

    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public bool AutoComplete
    {
        get
        {
            return base.AutoComplete;
        }
        set
        {
            base.AutoComplete = value;
        }
    }

    [Browsable(true)]
    [DefaultValue((short)15)]
    public TBevelEdges BevelEdges
    {
        get
        {
            return base.BevelEdges;
        }
        [param: In]
        set
        {
            base.BevelEdges = value;
        }
    }

    [DefaultValue((short)2)]
    [Browsable(true)]
    public TBevelCut BevelInner
    {
        get
        {
            return base.BevelInner;
        }
        [param: In]
        set
        {
            base.BevelInner = value;
        }
    }

    [Browsable(true)]
    [DefaultValue((short)1)]
    public TBevelCut BevelOuter
    {
        get
        {
            return base.BevelOuter;
        }
        [param: In]
        set
        {
            base.BevelOuter = value;
        }
    }

    [Browsable(true)]
    [DefaultValue((short)0)]
    public TBevelKind BevelKind
    {
        get
        {
            return base.BevelKind;
        }
        [param: In]
        set
        {
            base.BevelKind = value;
        }
    }

    [DefaultValue(1)]
    [Browsable(true)]
    public TBevelWidth BevelWidth
    {
        get
        {
            return base.BevelWidth;
        }
        [param: In]
        set
        {
            base.BevelWidth = value;
        }
    }

    [SpecialName]
    public Elrevia.Vcl.Classes.TBiDiMode get_BiDiMode()
    {
        return base.BiDiMode;
    }

    [SpecialName]
    public void set_BiDiMode(Elrevia.Vcl.Classes.TBiDiMode Value)
    {
        base.BiDiMode = Value;
    }

    public bool stored_BiDiMode()
    {
        return base.stored_BiDiMode();
    }

    [Browsable(true)]
    [DefaultValue((short)1)]
    public TBorderStyle BorderStyle
    {
        get
        {
            return base.BorderStyle;
        }
        set
        {
            base.BorderStyle = value;
        }
    }

    [SpecialName]
    public Elrevia.Vcl.Graphics.TColor get_Color()
    {
        return base.Color;
    }

    [SpecialName]
    public void set_Color(Elrevia.Vcl.Graphics.TColor Value)
    {
        base.Color = Value;
    }

    public bool stored_Color()
    {
        return base.stored_Color();
    }

    [Browsable(true)]
    [DefaultValue(0)]
    public int Columns
    {
        get
        {
            return base.Columns;
        }
        set
        {
            base.Columns = value;
        }
    }

    [Browsable(true)]
    public TSizeConstraints Constraints
    {
        get
        {
            return base.Constraints;
        }
        [param: In]
        set
        {
            base.Constraints = value;
        }
    }

    [SpecialName]
    public bool get_Ctl3D()
    {
        return base.Ctl3D;
    }

    [SpecialName]
    public void set_Ctl3D(bool Value)
    {
        base.Ctl3D = Value;
    }

    public bool stored_Ctl3D()
    {
        return base.stored_Ctl3D();
    }

    [DefaultValue((short)(-12))]
    [Browsable(true)]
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

    [Browsable(true)]
    [DefaultValue((short)0)]
    public TDragKind DragKind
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

    [DefaultValue((short)0)]
    [Browsable(true)]
    public TDragMode DragMode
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

    /// <summary>
    /// Declared with new, so these hide the inherited accessors rather than overriding them. Calls
    /// through a base-typed reference will not reach them.
    /// </summary>
    [SpecialName]
    public new bool get_Enabled()
    {
        return base.Enabled;
    }

    [SpecialName]
    public new void set_Enabled(bool Value)
    {
        base.Enabled = Value;
    }

    public bool stored_Enabled()
    {
        return base.stored_Enabled();
    }

    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public bool Flat
    {
        get
        {
            // The getter reads the field directly, while the setter goes through SetFlat so that a
            // change repaints.
            return this.flat;
        }
        set
        {
            SetFlat(value);
        }
    }

    [SpecialName]
    public Elrevia.Vcl.Graphics.TFont get_Font()
    {
        return base.Font;
    }

    [SpecialName]
    public void set_Font(Elrevia.Vcl.Graphics.TFont Value)
    {
        base.Font = Value;
    }

    public bool stored_Font()
    {
        return base.stored_Font();
    }

    [DefaultValue(-16777193)]
    [Browsable(true)]
    public Elrevia.Vcl.Graphics.TColor HeaderColor
    {
        get
        {
            // The setter goes through SetHeaderColor, which repaints only on a change.
            return this.headerColor;
        }
        [param: In]
        set
        {
            SetHeaderColor(value);
        }
    }

    [Browsable(true)]
    [DefaultValue(-16777192)]
    public Elrevia.Vcl.Graphics.TColor HeaderBackgroundColor
    {
        get
        {
            // The setter goes through SetHeaderBackgroundColor, which repaints only on a change.
            return this.headerBackgroundColor;
        }
        [param: In]
        set
        {
            SetHeaderBackgroundColor(value);
        }
    }

    [Browsable(true)]
    [DefaultValue((short)3)]
    public TImeMode ImeMode
    {
        get
        {
            return base.ImeMode;
        }
        set
        {
            base.ImeMode = value;
        }
    }

    [TImeName]
    [Browsable(true)]
    public string ImeName
    {
        [return: TImeName]
        get
        {
            return base.ImeName;
        }
        [param: TImeName]
        set
        {
            base.ImeName = value;
        }
    }

    [Browsable(true)]
    [DefaultValue((short)0)]
    public bool IntegralHeight
    {
        get
        {
            return base.IntegralHeight;
        }
        set
        {
            base.IntegralHeight = value;
        }
    }

    [Browsable(true)]
    public int ItemHeight
    {
        get
        {
            return base.ItemHeight;
        }
        set
        {
            base.ItemHeight = value;
        }
    }

    [Browsable(true)]
    public TStrings Items
    {
        get
        {
            // Items is also read by ToggleClickCheck, DrawItem, CNDrawItem, ResetContent,
            // DestroyWnd and KeyPress-driven toggles, so replacing it affects all of them.
            return base.Items;
        }
        set
        {
            base.Items = value;
        }
    }

    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public bool ParentBiDiMode
    {
        get
        {
            return base.ParentBiDiMode;
        }
        set
        {
            base.ParentBiDiMode = value;
        }
    }

    [DefaultValue((short)0)]
    [Browsable(true)]
    public bool ParentColor
    {
        get
        {
            return base.ParentColor;
        }
        set
        {
            base.ParentColor = value;
        }
    }

    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public bool ParentCtl3D
    {
        get
        {
            return base.ParentCtl3D;
        }
        set
        {
            base.ParentCtl3D = value;
        }
    }

    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public bool ParentFont
    {
        get
        {
            return base.ParentFont;
        }
        set
        {
            base.ParentFont = value;
        }
    }

    [Browsable(true)]
    [DefaultValue((short)(-1))]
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

    [Browsable(true)]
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

    [SpecialName]
    public bool get_ShowHint()
    {
        return base.ShowHint;
    }

    [SpecialName]
    public void set_ShowHint(bool Value)
    {
        base.ShowHint = Value;
    }

    public bool stored_ShowHint()
    {
        return base.stored_ShowHint();
    }

    [Browsable(true)]
    [DefaultValue((short)0)]
    public bool Sorted
    {
        get
        {
            return base.Sorted;
        }
        set
        {
            base.Sorted = value;
        }
    }

    [DefaultValue((short)0)]
    [Browsable(true)]
    public TListBoxStyle Style
    {
        get
        {
            // Style decides whether ResetItemHeight measures anything and whether DrawItem
            // detaches OnDrawItem around the base drawing.
            return base.Style;
        }
        set
        {
            base.Style = value;
        }
    }

    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public TTabOrder TabOrder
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

    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public bool TabStop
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

    [DefaultValue(0)]
    [Browsable(true)]
    public int TabWidth
    {
        get
        {
            return base.TabWidth;
        }
        set
        {
            base.TabWidth = value;
        }
    }

    [SpecialName]
    public new bool get_Visible()
    {
        return base.Visible;
    }

    [SpecialName]
    public new void set_Visible(bool Value)
    {
        base.Visible = Value;
    }

    public bool stored_Visible()
    {
        return base.stored_Visible();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnClick()
    {
        // The event accessors below are synchronized on the instance and forward to the inherited
        // get_/set_ pairs.
        return base.get_OnClick();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnClick(TNotifyEvent Value)
    {
        base.set_OnClick(Value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public bool stored_OnClick()
    {
        return base.stored_OnClick();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TContextPopupEvent get_OnContextPopup()
    {
        return base.get_OnContextPopup();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnContextPopup(TContextPopupEvent Value)
    {
        base.set_OnContextPopup(Value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLBGetDataEvent get_OnData()
    {
        return base.get_OnData();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnData(TLBGetDataEvent Value)
    {
        base.set_OnData(Value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLBFindDataEvent get_OnDataFind()
    {
        return base.get_OnDataFind();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDataFind(TLBFindDataEvent Value)
    {
        base.set_OnDataFind(Value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLBGetDataObjectEvent get_OnDataObject()
    {
        return base.get_OnDataObject();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDataObject(TLBGetDataObjectEvent Value)
    {
        base.set_OnDataObject(Value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnDblClick()
    {
        return base.get_OnDblClick();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDblClick(TNotifyEvent Value)
    {
        base.set_OnDblClick(Value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDragDropEvent get_OnDragDrop()
    {
        return base.get_OnDragDrop();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDragDrop(TDragDropEvent Value)
    {
        base.set_OnDragDrop(Value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDragOverEvent get_OnDragOver()
    {
        return base.get_OnDragOver();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDragOver(TDragOverEvent Value)
    {
        base.set_OnDragOver(Value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDrawItemEvent get_OnDrawItem()
    {
        // DrawItem reads and temporarily clears this handler through these accessors when Style is
        // lbStandard.
        return base.get_OnDrawItem();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDrawItem(TDrawItemEvent Value)
    {
        base.set_OnDrawItem(Value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TEndDragEvent get_OnEndDock()
    {
        return base.get_OnEndDock();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEndDock(TEndDragEvent Value)
    {
        base.set_OnEndDock(Value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TEndDragEvent get_OnEndDrag()
    {
        return base.get_OnEndDrag();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEndDrag(TEndDragEvent Value)
    {
        base.set_OnEndDrag(Value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnEnter()
    {
        return base.get_OnEnter();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEnter(TNotifyEvent Value)
    {
        base.set_OnEnter(Value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnExit()
    {
        return base.get_OnExit();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnExit(TNotifyEvent Value)
    {
        base.set_OnExit(Value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TKeyEvent get_OnKeyDown()
    {
        return base.get_OnKeyDown();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnKeyDown(TKeyEvent Value)
    {
        base.set_OnKeyDown(Value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TKeyPressEvent get_OnKeyPress()
    {
        return base.get_OnKeyPress();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnKeyPress(TKeyPressEvent Value)
    {
        base.set_OnKeyPress(Value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TKeyEvent get_OnKeyUp()
    {
        return base.get_OnKeyUp();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnKeyUp(TKeyEvent Value)
    {
        base.set_OnKeyUp(Value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMeasureItemEvent get_OnMeasureItem()
    {
        return base.get_OnMeasureItem();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMeasureItem(TMeasureItemEvent Value)
    {
        base.set_OnMeasureItem(Value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseEvent get_OnMouseDown()
    {
        return base.get_OnMouseDown();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseDown(TMouseEvent Value)
    {
        base.set_OnMouseDown(Value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseMoveEvent get_OnMouseMove()
    {
        return base.get_OnMouseMove();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseMove(TMouseMoveEvent Value)
    {
        base.set_OnMouseMove(Value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseEvent get_OnMouseUp()
    {
        return base.get_OnMouseUp();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseUp(TMouseEvent Value)
    {
        base.set_OnMouseUp(Value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TStartDockEvent get_OnStartDock()
    {
        return base.get_OnStartDock();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnStartDock(TStartDockEvent Value)
    {
        base.set_OnStartDock(Value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TStartDragEvent get_OnStartDrag()
    {
        return base.get_OnStartDrag();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnStartDrag(TStartDragEvent Value)
    {
        base.set_OnStartDrag(Value);
    }

    static TCheckListBox()
    {
        // Forces Unit's static constructor to run before this type is used, so values such as
        // Unit.CheckWidth are set before any drawing or hit-testing reads them.
        RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
}
