/*
 * Routes DDEML callbacks to the conversation objects that serve topics or act as clients, and
 * keeps the DDE instance and the application service name for the process. The constructor sets up
 * the DDE instance and registers the name. DdeMgrCallBack then accepts connections by matching a
 * topic string against server conversation components by Name, or against screen forms by Caption.
 * Each accepted conversation is recorded in FConvs and in FConvHashTable, keyed by its handle.
 * Later transactions look their handler up by that key. Client conversations are looked up in
 * FCliConvHashTable, and Dispose frees the server topics, the client conversations and the lists
 * in turn.
 */
namespace Elrevia.Vcl
{
    using Microsoft.Win32;

    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Diagnostics.CodeAnalysis;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.ComponentModel.Design.Serialization;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Text;

    using Elrevia.Delphi;

    using VCL = Elrevia.Vcl;
    using Elrevia.Vcl.Units;

    //
    // Name: TDdeMgr
    //
    [RootDesignerSerializer("", "", false)]
    [TUnitName("Elrevia.Vcl.DdeMan")]
    public partial class TDdeMgr :
        Component,
        System.IDisposable,
        IComponentLifecycle,
        IPersistent
    {

        //
        // Name: TDdeMgr_DdeMgrCallBack
        //
        internal int DdeMgrCallBack(uint CallType, uint Fmt, int Conv, int hsz1, int hsz2, int Data, uint Data1, uint Data2)
        {
            // Result is the value handed back to DDEML. It stays 0 for any transaction type that
            // no case below handles, and when a lookup finds no handler.
            int result = 0;
        // Connection-phase transactions are handled before the conversation check, because
        // XTYP_CONNECT and XTYP_WILDCONNECT arrive before any conversation exists. Here hsz1
        // carries the topic and hsz2 carries the service.
        switch (CallType)
        {
          case DDEml.XTYP_CONNECT:
            // A nonzero return accepts the connection. For example, an unregistered topic makes
            // AllowConnect false, so 0 is returned and the connection is refused.
            result = DdeMan.ddeMgr.AllowConnect(hsz2, hsz1) ? 1 : 0;
            break;
          case DDEml.XTYP_WILDCONNECT:
            // The wildcard reply is a data handle, not a flag, so the int from AllowWildConnect is
            // passed through unchanged.
            result = DdeMan.ddeMgr.AllowWildConnect(hsz2, hsz1);
            break;
          case DDEml.XTYP_CONNECT_CONFIRM:
            // Creates and registers the DdeServerTopic for the new conversation. The second switch
            // has no case for this type, so the result stays 0.
            DdeMan.ddeMgr.Connect(Conv, hsz1, Data2 != 0);
            break;
        }
            // Everything below needs an existing conversation handle, because it is the key into
            // the server and client tables.
            if (Conv  != 0)
            {
                switch (CallType)
                  {
                    case DDEml.XTYP_ADVREQ:
                      {
                // Server-side transactions find their handler by conversation handle. An unknown
                // handle leaves result at 0.
                DdeServerTopic iterClass = FConvHashTable[Conv] as DdeServerTopic;
				if (iterClass != null) result = iterClass.RequestData(Conv, hsz1, hsz2, (ushort)Fmt);
                      }
                        break;
                    case DDEml.XTYP_REQUEST:
                      {
                DdeServerTopic iterClass = FConvHashTable[Conv] as DdeServerTopic;
				if (iterClass != null) {result = iterClass.RequestData(Conv, hsz1, hsz2, (ushort)Fmt);}
                      }
                        break;
                    case DDEml.XTYP_ADVSTART:
                      {
                DdeServerTopic iterClass = FConvHashTable[Conv] as DdeServerTopic;
				// AdvStart's bool becomes 1 or 0 so that it fits the int callback result.
				if (iterClass != null) { result = iterClass.AdvStart(Conv, hsz1, hsz2, (ushort)Fmt) ? 1 : 0;}
                      }
                        break;
                    case DDEml.XTYP_POKE:
                      {
                DdeServerTopic iterClass = FConvHashTable[Conv] as DdeServerTopic;
				if (iterClass != null) {result = iterClass.PokeData(Conv, hsz1, hsz2, Data, (int)Fmt);}
                      }
                        break;
                    case DDEml.XTYP_EXECUTE:
                      {
                DdeServerTopic iterClass = FConvHashTable[Conv] as DdeServerTopic;
				if (iterClass != null) {result = iterClass.ExecuteMacro(Conv, hsz1, Data);}
                      }
                        break;
                    case DDEml.XTYP_XACT_COMPLETE:
                      {
                // Transaction completion only applies to client conversations, so it checks the
                // client table instead of the server table.
                object iterClass = FCliConvHashTable[Conv];
#pragma warning disable 0197
				if (iterClass != null) ((iterClass as TDdeClientConv)).XactComplete();
                      }
                        break;
                    case DDEml.XTYP_ADVSTOP:
                      {
                DdeServerTopic iterClass = FConvHashTable[Conv] as DdeServerTopic;
				if (iterClass != null) iterClass.AdvStop(Conv, hsz1, hsz2);
                      }
                        break;
                    case DDEml.XTYP_DISCONNECT:
                      {
                // The client table is checked first. Only when the handle is not a client
                // conversation does the server table get a chance to tear down a served topic.
                object iterClass = FCliConvHashTable[Conv];
				if (iterClass != null) 
#pragma warning disable 0197
				    ((iterClass as TDdeClientConv)).SrvrDisconnect();
                else
                {
                  DdeServerTopic iterClass_ = FConvHashTable[Conv] as DdeServerTopic;
                        // Goes through the manager's Disconnect, which unhooks the topic from both
                        // server collections and frees it.
                        if (iterClass_ != null) DdeMan.ddeMgr.Disconnect(iterClass_);
                }
                      }
                        break;
                    case DDEml.XTYP_ADVDATA:
                      {
                // Advise data updates are delivered to the client conversation together with the
                // item string handle.
                object iterClass = FCliConvHashTable[Conv];
                #pragma warning disable 0197
					if (iterClass != null) ((iterClass as TDdeClientConv)).DataChange(Data, hsz2);
                      }
                        break;
                }
            }
            // Returns 0 when Conv is 0 and the type is not one of the three connect types.
            return result;
        }


        //
        // Name: TDdeMgr.Disconnect
        //
        internal void Disconnect(Component DdeSrvrConv)
        {
			// The argument is treated as a DdeServerTopic. The server conversation component, if
			// there is one, is told first, before the topic is unregistered.
			DdeServerTopic iterClass = DdeSrvrConv as DdeServerTopic;
			if (iterClass.FSConv != null) iterClass.FSConv.Disconnect();
            // The entry is removed by the topic's current Conv value before SetConv(0) runs, so
            // the handle used as the key is still the one it was added under.
            FConvHashTable.Remove(iterClass.Conv);
            iterClass.SetConv(0);
            // The topic is freed only while FConvs exists. That keeps it away from the Dispose
            // path, where FConvs is freed and set to null.
            if (FConvs != null)
            {
                FConvs.Remove(iterClass);
                iterClass.Free();
            }
        }


        //
        // Name: TDdeMgr.GetDdeInstId
        //
        internal int GetDdeInstId()
        {
            // The instance id lives in FResources, not in a field of its own, so FResources must
            // exist before this is read.
            int result = FResources.FInstance;
            return result;
        }


        //
        // Name: TDdeMgr.GetHszApp
        //
        internal int HszApp
        {
            get
            {
                // The service string handle is stored beside the instance id in FResources. A
                // value of 0 means no name is registered.
                int result = FResources.FAppName;
                return result;
            }
            set
            {
                FResources.FAppName = value;
            }
        }


        //
        // Name: TDdeMgr.GetSrvrConv
        //
        internal Component GetSrvrConv([In] string Topic)
        {
			DdeServerTopic iter;
			int endIter, counter;
			bool __TempBool1;
            Component result = null;
            int TempBool = 0;
            // Linear search over FConvs with a do-while from 0 to Count-1. For example, Count 3
            // makes endIter 2, which is raised to 3, so counter visits 0, 1 and 2. An empty list
            // skips the loop and returns null.
            endIter = FConvs.Count - 1;
            counter = TempBool;
            if (endIter >= counter)
            {
                endIter++;
                do
                {
                    iter = FConvs[counter] as DdeServerTopic;
                    string __Str2 = iter.Topic;
                    #region iter.Topic = Topic
                    // Topics match without regard to case under the current culture. The first
                    // match wins.
                    __TempBool1 = String.Compare(__Str2, Topic, true) == 0;
                    #endregion
                    if (__TempBool1)
                    {
                        result = iter;
                        break;
                    }
                    counter++;
                } while (counter != endIter);
            }
            return result;
        }


        //
        // Name: TDdeMgr.AllowConnect
        //
        internal bool AllowConnect(int AhszApp, int AhszTopic)
        {
			TDdeServerConv SConv;
			TForm FormFound;
			StringBuilder __Str3;
            bool result = false;
            // A zero service handle accepts any service. Otherwise DdeCmpStringHandles must return
            // 0, meaning the handle matches this application's registered name.
            if ((AhszApp == 0) || (DDEml.DdeCmpStringHandles(AhszApp, HszApp) == 0))
            {
                 __Str3 = new StringBuilder(4096);
                 // The topic handle is turned into text through a 4096-character buffer in the
                 // Windows ANSI code page, so that it can be compared with component names and
                 // captions.
                 DDEml.DdeQueryStringA((uint)DdeInstId, AhszTopic, __Str3, (uint)(__Str3.Capacity), DDEml.CP_WINANSI);
                string __Str4 = __Str3.ToString();
                // A topic is allowed when a server conversation component has that Name. Otherwise
                // a form with that Caption is enough.
                SConv = GetServerConv(__Str4);
                if (SConv != null)
                {
                    result = true;
                }
                else
                {
                    FormFound = GetForm(__Str4);
                    if (FormFound != null)
                    {
                        result = true;
                    }
                }
            }
            return result;
        }


        //
        // Name: TDdeMgr.AllowWildConnect
        //
        internal int AllowWildConnect(int AhszApp, int AhszTopic)
        {
            int TempBool = 0;
            int ResultHData = TempBool;
            // Only a nonzero topic is checked. A zero topic, or a topic that AllowConnect rejects,
            // returns 0, meaning no data handle.
            if ((AhszTopic != 0) && (AllowConnect(AhszApp, AhszTopic) == true))
            {
                // Room is allocated for two HSZPAIR entries: the matching service/topic pair,
                // followed by an all-zero pair that ends the list, as DDEML expects for wildcard
                // replies.
                IntPtr PHszPair = Marshal.AllocHGlobal(2 * Marshal.SizeOf(typeof(tagHSZPAIR)));
                try
                {
                    // The writes at offsets 0, 4, 8 and 12 lay out service, topic, 0 and 0, using
                    // one 4-byte handle per field.
                    Marshal.WriteInt32(PHszPair, HszApp);
                    Marshal.WriteInt32(PHszPair, 4, AhszTopic);
                    Marshal.WriteInt32(PHszPair, 8, 0);
                    Marshal.WriteInt32(PHszPair, 12, 0);
                    // DdeCreateDataHandle copies the buffer into a DDE data object, which is why
                    // the unmanaged block can be freed in the finally.
                    ResultHData = DDEml.DdeCreateDataHandle((uint)DdeInstId, PHszPair, (uint)(2 * (Marshal.SizeOf(typeof(tagHSZPAIR)))), 0, 0, (uint)(Windows.CF_TEXT), 0);
                }
                finally
                {
                    Marshal.FreeHGlobal(PHszPair);
                }
            }
            return ResultHData;
        }


        //
        // Name: TDdeMgr.Connect
        //
        internal bool Connect(int Conv, int AhszTopic, bool SameInst)
        {
           DdeServerTopic ConvClass;
           StringBuilder sb;
            bool result;
             // A topic object is built for every confirmed conversation. The topic text is taken
             // again from the handle, as in AllowConnect.
             ConvClass = new DdeServerTopic(this);
             sb = new StringBuilder(4096);
            DDEml.DdeQueryStringA((uint)DdeInstId, AhszTopic, sb, (uint)(sb.Capacity), DDEml.CP_WINANSI);
            string __Str5 = sb.ToString();
            ConvClass.Topic = __Str5;
            // The topic binds to a server conversation component when one is named after it. Only
            // when none exists is it bound to a form whose caption matches.
            ConvClass.FSConv = GetServerConv(__Str5);
            if (ConvClass.FSConv == null)
            {
                ConvClass.FForm = GetForm(__Str5);
            }
            ConvClass.SetConv(Conv);
            // The topic is registered in both the list and the hash table before FSConv.Connect,
            // so callbacks raised during connect can already find it. Hashtable.Add throws if the
            // handle is already a key.
            FConvs.Add(ConvClass);
            FConvHashTable.Add(Conv, ConvClass);
            if (ConvClass.FSConv != null)
            {
                ConvClass.FSConv.Connect();
            }
            // Always reports success. Failures surface as exceptions from the calls above instead.
            result = true;
            return result;
        }


        //
        // Name: TDdeMgr.PostDataChange
        //
        internal void PostDataChange([In] string Topic, string Item)
        {
            // A topic with no conversation, or an item that topic doesn't have, is skipped without
            // error.
            DdeServerTopic Conv = GetSrvrConv(Topic) as DdeServerTopic;
            if (Conv != null)
            {
                DdeItem Com = Conv.GetItem(Item);
                if (Com != null)
                {
                    Com.PostDataChange();
                }
            }
        }


        //
        // Name: TDdeMgr.SetDdeInstId
        //
        internal void SetDdeInstId([In] int ID)
        {
            // Writes into FResources, so the constructor creates FResources before assigning
            // DdeInstId.
            FResources.FInstance = ID;
        }


        //
        // Name: TDdeMgr.SetAppName
        //
        internal void SetAppName([In] string Name)
        {
            int Num;
            // Any previously registered name is released first, so its string handle is not leaked
            // when the name changes.
            ResetAppName();
            // Keeps only the file name and then cuts it at the first dot. For example,
            // "C:\Apps\Report.Tool.exe" becomes "Report.Tool.exe". Pos returns 7, which is
            // 1-based, so Substring(0, 6) gives "Report". A name with no dot stays whole, because
            // Pos returns 0.
            FAppName = System.IO.Path.GetFileName(Name);
            Num = Elrevia.Delphi.Units.System.Pos(".", FAppName);
            if (Num != 0)
            {
                FAppName = FAppName.Substring(0, Num - 1);
            }
            // The short name becomes the service string handle that AllowConnect compares against,
            // and is then passed to DdeNameService.
            HszApp = DDEml.DdeCreateStringHandleA((uint)DdeInstId, FAppName, DDEml.CP_WINANSI);
            DDEml.DdeNameService((uint)DdeInstId, HszApp, 0, 1);
        }


        //
        // Name: TDdeMgr.ResetAppName
        //
        internal void ResetAppName()
        {
            // Runs only when a name handle exists. The handle goes to DdeNameService and is then
            // freed, and HszApp is zeroed in either case so that later calls see no name.
            if (HszApp != 0)
            {
                DDEml.DdeNameService((uint)DdeInstId, HszApp, 0, 2);
                DDEml.DdeFreeStringHandle((uint)DdeInstId, HszApp);
            }
            HszApp = 0;
        }


        //
        // Name: TDdeMgr.GetServerConv
        //
        internal TDdeServerConv GetServerConv([In] string Topic)
        {
			TDdeServerConv iter;
			int endIter, counter;
			bool __TempBool7;
            TDdeServerConv result = null;
            int TempBool = 0;
            // Same index loop as GetSrvrConv, but over the registered server conversation
            // components, matched by component Name without regard to case.
            endIter = FConvCtrls.Count - 1;
            counter = TempBool;
            if (endIter >= counter)
            {
                endIter++;
                do
                {
                    iter = FConvCtrls[counter] as TDdeServerConv;
                    string __Str8 = iter.Name;
                    #region iter.Name = Topic
                    __TempBool7 = String.Compare(__Str8, Topic, true) == 0;
                    #endregion
                    if (__TempBool7)
                    {
                        result = iter;
						break;
                    }
                    counter++;
                } while (counter != endIter);
            }
            return result;
        }


        //
        // Name: TDdeMgr.InsertServerConv
        //
        internal void InsertServerConv(TDdeServerConv SConv)
        {
            // Inserting at Count appends, so GetServerConv prefers the earliest registered
            // component when names collide.
            FConvCtrls.Insert(FConvCtrls.Count, SConv);
        }


        //
        // Name: TDdeMgr.RemoveServerConv
        //
        internal void RemoveServerConv(TDdeServerConv SConv)
        {
            // Removes the component from the lookup list only. The component is not freed here.
            FConvCtrls.Remove(SConv);
        }


        //
        // Name: TDdeMgr.GetForm
        //
        internal TForm GetForm([In] string Topic)
        {
			TForm iter;
			int endIter, counter;
			bool __TempBool9;
            TForm result = null;
            int TempBool = 0;
            // Walks every form on the screen and returns the first whose Caption equals the topic
            // without regard to case. With no forms, null is returned.
            endIter = Forms.Screen.FormCount - 1;
            counter = TempBool;
            if (endIter >= counter)
            {
                endIter++;
                do
                {
                    iter = Forms.Screen.get_Forms(counter);
                    string __Str10 = iter.Caption;
                    #region iter.Caption = Topic
                    __TempBool9 = String.Compare(__Str10, Topic, true) == 0;
                    #endregion
                    if (__TempBool9)
                    {
                        result = iter;
                        break;
                    }
                    counter++;
                } while (counter != endIter);
            }
            return result;
        }

        //
        // Name: TDdeMgr_Create
        //
        public TDdeMgr(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
            // Registers (or fetches) the clipboard format id named "Link" and exposes it through
            // LinkClipFmt.
            FLinkClipFmt = (ushort)Windows.RegisterClipboardFormat("Link");
            // The delegate handed to DdeInitialize is also kept in a field, so it is not
            // garbage-collected while native code can still call it.
            FCallback = DdeMgrCallBack;
            FResources = new TDdeResources();
            int DdeInstIdTemp = default(int);
            // DdeInitialize fills the instance id through the ref temp. DDECheck is given true
            // when the return code is 0.
            DdeMan.DDECheck((DDEml.DdeInitialize(ref DdeInstIdTemp, FCallback, 0, 0)) == 0);
            // Assigned only after FResources exists, because the setter stores the id there.
            DdeInstId = DdeInstIdTemp;
            FConvs = new TList();
            FCliConvs = new TList();
            FConvCtrls = new TList();
            FConvHashTable = new System.Collections.Hashtable();
            FCliConvHashTable = new System.Collections.Hashtable();
            // Setting AppName last registers the service name. This needs both the instance id and
            // FResources to be in place already.
            AppName = Elrevia.Delphi.Units.System.ParamStr(0);
        }

        //
        // Name: TDdeMgr_Destroy
        //
        public virtual void Dispose()
        {
            int endIter;
			int counter;
			// Disposed_ guards against a second call freeing the collections again.
			if (!(Disposed_))
            {
                if (FConvs != null)
                {
                    int TempBool = 0;
                    endIter = FConvs.Count - 1;
                    counter = TempBool;
                    if (endIter >= counter)
                    {
                        endIter++;
                        do
                        {
                            (FConvs[counter] as DdeServerTopic).Free();
                            counter++;
                        } while (counter != endIter);
                    }
                    object DummyCallGetTList;
                    DummyCallGetTList = FConvs;
                    SysUtils.FreeAndNil(ref DummyCallGetTList);
                    FConvs = DummyCallGetTList as TList;
                }
                if (FCliConvs != null)
                {
                    int TempInt4 = 0;
                    endIter = FCliConvs.Count - 1;
                    counter = TempInt4;
                    if (endIter >= counter)
                    {
                        endIter++;
                        do
                        {
                            (FCliConvs[counter] as TDdeClientConv).Free();
                            counter++;
                        } while (counter != endIter);
                    }
                    FCliConvs.Free();
                    FCliConvs = null;
                }
                if (FConvCtrls != null)
                {
                    // Only the list is freed. The server conversation components in it are not
                    // owned by the manager.
                    FConvCtrls.Free();
                    FConvCtrls = null;
                }
                object DummyCallGetTDdeResources;
                DummyCallGetTDdeResources = FResources;
                SysUtils.FreeAndNil(ref DummyCallGetTDdeResources);
                FResources = DummyCallGetTDdeResources as TDdeResources;
                // Clears the unit-wide manager reference that the callback uses, so DdeMan.ddeMgr
                // no longer points at this disposed object.
                DdeMan.ddeMgr = null;
                base.Dispose();
                Disposed_ = true;
            }
        }

        //
        // Name: TDdeMgr.GetExeName
        //
        public string GetExeName()
        {
            // Returns the path of the running program as reported by ParamStr(0), which is the
            // same value the constructor gives to AppName.
            string result = Elrevia.Delphi.Units.System.ParamStr(0);
            return result;
        }

        [BrowsableAttribute(false)]
        public int DdeInstId
        {
            get
            {
                int result = GetDdeInstId();
                return result;
            }
            set
            {
                SetDdeInstId(value);
            }
        }
        [BrowsableAttribute(false)]
        public string AppName
        {
            get
            {
                string result = FAppName;
                return result;
            }
            set
            {
                SetAppName(value);
            }
        }
        [BrowsableAttribute(false)]
        public ushort LinkClipFmt
        {
            get
            {
                return FLinkClipFmt;
            }
        }

        /// <summary>
        /// The component plumbing below forwards to TComponentHelper, so naming, ownership and
        /// streaming behave like the shared component implementation.
        /// </summary>
        [return: TComponentName]
        protected internal string GetName()
        {
            return TComponentHelper.GetName(this);
        }

        [SpecialName]
        [return: TComponentName]
        public string get_Name()
        {
            string result = GetName();
            return result;
        }

        protected internal virtual void SetName([In] [TComponentName] string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }

        /// <summary>
        /// Explicit interface members call the protected virtual methods, so overrides in
        /// subclasses also take effect through the interface.
        /// </summary>
        void IComponentLifecycle.SetName(string NewName)
        {
            this.SetName(NewName);
        }

        [SpecialName]
        public void set_Name([In] [TComponentName] string NewName)
        {
            SetName(NewName);
        }

        public bool stored_Name()
        {
            return TComponentHelper.stored_Name(this);
        }

        [return: Variant]
        protected internal object GetTag()
        {
            return TComponentHelper.GetTag(this);
        }

        [Variant]
        [BrowsableAttribute(true)]
        public object Tag
        {
            [return: Variant]
            get
            {
                object result = GetTag();
                return result;
            }
            [param: Variant]
            set
            {
                SetTag(value);
            }
        }

        protected internal void SetTag([Variant] object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }

        protected internal void ChangeName([In] [TComponentName] string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }

        void IPersistent.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }

