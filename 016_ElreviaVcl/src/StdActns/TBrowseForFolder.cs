/*
 * Runs the Windows shell folder browser as an action and reports the chosen path. ExecuteTarget
 * fills a browse-info record from RootDir, DialogCaption and BrowseOptions, hands the shell a
 * callback delegate, and calls SHBrowseForFolder while task windows are disabled and the error
 * mode is swapped. While the dialog is open, the shell calls BrowseCallback, which sends codes 3
 * and 4 to DoValidate and all others to DoCallback; those defer to the single OnValidate and
 * OnCallback handlers. On return, a non-zero item list becomes Folder before DoAccept runs, and a
 * zero one triggers DoCancel.
 */
namespace Elrevia.Vcl.StdActns {
    using Elrevia.Delphi;
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Vcl;
    using System.ComponentModel;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.ActnList;
    using static Elrevia.Vcl.Dialogs.Unit;
    using static Elrevia.Vcl.StrUtils.Unit;
    
    
    /// <summary>
    /// Represents the Delphi class TBrowseForFolder.
    /// </summary>
    public partial class TBrowseForFolder : Elrevia.Vcl.StdActns.TCommonDialogAction {
        
        /// <summary>
        /// ExecuteTarget reads this bit set three times: to build the shell flags, to decide on COM
        /// setup before the call, and to decide on CoUninitialize after it. Keep it unchanged while
        /// the dialog is open so the last two checks agree.
        /// </summary>
        internal TBrowseOptions browseOptions;
        /// <summary>
        /// Used in both directions. DoCallback reads it to send an initial selection when the
        /// dialog starts, and ExecuteTarget overwrites it with the chosen path on accept. A
        /// cancelled browse leaves the previous value in place.
        /// </summary>
        internal string folder;
        /// <summary>
        /// Each of these two fields holds at most one handler, because the event add accessors
        /// replace rather than combine; a second subscriber displaces the first.
        /// </summary>
        internal Elrevia.Vcl.StdActns.TBrowseForFolderCallbackEvent onCallback;
        internal Elrevia.Vcl.StdActns.TBrowseForFolderCallbackEvent onValidate;
        /// <summary>
        /// ExecuteTarget parses it through the desktop folder only when it is non-empty. Null and
        /// "" both leave the browse root at IntPtr.Zero.
        /// </summary>
        internal string rootDir;
        /// <summary>
        /// Holds the raw caption as stored; GetDialogCaption substitutes Caption when this is null
        /// or empty.
        /// </summary>
        internal string dialogCaption;
        /// <summary>
        /// Created once from BrowseCallback and kept in this field. The delegate handed to native
        /// code therefore stays reachable from this object and is reused across executions instead
        /// of being rebuilt each time.
        /// </summary>
        internal Elrevia.Vcl.ShlObj.BFFCALLBACK callback;

        /// <summary>
        /// Example: with dialogCaption null and Caption "Pick", the result is "Pick". With
        /// dialogCaption "Target", the result is "Target" whatever Caption holds.
        /// </summary>
        internal string GetDialogCaption() {
            var result = dialogCaption;
            if ((result?.Length ?? 0) == 0)
                result = Caption;
            return result;
        }

        /// <summary>
        /// The shell calls this entry point during SHBrowseForFolder. Only message codes 3 and 4
        /// reach DoValidate; every other code, including 1, which DoCallback uses for positioning,
        /// goes to DoCallback. lParam and lpData pass through untouched.
        /// </summary>
        internal int BrowseCallback([Elrevia.Vcl.Windows.HWND] uint wnd, uint msg, int lParam, int lpData) {
            if (((msg == 3) || (msg == 4)))
                return DoValidate(wnd, msg, lParam, lpData);
            else
                return DoCallback(wnd, msg, lParam, lpData);
        }

        /// <summary>
        /// Returns null. ExecuteTarget never touches FDialog and drives the shell call directly, so
        /// no dialog component class is named here.
        /// </summary>
        [return: TAliasTypeAttribute(typeof(Elrevia.Vcl.StdActns.TCommonDialogClass))]
        protected internal override Elrevia.Vcl.Dialogs.TCommonDialog.iw GetDialogClass() {
            return null;
        }

