/*
 * Manages a set of tab sheets as pages behind a tab strip, so that exactly one sheet is shown for
 * the selected tab. The sheet list bhj holds page order, while Tabs holds one entry per visible
 * tab, with the owning sheet stored as that entry's object. Tab selection flows through
 * SetTabIndex or Change into UpdateActivePage and SetActivePage, and then into DoSetActivePage,
 * which swaps sheet visibility and moves focus. The control also acts as a dock site: each docked
 * client gets its own new sheet, and undocking later frees that sheet.
 */
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
#nullable disable


namespace Elrevia.Vcl.ComCtrls
{
  public partial class TPageControl : TCustomTabControl
  {
    /// <summary>
    /// Switches the visible sheet from bhk to page and keeps keyboard focus consistent. When the
    /// focused control sits inside the old sheet, focus is first pulled up to the old sheet itself.
    /// If the form refuses that move, the switch is abandoned and TabIndex is reset to the old
    /// sheet's tab, so the tab strip and the shown sheet stay in step.
    /// </summary>
    internal void DoSetActivePage(Elrevia.Vcl.ComCtrls.TTabSheet page)
    {
      if (!(object.Equals((object) this.bhk, (object) page)))
      {
        Elrevia.Vcl.Forms.TCustomForm form = Elrevia.Vcl.Forms.Unit.GetParentForm((Elrevia.Vcl.Controls.TControl) this, true);
        // ContainsControl on the old sheet tells whether focus is inside it; only then must focus
        // leave before the sheet is hidden.
        if (form != null && this.bhk != null && this.bhk.ContainsControl(form.ActiveControl))
        {
          form.ActiveControl = (Elrevia.Vcl.Controls.TWinControl) this.bhk;
          // ActiveControl did not take the old sheet, so focus could not leave it (for example, a
          // validation rejected the change); undo the tab selection and keep the old page.
          if (!(object.Equals((object) form.ActiveControl, (object) this.bhk)))
          {
            this.TabIndex = this.bhk.TabIndex;
            return;
          }
        }
        if (page != null)
        {
          // The new sheet is raised and shown before the old one is hidden, so the area never
          // shows neither sheet.
          page.BringToFront();
          page.Visible = true;
          // bhk still refers to the old sheet here. If focus was parked on it, focus moves to the
          // new sheet, or to the page control itself when the new sheet cannot take focus.
          if (form != null && this.bhk != null && object.Equals((object) form.ActiveControl, (object) this.bhk))
            if (page.CanFocus())
              form.ActiveControl = (Elrevia.Vcl.Controls.TWinControl) page;
            else
              form.ActiveControl = (Elrevia.Vcl.Controls.TWinControl) this;
        }
        // The old sheet is hidden only after focus has left it.
        if (this.bhk != null)
          this.bhk.Visible = false;
        this.bhk = page;
        // bhk now refers to the new sheet; if it holds focus, focus goes on to its first focusable
        // child.
        if (form != null && this.bhk != null && object.Equals((object) form.ActiveControl, (object) this.bhk))
          this.bhk.SelectFirst();
      }
    }

    /// <summary>
    /// Removes tab index from Tabs. If the deleted tab belonged to the active page, the selection
    /// stays at the same position, clamped to the last tab. Example: with three tabs and the active
    /// one at index 2, Count drops to 2, so TabIndex becomes 1. Deleting the only tab gives -1,
    /// which clears the active page.
    /// </summary>
    internal void DeleteTab(Elrevia.Vcl.ComCtrls.TTabSheet page, int index)
    {
      // This must be captured before the delete, because the deletion can change what ActivePage
      // resolves to.
      bool wasActive = object.Equals((object) page, (object) this.ActivePage);
      this.Tabs.Delete(index);
      if (wasActive)
      {
        if (index >= this.Tabs.Count)
          index = this.Tabs.Count - 1;
        this.TabIndex = index;
      }
      // Re-syncs the shown sheet with whatever TabIndex now points at, even when the deleted tab
      // was not active.
      this.UpdateActivePage();
    }

    /// <summary>
    /// Returns the active sheet's page position from the sheet itself, or -1 when no page is
    /// active.
    /// </summary>
    internal int GetActivePageIndex()
    {
      if (this.ActivePage != null)
        return this.ActivePage.GetPageIndex_();
      else
        return -1;
    }

    /// <summary>
    /// Finds the docked client under a point in client coordinates, or null. The tab hit test
    /// returns a visible-tab index. Because hidden sheets have no tab, the index is mapped to a
    /// sheet by stepping through visible sheets from the start. The result is only accepted when
    /// the sheet's first child is hosted by this control.
    /// </summary>
    internal Elrevia.Vcl.Controls.TControl GetDockClientFromMousePos(Elrevia.Vcl.Types.TPoint mousePos)
    {
      Elrevia.Vcl.Controls.TControl client = (Elrevia.Vcl.Controls.TControl) null;
      if (this.DockSite)
      {
        tagTCHITTESTINFO hitTestInfo = default;
        hitTestInfo.pt = mousePos;
        // A negative result means the point is not over any tab.
        int hitIndex = Elrevia.Vcl.Messages.Unit.SendStructMessage(this.Handle, 4877u, 0, (System.Object) hitTestInfo);
        if (hitIndex >= 0)
        {
          Elrevia.Vcl.ComCtrls.TTabSheet page = (Elrevia.Vcl.ComCtrls.TTabSheet) null;
          // FindNextPage(null, forward) starts before index 0 and returns the first visible sheet,
          // so hitIndex+1 calls land on the matching one. For example, a hitIndex of 2 takes three
          // calls and yields the third visible sheet.
          for (int i = 0; i <= hitIndex; i++)
          {
            page = this.FindNextPage(page, true, true);
          }
          if (page != null && page.ControlCount > 0)
          {
            client = page.get_Controls(0);
            // A child that is not docked here (HostDockSite differs) is ignored, so ordinary sheet
            // contents are never dragged or floated.
            if (!(object.Equals((object) client.HostDockSite, (object) this)))
              client = (Elrevia.Vcl.Controls.TControl) null;
          }
        }
      }
      return client;
    }

