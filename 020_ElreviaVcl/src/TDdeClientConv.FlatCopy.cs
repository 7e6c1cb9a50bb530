/*
 * Keeps the client end of one DDE conversation through the DDEML API, plus the advise links that
 * hand data to attached TDdeClientItem controls. OpenLink turns DdeService and DdeTopic into
 * string handles and connects through CreateDdeConv. If that fails it may launch a program and
 * retry, and on success it starts advise loops, raises OnOpen and pushes data to every link.
 * CloseLink undoes this and blanks both names. Conversation and string handles are held boxed and
 * also registered in the shared ddeMgr lists and client hash table. Poke, execute and request
 * calls all need an open conversation and no pending waited macro.
 */
namespace Elrevia.Vcl {
    using System;
    using Elrevia.Delphi;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using Elrevia.Vcl.Design.DesignIntf;
    using System.Runtime.InteropServices;
    
    
    [TUnitName("Elrevia.Vcl.DdeMan")]
    [RootDesignerSerializer("", "", false)]
    public partial class TDdeClientConv : System.ComponentModel.Component, System.IDisposable, IComponentLifecycle, IPersistent {
        
        /// <summary>
        /// Unboxes FConv, mapping a missing handle (null) to 0, so every caller tests the
        /// conversation with Conv != 0.
        /// </summary>
        internal int GetConv() {
            int Result;
            if ((FConv != null)) {
                Result = ((int)(FConv));
            }
            else {
                Result = 0;
            }
            return Result;
        }
        
        /// <summary>
        /// String handle for the service name, boxed in FHszApp; 0 means no handle has been
        /// created. The setter keeps the shared ddeMgr FStrings list in step with the field.
        /// </summary>
        internal int HszApp {
            get {
                int Result;
                if ((FHszApp != null)) {
                    Result = ((int)(FHszApp));
                }
                else {
                    Result = 0;
                }
                return Result;
            }
            [param: In()]
            set {
                // The old boxed handle leaves the shared list before the field changes, so
                // FStrings never keeps a handle this object no longer holds.
                if ((FHszApp != null)) {
                    Elrevia.Vcl.Units.DdeMan.ddeMgr.FResources.FStrings.Remove(FHszApp);
                }
                // Zero is stored as null rather than a boxed 0, matching the getter's null-to-0
                // mapping, and is not added to the shared list.
                if ((value == 0)) {
                    FHszApp = null;
                }
                else {
                    FHszApp = ((object)(value));
                    Elrevia.Vcl.Units.DdeMan.ddeMgr.FResources.FStrings.Add(FHszApp);
                }
            }
        }
        
        /// <summary>
        /// Same scheme as HszApp, for the topic name's string handle.
        /// </summary>
        internal int HszTopic {
            get {
                int Result;
                if ((FHszTopic != null)) {
                    Result = ((int)(FHszTopic));
                }
                else {
                    Result = 0;
                }
                return Result;
            }
            [param: In()]
            set {
                if ((FHszTopic != null)) {
                    Elrevia.Vcl.Units.DdeMan.ddeMgr.FResources.FStrings.Remove(FHszTopic);
                }
                if ((value == 0)) {
                    FHszTopic = null;
                }
                else {
                    FHszTopic = ((object)(value));
                    Elrevia.Vcl.Units.DdeMan.ddeMgr.FResources.FStrings.Add(FHszTopic);
                }
            }
        }

        /// <summary>
        /// Replaces the stored conversation handle and moves its registration in the shared
        /// FConvHandles list. It does not disconnect anything: CloseLink copies the handle and
        /// calls DdeDisconnect itself after SetConv(0).
        /// </summary>
        internal void SetConv(
                    [In()] int Value) {
            if ((FConv != null)) {
                Elrevia.Vcl.Units.DdeMan.ddeMgr.FResources.FConvHandles.Remove(FConv);
            }
            if ((Value == 0)) {
                FConv = null;
            }
            else {
                FConv = ((object)(Value));
                Elrevia.Vcl.Units.DdeMan.ddeMgr.FResources.FConvHandles.Add(FConv);
            }
        }
        
        internal void SetDdeService(
                    [In()] string Value) {
        }
        
        internal void SetDdeTopic(
                    [In()] string Value) {
        }

        /// <summary>
        /// Writes the field directly, with no reconnect. ReadLinkInfo, ChangeLink, SetLink and
        /// CloseLink use it to set or blank the name.
        /// </summary>
        internal void SetService(
                    [In()] string Value) {
            FDdeService = Value;
        }
        
        internal void SetTopic(
                    [In()] string Value) {
            FDdeTopic = Value;
        }
        
