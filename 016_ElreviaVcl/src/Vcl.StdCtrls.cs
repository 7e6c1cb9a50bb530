/*
 * TCustomComboBox wraps a Win32 COMBOBOX window and turns its notifications into VCL-style
 * drawing, measuring, selection and auto-complete behaviour. Properties that map to window styles
 * (style, sorting, character case) store a field and call RecreateWnd, and CreateParams rebuilds
 * the style bits from those fields. While a recreate is in progress, DestroyWnd keeps the items
 * and selected index. Keystrokes go through KeyPress, which builds a filter string and hands it to
 * SelectItem, which searches the list with CB_FINDSTRING. Owner-draw messages borrow the system DC
 * on FCanvas only for the length of each message.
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
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.StdCtrls {
  using Messages = Elrevia.Vcl.Messages.Unit;
  using Windows = Elrevia.Vcl.Windows.Unit;
  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public partial class TCustomComboBox : TCustomCombo {
    /// <summary>
    /// Character case is a creation-time style (CreateParams reads FCharCase), so the window must
    /// be recreated before a change takes effect.
    /// </summary>
    internal void SetCharCase(TEditCharCase Value) {
      if (FCharCase != Value) {
        FCharCase = Value;
        base.RecreateWnd();
      }
    }
    
    /// <summary>
    /// The Synchronized accessors lock on the instance, so reads and writes of the handler fields
    /// are serialised against each other and against the event add/remove blocks below.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal TDrawItemEvent get_OnDrawItem() {
      return FOnDrawItem;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void set_OnDrawItem(TDrawItemEvent Value) {
      FOnDrawItem = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal TMeasureItemEvent get_OnMeasureItem() {
      return FOnMeasureItem;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void set_OnMeasureItem(TMeasureItemEvent Value) {
      FOnMeasureItem = Value;
    }
    
    /// <summary>
    /// Styles ordered before csDropDownList have an edit part; other styles ignore the call.
    /// HandleNeeded makes sure the window exists before the edit handle is messaged. A null value
    /// is sent as an empty string, so it simply deletes the current selection.
    /// </summary>
    internal void SetSelText([In] string Value) {
      if ( FStyle < TComboBoxStyle.csDropDownList ) {
        base.HandleNeeded();
        if (Value == null) {
          Messages.SendTextMessage(FEditHandle, GlobalTypes.EM_REPLACESEL, 0, "");
        } else {
          Messages.SendTextMessage(FEditHandle, GlobalTypes.EM_REPLACESEL, 0, Value);
        }
      }
    }
    
    /// <summary>
    /// Sorting is also a creation style (ComboSorts in CreateParams), hence the recreate.
    /// </summary>
    internal void SetSorted(bool Value) {
      if (FSorted != Value) {
        FSorted = Value;
        base.RecreateWnd();
      }
    }
    
    /// <summary>
    /// CompareStr is an ordinal comparison, so a change of case alone still counts as a change.
    /// While the component is loading, only the field is stored and the hint is not pushed to the
    /// window.
    /// </summary>
    internal void SetTextHint([In] string Value) {
      if (Elrevia.Delphi.Units.System.CompareStr(FTextHint, Value) != 0) {
        FTextHint = Value;
        if ( (((System.Int32)(TComponentHelper.get_ComponentState(this)) & (System.Int32)(TComponentState.csLoading)) == 0) ) {
          this.DoSetTextHint();
        }
      }
    }
    
    /// <summary>
    /// A csSimple combo paints its background with the parent's brush, and setting Result to 1
    /// reports the background as erased. All other styles fall through to default handling.
    /// </summary>
    [MessageMethod(GlobalTypes.WM_ERASEBKGND)]
    public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message) {
      if (this.Style == TComboBoxStyle.csSimple && this.Parent != null) {
        uint DC = Message.DC;
        TRect b = this.ClientRect;
        Windows.FillRect(DC, ref b, this.Parent.Brush.Handle);
        Message.Result = (int)((byte)1);
      } else {
        object m = Message;
        DefaultHandler(ref m);
        Message = m as TWMEraseBkgnd;
      }
    }
    
    [MessageMethod(GlobalTypes.CM_PARENTCOLORCHANGED)]
    public virtual void CMParentColorChanged(ref TMessage Message) {
      base.CMParentColorChanged(ref Message);
      // Without new-style controls, an edit-bearing combo takes its colour from the parent, so it
      // is repainted when that colour changes.
      if ( !Elrevia.Vcl.Controls.Unit.NewStyleControls ) {
        if ( this.Style < TComboBoxStyle.csDropDownList ) {
          this.Invalidate();
        }
      }
    }
    
    [MessageMethod(GlobalTypes.CN_DRAWITEM)]
    public virtual void CNDrawItem(ref TWMDrawItem Message) {
      tagDRAWITEMSTRUCT dis = Message.DrawItemStruct;
      // The itemState bits are mapped into TOwnerDrawState by ConvertSet. The two combo-specific
      // flags are not covered by that mapping and are tested separately.
      TOwnerDrawState State = (TOwnerDrawState)(ushort)Elrevia.Delphi.Units.System.ConvertSet((ulong)(ushort)dis.itemState, 2, 0, 2, 0);
      if ( ((dis.itemState & (uint)GlobalTypes.ODS_COMBOBOXEDIT) != 0) ) {
        State |= TOwnerDrawState.odComboBoxEdit;
      }
      if ( ((dis.itemState & (uint)GlobalTypes.ODS_DEFAULT) != 0) ) {
        State |= TOwnerDrawState.odDefault;
      }
      // The canvas borrows the DC supplied in the draw structure. Font and brush are set first so
      // that the highlight colours set next override them for selected items.
      this.FCanvas.Handle = dis.hDC;
      this.FCanvas.Font = this.Font;
      this.FCanvas.Brush = this.Brush;
      // itemID is read as signed, so 0xFFFFFFFF becomes -1, meaning there is no item to draw. In
      // that case the rectangle is only filled.
      if ( ((int)dis.itemID) >= 0 ) {
        if ( (State & TOwnerDrawState.odSelected) != 0 ) {
          this.FCanvas.Brush.Color = TColor.clHighlight;
          this.FCanvas.Font.Color = TColor.clHighlightText;
        }
      }
      if ( ((int)dis.itemID) >= 0 ) {
        this.DrawItem((int)dis.itemID, dis.rcItem, State);
      } else {
        this.FCanvas.FillRect(dis.rcItem);
      }
      if ( (State & TOwnerDrawState.odFocused) != 0 ) {
        Windows.DrawFocusRect(dis.hDC, ref dis.rcItem);
      }
      // Detaching the DC keeps FCanvas from holding on to a handle that is only valid during this
      // message.
      this.FCanvas.Handle = 0;
    }
    
    /// <summary>
    /// Every item gets FItemHeight by default. Only csOwnerDrawVariable asks MeasureItem, for
    /// example 16 going in and 24 set by a handler gives 24. The edited structure is then assigned
    /// back to the message.
    /// </summary>
    [MessageMethod(GlobalTypes.CN_MEASUREITEM)]
    public virtual void CNMeasureItem(ref TWMMeasureItem Message) {
      int Height = default(int);
      tagMEASUREITEMSTRUCT mis = Message.MeasureItemStruct;
      mis.itemHeight = (uint)FItemHeight;
      if ( FStyle == TComboBoxStyle.csOwnerDrawVariable ) {
        Height = FItemHeight;
        this.MeasureItem((int)mis.itemID, ref Height);
        mis.itemHeight = (uint)Height;
      }
      Message.MeasureItemStruct = mis;
    }
    
    [MessageMethod(GlobalTypes.WM_LBUTTONDOWN)]
    public virtual void WMLButtonDown(ref TWMMouse Message) {
      // In automatic drag mode, a drop-down-list combo starts a drag when clicked left of a strip
      // at the right edge that is as wide as SM_CXHSCROLL. Clicks inside that strip are handled
      // normally.
      if ( (DragMode == TDragMode.dmAutomatic) && (Style == TComboBoxStyle.csDropDownList) && (((TWMPosition)Message).XPos < (Width - Windows.GetSystemMetrics(GlobalTypes.SM_CXHSCROLL))) ) {
        SetFocus();
        this.BeginDrag(false, -1);
      } else {
        base.WMLButtonDown(ref Message);
        // If the click left mouse capture on but the parent form's active control is not this
        // combo (for example, focus moved away), capture is released so the mouse is not held.
        if (this.MouseCapture) {
          Elrevia.Vcl.Forms.TCustomForm ParentForm = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
          if ( (ParentForm != null) && (!object.Equals(ParentForm.ActiveControl, this)) ) {
            this.MouseCapture = false;
          }
        }
      }
    }
    
    /// <summary>
    /// The window class is the system COMBOBOX. Vertical scrolling, string storage and horizontal
    /// auto-scroll are always set, and the style, sorting and case bits come from per-value tables
    /// in Unit.
    /// </summary>
    protected internal override void CreateParams(ref TCreateParams Params) {
      base.CreateParams(ref Params);
      this.CreateSubClass(ref Params, "COMBOBOX");
      Params.Style = Params.Style | (uint)(GlobalTypes.WS_VSCROLL | GlobalTypes.CBS_HASSTRINGS | GlobalTypes.CBS_AUTOHSCROLL) | Unit.ComboBoxStyles[(int)(byte)(FStyle)] | Unit.ComboSorts[FSorted ? 1 : 0] | Unit.ComboCharCases[(int)(byte)(FCharCase)];
    }
    
    protected internal override void DestroyWnd() {
      // The items and selected index are saved only during a recreate and only when there are
      // items, so they survive the handle being destroyed.
      if ( (FItems.Count > 0) && (( (System.Int32)(this.ControlState) &  (System.Int32)(TControlState.csRecreating)) != 0) ) {
        FSaveIndex = ItemIndex;
        FSaveItems = new TStringList();
        FSaveItems.Assign(FItems);
      }
      base.DestroyWnd();
    }
    
    /// <summary>
    /// Disposed_ guards against freeing FItems and FSaveItems twice when Dispose is called again.
    /// </summary>
    public override void Dispose() {
      if (Disposed_ == false) {
        FItems.Free();
        if (FSaveItems != null) FSaveItems.Free();
        base.Dispose();
      }
      Disposed_ = true;
    }
    
    /// <summary>
    /// Cue banners need themes and an existing handle. Windows 6.0 and later take CB_SETCUEBANNER
    /// on the combo itself; 5.1 takes EM_SETCUEBANNER on the edit handle; older versions get
    /// nothing.
    /// </summary>
    protected internal virtual void DoSetTextHint() {
      if ( (Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled && this.HandleAllocated()) ) {
        if ( Elrevia.Vcl.Units.SysUtils.CheckWin32Version(6, 0) ) {
          Messages.SendTextMessage(Handle, GlobalTypes.CB_SETCUEBANNER, (int)((byte)0), FTextHint);
        } else {
          if ( Elrevia.Vcl.Units.SysUtils.CheckWin32Version(5, 1) ) {
            Messages.SendTextMessage(FEditHandle, GlobalTypes.EM_SETCUEBANNER, (int)((byte)0), FTextHint);
          }
        }
      }
    }
    
    /// <summary>
    /// An assigned OnDrawItem replaces the default drawing entirely. The default fills the
    /// rectangle and writes the item text 2 pixels in from the left edge.
    /// </summary>
    protected internal virtual void DrawItem(int Index, TRect Rect, TOwnerDrawState State) {
      TControlCanvas TempVar0 = this.FCanvas as TControlCanvas;
      if (TempVar0 != null) {
        TempVar0.UpdateTextFlags();
      }
      if (FOnDrawItem != null) {
        FOnDrawItem(this, Index, Rect, State);
      } else {
        this.FCanvas.FillRect(Rect);
        if ( Index >= 0 ) {
          this.FCanvas.TextOut(Rect.Left + 2, Rect.Top, this.Items.get_Strings(Index));
        }
      }
    }
    
    /// <summary>
    /// Owner-draw styles report the stored FItemHeight. Other styles ask the window with
    /// CB_GETITEMHEIGHT, which needs a handle.
    /// </summary>
    protected internal override int GetItemHt() {
      int TempRetVal;
      switch (FStyle) {
        case TComboBoxStyle.csOwnerDrawFixed:
        case TComboBoxStyle.csOwnerDrawVariable:
          TempRetVal = FItemHeight;
          break;
        
        default:
          TempRetVal = (int)(int)(Perform(GlobalTypes.CB_GETITEMHEIGHT, 0, 0));
          break;
        
      }
      return TempRetVal;
    }
    
    protected internal override TCustomComboBoxStrings.lv GetItemsClass() {
      TCustomComboBoxStrings.lv TempRetVal = TComboBoxStrings.re.ayb;
      return TempRetVal;
    }
    
    /// <summary>
    /// Copy is 1-based, so the 0-based selection start gets +1. For example, text "hello" with
    /// start 1 and length 3 gives "ell". List-only styles return an empty string.
    /// </summary>
    protected internal string GetSelText()
    {
      string TempRetVal = "";
      if ( FStyle < TComboBoxStyle.csDropDownList ) {
        TempRetVal = Elrevia.Delphi.Units.System.Copy(this.Text, this.GetSelStart() + 1, this.GetSelLength());
      }
      return TempRetVal;
    }
    
    /// <summary>
    /// Auto-complete keeps the typed prefix in FFilter. Edit styles reset it to the current Text on
    /// every key. List styles keep adding to it until a pause of at least FAutoCompleteDelay
    /// milliseconds clears it.
    /// </summary>
    protected internal override void KeyPress(ref char Key) {
      base.KeyPress(ref Key);
      if ( AutoComplete ) {
        int StartPos = default(int);
        int EndPos = default(int);
        string S = default(string);
        string St = default(string);
        if ( Style < TComboBoxStyle.csDropDownList ) {
          FFilter = Text;
        } else {
          if ( (Windows.GetTickCount() - FLastTime) >= FAutoCompleteDelay ) {
            FFilter = "";
          }
          FLastTime = Windows.GetTickCount();
        }
        switch ( (int)(ushort)Key ) {
          case (int)((Char)GlobalTypes.VK_BACK):
            // Backspace removes the selected text if there is any. Otherwise, in edit styles,
            // HasSelection still filled both positions with the caret.
            if (HasSelection(this, ref StartPos, ref EndPos)) {
              DeleteSelection(this, (UInt32)StartPos, (UInt32)EndPos);
            } else if ( (Style < TComboBoxStyle.csDropDownList) && !string.IsNullOrEmpty(Text) ) {
              St = Text;
              S = Elrevia.Delphi.Units.System.Copy(St, 1, StartPos - 1);
              Windows.SendMessage(Handle, GlobalTypes.CB_SETCURSEL, (int)(-1), 0);
              Text = string.Concat(S, Elrevia.Delphi.Units.System.Copy(St, EndPos + 1, int.MaxValue));
              Windows.SendMessage(Handle, GlobalTypes.CB_SETEDITSEL, 0, (int)((ushort)(StartPos - 1) | (ushort)(StartPos - 1) << 16));
              FFilter = Text;
            } else {
              // For list styles the last character of the filter is dropped.
              Elrevia.Delphi.Units.System.Delete(ref FFilter, FFilter == null ? 0 : FFilter.Length, 1);
            }
            // The key is consumed so the window does not apply the backspace a second time, and
            // Change is raised by hand.
            Key = '\0';
            this.Change();
            break;
          
          
          case (int)((Char)GlobalTypes.VK_TAB):
            if ( FAutoDropDown ) {
              if ( DroppedDown ) {
                DroppedDown = false;
              }
            }
            break;
          
          
          // Escape is left untouched for default handling.
          case (int)((Char)GlobalTypes.VK_ESCAPE):
            break;
          
          
          default:
            if ( FAutoDropDown ) {
              if ( !(DroppedDown) ) {
                DroppedDown = true;
              }
            }
            // With a selection, only the filter text before the selection start is kept, and the
            // new key is added after it. For example, filter "abc" with selection start 1 gives
            // "a" plus the key.
            if (HasSelection(this, ref StartPos, ref EndPos)) {
              S = string.Concat(Elrevia.Delphi.Units.System.Copy(FFilter, 1, StartPos), Elrevia.Delphi.Units.System.__n52585a4b315c98648166f32b(Key));
            } else {
              S = string.Concat(FFilter, Elrevia.Delphi.Units.System.__n52585a4b315c98648166f32b(Key));
            }
            // The key is swallowed only when a matching item was selected. Otherwise the character
            // reaches the control as normal.
            if ( this.SelectItem(S) ) {
              Key = '\0';
            }
            break;
          
        }
        
      }
    }
    
    protected internal virtual void MeasureItem(int Index, ref int Height) {
      if (FOnMeasureItem != null) {
        FOnMeasureItem(this, Index, ref Height);
      }
    }
    
    /// <summary>
    /// An empty string clears the selection, raises Change and returns false. CB_FINDSTRING with -1
    /// searches the whole list for an item beginning with AnItem, ignoring case.
    /// </summary>
    protected internal bool SelectItem([In] string AnItem)
    {
      bool TempRetVal = default(bool);
      int I = default(int);
      if ( string.IsNullOrEmpty(AnItem) ) {
        TempRetVal = false;
        ItemIndex = -1;
        this.Change();
      } else {
        I = (int)(int)(Messages.SendTextMessage(Handle, GlobalTypes.CB_FINDSTRING, (int)(-1), AnItem));
        TempRetVal = !(I == -1);
        if ( TempRetVal ) {
          bool Update = !(I == ItemIndex);
          // The drop-down closes only when AnItem is itself a complete entry in Items.
          if ( (AutoCloseUp) && (Items.IndexOf(AnItem) != -1) ) {
            Windows.SendMessage(Handle, GlobalTypes.CB_SHOWDROPDOWN, 0, 0);
          }
          Windows.SendMessage(Handle, GlobalTypes.CB_SETCURSEL, (int)(I), 0);
          if ( Style < TComboBoxStyle.csDropDownList ) {
            // The typed prefix is kept and the rest of the match is appended. For example, "ap"
            // against "Apple" gives "apple", and CB_SETEDITSEL selects characters 2 to 5 so
            // further typing overwrites the completion.
            Text = string.Concat(AnItem, Elrevia.Delphi.Units.System.Copy(this.Items.get_Strings(I), AnItem.Length + 1, int.MaxValue));
            string NewText = Text;
            Windows.SendMessage(Handle, GlobalTypes.CB_SETEDITSEL, 0, (int)((ushort)AnItem.Length | (ushort)(NewText == null ? 0 : NewText.Length) << 16));
          } else {
            ItemIndex = I;
            FFilter = AnItem;
          }
          // Click and Select fire only when the matched index differs from the one selected
          // before.
          if ( Update ) {
            Click();
            Select();
          }
        }
      }
      return TempRetVal;
    }
    
    /// <summary>
    /// Only csSimple loses csFixedHeight, because its list is part of the control's height.
    /// </summary>
    protected internal virtual void SetStyle(TComboBoxStyle Value) {
      if ( FStyle != Value ) {
        FStyle = Value;
        if ( Value == TComboBoxStyle.csSimple ) {
          ControlStyle = ControlStyle & ~TControlStyle.csFixedHeight;
        } else {
          ControlStyle = ControlStyle | TControlStyle.csFixedHeight;
        }
        base.RecreateWnd();
      }
    }
    
    protected internal bool Sorted {
      get {
        return FSorted;
      }
      set {
        this.SetSorted(value);
      }
    }
    
    protected internal TComboBoxStyle Style {
      get {
        return FStyle;
      }
      set {
        this.SetStyle(value);
      }
    }
    
    /// <summary>
    /// Adding a handler replaces any existing one, since only one is stored. Removing clears it
    /// only when the same delegate is currently set.
    /// </summary>
    [Browsable(false)]
    protected internal event TDrawItemEvent OnDrawItem {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnDrawItem(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        if (get_OnDrawItem() == value) {
          set_OnDrawItem(null);
        }
      }
    }
    
    [Browsable(false)]
    protected internal event TMeasureItemEvent OnMeasureItem {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnMeasureItem(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        if (get_OnMeasureItem() == value) {
          set_OnMeasureItem(null);
        }
      }
    }
    
    protected internal override void WndProc(ref TMessage Message) {
      int TempExpr0 = (int)Message.Msg;
      // For the CN_CTLCOLOR range, old-style edit-bearing combos return the parent's brush handle
      // as the background. Everything else goes to the inherited handler.
      if ( (TempExpr0 >= GlobalTypes.CN_CTLCOLORMSGBOX) && (TempExpr0 <= GlobalTypes.CN_CTLCOLORSTATIC) ) {
        if ( (!Elrevia.Vcl.Controls.Unit.NewStyleControls && (Style < TComboBoxStyle.csDropDownList)) && (Parent != null) ) {
          Message.Result = (int)Parent.Brush.Handle;
        } else {
          base.WndProc(ref Message);
        }
      } else {
        base.WndProc(ref Message);
      }
    }
    
    protected internal override int GetItemCount() {
      int TempRetVal = FItems.Count;
      return TempRetVal;
    }
    
    /// <summary>
    /// The items object comes from the value returned by GetItemsClass and is linked back to this
    /// combo before use. The defaults are an item height of 16, csDropDown, and a 500 ms
    /// auto-complete pause.
    /// </summary>
    public TCustomComboBox(Component AOwner) : base(AOwner) {
      FItems = GetItemsClass().__n44d8890f883820620ec58307() as TCustomComboBoxStrings;
      (FItems as TCustomComboBoxStrings).ComboBox = this;
      FItemHeight = 16;
      FStyle = TComboBoxStyle.csDropDown;
      FLastTime = 0;
      FAutoComplete = true;
      FAutoCloseUp = false;
      FAutoCompleteDelay = 500;
      FTextHint = "";
    }
    
    [Browsable(false)]
    public uint AutoCompleteDelay {
      get {
        return FAutoCompleteDelay;
      }
      set {
        FAutoCompleteDelay = value;
      }
    }
    
    [Browsable(false)]
    public bool AutoComplete {
      get {
        return FAutoComplete;
      }
      set {
        FAutoComplete = value;
      }
    }
    
    [Browsable(false)]
    public bool AutoCloseUp {
      get {
        return FAutoCloseUp;
      }
      set {
        FAutoCloseUp = value;
      }
    }
    
    [Browsable(false)]
    public bool AutoDropDown {
      get {
        return FAutoDropDown;
      }
      set {
        FAutoDropDown = value;
      }
    }
    
    [Browsable(false)]
    public TEditCharCase CharCase {
      get {
        return FCharCase;
      }
      set {
        this.SetCharCase(value);
      }
    }
    
    [Browsable(false)]
    public string SelText {
      get {
        return GetSelText();
      }
      [param: In]
      set {
        this.SetSelText(value);
      }
    }
    
    [Browsable(false)]
    public string TextHint {
      get {
        return FTextHint;
      }
      [param: In]
      set {
        this.SetTextHint(value);
      }
    }
    
    /// <summary>
    /// For edit styles this fills StartPos and EndPos from CB_GETEDITSEL and reports true only for
    /// a non-empty range. For list styles both are left as they were and the result is false.
    /// </summary>
    private static bool HasSelection([In] TCustomComboBox Self, ref int StartPos, ref int EndPos) {
      bool TempRetVal = default(bool);
      if ( Self.Style < TComboBoxStyle.csDropDownList ) {
        Messages.SendGetIntMessage(Self.Handle, GlobalTypes.CB_GETEDITSEL, ref StartPos, ref EndPos);
        TempRetVal = EndPos > StartPos;
      } else {
        TempRetVal = false;
      }
      return TempRetVal;
    }
    
    /// <summary>
    /// Delete is 1-based, so "hello" with StartPos 1 and EndPos 3 deletes 2 characters from
    /// position 2, giving "hlo". The caret is then set to 1, with start and end packed into the low
    /// and high words.
    /// </summary>
    private static void DeleteSelection([In] TCustomComboBox Self, [In] UInt32 StartPos, [In] UInt32 EndPos) {
      string St = Self.Text;
      Elrevia.Delphi.Units.System.Delete(ref St, (int)StartPos + 1, (int)(EndPos - StartPos));
      Windows.SendMessage(Self.Handle, GlobalTypes.CB_SETCURSEL, (int)(-1), 0);
      Self.Text = St;
      Windows.SendMessage(Self.Handle, GlobalTypes.CB_SETEDITSEL, 0, (int)((ushort)StartPos | (ushort)StartPos << 16));
    }
    
    /// <summary>
    /// Running Unit's class constructor first ensures the style tables that CreateParams reads are
    /// initialised before any instance exists.
    /// </summary>
    static TCustomComboBox() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
    
    /// <summary>
    /// lr describes TCustomComboBox at class level. It records the type handle and parent class
    /// reference cqq, keeps a single shared instance in cqo, and constructs a TCustomComboBox for a
    /// given owner.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [CLSCompliant(false)]
    public class lr : TCustomListControl.lt {
      public static lr cqo;

      public lr() {
        FInstanceTypeHandle = typeof(TCustomComboBox).TypeHandle;
        FClassParent = TCustomListControl.lt.cqq;
      }
      
      static lr() {
        cqo = new TCustomComboBox.lr();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomComboBox).TypeHandle);
      }
      
      public override object __n44d8890f883820620ec58307(Component AOwner) {
        return new TCustomComboBox(AOwner);
      }
    }
    
  }
}