    internal Elrevia.Vcl.ComCtrls.TTabSheet GetPage(int index)
    {
      return this.bhj[index] as Elrevia.Vcl.ComCtrls.TTabSheet;
    }

    internal int GetPageCount()
    {
      return this.bhj.Count;
    }

    /// <summary>
    /// Appends the sheet to the page list and sets its back-reference. UpdateTabVisible on the
    /// sheet then decides whether it also gets a tab entry.
    /// </summary>
    internal void InsertPage(Elrevia.Vcl.ComCtrls.TTabSheet page)
    {
      this.bhj.Add((System.Object) page);
      page.FPageControl = this;
      page.UpdateTabVisible();
    }

    internal void InsertTab(Elrevia.Vcl.ComCtrls.TTabSheet page)
    {
      // The sheet is stored as the tab's object; UpdateActivePage later reads it back to map a tab
      // index to a sheet. The insert position is the sheet's own TabIndex.
      this.Tabs.InsertObject(page.TabIndex, page.Caption, (System.Object) page);
      // Inserting a tab can shift the selected index, so the shown sheet is re-synced.
      this.UpdateActivePage();
    }

    internal void MoveTab(int curIndex, int newIndex) => this.Tabs.Move(curIndex, newIndex);

    /// <summary>
    /// Detaches a sheet and activates a neighbour. The neighbour search skips tabless sheets unless
    /// bit 16 of ComponentState is set, in which case any sheet counts.
    /// </summary>
    internal void RemovePage(Elrevia.Vcl.ComCtrls.TTabSheet page)
    {
      Elrevia.Vcl.ComCtrls.TTabSheet nextPage = this.FindNextPage(page, true, !(((int) Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState((System.ComponentModel.Component) this) & 16) != 0));
      // FindNextPage returns the sheet itself when it is the only candidate; that sheet is
      // leaving, so nothing is activated instead.
      if (object.Equals((object) nextPage, (object) page))
        nextPage = (Elrevia.Vcl.ComCtrls.TTabSheet) null;
      // The tab is dropped first, while FPageControl still links the sheet to this control.
      page.SetTabVisible_(false);
      page.FPageControl = (Elrevia.Vcl.ComCtrls.TPageControl) null;
      this.bhj.Remove((System.Object) page);
      this.SetActivePage(nextPage);
    }

    /// <summary>
    /// Any index outside 0..PageCount-1, including -1, clears the active page rather than throwing.
    /// </summary>
    internal void SetActivePageIndex([In] int index)
    {
      if (index > -1 && index < this.PageCount)
        this.ActivePage = this[index];
      else
        this.ActivePage = (Elrevia.Vcl.ComCtrls.TTabSheet) null;
    }

    /// <summary>
    /// Overwrites the tab text at the sheet's TabIndex with its current Caption. This expects the
    /// sheet to already have a tab.
    /// </summary>
    internal void UpdateTab(Elrevia.Vcl.ComCtrls.TTabSheet page)
    {
      this.Tabs.set_Strings(page.TabIndex, page.Caption);
    }

    /// <summary>
    /// Rewrites the tab text of every sheet whose FTabVisible is set. Sheets without a tab are
    /// skipped, because their TabIndex has no entry in Tabs.
    /// </summary>
    internal void UpdateTabImages()
    {
      for (int i = 0; i <= this.PageCount - 1; i++)
      {
        if (this[i].FTabVisible) this.UpdateTab(this[i]);
      }
    }

    /// <summary>
    /// Hit test used in design mode. Result 1 is reported only when the point is over a tab other
    /// than the selected one. Clicks on the current tab, or on no tab, leave Result unchanged.
    /// </summary>
    [Elrevia.Delphi.MessageMethod(45084)]
    public virtual void CMDesignHitTest(ref TWMMouse Message)
    {
      int hitIndex;
      tagTCHITTESTINFO hitTestInfo = default;
      // The message carries a packed small point, which is widened to a full TPoint for the
      // hit-test structure.
      hitTestInfo.pt = Elrevia.Vcl.Windows.Unit.SmallPointToPoint(((TWMPosition) Message).Pos);
      hitIndex = Elrevia.Vcl.Messages.Unit.SendStructMessage(this.Handle, 4877u, 0, (System.Object) hitTestInfo);
      if (hitIndex >= 0 && hitIndex != this.TabIndex)
        ((TWMNoParams) Message).Result = 1;
    }

    /// <summary>
    /// While this control or any descendant window has focus, CharCode 9 with key 17 held
    /// (GetKeyState negative) cycles pages. Holding key 16 reverses the direction. The key is then
    /// marked handled; all other keys go to the base handler.
    /// </summary>
    [Elrevia.Delphi.MessageMethod(45061)]
    public virtual void CMDialogKey(ref TWMKey Message)
    {
      if (this.Focused() || Elrevia.Vcl.Windows.Unit.IsChild(this.Handle, Elrevia.Vcl.Windows.Unit.GetFocus()))
        if (Message.CharCode == 9 && Elrevia.Vcl.Windows.Unit.GetKeyState(17) < 0)
        {
          this.SelectNextPage(Elrevia.Vcl.Windows.Unit.GetKeyState(16) >= 0, true);
          ((TWMNoParams) Message).Result = 1;
          return;
        }
      base.CMDialogKey(ref Message);
    }