        /// <summary>
        /// Only acts on a real change. Switching to ddeAutomatic with both names non-empty opens
        /// the link at once; if OpenLink fails, an exception carrying the SDdeNoConnect resource
        /// string is raised. Because the assignment comes last, the mode then stays as it was. Any
        /// other switch just records the new mode and leaves an open link alone.
        /// </summary>
        internal void SetConnectMode(TDataMode NewMode) {
            if ((FConnectMode != NewMode)) {
                if ((NewMode == TDataMode.ddeAutomatic)) {
                    if (((DdeService != null) 
                                && (DdeService.Length > 0))) {
                        if (((DdeTopic != null) 
                                    && (DdeTopic.Length > 0))) {
                            if ((OpenLink() == false)) {
                                throw new System.Exception(Elrevia.Delphi.Units.System.LoadStr_(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SDdeNoConnect"));
                            }
                        }
                    }
                }
                FConnectMode = NewMode;
            }
        }
        
        /// <summary>
        /// On a real change, while a conversation is open, it reruns DataChange(0, 0) so every
        /// advise link stores data again.
        /// </summary>
        internal void SetFormatChars(bool NewFmt) {
            if ((FFormatChars != NewFmt)) {
                FFormatChars = NewFmt;
                if ((Conv != 0)) {
                    DataChange(0, 0);
                }
            }
        }
        
        /// <summary>
        /// Clears the wait flag that ExecuteMacro sets when waitFlg is true. Until this runs,
        /// PokeData, ExecuteMacro and RequestData all refuse to start.
        /// </summary>
        internal void XactComplete() {
            FWaitStat = false;
        }
        
        /// <summary>
        /// Raises OnClose (through Close) only when a conversation exists, then drops the stored
        /// handle and tells each advise link in list order. No DdeDisconnect happens here; that is
        /// why CloseLink captures the handle before calling this.
        /// </summary>
        internal void SrvrDisconnect() {
            if ((Conv != 0)) {
                Close();
            }
            SetConv(0);
            {
                System.UInt16 Idx;
                Idx = 0;
                while ((Idx < FItems.Count)) {
                    DdeAdviseLink Item;
                    Item = (FItems[Idx] as DdeAdviseLink);
                    Item.SrvrDisconnect();
                    Idx = ((ushort)((int)(Idx) + 1));
                }
            }
        }
        
        /// <summary>
        /// Calls StoreData(DdeDat) on every link whose HszItem equals hszIt, or on all links when
        /// hszIt is 0. OpenLink, SetLink and SetFormatChars call it with (0, 0), reaching every
        /// link.
        /// </summary>
        internal void DataChange(
                    [In()] int DdeDat, 
                    [In()] int hszIt) {
            {
                System.UInt16 I;
                I = 0;
                while ((I < FItems.Count)) {
                    DdeAdviseLink Item;
                    Item = (FItems[I] as DdeAdviseLink);
                    if (((hszIt == 0) 
                                || (Item.HszItem == hszIt))) {
                        Item.StoreData(DdeDat);
                    }
                    I = ((ushort)((int)(I) + 1));
                }
            }
        }
        
        /// <summary>
        /// The parameters shadow the fields of the same names. DdeConnect runs against ddeMgr's
        /// instance id with no context, and the result goes through SetConv so it is registered.
        /// Success means a non-zero handle. Only then is FCnvInfo filled and the conversation
        /// entered in FCliConvHashTable under its boxed handle, which CloseLink later removes.
        /// </summary>
        protected internal bool CreateDdeConv(int FHszApp, int FHszTopic) {
            bool Result;
            SetConv(Elrevia.Vcl.Units.DDEml.DdeConnect(((uint)(Elrevia.Vcl.Units.DdeMan.ddeMgr.DdeInstId)), FHszApp, FHszTopic, System.IntPtr.Zero));
            Result = (Conv != 0);
            if (Result) {
                // DdeQueryConvInfo reads cb as the size of the structure to fill, so it must be
                // set before the call.
                FCnvInfo.cb = ((uint)(System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagCONVINFO))));
                Elrevia.Vcl.Units.DDEml.DdeQueryConvInfo(Conv, uint.MaxValue, ref FCnvInfo);
                Elrevia.Vcl.Units.DdeMan.ddeMgr.FCliConvHashTable.Add(((object)(Conv)), this);
            }
            return Result;
        }
        
