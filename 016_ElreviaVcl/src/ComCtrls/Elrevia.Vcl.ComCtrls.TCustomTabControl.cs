/*
 * Wraps a native tab control window: property setters store state in private fields and either
 * recreate the window or push one setting to the live handle, and CreateParams turns those fields
 * back into window style bits whenever the window is rebuilt. Native notifications come back
 * through the message methods, which route selection changes to CanChange/Change and owner-drawn
 * items to DrawTab on the shared canvas. Tab strings and the selected index are saved in WMDestroy
 * and restored in CreateWnd, so a recreate keeps the user's tabs. The image list is tracked
 * through a change link and free notification, so a replaced or freed list is detached.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ComStrs;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Printers;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

using win = Elrevia.Vcl.Windows;
using DelphiUnit = Elrevia.Delphi.Units.System;

namespace Elrevia.Vcl.ComCtrls {
    public partial class TCustomTabControl : TWinControl {
        /// <summary>
        /// Starts from ClientRect and lets the window shrink it through the same message
        /// TCMAdjustRect handles, which yields the area left for child controls; top tabs then get
        /// a further 2 pixels off the top edge.
        /// </summary>
        internal TRect GetDisplayRect() {
            TRect u;
            object w;
            u = ClientRect;
            w = u;
            Messages.Unit.SendGetStructMessage(Handle, 4904, 0, ref w, true);
            u = (TRect)w;
            if (TabPosition == TTabPosition.tpTop) u.Top += 2;
            return u;
        }

        /// <summary>
        /// The selected index is read from the live window, not a field, so reading TabIndex needs
        /// a handle.
        /// </summary>
        internal int GetTabIndex() {
            return Unit.a(Handle, 4875u, 0, 0);
        }

        /// <summary>
        /// Change-link callback: pushes the current list handle to the window with the same message
        /// SetImages and CreateWnd use.
        /// </summary>
        internal void ImageListChange(object u) {
            Perform(4867u, 0, (u as TCustomImageList).Handle);
        }

        /// <summary>
        /// Returns true only when the value differs from bgk; for example bgk false and u true
        /// gives !false == true, so the value is stored and true is returned. Turning multi-line
        /// off also clears bgq, because SetScrollOpposite forces bgk on and the two must stay
        /// consistent. It never recreates the window; callers decide that.
        /// </summary>
        internal bool InternalSetMultiLine(bool u) {
            bool v;
            v = !bgk == u;
            if (v) {
                // Left or right tabs need multi-line, so switching it off in that state passes the
                // sTabMustBeMultiLine resource string to Unit.a.
                if (!u) if (TabPosition == TTabPosition.tpLeft || TabPosition == TTabPosition.tpRight) Unit.a(DelphiUnit.LoadResString(typeof(ComStrs.Unit), "Elrevia.Vcl.ComStrs:sTabMustBeMultiLine"));
                bgk = u;
                if (!u) bgq = false;
            }
            return v;
        }

        internal void SetHotTrack(bool u) {
            if (bgh != u) {
                bgh = u;
                RecreateWnd();
            }
        }

        internal void SetImages(TCustomImageList u) {
            if (Images != null) Images.UnRegisterChanges(bgi);
            bgj = u;
            if (Images != null) {
                Images.RegisterChanges(bgi);
                Images.FreeNotification(this);
                Perform(4867u, 0, Images.Handle);
            } else Perform(4867u, 0, 0);
        }

        internal void SetMultiLine(bool u) {
            if (InternalSetMultiLine(u)) RecreateWnd();
        }

        internal void SetMultiSelect(bool u) {
            if (bgl != u) {
                bgl = u;
                RecreateWnd();
            }
        }

        internal void SetOwnerDraw(bool u) {
            if (bgm != u) {
                bgm = u;
                RecreateWnd();
            }
        }

        /// <summary>
        /// Unlike the other style setters, this one does not recreate the window; the change is
        /// handed to Unit.a with the control, 2048 and the new value.
        /// </summary>
        internal void SetRaggedRight(bool u) {
            if (bgn != u) {
                bgn = u;
                Unit.a(this, 2048, u);
            }
        }

        internal void SetScrollOpposite(bool u) {
            if (bgq != u) {
                bgq = u;
                // Scroll-opposite requires multi-line, so enabling it also sets bgk before
                // CreateParams rebuilds the style.
                if (u) bgk = u;
                RecreateWnd();
            }
        }

        internal void SetStyle(TTabStyle u) {
            if (bgr != u) {
                // Non-tab styles are allowed only with top tabs; SetTabPosition enforces the same
                // rule from the other side.
                if (u != TTabStyle.tsTabs && TabPosition != TTabPosition.tpTop) throw new EInvalidOperation(DelphiUnit.LoadResString(typeof(Consts.Unit), "Elrevia.Vcl.Consts:SInvalidTabStyle"));
                ParentBackground = u == TTabStyle.tsTabs;
                bgr = u;
                RecreateWnd();
            }
        }

        internal void SetTabHeight(short u) {
            if (bgu.Y != u) {
                // Negative heights are rejected with a message formatted with this control's class
                // name; zero is allowed.
                if (u < 0) throw EInvalidOperation.CreateFmt(new EInvalidOperationClass(), DelphiUnit.LoadResString(typeof(Consts.Unit), "Elrevia.Vcl.Consts:SPropertyOutOfRange"), new object[] { TObjectHelper.ClassName(DelphiUnit.ClassOfObject((object)this)) });
                bgu.Y = u;
                UpdateTabSize();
            }
        }

        internal void SetTabPosition(TTabPosition u) {
            if (bgs != u) {
                if (Style != TTabStyle.tsTabs && u != TTabPosition.tpTop) throw new EInvalidOperation(DelphiUnit.LoadResString(typeof(Consts.Unit), "Elrevia.Vcl.Consts:SInvalidTabPosition"));
                bgs = u;
                // Left or right tabs force multi-line through InternalSetMultiLine, which does not
                // recreate, because RecreateWnd follows anyway.
                if (MultiLine == false) if (u == TTabPosition.tpLeft || u == TTabPosition.tpRight) InternalSetMultiLine(true);
                RecreateWnd();
            }
        }

        internal void SetTabs(TStrings u) {
            // Copies the strings into the owned list; the caller keeps ownership of its own list.
            bgt.Assign(u);
        }

        internal void SetTabWidth(short u) {
            if (bgu.X != u) {
                short v;
                if (u < 0) throw EInvalidOperation.CreateFmt(new EInvalidOperationClass(), DelphiUnit.LoadResString(typeof(Consts.Unit), "Elrevia.Vcl.Consts:SPropertyOutOfRange"), new object[] { TObjectHelper.ClassName(DelphiUnit.ClassOfObject((object)this)) });
                v = bgu.X;
                bgu.X = u;
                // Moving from or to zero needs a new window, because CreateParams adds a style bit
                // only when the width is nonzero; for example 0 to 80 recreates, while 80 to 100
                // only calls UpdateTabSize.
                if (v == 0 || u == 0) RecreateWnd();
                else UpdateTabSize();
            }
        }

        internal void TabsChanged() {
            // While bgv is set nothing happens. Otherwise the current size is sent with the
            // message WMSize handles, width in the low 16 bits and height in the high: 289 by 193
            // packs to 193 shl 16 or 289 = 12648737.
            if (!bgv) {
                if (HandleAllocated()) Unit.a(Handle, 5u, 0, (ushort)Width | (ushort)Height << 16);
                Realign();
            }
        }

        internal void UpdateTabSize() {
            unsafe {
                // The fixed block pins bgu so its fields can be read through a pointer; width goes
                // in the low word, height in the high, so 80 by 20 packs to 1310800.
                fixed (TSmallPoint* u = &bgu) Unit.a(Handle, 4905u, 0, win.Unit.MakeLong((ushort)(*u).X, (ushort)(*u).Y));
                TabsChanged();
            }
        }

        [MessageMethod(45070)]
        public virtual void CMFontChanged(ref TMessage Message) {
            base.CMFontChanged(ref Message);
            // Resends the message WMSize handles with zero parameters, so the control is laid out
            // and redrawn after the font changes.
            if (HandleAllocated()) Perform(5u, 0, 0);
        }

        [MessageMethod(45092)]
        public virtual void CMSysColorChange(ref TMessage Message) {
            base.CMSysColorChange(ref Message);

            // Skipped while loading; otherwise the message is rewritten to 21 and passed to
            // DefaultHandler, boxed as an object and cast back.
            if ((Classes.TComponentHelper.get_ComponentState(this) & Classes.TComponentState.csLoading) == 0) {
                object u;
                Message.Msg = 21;
                u = Message;
                DefaultHandler(ref u);
                Message = u as TMessage;
            }
        }

        [MessageMethod(45096)]
        public virtual void CMTabStopChanged(ref TMessage Message) {
            // At run time the window is rebuilt, because CreateParams adds a style bit when
            // TabStop is false.
            if ((Classes.TComponentHelper.get_ComponentState(this) & Classes.TComponentState.csDesigning) == 0) RecreateWnd();
        }

        [MessageMethod(48206)]
        public virtual void CNNotify(ref TWMNotify Message) {
            tagNMHDR u;
            int v;
            u = Message.NMHdr;
            v = u.code;
            // For code -552, Result starts at 1 and is reset to 0 only when CanChange allows it;
            // code -551 calls Change after the selection has moved.
            if (v == -552) {
                Message.Result = 1;
                if (CanChange()) Message.Result = 0;
            }
            else if (v == -551) Change();
        }

        [MessageMethod(48171)]
        public virtual void CNDrawItem(ref TWMDrawItem Message) {
            tagDRAWITEMSTRUCT u;
            int v;
            u = Message.DrawItemStruct;
            // The DC state is saved, and the canvas handle is reset to 0 before unlocking, so the
            // shared canvas never keeps the item's DC after this method.
            v = win.Unit.SaveDC(u.hDC);
            bgg.Lock();
            try {
                bgg.Handle = u.hDC;
                bgg.Font = Font;
                bgg.Brush = Brush;
                // Bit 0 of itemState is passed as Active.
                DrawTab((int)u.itemID, u.rcItem,
                  (u.itemState & 1u) != 0);
            } finally {
                bgg.Handle = 0;
                bgg.Unlock();
                win.Unit.RestoreDC(u.hDC, v);
            }
            Message.Result = 1;
        }

        [MessageMethod(4904)]
        public virtual void TCMAdjustRect(ref TTCMAdjustRect Message) {
            try {
                object u = Message;
                DefaultHandler(ref u);
                Message = u as TTCMAdjustRect;
                // For non-top tabs, the result of a shrinking request (Larger 0) is cached in bgw;
                // if the default handling throws, the last cached rectangle is returned instead.
                if (TabPosition != TTabPosition.tpTop && Message.Larger == 0) bgw = Message.Prc;
            } catch {
                Message.Prc = bgw;
            }
        }

        [MessageMethod(2)]
        public virtual void WMDestroy(ref TWMNoParams Message) {
            uint u;
            // The window is about to be destroyed, possibly for a recreate; tab texts and the
            // selected index are copied to bgp and bgo so CreateWnd can restore them.
            if (bgt != null && bgt.Count > 0) {
                bgp = new Classes.TStringList();
                bgp.Assign(bgt);
                bgo = GetTabIndex();
            }
            u = win.Unit.GetFocus();
            // Focus is cleared if it lies on this window or one of its children.
            if (u != 0) if (u == Handle || win.Unit.IsChild(Handle, u) == true) win.Unit.SetFocus(0);
            base.WMDestroy(ref Message);
            WindowHandle = 0;
        }

        [MessageMethod(85)]
        public virtual void WMNotifyFormat(ref TWMNotifyFormat Message) {
            // Passed straight to DefWindowProc rather than to the inherited handler.
            Message.Result = win.Unit.DefWindowProc(Handle, (uint)Message.Msg, (int)Message.From, Message.Command);
        }

        [MessageMethod(5)]
        public virtual void WMSize(ref TWMSize Message) {
            base.WMSize(ref Message);
            // The whole window is redrawn after every size change, with flags 5.
            win.Unit.RedrawWindow(Handle, System.IntPtr.Zero, 0, 5u);
        }

        [MessageMethod(45062)]
        public virtual void CMDialogChar(ref TWMKey Message) {
            int u, v;
            // Scans tabs from index 0 up; an empty list skips the loop and goes to the inherited
            // handler.
            v = bgt.Count - 1;
            u = 0;
            if (v >= u) {
                v++;
                do {
                    if (Forms.Unit.IsAccel(Message.CharCode, bgt[u]) && CanShowTab(u) && CanFocus()) {
                        // The first matching tab claims the key even if CanChange then vetoes the
                        // switch.
                        Message.Result = 1;
                        if (!CanChange()) return;
                        TabIndex = u;
                        Change();
                        return;
                    }
                    u++;
                } while (u != v);
            }
            base.CMDialogChar(ref Message);
        }

        protected internal override void AdjustClientRect(ref TRect Rect) {
            // Child controls are aligned inside the display area, not the whole client rectangle.
            Rect = DisplayRect;
            base.AdjustClientRect(ref Rect);
        }

        protected internal virtual bool CanChange() {
            bool u = true;
            // Defaults to allowing the change; an OnChanging handler may set the flag to false to
            // veto it.
            if (bgy != null) bgy(this, ref u);
            return u;
        }

        protected internal virtual bool CanShowTab(int TabIndex) {
            return true;
        }

        protected internal virtual void Change() {
            if (bgx != null) bgx(this);
        }

        protected internal override void CreateParams(ref TCreateParams Params) {
            // The common-control class must be initialised before base creates parameters and the
            // subclass is set up.
            Unit.InitCommonControl(8);
            base.CreateParams(ref Params);
            CreateSubClass(ref Params, "SysTabControl32");
            // Style bits come from lookup tables indexed by right-to-left alignment and tab
            // position, by tab style, and by RaggedRight, so changing those enums means updating
            // the tables.
            Params.Style = Params.Style | 33554432u | Unit.dbx[UseRightToLeftAlignment() ? 1 : 0, (int)TabPosition] | Unit.dby[(int)Style] | Unit.dbz[RaggedRight ? 1 : 0];
            if (TabStop == false) Params.Style = Params.Style | 32768u;
            if (bgk == true) Params.Style = Params.Style | 512u;
            if (bgl == true) Params.Style = Params.Style | 4u;
            if (bgm == true) Params.Style = Params.Style | 8192u;
            if (bgu.X != 0) Params.Style = Params.Style | 1024u;
            // Hot tracking is left out at design time.
            if (bgh == true && (Classes.TComponentHelper.get_ComponentState(this) & Classes.TComponentState.csDesigning) == 0)
                Params.Style = Params.Style | 64u;
            if (bgq == true) Params.Style = Params.Style | 1u;
            Params.WindowClass.style = Params.WindowClass.style & ~3u | 8u;
        }

        protected internal override void CreateWnd() {
            base.CreateWnd();
            // A new window has no image list or tab size, so both are reapplied; size only when
            // either dimension is nonzero.
            if (Images != null && Images.HandleAllocated()) Perform(4867u, 0, Images.Handle);
            if (bgu.X != 0 || bgu.Y != 0) UpdateTabSize();
            // Restores what WMDestroy saved, then frees and clears bgp so a later recreate does
            // not reuse stale texts.
            if (bgp != null) {
                bgt.Assign(bgp);
                SetTabIndex(bgo);
                bgp.Free();
                bgp = null;
            }
        }

        protected internal virtual void DrawTab(int TabIndex, [In] TRect Rect, bool Active) {
            // Without an OnDrawTab handler the tab is only filled with the canvas brush set in
            // CNDrawItem.
            if (bgz != null) bgz(this, TabIndex, Rect, Active);
            else bgg.FillRect(Rect);
        }

        protected internal virtual int GetImageIndex(int TabIndex)
        {
            // By default tab N uses image N; an OnGetImageIndex handler may override it, for
            // example mapping tab 2 to image 0.
            int Result = TabIndex;
            if (bha != null) bha(this, TabIndex, ref Result);
            return Result;
        }

        protected internal override void Loaded() {
            base.Loaded();
            // Images assigned while streaming are applied once loading is complete.
            if (Images != null) UpdateTabImages();
        }

        protected internal void UpdateTabImages() {
            int u, v;
            tagTCITEMA w = new tagTCITEMA();
            // Mask 2 limits the item update to the iImage field, so tab text is left untouched.
            w.mask = 2u;
            v = bgt.Count - 1;
            u = 0;
            if (v >= u) {
                v++;
                do {
                    w.iImage = GetImageIndex(u);
                    // A zero result formats sTabFailSet with the tab's text and index and passes
                    // it to Unit.a.
                    if (Messages.Unit.SendStructMessage(Handle, (uint)Unit.dbu, u, (object)w) == 0)
                        Unit.a(Elrevia.Vcl.Units.SysUtils.Format(DelphiUnit.LoadResString(typeof(ComStrs.Unit), "Elrevia.Vcl.ComStrs:sTabFailSet"), new object[] { bgt[u], u }));

                    u++;
                } while (u != v);
            }
            TabsChanged();
        }

        protected internal TRect DisplayRect {
            get { return GetDisplayRect(); }
        }

        protected internal bool HotTrack {
            get { return bgh; }
            set { SetHotTrack(value); }
        }

        protected internal TCustomImageList Images {
            get { return bgj; }
            set { SetImages(value); }
        }

        protected internal bool MultiLine {
            get { return bgk; }
            set { SetMultiLine(value); }
        }

        protected internal bool MultiSelect {
            get { return bgl; }
            set { SetMultiSelect(value); }
        }

        protected internal override void Notification(Component AComponent, TOperation Operation) {
            base.Notification(AComponent, Operation);
            // Setting Images to null runs SetImages, which unregisters the change link and clears
            // the list on the window.
            if (Operation == TOperation.opRemove && object.Equals(AComponent, Images)) Images = null;
        }

        protected internal virtual void SetTabIndex(int Value) {
            // Writes straight to the window; unlike CMDialogChar it does not call Change.
            Unit.a(Handle, 4876u, Value, 0);
        }

        protected internal bool OwnerDraw {
            get { return bgm; }
            set { SetOwnerDraw(value); }
        }

        protected internal bool RaggedRight {
            get { return bgn; }
            set { SetRaggedRight(value); }
        }

        protected internal bool ScrollOpposite {
            get { return bgq; }
            set { SetScrollOpposite(value); }
        }

        protected internal TTabStyle Style {
            get { return bgr; }
            set { SetStyle(value); }
        }

        protected internal short TabHeight {
            get { return bgu.Y; }
            set { SetTabHeight(value); }
        }

        protected internal int TabIndex {
            get { return GetTabIndex(); }
            set { SetTabIndex(value); }
        }

        protected internal TTabPosition TabPosition {
            get { return bgs; }
            set { SetTabPosition(value); }
        }

        protected internal TStrings Tabs {
            get { return bgt; }
            set { SetTabs(value); }
        }

        protected internal short TabWidth {
            get { return bgu.X; }
            set { SetTabWidth(value); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TNotifyEvent get_OnChange() {
            return bgx;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnChange(TNotifyEvent Value) {
            bgx = Value;
        }

        [Browsable(false)]
        protected internal event TNotifyEvent OnChange {
            // Each event holds one handler; adding replaces any previous one, and removing clears
            // it only if the same delegate is passed. The same holds for the other three events.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnChange(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if ((object)get_OnChange() == (object)value) set_OnChange(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TTabChangingEvent get_OnChanging() {
            return bgy;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnChanging(TTabChangingEvent Value) {
            bgy = Value;
        }

        [Browsable(false)]
        protected internal event TTabChangingEvent OnChanging {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnChanging(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if ((object)get_OnChanging() == (object)value) set_OnChanging(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TDrawTabEvent get_OnDrawTab() {
            return bgz;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnDrawTab(TDrawTabEvent Value) {
            bgz = Value;
        }

        [Browsable(false)]
        protected internal event TDrawTabEvent OnDrawTab {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnDrawTab(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if ((object)get_OnDrawTab() == (object)value) set_OnDrawTab(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TTabGetImageEvent get_OnGetImageIndex() {
            return bha;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnGetImageIndex(TTabGetImageEvent Value) {
            bha = Value;
        }

        [Browsable(false)]
        protected internal event TTabGetImageEvent OnGetImageIndex {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnGetImageIndex(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if ((object)get_OnGetImageIndex() == (object)value) set_OnGetImageIndex(null); }
        }

        public TCustomTabControl(Component AOwner) : base(AOwner) {
            // Default size is 289 by 193, and the control accepts child controls.
            Width = 289;
            Height = 193;
            TabStop = true;
            ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csDoubleClicks;
            // The tab list keeps a back reference to this control in bhb.
            bgt = new TTabStrings { bhb = this };
            bgg = new TControlCanvas { Control = this };
            bgi = new TChangeLink();
            // The change link calls ImageListChange whenever the registered image list changes.
            bgi.set_OnChange(new TNotifyEvent(ImageListChange));
        }

        public override void Dispose() {
            // Disposed_ makes a second call do nothing; each owned object is freed and its field
            // set to null before base cleanup.
            if (!Disposed_) {
                object canvasObj = bgg as object;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref canvasObj);
                bgg = canvasObj as Elrevia.Vcl.Graphics.TCanvas;
                object tabsObj = bgt as object;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tabsObj);
                bgt = tabsObj as Elrevia.Vcl.Classes.TStrings;
                object savedTabsObj = bgp as object;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref savedTabsObj);
                bgp = savedTabsObj as Elrevia.Vcl.Classes.TStringList;
                object linkObj = bgi as object;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref linkObj);
                bgi = linkObj as Elrevia.Vcl.ImgList.TChangeLink;
                base.Dispose();
                Disposed_ = true;
            }
        }

        public int IndexOfTabAt(int X, int Y) {
            int u;
            tagTCHITTESTINFO v = new tagTCHITTESTINFO();
            u = -1;
            // Points outside the client rectangle return -1 without a hit test.
            if (Types.Unit.PtInRect(ClientRect, Types.Unit.Point(X, Y))) {
                v.pt.X = X;
                v.pt.Y = Y;
                u = CommCtrl.Unit.TabCtrl_HitTest(Handle, v);
            }
            return u;
        }

        public THitTests GetHitTestInfoAt(int X, int Y) {
            // Points outside the client rectangle return an empty set, while a miss inside it
            // returns htNowhere.
            THitTests Result = 0;
            tagTCHITTESTINFO Info = new tagTCHITTESTINFO();

            if (Types.Unit.PtInRect(ClientRect, Types.Unit.Point(X, Y))) {
                Info.pt.X = X;
                Info.pt.Y = Y;
                if (CommCtrl.Unit.TabCtrl_HitTest(Handle, Info) != -1) {
                    if ((Info.flags & 1u) != 0) Result |= THitTests.htNowhere;
                    // When both bits 2 and 4 are set only htOnItem is reported; a single bit adds
                    // htOnItem plus htOnIcon or htOnLabel, so flags 2 gives htOnItem and htOnIcon.
                    if ((Info.flags & 6u) == 6u) Result |= THitTests.htOnItem;
                    else {
                        if ((Info.flags & 6u) != 0)
                            Result |= THitTests.htOnItem;
                        if ((Info.flags & 2u) != 0) Result |= THitTests.htOnIcon;
                        if ((Info.flags & 4u) != 0) Result |= THitTests.htOnLabel;
                    }
                } else Result = THitTests.htNowhere;
            }
            return Result;
        }

        public TRect TabRect(int Index) {
            TRect Result = new TRect();
            CommCtrl.Unit.TabCtrl_GetItemRect(Handle, Index, ref Result);
            return Result;
        }

        public int RowCount() {
            return CommCtrl.Unit.TabCtrl_GetRowCount(Handle);
        }

        public void ScrollTabs(int Delta) {
            uint u;
            int v, w;
            TPoint x;
            TRect y;
            // Works only when the native control has created its up-down child; otherwise nothing
            // happens.
            u = win.Unit.FindWindowEx(Handle, 0, "msctls_updown32", System.IntPtr.Zero);
            if (u != 0) {
                win.Unit.GetClientRect(u, out y);
                // The target point sits 2 pixels inside the left edge for negative Delta and
                // inside the right edge for positive Delta, 2 pixels below the top.
                if (Delta < 0) x.X = y.Left + 2;
                else x.X = y.Right - 2;
                x.Y = y.Top + 2;
                // Messages 513 and 514 are sent in turn once per unit of Delta: -3 gives three
                // pairs, and 0 gives none because v starts at -1.
                v = System.Math.Abs(Delta) - 1;
                w = 0;
                if (v >= w) {
                    v++;
                    do {
                        Unit.a(u, 513u, 0, win.Unit.MakeLParam((ushort)x.X, (ushort)x.Y));
                        Unit.a(u, 514u, 0, win.Unit.MakeLParam((ushort)x.X, (ushort)x.Y));
                        v--;
                    } while (v != 0);
                }
            }
        }

        [Browsable(false)]
        public Elrevia.Vcl.Graphics.TCanvas Canvas {
            // The canvas only carries a device context during CNDrawItem; outside it the handle is
            // 0.
            get { return bgg; }
        }

        [Browsable(false)]
        public bool TabStop {
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }

        static TCustomTabControl() {
            // Makes sure Unit's static initialisation, which holds the style tables, has run
            // before this class is used.
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class ni : TWinControl.ga {
            public ni() : base() {
                FInstanceTypeHandle = typeof(TCustomTabControl).TypeHandle;
                FClassParent = TWinControl.ga.cla;
            }

            static ni() {
                cse = new ni();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomTabControl).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(Component AOwner) {
                return new TCustomTabControl(AOwner);
            }
        }
    }
}