    /// <summary>
    /// Reacts to notifications from docked clients. It mirrors a client's caption or visibility
    /// onto the sheet hosting it, and then always passes the message to DefaultHandler.
    /// </summary>
    [Elrevia.Delphi.MessageMethod(45378)]
    public virtual void CMDockNotification(ref TCMDockNotification Message)
    {
      Elrevia.Vcl.ComCtrls.TTabSheet page = this.GetPageFromDockClient(Message.Client);
      if (page != null)
      {
        switch (Message.NotifyRec.ClientMsg)
        {
          case 12:
          {
            // MsgLParam points to a native string. Only the text before the first CR or LF is
            // kept, so a tab shows one line. For example, "Tools\r\nMore" becomes "Tools". A null
            // string leaves caption null, and the loop does not run.
            string caption = System.Runtime.InteropServices.Marshal.PtrToStringAuto((System.IntPtr) Message.NotifyRec.MsgLParam);
            for (int i = 1; i <= (caption?.Length ?? 0); i++)
            {
              char ch = caption[i - 1];
              if (ch == '\n' || ch == '\r')
              {
                caption = caption.Substring(0, i - 1);
                break;
              }
            }
            page.Caption = caption;
            break;
          }
          case 45067:
            // For client message 45067, the tab is shown when MsgWParam is non-zero and hidden
            // when it is zero.
            page.TabVisible = Message.NotifyRec.MsgWParam != 0;
            break;
        }
      }
      // DefaultHandler takes a ref object, so the message is boxed and the possibly updated copy
      // is unboxed back into Message.
      object boxedMessage = (object) Message;
      this.DefaultHandler(ref boxedMessage);
      Message = boxedMessage as TCMDockNotification;
    }

    [Elrevia.Delphi.MessageMethod(513)]
    public virtual void WMLButtonDown(ref TWMMouse Message)
    {
      // The base handling runs first, so tab selection happens before any drag starts.
      base.WMLButtonDown(ref Message);
      Elrevia.Vcl.Controls.TControl client = this.GetDockClientFromMousePos(Elrevia.Vcl.Windows.Unit.SmallPointToPoint(((TWMPosition) Message).Pos));
      // Dragging a docked client out by its tab is started only for the tsTabs style.
      if (client != null && this.Style == Elrevia.Vcl.ComCtrls.TTabStyle.tsTabs)
        client.BeginDrag(false, -1);
    }

    [Elrevia.Delphi.MessageMethod(515)]
    public virtual void WMLButtonDblClk(ref TWMMouse Message)
    {
      base.WMLButtonDblClk(ref Message);
      Elrevia.Vcl.Controls.TControl client = this.GetDockClientFromMousePos(Elrevia.Vcl.Windows.Unit.SmallPointToPoint(((TWMPosition) Message).Pos));
      // Double-clicking a tab that hosts a docked client calls ManualDock on that client with no
      // target and alNone alignment.
      client?.ManualDock(null, null, Elrevia.Vcl.Controls.TAlign.alNone);
    }

    [Elrevia.Delphi.MessageMethod(20)]
    public virtual void WMEraseBkGnd(ref TWMEraseBkgnd Message)
    {
      // With themes enabled and ParentBackground set, erasing is skipped and reported as done, so
      // the parent's background is not painted over. Otherwise the base erase runs.
      if (!Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled || !this.ParentBackground)
        base.WMEraseBkgnd(ref Message);
      else
        ((TWMNoParams) Message).Result = 1;
    }

    /// <summary>
    /// Docks a dragged control. If the control already sits on one of the sheets, that sheet is
    /// only moved to the last page position. Otherwise a new sheet is created and placed in bhl, so
    /// that DoAddDockClient, reached during client.Dock, parents the client onto it.
    /// </summary>
    protected internal override int DockClient(Elrevia.Vcl.Controls.TDragDockObject DockSource, Elrevia.Vcl.Types.TPoint MousePos)
    {
      Elrevia.Vcl.Controls.TControl client = DockSource.Control;
      for (int i = 0; i <= this.PageCount - 1; i++)
      {
        if (object.Equals((object) client.Parent, (object) this[i]))
        {
          this[i].set_PageIndex(this.PageCount - 1);
          return 0;
        }
      }
      // bhl must be set before client.Dock runs, because DoAddDockClient reads it to choose the
      // parent.
      this.bhl = new Elrevia.Vcl.ComCtrls.TTabSheet(this);
      try
      {
        try
        {
          if (client is Elrevia.Vcl.Forms.TCustomForm)
            this.bhl.Caption = ((client as Elrevia.Vcl.Forms.TCustomForm).Caption);
          this.bhl.PageControl = this;
          client.Dock((Elrevia.Vcl.Controls.TWinControl) this, DockSource.DockRect);
        }
        catch (System.Exception)
        {
          // If docking fails, the half-built sheet is freed so no empty page remains, and the
          // exception continues.
          Elrevia.Delphi.TObjectHelper.Free(this.bhl);
          throw;
        }
        // The new tab is shown only when the client is visible, and only a visible client becomes
        // the active page.
        bool isVisible = client.Visible;
        this.bhl.TabVisible = isVisible;
        if (isVisible)
          this.ActivePage = this.bhl;
        client.Align = Elrevia.Vcl.Controls.TAlign.alClient;
      }
      finally
      {
        // bhl is cleared in every case, so later DoAddDockClient calls do not reparent anything.
        this.bhl = (Elrevia.Vcl.ComCtrls.TTabSheet) null;
      }
      return 0;
    }

