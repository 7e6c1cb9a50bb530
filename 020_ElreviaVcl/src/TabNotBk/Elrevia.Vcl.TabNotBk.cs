using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.StdCtrls;

namespace Elrevia.Vcl.TabNotBk
{
    /// <summary>
    /// Provides a component to build dialog boxes that contain multiple pages. Pages correspond to
    /// tabs at the top of the dialog.
    /// </summary>
    /// <remarks>
    /// TTabbedNotebook is implemented as two components: TTabNoteBook and TTabPage.
    /// TTabNoteBook represents the whole notebook, including the tabs that indicate
    /// pages. TTabPage implements the pages. When you drop a notebook component onto
    /// a form, it by default includes one page (a TTabPage component). Clicking on a page's
    /// tab makes that page active.
    /// </remarks>
    public partial class TTabbedNotebook : TCustomTabControl
    {
        static TTabbedNotebook()
        {
            // Forces the unit's static initializer to run before any notebook is built, so shared
            // unit state such as the Registered flag is ready first.
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        #region Fields
        /// <summary>
        /// Each entry is a TTabPage. Index order here defines tab order, and FAccess reads its
        /// captions through this same list.
        /// </summary>
        internal TList FPages; // -TList of components
        /// <summary>
        /// A TTabPageAccess over FPages. Adding, deleting or moving strings here creates, frees or
        /// reorders pages, and mirrors the change into Tabs once a handle exists.
        /// </summary>
        internal TStrings FAccess; // page captions
        /// <summary>
        /// Ranges from -1, meaning no page, to FPages.Count - 1. It can hold any value while
        /// loading, because SetPageIndex skips its checks then.
        /// </summary>
        internal int FPageIndex; // page index
        internal TFont FTabFont; // top font
        /// <summary>
        /// Never below 3, since WriteTabsPerRow ignores smaller values. SetPageIndex divides by it
        /// to find a tab's row.
        /// </summary>
        internal int FTabsPerRow; // tabs per row
        internal TNotifyEvent FOnClick; // the onclick event
        internal TPageChangeEvent FOnChange; // event allows client to say page change ok
        #endregion

        #region Methods
        /// <summary>
        /// Returns an empty string when there are no pages or no page is active, so callers never
        /// index FAccess with -1.
        /// </summary>
        internal string ReadActivePage() => FAccess.Count <= 0 || FPageIndex < 0 ? "" : FAccess[FPageIndex];

        /// <summary>
        /// An unknown caption gives IndexOf -1, which SetPageIndex ignores outside loading, so the
        /// active page stays unchanged.
        /// </summary>
        internal void WriteActivePage(string Value) => SetPageIndex(FAccess.IndexOf(Value));

        internal void WritePages(TStrings Value)
        {
            // Assign goes through TTabPageAccess, so the old pages are freed and a new page is
            // made for each string.
            FAccess.Assign(Value);
            // Selects the first page after a rebuild, or -1 when the new list is empty.
            if (FAccess.Count <= 0)
                FPageIndex = -1;
            else
                SetPageIndex(0);
        }

        internal void WriteTabsPerRow(int Value)
        {
            // Values below 3 are silently dropped and the old count is kept. For example, setting
            // 2 leaves TabsPerRow at 3.
            if (Value >= 3)
            {
                FTabsPerRow = Value;
                Realign();
                Invalidate();
            }
        }

        internal void WriteTopFont(TFont Value)
        {
            FTabFont.Assign(Value);
        }
        #endregion

        #region WMGetDlgCode
        [MessageMethod((int)Elrevia.Vcl.Messages.Unit.WM_GETDLGCODE)]
        public virtual void WMGetDlgCode(ref TWMNoParams Message)
        {
            // Asks the dialog manager to pass arrow keys to this control, so KeyDown can cycle
            // pages instead of moving focus.
            Message.Result = Elrevia.Vcl.Windows.Unit.DLGC_WANTARROWS;
        }
        #endregion

        #region CMDialogChar
        [MessageMethod(Elrevia.Vcl.Controls.Unit.CM_DIALOGCHAR)]
        public virtual void CMDialogChar(ref TWMKey Message)
        {
            if (FPages != null)
            {
                int I = 0;
                int stop = FPages.Count - 1;
                int dir = I;
                if (stop >= dir)
                {
                    stop++;
                    do
                    {
                        // Matches the pressed key against the accelerator in each page caption.
                        // The first page that matches wins.
                        if (Elrevia.Vcl.Forms.Unit.IsAccel(Message.CharCode, ((TTabPage)FPages[I]).Caption) && CanFocus())
                        {
                            SetFocus();
                            // The page is switched only if focus actually arrived. The key counts
                            // as handled either way, so no other control gets it.
                            if (Focused())
                            {
                                SetPageIndex(I);
                                Click();
                            }
                            Message.Result = 1;
                            return;
                        }
                        else
                        {
                            I++;
                        }
                    } while (I != stop);
                }
            }
            base.CMDialogChar(ref Message);
        }
        #endregion

        #region WMPaint
        [MessageMethod((int)Elrevia.Vcl.Messages.Unit.WM_PAINT)]
        public virtual void WMPaint(ref TWMPaint Message)
        {
            // Reapplies the tab font before every paint, so the tabs are drawn in TabFont rather
            // than the control's Font.
            Elrevia.Vcl.Windows.Unit.SendMessage(Handle, Elrevia.Vcl.Messages.Unit.WM_SETFONT, (int)TabFont.Handle, 0);
            base.WMPaint(ref Message);
        }
        #endregion

        #region Overrides
        protected override void AlignControls(TControl AControl, ref TRect Rect)
        {
            // Lays out only the active page. With no valid page index, or before the page list
            // exists (the base constructor's sizing), nothing is aligned.
            if (FPages != null && FPageIndex >= 0 && FPageIndex < FPages.Count)
                base.AlignControls(FPages[FPageIndex] as TControl, ref Rect);
        }

        protected override void Change()
        {
            // The host's OnChange can veto the switch inside SetPageIndex. When vetoed, the tab
            // selection is pushed back to the page that is still active.
            if (TabIndex >= 0)
                SetPageIndex(TabIndex);
            if (FPageIndex == TabIndex)
                base.Change();
            else
                TabIndex = FPageIndex;
        }

        public override void Click()
        {
            if (FOnClick != null)
                FOnClick(this);
        }

        // Creates a tab for every page once the handle exists
        protected override void CreateHandle()
        {
            base.CreateHandle();
            // While the form is being read, tabs are built later in Loaded, so they are filled
            // here only for a new handle that has no tabs yet.
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0 && Tabs.Count == 0)
            {
                for (int I = 0; I < FAccess.Count; I++)
                    Tabs.Add(FAccess[I]);
                TabIndex = FPageIndex;
            }
        }