        void IComponentLifecycle.GetChildren(TGetChildProc Proc, Component Root)
        {
            this.GetChildren(Proc, Root);
        }

        protected internal virtual Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }

        Component IComponentLifecycle.GetChildOwner()
        {
            return this.GetChildOwner();
        }

        protected internal virtual Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }

        Component IComponentLifecycle.GetChildParent()
        {
            return this.GetChildParent();
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }

        MarshalByRefObject IPersistent.GetOwner()
        {
            return this.GetOwner();
        }

        protected internal TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }

        protected internal void HandleDisposed(object Sender, EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }

        void IComponentLifecycle.Loaded()
        {
            this.Loaded();
        }

        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
        }

        void IComponentLifecycle.Notification(Component AComponent, TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }

        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }

        void IComponentLifecycle.PaletteCreated()
        {
            this.PaletteCreated();
        }

        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }

        void IComponentLifecycle.ReadState(TReader Reader)
        {
            this.ReadState(Reader);
        }

        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }

        protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
        {
            TComponentHelper.SetDesigning(this, Value, SetChildren);
        }

        protected internal void SetInline(bool Value)
        {
            TComponentHelper.SetInline(this, Value);
        }

        protected internal void SetDesignInstance(bool Value)
        {
            TComponentHelper.SetDesignInstance(this, Value);
        }

        protected internal virtual void SetChildOrder(Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }

        void IComponentLifecycle.SetChildOrder(Component Child, int Order)
        {
            this.SetChildOrder(Child, Order);
        }

        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }

        void IComponentLifecycle.Updating()
        {
            this.Updating();
        }

        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }

        void IComponentLifecycle.Updated()
        {
            this.Updated();
        }

        protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void IComponentLifecycle.ValidateRename(Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }

        protected internal virtual void ValidateContainer(Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }

        void IComponentLifecycle.ValidateContainer(Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }

        protected internal virtual void ValidateInsert(Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }

        void IComponentLifecycle.ValidateInsert(Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }

        protected internal virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }

        void IComponentLifecycle.WriteState(TWriter Writer)
        {
            this.WriteState(Writer);
        }

        public void DestroyComponents()
        {
            TComponentHelper.DestroyComponents(this);
        }

        public void Destroying()
        {
            TComponentHelper.Destroying(this);
        }

        public virtual bool ExecuteAction(TBasicAction Action)
        {
            return TComponentHelper.ExecuteAction(this, Action);
        }

        public Component FindComponent([In] string AName)
        {
            return TComponentHelper.FindComponent(this, AName);
        }

        public void FreeNotification(Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        public TComponentEnumerator GetEnumerator()
        {
            return TComponentHelper.GetEnumerator(this);
        }

        public virtual Component GetParentComponent()
        {
            return TComponentHelper.GetParentComponent(this);
        }

        public virtual string GetNamePath()
        {
            return TComponentHelper.GetNamePath(this);
        }

        public virtual bool HasParent()
        {
            return TComponentHelper.HasParent(this);
        }

        public void InsertComponent(Component AComponent)
        {
            TComponentHelper.InsertComponent(this, AComponent);
        }

        public void RemoveComponent(Component AComponent)
        {
            TComponentHelper.RemoveComponent(this, AComponent);
        }

        public virtual void SetParentComponent(Component Value)
        {
            TComponentHelper.SetParentComponent(this, Value);
        }

        public void SetSubComponent(bool IsSubComponent)
        {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }

        public virtual bool UpdateAction(TBasicAction Action)
        {
            return TComponentHelper.UpdateAction(this, Action);
        }

        public bool IsImplementorOf([In] [Elrevia.Delphi.IInterface] object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }

        public bool ReferenceInterface([In] [Elrevia.Delphi.IInterface] object I, TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }

        public static void ChangeComponentName(Component Instance, [In] string NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(Component Instance, Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IPersistent.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        /// <summary>
        /// Persistence and TObject-style members delegate to TPersistentHelper and TObjectHelper.
        /// The static ones take the metaclass as Self.
        /// </summary>
        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(DelphiClassRef))]
        public DelphiClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethod(4u)]
        public static string ClassName(DdeMgrMetaClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(DdeMgrMetaClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(DelphiClassRef))]
        public static DelphiClassRef ClassParent(DdeMgrMetaClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(DdeMgrMetaClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(DdeMgrMetaClass Self, DelphiClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(DdeMgrMetaClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(DdeMgrMetaClass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Running the DdeMan class constructor first ensures its static state exists before any
        /// TDdeMgr is used.
        /// </summary>
        static TDdeMgr()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DdeMan).TypeHandle);
        }

        //
        // Name: TDdeMgr metaclass
        //
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class DdeMgrMetaClass : DelphiClassRef
        {
            /// <summary>
            /// Each metaclass instance records TDdeMgr's type handle, so it can stand for the class
            /// at run time.
            /// </summary>
            public DdeMgrMetaClass()
            {
                FInstanceTypeHandle = typeof(TDdeMgr).TypeHandle;
            }

            /// <summary>
            /// Creates the shared Instance and then runs TDdeMgr's static constructor, which in
            /// turn runs DdeMan's.
            /// </summary>
            static DdeMgrMetaClass()
            {
                Instance = new DdeMgrMetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TDdeMgr).TypeHandle);
            }

            /// <summary>
            /// Builds a manager for the given owner. That runs the full constructor, including DDE
            /// initialization and name registration.
            /// </summary>
            public virtual object CreateInstance(Component AOwner)
            {
                object result = new TDdeMgr(AOwner);
                return result;
            }

            /// <summary>
            /// Registry updates are delegated with the metaclass as the subject.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }
    }
}
