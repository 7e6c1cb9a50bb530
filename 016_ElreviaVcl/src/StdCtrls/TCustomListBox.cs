/*
 * Drives a system LISTBOX window through the Unit.a SendMessage wrapper. Properties that change
 * window style bits store the field and call RecreateWnd, so CreateParams can rebuild the style.
 * Other properties send their LB_ message at once when a handle exists, or hold the value until
 * CreateWnd sends it. DestroyWnd copies the items, top index and selection into the FSave fields.
 * CreateWnd then puts them back, so these steps must run in that order. TListBoxStrings calls back
 * into GetItemData, SetItemData, ResetContent and DeleteString, which keep FItemData in step with
 * the window's item data.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.StdCtrls
{
    public delegate void TDrawItemEvent(TWinControl Control, int Index, Elrevia.Vcl.Types.TRect Rect, TOwnerDrawState State);
    /// <summary>
    /// Height arrives holding FItemHeight, and whatever the handler leaves in it becomes the item's
    /// height.
    /// </summary>
    public delegate void TMeasureItemEvent(TWinControl Control, int Index, ref int Height);
    /// <summary>
    /// Data starts as an empty string, and that string is shown if the handler leaves it unchanged.
    /// </summary>
    public delegate void TLBGetDataEvent(TWinControl Control, int Index, ref string Data);
    public delegate void TLBGetDataObjectEvent(TWinControl Control, int Index, ref object DataObject);
    /// <summary>
    /// The handler returns the index it finds; when no handler is set, DoFindData returns -1.
    /// </summary>
    public delegate int TLBFindDataEvent(TWinControl Control, string FindString);

    /// <summary>
    /// The list box of the StdCtrls unit (no file held it; written from its callers: TListBox,
    /// TListBoxStrings, the colour list box). The items live in the system LISTBOX window and are
    /// reached through TListBoxStrings; an item's object is held by a GC handle whose value is the
    /// item's data. The virtual styles keep no items: their text, object and search come from
    /// OnData, OnDataObject and OnDataFind. Items set before the window exists are kept in a list
    /// and handed to the window when it is made, and back when it is destroyed.
    /// </summary>
    public partial class TCustomListBox : TCustomMultiSelectListControl
    {
        /// <summary>
        /// Always a TListBoxStrings linked back to this list box; the Items setter copies into it
        /// and never replaces it.
        /// </summary>
        internal TStrings FItems;
        /// <summary>
        /// Non-null only between a DestroyWnd that found items and the next CreateWnd.
        /// </summary>
        internal TStringList FSaveItems;
        /// <summary>
        /// Without a handle, these hold the values ItemIndex and TopIndex report; -1 means no
        /// selection.
        /// </summary>
        internal int FSaveItemIndex = -1, FSaveTopIndex;
        internal TListBoxStyle FStyle;
        internal Elrevia.Vcl.Forms.TBorderStyle FBorderStyle = Elrevia.Vcl.Forms.TBorderStyle.bsSingle;
        /// <summary>
        /// FColumns 0 means a single-column box; FCount is read only by the virtual styles.
        /// </summary>
        internal int FColumns, FItemHeight = 16, FTabWidth, FScrollWidth, FCount;
        internal bool FSorted, FExtendedSelect = true, FIntegralHeight, FAutoComplete = true, FMoving;
        internal int FAutoCompleteDelay = 500;
        internal TCanvas FCanvas;
        /// <summary>
        /// Keys are the integers stored as item data, and each value is the GCHandle that keeps the
        /// item's object alive.
        /// </summary>
        internal TGCHandleList FItemData = new TGCHandleList();
        internal TDrawItemEvent FOnDrawItem;
        internal TMeasureItemEvent FOnMeasureItem;
        internal TLBGetDataEvent FOnData;
        internal TLBFindDataEvent FOnDataFind;
        internal TLBGetDataObjectEvent FOnDataObject;

        /// <summary>
        /// Forces Unit's static initialisation before any list box exists, because CreateParams
        /// reads Unit's style tables.
        /// </summary>
        static TCustomListBox()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// The strings object gets this list box through its field a, so every item operation it
        /// performs reaches this window.
        /// </summary>
        public TCustomListBox(Component AOwner) : base(AOwner)
        {
            Width = 121;
            Height = 97;
            TabStop = true;
            ParentColor = false;
            TListBoxStrings Strings = new TListBoxStrings();
            Strings.a = this;
            FItems = Strings;
            FCanvas = new TControlCanvas();
            ((TControlCanvas)FCanvas).Control = this;
        }

        public TCanvas Canvas { get { return FCanvas; } }

        public TStrings Items
        {
            get { return FItems; }
            // Assign copies the source's contents into the existing TListBoxStrings, which then
            // pushes them into the window.
            set { FItems.Assign(value); }
        }

        public TListBoxStyle Style
        {
            get { return FStyle; }
            // List box style bits are fixed when the window is created, so a change takes effect
            // only through RecreateWnd and CreateParams.
            set { if (FStyle != value) { FStyle = value; RecreateWnd(); } }
        }

        public Elrevia.Vcl.Forms.TBorderStyle BorderStyle
        {
            get { return FBorderStyle; }
            set { if (FBorderStyle != value) { FBorderStyle = value; RecreateWnd(); } }
        }

        public int Columns
        {
            get { return FColumns; }
            set
            {
                if (FColumns == value) return;
                // Going from one column to several (or back) changes the window style.
                if ((FColumns == 0) != (value == 0)) { FColumns = value; RecreateWnd(); }
                else { FColumns = value; if (HandleAllocated()) Unit.a(Handle, 405 /*LB_SETCOLUMNWIDTH*/, Width / value, 0); }
            }
        }

        public bool Sorted { get { return FSorted; } set { if (FSorted != value) { FSorted = value; RecreateWnd(); } } }
        public bool ExtendedSelect { get { return FExtendedSelect; } set { if (FExtendedSelect != value) { FExtendedSelect = value; RecreateWnd(); } } }
        public bool IntegralHeight { get { return FIntegralHeight; } set { if (FIntegralHeight != value) { FIntegralHeight = value; RecreateWnd(); } } }
        /// <summary>
        /// A negative width is stored as 0, which turns LBS_USETABSTOPS off in CreateParams.
        /// </summary>
        public int TabWidth { get { return FTabWidth; } set { if (FTabWidth != value) { FTabWidth = System.Math.Max(value, 0); RecreateWnd(); } } }
        /// <summary>
        /// These two settings affect no window style, so no window is recreated.
        /// </summary>
        public bool AutoComplete { get { return FAutoComplete; } set { FAutoComplete = value; } }
        public int AutoCompleteDelay { get { return FAutoCompleteDelay; } set { FAutoCompleteDelay = value; } }

        public int ScrollWidth
        {
            get { return FScrollWidth; }
            // Without a handle, the value is only stored; CreateWnd sends it later if it is
            // positive.
            set { if (FScrollWidth != value) { FScrollWidth = value; if (HandleAllocated()) Unit.a(Handle, 404 /*LB_SETHORIZONTALEXTENT*/, value, 0); } }
        }

        /// <summary>The height of an item: the window's while it exists, for an owner-drawn style the one set.</summary>
        public int ItemHeight
        {
            get
            {
                // Only the standard style asks the live window; owner-drawn styles report the
                // height they were given, which CNMeasureItem hands out.
                if (HandleAllocated() && FStyle == TListBoxStyle.lbStandard)
                    return Unit.a(Handle, 417 /*LB_GETITEMHEIGHT*/, 0, 0);
                return FItemHeight;
            }
            set
            {
                // Zero and negative heights are ignored.
                if (FItemHeight != value && value > 0) { FItemHeight = value; RecreateWnd(); }
            }
        }

        /// <summary>The number of items of a virtual list box (the others count their Items).</summary>
        public int Count
        {
            get { return IsVirtual() ? FCount : FItems.Count; }
            // Ignored for non-virtual styles, whose count always comes from Items.
            set { if (IsVirtual() && FCount != value) { FCount = value; if (HandleAllocated()) Unit.a(Handle, 423 /*LB_SETCOUNT*/, value, 0); } }
        }

        public int TopIndex
        {
            // Reads from the window while it exists; otherwise reads the value saved by DestroyWnd
            // or by the setter.
            get { return HandleAllocated() ? Unit.a(Handle, 398 /*LB_GETTOPINDEX*/, 0, 0) : FSaveTopIndex; }
            set { if (HandleAllocated()) Unit.a(Handle, 407 /*LB_SETTOPINDEX*/, value, 0); else FSaveTopIndex = value; }
        }

        public bool get_Selected(int Index)
        {
            // Needs a handle. LB_GETSEL answers -1 for an index outside the list, and that is
            // turned into EListError.
            int R = Unit.a(Handle, 391 /*LB_GETSEL*/, Index, 0);
            if (R == -1) throw new EListError(string.Format("List index out of bounds ({0})", Index));
            return R != 0;
        }

        public void set_Selected(int Index, bool Value)
        {
            // A multi-select box sets the flag of a single item, with the flag in WParam and the
            // index in LParam. A single-select box can only move or clear its one selection.
            if (FMultiSelect)
            {
                if (Unit.a(Handle, 389 /*LB_SETSEL*/, Value ? 1 : 0, Index) == -1)
                    throw new EListError(string.Format("List index out of bounds ({0})", Index));
            }
            else if (Value) ItemIndex = Index;
            else if (ItemIndex == Index) ItemIndex = -1;
        }

        internal bool IsVirtual()
        {
            return FStyle == TListBoxStyle.lbVirtual || FStyle == TListBoxStyle.lbVirtualOwnerDraw;
        }

        protected internal override void CreateParams(ref TCreateParams Params)
        {
            // CreateSubClass makes the window a LISTBOX before the style bits below are added.
            base.CreateParams(ref Params);
            CreateSubClass(ref Params, "LISTBOX");
            // LBS_NOTIFY, the scroll bars, and the styles the properties choose; the virtual styles
            // hold no data (LBS_NODATA), the others their strings (LBS_HASSTRINGS).
            Params.Style = Params.Style | 1u | 0x00200000u /*WS_VSCROLL*/ | Unit.BorderStyles[(byte)FBorderStyle] |
                Unit.ListBoxStyles[(byte)FStyle] | Unit.Sorteds[FSorted ? 1 : 0] |
                Unit.MultiSelects[FMultiSelect ? 1 : 0] | Unit.ExtendSelects[FExtendedSelect && FMultiSelect ? 1 : 0] |
                (IsVirtual() ? 0x2000u : 0x40u);
            if (!FIntegralHeight) Params.Style |= 0x100u; /*LBS_NOINTEGRALHEIGHT*/
            if (FColumns > 0) Params.Style |= 0x200u; /*LBS_MULTICOLUMN*/
            if (FTabWidth != 0) Params.Style |= 0x80u; /*LBS_USETABSTOPS*/
            // With new-style 3D controls, a single border is drawn as a sunken client edge in
            // place of the flat WS_BORDER.
            if (Controls.Unit.NewStyleControls && Ctl3D && FBorderStyle == Elrevia.Vcl.Forms.TBorderStyle.bsSingle)
            {
                Params.Style &= ~0x00800000u; /*WS_BORDER*/
                Params.ExStyle |= 0x200u; /*WS_EX_CLIENTEDGE*/
            }
        }

        protected internal override void CreateWnd()
        {
            base.CreateWnd();
            // Sets one tab stop. The pointer to the local W stays valid because SendMessage
            // returns only after the window has read it.
            if (FTabWidth != 0) unsafe { int W = FTabWidth; Unit.a(Handle, 402 /*LB_SETTABSTOPS*/, 1, (int)&W); }
            // Repeats the column width Columns would have sent, e.g. Width 121 with 2 columns
            // gives 60.
            if (FColumns > 0) Unit.a(Handle, 405, Width / FColumns, 0);
            if (FScrollWidth > 0) Unit.a(Handle, 404, FScrollWidth, 0);
            // A virtual box keeps no items, so restoring FCount is all it needs.
            if (IsVirtual()) Unit.a(Handle, 423, FCount, 0);
            else if (FSaveItems != null)
            {
                // The items kept while there was no window go into the new one.
                FItems.Assign(FSaveItems);
                // Cleared so that a later CreateWnd does not add the same items twice.
                FSaveItems = null;
                // The indexes are restored only after the items are back, because they refer to
                // rows that must already exist.
                TopIndex = FSaveTopIndex;
                ItemIndex = FSaveItemIndex;
            }
        }

        protected internal override void DestroyWnd()
        {
            // Runs before base.DestroyWnd, while the window can still answer for its items,
            // TopIndex and ItemIndex. Virtual and empty boxes save nothing.
            if (!IsVirtual() && FItems.Count > 0)
            {
                // The window takes its items with it: they are kept until the next one is made.
                FSaveItems = new TStringList();
                FSaveItems.Assign(FItems);
                FSaveTopIndex = TopIndex;
                FSaveItemIndex = ItemIndex;
            }
            base.DestroyWnd();
        }

        // TCustomListControl / TCustomMultiSelectListControl

        public override void AddItem(string Item, object AObject)
        {
            // The object is stored through TListBoxStrings, which ends in SetItemData and a GC
            // handle.
            FItems.AddObject(Item, AObject);
        }

        public override void Clear()
        {
            FItems.Clear();
        }

        public override void ClearSelection()
        {
            // Multi-select clears each item in turn; single-select simply drops the current index.
            if (FMultiSelect)
                for (int I = 0; I < FItems.Count; I++) set_Selected(I, false);
            else ItemIndex = -1;
        }

        public override void CopySelection(TCustomListControl Destination)
        {
            if (FMultiSelect)
            {
                // Each selected item is added to Destination with both its string and its object,
                // in list order.
                for (int I = 0; I < FItems.Count; I++)
                    if (get_Selected(I)) Destination.AddItem(FItems.get_Strings(I), FItems.get_Objects(I));
            }
            else if (ItemIndex != -1)
                Destination.AddItem(FItems.get_Strings(ItemIndex), FItems.get_Objects(ItemIndex));
        }

        public override void DeleteSelected()
        {
            if (FMultiSelect)
            {
                // Goes from the end so that deleting does not shift the items still to be checked.
                // With 5 items and 1 and 3 selected, item 3 is deleted first and then item 1.
                for (int I = FItems.Count - 1; I >= 0; I--)
                    if (get_Selected(I)) FItems.Delete(I);
            }
            else if (ItemIndex != -1)
                FItems.Delete(ItemIndex);
        }

        /// <summary>
        /// Goes through Count, so a virtual box reports FCount and not its empty Items.
        /// </summary>
        public override int GetCount()
        {
            return Count;
        }

        protected internal override int GetItemIndex()
        {
            // A multi-select box reports its focused (caret) item, because it has no single
            // current selection.
            if (!HandleAllocated()) return FSaveItemIndex;
            return FMultiSelect ? Unit.a(Handle, 415 /*LB_GETCARETINDEX*/, 0, 0) : Unit.a(Handle, 392 /*LB_GETCURSEL*/, 0, 0);
        }

        protected internal override void SetItemIndex([In] int Value)
        {
            if (!HandleAllocated()) { FSaveItemIndex = Value; return; }
            // Skips the message when the index would not change.
            if (GetItemIndex() == Value) return;
            if (FMultiSelect) Unit.a(Handle, 414 /*LB_SETCARETINDEX*/, Value, 0);
            else Unit.a(Handle, 390 /*LB_SETCURSEL*/, Value, 0);
        }

        public override void SelectAll()
        {
            if (FMultiSelect)
                for (int I = 0; I < FItems.Count; I++) set_Selected(I, true);
        }

        /// <summary>
        /// Single- and multi-select use different window styles, so a change needs a new window.
        /// </summary>
        protected internal override void SetMultiSelect(bool Value)
        {
            if (FMultiSelect != Value) { FMultiSelect = Value; RecreateWnd(); }
        }

        protected internal override int GetSelCount()
        {
            // Sends the message straight to the window, so a handle must exist.
            return Unit.a(Handle, 400 /*LB_GETSELCOUNT*/, 0, 0);
        }

        // What TListBoxStrings asks of its list box

        /// <summary>The item's object: its GC handle's target, the handle's value being the item's data.</summary>
        protected internal virtual object GetItemData(int Index)
        {
            // Default behaviour; subclasses may override it and still reach the GC handle lookup
            // through InternalGetItemData.
            return InternalGetItemData(Index);
        }

        protected internal virtual void SetItemData(int Index, object AData)
        {
            InternalSetItemData(Index, AData);
        }

        protected internal virtual object InternalGetItemData(int Index)
        {
            // 0 means the item has no object, -1 is the window's error answer for a bad index, and
            // any value missing from FItemData was not set by this class. All three give null.
            int Data = Unit.a(Handle, 409 /*LB_GETITEMDATA*/, Index, 0);
            if (Data == 0 || Data == -1 || !FItemData.ContainsKey(Data)) return null;
            return ((GCHandle)FItemData[Data]).Target;
        }

        /// <summary>Frees the item's old handle and gives it one for the new object (0 for none).</summary>
        protected internal virtual void InternalSetItemData(int Index, object AData)
        {
            // The old handle is freed before a new one is allocated, so replacing an object does
            // not leave its predecessor pinned.
            int Old = Unit.a(Handle, 409, Index, 0);
            if (Old != 0 && Old != -1 && FItemData.ContainsKey(Old))
            {
                ((GCHandle)FItemData[Old]).Free();
                FItemData.Remove(Old);
            }
            int Data = 0;
            if (AData != null)
            {
                GCHandle H = GCHandle.Alloc(AData);
                // The handle's integer value serves both as the item data and as the key that
                // later finds and frees the handle.
                Data = (int)GCHandle.ToIntPtr(H);
                FItemData[Data] = H;
            }
            // Passing null leaves Data at 0, which InternalGetItemData reads as no object.
            Unit.a(Handle, 410 /*LB_SETITEMDATA*/, Index, Data);
        }

        protected internal virtual void ResetContent()
        {
            // A virtual box holds no strings or handles, so there is nothing to reset.
            if (IsVirtual()) return;
            Unit.a(Handle, 388 /*LB_RESETCONTENT*/, 0, 0);
            // Forgets every key once the window no longer holds any item data.
            FItemData.Clear();
        }

        protected internal virtual void DeleteString(int Index)
        {
            if (IsVirtual()) return;
            // The item's handle is freed while Index still names that item; after the delete, the
            // index would name the next one.
            InternalSetItemData(Index, null);
            Unit.a(Handle, 386 /*LB_DELETESTRING*/, Index, 0);
        }

        protected internal virtual string DoGetData(int Index)
        {
            // When no OnData handler is set, the item's text is the empty string.
            string Data = "";
            if (FOnData != null) FOnData(this, Index, ref Data);
            return Data;
        }

        protected internal virtual object DoGetDataObject(int Index)
        {
            object DataObject = null;
            if (FOnDataObject != null) FOnDataObject(this, Index, ref DataObject);
            return DataObject;
        }

        protected internal virtual int DoFindData(string Data)
        {
            // Without a handler, every search reports not found.
            return FOnDataFind != null ? FOnDataFind(this, Data) : -1;
        }

        // Owner drawing

        protected internal virtual void DrawItem(int Index, Elrevia.Vcl.Types.TRect Rect, TOwnerDrawState State)
        {
            // When no handler is set, the box fills the rectangle and writes the item's text 2
            // pixels in, taking the text from OnData for virtual styles.
            if (FOnDrawItem != null) FOnDrawItem(this, Index, Rect, State);
            else
            {
                FCanvas.FillRect(Rect);
                // The Index < Count check skips text for rows past the end.
                if (Index < Count) FCanvas.TextOut(Rect.Left + 2, Rect.Top, IsVirtual() ? DoGetData(Index) : FItems.get_Strings(Index));
            }
        }

        protected internal virtual void MeasureItem(int Index, ref int Height)
        {
            if (FOnMeasureItem != null) FOnMeasureItem(this, Index, ref Height);
        }

        [MessageMethod(48427 /*CN_DRAWITEM*/)]
        public virtual void CNDrawItem(ref TWMDrawItem Message)
        {
            // LParam carries the address of the system's DRAWITEMSTRUCT, which is copied out here.
            tagDRAWITEMSTRUCT S = (tagDRAWITEMSTRUCT)Marshal.PtrToStructure(new IntPtr(Message.LParam), typeof(tagDRAWITEMSTRUCT));
            // ODS_SELECTED .. ODS_FOCUS are the low bits of TOwnerDrawState.
            TOwnerDrawState State = (TOwnerDrawState)(ushort)S.itemState;
            // The canvas borrows the system's device context only for this call; the finally block
            // detaches it, so the canvas never keeps a DC it does not own.
            FCanvas.Handle = S.hDC;
            try
            {
                // An itemID of -1, as an empty list box sends, gets only its background filled.
                if ((int)S.itemID >= 0) DrawItem((int)S.itemID, S.rcItem, State);
                else FCanvas.FillRect(S.rcItem);
            }
            finally
            {
                FCanvas.Handle = 0;
            }
        }

        [MessageMethod(48428 /*CN_MEASUREITEM*/)]
        public virtual void CNMeasureItem(ref TWMMeasureItem Message)
        {
            tagMEASUREITEMSTRUCT S = Message.MeasureItemStruct;
            // Every style gets FItemHeight. Only lbOwnerDrawVariable asks MeasureItem, one item at
            // a time, starting from that height.
            S.itemHeight = (uint)FItemHeight;
            if (FStyle == TListBoxStyle.lbOwnerDrawVariable)
            {
                int H = FItemHeight;
                MeasureItem((int)S.itemID, ref H);
                S.itemHeight = (uint)H;
            }
            // S is a copy of the struct, so the new height counts only once it is written back to
            // the message.
            Message.MeasureItemStruct = S;
        }

        /// <summary>A new selection is a click; a double click on an item, DblClick.</summary>
        [MessageMethod(48401 /*CN_COMMAND*/)]
        public virtual void CNCommand(ref TWMCommand Message)
        {
            // The notify codes are 1 for a change of selection, which raises Changed and then
            // Click, and 2 for a double click. Any other code is ignored.
            if (Message.NotifyCode == 1 /*LBN_SELCHANGE*/) { Changed(); Click(); }
            else if (Message.NotifyCode == 2 /*LBN_DBLCLK*/) DblClick();
        }

        // Events

        [MethodImpl(MethodImplOptions.Synchronized)] protected internal TDrawItemEvent get_OnDrawItem() { return FOnDrawItem; }
        /// <summary>
        /// Synchronized locks the list box instance, so setting and reading the handler exclude
        /// each other.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)] protected internal void set_OnDrawItem(TDrawItemEvent Value) { FOnDrawItem = Value; }
        [MethodImpl(MethodImplOptions.Synchronized)] protected internal TMeasureItemEvent get_OnMeasureItem() { return FOnMeasureItem; }
        [MethodImpl(MethodImplOptions.Synchronized)] protected internal void set_OnMeasureItem(TMeasureItemEvent Value) { FOnMeasureItem = Value; }
        [MethodImpl(MethodImplOptions.Synchronized)] protected internal TLBGetDataEvent get_OnData() { return FOnData; }
        [MethodImpl(MethodImplOptions.Synchronized)] protected internal void set_OnData(TLBGetDataEvent Value) { FOnData = Value; }
        [MethodImpl(MethodImplOptions.Synchronized)] protected internal TLBFindDataEvent get_OnDataFind() { return FOnDataFind; }
        [MethodImpl(MethodImplOptions.Synchronized)] protected internal void set_OnDataFind(TLBFindDataEvent Value) { FOnDataFind = Value; }
        [MethodImpl(MethodImplOptions.Synchronized)] protected internal TLBGetDataObjectEvent get_OnDataObject() { return FOnDataObject; }
        [MethodImpl(MethodImplOptions.Synchronized)] protected internal void set_OnDataObject(TLBGetDataObjectEvent Value) { FOnDataObject = Value; }

        /// <summary>
        /// Adding a handler replaces the one held, and removing clears it whatever handler is
        /// passed, so each event holds at most one handler.
        /// </summary>
        protected internal event TDrawItemEvent OnDrawItem { add { set_OnDrawItem(value); } remove { set_OnDrawItem(null); } }
        protected internal event TMeasureItemEvent OnMeasureItem { add { set_OnMeasureItem(value); } remove { set_OnMeasureItem(null); } }
        protected internal event TLBGetDataEvent OnData { add { set_OnData(value); } remove { set_OnData(null); } }
        protected internal event TLBFindDataEvent OnDataFind { add { set_OnDataFind(value); } remove { set_OnDataFind(null); } }
        protected internal event TLBGetDataObjectEvent OnDataObject { add { set_OnDataObject(value); } remove { set_OnDataObject(null); } }

        /// <summary>
        /// Class reference of TCustomListBox. Its static constructor creates cqx and then runs
        /// TCustomListBox's static initialisation.
        /// </summary>
        [ComVisible(false), CLSCompliant(false)]
        public class ma : TCustomMultiSelectListControl.mb
        {
            public static ma cqx;

            static ma()
            {
                cqx = new ma();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomListBox).TypeHandle);
            }

            public ma()
            {
                FInstanceTypeHandle = typeof(TCustomListBox).TypeHandle;
                // Links to the shared reference of TCustomMultiSelectListControl.mb as its parent.
                FClassParent = TCustomMultiSelectListControl.mb.cqy;
            }

            /// <summary>
            /// This override builds a new TCustomListBox owned by AOwner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TCustomListBox(AOwner);
            }
        }
    }

    public partial class TListBox
    {
        public partial class pm
        {
            public static pm cug;
        }
    }

    internal partial class TListBoxStrings
    {
        /// <summary>The list box whose window holds the strings.</summary>
        internal TCustomListBox a;

        /// <summary>
        /// Delegates to GetCount.
        /// </summary>
        public override int Count { get { return GetCount(); } }
    }

    public partial class Unit
    {
        /// <summary>SendMessage with integer parameters, as the unit's item lists send theirs.</summary>
        internal static int a([HWND] uint Handle, uint Msg, int WParam, int LParam)
        {
            // Returns the window's answer unchanged, e.g. -1 for an index the list box rejects.
            return Elrevia.Vcl.Windows.Unit.SendMessage(Handle, Msg, WParam, LParam);
        }
    }
}