    /// <summary>
    /// Records the hosting sheet in bhm so DoRemoveDockClient can free it after the client leaves,
    /// and releases alClient alignment. It returns true whether or not a sheet was found.
    /// </summary>
    protected internal override bool UndockClient(Elrevia.Vcl.Controls.TControl NewTarget, Elrevia.Vcl.Controls.TControl Client)
    {
      Elrevia.Vcl.ComCtrls.TTabSheet page;
      bool result = true;
      page = this.GetPageFromDockClient(Client);
      if (page != null)
      {
        this.bhm = page;
        Client.Align = Elrevia.Vcl.Controls.TAlign.alNone;
      }
      return result;
    }

    /// <summary>
    /// TabIndex is used directly as a position in the page list; the tab can be shown only when
    /// that sheet is Enabled.
    /// </summary>
    protected internal override bool CanShowTab(int TabIndex)
    {
      return (this.bhj[TabIndex] as Elrevia.Vcl.ComCtrls.TTabSheet).Enabled;
    }

    /// <summary>
    /// Syncs the shown sheet when a tab is selected. When bit 16 of ComponentState is set and the
    /// parent form has a Designer, the form is marked modified. The base Change runs last.
    /// </summary>
    protected internal override void Change()
    {
      if (this.TabIndex >= 0)
        this.UpdateActivePage();
      if (((int) Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState((System.ComponentModel.Component) this) & 16) != 0)
      {
        Elrevia.Vcl.Forms.TCustomForm form = Elrevia.Vcl.Forms.Unit.GetParentForm((Elrevia.Vcl.Controls.TControl) this, true);
        if (form != null && form.Designer != null)
          form.Designer.Modified();
      }
      base.Change();
    }

    /// <summary>
    /// Parents an incoming dock client onto the sheet that DockClient is building. Outside that
    /// call bhl is null, and nothing happens.
    /// </summary>
    protected internal override void DoAddDockClient(Elrevia.Vcl.Controls.TControl Client, [In] Elrevia.Vcl.Types.TRect ARect)
    {
      if (this.bhl != null)
        Client.Parent = (Elrevia.Vcl.Controls.TWinControl) this.bhl;
    }

    /// <summary>
    /// Sets the dock preview to this control's whole window rectangle in screen coordinates,
    /// whatever the mouse position, and then lets DoDockOver decide Accept.
    /// </summary>
    protected internal override void DockOver(Elrevia.Vcl.Controls.TDragDockObject Source, int X, int Y, Elrevia.Vcl.Controls.TDragState State, ref bool Accept)
    {
      Elrevia.Vcl.Types.TRect windowRect;
      Elrevia.Vcl.Windows.Unit.GetWindowRect(this.Handle, out windowRect);
      Source.DockRect = (windowRect);
      this.DoDockOver(Source, X, Y, State, ref Accept);
    }

    /// <summary>
    /// Frees the sheet recorded by UndockClient, after first moving to the next visible page so the
    /// removed sheet is not left active. Nothing happens while bit 8 of ComponentState is set; bhm
    /// then stays recorded.
    /// </summary>
    protected internal override void DoRemoveDockClient(Elrevia.Vcl.Controls.TControl Client)
    {
      if (this.bhm != null && ((int) Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState((System.ComponentModel.Component) this) & 8) == 0)
      {
        this.SelectNextPage(true, true);
        Elrevia.Delphi.TObjectHelper.Free(this.bhm);
        this.bhm = (Elrevia.Vcl.ComCtrls.TTabSheet) null;
      }
    }

    /// <summary>
    /// When bha is set, the base class supplies the image. Otherwise the visible-tab index is
    /// mapped to a sheet by counting the hidden sheets that come before it. Example: for sheets A
    /// (tab), B (hidden), C (tab) and TabIndex 1, the scan counts A, then B as hidden, then C
    /// reaches the count of 2. It returns C's ImageIndex from page 1+1 = 2.
    /// </summary>
    protected internal override int GetImageIndex(int TabIndex)
    {
      if (this.bha != null)
        return base.GetImageIndex(TabIndex);
      else
      {
        int visibleCount = 0;
        int invisibleCount = 0;
        for (int i = 0; i <= this.bhj.Count - 1; i++)
        {
          if (!this.GetPage(i).TabVisible)
            invisibleCount++;
          else
            visibleCount++;
          if (visibleCount == TabIndex + 1)
          {
            break;
          }
        }
        return this.GetPage(TabIndex + invisibleCount).ImageIndex;
      }
    }

    /// <summary>
    /// Returns the sheet that directly parents Client, but only when Client is docked into this
    /// control; returns null otherwise.
    /// </summary>
    protected internal Elrevia.Vcl.ComCtrls.TTabSheet GetPageFromDockClient(Elrevia.Vcl.Controls.TControl Client)
    {
      for (int i = 0; i <= this.PageCount - 1; i++)
      {
        if (object.Equals((object) Client.Parent, (object) this[i]) && object.Equals((object) Client.HostDockSite, (object) this))
        {
          return this[i];
        }
      }
      return (Elrevia.Vcl.ComCtrls.TTabSheet) null;
    }

