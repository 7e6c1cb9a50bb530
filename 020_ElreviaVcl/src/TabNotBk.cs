/*
 * Turns a tab control into a paged notebook. Each page is a TTabPage child held in FPageList, and
 * NotebookPages presents that list as strings whose text is each page's caption. Editing Pages
 * therefore creates, renames, frees or reorders real pages, and the change is mirrored into the
 * tab strip once a window handle exists. Tab clicks, arrow keys, accelerators, ShowControl and
 * page edits all switch pages through SetPageIndex, which shows and enables only the chosen page.
 * FPageIndex is -1 when no page is selected, and the tab strip is rebuilt from the captions when
 * the handle is created or loading ends.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl {
  //----------------------------------------------------------------------------
  //  Unit types
  //
  public delegate void TPageChangeEvent(object Sender, int NewIndex, ref bool AllowChange);

  public class TTabbedNotebook : TCustomTabControl {
    //--------------------------------------------------------------------------
    //  Class TTabbedNotebook
    //
    private const int WM_GETDLGCODE = 0x0087;
    private const int WM_PAINT = 0x000F;
    private const int WM_SETFONT = 0x0030;
    private const int CM_DIALOGCHAR = 0xB006;
    private const int CM_TABFONTCHANGED = 0xB064;
    private const int DLGC_WANTARROWS = 0x0001;
    private const uint WS_CLIPCHILDREN = 0x02000000;
    private const int VK_LEFT = 0x25;
    private const int VK_UP = 0x26;
    private const int VK_RIGHT = 0x27;
    private const int VK_DOWN = 0x28;

    /// <summary>
    /// Pages in tab order; FAccess is a string view over this same list, so both must stay in step.
    /// </summary>
    internal TList FPageList;
    internal TStrings FAccess;
    /// <summary>
    /// Index into FPageList of the visible page, or -1 when there is none.
    /// </summary>
    internal int FPageIndex;
    internal TFont FTabFont;
    internal int FTabsPerRow;
    internal TNotifyEvent FOnClick;
    internal TPageChangeEvent FOnChange;
    /// <summary>
    /// Caption of the current page, or an empty string when there are no pages or nothing is
    /// selected.
    /// </summary>
    internal string GetActivePage() {
      string Result;
      if (FAccess.Count > 0 && FPageIndex >= 0)
        Result = FAccess[FPageIndex];
      else
        Result = "";
      return Result;
    }
    internal void SetPages(TStrings Value) {
      FAccess.Assign(Value);
      // After the captions are replaced, selects the first page, or marks no selection when the
      // new list is empty.
      if (FAccess.Count > 0)
        SetPageIndex(0);
      else
        FPageIndex = -1;
    }

    internal void SetActivePage([In] string Value) {
      // IndexOf searches the captions; an unknown name yields -1, which SetPageIndex rejects, so
      // the current page stays.
      SetPageIndex(FAccess.IndexOf(Value));
    }

    internal void SetTabFont(TFont Value) {
      FTabFont.Assign(Value);
    }

    internal void SetTabsPerRow(int NewTabCount) {
      // Values below 3 are silently ignored; setting 2 leaves FTabsPerRow unchanged and skips the
      // relayout.
      if (NewTabCount >= 3) {
        FTabsPerRow = NewTabCount;
        Realign();
        Invalidate();
      }
    }

    [MessageMethod(WM_GETDLGCODE)]
    public virtual void WMGetDlgCode(ref TWMNoParams Message) {
      // Asks the dialog manager to pass arrow keys to the control so KeyDown can cycle pages.
      Message.Result = (IntPtr)DLGC_WANTARROWS;
    }

    [MessageMethod(CM_DIALOGCHAR)]
    public virtual void CMDialogChar(ref TWMKey Message) {
      if (FPageList != null) {
        for (int I = 0; I <= FPageList.Count - 1; I += 1) {
          // Finds the first page whose caption carries the typed accelerator character; the page
          // switches only if focus actually lands on the notebook.
          if (Elrevia.Vcl.Units.Forms.IsAccel(Message.CharCode, ((TTabPage)FPageList[I]).Caption) && CanFocus()) {
            SetFocus();
            if (Focused()) {
              SetPageIndex(I);
              Click();
            }
            // The key counts as handled even when focusing failed, so it does not reach other
            // controls.
            Message.Result = (IntPtr)1;
            return;
          }
        }
      }
      base.CMDialogChar(ref Message);
    }

    [MessageMethod(WM_PAINT)]
    public virtual void WMPaint(ref TWMPaint Message) {
      // Selects the tab font into the control before every paint, so tab captions use TabFont
      // rather than Font.
      Elrevia.Vcl.Units.Windows.SendMessage(Handle, WM_SETFONT, TabFont.Handle, IntPtr.Zero);
      base.WMPaint(ref Message);
    }

    protected override void AlignControls(TControl AControl, ref TRect Rect) {
      // Only the current page is handed to the base alignment; with no valid selection nothing is
      // aligned.
      if (FPageIndex >= 0 && FPageIndex < FPageList.Count)
        base.AlignControls(((TControl)FPageList[FPageIndex]), ref Rect);
    }

    protected override void Change() {
      if (TabIndex >= 0)
        SetPageIndex(TabIndex);
      if (FPageIndex == TabIndex)
        base.Change();
      else
        TabIndex = FPageIndex;
    }

    protected override void Click() {
      if (FOnClick != null)
        FOnClick(this);
    }

    protected override void CreateHandle() {
      base.CreateHandle();
      // Fills the native tab strip from the captions only when it is empty and the component is
      // not being streamed in; Loaded handles the streamed case.
      if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0 && Tabs.Count == 0) {
        for (int I = 0; I <= FAccess.Count - 1; I += 1) {
          Tabs.Add(FAccess[I]);
        }
        TabIndex = FPageIndex;
      }
    }

    protected override void CreateParams(ref TCreateParams Params) {
      base.CreateParams(ref Params);
      // Child pages are clipped out of the notebook's own painting.
      Params.Style |= WS_CLIPCHILDREN;
    }

    protected override Component GetChildOwner() {
      // Streamed pages are owned by the notebook itself.
      Component Result = this;
      return Result;
    }

    protected override void Loaded() {
      base.Loaded();
      // After streaming, exactly the current page is visible and enabled; every other page is
      // hidden and disabled.
      for (int I = 0; I <= FPageList.Count - 1; I += 1) {
        if (I != FPageIndex) {
          ((TTabPage)FPageList[I]).Enabled = false;
          ((TTabPage)FPageList[I]).Visible = false;
        } else {
          ((TTabPage)FPageList[I]).Enabled = true;
          ((TTabPage)FPageList[I]).Visible = true;
        }
      }
      if (HandleAllocated()) {
        // Rebuilds the tab strip from scratch, since pages read from the stream replaced any
        // earlier tabs.
        Tabs.Clear();
        for (int I = 0; I <= FAccess.Count - 1; I += 1) {
          Tabs.Add(FAccess[I]);
        }
        TabIndex = FPageIndex;
      }
      Realign();
    }

    protected override void KeyDown(ref ushort Key, TShiftState Shift) {
      switch (Key) {
        case VK_LEFT:
        case VK_UP:
          // Navigation wraps: with 4 pages, left or up from page 0 goes to page 3.
          if (FPageIndex > 0)
            SetPageIndex(FPageIndex - 1);
          else
            SetPageIndex(FPageList.Count - 1);
          // Click fires even if SetPageIndex rejected the change, for example when there are no
          // pages.
          Click();
          break;
        case VK_RIGHT:
        case VK_DOWN:
          // With 4 pages, right or down from page 3 wraps back to page 0.
          if (FPageIndex >= FPageList.Count - 1)
            SetPageIndex(0);
          else
            SetPageIndex(FPageIndex + 1);
          Click();
          break;
      }
    }

    protected override void ReadState(TReader Reader) {
      // Frees existing pages first so the streamed pages replace them instead of being appended.
      FAccess.Clear();
      base.ReadState(Reader);
      // A stored index with no matching page is reset to -1.
      if (FPageIndex >= 0 && FPageIndex < FPageList.Count) {
        TTabPage Page = (TTabPage)FPageList[FPageIndex];
        Page.Enabled = true;
        ((TControl)Page).BringToFront();
        ((TControl)Page).Align = TAlign.alClient;
      } else
        FPageIndex = -1;
    }

    protected internal void SetPageIndex(int Value) {
      bool canChange;
      TTabPage Page;
      TCustomForm ParentForm;
      // While loading, only the index is recorded; Loaded later applies visibility once all pages
      // exist.
      if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0) {
        FPageIndex = Value;
        return;
      }
      // Repeats, negative values and indexes past the end are no-ops, and OnChange is not raised
      // for them.
      if (Value == FPageIndex || Value < 0 || Value >= FPageList.Count)
        return;
      if (FOnChange != null) {
        canChange = true;
        FOnChange(this, Value, ref canChange);
        if (!canChange)
          return;
      }
      ParentForm = Elrevia.Vcl.Units.Forms.GetParentForm(this, true);
      // If focus sits inside a page that may be hidden, it is moved to the notebook first.
      if (ParentForm != null && ContainsControl(ParentForm.ActiveControl))
        ParentForm.ActiveControl = (TWinControl)this;
      if (HandleAllocated())
        TabIndex = Value;
      Page = FPageList[Value] as TTabPage;
      ((TControl)Page).BringToFront();
      // The new page is shown before the old one is hidden; the hide step is skipped when
      // FPageIndex is -1.
      Page.Visible = true;
      Page.Enabled = true;
      if (FPageIndex >= 0 && FPageIndex < FPageList.Count) {
        Page = FPageList[FPageIndex] as TTabPage;
        Page.Visible = false;
        Page.Enabled = false;
      }
      // Relayout happens only when the tab row changes: with 3 tabs per row, 2→3 gives rows 0 and
      // 1 and realigns, 0→2 stays in row 0, and -1→0 also stays in row 0 because integer division
      // truncates -1/3 to 0.
      if ((FPageIndex/FTabsPerRow) != (Value/FTabsPerRow)) {
        FPageIndex = Value;
        Realign();
      } else
        FPageIndex = Value;
    }

    protected override void ShowControl(TControl AControl) {
      // Showing a page control selects that page; other controls go to the base behaviour.
      for (int I = 0; I <= FPageList.Count - 1; I += 1) {
        if (FPageList[I] == AControl) {
          SetPageIndex(I);
          return;
        }
      }
      base.ShowControl(AControl);
    }
    //--------------------------------------------------------------------------
    //  Properties
    //
    protected internal new TStrings Tabs {
      get {
        TStrings Result = base.Tabs;
        return Result;
      }
      set { base.Tabs=value; }
    }
    //--------------------------------------------------------------------------
    //  Handlers
    //
    [MessageMethod(CM_TABFONTCHANGED)]
    public virtual void CMTabFontChanged(ref TMessage Message) {
      Invalidate();
    }
    //----------------------------------------------------------------------------
    //  TTabbedNotebook Construtor Destructor
    //
    public TTabbedNotebook(Component AOwner)
      : base(AOwner) {
      // Drops inheritability and the ability to accept dropped controls; pages are created only
      // through Pages.
      TComponentHelper.set_FComponentStyle(this, TComponentHelper.get_FComponentStyle(this) & ~TComponentStyle.csInheritable);
      ControlStyle = (ControlStyle | TControlStyle.csClickEvents) & ~TControlStyle.csAcceptsControls;
      Width = 300;
      Height = 250;
      TabStop = true;
      FPageList = new TList();
      FTabFont = new TFont();
      // FTabFont's change notification goes through TabFontChanged, which repaints the tabs.
      FTabFont.Color = Elrevia.Vcl.Units.Graphics.clBtnText;
      FTabFont.OnChange = TabFontChanged;
      FTabsPerRow = 3;
      // FAccess and the notebook share FPageList; FAccess must be created after FPageList.
      FAccess = new NotebookPages(FPageList, this);
      FPageIndex = -1;
      // Adding the default caption creates the first page through NotebookPages.Insert.
      FAccess.Add(Elrevia.Vcl.Units.Consts.SDefault);
      PageIndex = 0;
      //  Register component and object with Streaming system
      if (!Elrevia.Vcl.Units.TabNotBk.Registered) {
        Elrevia.Vcl.Units.Classes.RegisterClasses(new ClassReference[] { TTabPage.TabPageClass.Instance2 });
        Elrevia.Vcl.Units.TabNotBk.Registered = true;
      }
    }

    public override void Destroy() {
      // Disposed_ makes a second Destroy call do nothing.
      if (!Disposed_) {
        FAccess.Free();
        FPageList.Free();
        FTabFont.Free();
        base.Destroy();
          Disposed_=true;
      }
    }
    //--------------------------------------------------------------------------
    //  Public
    //
    public override void GetChildren(TGetChildProc Proc, Component Root) {
      int I;
      // Reports each page in order to the streaming callback; Root is not used.
      for (I = 0; I <= FPageList.Count - 1; I += 1) {
        Proc((TTabPage)FPageList[I]);
      }
    }

    public int GetIndexForPage([In] string PageName) {
      int I;
      int Result = -1;
      if (FPageList != null) {
        for (I = 0; I <= FPageList.Count - 1; I += 1) {
          // Exact ordinal caption match; the first matching page wins, and -1 is returned when
          // none matches or there is no list.
          if (String.CompareOrdinal(((TTabPage)FPageList[I]).Caption, PageName) == 0) {
            Result = I;
            break;
          }
        }
      }
      return Result;
    }

    [System.ComponentModel.Browsable(false)]
    public TFont TopFont {
      get {
        TFont Result = FTabFont;
        return Result;
      }
    }

    public void TabFontChanged(object Sender) {
      // Sends CM_TABFONTCHANGED to the control itself, and CMTabFontChanged invalidates it.
      Perform(CM_TABFONTCHANGED, IntPtr.Zero, IntPtr.Zero);
    }
    //----------------------------------------------------------------------------
    //  Properties
    //
    public string ActivePage {
      get {
        string Result = GetActivePage();
        return Result;
      }
      set { SetActivePage(value); }
    }
    public new bool stored_ActivePage() {
      // Always false, so ActivePage is not written out on its own.
      bool result = false;
      return result;
    }

    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)0)]
    public new TAlign Align {
      get {
        TAlign Result = base.Align;
        return Result;
      }
      set { base.Align=value; }
    }
    public new TAnchors Anchors {
      get {
        TAnchors Result = base.Anchors;
        return Result;
      }
      set { base.Anchors=value; }
    }
    public new bool stored_Anchors() {
      bool result = base.stored_Anchors();
      return result;
    }

    [System.ComponentModel.Browsable(true)]
    public TSizeConstraints Constraints {
      get {
        TSizeConstraints Result = base.Constraints;
        return Result;
      }
      set { base.Constraints=value; }
    }
    public new bool Enabled {
      get {
        bool Result = base.Enabled;
        return Result;
      }
      set { base.Enabled=value; }
    }
    public new bool stored_Enabled() {
      bool result = base.stored_Enabled();
      return result;
    }

    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue(0)]
    public int PageIndex {
      get {
        int Result = FPageIndex;
        return Result;
      }
      set { SetPageIndex(value); }
    }
    public TStrings Pages {
      get {
        TStrings Result = FAccess;
        return Result;
      }
      set { SetPages(value); }
    }
    public new bool stored_Pages() {
      // Always false; captions are not streamed as strings but through the page children from
      // GetChildren.
      bool result = false;
      return result;
    }

    public new TFont Font {
      get {
        TFont Result = base.Font;
        return Result;
      }
      set { base.Font=value; }
    }
    public new bool stored_Font() {
      bool result = base.stored_Font();
      return result;
    }

    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue(3)]
    public int TabsPerRow {
      get {
        int Result = FTabsPerRow;
        return Result;
      }
      set { SetTabsPerRow(value); }
    }

    [System.ComponentModel.Browsable(true)]
    public TFont TabFont {
      get {
        TFont Result = FTabFont;
        return Result;
      }
      set { SetTabFont(value); }
    }

    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)(-1))]
    public new bool ParentShowHint {
      get {
        bool Result = base.ParentShowHint;
        return Result;
      }
      set { base.ParentShowHint=value; }
    }

    [System.ComponentModel.Browsable(true)]
    public TPopupMenu PopupMenu {
      get {
        TPopupMenu Result = base.PopupMenu;
        return Result;
      }
      set { base.PopupMenu=value; }
    }
    public new bool ShowHint {
      get {
        bool Result = base.ShowHint;
        return Result;
      }
      set { base.ShowHint=value; }
    }
    public new bool stored_ShowHint() {
      bool result = base.stored_ShowHint();
      return result;
    }

    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)(-1))]
    public new TTabOrder TabOrder {
      get {
        TTabOrder Result = base.TabOrder;
        return Result;
      }
      set { base.TabOrder=value; }
    }

    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)(-1))]
    public new bool TabStop {
      get {
        bool Result = base.TabStop;
        return Result;
      }
      set { base.TabStop=value; }
    }
    public new bool Visible {
      get {
        bool Result = base.Visible;
        return Result;
      }
      set { base.Visible=value; }
    }
    public new bool stored_Visible() {
      bool result = base.stored_Visible();
      return result;
    }
    //----------------------------------------------------------------------------
    //  Events
    //
    public event TNotifyEvent OnClick { add { FOnClick = value; } remove { FOnClick -= value; } }
    public event TPageChangeEvent OnChange { add { FOnChange = value; } remove { FOnChange -= value; } }
    public new TContextPopupEvent OnContextPopup {
      get {
        TContextPopupEvent Result = base.OnContextPopup;
        return Result;
      }
      set { base.OnContextPopup = value; }
    }
    public new TNotifyEvent OnEnter {
      get {
        TNotifyEvent Result = base.OnEnter;
        return Result;
      }
      set { base.OnEnter = value; }
    }
    public new TNotifyEvent OnExit {
      get {
        TNotifyEvent Result = base.OnExit;
        return Result;
      }
      set { base.OnExit = value; }
    }
    //--------------------------------------------------------------------------
    static TTabbedNotebook() {
      // Runs the TabNotBk unit's static setup, including the Registered flag, before this class is
      // used.
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TabNotBk).TypeHandle);
    }
  }


  /// <summary>
  /// TStrings view over the notebook's page list: each string is a page caption and each object is
  /// the TTabPage itself.
  /// </summary>
  internal class NotebookPages : TStrings {
    internal TList PageList;
    internal TTabbedNotebook Notebook;

    protected override int GetCount() {
      int Result = PageList.Count;
      return Result;
    }

    protected override string Get(int Index) {
      string Result = ((TTabPage)PageList[Index]).Caption;
      return Result;
    }

    /// <summary>
    /// Renames the page and its tab together.
    /// </summary>
    protected override void Put(int Index, [In] string S) {
      ((TTabPage)PageList[Index]).Caption = S;
      if (Notebook.HandleAllocated())
        Notebook.Tabs[Index] = S;
    }

    protected override object GetObject(int Index) {
      object Result = PageList[Index];
      return Result;
    }

    /// <summary>
    /// Empty, so BeginUpdate and EndUpdate have no effect on relayout.
    /// </summary>
    protected override void SetUpdateState(bool Updating) {
    }

    public NotebookPages(TList APageList, TTabbedNotebook ANotebook)
      : base() {
      PageList = APageList;
      Notebook = ANotebook;
    }

    /// <summary>
    /// Frees every page control, then empties the list and tabs; FPageIndex is left unchanged here.
    /// </summary>
    public override void Clear() {
      int I;
      for (I = 0; I <= PageList.Count - 1; I += 1) {
        ((TControl)((TTabPage)PageList[I])).Free();
      }
      PageList.Clear();
      if (Notebook.HandleAllocated())
        Notebook.Tabs.Clear();
      Notebook.Realign();
    }

    public override void Delete(int Index) {
      ((TControl)((TTabPage)PageList[Index])).Free();
      PageList.Delete(Index);
      if (Notebook.HandleAllocated())
        Notebook.Tabs.Delete(Index);
      // Deleting the current page selects the new page 0, with -1 first so the freed page is not
      // hidden. If nothing is left, the index stays -1. Deleting an earlier page shifts the index:
      // with current 3, deleting 1 makes it 2.
      if (Index == Notebook.FPageIndex) {
        Notebook.FPageIndex = -1;
        Notebook.SetPageIndex(0);
      } else if (Index < Notebook.FPageIndex)
        Notebook.FPageIndex -= 1;
      Notebook.Realign();
      Notebook.Invalidate();
    }

    public override void Insert(int Index, [In] string S) {
      TTabPage Page;
      // New pages are owned by and parented to the notebook.
      Page = new TTabPage(Notebook);
      Page.Parent = Notebook;
      Page.Caption = S;
      PageList.Insert(Index, Page);
      if (Notebook.HandleAllocated())
        Notebook.Tabs.Insert(Index, S);
      // Keeps FPageIndex on the same page before switching, so that page gets hidden; with current
      // 2, inserting at 1 gives 3, then the new page 1 is selected.
      if (Index <= Notebook.FPageIndex)
        Notebook.FPageIndex += 1;
      Notebook.SetPageIndex(Index);
      Notebook.Realign();
      Notebook.Invalidate();
    }

    public override void Move(int CurIndex, int NewIndex) {
      if (CurIndex != NewIndex) {
        // Swaps the two entries rather than shifting the ones between: Move(0, 2) exchanges pages
        // 0 and 2.
        PageList.Exchange(CurIndex, NewIndex);
        if (Notebook.HandleAllocated())
          Notebook.Tabs.Exchange(CurIndex, NewIndex);
        // Follows the current page to its new slot so the same page stays visible.
        if (Notebook.PageIndex == CurIndex)
          Notebook.PageIndex = NewIndex;
        else if (Notebook.PageIndex == NewIndex)
          Notebook.PageIndex = CurIndex;
        Notebook.Realign();
      }
    }

    static NotebookPages() {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TabNotBk).TypeHandle);
    }
  }
}