        /// <summary>
        /// Linear search in list order; the first link whose Item compares equal by LStrCmp wins.
        /// Returns null when no link matches or the list is empty.
        /// </summary>
        protected internal System.MarshalByRefObject GetCliItemByName(
                    [In()] string ItemName) {
            System.MarshalByRefObject Result;
            Result = null;
            {
                System.UInt16 Idx;
                Idx = 0;
                while ((Idx < FItems.Count)) {
                    DdeAdviseLink Item;
                    Item = (FItems[Idx] as DdeAdviseLink);
                    if ((Elrevia.Delphi.Units.System.LStrCmp(Item.Item, ItemName) == 0)) {
                        Result = Item;
                        break;
                    }
                    Idx = ((ushort)((int)(Idx) + 1));
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Finds the link bound to ACtrl using object.Equals, so a null ACtrl matches a link whose
        /// Control is null. Returns null when there is none. OnSetItem and OnDetach rely on this
        /// lookup.
        /// </summary>
        protected internal System.MarshalByRefObject GetCliItemByCtrl(TDdeClientItem ACtrl) {
            System.MarshalByRefObject Result;
            Result = null;
            {
                System.UInt16 Idx;
                Idx = 0;
                while ((Idx < FItems.Count)) {
                    DdeAdviseLink Item;
                    Item = (FItems[Idx] as DdeAdviseLink);
                    if (object.Equals(Item.Control, ACtrl)) {
                        Result = Item;
                        break;
                    }
                    Idx = ((ushort)((int)(Idx) + 1));
                }
            }
            return Result;
        }
        
        /// <summary>
        /// After the base load, reconnects from the streamed names when a service is set and the
        /// mode is not ddeManual. The result is ignored; a failed ChangeLink leaves both names
        /// blank.
        /// </summary>
        protected internal virtual void Loaded() {
            Elrevia.Vcl.TComponentHelper.Loaded(this);
            // The names are copied first because ChangeLink calls CloseLink, which blanks both
            // fields before the new values are set again.
            string TempSer;
            string TempTop;
            TempSer = DdeService;
            TempTop = DdeTopic;
            if (((TempSer != null) 
                        && ((TempSer.Length > 0) 
                        && (ConnectMode != TDataMode.ddeManual)))) {
                ChangeLink(TempSer, TempTop, "");
            }
        }
        
        void IComponentLifecycle.Loaded() {
            this.Loaded();
        }
        
        /// <summary>
        /// Registers the custom "LinkInfo" property with ReadLinkInfo and WriteLinkInfo. It is
        /// written only when at least one of DdeService and DdeTopic is non-empty.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer) {
            Elrevia.Vcl.TComponentHelper.DefineProperties(this, Filer);
            Filer.DefineProperty("LinkInfo", new TReaderProc(ReadLinkInfo), new TWriterProc(WriteLinkInfo), ((Elrevia.Delphi.Units.System.LStrCmp(DdeService, "") != 0) 
                        || (Elrevia.Delphi.Units.System.LStrCmp(DdeTopic, "") != 0)));
        }
        
        void IPersistent.DefineProperties(TFiler Filer) {
            this.DefineProperties(Filer);
        }

        /// <summary>
        /// Reads the list written by WriteLinkInfo. Each string is split at its first space, and
        /// the first character picks the target. Example: "Service MyServer" has its space at
        /// position 8 (1-based), so the copy starts at 9 with length 16 - 8 = 8, giving "MyServer"
        /// for SetService. Strings starting with any letter other than S or T are read and ignored.
        /// </summary>
        protected internal void ReadLinkInfo(TReader Reader) {
            Reader.ReadListBegin();
            while ((Reader.EndOfList() == false)) {
                int EPos;
                string S;
                S = Reader.ReadString();
                // Pos is 1-based and gives 0 when there is no space; the copy then starts at 1 and
                // takes the whole string.
                EPos = Elrevia.Delphi.Units.System.Pos(" ", S);
                string Value;
                Value = Elrevia.Delphi.Units.System.LStrCopy(S, (EPos + 1), (((S == null) ? (0) : S.Length) - EPos));
                switch (S[0]) {
                    case 'S':
                        SetService(Value);
                        break;
                    case 'T':
                        SetTopic(Value);
                        break;
                }
            }
            Reader.ReadListEnd();
        }
        
        /// <summary>
        /// Always writes exactly two strings, "Service &lt;name&gt;" then "Topic &lt;name&gt;",
        /// each formatted with %s. ReadLinkInfo splits them back at the first space.
        /// </summary>
        protected internal void WriteLinkInfo(TWriter Writer) {
            Writer.WriteListBegin();
            {
                object[] __tempVar01;
                __tempVar01 = new object[1];
                __tempVar01[0] = DdeService;
                Writer.WriteString(Elrevia.Vcl.Units.SysUtils.Format("Service %s", __tempVar01));
                __tempVar01 = new object[1];
                __tempVar01[0] = DdeTopic;
                Writer.WriteString(Elrevia.Vcl.Units.SysUtils.Format("Topic %s", __tempVar01));
            }
            Writer.WriteListEnd();
        }
        
        /// <summary>
        /// Handles a control's item name changing. With no link and a non-empty name, it attaches
        /// and looks the new link up. With a link and an empty name, it detaches. With a link whose
        /// SetItem fails, it detaches unless the component is loading. The result is true unless
        /// SetItem returned false.
        /// </summary>
        protected internal bool OnSetItem(TDdeClientItem aCtrl, [In()] string S) {
            DdeAdviseLink Item;
            bool Result;
            Result = true;
            Item = (GetCliItemByCtrl(aCtrl) as DdeAdviseLink);
            if ((Item == null)) {
                if ((((S == null) ? (0) : S.Length) > 0)) {
                    OnAttach(aCtrl);
                    Item = (GetCliItemByCtrl(aCtrl) as DdeAdviseLink);
                }
            }
            if (((Item != null) 
                        && ((S == null) ? (0) : S.Length) == 0)) {
                OnDetach(aCtrl);
            }
            else if (((Item != null) 
                        && (Result = Item.SetItem(S)) == false) 
                        && ((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)) {
                OnDetach(aCtrl);
            }
            return Result;
        }
        
        /// <summary>
        /// Appends a new link at the end of FItems, binds it to the control, and starts it with an
        /// empty item name. OnSetItem then sets the real name.
        /// </summary>
        protected internal void OnAttach(TDdeClientItem aCtrl) {
            DdeAdviseLink Item;
            Item = new DdeAdviseLink(this);
            FItems.Insert(FItems.Count, Item);
            Item.Control = aCtrl;
            Item.SetItem("");
        }
        
        /// <summary>
        /// Does nothing for a control without a link. Otherwise the item is reset to empty before
        /// the link is removed from FItems and freed.
        /// </summary>
        protected internal void OnDetach(TDdeClientItem aCtrl) {
            DdeAdviseLink Item;
            Item = (GetCliItemByCtrl(aCtrl) as DdeAdviseLink);
            if ((Item != null)) {
                Item.SetItem("");
                FItems.Remove(Item);
                Item.Free();
            }
        }

        /// <summary>
        /// Only raises OnClose; the conversation is torn down by CloseLink and SrvrDisconnect.
        /// </summary>
        protected internal virtual void Close() {
            if ((FOnClose != null)) {
                FOnClose(this);
            }
        }
        
        /// <summary>
        /// Only raises OnOpen, which OpenLink calls after advise loops have started and before data
        /// is pushed.
        /// </summary>
        protected internal virtual void Open() {
            if ((FOnOpen != null)) {
                FOnOpen(this);
            }
        }

        /// <summary>
        /// Always closes the current link first, then sets the new names and opens. On failure both
        /// names are blanked again, so a failed change leaves no service or topic set. The Item
        /// argument is passed in by PasteLink and Loaded.
        /// </summary>
        protected internal bool ChangeLink([In()] string App, [In()] string Topic, [In()] string Item) {
            bool Result;
            CloseLink();
            SetService(App);
            SetTopic(Topic);
            Result = OpenLink();
            if ((Result == false)) {
                SetService("");
                SetTopic("");
            }
            return Result;
        }
        
        /// <summary>
        /// Makes as many passes as there were entries on entry, fixed in IMax before the loop. Each
        /// pass reads the entry at index 0 and clears its control's DdeItem.
        /// </summary>
        protected internal void ClearItems() {
            if ((FItems.Count != 0)) {
                System.UInt16 IMax;
                IMax = ((ushort)((int)(FItems.Count) - 1));
                System.UInt16 I;
                I = ((ushort)(0));
                for (; (IMax >= I); I = ((ushort)((int)(I) + 1))) {
                    DdeAdviseLink Item;
                    Item = (FItems[0] as DdeAdviseLink);
                    Item.Control.DdeItem = Elrevia.Vcl.Units.SysUtils.EmptyStr;
                }
            }
        }
        
        /// <summary>
        /// After the base handling, a removed component that is the control of an advise link gets
        /// its DdeItem cleared. The FItems null check matters after Dispose, which sets FItems to
        /// null.
        /// </summary>
        protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation) {
            Elrevia.Vcl.TComponentHelper.Notification(this, AComponent, Operation);
            if (((Operation == TOperation.opRemove) 
                        && (FItems != null))) {
                {
                    System.UInt16 Idx;
                    Idx = 0;
                    while ((Idx < FItems.Count)) {
                        DdeAdviseLink Item;
                        Item = (FItems[Idx] as DdeAdviseLink);
                        if (object.Equals(AComponent, Item.Control)) {
                            Item.Control.DdeItem = Elrevia.Vcl.Units.SysUtils.EmptyStr;
                        }
                        // The count is checked again before advancing, so the loop stops if the
                        // list shrank during this pass.
                        if ((Idx >= FItems.Count)) {
                            break;
                        }
                        Idx = ((ushort)((int)(Idx) + 1));
                    }
                }
            }
        }
        
        void IComponentLifecycle.Notification(System.ComponentModel.Component AComponent, TOperation Operation) {
            this.Notification(AComponent, Operation);
        }
        
        /// <summary>
        /// Class-reference type for TDdeClientConv, used as Self by the static class methods
        /// further down.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class DdeClientConvMetaclass : Elrevia.Delphi.DelphiClassRef {
            
            public DdeClientConvMetaclass() {
                // Records which type this reference stands for.
                FInstanceTypeHandle = typeof(Elrevia.Vcl.TDdeClientConv).TypeHandle;
            }
            
            /// <summary>
            /// Assigns a new instance to cu, then forces TDdeClientConv's own class constructor to
            /// run.
            /// </summary>
            static DdeClientConvMetaclass() {
                cu = new Elrevia.Vcl.TDdeClientConv.DdeClientConvMetaclass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TDdeClientConv).TypeHandle);
            }
            