    public override void GetSiteInfo(Elrevia.Vcl.Controls.TControl Client, ref Elrevia.Vcl.Types.TRect InfluenceRect, Elrevia.Vcl.Types.TPoint MousePos, ref bool CanDock)
    {
      // A client already docked here is refused, so it is not docked into a second sheet. The base
      // class may still change CanDock.
      CanDock = (object.Equals(this.GetPageFromDockClient(Client), null));
      base.GetSiteInfo(Client, ref InfluenceRect, MousePos, ref CanDock);
    }

    protected internal override void Loaded()
    {
      base.Loaded();
      // After streaming in, the tab strings are rewritten from each visible sheet's Caption.
      this.UpdateTabImages();
    }

    /// <summary>
    /// Accepts null or a sheet owned by this control; any other sheet is ignored. bhn is held true
    /// during the switch so that setting TabIndex here does not re-enter SetActivePage through
    /// SetTabIndex.
    /// </summary>
    protected internal void SetActivePage(Elrevia.Vcl.ComCtrls.TTabSheet Page)
    {
      if (Page == null || object.Equals((object) Page.PageControl, (object) this))
      {
        this.bhn = true;
        try
        {
          this.DoSetActivePage(Page);
          // TabIndex follows the sheet only when DoSetActivePage actually made it active (bhk
          // equals Page). After an aborted switch, TabIndex is left as DoSetActivePage set it.
          if (Page == null)
            this.TabIndex = -1;
          else if (object.Equals((object) Page, (object) this.bhk))
            this.TabIndex = (Page.TabIndex);
        }
        finally
        {
          this.bhn = false;
        }
      }
    }

    /// <summary>
    /// Streaming order for children is applied as the sheet's page position.
    /// </summary>
    protected internal override void SetChildOrder(System.ComponentModel.Component Child, int Order)
    {
      (Child as TTabSheet).set_PageIndex(Order);
    }

    /// <summary>
    /// After the base selects the tab, Value is used as a page-list position. That sheet is
    /// activated only outside SetActivePage, only when Value is in range, and only when the sheet
    /// has a visible tab.
    /// </summary>
    protected internal override void SetTabIndex(int Value)
    {
      base.SetTabIndex(Value);
      if (!this.bhn && Value >= 0 && Value < this.bhj.Count && this[Value].TabVisible)
        this.SetActivePage(this[Value]);
    }

    /// <summary>
    /// Showing one of this control's own sheets first makes it the active page, so it is not hidden
    /// behind another sheet.
    /// </summary>
    protected internal override void ShowControl(Elrevia.Vcl.Controls.TControl AControl)
    {
      if (AControl is TTabSheet && object.Equals((AControl as TTabSheet).PageControl, (object) this))
        this.SetActivePage((AControl as TTabSheet));
      base.ShowControl(AControl);
    }

    /// <summary>
    /// Maps the selected tab to its sheet through the object stored with the tab; no selection (-1)
    /// clears the active page.
    /// </summary>
    protected internal virtual void UpdateActivePage()
    {
      if (this.TabIndex >= 0)
        this.SetActivePage((this.Tabs.get_Objects(this.TabIndex) as TTabSheet));
      else
        this.SetActivePage((Elrevia.Vcl.ComCtrls.TTabSheet) null);
    }

    public TPageControl(System.ComponentModel.Component AOwner) : base(AOwner)
    {
      // Replaces the control style with exactly these two flags, and creates the empty page list
      // that every page method relies on.
      this.ControlStyle = Elrevia.Vcl.Controls.TControlStyle.csOpaque | Elrevia.Vcl.Controls.TControlStyle.csDoubleClicks;
      this.bhj = new Elrevia.Vcl.Classes.TList();
    }

    /// <summary>
    /// Clears each sheet's FPageControl before the list is freed, so sheets no longer point at this
    /// control. Disposed_ makes repeated calls do nothing.
    /// </summary>
    public override void Dispose()
    {
      if (!(this.Disposed_))
      {
        for (int i = 0; i <= this.bhj.Count - 1; i++)
        {
          (this.bhj[i] as Elrevia.Vcl.ComCtrls.TTabSheet).FPageControl = (Elrevia.Vcl.ComCtrls.TPageControl) null;
        }
        this.bhj.Free();
        base.Dispose();
        this.Disposed_ = (true);
      }
    }

    /// <summary>
    /// Scans the page list in a circle from CurPage in the given direction and returns the first
    /// sheet that passes the tab-visibility check. It returns null for an empty list or when no
    /// sheet passes. It can return CurPage itself after a full loop.
    /// </summary>
    public Elrevia.Vcl.ComCtrls.TTabSheet FindNextPage(Elrevia.Vcl.ComCtrls.TTabSheet CurPage, bool GoForward, bool CheckTabVisible)
    {
      if (this.bhj.Count != 0)
      {
        int startPos = this.bhj.IndexOf((System.Object) CurPage);
        // A CurPage that is not in the list (including null) starts at one end, so the first sheet
        // checked is index 0 going forward, or the last index going backward.
        if (startPos == -1)
          if (GoForward)
            startPos = this.bhj.Count - 1;
          else
            startPos = 0;
        int i = startPos;
        do
        {
          if (GoForward)
          {
            i++;
            if (i == this.bhj.Count)
              i = 0;
          }
          else
          {
            // Going backward wraps from index 0 to Count-1.
            if (i == 0)
              i = this.bhj.Count;
            i--;
          }
          Elrevia.Vcl.ComCtrls.TTabSheet page = this.bhj[i] as TTabSheet;
          if (!CheckTabVisible || page.TabVisible)
          {
            return page;
          }
        } while (i != startPos);
      }
      return (Elrevia.Vcl.ComCtrls.TTabSheet) null;
    }