        /// <summary>
        /// Extra work happens only for code 1: the dialog window is moved and, if Folder is set,
        /// the initial selection is sent. The handler, if any, then sees Result starting at 0 and
        /// may change it; with no handler, 0 is returned.
        /// </summary>
        protected internal int DoCallback([Elrevia.Vcl.Windows.HWND] uint Wnd, uint uMsg, int lParam, int lpData) {
            Elrevia.Vcl.Forms.TMonitor Monitor;
            int Result = 0;
            Types.TRect R = default(Types.TRect);
            if ((uMsg == 1)) {
                // The monitor is chosen from the application's main form, not from the dialog,
                // with the nearest monitor as fallback. This step requires Application.MainForm to
                // be assigned.
                Monitor = Elrevia.Vcl.Forms.Unit.Screen.MonitorFromWindow((int)(Elrevia.Vcl.Forms.Unit.Application.MainForm.Handle), Elrevia.Vcl.Forms.TMonitorDefaultTo.mdNearest);
                Elrevia.Vcl.Windows.Unit.GetWindowRect(Wnd, out R);
                // Centres the dialog by integer division on the monitor size and the dialog size
                // read from GetWindowRect; the offsets come from sizes only. Example: a 1920x1080
                // monitor and a 400x300 dialog give x = (1920 - 400) / 2 = 760 and y = (1080 -
                // 300) / 2 = 390. The width and height arguments are 0 and the flags value 5 is
                // passed as given.
                Elrevia.Vcl.Windows.Unit.SetWindowPos(Wnd, 0, ((Monitor.Width 
                                - (R.Right - R.Left)) 
                                / 2), ((Monitor.Height 
                                - (R.Bottom - R.Top)) 
                                / 2), 0, 0, 5);
                // CompareStr against "" skips the message when no folder has been set.
                if ((Elrevia.Delphi.Units.System.CompareStr(folder, "") != 0)) {
                    // The message code follows Marshal.SystemDefaultCharSize: 1126 when it is one
                    // byte and 1127 otherwise, so the code sent matches the width of the folder
                    // text.
                    if ((Marshal.SystemDefaultCharSize == 1))
                        Elrevia.Vcl.Messages.Unit.SendTextMessage(Wnd, 1126, 1, folder);
                    else
                        Elrevia.Vcl.Messages.Unit.SendTextMessage(Wnd, 1127, 1, folder);
                }
            }
            if ((this.onCallback != null))
                this.onCallback(this, Wnd, uMsg, lParam, lpData, ref Result);
            else
                Result = 0;
            return Result;
        }

        /// <summary>
        /// Same contract as DoCallback without the window work. Result starts at 0, the OnValidate
        /// handler may set it, and with no handler 0 is returned.
        /// </summary>
        protected internal int DoValidate([Elrevia.Vcl.Windows.HWND] uint Wnd, uint uMsg, int lParam, int lpData) {
            int Result = default(int);
            if ((this.onValidate != null))
                this.onValidate(this, Wnd, uMsg, lParam, lpData, ref Result);
            else
                Result = 0;
            return Result;
        }
        