        protected override void CreateParams(ref TCreateParams Params)
        {
            base.CreateParams(ref Params);
            // Keeps the control from painting over its child pages, which would cause flicker.
            Params.Style = Params.Style | 0x02000000u; // WS_CLIPCHILDREN
        }

        /// <summary>
        /// Makes the notebook, not the form, the owner of pages that are streamed in.
        /// </summary>
        protected internal virtual System.ComponentModel.Component GetChildOwner() => this;

        protected override void Loaded()
        {
            // Page visibility is fixed here because SetPageIndex only stores the index while
            // csLoading is set.
            base.Loaded();
            // Only the active page stays enabled and visible
            for (int I = 0; I < FPages.Count; I++)
            {
                TTabPage Page = (TTabPage)FPages[I];
                if (I != FPageIndex)
                {
                    Page.Enabled = false;
                    Page.Visible = false;
                }
                else
                {
                    Page.Enabled = true;
                    Page.Visible = true;
                }
            }
            // If a handle already exists, its tabs may be stale from before loading, so they are
            // rebuilt from the page captions.
            if (HandleAllocated())
            {
                Tabs.Clear();
                for (int I = 0; I < FAccess.Count; I++)
                    Tabs.Add(FAccess[I]);
                TabIndex = FPageIndex;
            }
            Realign();
        }