    /// <summary>
    /// Reports the sheets in page-list order; Root is not used.
    /// </summary>
    public override void GetChildren(Elrevia.Vcl.Classes.TGetChildProc Proc, System.ComponentModel.Component Root)
    {
      for (int i = 0; i <= this.bhj.Count - 1; i++)
      {
        Proc.Invoke(this.bhj[i] as System.ComponentModel.Component);
      }
    }

    /// <summary>
    /// Moves to the next or previous sheet in a circle. It switches only when a different sheet is
    /// found and CanChange allows it, and then calls Change after the new page is active.
    /// </summary>
    public void SelectNextPage(bool GoForward, [DefaultParameterValue(true)] bool CheckTabVisible)
    {
      Elrevia.Vcl.ComCtrls.TTabSheet Page = this.FindNextPage(this.ActivePage, GoForward, CheckTabVisible);
      if (Page != null && !object.Equals((object) Page, (object) this.ActivePage) && this.CanChange())
      {
        this.SetActivePage(Page);
        this.Change();
      }
    }

    /// <summary>
    /// Getting returns -1 when no page is active; setting an out-of-range value clears the active
    /// page.
    /// </summary>
    [Browsable(false)]
    public int ActivePageIndex
    {
      get => this.GetActivePageIndex();
      [param: In]
      set => this.SetActivePageIndex(value);
    }

    [Browsable(false)]
    public int PageCount
    {
      get => this.GetPageCount();
    }

    [Browsable(false)]
    [IndexerName("Pages")]
    public Elrevia.Vcl.ComCtrls.TTabSheet this[int Index]
    {
      get => this.GetPage(Index);
    }

    [Browsable(true)]
    public TTabSheet ActivePage
    {
      get => this.bhk;
      set => this.SetActivePage(value);
    }

    [Browsable(true)]
    [DefaultValue((short) 0)]
    public Elrevia.Vcl.Controls.TAlign Align
    {
      get => base.Align;
      set => base.Align = value;
    }

    /// <summary>
    /// These get, set and stored accessors forward Anchors, BiDiMode, Enabled, Font and the other
    /// inherited properties to the base class unchanged.
    /// </summary>
    [SpecialName]
    public Elrevia.Vcl.Controls.TAnchors get_Anchors() => base.Anchors;

    [SpecialName]
    public void set_Anchors(Elrevia.Vcl.Controls.TAnchors Value) => base.Anchors = Value;

    public bool stored_Anchors() => base.stored_Anchors();

    [SpecialName]
    public Elrevia.Vcl.Classes.TBiDiMode get_BiDiMode() => base.BiDiMode;

    [SpecialName]
    public void set_BiDiMode(Elrevia.Vcl.Classes.TBiDiMode Value) => base.BiDiMode = Value;

    public bool stored_BiDiMode() => base.stored_BiDiMode();

    [Browsable(true)]
    public Elrevia.Vcl.Controls.TSizeConstraints Constraints
    {
      get => base.Constraints;
      [param: In]
      set => base.Constraints = value;
    }

    [Browsable(true)]
    [DefaultValue((short) 0)]
    public bool DockSite
    {
      get => base.DockSite;
      set => base.DockSite = value;
    }

    [Browsable(true)]
    [DefaultValue((short) -12)]
    public Elrevia.Vcl.Controls.TCursor DragCursor
    {
      get => base.DragCursor;
      set => base.DragCursor = value;
    }

    [Browsable(true)]
    [DefaultValue((short) 0)]
    public Elrevia.Vcl.Controls.TDragKind DragKind
    {
      get => base.DragKind;
      set => base.DragKind = value;
    }

    [Browsable(true)]
    [DefaultValue((short) 0)]
    public Elrevia.Vcl.Controls.TDragMode DragMode
    {
      get => base.DragMode;
      set => base.DragMode = value;
    }

    [SpecialName]
    public bool get_Enabled() => base.Enabled;

    [SpecialName]
    public void set_Enabled(bool Value) => base.Enabled = Value;

    public bool stored_Enabled() => base.stored_Enabled();

    [SpecialName]
    public Elrevia.Vcl.Graphics.TFont get_Font() => base.Font;

    [SpecialName]
    public void set_Font(Elrevia.Vcl.Graphics.TFont Value) => base.Font = Value;

    public bool stored_Font() => base.stored_Font();

    [Browsable(true)]
    [DefaultValue((short) 0)]
    public bool HotTrack
    {
      get => base.HotTrack;
      set => base.HotTrack = value;
    }

    [Browsable(true)]
    public Elrevia.Vcl.ImgList.TCustomImageList Images
    {
      get => base.Images;
      set => base.Images = value;
    }

    [Browsable(true)]
    [DefaultValue((short) 0)]
    public bool MultiLine
    {
      get => base.MultiLine;
      set => base.MultiLine = value;
    }

    [Browsable(true)]
    [DefaultValue((short) 0)]
    public bool OwnerDraw
    {
      get => base.OwnerDraw;
      set => base.OwnerDraw = value;
    }

    [Browsable(true)]
    [DefaultValue((short) -1)]
    public bool ParentBiDiMode
    {
      get => base.ParentBiDiMode;
      set => base.ParentBiDiMode = value;
    }

    [Browsable(true)]
    [DefaultValue((short) -1)]
    public bool ParentFont
    {
      get => base.ParentFont;
      set => base.ParentFont = value;
    }