        /// <summary>
        /// Executes the action component.
        /// </summary>
        /// <param name="Target">Target object</param>
        public override void ExecuteTarget(object Target) {
            TBrowseForFolderOption I;
            object DisableWnd;
            uint ErrorMode;
            IntPtr IDList;
            Elrevia.Vcl.ShlObj._browseinfo BrowseInfo = default;
            char[] DisplayName = new char[261];
            char[] TempPath = new char[261];
            IntPtr ItemIDList;
            // Cleared first, so if SHGetMalloc fails and the body is skipped, the action reports
            // false. In that case neither DoAccept nor DoCancel runs.
            FExecuteResult = false;
            // BeforeExecute fires before any shell call, so a handler can still change RootDir,
            // DialogCaption, Folder or BrowseOptions for this run.
            if ((FBeforeExecute != null))
                FBeforeExecute(this);
            Elrevia.Vcl.ActiveX.IMalloc Malloc = default(Elrevia.Vcl.ActiveX.IMalloc);
            Elrevia.Vcl.ShlObj.IShellFolder Root = default(Elrevia.Vcl.ShlObj.IShellFolder);
            // The shell allocator obtained here later frees the item list the dialog returns, so
            // the whole browse is skipped when it cannot be obtained.
            if (((Elrevia.Vcl.ShlObj.Unit.SHGetMalloc(ref Malloc) == 0) 
                        && (Malloc != null))) {
                // Unmanaged buffer of 260 characters at the platform's default character width, so
                // PtrToStringAuto later reads it with the same width. The outer finally frees it
                // on every path, including exceptions.
                IntPtr pDisplayName = Marshal.AllocHGlobal(260 * Marshal.SystemDefaultCharSize);
                try {
                    ItemIDList = System.IntPtr.Zero;
                    string initial = this.rootDir;
                    // With RootDir set, the desktop folder parses it, relative to the application
                    // window, into ItemIDList, which becomes the browse root. Otherwise ItemIDList
                    // stays IntPtr.Zero.
                    if ((initial?.Length ?? 0) != 0) {
                        uint Eaten = default(uint);
                        uint Attributes = default(uint);
                        Elrevia.Vcl.ShlObj.Unit.SHGetDesktopFolder(ref Root);
                        Root.ParseDisplayName(Elrevia.Vcl.Forms.Unit.Application.Handle, IntPtr.Zero, initial, out Eaten, out ItemIDList, ref Attributes);
                    }
                    // Lazy creation keeps a single delegate instance for the object's lifetime.
                    if ((this.callback == null))
                        this.callback = this.BrowseCallback;
                    BrowseInfo.hwndOwner = Elrevia.Vcl.Forms.Unit.Application.Handle;
                    BrowseInfo.pidlRoot = ItemIDList;
                    BrowseInfo.pszDisplayName = pDisplayName;
                    // Read through the property, so an empty DialogCaption shows Caption.
                    BrowseInfo.lpszTitle = this.DialogCaption;
                    BrowseInfo.lpfn = this.callback;
                    // lParam is 0, so the lpData each callback receives carries nothing from this
                    // object. Handlers identify the action through their first argument instead.
                    BrowseInfo.lParam = 0;
                    // Maps each option bit to a shell flag through the cz.a table. Ordinals from
                    // bifBrowseForComputer up to 15 are tested as 1 << ordinal against the options
                    // read as a 16-bit value. Example: an option at ordinal 3 tests mask 8 and, if
                    // it is set, ORs cz.a[3] into ulFlags. Bits outside that range are never
                    // looked at.
                    I = TBrowseForFolderOption.bifBrowseForComputer;
                    do {
                        if ((((ushort)this.BrowseOptions & (1 << (byte)(I))) != 0))
                            BrowseInfo.ulFlags = (BrowseInfo.ulFlags | cz.a[((byte)(I))]);
                        I = ((TBrowseForFolderOption)((I + 1)));
                    } while ((byte)I < 16);
                    // When bifUseNewUI is set, bit 0x40 is dropped from ulFlags if the thread is
                    // not a single-threaded apartment or if CoInitializeEx returns -2147417850.
                    // The dialog is then requested without that bit.
                    if (((this.BrowseOptions 
                                & TBrowseOptions.bifUseNewUI) 
                                != 0)) {
                        if (((System.Threading.Thread.CurrentThread.ApartmentState != System.Threading.ApartmentState.STA) 
                                    || (Elrevia.Vcl.ActiveX.Unit.CoInitializeEx(IntPtr.Zero, 2) == -2147417850)))
                            BrowseInfo.ulFlags = (BrowseInfo.ulFlags & ~0x00000040u);
                    }
                    // Task windows are disabled and the error mode is replaced for the duration of
                    // the modal call. The inner finally restores the error mode first and then
                    // re-enables the windows, even if SHBrowseForFolder throws.
                    try {
                        DisableWnd = Elrevia.Vcl.Forms.Unit.DisableTaskWindows(0);
                        ErrorMode = Elrevia.Vcl.Windows.Unit.SetErrorMode(1);
                        try {
                            IDList = Elrevia.Vcl.ShlObj.Unit.SHBrowseForFolder(ref BrowseInfo);
                        } 
                        finally {
                            Elrevia.Vcl.Windows.Unit.SetErrorMode(ErrorMode);
                            Elrevia.Vcl.Forms.Unit.EnableTaskWindows(DisableWnd);
                        }
                    } 
                    finally {
                        // Runs whenever bifUseNewUI is set on an STA thread, matching the
                        // CoInitializeEx call made under the same condition earlier. It sits in
                        // the outer finally, so it runs even if disabling the windows or the
                        // browse call throws.
                        if ((((this.BrowseOptions 
                                        & TBrowseOptions.bifUseNewUI) 
                                        != 0) 
                                    && (System.Threading.Thread.CurrentThread.ApartmentState == System.Threading.ApartmentState.STA)))
                            Elrevia.Vcl.ActiveX.Unit.CoUninitialize();
                    }
                    // Only a non-zero item list counts as a choice; cancelling the dialog yields
                    // zero.
                    FExecuteResult = (IDList != IntPtr.Zero);
                    if (FExecuteResult) {
                        // The path is copied into pDisplayName, the same buffer the dialog used
                        // for the display name. The item list is then released through the shell
                        // allocator before the string is read.
                        Elrevia.Vcl.ShlObj.Unit.SHGetPathFromIDList(IDList, pDisplayName);
                        Malloc.Free(IDList);
                        // Folder is updated before DoAccept, so OnAccept handlers read the new
                        // path. On cancel, Folder keeps its prior value.
                        this.folder = Marshal.PtrToStringAuto(pDisplayName);
                        DoAccept();
                    }
                    else
                        DoCancel();
                } 
                finally {
                    Marshal.FreeHGlobal(pDisplayName);
                }
            }
        }