            /// <summary>
            /// Builds a new component with the given owner through the public constructor.
            /// </summary>
            public virtual object CreateInstance(System.ComponentModel.Component AOwner) {
                object Result;
                Result = new Elrevia.Vcl.TDdeClientConv(AOwner);
                return Result;
            }
            
            /// <summary>
            /// Forwards registry updates to TComponentHelper.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [In()] string ClassID, [In()] string ProgID) {
                Elrevia.Vcl.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }
        
        /// <summary>
        /// The base component setup runs before FItems exists. Every method that walks the advise
        /// links depends on FItems being created here.
        /// </summary>
        public TDdeClientConv(System.ComponentModel.Component AOwner) {
            Elrevia.Vcl.TComponentHelper.Create(this, AOwner);
            {
                FItems = new TList();
            }
        }
        
        /// <summary>
        /// The Disposed_ flag makes repeat calls do nothing. CloseLink runs first, while FItems
        /// still exists, because SrvrDisconnect walks it. FItems is freed and nulled only after the
        /// base dispose.
        /// </summary>
        public virtual void Dispose() {
            if ((Disposed_ == false)) {
                CloseLink();
                base.Dispose();
                FItems.Free();
                FItems = null;
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Reads application, topic and item from GetPasteLinkInfo. When that returns false, the
        /// current link is left untouched and false is returned.
        /// </summary>
        public bool PasteLink() {
            bool Result;
            string App = null, Topic = null, Item = null;
            if ((Elrevia.Vcl.Units.DdeMan.GetPasteLinkInfo(ref App, ref Topic, ref Item) == true)) {
                Result = ChangeLink(App, Topic, Item);
            }
            else {
                Result = false;
            }
            return Result;
        }
        
        /// <summary>
        /// Returns false at once when a conversation is already open. With both names empty it only
        /// clears the items. Otherwise it reuses or creates the two string handles and connects. If
        /// that fails and a service or ServiceApplication is set, it launches a program and retries
        /// once. Failure clears the items; success picks the data format, starts advise loops,
        /// raises OnOpen and pushes data. The string handles stay allocated after a failed attempt
        /// until CloseLink frees them.
        /// </summary>
        public bool OpenLink() {
            bool Result;
            Result = false;
            if ((Conv == 0)) {
                if ((((DdeService == null) 
                            || (DdeService.Length == 0)) 
                            && ((DdeTopic == null) 
                            || (DdeTopic.Length == 0)))) {
                    ClearItems();
                }
                else {
                    bool Connected;
                    string T;
                    if ((HszApp == 0)) {
                        HszApp = Elrevia.Vcl.Units.DDEml.DdeCreateStringHandleA(((uint)(Elrevia.Vcl.Units.DdeMan.ddeMgr.DdeInstId)), DdeService, 1004);
                    }
                    if ((HszTopic == 0)) {
                        HszTopic = Elrevia.Vcl.Units.DDEml.DdeCreateStringHandleA(((uint)(Elrevia.Vcl.Units.DdeMan.ddeMgr.DdeInstId)), DdeTopic, 1004);
                    }
                    Connected = CreateDdeConv(HszApp, HszTopic);
                    if (((Connected == false) 
                                && (((DdeService != null) 
                                && (DdeService.Length > 0)) 
                                || ((ServiceApplication != null) 
                                && (ServiceApplication.Length > 0))))) {
                        // ServiceApplication takes precedence. Otherwise the command is the
                        // service and topic joined by a space, e.g. service "MyServer" and topic
                        // "Sheet1" give "MyServer Sheet1".
                        if (((ServiceApplication != null) 
                                    && (ServiceApplication.Length > 0))) {
                            T = ServiceApplication;
                        }
                        else {
                            T = ((DdeService + " ") 
                                        + DdeTopic);
                        }
                        // A WinExec return of 32 or more is treated as a successful launch; only
                        // then is the connection tried a second time.
                        if ((Elrevia.Vcl.Units.Windows.WinExec(T, 7) >= 32)) {
                            Connected = CreateDdeConv(HszApp, HszTopic);
                        }
                    }
                    if ((Connected == false)) {
                        ClearItems();
                    }
                    else {
                        // The format reported by the server is used when it is non-zero; otherwise
                        // the code falls back to the fixed value 1.
                        if ((FCnvInfo.wFmt != 0)) {
                            FDdeFmt = ((int)(FCnvInfo.wFmt));
                        }
                        else {
                            FDdeFmt = 1;
                        }
                        if ((StartAdvise() == true)) {
                            Open();
                            DataChange(0, 0);
                            Result = true;
                        }
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Always closes the current link first. In ddeAutomatic mode it connects through
        /// ChangeLink and returns that result. In other modes it only stores the names and pushes
        /// data, returning true without connecting.
        /// </summary>
        public bool SetLink(
                    [In()] string Service, 
                    [In()] string Topic) {
            bool Result;
            CloseLink();
            if ((FConnectMode == TDataMode.ddeAutomatic)) {
                Result = ChangeLink(Service, Topic, "");
            }
            else {
                SetService(Service);
                SetTopic(Topic);
                DataChange(0, 0);
                Result = true;
            }
            return Result;
        }
        
        /// <summary>
        /// The handle is copied before SrvrDisconnect, because that call sets Conv to 0. The
        /// hash-table entry is removed (skipped if ddeMgr is null) and the stored handle cleared
        /// before DdeDisconnect. Both string handles are then freed and the names blanked. Calling
        /// it with nothing open still blanks the names.
        /// </summary>
        public void CloseLink() {
            if ((Conv != 0)) {
                int AConv;
                AConv = Conv;
                SrvrDisconnect();
                if ((Elrevia.Vcl.Units.DdeMan.ddeMgr != null)) {
                    Elrevia.Vcl.Units.DdeMan.ddeMgr.FCliConvHashTable.Remove(((object)(AConv)));
                }
                SetConv(0);
                Elrevia.Vcl.Units.DDEml.DdeDisconnect(AConv);
            }
            if ((HszApp != 0)) {
                Elrevia.Vcl.Units.DDEml.DdeFreeStringHandle(((uint)(Elrevia.Vcl.Units.DdeMan.ddeMgr.DdeInstId)), HszApp);
                HszApp = 0;
            }
            if ((HszTopic != 0)) {
                Elrevia.Vcl.Units.DDEml.DdeFreeStringHandle(((uint)(Elrevia.Vcl.Units.DdeMan.ddeMgr.DdeInstId)), HszTopic);
                HszTopic = 0;
            }
            SetService("");
            SetTopic("");
        }
        
        /// <summary>
        /// Returns true whenever a conversation is open, even if some links failed, and false
        /// otherwise. A link that fails to start gets its control's DdeItem cleared.
        /// </summary>
        public bool StartAdvise() {
            bool Result;
            Result = false;
            if ((Conv != 0)) {
                System.UInt16 I;
                I = 0;
                // The index advances only after a link that started; after a failure the same
                // index is read again. The count check ends the loop once the index reaches the
                // end of the list.
                for (; (I < FItems.Count); ) {
                    DdeAdviseLink Item;
                    Item = (FItems[I] as DdeAdviseLink);
                    if ((Item.StartAdvise() == false)) {
                        Item.Control.DdeItem = Elrevia.Vcl.Units.SysUtils.EmptyStr;
                    }
                    else {
                        I = ((ushort)((int)(I) + 1));
                    }
                    if ((I >= FItems.Count)) {
                        break;
                    }
                }
                Result = true;
            }
            return Result;
        }
        
        /// <summary>
        /// Joins the lines into one string with TStrings.Text and pokes that. It returns false
        /// without touching Data when there is no conversation or a wait is pending.
        /// </summary>
        public bool PokeDataLines(
                    [In()] string Item, 
                    TStrings Data) {
            bool Result;
            Result = false;
            if (((Conv != 0) 
                        && (FWaitStat == false))) {
                Result = PokeData(Item, Data.Text);
            }
            return Result;
        }
        
        /// <summary>
        /// Copies the string into unmanaged ANSI memory and passes its length plus one for the
        /// terminator, e.g. "abc" gives 4 bytes. The buffer is freed in the finally block, even if
        /// the poke throws.
        /// </summary>
        public bool PokeData(
                    [In()] string Item, 
                    string Data) {
            bool Result;
            Result = false;
            if (((Conv != 0) 
                        && (FWaitStat == false))) {
                System.IntPtr D;
                D = Marshal.StringToHGlobalAnsi(Data);
                try {
                    Result = PokeData(Item, D, ((Data == null) ? (0) : Data.Length) + 1);
                }
                finally {
                    Marshal.FreeHGlobal(D);
                }
            }
            return Result;
        }
        
        /// <summary>
        /// A string handle for the item is created per call and always freed after the attempt. The
        /// data is wrapped in a data handle in the format FDdeFmt and sent with
        /// DdeClientTransaction. The result is true only when both handles were created and the
        /// transaction returned non-zero.
        /// </summary>
        public bool PokeData(
                    [In()] string Item, 
                    System.IntPtr Data, 
                    int Len) {
            bool Result;
            Result = false;
            if (((Conv != 0) 
                        && (FWaitStat == false))) {
                int Hsz;
                Hsz = Elrevia.Vcl.Units.DDEml.DdeCreateStringHandleA(((uint)(Elrevia.Vcl.Units.DdeMan.ddeMgr.DdeInstId)), Item, 1004);
                if ((Hsz != 0)) {
                    int Hdd;
                    Hdd = Elrevia.Vcl.Units.DDEml.DdeCreateDataHandle(((uint)(Elrevia.Vcl.Units.DdeMan.ddeMgr.DdeInstId)), Data, ((uint)(Len)), 0, Hsz, ((uint)(FDdeFmt)), 0);
                    if ((Hdd != 0)) {
                        int HRes;
                        uint pdwResult;
                        HRes = Elrevia.Vcl.Units.DDEml.DdeClientTransaction(Hdd, uint.MaxValue, Conv, Hsz, ((uint)(FDdeFmt)), 16528, uint.MaxValue, out pdwResult);
                        Result = (HRes != 0);
                    }
                    Elrevia.Vcl.Units.DDEml.DdeFreeStringHandle(((uint)(Elrevia.Vcl.Units.DdeMan.ddeMgr.DdeInstId)), Hsz);
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Joins the command lines with TStrings.Text and executes them as one macro, under the
        /// same preconditions as ExecuteMacro.
        /// </summary>
        public bool ExecuteMacroLines(TStrings Cmd, bool waitFlg) {
            bool Result;
            Result = false;
            if (((Conv != 0) 
                        && (FWaitStat == false))) {
                Result = ExecuteMacro(Cmd.Text, waitFlg);
            }
            return Result;
        }
        
        /// <summary>
        /// Same marshalling as the string PokeData: ANSI copy, length plus one for the terminator,
        /// freed in finally.
        /// </summary>
        public bool ExecuteMacro(string Cmd, bool waitFlg) {
            bool Result;
            Result = false;
            if (((Conv != 0) 
                        && (FWaitStat == false))) {
                System.IntPtr D;
                D = Marshal.StringToHGlobalAnsi(Cmd);
                try {
                    Result = ExecuteMacro(D, ((Cmd == null) ? (0) : Cmd.Length) + 1, waitFlg);
                }
                finally {
                    Marshal.FreeHGlobal(D);
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Builds a data handle from the raw command with no item string handle and sends it as an
        /// execute transaction. When waitFlg is true, FWaitStat is set before the call and cleared
        /// again only if the transaction fails. After a success it stays set until XactComplete,
        /// and all transaction methods return false or null meanwhile.
        /// </summary>
        public bool ExecuteMacro(
                    System.IntPtr Cmd, 
                    int Len, 
                    bool waitFlg) {
            bool Result;
            Result = false;
            if (((Conv != 0) 
                        && (FWaitStat == false))) {
                int Hdd;
                Hdd = Elrevia.Vcl.Units.DDEml.DdeCreateDataHandle(((uint)(Elrevia.Vcl.Units.DdeMan.ddeMgr.DdeInstId)), Cmd, ((uint)(Len)), 0, 0, ((uint)(FDdeFmt)), 0);
                if ((Hdd != 0)) {
                    if ((waitFlg == true)) {
                        FWaitStat = true;
                    }
                    int HRes;
                    uint pdwResult;
                    HRes = Elrevia.Vcl.Units.DDEml.DdeClientTransaction(Hdd, uint.MaxValue, Conv, 0, ((uint)(FDdeFmt)), 16464, uint.MaxValue, out pdwResult);
                    if ((HRes == 0)) {
                        FWaitStat = false;
                    }
                    else {
                        Result = true;
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Returns null when there is no conversation, a wait is pending, or any step fails. The
        /// item string handle is freed right after the transaction. The data is copied into a byte
        /// array one element longer than the data, ending in 0, e.g. DataSize 5 gives six bytes
        /// with Buf[5] = 0. DdeUnaccessData runs in the inner finally and DdeFreeDataHandle in the
        /// outer one.
        /// </summary>
        public byte[] RequestData([In()] string Item) {
            byte[] Buf;
            Buf = null;
            if (((Conv != 0) 
                        && (FWaitStat == false))) {
                int Hsz;
                Hsz = Elrevia.Vcl.Units.DDEml.DdeCreateStringHandleA(((uint)(Elrevia.Vcl.Units.DdeMan.ddeMgr.DdeInstId)), Item, 1004);
                if ((Hsz != 0)) {
                    uint pdwResult;
                    int Hdd;
                    Hdd = Elrevia.Vcl.Units.DDEml.DdeClientTransaction(System.IntPtr.Zero, 0, Conv, Hsz, ((uint)(FDdeFmt)), 8368, 10000, out pdwResult);
                    Elrevia.Vcl.Units.DDEml.DdeFreeStringHandle(((uint)(Elrevia.Vcl.Units.DdeMan.ddeMgr.DdeInstId)), Hsz);
                    if ((Hdd != 0)) {
                        try {
                            System.IntPtr P;
                            uint DataSize;
                            P = Elrevia.Vcl.Units.DDEml.DdeAccessData(Hdd, out DataSize);
                            if ((P != System.IntPtr.Zero)) {
                                try {
                                    Buf = new byte[((int)(DataSize)) + 1];
                                    Marshal.Copy(P, Buf, 0, ((int)(DataSize)));
                                    Buf[((int)(DataSize))] = 0;
                                }
                                finally {
                                    Elrevia.Vcl.Units.DDEml.DdeUnaccessData(Hdd);
                                }
                            }
                        }
                        finally {
                            Elrevia.Vcl.Units.DDEml.DdeFreeDataHandle(Hdd);
                        }
                    }
                }
            }
            return Buf;
        }

        /// <summary>
        /// Clipboard format used by PokeData, ExecuteMacro and RequestData; it is set by each
        /// successful OpenLink.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public int DdeFmt {
            get {
                int Result = FDdeFmt;
                return Result;
            }
        }
        
        /// <summary>
        /// True while a waited ExecuteMacro is outstanding, that is, until XactComplete runs.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool WaitStat {
            get {
                bool Result = FWaitStat;
                return Result;
            }
        }
        
        /// <summary>
        /// Current conversation handle, or 0 when no link is open.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public int Conv {
            get {
                int Result = GetConv();
                return Result;
            }
        }
        
        /// <summary>
        /// Stored and returned as is; nothing else in this code reads FDataMode.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public TDataMode DataMode {
            get {
                TDataMode Result = FDataMode;
                return Result;
            }
            set {
                FDataMode = value;
            }
        }
        
        /// <summary>
        /// Command line OpenLink launches when the first connect fails; when empty, "service topic"
        /// is used instead.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public string ServiceApplication {
            get {
                string Result = FAppName;
                return Result;
            }
            set {
                FAppName = value;
            }
        }
        
        /// <summary>
        /// Reads FDdeService, which SetService, ChangeLink and CloseLink maintain.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public string DdeService {
            get {
                string Result = FDdeService;
                return Result;
            }
            [param: In()]
            set {
                SetDdeService(value);
            }
        }
        
        /// <summary>
        /// Reads FDdeTopic, which SetTopic, ChangeLink and CloseLink maintain.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public string DdeTopic {
            get {
                string Result = FDdeTopic;
                return Result;
            }
            [param: In()]
            set {
                SetDdeTopic(value);
            }
        }
        
        /// <summary>
        /// Setting this goes through SetConnectMode, so switching to ddeAutomatic may connect at
        /// once and can throw when the connect fails.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(((short)(0)))]
        public TDataMode ConnectMode {
            get {
                TDataMode Result = FConnectMode;
                return Result;
            }
            set {
                SetConnectMode(value);
            }
        }
        
        /// <summary>
        /// Setting this goes through SetFormatChars, which pushes data to all links again when a
        /// conversation is open.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(((short)(0)))]
        public bool FormatChars {
            get {
                bool Result = FFormatChars;
                return Result;
            }
            set {
                SetFormatChars(value);
            }
        }
        
        /// <summary>
        /// Synchronized instance methods lock on this object, so the handler is read and written
        /// under one lock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnClose() {
            TNotifyEvent Result = FOnClose;
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnClose(TNotifyEvent Value) {
            FOnClose = Value;
        }
        
        /// <summary>
        /// Holds a single handler: add replaces any existing handler instead of combining them, and
        /// remove clears it only when the same delegate reference is given.
        /// </summary>
        public event TNotifyEvent OnClose {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                set_OnClose(value);
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                if (((object)(get_OnClose()) == (object)(value))) {
                    set_OnClose(null);
                }
            }
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnOpen() {
            TNotifyEvent Result = FOnOpen;
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnOpen(TNotifyEvent Value) {
            FOnOpen = Value;
        }
        
        /// <summary>
        /// Same single-handler scheme as OnClose, for the handler Open raises after a successful
        /// connect.
        /// </summary>
        public event TNotifyEvent OnOpen {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                set_OnOpen(value);
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                if (((object)(get_OnOpen()) == (object)(value))) {
                    set_OnOpen(null);
                }
            }
        }
        
        /// <summary>
        /// The name members all forward to TComponentHelper; SetName is the virtual one that the
        /// public setter and the interface method share.
        /// </summary>
        [return: TComponentName()]
        protected internal string GetName() {
            string Result;
            Result = Elrevia.Vcl.TComponentHelper.GetName(this);
            return Result;
        }
        
        [return: TComponentName()]
        public string get_Name() {
            string Result;
            Result = this.GetName();
            return Result;
        }
        
        protected internal virtual void SetName([In()] [TComponentName()] string NewName) {
            Elrevia.Vcl.TComponentHelper.SetName(this, NewName);
        }
        
        void IComponentLifecycle.SetName(string NewName) {
            this.SetName(NewName);
        }
        
        public void set_Name([In()] [TComponentName()] string NewName) {
            this.SetName(NewName);
        }
        
        public bool stored_Name() {
            bool Result;
            Result = Elrevia.Vcl.TComponentHelper.stored_Name(this);
            return Result;
        }

        /// <summary>
        /// Tag is stored by TComponentHelper; the getter and setter go through GetTag and SetTag.
        /// </summary>
        [return: Variant()]
        protected internal object GetTag() {
            object Result;
            Result = Elrevia.Vcl.TComponentHelper.GetTag(this);
            return Result;
        }
        
        [Variant()]
        [System.ComponentModel.BrowsableAttribute(true)]
        public object Tag {
            [return: Variant()]
            get {
                object Result = this.GetTag();
                return Result;
            }
            [param: Variant()]
            set {
                this.SetTag(value);
            }
        }

        protected internal void SetTag([Variant()] object Value) {
            Elrevia.Vcl.TComponentHelper.SetTag(this, Value);
        }
        
        protected internal void ChangeName([In()] [TComponentName()] string NewName) {
            Elrevia.Vcl.TComponentHelper.ChangeName(this, NewName);
        }

        /// <summary>
        /// Child enumeration and ownership queries forward to TComponentHelper, with explicit
        /// interface methods routing to the virtual versions.
        /// </summary>
        protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) {
            Elrevia.Vcl.TComponentHelper.GetChildren(this, Proc, Root);
        }
        
        void IComponentLifecycle.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) {
            this.GetChildren(Proc, Root);
        }

        protected internal virtual System.ComponentModel.Component GetChildOwner() {
            System.ComponentModel.Component Result;
            Result = Elrevia.Vcl.TComponentHelper.GetChildOwner(this);
            return Result;
        }
        
        System.ComponentModel.Component IComponentLifecycle.GetChildOwner() {
            System.ComponentModel.Component Result;
            Result = this.GetChildOwner();
            return Result;
        }
        
        protected internal virtual System.ComponentModel.Component GetChildParent() {
            System.ComponentModel.Component Result;
            Result = Elrevia.Vcl.TComponentHelper.GetChildParent(this);
            return Result;
        }
        
        System.ComponentModel.Component IComponentLifecycle.GetChildParent() {
            System.ComponentModel.Component Result;
            Result = this.GetChildParent();
            return Result;
        }

        /// <summary>
        /// Persistence owner lookup forwards to TComponentHelper, and IPersistent routes to the
        /// virtual method.
        /// </summary>
        protected internal virtual System.MarshalByRefObject GetOwner() {
            System.MarshalByRefObject Result;
            Result = Elrevia.Vcl.TComponentHelper.GetOwner(this);
            return Result;
        }
        
        System.MarshalByRefObject IPersistent.GetOwner() {
            System.MarshalByRefObject Result;
            Result = this.GetOwner();
            return Result;
        }

        /// <summary>
        /// Site access and dispose handling forward to TComponentHelper.
        /// </summary>
        protected internal TComponentSite GetSiteObject() {
            TComponentSite Result;
            Result = Elrevia.Vcl.TComponentHelper.GetSiteObject(this);
            return Result;
        }
        
        protected internal void HandleDisposed(object Sender, System.EventArgs Args) {
            Elrevia.Vcl.TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        protected internal virtual void PaletteCreated() {
            Elrevia.Vcl.TComponentHelper.PaletteCreated(this);
        }
        
        void IComponentLifecycle.PaletteCreated() {
            this.PaletteCreated();
        }

        /// <summary>
        /// Streaming and design-state members forward to TComponentHelper; the interface versions
        /// call the virtual ones so overrides apply.
        /// </summary>
        protected internal virtual void ReadState(TReader Reader) {
            Elrevia.Vcl.TComponentHelper.ReadState(this, Reader);
        }
        
        void IComponentLifecycle.ReadState(TReader Reader) {
            this.ReadState(Reader);
        }

        protected internal void SetAncestor(bool Value) {
            Elrevia.Vcl.TComponentHelper.SetAncestor(this, Value);
        }
        
        protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren) {
            Elrevia.Vcl.TComponentHelper.SetDesigning(this, Value, SetChildren);
        }
        
        protected internal void SetInline(bool Value) {
            Elrevia.Vcl.TComponentHelper.SetInline(this, Value);
        }
        
        protected internal void SetDesignInstance(bool Value) {
            Elrevia.Vcl.TComponentHelper.SetDesignInstance(this, Value);
        }

        protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order) {
            Elrevia.Vcl.TComponentHelper.SetChildOrder(this, Child, Order);
        }
        
        void IComponentLifecycle.SetChildOrder(System.ComponentModel.Component Child, int Order) {
            this.SetChildOrder(Child, Order);
        }

        /// <summary>
        /// Update notifications forward to TComponentHelper through the virtual methods.
        /// </summary>
        protected internal virtual void Updating() {
            Elrevia.Vcl.TComponentHelper.Updating(this);
        }
        
        void IComponentLifecycle.Updating() {
            this.Updating();
        }
        
        protected internal virtual void Updated() {
            Elrevia.Vcl.TComponentHelper.Updated(this);
        }
        
        void IComponentLifecycle.Updated() {
            this.Updated();
        }

        /// <summary>
        /// Rename, container and insert checks forward to TComponentHelper.
        /// </summary>
        protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In()] string CurName, [In()] string NewName) {
            Elrevia.Vcl.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }
        
        void IComponentLifecycle.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) {
            this.ValidateRename(AComponent, CurName, NewName);
        }
        
        protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent) {
            Elrevia.Vcl.TComponentHelper.ValidateContainer(this, AComponent);
        }
        
        void IComponentLifecycle.ValidateContainer(System.ComponentModel.Component AComponent) {
            this.ValidateContainer(AComponent);
        }
        
        protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent) {
            Elrevia.Vcl.TComponentHelper.ValidateInsert(this, AComponent);
        }
        
        void IComponentLifecycle.ValidateInsert(System.ComponentModel.Component AComponent) {
            this.ValidateInsert(AComponent);
        }

        protected internal virtual void WriteState(TWriter Writer) {
            Elrevia.Vcl.TComponentHelper.WriteState(this, Writer);
        }
        
        void IComponentLifecycle.WriteState(TWriter Writer) {
            this.WriteState(Writer);
        }
        
        /// <summary>
        /// The remaining public component operations forward unchanged to TComponentHelper and
        /// return its results.
        /// </summary>
        public void DestroyComponents() {
            Elrevia.Vcl.TComponentHelper.DestroyComponents(this);
        }
        
        public void Destroying() {
            Elrevia.Vcl.TComponentHelper.Destroying(this);
        }
        
        public virtual bool ExecuteAction(TBasicAction Action) {
            bool Result;
            Result = Elrevia.Vcl.TComponentHelper.ExecuteAction(this, Action);
            return Result;
        }
        
        public System.ComponentModel.Component FindComponent([In()] string AName) {
            System.ComponentModel.Component Result;
            Result = Elrevia.Vcl.TComponentHelper.FindComponent(this, AName);
            return Result;
        }
        
        public void FreeNotification(System.ComponentModel.Component AComponent) {
            Elrevia.Vcl.TComponentHelper.FreeNotification(this, AComponent);
        }
        
        public void RemoveFreeNotification(System.ComponentModel.Component AComponent) {
            Elrevia.Vcl.TComponentHelper.RemoveFreeNotification(this, AComponent);
        }
        
        public Elrevia.Vcl.TComponentEnumerator GetEnumerator() {
            Elrevia.Vcl.TComponentEnumerator Result;
            Result = Elrevia.Vcl.TComponentHelper.GetEnumerator(this);
            return Result;
        }
        
        public virtual System.ComponentModel.Component GetParentComponent() {
            System.ComponentModel.Component Result;
            Result = Elrevia.Vcl.TComponentHelper.GetParentComponent(this);
            return Result;
        }
        
        public virtual string GetNamePath() {
            string Result;
            Result = Elrevia.Vcl.TComponentHelper.GetNamePath(this);
            return Result;
        }
        
        public virtual bool HasParent() {
            bool Result;
            Result = Elrevia.Vcl.TComponentHelper.HasParent(this);
            return Result;
        }
        
        public void InsertComponent(System.ComponentModel.Component AComponent) {
            Elrevia.Vcl.TComponentHelper.InsertComponent(this, AComponent);
        }
        
        public void RemoveComponent(System.ComponentModel.Component AComponent) {
            Elrevia.Vcl.TComponentHelper.RemoveComponent(this, AComponent);
        }
        
        public virtual void SetParentComponent(System.ComponentModel.Component Value) {
            Elrevia.Vcl.TComponentHelper.SetParentComponent(this, Value);
        }
        
        public void SetSubComponent(bool IsSubComponent) {
            Elrevia.Vcl.TComponentHelper.SetSubComponent(this, IsSubComponent);
        }
        
        public virtual bool UpdateAction(TBasicAction Action) {
            bool Result;
            Result = Elrevia.Vcl.TComponentHelper.UpdateAction(this, Action);
            return Result;
        }
        
        public bool IsImplementorOf([In()] [IInterface()] object I) {
            bool Result;
            Result = Elrevia.Vcl.TComponentHelper.IsImplementorOf(this, I);
            return Result;
        }
        
        public bool ReferenceInterface([In()] [IInterface()] object I, TOperation Operation) {
            bool Result;
            Result = Elrevia.Vcl.TComponentHelper.ReferenceInterface(this, I, Operation);
            return Result;
        }

        /// <summary>
        /// Static helpers that act on any component instance through TComponentHelper.
        /// </summary>
        public static void ChangeComponentName(System.ComponentModel.Component Instance, [In()] string NewName) {
            Elrevia.Vcl.TComponentHelper.ChangeComponentName(Instance, NewName);
        }
        
        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent) {
            Elrevia.Vcl.TComponentHelper.SetComponentParent(Instance, Parent);
        }

