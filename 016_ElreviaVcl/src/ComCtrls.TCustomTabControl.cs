/*
 * Wraps the native tab control window and keeps its settings in fields so they survive a window
 * rebuild. Property setters either update the live window through messages or call RecreateWnd,
 * and CreateParams and CreateWnd then turn the fields back into window style bits and follow-up
 * messages. Selection changes come back from the window as notifications, which are routed through
 * CanChange (OnChanging) and Change (OnChange). Owner drawing lends the shared FCanvas to the
 * window's device context for each DrawTab call. The nested class vi acts as the class reference
 * that creates instances with an owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
    public partial class TCustomTabControl : TWinControl
    {
        // Nested Types
        [CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public class vi : Elrevia.Vcl.TWinControl.mg
        {
            // Static Fields
            static vi()
            {
                // The shared vi instance is stored in bcd before the outer class constructor is
                // forced to run.
                bcd = new TCustomTabControl.vi();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomTabControl).TypeHandle);
            }
            
            // Instance Constructors
            public vi()
            {
                // Each vi instance is tied to TCustomTabControl and names TWinControl.mg.atk as
                // its parent class reference.
                FInstanceTypeHandle = typeof(TCustomTabControl).TypeHandle;
                FClassParent = TWinControl.mg.atk;
            }
            
            // Instance Methods
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                // This is the factory used through a class reference: it builds a tab control with
                // the given owner.
                return new TCustomTabControl(AOwner);
            }
        }

        // Internal Methods
        internal TRect GetDisplayRect()
        {
            // The client rect is the starting rect. Message 4904 is the same message that
            // TCMAdjustRect handles, so it goes through that handler and shrinks the rect to the
            // page area.
            TRect result = ClientRect;
            object rect = result;
            Elrevia.Vcl.Units.Messages.SendGetStructMessage(Handle, 4904u, IntPtr.Zero, ref rect, true);
            result = (TRect)rect;
            // With tabs on top, two extra pixels are removed from the top edge. For example, a Top
            // of 24 becomes 26.
            if (TabPosition == TTabPosition.tpTop)
                result.Top = result.Top + 2;
            return result;
        }

        /// <summary>
        /// The current index is read from the native window on every call, so this needs a window
        /// handle.
        /// </summary>
        internal int GetTabIndex()
        {
            return Elrevia.Vcl.Units.Windows.SendMessage(Handle, 4875u, IntPtr.Zero, IntPtr.Zero).ToInt32();
        }

        /// <summary>
        /// While FSaveTabs holds a saved list, callers read that copy instead of FTabs. CreateWnd
        /// moves the copy back and clears it.
        /// </summary>
        internal TStrings GetTabs()
        {
            if (FSaveTabs != null)
                return FSaveTabs;
            return FTabs;
        }

        /// <summary>
        /// Runs through FImageChangeLink whenever the linked image list changes, and passes its
        /// handle to the window again.
        /// </summary>
        internal void ImageListChange(object Sender)
        {
            Perform(4867u, IntPtr.Zero, (Sender as TCustomImageList).Handle);
        }

        /// <summary>
        /// Returns true only when the value actually changed, so callers know whether to rebuild
        /// the window. This method does not rebuild the window itself.
        /// </summary>
        internal bool InternalSetMultiLine(bool Value)
        {
            bool result = FMultiLine != Value;
            if (result)
            {
                // Turning multi-line off is refused while tabs sit on the left or right, because
                // side tabs depend on multi-line mode.
                if (!Value && (TabPosition == TTabPosition.tpLeft || TabPosition == TTabPosition.tpRight))
                    Elrevia.Vcl.Units.ComCtrls.TabControlError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ComStrs), "Elrevia.Vcl.ComStrs:sTabMustBeMultiLine"));
                FMultiLine = Value;
                // Scroll-opposite mode is cleared along with multi-line, because SetScrollOpposite
                // turns multi-line on whenever scroll-opposite is on.
                if (!Value)
                    FScrollOpposite = false;
            }
            return result;
        }

        /// <summary>
        /// Hot tracking is a creation-time style in CreateParams, so a change rebuilds the window.
        /// </summary>
        internal void SetHotTrack(bool Value)
        {
            if (FHotTrack != Value)
            {
                FHotTrack = Value;
                RecreateWnd();
            }
        }

        /// <summary>
        /// Change notifications are unregistered from the old list before the field is replaced, so
        /// the old list stops calling ImageListChange.
        /// </summary>
        internal void SetImages(TCustomImageList Value)
        {
            if (Images != null)
                Images.UnRegisterChanges(FImageChangeLink);
            FImages = Value;
            if (Images != null)
            {
                Images.RegisterChanges(FImageChangeLink);
                // FreeNotification makes the list call Notification when it is removed, which then
                // clears Images.
                Images.FreeNotification(this);
                Perform(4867u, IntPtr.Zero, Images.Handle);
            }
            else
            {
                // Passing a zero handle detaches any image list from the window.
                Perform(4867u, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// The window is rebuilt only when InternalSetMultiLine reports a real change.
        /// </summary>
        internal void SetMultiLine(bool Value)
        {
            if (InternalSetMultiLine(Value))
                RecreateWnd();
        }

        internal void SetMultiSelect(bool Value)
        {
            if (FMultiSelect != Value)
            {
                FMultiSelect = Value;
                RecreateWnd();
            }
        }

        internal void SetOwnerDraw(bool Value)
        {
            if (FOwnerDraw != Value)
            {
                FOwnerDraw = Value;
                RecreateWnd();
            }
        }

        /// <summary>
        /// Unlike the other style flags, ragged-right is switched on the live window by
        /// SetComCtlStyle, without a rebuild.
        /// </summary>
        internal void SetRaggedRight(bool Value)
        {
            if (FRaggedRight != Value)
            {
                FRaggedRight = Value;
                Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, 2048, Value);
            }
        }

        /// <summary>
        /// Turning scroll-opposite on also turns multi-line on directly, skipping the side-tab
        /// check in InternalSetMultiLine.
        /// </summary>
        internal void SetScrollOpposite(bool Value)
        {
            if (FScrollOpposite != Value)
            {
                FScrollOpposite = Value;
                if (Value)
                    FMultiLine = Value;
                RecreateWnd();
            }
        }

        /// <summary>
        /// Tab style and tab position limit each other. Any style other than tsTabs needs tpTop,
        /// and SetTabPosition checks the reverse case.
        /// </summary>
        internal void SetStyle(TTabStyle Value)
        {
            if (FStyle != Value)
            {
                if (Value != TTabStyle.tsTabs && TabPosition != TTabPosition.tpTop)
                    throw new EInvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SInvalidTabStyle"));
                // The parent background is used only for the plain tab style.
                ParentBackground = Value == TTabStyle.tsTabs;
                FStyle = Value;
                RecreateWnd();
            }
        }

        /// <summary>
        /// Zero is allowed, but a negative height raises a formatted out-of-range error that names
        /// the control's class.
        /// </summary>
        internal void SetTabHeight(short Value)
        {
            if (FTabSize.Y != Value)
            {
                if (Value < 0)
                    throw EInvalidOperation.CreateFmt(
                        EInvalidOperation.__n2638342b4b50bc1af2eb73ee.Instance,
                        Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SPropertyOutOfRange"),
                        new object[] { TControl.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(this) as TCustomTabControl.vi) });
                // A height change only resizes the existing tabs through UpdateTabSize. It never
                // rebuilds the window.
                FTabSize.Y = Value;
                UpdateTabSize();
            }
        }

        /// <summary>
        /// Any position other than tpTop is rejected unless the style is tsTabs.
        /// </summary>
        internal void SetTabPosition(TTabPosition Value)
        {
            if (FTabPosition != Value)
            {
                if (Value != TTabPosition.tpTop && Style != TTabStyle.tsTabs)
                    throw new EInvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SInvalidTabPosition"));
                FTabPosition = Value;
                // Left or right tabs force multi-line mode. The RecreateWnd that follows applies
                // both changes at once.
                if (!MultiLine && (Value == TTabPosition.tpLeft || Value == TTabPosition.tpRight))
                    InternalSetMultiLine(true);
                RecreateWnd();
            }
        }

        /// <summary>
        /// The given list's contents are copied into FTabs through Assign, and FTabs itself stays
        /// the same object.
        /// </summary>
        internal void SetTabs(TStrings Value)
        {
            FTabs.Assign(Value);
        }

        /// <summary>
        /// The width behaves differently from the height: CreateParams adds a style bit only when
        /// the width is nonzero.
        /// </summary>
        internal void SetTabWidth(short Value)
        {
            if (FTabSize.X != Value)
            {
                if (Value < 0)
                    throw EInvalidOperation.CreateFmt(
                        EInvalidOperation.__n2638342b4b50bc1af2eb73ee.Instance,
                        Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SPropertyOutOfRange"),
                        new object[] { TControl.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(this) as TCustomTabControl.vi) });
                short oldWidth = FTabSize.X;
                FTabSize.X = Value;
                // Moving to or from zero changes that style bit, so the window is rebuilt. For
                // example, 0 to 80 rebuilds, while 80 to 100 only calls UpdateTabSize.
                if (oldWidth == 0 || Value == 0)
                    RecreateWnd();
                else
                    UpdateTabSize();
            }
        }

        /// <summary>
        /// Skipped while FUpdating is set. Otherwise the window gets a size message so the tab
        /// layout is recomputed, and Realign then repositions the children.
        /// </summary>
        internal void TabsChanged()
        {
            if (!FUpdating)
            {
                // Width and height are packed into one value. For example, width 289 and height
                // 193 give 193 << 16 | 289 = 12648737.
                if (HandleAllocated())
                    Elrevia.Vcl.Units.Windows.SendMessage(Handle, 5u, IntPtr.Zero, (IntPtr)((ushort)Width | (ushort)Height << 16));
                Realign();
            }
        }
        
        // Message Methods
        [MessageMethodAttribute(45070)]
        public virtual void CMFontChanged(ref TMessage Message)
        {
            // After the base handling, a size message with zero parameters makes the window lay
            // out its tabs again for the new font.
            base.CMFontChanged(ref Message);
            if (HandleAllocated())
                Perform(5u, IntPtr.Zero, IntPtr.Zero);
        }

        [MessageMethodAttribute(45092)]
        public virtual void CMSysColorChange(ref TMessage Message)
        {
            // When component-state bit 1 is clear, the message is renumbered to 21 and passed to
            // DefaultHandler. The caller's message therefore comes back with that new number.
            base.CMSysColorChange(ref Message);
            if (((int)TComponentHelper.get_ComponentState(this) & 1) == 0)
            {
                Message.Msg = 21;
                object msg = Message;
                DefaultHandler(ref msg);
                Message = msg as TMessage;
            }
        }

        [MessageMethodAttribute(45096)]
        public virtual void CMTabStopChanged(ref TMessage Message)
        {
            // The tab-stop setting becomes a style bit in CreateParams, so the window is rebuilt
            // when component-state bit 16 is clear.
            if (((int)TComponentHelper.get_ComponentState(this) & 16) == 0)
                RecreateWnd();
        }

        [MessageMethodAttribute(48206)]
        public virtual void CNNotify(ref TWMNotify Message)
        {
            switch (Message.NMHdr.code)
            {
                // For this notification, a result of 1 blocks the change. The result drops to zero
                // only if CanChange, and so OnChanging, approves.
                case -552:
                    Message.Result = (IntPtr)1;
                    if (CanChange())
                        Message.Result = IntPtr.Zero;
                    break;
                // This notification follows a completed selection change and only raises Change.
                case -551:
                    Change();
                    break;
            }
        }

        [MessageMethodAttribute(45062)]
        public virtual void CMDialogChar(ref TWMKey Message)
        {
            // Tabs are scanned in order, and the first one whose accelerator matches, which
            // CanShowTab allows and while the control can take focus, handles the key.
            for (int i = 0; i < FTabs.Count; i++)
            {
                if (Elrevia.Vcl.Units.Forms.IsAccel(Message.CharCode, FTabs[i]) && CanShowTab(i) && CanFocus())
                {
                    // The key counts as handled even if CanChange later refuses the switch. In
                    // that case the tab index stays as it was.
                    Message.Result = (IntPtr)1;
                    if (CanChange())
                    {
                        TabIndex = i;
                        Change();
                    }
                    return;
                }
            }
            // Only keys that match no tab go on to the base handler.
            base.CMDialogChar(ref Message);
        }

        /// <summary>
        /// The device context state is saved and restored around the drawing, so changes made by a
        /// DrawTab handler do not leak back to the window.
        /// </summary>
        [MessageMethodAttribute(48171)]
        public virtual void CNDrawItem(ref TWMDrawItem Message)
        {
            tagDRAWITEMSTRUCT drawItem = Message.DrawItemStruct;
            int saveIndex = Elrevia.Vcl.Units.Windows.SaveDC(drawItem.hDC);
            FCanvas.Lock();
            try
            {
                FCanvas.Handle = drawItem.hDC;
                FCanvas.Font = Font;
                FCanvas.Brush = Brush;
                // Bit 1 of the item state is passed on as the Active flag.
                DrawTab((int)drawItem.itemID, drawItem.rcItem, (drawItem.itemState & 1u) != 0u);
            }
            finally
            {
                // The borrowed handle is detached before unlocking, so FCanvas never keeps a
                // context that belongs to this one draw message.
                FCanvas.Handle = IntPtr.Zero;
                FCanvas.Unlock();
                Elrevia.Vcl.Units.Windows.RestoreDC(drawItem.hDC, saveIndex);
            }
            Message.Result = (IntPtr)1;
        }

        /// <summary>
        /// Runs the default adjustment, then caches the resulting rect for side or bottom tabs when
        /// Larger is zero.
        /// </summary>
        [MessageMethodAttribute(4904)]
        public virtual void TCMAdjustRect(ref TTCMAdjustRect Message)
        {
            try
            {
                object msg = Message;
                DefaultHandler(ref msg);
                Message = msg as TTCMAdjustRect;
                if (TabPosition != TTabPosition.tpTop && Message.Larger == (LongBool)0)
                    FSavedAdjustRect = Message.Prc;
            }
            catch (Exception)
            {
                // If default handling throws, the last cached rect is returned so the display rect
                // stays usable.
                Message.Prc = FSavedAdjustRect;
            }
        }

        [MessageMethodAttribute(85)]
        public virtual void WMNotifyFormat(ref TWMNotifyFormat Message)
        {
            // The format question is answered by DefWindowProc and not by the control's own
            // default handling.
            Message.Result = Elrevia.Vcl.Units.Windows.DefWindowProc(Handle, Message.Msg, Message.From, Message.Command);
        }

        [MessageMethodAttribute(5)]
        public virtual void WMSize(ref TWMSize Message)
        {
            base.WMSize(ref Message);
            // After base sizing, the whole window is redrawn with flags 5 so the tabs and page
            // area repaint at the new size.
            Elrevia.Vcl.Units.Windows.RedrawWindow(Handle, IntPtr.Zero, IntPtr.Zero, 5u);
        }
        
        // Protected Instance Methods
        protected internal override void AdjustClientRect(ref TRect Rect)
        {
            // The incoming rect is replaced by the page area, so aligned children sit below or
            // beside the tabs and not over them.
            Rect = DisplayRect;
            base.AdjustClientRect(ref Rect);
        }

        protected internal virtual bool CanChange()
        {
            // Starts at true, and an OnChanging handler may set it to false to veto the switch.
            bool result = true;
            if (FOnChanging != null)
                FOnChanging.Invoke(this, ref result);
            return result;
        }

        /// <summary>
        /// Every tab is shown by default. CMDialogChar asks this before switching tabs by keyboard
        /// accelerator.
        /// </summary>
        protected internal virtual bool CanShowTab(int TabIndex)
        {
            return true;
        }

        protected internal virtual void Change()
        {
            if (FOnChange != null)
                FOnChange.Invoke(this);
        }

        /// <summary>
        /// The common control is initialised before the base parameters are built. The window is
        /// then subclassed from the native SysTabControl32 class.
        /// </summary>
        protected internal override void CreateParams(ref TCreateParams Params)
        {
            Elrevia.Vcl.Units.ComCtrls.InitCommonControl(8);
            base.CreateParams(ref Params);
            CreateSubClass(ref Params, "SysTabControl32");
            // Alignment bits are picked from tables indexed by right-to-left use and tab position,
            // by tab style and by ragged-right. The other flags below are added only when their
            // field is set.
            Params.Style = Params.Style | 33554432u
                | gs.AlignStyles[UseRightToLeftAlignment() ? 1 : 0, (int)FTabPosition]
                | gs.TabStyles[(int)FStyle]
                | gs.RRStyles[FRaggedRight ? 1 : 0];
            if (!TabStop)
                Params.Style = Params.Style | 32768u;
            if (FMultiLine)
                Params.Style = Params.Style | 512u;
            if (FMultiSelect)
                Params.Style = Params.Style | 4u;
            // Owner-draw and hot-track bits are held back while component-state bit 16 is set.
            if (FOwnerDraw && ((int)TComponentHelper.get_ComponentState(this) & 16) == 0)
                Params.Style = Params.Style | 8192u;
            // Any nonzero tab width adds a style bit, which is why SetTabWidth rebuilds when the
            // width moves to or from zero.
            if (FTabSize.X != 0)
                Params.Style = Params.Style | 1024u;
            if (FHotTrack && ((int)TComponentHelper.get_ComponentState(this) & 16) == 0)
                Params.Style = Params.Style | 64u;
            if (FScrollOpposite)
                Params.Style = Params.Style | 1u;
            // The low two window-class style bits are cleared and bit 8 is set.
            Params.WindowClass.style = (Params.WindowClass.style & ~3u) | 8u;
        }

        [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
        protected internal override void CreateWnd()
        {
            base.CreateWnd();
            // A new window starts with no settings, so the image list and tab size are sent to it
            // again.
            if (Images != null && Images.HandleAllocated())
                Perform(4867u, IntPtr.Zero, Images.Handle);
            if (FTabSize.X != 0 || FTabSize.Y != 0)
                UpdateTabSize();
            // Tabs kept in FSaveTabs are copied back into the new window along with the saved
            // index. The copy is then freed, so GetTabs returns to FTabs.
            if (FSaveTabs != null)
            {
                FTabs.Assign(FSaveTabs);
                SetTabIndex(FSaveTabIndex);
                FSaveTabs.Free();
                FSaveTabs = null;
            }
        }

        /// <summary>
        /// An OnDrawTab handler draws the tab. Without one, the tab rect is just filled with the
        /// canvas brush.
        /// </summary>
        protected internal virtual void DrawTab(int TabIndex, [In] TRect Rect, bool Active)
        {
            if (FOnDrawTab != null)
                FOnDrawTab.Invoke(this, TabIndex, Rect, Active);
            else
                FCanvas.FillRect(Rect);
        }

        /// <summary>
        /// Tab N uses image N by default. For example, tab 3 gets image 3 unless OnGetImageIndex
        /// changes the value.
        /// </summary>
        protected internal virtual int GetImageIndex(int TabIndex)
        {
            int result = TabIndex;
            if (FOnGetImageIndex != null)
                FOnGetImageIndex.Invoke(this, TabIndex, ref result);
            return result;
        }

        protected internal override void Loaded()
        {
            base.Loaded();
            // Tab images are refreshed after loading, because the image list may have been
            // assigned while loading was still going on.
            if (Images != null)
                UpdateTabImages();
        }

        protected internal TRect DisplayRect
        {
            get { return GetDisplayRect(); }
        }

        protected internal bool HotTrack
        {
            get { return FHotTrack; }
            set { SetHotTrack(value); }
        }

        protected internal TCustomImageList Images
        {
            get { return FImages; }
            set { SetImages(value); }
        }

        protected internal bool MultiLine
        {
            get { return FMultiLine; }
            set { SetMultiLine(value); }
        }

        protected internal bool MultiSelect
        {
            get { return FMultiSelect; }
            set { SetMultiSelect(value); }
        }

        protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            // Setting Images to null goes through SetImages, which unregisters the link and
            // detaches the list from the window.
            if (Operation == TOperation.opRemove && object.Equals(AComponent, Images))
                Images = null;
        }

        /// <summary>
        /// The index is sent to the window only when component-state bit 8 is clear. Otherwise the
        /// call does nothing.
        /// </summary>
        protected internal virtual void SetTabIndex(int Value)
        {
            if (((int)TComponentHelper.get_ComponentState(this) & 8) == 0)
                Elrevia.Vcl.Units.Windows.SendMessage(Handle, 4876u, (IntPtr)Value, IntPtr.Zero);
        }

        protected internal bool OwnerDraw
        {
            get { return FOwnerDraw; }
            set { SetOwnerDraw(value); }
        }

        protected internal bool RaggedRight
        {
            get { return FRaggedRight; }
            set { SetRaggedRight(value); }
        }

        protected internal bool ScrollOpposite
        {
            get { return FScrollOpposite; }
            set { SetScrollOpposite(value); }
        }

        protected internal TTabStyle Style
        {
            get { return FStyle; }
            set { SetStyle(value); }
        }

        protected internal short TabHeight
        {
            get { return FTabSize.Y; }
            set { SetTabHeight(value); }
        }

        protected internal int TabIndex
        {
            get { return GetTabIndex(); }
            set { SetTabIndex(value); }
        }

        protected internal TTabPosition TabPosition
        {
            get { return FTabPosition; }
            set { SetTabPosition(value); }
        }

        protected internal TStrings Tabs
        {
            get { return GetTabs(); }
            set { SetTabs(value); }
        }

        protected internal short TabWidth
        {
            get { return FTabSize.X; }
            set { SetTabWidth(value); }
        }

        /// <summary>
        /// Each event holds a single handler, so adding one replaces the old one. Removing clears
        /// the slot only when the same delegate is given.
        /// </summary>
        [BrowsableAttribute(false)]
        protected internal event TNotifyEvent OnChange
        {
            // Methods
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnChange(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (get_OnChange() == value) set_OnChange(null); }
        }

        [BrowsableAttribute(false)]
        protected internal event TTabChangingEvent OnChanging
        {
            // Methods
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnChanging(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (get_OnChanging() == value) set_OnChanging(null); }
        }

        [BrowsableAttribute(false)]
        protected internal event TDrawTabEvent OnDrawTab
        {
            // Methods
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnDrawTab(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (get_OnDrawTab() == value) set_OnDrawTab(null); }
        }

        [BrowsableAttribute(false)]
        protected internal event TTabGetImageEvent OnGetImageIndex
        {
            // Methods
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnGetImageIndex(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (get_OnGetImageIndex() == value) set_OnGetImageIndex(null); }
        }
        
        // Protected Internal Methods
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TNotifyEvent get_OnChange()
        {
            return FOnChange;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnChange(TNotifyEvent Value)
        {
            FOnChange = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TTabChangingEvent get_OnChanging()
        {
            return FOnChanging;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnChanging(TTabChangingEvent Value)
        {
            FOnChanging = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TDrawTabEvent get_OnDrawTab()
        {
            return FOnDrawTab;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnDrawTab(TDrawTabEvent Value)
        {
            FOnDrawTab = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TTabGetImageEvent get_OnGetImageIndex()
        {
            return FOnGetImageIndex;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnGetImageIndex(TTabGetImageEvent Value)
        {
            FOnGetImageIndex = Value;
        }
        
        // Instance Constructors
        public TCustomTabControl(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            // Sets the default size, tab stop and control style. It then creates the owned tab
            // list, canvas and image change link, each tied back to this control.
            Width = 289;
            Height = 193;
            TabStop = true;
            ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csDoubleClicks | TControlStyle.csPannable;
            FTabs = new go();
            ((go)FTabs).FTabControl = this;
            FCanvas = new TControlCanvas();
            ((TControlCanvas)FCanvas).Control = this;
            FImageChangeLink = new TChangeLink();
            // Image list changes are routed to ImageListChange, so the window always shows the
            // current image handle.
            FImageChangeLink.set_OnChange(new TNotifyEvent(ImageListChange));
        }
        
        // Instance Methods
        public override void Dispose()
        {
            // Disposed_ makes repeated calls do nothing. Each owned object is freed and its field
            // set to null before base disposal.
            if (!Disposed_)
            {
                object canvas = FCanvas;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref canvas);
                FCanvas = canvas as TCanvas;
                object tabs = FTabs;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tabs);
                FTabs = tabs as TStrings;
                object saveTabs = FSaveTabs;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref saveTabs);
                FSaveTabs = saveTabs as TStringList;
                object changeLink = FImageChangeLink;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref changeLink);
                FImageChangeLink = changeLink as TChangeLink;
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Returns -1 for points outside the client area without asking the window. Points inside
        /// get the index of the tab under them from the window's hit test.
        /// </summary>
        public int IndexOfTabAt(int X, int Y)
        {
            int result = -1;
            tagTCHITTESTINFO hitTestInfo = default(tagTCHITTESTINFO);
            if (Elrevia.Vcl.Units.Types.PtInRect(ClientRect, Elrevia.Vcl.Units.Types.Point(X, Y)))
            {
                hitTestInfo.pt.X = X;
                hitTestInfo.pt.Y = Y;
                result = Elrevia.Vcl.Units.CommCtrl.TabCtrl_HitTest(Handle, hitTestInfo);
            }
            return result;
        }

        /// <summary>
        /// An empty set means the point is outside the client area. A failed hit test inside the
        /// area gives htNowhere.
        /// </summary>
        public THitTests GetHitTestInfoAt(int X, int Y)
        {
            THitTests result = 0;
            tagTCHITTESTINFO hitTestInfo = default(tagTCHITTESTINFO);
            if (Elrevia.Vcl.Units.Types.PtInRect(ClientRect, Elrevia.Vcl.Units.Types.Point(X, Y)))
            {
                hitTestInfo.pt.X = X;
                hitTestInfo.pt.Y = Y;
                if (Elrevia.Vcl.Units.CommCtrl.TabCtrl_HitTest(Handle, hitTestInfo) != -1)
                {
                    if ((hitTestInfo.flags & 1u) != 0u)
                        result |= THitTests.htNowhere;
                    // When both label and icon bits are set, only htOnItem is reported. For
                    // example, flags 6 give htOnItem, while flags 2 give htOnItem plus htOnIcon.
                    if ((hitTestInfo.flags & 6u) == 6u)
                    {
                        result |= THitTests.htOnItem;
                    }
                    else
                    {
                        if ((hitTestInfo.flags & 6u) != 0u)
                            result |= THitTests.htOnItem;
                        if ((hitTestInfo.flags & 2u) != 0u)
                            result |= THitTests.htOnIcon;
                        if ((hitTestInfo.flags & 4u) != 0u)
                            result |= THitTests.htOnLabel;
                    }
                }
                else
                {
                    result = THitTests.htNowhere;
                }
            }
            return result;
        }

        /// <summary>
        /// The window fills in the rect of the tab at Index. It starts zeroed, so the result stays
        /// empty if nothing is filled in.
        /// </summary>
        public TRect TabRect(int Index)
        {
            TRect result = default(TRect);
            Elrevia.Vcl.Units.CommCtrl.TabCtrl_GetItemRect(Handle, Index, ref result);
            return result;
        }

        /// <summary>
        /// The row count comes from the live window and depends on the current multi-line layout.
        /// </summary>
        public int RowCount()
        {
            return Elrevia.Vcl.Units.CommCtrl.TabCtrl_GetRowCount(Handle);
        }
        
        // Properties
        [BrowsableAttribute(false)]
        public TCanvas Canvas
        {
            get { return FCanvas; }
        }

        [BrowsableAttribute(false)]
        public bool TabStop
        {
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }

        /// <summary>
        /// The ComCtrls unit is initialised before this class is used.
        /// </summary>
        static TCustomTabControl()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
        }
    }
}