        /// <summary>
        /// Represents the Delphi property Property:TBrowseForFolder.Folder.
        /// </summary>
        [BrowsableAttribute(false)]
        public string Folder {
            // Not shown in the designer. Set it before execution to preselect a folder, and read
            // it after acceptance to get the result.
            get {
                return folder;
            }
            set {
                folder = value;
            }
        }
        
		/// <summary>
		/// Represents the Delphi property Property:TBrowseForFolder.Caption.
		/// </summary>
        [BrowsableAttribute(true)]
        public new string Caption {
            // Re-declared with new only to carry BrowsableAttribute(true). It forwards to base,
            // and GetDialogCaption reads it as the fallback title.
            get {
                return base.Caption;
            }
            [param: In]
            set {
                base.Caption = value;
            }
        }

		/// <summary>
		/// Represents the Delphi property Property:TBrowseForFolder.DialogCaption.
		/// </summary>
        [BrowsableAttribute(true)]
        public string DialogCaption {
            // Returns the resolved value, so reading it never exposes an empty dialogCaption while
            // Caption is set. The setter stores the raw value, so assigning null or "" brings the
            // fallback back.
            get {
                return this.GetDialogCaption();
            }
            set {
                dialogCaption = value;
            }
        }

		/// <summary>
		/// Represents the Delphi property Property:TBrowseForFolder.BrowseOptions.
		/// </summary>
        [BrowsableAttribute(true)]
        public Elrevia.Vcl.StdActns.TBrowseOptions BrowseOptions {
            get {
                return this.browseOptions;
            }
            [param: In]
            set {
                this.a(value);
            }
        }

        /// <summary>
        /// Represents the Delphi property Property:TBrowseForFolder.Enabled.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)(-1))]
        public new bool Enabled {
            // Like the other re-declared members below, this hides the base member with new. A
            // caller holding a TCommonDialogAction reference bypasses this accessor, which matters
            // only if logic is ever added here.
            get {
                return base.Enabled;
            }
            set {
                base.Enabled = value;
            }
        }

        /// <summary>
        /// Represents the Delphi property Property:TBrowseForFolder.HelpContext.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(0)]
        public new Elrevia.Vcl.Classes.THelpContext HelpContext {
            get {
                return base.HelpContext;
            }
            set {
                base.HelpContext = value;
            }
        }

        /// <summary>
        /// Represents the Delphi property Property:TBrowseForFolder.HelpKeyword.
        /// </summary>
        [BrowsableAttribute(true)]
        public new string HelpKeyword {
            get {
                return base.HelpKeyword;
            }
            [param: In]
            set {
                base.HelpKeyword = value;
            }
        }

        /// <summary>
        /// Represents the Delphi property Property:TBrowseForFolder.HelpType.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)0)]
        public new Elrevia.Vcl.Classes.THelpType HelpType {
            get {
                return base.HelpType;
            }
            set {
                base.HelpType = value;
            }
        }