        /// <summary>
        /// Assignment between persistent objects forwards to TPersistentHelper.
        /// </summary>
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest) {
            Elrevia.Vcl.TPersistentHelper.AssignTo(this, Dest);
        }
        
        void IPersistent.AssignTo(System.MarshalByRefObject Dest) {
            this.AssignTo(Dest);
        }
        
        public virtual void Assign(System.MarshalByRefObject Source) {
            Elrevia.Vcl.TPersistentHelper.Assign(this, Source);
        }
        
        public virtual IDesignerNotify GetRootDesigner() {
            Elrevia.Vcl.Design.DesignIntf.IDesignerNotify Result;
            Result = Elrevia.Vcl.TPersistentHelper.GetRootDesigner(this);
            return Result;
        }

        /// <summary>
        /// Object-level operations forward to TObjectHelper with this instance.
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.DelphiClassRef))]
        public Elrevia.Delphi.DelphiClassRef ClassType() {
            Elrevia.Delphi.DelphiClassRef Result;
            Result = TObjectHelper.ClassType(this);
            return Result;
        }
        
        /// <summary>
        /// The class-level queries take the metaclass as Self and forward to TObjectHelper.
        /// </summary>
        [TMethod(((byte)(4)))]
        public static string ClassName(TDdeClientConv.DdeClientConvMetaclass Self) {
            string Result;
            Result = TObjectHelper.ClassName(Self);
            return Result;
        }
        
        [TMethod(((byte)(4)))]
        public static bool ClassNameIs(TDdeClientConv.DdeClientConvMetaclass Self, [In()] string Name) {
            bool Result;
            Result = TObjectHelper.ClassNameIs(Self, Name);
            return Result;
        }
        
        [TMethod(((byte)(4)))]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.DelphiClassRef))]
        public static Elrevia.Delphi.DelphiClassRef ClassParent(TDdeClientConv.DdeClientConvMetaclass Self) {
            Elrevia.Delphi.DelphiClassRef Result;
            Result = TObjectHelper.ClassParent(Self);
            return Result;
        }
        
        [TMethod(((byte)(4)))]
        public static System.Type ClassInfo(TDdeClientConv.DdeClientConvMetaclass Self) {
            System.Type Result;
            Result = TObjectHelper.ClassInfo(Self);
            return Result;
        }
        
        [TMethod(((byte)(4)))]
        public static bool InheritsFrom(TDdeClientConv.DdeClientConvMetaclass Self, Elrevia.Delphi.DelphiClassRef AClass) {
            bool Result;
            Result = TObjectHelper.InheritsFrom(Self, AClass);
            return Result;
        }
        
        [TMethod(((byte)(4)))]
        public static System.Reflection.MemberInfo MethodAddress(TDdeClientConv.DdeClientConvMetaclass Self, [In()] string AName) {
            System.Reflection.MemberInfo Result;
            Result = TObjectHelper.MethodAddress(Self, AName);
            return Result;
        }
        
        [TMethod(((byte)(4)))]
        public static string MethodName(TDdeClientConv.DdeClientConvMetaclass Self, System.Reflection.MemberInfo ACode) {
            string Result;
            Result = TObjectHelper.MethodName(Self, ACode);
            return Result;
        }

        /// <summary>
        /// Field lookup and message dispatch forward to TObjectHelper.
        /// </summary>
        public object FieldAddress([In()] string AName) {
            object Result;
            Result = TObjectHelper.FieldAddress(this, AName);
            return Result;
        }
        
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Forces the DdeMan class constructor to run, so its static initialization has happened
        /// before any member of this type reaches ddeMgr.
        /// </summary>
        static TDdeClientConv() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DdeMan).TypeHandle);
        }
    }
}