        protected override void KeyDown(ref ushort Key, TShiftState Shift)
        {
            if (Key == Elrevia.Vcl.Windows.Unit.VK_RIGHT || Key == Elrevia.Vcl.Windows.Unit.VK_DOWN)
            {
                // Right and Down wrap from the last page to the first. Left and Up wrap from the
                // first to the last.
                if (FPageIndex < FPages.Count - 1)
                    SetPageIndex(FPageIndex + 1);
                else
                    SetPageIndex(0);
                Click();
            }
            else if (Key == Elrevia.Vcl.Windows.Unit.VK_LEFT || Key == Elrevia.Vcl.Windows.Unit.VK_UP)
            {
                if (FPageIndex > 0)
                    SetPageIndex(FPageIndex - 1);
                else
                    SetPageIndex(FPages.Count - 1);
                Click();
            }
        }

        protected override void ReadState(TReader Reader)
        {
            // Pages are re-created while streaming in
            FAccess.Clear();
            // The pages are cleared first so the pages in the stream replace the default page
            // rather than being added after it.
            base.ReadState(Reader);
            if (FPageIndex >= 0 && FPageIndex < FPages.Count)
            {
                TTabPage Page = (TTabPage)FPages[FPageIndex];
                Page.Enabled = true;
                Page.BringToFront();
                Page.Align = TAlign.alClient;
            }
            else
                FPageIndex = -1;
        }

        protected internal void SetPageIndex(int Value)
        {
            // While loading, the value is stored unchecked, because the pages may not exist yet.
            // Loaded and ReadState validate it afterwards.
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0)
                FPageIndex = Value;
            else if (Value != FPageIndex && Value >= 0 && Value < FPages.Count)
            {
                if (FOnChange != null)
                {
                    bool AllowChange = true;
                    FOnChange(this, Value, ref AllowChange);
                    // A vetoed change leaves the index, the tabs and page visibility untouched.
                    if (!AllowChange)
                        return;
                }
                TCustomForm Form = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
                // Moves focus to the notebook if it is on a control inside the page that is about
                // to be hidden.
                if (Form != null && ContainsControl(Form.ActiveControl))
                    Form.ActiveControl = this;
                if (HandleAllocated())
                    TabIndex = Value;
                TTabPage Page = FPages[Value] as TTabPage;
                // The new page is shown before the old one is hidden, so the notebook never shows
                // no page at all.
                Page.BringToFront();
                Page.Visible = true;
                Page.Enabled = true;
                // Disable the previously selected page
                if (FPageIndex >= 0 && FPageIndex < FPages.Count)
                {
                    TTabPage OldPage = FPages[FPageIndex] as TTabPage;
                    OldPage.Visible = false;
                    OldPage.Enabled = false;
                }
                // Reposition the tabs when the new page lies in another row
                if (FPageIndex / FTabsPerRow != Value / FTabsPerRow)
                {
                    FPageIndex = Value;
                    Realign();
                }
                else
                    FPageIndex = Value;
            }
        }

        protected override void ShowControl(TControl AControl)
        {
            for (int I = 0; I < FPages.Count; I++)
            {
                // If the control being revealed is one of the pages, it is made active through
                // SetPageIndex, so the OnChange veto still applies.
                if (object.Equals(FPages[I], AControl))
                {
                    SetPageIndex(I);
                    return;
                }
            }
            base.ShowControl(AControl);
        }

        protected internal TStrings Tabs
        {
            get => base.Tabs;
            set => base.Tabs = value;
        }

        [MessageMethod(Unit.CM_TABFONTCHANGED)]
        public virtual void CMTabFontChanged(ref TMessage Message) => Invalidate();
        #endregion