        /// <summary>
        /// Represents the Delphi property Property:TBrowseForFolder.Hint.
        /// </summary>
        [BrowsableAttribute(true)]
        public new string Hint {
            get {
                return base.Hint;
            }
            [param: In]
            set {
                base.Hint = value;
            }
        }

        /// <summary>
        /// Represents the Delphi property Property:TBrowseForFolder.ImageIndex.
        /// </summary>
        [BrowsableAttribute(true)]
        [Elrevia.Vcl.ImgList.TImageIndex()]
        [DefaultValueAttribute(- 1)]
        public new int ImageIndex {
            // The TImageIndex attribute is applied to the property, the getter's return value and
            // the setter's parameter alike. Values pass to base unchanged.
            [return: Elrevia.Vcl.ImgList.TImageIndex()]
            get {
                return base.ImageIndex;
            }
            [param: Elrevia.Vcl.ImgList.TImageIndex()]
            set {
                base.ImageIndex = value;
            }
        }

		/// <summary>
		/// Represents the Delphi property Property:TBrowseForFolder.RootDir.
		/// </summary>
        [BrowsableAttribute(true)]
        public string RootDir {
            // Read once per ExecuteTarget call, so changing it while the dialog is open has no
            // effect on that run.
            get {
                return rootDir;
            }
            set {
                rootDir = value;
            }
        }

        /// <summary>
        /// Represents the Delphi property Property:TBrowseForFolder.ShortCut.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)0)]
        public new Elrevia.Vcl.Classes.TShortCut ShortCut {
            get {
                return base.ShortCut;
            }
            set {
                base.ShortCut = value;
            }
        }

        /// <summary>
        /// Represents the Delphi property IndexedProperty:TBrowseForFolder.SecondaryShortCuts.
        /// </summary>
        public new Elrevia.Vcl.ActnList.TShortCutList get_SecondaryShortCuts() {
            // SecondaryShortCuts is exposed as explicit get_, set_ and stored_ methods rather than
            // as a property; all three forward to base.
            return base.SecondaryShortCuts;
        }
        
        /// <summary>
        /// Represents the Delphi property IndexedProperty:TBrowseForFolder.SecondaryShortCuts.
        /// </summary>
        public new void set_SecondaryShortCuts([In] Elrevia.Vcl.ActnList.TShortCutList Value) {
            base.SecondaryShortCuts = Value;
        }
        
        /// <summary>
        /// Represents the Delphi IndexedProperty stored:TBrowseForFolder.SecondaryShortCuts.
        /// </summary>
        public new System.Boolean stored_SecondaryShortCuts() {
            return base.stored_SecondaryShortCuts();
        }

        /// <summary>
        /// Represents the Delphi property Property:TBrowseForFolder.Visible.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)(-1))]
        public new bool Visible {
            get {
                return base.Visible;
            }
            set {
                base.Visible = value;
            }
        }

        /// <summary>
        /// Represents the Delphi property IndexedProperty:TBrowseForFolder.BeforeExecute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Classes.TNotifyEvent get_BeforeExecute() {
            // Synchronized on an instance method locks on this instance for the call. The get,
            // set, add and remove members of the same object therefore run one at a time.
            return base.get_BeforeExecute();
        }
        