    [Browsable(true)]
    [DefaultValue((short) -1)]
    public bool ParentShowHint
    {
      get => base.ParentShowHint;
      set => base.ParentShowHint = value;
    }

    [Browsable(true)]
    public Elrevia.Vcl.Menus.TPopupMenu PopupMenu
    {
      get => base.PopupMenu;
      set => base.PopupMenu = value;
    }

    [Browsable(true)]
    [DefaultValue((short) 0)]
    public bool RaggedRight
    {
      get => base.RaggedRight;
      set => base.RaggedRight = value;
    }

    [Browsable(true)]
    [DefaultValue((short) 0)]
    public bool ScrollOpposite
    {
      get => base.ScrollOpposite;
      set => base.ScrollOpposite = value;
    }

    [SpecialName]
    public bool get_ShowHint() => base.ShowHint;

    [SpecialName]
    public void set_ShowHint(bool Value) => base.ShowHint = Value;

    public bool stored_ShowHint() => base.stored_ShowHint();

    [Browsable(true)]
    [DefaultValue((short) 0)]
    public Elrevia.Vcl.ComCtrls.TTabStyle Style
    {
      get => base.Style;
      set => base.Style = value;
    }

    [Browsable(true)]
    [DefaultValue((short) 0)]
    public short TabHeight
    {
      get => base.TabHeight;
      set => base.TabHeight = value;
    }

    [SpecialName]
    public int get_TabIndex() => base.TabIndex;

    [SpecialName]
    public void set_TabIndex(int Value) => base.TabIndex = Value;

    /// <summary>
    /// Always returns false, in contrast to the other stored_ methods, which defer to the base.
    /// </summary>
    public bool stored_TabIndex() => false;

    [Browsable(true)]
    [DefaultValue((short) -1)]
    public Elrevia.Vcl.Controls.TTabOrder TabOrder
    {
      get => base.TabOrder;
      set => base.TabOrder = value;
    }

    [Browsable(true)]
    [DefaultValue((short) 0)]
    public Elrevia.Vcl.ComCtrls.TTabPosition TabPosition
    {
      get => base.TabPosition;
      set => base.TabPosition = value;
    }

    [Browsable(true)]
    [DefaultValue((short) -1)]
    public bool TabStop
    {
      get => base.TabStop;
      set => base.TabStop = value;
    }

    [Browsable(true)]
    [DefaultValue((short) 0)]
    public short TabWidth
    {
      get => base.TabWidth;
      set => base.TabWidth = value;
    }

    [SpecialName]
    public bool get_Visible() => base.Visible;

    [SpecialName]
    public void set_Visible(bool Value) => base.Visible = Value;

    public bool stored_Visible() => base.stored_Visible();

    /// <summary>
    /// Each event below has synchronized get, set, add and remove accessors that forward to the
    /// matching handler in the base class, adding no behaviour of their own.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public Elrevia.Vcl.Classes.TNotifyEvent get_OnChange() => base.get_OnChange();

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnChange(Elrevia.Vcl.Classes.TNotifyEvent Value) => base.set_OnChange(Value);

    public event Elrevia.Vcl.Classes.TNotifyEvent OnChange
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => base.OnChange += value;
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove => base.OnChange -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public Elrevia.Vcl.ComCtrls.TTabChangingEvent get_OnChanging() => base.get_OnChanging();

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnChanging(Elrevia.Vcl.ComCtrls.TTabChangingEvent Value) => base.set_OnChanging(Value);

    public event Elrevia.Vcl.ComCtrls.TTabChangingEvent OnChanging
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => base.OnChanging += value;
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove => base.OnChanging -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public Elrevia.Vcl.Controls.TContextPopupEvent get_OnContextPopup() => base.get_OnContextPopup();

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnContextPopup(Elrevia.Vcl.Controls.TContextPopupEvent Value) => base.set_OnContextPopup(Value);

    public event Elrevia.Vcl.Controls.TContextPopupEvent OnContextPopup
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => base.OnContextPopup += value;
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove => base.OnContextPopup -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public Elrevia.Vcl.Controls.TDockDropEvent get_OnDockDrop() => base.OnDockDrop;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDockDrop(Elrevia.Vcl.Controls.TDockDropEvent Value) => base.OnDockDrop = Value;

    public event Elrevia.Vcl.Controls.TDockDropEvent OnDockDrop
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => base.OnDockDrop += value;
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove => base.OnDockDrop -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public Elrevia.Vcl.Controls.TDockOverEvent get_OnDockOver() => base.OnDockOver;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDockOver(Elrevia.Vcl.Controls.TDockOverEvent Value) => base.OnDockOver = Value;

    public event Elrevia.Vcl.Controls.TDockOverEvent OnDockOver
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => base.OnDockOver += value;
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove => base.OnDockOver -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public Elrevia.Vcl.Controls.TDragDropEvent get_OnDragDrop() => base.get_OnDragDrop();

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDragDrop(Elrevia.Vcl.Controls.TDragDropEvent Value) => base.set_OnDragDrop(Value);

    public event Elrevia.Vcl.Controls.TDragDropEvent OnDragDrop
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => base.OnDragDrop += value;
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove => base.OnDragDrop -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public Elrevia.Vcl.Controls.TDragOverEvent get_OnDragOver() => base.get_OnDragOver();

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDragOver(Elrevia.Vcl.Controls.TDragOverEvent Value) => base.set_OnDragOver(Value);