        #region Constructor(Create)
        public TTabbedNotebook(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            // Turns off csInheritable for this component.
            TComponentHelper.set_FComponentStyle(this, TComponentHelper.get_FComponentStyle(this) & ~TComponentStyle.csInheritable);
            // csAcceptsControls is turned off so that controls go onto the pages, not onto the
            // notebook itself.
            ControlStyle = (ControlStyle | TControlStyle.csClickEvents) & ~TControlStyle.csAcceptsControls;
            Width = 300;
            Height = 250;
            TabStop = true;
            FPages = new TList();
            FTabFont = new TFont();
            FTabFont.Color = Elrevia.Vcl.Graphics.Unit.clBtnText;
            FTabFont.set_OnChange(TabFontChanged);
            FTabsPerRow = 3;
            // FAccess needs FPages and this notebook, so FPages must be created before it.
            FAccess = new TTabPageAccess(FPages, this);
            // Set to -1 before the first page is added, so that SetPageIndex(0) sees a real change
            // and shows the page.
            FPageIndex = -1;
            FAccess.Add(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), Elrevia.Vcl.Units.Consts.SDefault));
            PageIndex = 0;
            // TTabPage is registered once per unit, so pages can be created by class name when a
            // form is read.
            if (!Unit.Registered)
            {
                Elrevia.Vcl.Classes.Unit.RegisterClass(TTabPage.TabPageClassRef.Instance);
                Unit.Registered = true;
            }
        }
        #endregion

        #region Destructor(Destroy)
        public override void Dispose()
        {
            if (!Disposed_)
            {
                // FAccess is freed before FPages because it refers to that list.
                FAccess.Free();
                FPages.Free();
                FTabFont.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }
        #endregion

        #region GetChildren
        public override void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            int I = 0;
            int stop = FPages.Count - 1;
            int dir = I;
            if (stop >= dir)
            {
                stop++;
                do
                {
                    // Hands each page to the streaming system in list order, so pages are read
                    // back in the same order.
                    Proc(FPages[I] as TControl);
                    I++;
                } while (I != stop);
            }
        }
        #endregion

        #region GetIndexForPage
        public int GetIndexForPage(string PageName)
        {
            if (FPages != null)
            {
                int I = 0;
                int stop = FPages.Count - 1;
                int dir = I;
                if (stop >= dir)
                {
                    stop++;
                    do
                    {
                        // Compares captions ordinally and is case sensitive. Returns -1 when no
                        // caption matches or there are no pages.
                        if (string.CompareOrdinal(((TTabPage)FPages[I]).Caption, PageName) == 0)
                        {
                            return I;
                        }
                        else
                        {
                            I++;
                        }
                    } while (I != stop);
                }
            }
            return -1;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Provides access to the font used for page tabs.
        /// </summary>
        [Browsable(false)]
        public TFont TopFont
        {
            get => FTabFont;
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Handles the OnChange events for the TabFont subcomponent.
        /// </summary>
        public void TabFontChanged(object Sender) => Perform(Unit.CM_TABFONTCHANGED, 0, 0);
        #endregion

        #region Accessors
        /// <summary>
        /// Indicates which page in the notebook is currently active.
        /// </summary>
        [Browsable(false)]
        public string ActivePage
        {
            get => ReadActivePage();
            set => WriteActivePage(value);
        }
        #endregion

        /// <summary>
        /// ActivePage is not written to a stream, because PageIndex already holds the selection.
        /// </summary>
        public bool stored_ActivePage() => false;

        #region Pass-through accessors
        /// <summary>
        /// Pass-through accessor for Align, inherited from TControl.
        /// </summary>
        [Browsable(true), DefaultValue((short)0)]
        public TAlign Align
        {
            get => base.Align;
            set => base.Align = value;
        }
        /// <summary>
        /// Pass-through accessor for Anchors, inherited from TControl.
        /// </summary>
        [Browsable(true), DefaultValue(15)]
        public TAnchors Anchors
        {
            get => base.Anchors;
            set => base.Anchors = value;
        }
        public bool stored_Anchors() => base.stored_Anchors();
        /// <summary>
        /// Pass-through accessor for Constraints, inherited from TControl.
        /// </summary>
        [Browsable(true)]
        public TSizeConstraints Constraints
        {
            get => base.Constraints;
            set => base.Constraints = value;
        }
        /// <summary>
        /// Pass-through accessor for Enabled, inherited from TControl.
        /// </summary>
        [Browsable(true), DefaultValue(true)]
        public bool Enabled
        {
            get => base.Enabled;
            set => base.Enabled = value;
        }
        public bool stored_Enabled() => base.stored_Enabled();
        /// <summary>
        /// Indicates which page is currently selected in the tab set.
        /// </summary>
        [Browsable(true), DefaultValue(0)]
        public int PageIndex
        {
            get => FPageIndex;
            set => SetPageIndex(value);
        }
        /// <summary>
        /// Provides access to the Pages subcomponent, which contains the list of
        /// page names corresponding to the tabs in the tab set.
        /// </summary>
        [Browsable(true)]
        public TStrings Pages
        {
            get => FAccess;
            set => WritePages(value);
        }
        /// <summary>
        /// Page names are not streamed as strings, because the pages are written as child
        /// components through GetChildren.
        /// </summary>
        public bool stored_Pages() => false;
        /// <summary>
        /// Pass-through accessor for Font, inherited from TControl.
        /// </summary>
        [Browsable(true)]
        public TFont Font
        {
            get => base.Font;
            set => base.Font = value;
        }
        public bool stored_Font() => base.stored_Font();
        /// <summary>
        /// Specifies how many tabs appear in the first row of tabs in the tab set.
        /// </summary>
        [Browsable(true), DefaultValue(3)]
        public int TabsPerRow
        {
            get => FTabsPerRow;
            set => WriteTabsPerRow(value);
        }
        /// <summary>
        /// Provides access to the font used to describe the tabs in this tabbed notebook.
        /// </summary>
        [Browsable(true)]
        public TFont TabFont
        {
            get => FTabFont;
            set => WriteTopFont(value);
        }
        /// <summary>
        /// Pass-through accessor for ParentShowHint, inherited from TControl.
        /// </summary>
        [Browsable(true), DefaultValue((short)(-1))]
        public bool ParentShowHint
        {
            get => base.ParentShowHint;
            set => base.ParentShowHint = value;
        }
        /// <summary>
        /// Pass-through accessor for PopupMenu, inherited from TControl.
        /// </summary>
        [Browsable(true)]
        public TPopupMenu PopupMenu
        {
            get => base.PopupMenu;
            set => base.PopupMenu = value;
        }
        /// <summary>
        /// Pass-through accessor for ShowHint, inherited from TControl.
        /// </summary>
        [Browsable(true), DefaultValue(true)]
        public bool ShowHint
        {
            get => base.ShowHint;
            set => base.ShowHint = value;
        }
        public bool stored_ShowHint() => base.stored_ShowHint();
        /// <summary>
        /// Pass-through accessor for TabOrder, inherited from TControl.
        /// </summary>
        [Browsable(true), DefaultValue((short)(-1))]
        public TTabOrder TabOrder
        {
            get => base.TabOrder;
            set => base.TabOrder = value;
        }
        /// <summary>
        /// Pass-through accessor for TabStop, inherited from TControl.
        /// </summary>
        [Browsable(true), DefaultValue((short)(-1))]
        public bool TabStop
        {
            get => base.TabStop;
            set => base.TabStop = value;
        }
        /// <summary>
        /// Pass-through accessor for Visible, inherited from TControl.
        /// </summary>
        [Browsable(true), DefaultValue(true)]
        public bool Visible
        {
            get => base.Visible;
            set => base.Visible = value;
        }
        public bool stored_Visible() => base.stored_Visible();
        #endregion

        #region Event accessors
        /// <summary>
        /// Provides access to the event handler that fires when the user clicks the notebook.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnClick() => FOnClick;
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnClick(TNotifyEvent Value) => FOnClick = Value;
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
                // Only one handler is held. Adding a handler replaces the current one, and
                // removing clears it only if it is the same delegate.
                if (object.Equals(get_OnClick(), value))
                    set_OnClick(null);
            }
        }

        /// <summary>
        /// Accesses the event handler for the page change event.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TPageChangeEvent get_OnChange() => FOnChange;
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnChange(TPageChangeEvent Value) => FOnChange = Value;
        public event TPageChangeEvent OnChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnChange(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Only one handler is held. Adding a handler replaces the current one, and
                // removing clears it only if it is the same delegate.
                if (object.Equals(get_OnChange(), value))
                    set_OnChange(null);
            }
        }

        /// <summary>
        /// Pass-through accessor for OnContextPopup, inherited from TControl.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TContextPopupEvent get_OnContextPopup() => base.get_OnContextPopup();
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(TContextPopupEvent Value) => base.set_OnContextPopup(Value);
        /// <summary>
        /// Pass-through accessor for OnEnter, inherited from TControl.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnEnter() => base.get_OnEnter();
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEnter(TNotifyEvent Value) => base.set_OnEnter(Value);
        /// <summary>
        /// Pass-through accessor for OnExit, inherited from TControl.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnExit() => base.get_OnExit();
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnExit(TNotifyEvent Value) => base.set_OnExit(Value);
        #endregion
    }

    /// <summary>
    /// Implements the internal object that provides notebook pages for TTabbedNotebook.
    /// </summary>
    internal class TTabPageAccess : TStrings
    {
        internal TList FPages;
        internal TTabbedNotebook NextPage;

        static TTabPageAccess()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        #region Methods
        public override int Count => GetCount();
        protected int GetCount() => FPages.Count;
        public override string Get(int Index) => (FPages[Index] as TTabPage).Caption;
        public override void Put(int Index, string S)
        {
            (FPages[Index] as TTabPage).Caption = S;
            // Tabs exist only after a handle is created, so captions are mirrored into them only
            // then.
            if (NextPage.HandleAllocated())
                NextPage.Tabs[Index] = S;
        }
        public override object GetObject(int Index) => FPages[Index];
        /// <summary>
        /// Left empty on purpose, since each change already updates the pages and tabs right away.
        /// </summary>
        protected override void SetUpdateState(bool Updating) { }
        #endregion

        #region Constructor
        public TTabPageAccess(TList APageList, TTabbedNotebook ANotebook)
        {
            FPages = APageList;
            NextPage = ANotebook;
        }
        #endregion

        #region Methods

        // Destroy any tabs and tab pages, reset the notebook
        public override void Clear()
        {
            int I = 0;
            int stop = FPages.Count - 1;
            int dir = I;
            if (stop >= dir)
            {
                stop++;
                do
                {
                    Elrevia.Delphi.TObjectHelper.Free(FPages[I]);
                    I++;
                } while (I != stop);
            }
            // Pages are freed before the list is emptied. Emptying first would lose the references
            // needed to free them.
            FPages.Clear();
            if (NextPage.HandleAllocated())
                NextPage.Tabs.Clear();
            NextPage.Realign();
        }

        public override void Delete(int Index)
        {
            Elrevia.Delphi.TObjectHelper.Free(FPages[Index]);
            FPages.Delete(Index);
            if (NextPage.HandleAllocated())
                NextPage.Tabs.Delete(Index);
            if (Index == NextPage.FPageIndex)
            {
                // When the active page is deleted, the index is set to -1 first, so
                // SetPageIndex(0) sees a change and shows the new first page. If no pages remain,
                // the index stays at -1.
                NextPage.FPageIndex = -1;
                NextPage.SetPageIndex(0);
            }
            else if (Index < NextPage.FPageIndex)
                NextPage.FPageIndex--;
            NextPage.Realign();
            NextPage.Invalidate();
        }

        public override void Insert(int Index, string S)
        {
            TTabPage Page;
            Page = new TTabPage(NextPage);
            // The page is parented to the notebook first so it shows inside it, then added to the
            // list.
            Page.Parent = NextPage;
            Page.Caption = S;
            FPages.Insert(Index, Page);
            if (NextPage.HandleAllocated())
                NextPage.Tabs.Insert(Index, S);
            // The current page moves up when a page goes in at or before it.
            if (Index <= NextPage.FPageIndex)
                NextPage.FPageIndex += 1;
            // Each newly inserted page becomes the active page.
            NextPage.SetPageIndex(Index);
            NextPage.Realign();
            NextPage.Invalidate();
        }

        public override void Move(int CurIndex, int NewIndex)
        {
            if (CurIndex != NewIndex)
            {
                // Swaps the two entries rather than shifting the ones in between. Example: Move(0,
                // 2) on A, B, C gives C, B, A.
                FPages.Exchange(CurIndex, NewIndex);
                TTabbedNotebook t = NextPage;
                {
                    if (t.HandleAllocated())
                        t.Tabs.Exchange(CurIndex, NewIndex);
                    // If one of the two swapped pages was active, the selection follows it to its
                    // new index.
                    if (t.PageIndex == CurIndex)
                        t.PageIndex = NewIndex;
                    else if (t.PageIndex == NewIndex)
                        t.PageIndex = CurIndex;
                    t.Realign();
                }
            }
        }
        #endregion
    }
}
