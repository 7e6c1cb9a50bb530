/*
 * Turns a tab strip into a dock site. Each docked windowed control gets a TDockClientInfo in
 * FDockClients. Selecting a tab runs SetTabIndex, which calls ShowDockClientInfo; that method
 * moves the client into its ParentPanel, places the panel beside the strip on the side set by
 * Align and shows it. FCurrentClient holds the info whose panel is shown, and
 * HideCurrentDockClient clears it. With AutoSelect on, hovering either switches tabs at once or
 * arms FAutoPopTimer, and the timer's tick selects the tab under the cursor. FShouldFocus is
 * cleared around these programmatic tab changes so that showing a panel does not call SetFocus.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Component = System.ComponentModel.Component;

namespace Elrevia.Vcl.DockTabSet
{
  /// <summary>
  /// A TabIndex of -1 on a TDockClientInfo means that client has no tab. A TabIndex of -1 on the
  /// strip means no client panel is shown.
  /// </summary>
  [TUnitName("Elrevia.Vcl.DockTabSet")]
  public class TDockTabSet : TTabSet
  {
    /// <summary>
    /// Acts as a one-shot: it disables its own timer first, so each arming gives at most one
    /// selection. It hit-tests the cursor position at the moment of the tick, not the index stored
    /// by MouseMove. It acts only on a valid tab that differs from the current one.
    /// </summary>
    internal void AutoPopTimerExec(object Sender)
    {
      this.FAutoPopTimer.Enabled = false;
      int index = base.ItemAtPos(this.ScreenToClient(Elrevia.Vcl.Units.Controls.Mouse.CursorPos), false);
      if (index != base.TabIndex && index != -1)
      {
        if (base.TabIndex != -1)
          this.HideCurrentDockClient(100);
        this.FShouldFocus = false;
        try
        {
          base.TabIndex = index;
        }
        finally
        {
          this.FShouldFocus = true;
        }
      }
    }

    /// <summary>
    /// Gives the area next to the strip, in the strip's client coordinates, where a client of its
    /// stored dock size would sit. Example: alLeft with Width 24, Height 300 and LRDockWidth 200
    /// gives (24,0,224,300). For any other Align value the strip's own bounds (0,0,Width,Height)
    /// come back unchanged.
    /// </summary>
    internal TRect CalcDockSize([In] TControl Client)
    {
      TRect Result = Types.Rect(0, 0, this.Width, this.Height);
      switch (this.Align)
      {
        case TAlign.alLeft:
          Result.Left = Result.Right;
          Result.Right = Result.Left + Client.LRDockWidth;
          break;
        case TAlign.alRight:
          // Right-aligned: the rectangle sits left of x = 0, so it ends at 0 and extends
          // LRDockWidth further left.
          Result.Right = Result.Left;
          Result.Left = Result.Right - Client.LRDockWidth;
          break;
        case TAlign.alTop:
          // Top-aligned: the rectangle starts directly below the strip.
          Result.Top = Result.Bottom;
          Result.Bottom = Result.Top + Client.TBDockHeight;
          break;
        // Bottom-aligned: the rectangle ends at y = 0 and grows upward. For example, TBDockHeight
        // 150 gives Top -150 and Bottom 0.
        case TAlign.alBottom:
          Result.Bottom = Result.Top;
          Result.Top = Result.Bottom - Client.TBDockHeight;
          break;
      }
      return Result;
    }

    /// <summary>
    /// Clients that are not in FDockClients are ignored here. Every message, handled or not, is
    /// passed on to DefaultHandler at the end.
    /// </summary>
    [MessageMethod(45378)]
    public virtual void CMDockNotification(ref TCMDockNotification Message)
    {
      TDockClientInfo dockClientInfo = this.FindDockClientInfo(Message.Client);
      if (dockClientInfo != null)
      {
        TDockNotifyRec notifyRec1 = Message.NotifyRec;
        switch (notifyRec1.ClientMsg)
        {
          // For code 12, the client's tab caption is rewritten from GetTabName, but only if the
          // client currently has a tab.
          case 12:
            if (dockClientInfo.TabIndex != -1)
            {
              this.Tabs[dockClientInfo.TabIndex] = this.GetTabName(dockClientInfo.DockClient);
              break;
            }
            break;
          // For code 45067, a nonzero WParam creates and selects the client's tab. A zero WParam
          // clears the strip's selection only if this client's tab is the selected one, then hides
          // its panel.
          case 45067:
            TDockNotifyRec notifyRec2 = Message.NotifyRec;
            bool showing = THandleHelper.op_Explicit(notifyRec2.MsgWParam);
            if (showing)
            {
              dockClientInfo.CreateTab(false);
              base.TabIndex = dockClientInfo.TabIndex;
            }
            else
            {
              if (this.TabIndex == dockClientInfo.TabIndex)
                this.TabIndex = -1;
              dockClientInfo.ParentPanel.Visible = false;
            }
            // ShowDockClientInfo is also called directly. When the info is already current and its
            // panel is visible, that call only refocuses the client.
            if (showing)
            {
              this.ShowDockClientInfo(dockClientInfo);
              break;
            }
            break;
          // For code 45382, a nonzero LParam is passed to InvalidateDockSite as FocusLost.
          case 45382:
            TControl client = Message.Client;
            TDockNotifyRec notifyRec3 = Message.NotifyRec;
            bool focusLost = THandleHelper.op_Explicit(notifyRec3.MsgLParam);
            this.InvalidateDockSite(client, focusLost);
            break;
        }
      }
      // The message is boxed into an object for DefaultHandler and unboxed back afterwards, so any
      // change the handler makes reaches the caller's ref parameter.
      object o = (object) Message;
      this.DefaultHandler(ref o);
      Message = o as TCMDockNotification;
    }

    /// <summary>
    /// Acts only for a tracked client whose tab is the selected one; all other clients are left
    /// alone. The caption is repainted in every case. When focus was lost, the auto-hide timer is
    /// switched off and on again, which restarts its interval from the beginning.
    /// </summary>
    internal void InvalidateDockSite([In] TControl Client, [In] bool FocusLost)
    {
      TDockClientInfo dockClientInfo = this.FindDockClientInfo(Client);
      if (dockClientInfo == null || base.TabIndex != dockClientInfo.TabIndex)
        return;
      dockClientInfo.ParentPanel.FDockCaption.Invalidate();
      if (!FocusLost)
        return;
      dockClientInfo.ParentPanel.FAutoHideTimer.Enabled = false;
      dockClientInfo.ParentPanel.FAutoHideTimer.Enabled = true;
    }

    /// <summary>
    /// Assigning the current value does nothing. The old site loses its free notification, and its
    /// dock manager is told to clear the alternate host if it supports IAlternateDockHost.
    /// Registering a free notification on the new site lets Notification clear FDestDockSite when
    /// that site is freed.
    /// </summary>
    internal void SetDestDockSite([In] TWinControl Value)
    {
      if (object.Equals((object) this.FDestDockSite, (object) Value))
        return;
      if (this.FDestDockSite != null)
      {
        this.FDestDockSite.RemoveFreeNotification((Component) this);
        IDockManager oldDockManager = this.FDestDockSite.DockManager;
        object obj;
        if (SysUtils.Supports(oldDockManager, typeof(IAlternateDockHost).TypeHandle, out obj) && obj is IAlternateDockHost)
          ((IAlternateDockHost) obj).SetAlternateDockHost((TWinControl) null);
      }
      this.FDestDockSite = Value;
      if (this.FDestDockSite != null)
        this.FDestDockSite.FreeNotification((Component) this);
      // When bit 8 of ComponentState is set, the caption refresh and the new host registration are
      // skipped, but the field is already assigned.
      if (((int) TComponentHelper.get_ComponentState((Component) this) & 8) != 0)
        return;
      // UpdateDockCaptionPin runs on every client panel only after FDestDockSite holds the new
      // value.
      int num1 = 0;
      int num2 = ((TList) this.FDockClients).Count - 1;
      int index = num1;
      if (num2 >= index)
      {
        int num3 = num2 + 1;
        do
        {
          ((TDockClientInfo) ((TList) this.FDockClients)[index]).ParentPanel.UpdateDockCaptionPin();
          ++index;
        }
        while (index != num3);
      }
      if (this.FDestDockSite == null)
        return;
      // The new site's dock manager receives this strip as its alternate dock host, but only if
      // the manager supports IAlternateDockHost.
      IDockManager dockManager = this.FDestDockSite.DockManager;
      object o;
      if (!SysUtils.Supports(dockManager, typeof(IAlternateDockHost).TypeHandle, out o) || !(o is IAlternateDockHost))
        return;
      ((IAlternateDockHost) o).SetAlternateDockHost((TWinControl) this);
    }

    /// <summary>
    /// Only TWinControl clients are accepted, because each one gets a TDockClientInfo built around
    /// it. Any other control raises ETabDockException with a resource string, and nothing is added
    /// to FDockClients.
    /// </summary>
    protected internal override void DoAddDockClient(TControl Client, [In] TRect ARect)
    {
      if (Client is TWinControl)
      {
        TDockClientInfo dockClientInfo = new TDockClientInfo(this, (TWinControl) Client);
        ((TList) this.FDockClients).Add((object) dockClientInfo);
      }
      else
        throw new ETabDockException(Elrevia.Delphi.Units.System.LoadResString(typeof (Elrevia.Vcl.Units.DockTabSet), "Elrevia.Vcl.DockTabSet:sOnlyWinControls"));
    }

    /// <summary>
    /// The base class decides Accept first; a rejected drop leaves DockRect untouched. The preview
    /// rectangle is then trimmed to the free space in the parent beyond the strip. Example: alLeft
    /// with Parent.ClientWidth 500, Left 0, Width 24 leaves 476, so LRDockWidth 600 is cut down to
    /// Right = 500. Without a Parent the preview is not trimmed.
    /// </summary>
    protected internal override void DockOver(TDragDockObject Source, int X, int Y, TDragState State, ref bool Accept)
    {
      base.DockOver(Source, X, Y, State, ref Accept);
      if (!Accept)
        return;
      TRect Rect = this.CalcDockSize(Source.Control);
      switch (this.Align)
      {
        case TAlign.alLeft:
          if (this.Parent == null)
            break;
          int num1 = this.Parent.ClientWidth - (this.Left + this.Width);
          if (Rect.Right - Rect.Left <= num1)
            break;
          Rect.Right = Rect.Left + num1;
          break;
        // Right-aligned: the free space is everything left of the strip, which is Left pixels
        // wide.
        case TAlign.alRight:
          if (this.Parent == null)
            break;
          int num2 = this.Left;
          if (Rect.Right - Rect.Left <= num2)
            break;
          Rect.Left = Rect.Right - num2;
          break;
        case TAlign.alTop:
          if (this.Parent == null)
            break;
          int num3 = this.Parent.ClientHeight - (this.Top + this.Height);
          if (Rect.Bottom - Rect.Top <= num3)
            break;
          Rect.Bottom = Rect.Top + num3;
          break;
        case TAlign.alBottom:
          if (this.Parent == null)
            break;
          int num4 = this.Top;
          if (Rect.Bottom - Rect.Top <= num4)
            break;
          Rect.Top = Rect.Bottom - num4;
          break;
      }
      // Both corners of Rect (count 2) are converted from the strip's client coordinates to screen
      // coordinates before the rectangle is stored in DockRect.
      Windows.MapWindowPoints(this.Handle, IntPtr.Zero, ref Rect, 2U);
      Source.DockRect = Rect;
    }

    /// <summary>
    /// Returns false and does nothing for clients not in FDockClients. Otherwise Client moves to
    /// NewDockSite, and ReplacementClient docks into this strip, which gives it a new info through
    /// DoAddDockClient. That new info inherits the old tab index.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    protected internal override bool DockReplaceDockClient(TControl Client, TWinControl NewDockSite, TControl DropControl, TAlign ControlSide, TControl ReplacementClient)
    {
      TDockClientInfo dockClientInfo = this.FindDockClientInfo(Client);
      bool flag = dockClientInfo != null;
      if (flag)
      {
        // The tab index is read before ManualDock, because undocking Client can remove its info
        // from FDockClients.
        int tabIndex = dockClientInfo.TabIndex;
        Client.ManualDock(NewDockSite, DropControl, ControlSide);
        ReplacementClient.ManualDock((TWinControl) this, (TControl) null, TAlign.alNone);
        ReplacementClient.Align = TAlign.alClient;
        TDockClientInfo info = this.FindDockClientInfo(ReplacementClient);
        if (info != null)
          info.TabIndex = tabIndex;
      }
      return flag;
    }

    /// <summary>
    /// Skipped entirely when bit 8 of ComponentState is set. Only the first entry whose DockClient
    /// matches is removed.
    /// </summary>
    protected internal override void DoRemoveDockClient(TControl Client)
    {
      if (((int) TComponentHelper.get_ComponentState((Component) this) & 8) != 0)
        return;
      int num1 = 0;
      int num2 = ((TList) this.FDockClients).Count - 1;
      int index = num1;
      if (num2 < index)
        return;
      int num3 = num2 + 1;
      do
      {
        TDockClientInfo dockClientInfo = ((TList) this.FDockClients)[index] as TDockClientInfo;
        if (object.Equals((object) dockClientInfo.DockClient, (object) Client))
        {
          // The entry's auto-hide timer is disabled before the entry leaves the list.
          dockClientInfo.ParentPanel.FAutoHideTimer.Enabled = false;
          ((TList) this.FDockClients).Delete(index);
          break;
        }
        ++index;
      }
      while (index != num3);
    }

    /// <summary>
    /// A linear search by DockClient. It returns null for an untracked control, and every caller
    /// treats null as "not ours".
    /// </summary>
    protected internal TDockClientInfo FindDockClientInfo([In] TControl Client)
    {
      int num1 = 0;
      int num2 = ((TList) this.FDockClients).Count - 1;
      int index = num1;
      if (num2 >= index)
      {
        int num3 = num2 + 1;
        do
        {
          if (object.Equals((object) ((TDockClientInfo) ((TList) this.FDockClients)[index]).DockClient, (object) Client))
            return (TDockClientInfo) ((TList) this.FDockClients)[index];
          ++index;
        }
        while (index != num3);
      }
      return (TDockClientInfo) null;
    }

    /// <summary>
    /// Clears only the field. SetDestDockSite is not called, so a site that is being freed gets no
    /// further calls.
    /// </summary>
    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      if (Operation != TOperation.opRemove || !object.Equals((object) AComponent, (object) this.FDestDockSite))
        return;
      this.FDestDockSite = (TWinControl) null;
    }

    /// <summary>
    /// The base class stores the index first. A value of -1 hides the open panel. Any other value
    /// shows the first info whose TabIndex matches; if none matches, the shown panel does not
    /// change.
    /// </summary>
    protected internal override void SetTabIndex(int Value)
    {
      base.SetTabIndex(Value);
      if (Value == -1)
      {
        this.ShowDockClientInfo((TDockClientInfo) null);
      }
      else
      {
        int num1 = 0;
        int num2 = ((TList) this.FDockClients).Count - 1;
        int index = num1;
        if (num2 < index)
          return;
        int num3 = num2 + 1;
        do
        {
          if (((TDockClientInfo) ((TList) this.FDockClients)[index]).TabIndex == Value)
          {
            this.ShowDockClientInfo((TDockClientInfo) ((TList) this.FDockClients)[index]);
            break;
          }
          ++index;
        }
        while (index != num3);
      }
    }

    /// <summary>
    /// Switches panels when a different info is requested, or when the current panel has been
    /// hidden. Otherwise it only restores focus. Passing null hides the current panel and leaves
    /// FCurrentClient null. Without a Parent, the info is stored as current but its panel is not
    /// shown.
    /// </summary>
    protected internal virtual void ShowDockClientInfo([In] TDockClientInfo DockClientInfo)
    {
      if (!object.Equals((object) this.FCurrentClient, (object) DockClientInfo) || this.FCurrentClient != null && !this.FCurrentClient.ParentPanel.Visible)
      {
        if (this.FCurrentClient != null)
          this.FCurrentClient.ParentPanel.Visible = false;
        this.FCurrentClient = DockClientInfo;
        if (this.FCurrentClient != null && this.Parent != null)
        {
          // The panel needs room for the client plus the splitter and twice the bevel width; top
          // and bottom layouts also add the caption height. Example: alLeft with LRDockWidth 200,
          // SplitterWidth 4 and BevelWidth 1 gives a width of 206. The result is capped at the
          // parent space beyond the strip, minus 1 on the left and top sides.
          TRect Rect = this.CalcDockSize(this.FCurrentClient.DockClient);
          switch (this.Align)
          {
            case TAlign.alLeft:
              int num1 = this.Parent.ClientWidth - this.Width - this.Left - 1;
              Rect.Right = Rect.Right + this.FCurrentClient.ParentPanel.SplitterWidth;
              Rect.Right = Rect.Right + ((int) this.FCurrentClient.ParentPanel.BevelWidth << 1);
              if (Rect.Right - Rect.Left > num1)
              {
                Rect.Right = Rect.Left + num1;
                break;
              }
              break;
            case TAlign.alRight:
              int num2 = this.Left;
              Rect.Left = Rect.Left - this.FCurrentClient.ParentPanel.SplitterWidth;
              Rect.Left = Rect.Left - ((int) this.FCurrentClient.ParentPanel.BevelWidth << 1);
              if (Rect.Right - Rect.Left > num2)
              {
                Rect.Left = Rect.Right - num2;
                break;
              }
              break;
            case TAlign.alTop:
              int num3 = this.Parent.ClientHeight - this.Height - this.Top - 1;
              Rect.Bottom = Rect.Bottom + this.FCurrentClient.ParentPanel.SplitterWidth;
              Rect.Bottom = Rect.Bottom + this.FCurrentClient.ParentPanel.FDockCaptionPanel.Height;
              Rect.Bottom = Rect.Bottom + ((int) this.FCurrentClient.ParentPanel.BevelWidth << 1);
              if (Rect.Bottom - Rect.Top > num3)
              {
                Rect.Bottom = Rect.Top + num3;
                break;
              }
              break;
            case TAlign.alBottom:
              int num4 = this.Top;
              Rect.Top = Rect.Top - this.FCurrentClient.ParentPanel.SplitterWidth;
              Rect.Top = Rect.Top - this.FCurrentClient.ParentPanel.FDockCaptionPanel.Height;
              Rect.Top = Rect.Top - ((int) this.FCurrentClient.ParentPanel.BevelWidth << 1);
              if (Rect.Bottom - Rect.Top > num4)
              {
                Rect.Top = Rect.Bottom - num4;
                break;
              }
              break;
          }
          // LRDockWidth and TBDockHeight are saved before Align is set to alClient and written
          // back after, so the client's stored dock size survives the alignment change that
          // follows.
          int LRDockWidth = this.FCurrentClient.DockClient.LRDockWidth;
          int TBDockHeight = this.FCurrentClient.DockClient.TBDockHeight;
          this.FCurrentClient.DockClient.Align = TAlign.alClient;
          this.FCurrentClient.DockClient.LRDockWidth = LRDockWidth;
          this.FCurrentClient.DockClient.TBDockHeight = TBDockHeight;
          // The client goes into its panel, and the panel becomes a sibling of the strip. It is
          // brought to front so it overlaps the other controls, and its rectangle is mapped from
          // strip coordinates to parent coordinates.
          this.FCurrentClient.DockClient.Parent = (TWinControl) this.FCurrentClient.ParentPanel;
          this.FCurrentClient.ParentPanel.Parent = this.Parent;
          this.FCurrentClient.ParentPanel.BringToFront();
          Windows.MapWindowPoints(this.Handle, this.Parent.Handle, ref Rect, 2U);
          this.FCurrentClient.ParentPanel.BoundsRect = Rect;
          this.FCurrentClient.ParentPanel.Visible = true;
          // SetFocus is skipped while FShouldFocus is false, which is the case during hover-driven
          // tab changes.
          if (!this.FShouldFocus)
            return;
          this.FCurrentClient.DockClient.SetFocus();
        }
      }
      else
      {
        // Focus is left alone when the active control is already inside the panel.
        if (this.FCurrentClient == null || !this.FShouldFocus || this.FCurrentClient.ParentPanel.ContainsControl(Elrevia.Vcl.Units.Forms.Screen.ActiveControl))
          return;
        this.FCurrentClient.DockClient.SetFocus();
      }
    }

    /// <summary>
    /// Finds the image by matching the info's TabIndex, not the info's position in the list. It
    /// returns -1 when no info owns that tab.
    /// </summary>
    protected internal override int GetImageIndex(int TabIndex)
    {
      int num1 = -1;
      int num2 = 0;
      int num3 = ((TList) this.FDockClients).Count - 1;
      int index = num2;
      if (num3 >= index)
      {
        int num4 = num3 + 1;
        do
        {
          TDockClientInfo dockClientInfo = ((TList) this.FDockClients)[index] as TDockClientInfo;
          if (dockClientInfo.TabIndex == TabIndex)
          {
            num1 = dockClientInfo.ImageIndex;
            break;
          }
          ++index;
        }
        while (index != num4);
      }
      return num1;
    }

    /// <summary>
    /// Forms supply their Caption; any other control gets an empty tab name.
    /// </summary>
    protected internal virtual string GetTabName([In] TControl Client)
    {
      string str;
      if (Client is TCustomForm)
        str = ((TCustomForm) Client).Caption;
      else
        str = "";
      return str;
    }

    /// <summary>
    /// Does nothing unless AutoSelect is on. If a tab is already selected, pointing at another tab
    /// switches to it at once, without moving focus. If no tab is selected, the 500 ms timer is
    /// armed instead.
    /// </summary>
    protected internal override void MouseMove(TShiftState Shift, int X, int Y)
    {
      base.MouseMove(Shift, X, Y);
      if (!this.FAutoSelect)
        return;
      int index = base.ItemAtPos(Types.Point(X, Y), false);
      if (index != -1 && index != base.TabIndex)
      {
        if (base.TabIndex != -1)
        {
          this.HideCurrentDockClient(100);
          this.FShouldFocus = false;
          try
          {
            base.TabIndex = index;
          }
          finally
          {
            this.FShouldFocus = true;
          }
        }
        else
        {
          // Moving onto a different tab toggles the timer off and on, so the delay restarts from
          // the new tab. Staying on the same tab just keeps it running.
          if (this.FAutoPopIndex != index)
            this.FAutoPopTimer.Enabled = false;
          this.FAutoPopTimer.Enabled = true;
          this.FAutoPopIndex = index;
        }
      }
      else
        this.FAutoPopIndex = -1;
    }

    /// <summary>
    /// Returns true for every client in this class; subclasses may override it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    protected internal virtual bool ShouldAutoHide([In] TWinControl Client)
    {
      return true;
    }

    /// <summary>
    /// If the dragged control is already tracked but no longer sits in its own panel, its stale
    /// info is deleted and it docks again like a new client. If it still sits in its panel, no
    /// docking happens. When its tab is not the last one, the tab is recreated and selected. Every
    /// path returns 0.
    /// </summary>
    protected internal override int DockClient(TDragDockObject DockSource, TPoint MousePos)
    {
      int num = 0;
      TControl dockClient = DockSource.Control;
      int num1 = 0;
      int num2 = ((TList) this.FDockClients).Count - 1;
      int index = num1;
      if (num2 >= index)
      {
        int num3 = num2 + 1;
        do
        {
          TDockClientInfo dockClientInfo = ((TList) this.FDockClients)[index] as TDockClientInfo;
          if (object.Equals((object) dockClientInfo.DockClient, (object) dockClient))
          {
            if (!object.Equals((object) dockClient.Parent, (object) dockClientInfo.ParentPanel))
            {
              ((TList) this.FDockClients).Delete(index);
              break;
            }
            if (dockClientInfo.TabIndex != this.Tabs.Count - 1)
            {
              dockClientInfo.TabIndex = -1;
              dockClientInfo.CreateTab(false);
              base.TabIndex = dockClientInfo.TabIndex;
            }
            return num;
          }
          ++index;
        }
        while (index != num3);
      }
      dockClient.Dock((TWinControl) this, DockSource.DockRect);
      return num;
    }

    /// <summary>
    /// Resets the client's Align to alNone and returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    protected internal override bool UndockClient(TControl NewTarget, TControl Client)
    {
      Client.Align = TAlign.alNone;
      return false;
    }

    /// <summary>
    /// The image list and the timer are created without an owner, so Dispose frees them. The timer
    /// starts disabled with a 500 ms interval; MouseMove arms it and AutoPopTimerExec handles its
    /// ticks.
    /// </summary>
    public TDockTabSet(Component AOwner)
      : base(AOwner)
    {
      this.FShouldFocus = true;
      this.FDockClients = new TObjectList();
      this.DockSite = true;
      this.FInternalImages = new TImageList((Component) null);
      this.Images = (TCustomImageList) this.FInternalImages;
      this.FAutoPopTimer = new TTimer((Component) null);
      this.FAutoPopTimer.Enabled = false;
      this.FAutoPopTimer.Interval = (uint) 500;
      this.FAutoPopTimer.set_OnTimer(new TNotifyEvent(this.AutoPopTimerExec));
      this.FAutoPopIndex = -1;
    }

    /// <summary>
    /// Repeated calls return early because of Disposed_. Setting DestinationDockSite to null goes
    /// through SetDestDockSite, which detaches the free notification and the alternate host. Images
    /// is cleared before FInternalImages is freed. The unit-level LastDockTabSet is reset only if
    /// it points to this strip.
    /// </summary>
    public override void Dispose()
    {
      if (this.Disposed_)
        return;
      this.DestinationDockSite = (TWinControl) null;
      ((TList) this.FDockClients).Free();
      this.Images = (TCustomImageList) null;
      this.FInternalImages.Free();
      if (object.Equals((object) Elrevia.Vcl.Units.DockTabSet.LastDockTabSet, (object) this))
        Elrevia.Vcl.Units.DockTabSet.LastDockTabSet = (TDockTabSet) null;
      this.FAutoPopTimer.Free();
      base.Dispose();
      this.Disposed_ = true;
    }

    /// <summary>
    /// For a visible client, it creates a tab if the client has none and then selects that tab. A
    /// hidden client is only made visible here; no tab is selected by this method.
    /// </summary>
    public void ShowDockClient([In] TControl Client)
    {
      if (Client.Visible)
      {
        int num1 = 0;
        int num2 = ((TList) this.FDockClients).Count - 1;
        int index = num1;
        if (num2 < index)
          return;
        int num3 = num2 + 1;
        do
        {
          TDockClientInfo dockClientInfo = ((TList) this.FDockClients)[index] as TDockClientInfo;
          if (object.Equals((object) dockClientInfo.DockClient, (object) Client))
          {
            if (dockClientInfo.TabIndex == -1)
              dockClientInfo.CreateTab(false);
            base.TabIndex = dockClientInfo.TabIndex;
            break;
          }
          ++index;
        }
        while (index != num3);
      }
      else
        Client.Visible = true;
    }

    /// <summary>
    /// Returns the position in FDockClients, not a tab index, or -1 when the control is not
    /// tracked.
    /// </summary>
    public int IndexOfDockClient([In] TControl Client)
    {
      int num1 = 0;
      int num2 = ((TList) this.FDockClients).Count - 1;
      int index = num1;
      if (num2 >= index)
      {
        int num3 = num2 + 1;
        do
        {
          if (object.Equals((object) ((TDockClientInfo) ((TList) this.FDockClients)[index]).DockClient, (object) Client))
            return index;
          ++index;
        }
        while (index != num3);
      }
      return -1;
    }

    /// <summary>
    /// The panel's AnimateSpeed is replaced only while the panel is being hidden. The finally block
    /// restores the old speed and clears FCurrentClient even if hiding throws. The pending auto-pop
    /// is then cancelled.
    /// </summary>
    public void HideCurrentDockClient([In] [DefaultParameterValue(200)] int AnimateSpeed)
    {
      if (this.FCurrentClient == null)
        return;
      TDockClientInfo fcurrentClient = this.FCurrentClient;
      int animateSpeed = fcurrentClient.ParentPanel.AnimateSpeed;
      try
      {
        fcurrentClient.ParentPanel.AnimateSpeed = AnimateSpeed;
        fcurrentClient.ParentPanel.Visible = false;
      }
      finally
      {
        fcurrentClient.ParentPanel.AnimateSpeed = animateSpeed;
        this.FCurrentClient = (TDockClientInfo) null;
      }
      this.FAutoPopTimer.Enabled = false;
    }

    /// <summary>
    /// Re-exposes the base image list. The constructor points it at FInternalImages.
    /// </summary>
    protected internal TCustomImageList Images
    {
      [return: MarshalAs(UnmanagedType.Interface)] get
      {
        return base.Images;
      }
      [param: MarshalAs(UnmanagedType.Interface), In] set
      {
        base.Images = value;
      }
    }

    /// <summary>
    /// The accessors and the event below forward to the base class. Synchronized takes a lock on
    /// this instance for each call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal TTabGetImageEvent get_OnGetImageIndex()
    {
      return base.get_OnGetImageIndex();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void set_OnGetImageIndex(TTabGetImageEvent Value)
    {
      base.set_OnGetImageIndex(Value);
    }

    [Browsable(false)]
    protected internal event TTabGetImageEvent OnGetImageIndex
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnGetImageIndex += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnGetImageIndex -= value;
      }
    }

    /// <summary>
    /// Read only by MouseMove, so changing it takes effect on the next mouse move.
    /// </summary>
    [DefaultValue((short) 0)]
    [Browsable(true)]
    public bool AutoSelect
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        return this.FAutoSelect;
      }
      [param: MarshalAs(UnmanagedType.U1), In] set
      {
        this.FAutoSelect = value;
      }
    }

    [DefaultValue((short) (-1))]
    [Browsable(true)]
    public bool DockSite
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        return base.DockSite;
      }
      [param: MarshalAs(UnmanagedType.U1), In] set
      {
        base.DockSite = value;
      }
    }

    /// <summary>
    /// The DoubleBuffered accessors and stored_DoubleBuffered just forward to the base class.
    /// </summary>
    [SpecialName]
    [return: MarshalAs(UnmanagedType.U1)]
    public bool get_DoubleBuffered()
    {
      return base.DoubleBuffered;
    }

    [SpecialName]
    public void set_DoubleBuffered([MarshalAs(UnmanagedType.U1), In] bool Value)
    {
      base.DoubleBuffered = Value;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool stored_DoubleBuffered()
    {
      return base.stored_DoubleBuffered();
    }

    /// <summary>
    /// Every assignment goes through SetDestDockSite, which handles the notification and
    /// alternate-host bookkeeping.
    /// </summary>
    [Browsable(true)]
    public TWinControl DestinationDockSite
    {
      [return: MarshalAs(UnmanagedType.Interface)] get
      {
        return this.FDestDockSite;
      }
      [param: MarshalAs(UnmanagedType.Interface), In] set
      {
        this.SetDestDockSite(value);
      }
    }

    [DefaultValue((short) (-1))]
    [Browsable(true)]
    public bool ParentDoubleBuffered
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        return base.ParentDoubleBuffered;
      }
      [param: MarshalAs(UnmanagedType.U1), In] set
      {
        base.ParentDoubleBuffered = value;
      }
    }

    /// <summary>
    /// The OnDockDrop, OnDockOver, OnGetSiteInfo, OnStartDock and OnUnDock members forward to the
    /// base class unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDockDropEvent get_OnDockDrop()
    {
      return base.get_OnDockDrop();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDockDrop(TDockDropEvent Value)
    {
      base.set_OnDockDrop(Value);
    }

    public event TDockDropEvent OnDockDrop
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnDockDrop += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDockDrop -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDockOverEvent get_OnDockOver()
    {
      return base.get_OnDockOver();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDockOver(TDockOverEvent Value)
    {
      base.set_OnDockOver(Value);
    }

    public event TDockOverEvent OnDockOver
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnDockOver += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDockOver -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TGetSiteInfoEvent get_OnGetSiteInfo()
    {
      return base.get_OnGetSiteInfo();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnGetSiteInfo(TGetSiteInfoEvent Value)
    {
      base.set_OnGetSiteInfo(Value);
    }

    public event TGetSiteInfoEvent OnGetSiteInfo
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnGetSiteInfo += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnGetSiteInfo -= value;
      }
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

    public event TStartDockEvent OnStartDock
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnStartDock += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnStartDock -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TUnDockEvent get_OnUnDock()
    {
      return base.get_OnUnDock();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnUnDock(TUnDockEvent Value)
    {
      base.set_OnUnDock(Value);
    }

    public event TUnDockEvent OnUnDock
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnUnDock += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnUnDock -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnTabAdded()
    {
      return this.FOnTabAdded;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnTabAdded(TNotifyEvent Value)
    {
      this.FOnTabAdded = Value;
    }

    /// <summary>
    /// Holds a single handler: add replaces any existing handler, and remove clears it only when
    /// the same delegate is passed.
    /// </summary>
    public event TNotifyEvent OnTabAdded
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        this.set_OnTabAdded(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (this.FOnTabAdded == value)
          this.set_OnTabAdded(null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnTabRemoved()
    {
      return this.FOnTabRemoved;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnTabRemoved(TNotifyEvent Value)
    {
      this.FOnTabRemoved = Value;
    }

    /// <summary>
    /// Same single-handler rule as OnTabAdded.
    /// </summary>
    public event TNotifyEvent OnTabRemoved
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        this.set_OnTabRemoved(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (this.FOnTabRemoved == value)
          this.set_OnTabRemoved(null);
      }
    }

    /// <summary>
    /// Forces the static initializer of the unit type Elrevia.Vcl.Units.DockTabSet to run before
    /// TDockTabSet is first used.
    /// </summary>
    static TDockTabSet()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DockTabSet).TypeHandle);
    }
  }
}