    public event Elrevia.Vcl.Controls.TDragOverEvent OnDragOver
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => base.OnDragOver += value;
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove => base.OnDragOver -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public Elrevia.Vcl.ComCtrls.TDrawTabEvent get_OnDrawTab() => base.get_OnDrawTab();

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDrawTab(Elrevia.Vcl.ComCtrls.TDrawTabEvent Value) => base.set_OnDrawTab(Value);

    public event Elrevia.Vcl.ComCtrls.TDrawTabEvent OnDrawTab
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => base.OnDrawTab += value;
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove => base.OnDrawTab -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDock() => base.get_OnEndDock();

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEndDock(Elrevia.Vcl.Controls.TEndDragEvent Value) => base.set_OnEndDock(Value);

    public event Elrevia.Vcl.Controls.TEndDragEvent OnEndDock
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => base.OnEndDock += value;
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove => base.OnEndDock -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDrag() => base.get_OnEndDrag();

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEndDrag(Elrevia.Vcl.Controls.TEndDragEvent Value) => base.set_OnEndDrag(Value);

    public event Elrevia.Vcl.Controls.TEndDragEvent OnEndDrag
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => base.OnEndDrag += value;
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove => base.OnEndDrag -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public Elrevia.Vcl.Classes.TNotifyEvent get_OnEnter() => base.get_OnEnter();

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEnter(Elrevia.Vcl.Classes.TNotifyEvent Value) => base.set_OnEnter(Value);

    public event Elrevia.Vcl.Classes.TNotifyEvent OnEnter
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => base.OnEnter += value;
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove => base.OnEnter -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public Elrevia.Vcl.Classes.TNotifyEvent get_OnExit() => base.get_OnExit();

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnExit(Elrevia.Vcl.Classes.TNotifyEvent Value) => base.set_OnExit(Value);

    public event Elrevia.Vcl.Classes.TNotifyEvent OnExit
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => base.OnExit += value;
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove => base.OnExit -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public Elrevia.Vcl.ComCtrls.TTabGetImageEvent get_OnGetImageIndex() => base.get_OnGetImageIndex();

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnGetImageIndex(Elrevia.Vcl.ComCtrls.TTabGetImageEvent Value) => base.set_OnGetImageIndex(Value);

    public event Elrevia.Vcl.ComCtrls.TTabGetImageEvent OnGetImageIndex
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => base.OnGetImageIndex += value;
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove => base.OnGetImageIndex -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public Elrevia.Vcl.Controls.TGetSiteInfoEvent get_OnGetSiteInfo() => base.OnGetSiteInfo;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnGetSiteInfo(Elrevia.Vcl.Controls.TGetSiteInfoEvent Value) => base.OnGetSiteInfo = Value;

    public event Elrevia.Vcl.Controls.TGetSiteInfoEvent OnGetSiteInfo
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => base.OnGetSiteInfo += value;
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove => base.OnGetSiteInfo -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public Elrevia.Vcl.Controls.TMouseEvent get_OnMouseDown() => base.get_OnMouseDown();

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseDown(Elrevia.Vcl.Controls.TMouseEvent Value) => base.set_OnMouseDown(Value);

    public event Elrevia.Vcl.Controls.TMouseEvent OnMouseDown
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => base.OnMouseDown += value;
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove => base.OnMouseDown -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public Elrevia.Vcl.Controls.TMouseMoveEvent get_OnMouseMove() => base.get_OnMouseMove();

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseMove(Elrevia.Vcl.Controls.TMouseMoveEvent Value) => base.set_OnMouseMove(Value);

    public event Elrevia.Vcl.Controls.TMouseMoveEvent OnMouseMove
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => base.OnMouseMove += value;
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove => base.OnMouseMove -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public Elrevia.Vcl.Controls.TMouseEvent get_OnMouseUp() => base.get_OnMouseUp();

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseUp(Elrevia.Vcl.Controls.TMouseEvent Value) => base.set_OnMouseUp(Value);

    public event Elrevia.Vcl.Controls.TMouseEvent OnMouseUp
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => base.OnMouseUp += value;
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove => base.OnMouseUp -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public Elrevia.Vcl.Classes.TNotifyEvent get_OnResize() => base.OnResize;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnResize(Elrevia.Vcl.Classes.TNotifyEvent Value) => base.OnResize = Value;

    public event Elrevia.Vcl.Classes.TNotifyEvent OnResize
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => base.OnResize += value;
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove => base.OnResize -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public Elrevia.Vcl.Controls.TStartDockEvent get_OnStartDock() => base.get_OnStartDock();

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnStartDock(Elrevia.Vcl.Controls.TStartDockEvent Value) => base.set_OnStartDock(Value);

    public event Elrevia.Vcl.Controls.TStartDockEvent OnStartDock
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => base.OnStartDock += value;
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove => base.OnStartDock -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public Elrevia.Vcl.Controls.TStartDragEvent get_OnStartDrag() => base.get_OnStartDrag();

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnStartDrag(Elrevia.Vcl.Controls.TStartDragEvent Value) => base.set_OnStartDrag(Value);

    public event Elrevia.Vcl.Controls.TStartDragEvent OnStartDrag
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => base.OnStartDrag += value;
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove => base.OnStartDrag -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public Elrevia.Vcl.Controls.TUnDockEvent get_OnUnDock() => base.OnUnDock;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnUnDock(Elrevia.Vcl.Controls.TUnDockEvent Value) => base.OnUnDock = Value;

    public event Elrevia.Vcl.Controls.TUnDockEvent OnUnDock
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => base.OnUnDock += value;
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove => base.OnUnDock -= value;
    }
  }
}