        /// <summary>
        /// Represents the Delphi property IndexedProperty:TBrowseForFolder.BeforeExecute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_BeforeExecute([In] Elrevia.Vcl.Classes.TNotifyEvent Value) {
            base.set_BeforeExecute(Value);
        }
        
        /// <summary>
        /// Represents the Delphi event TBrowseForFolder.BeforeExecute.
        /// </summary>
        public new event Elrevia.Vcl.Classes.TNotifyEvent BeforeExecute {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                base.BeforeExecute += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                base.BeforeExecute -= value;
            }
        }

        /// <summary>
        /// Represents the Delphi property IndexedProperty:TBrowseForFolder.OnCallback.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.StdActns.TBrowseForFolderCallbackEvent get_OnCallback() {
            return this.onCallback;
        }
        
        /// <summary>
        /// Represents the Delphi property IndexedProperty:TBrowseForFolder.OnCallback.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnCallback([In] Elrevia.Vcl.StdActns.TBrowseForFolderCallbackEvent Value) {
            this.onCallback = Value;
        }
        
        /// <summary>
        /// Represents the Delphi event TBrowseForFolder.OnCallback.
        /// </summary>
        public event Elrevia.Vcl.StdActns.TBrowseForFolderCallbackEvent OnCallback {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Add assigns rather than combines. Subscribing a second handler silently replaces
                // the first, and OnCallback invokes at most one delegate.
                this.set_OnCallback(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // Removal compares references, so only the exact delegate instance currently
                // stored clears the handler. A different instance of the same method, or any other
                // handler, leaves it in place.
                if (((object)this.get_OnCallback() == (object)value))
                    this.set_OnCallback(null);
            }
        }

        /// <summary>
        /// Represents the Delphi property IndexedProperty:TBrowseForFolder.OnValidate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.StdActns.TBrowseForFolderCallbackEvent get_OnValidate() {
            // Same single-handler rules as OnCallback; the value returned here is what DoValidate
            // invokes for message codes 3 and 4.
            return this.onValidate;
        }
        
        /// <summary>
        /// Represents the Delphi property IndexedProperty:TBrowseForFolder.OnValidate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnValidate([In] Elrevia.Vcl.StdActns.TBrowseForFolderCallbackEvent Value) {
            this.onValidate = Value;
        }
        
        /// <summary>
        /// Represents the Delphi event TBrowseForFolder.OnValidate.
        /// </summary>
        public event Elrevia.Vcl.StdActns.TBrowseForFolderCallbackEvent OnValidate {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.set_OnValidate(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                if (((object)this.get_OnValidate() == (object)value))
                    this.set_OnValidate(null);
            }
        }

        /// <summary>
        /// Represents the Delphi property IndexedProperty:TBrowseForFolder.OnAccept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Classes.TNotifyEvent get_OnAccept() {
            // Unlike OnCallback and OnValidate, OnAccept, OnCancel and OnHint forward add and
            // remove to the base event, so the combining rules of the base apply to them.
            return base.get_OnAccept();
        }
        
        /// <summary>
        /// Represents the Delphi property IndexedProperty:TBrowseForFolder.OnAccept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnAccept([In] Elrevia.Vcl.Classes.TNotifyEvent Value) {
            base.set_OnAccept(Value);
        }
        
        /// <summary>
        /// Represents the Delphi event TBrowseForFolder.OnAccept.
        /// </summary>
        public new event Elrevia.Vcl.Classes.TNotifyEvent OnAccept {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                base.OnAccept += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                base.OnAccept -= value;
            }
        }

        /// <summary>
        /// Represents the Delphi property IndexedProperty:TBrowseForFolder.OnCancel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Classes.TNotifyEvent get_OnCancel() {
            return base.get_OnCancel();
        }
        
        /// <summary>
        /// Represents the Delphi property IndexedProperty:TBrowseForFolder.OnCancel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnCancel([In] Elrevia.Vcl.Classes.TNotifyEvent Value) {
            base.set_OnCancel(Value);
        }
        
        /// <summary>
        /// Represents the Delphi event TBrowseForFolder.OnCancel.
        /// </summary>
        public new event Elrevia.Vcl.Classes.TNotifyEvent OnCancel {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                base.OnCancel += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                base.OnCancel -= value;
            }
        }

        /// <summary>
        /// Represents the Delphi property IndexedProperty:TBrowseForFolder.OnHint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.ActnList.THintEvent get_OnHint() {
            return base.get_OnHint();
        }
        
        /// <summary>
        /// Represents the Delphi property IndexedProperty:TBrowseForFolder.OnHint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnHint([In] Elrevia.Vcl.ActnList.THintEvent Value) {
            base.set_OnHint(Value);
        }
        
        /// <summary>
        /// Represents the Delphi event TBrowseForFolder.OnHint.
        /// </summary>
        public new event Elrevia.Vcl.ActnList.THintEvent OnHint {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                base.OnHint += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                base.OnHint -= value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TBrowseForFolder"/> class.
        /// </summary>
        /// <param name="AOwner">Component</param>
        public TBrowseForFolder(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
        }
    }
}
