/*
 * Runs the application's DDE server side. The constructor opens a DDEML instance with DdeCallback,
 * and setting AppName publishes a service name taken from the executable's file name. When a peer
 * connects, the requested topic is matched first against TDdeServerConv components registered
 * through AddToClientList, by component name, and then against open forms, by caption. Each
 * accepted link becomes a TDdeSrvrConv, held in FConvList and in FSrvrConvList under its
 * conversation handle. DdeCallback sends later transactions for a handle to that server
 * conversation, or to a TDdeClientConv found in FClntConvList. The remaining members pass
 * component and object behaviour on to shared helper classes.
 */
namespace Elrevia.Vcl.DdeMan
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Runtime.InteropServices;
    using System.Text;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Variants;
    using Elrevia.Vcl.DDEml;
    using Elrevia.Delphi;
    using DdemlUnit = Elrevia.Vcl.DDEml.Unit;
    using SysUtilsUnit = Elrevia.Vcl.Units.SysUtils;
    using SystemUnit = Elrevia.Delphi.Units.System;
    using FormsUnit = Elrevia.Vcl.Forms.Unit;
    using WindowsUnit = Elrevia.Vcl.Windows.Unit;

    [RootDesignerSerializer("", "", false)]
    public partial class TDdeMgr : Component, IDisposable, IVclComponent, IPersistentHelper
    {
        /// <summary>
        /// Builds the DDE manager. Each step sets up what a later step needs, so the order below
        /// matters: the resources object, then the instance id, then the service name.
        /// </summary>
        public TDdeMgr(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);

            // Gets the id of the clipboard format named "Link", registering it if needed. Windows
            // returns the same id for the same name in every process, so peers agree on the value
            // that LinkClipFmt exposes.
            this.FLinkClipFmt = (ushort)WindowsUnit.RegisterClipboardFormat("Link");
            // Keeping the delegate in a field keeps it reachable for as long as the manager lives.
            // Native DDEML code calls it long after DdeInitialize returns, so it must not be
            // collected.
            this.FCallback = this.DdeCallback;
            // Must come before the DdeInstId assignment, because that setter writes into
            // FDdeResources and does not keep a field of its own.
            this.FDdeResources = new TDdeResources();
            // DdeInitialize expects zero here to create a new instance and writes the new id back
            // through the ref. Any nonzero return code is passed to SystemUnit.Assert with the
            // text "DdeInitialize".
            int loc_i4 = 0;
            if (DdemlUnit.DdeInitialize(ref loc_i4, this.FCallback, 0, 0) != 0) SystemUnit.Assert("DdeInitialize", "DdeMan", 0);
            this.DdeInstId = loc_i4;
            this.FConvList = new TList();
            this.FDeadConvList = new TList();
            this.FDdeClientConvList = new TList();
            this.FSrvrConvList = new Hashtable();
            this.FClntConvList = new Hashtable();
            // Set last, because SetAppName creates and registers a string handle under DdeInstId.
            // The full executable path is passed; the setter strips it down to the bare name.
            this.AppName = SystemUnit.ParamStr(0);
        }
     
        public virtual void Dispose()
        {
            // Disposed_ makes any later call do nothing, so the lists and resources are released
            // only once.
            if (!Disposed_)
            {
                if (this.FConvList != null)
                {
                    // The count is read once before the loop. Every server conversation still in
                    // the live list is freed before the list itself.
                    for (int i = 0, count = this.FConvList.Count; i < count; i++)
                    {
                        (this.FConvList[i] as TDdeSrvrConv).Free();
                    }
                    // FreeAndNil takes an object by ref, and C# needs an exact type match for ref
                    // arguments. So the field is copied into an object local, and the cleared
                    // value is written back afterwards.
                    object loc_var_convlist = this.FConvList;
                    SysUtilsUnit.FreeAndNil(ref loc_var_convlist);
                    this.FConvList = loc_var_convlist as TList;
                }
                if (this.FDeadConvList != null)
                {
                    for (int i = 0, count = this.FDeadConvList.Count; i < count; i++)
                    {
                        (this.FDeadConvList[i] as TDdeSrvrConv).Free();
                    }
                    this.FDeadConvList.Free();
                    this.FDeadConvList = null;
                }
                // Only the list object is freed here; the TDdeServerConv entries it refers to are
                // left alone.
                if (this.FDdeClientConvList != null)
                {
                    this.FDdeClientConvList.Free();
                    this.FDdeClientConvList = null;
                }
                object loc_var_resources = this.FDdeResources;
                SysUtilsUnit.FreeAndNil(ref loc_var_resources);
                this.FDdeResources = loc_var_resources as TDdeResources;
                // Clears the unit-level manager reference that DdeCallback uses for the
                // connect-phase transaction types. The base Dispose runs after all DDE state has
                // been released.
                Unit.ddeMgr = null;
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Returns the same ParamStr(0) value the constructor hands to AppName, but untrimmed, with
        /// path and extension.
        /// </summary>
        public string GetExeName()
        {
            return SystemUnit.ParamStr(0);
        }

        /// <summary>
        /// Reads and writes the DDEML instance id held in FDdeResources, so it is only usable while
        /// that object exists.
        /// </summary>
        [Browsable(false)]
        public int DdeInstId
        {
            get
            {
                return this.GetDdeInstId();
            }
            [param: In]
            set
            {
                this.SetDdeInstId(value);
            }
        }

        /// <summary>
        /// The getter returns the trimmed name kept by SetAppName. Each assignment drops the old
        /// service registration and publishes a new one.
        /// </summary>
        [Browsable(false)]
        public string AppName
        {
            get
            {
                return FAppName;
            }
            [param: In]
            set
            {
                this.SetAppName(value);
            }
        }

        /// <summary>
        /// Read-only; fixed in the constructor from the "Link" clipboard format registration.
        /// </summary>
        [Browsable(false)]
        public ushort LinkClipFmt 
        {
            get
            {
                return FLinkClipFmt;
            }
        }

        /// <summary>
        /// Name, Tag and the streaming and child members below are thin wrappers around
        /// TComponentHelper, which keeps the component state for this instance.
        /// </summary>
        [return: TComponentName]
        protected internal string GetName()
        {
            return TComponentHelper.GetName(this);
        }

        [return: TComponentName]
        public string get_Name()
        {
            return this.GetName();
        }

        protected internal virtual void SetName([In] [TComponentName] string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }


        /// <summary>
        /// Explicit interface members forward to the protected virtual methods, so a subclass
        /// override also takes effect when the helper calls through IVclComponent.
        /// </summary>
        void IVclComponent.SetName(string NewName)
        {
            this.SetName(NewName);
        }


        public void set_Name([In] [TComponentName] string NewName)
        {
            this.SetName(NewName);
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

        /// <summary>
        /// A Variant-typed tag, stored by TComponentHelper rather than in a field of this class.
        /// </summary>
        [Browsable(true)]
        [Variant]
        public object Tag
        {
            [return: Variant]
            get
            {
                return this.GetTag();
            }
            [param: Variant]
            set
            {
                this.SetTag(value);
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

        /// <summary>
        /// Called through IPersistentHelper during streaming; the helper chooses which extra
        /// properties are written.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }


        void IPersistentHelper.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }


        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }


        void IVclComponent.GetChildren(TGetChildProc Proc, Component Root)
        {
            this.GetChildren(Proc, Root);
        }


        protected internal virtual Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }

        Component IVclComponent.GetChildOwner()
        {
            return this.GetChildOwner();
        }


        protected internal virtual Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }

        Component IVclComponent.GetChildParent()
        {
            return this.GetChildParent();
        }


        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }
        MarshalByRefObject IPersistentHelper.GetOwner()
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


        /// <summary>
        /// Runs after streaming finishes; the DDE setup in the constructor does not depend on it.
        /// </summary>
        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }

        
        void IVclComponent.Loaded()
        {
            this.Loaded();
        }
    

        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
        }

        void IVclComponent.Notification(Component AComponent, TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }

        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }


        void IVclComponent.PaletteCreated()
        {
            this.PaletteCreated();
        }

        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }

        void IVclComponent.ReadState(TReader Reader)
        {
            this.ReadState(Reader);
        }

        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }

        /// <summary>
        /// SetChildren defaults to true, so by default the design-time flag is also passed to owned
        /// components.
        /// </summary>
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


        void IVclComponent.SetChildOrder(Component Child, int Order)
        {
            this.SetChildOrder(Child, Order);
        }


        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }


        void IVclComponent.Updating()
        {
            this.Updating();
        }


        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }


        void IVclComponent.Updated()
        {
            this.Updated();
        }


        protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }


        void IVclComponent.ValidateRename(Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }


        protected internal virtual void ValidateContainer(Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }


        void IVclComponent.ValidateContainer(Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }

        protected internal virtual void ValidateInsert(Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }

        void IVclComponent.ValidateInsert(Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }


        protected internal virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }


        void IVclComponent.WriteState(TWriter Writer)
        {
            this.WriteState(Writer);
        }


        /// <summary>
        /// The public component services from here down forward unchanged to TComponentHelper, with
        /// this instance as the subject.
        /// </summary>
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


        public bool IsImplementorOf([In] object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }


        public bool ReferenceInterface([In] object I, TOperation Operation)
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

        /// <summary>
        /// Assign and AssignTo use TPersistentHelper's copy rules; this class adds no DDE-specific
        /// state to the copy.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }


        void IPersistentHelper.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }


        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }


        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }



        /// <summary>
        /// Goes through TObjectHelper, which ends in this class's Dispose, where the DDE lists and
        /// resources are released.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }


        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }


        /// <summary>
        /// These static class-level queries take a TDdeMgr.z class reference in place of an
        /// instance, and return what TObjectHelper reports for it.
        /// </summary>
        public static string ClassName(TDdeMgr.z Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(TDdeMgr.z Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(TDdeMgr.z Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static Type ClassInfo(TDdeMgr.z Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(TDdeMgr.z Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static System.Reflection.MemberInfo MethodAddress(TDdeMgr.z Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(TDdeMgr.z Self, System.Reflection.MemberInfo ACode)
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
        /// Receives every DDEML transaction for this instance. The first switch handles
        /// connect-phase types by calling the manager held in Unit.ddeMgr. The second switch runs
        /// only when a conversation handle is present, and looks that handle up in the server or
        /// client map. The value left in the result (default 0) is returned to DDEML.
        /// </summary>
        internal int DdeCallback(uint uType, uint uFmt, int hConv, int hsz1, int hsz2, int hData, uint dwData1, uint dwData2)
        {
            int loc_i4 = 0;
            switch ((int) uType)
            {
                case 4194:
                    // QueryList's bool becomes 1 for a topic this application serves and 0
                    // otherwise. The string handles are passed swapped, so QueryList's first
                    // argument is the callback's hsz2.
                    loc_i4 = Convert.ToInt32(Unit.ddeMgr.QueryList(hsz2, hsz1));
                    break;

                case 8418:
                    // Returns a data handle holding the list of accepted service and topic pairs,
                    // or 0 when nothing matches.
                    loc_i4 = Unit.ddeMgr.StartList(hsz2, hsz1);
                    break;

                case 32882:
                    // DDEConnect's return value is ignored here, and the result stays 0. A nonzero
                    // dwData2 is turned into the DoConnect flag.
                    Unit.ddeMgr.DDEConnect(hConv, hsz1, (dwData2 != 0));
                    break;
            }
            // A zero handle skips every case below. For a handle missing from the maps, the
            // indexer returns null, the pattern test fails, and 0 is returned.
            if (hConv != 0)
            {
                switch ((int) uType)
                {
                    case 4144:
                        {
                            if (this.FSrvrConvList[hConv] is TDdeSrvrConv loc_var_conv)
                            {
                                // A true result from AdvStart is returned as 1 and false as 0.
                                loc_i4 = loc_var_conv.AdvStart(hConv, hsz1, hsz2, (ushort) uFmt) ? 1 : 0;
                            }
                            break;
                        }
                    // This case and the next one both go to RequestData with the same arguments,
                    // and its result is returned unchanged.
                    case 8226:
                        {
                            if (this.FSrvrConvList[hConv] is TDdeSrvrConv loc_var_conv)
                            {
                               loc_i4 = loc_var_conv.RequestData(hConv, hsz1, hsz2, (ushort) uFmt);
                            }
                            break;
                        }
                    case 8368:
                        {
                            if (this.FSrvrConvList[hConv] is TDdeSrvrConv loc_var_conv)
                            {
                                loc_i4 = loc_var_conv.RequestData(hConv, hsz1, hsz2, (ushort) uFmt);
                            }
                            break;
                        }
                    case 16400:
                        {
                            // Client-side data: the data handle and the item string handle go to
                            // SetLinks, and the callback result stays 0.
                            if (this.FClntConvList[hConv] is TDdeClientConv loc_var_conv)
                            {
                                loc_var_conv.SetLinks(hData, hsz2);
                            }
                        }
                        break;
                    case 16464:
                        {
                            if (this.FSrvrConvList[hConv] is TDdeSrvrConv loc_var_conv)
                            {
                                // Only the topic handle and the data handle reach ExecuteMacro;
                                // hsz2 is not passed.
                                loc_i4 = loc_var_conv.ExecuteMacro(hConv, hsz1, hData);
                            }
                            break;
                        }
                    case 16528:
                        {
                            if (this.FSrvrConvList[hConv] is TDdeSrvrConv loc_var_conv)
                            {
                                // The format is passed as int here, unlike the ushort used by
                                // AdvStart and RequestData.
                                loc_i4 = loc_var_conv.PokeData(hConv, hsz1, hsz2, hData, (int) uFmt);
                            }
                            break;
                        }
                    case 32832:
                        {
                            if(this.FSrvrConvList[hConv] is TDdeSrvrConv loc_var_conv)
                            {
                                // AdvStop's outcome is not returned; the result stays 0.
                                loc_var_conv.AdvStop(hConv, hsz1, hsz2);
                            }
                            break;
                        }
                    case 32896:
                        {

                            if (this.FClntConvList[hConv] is TDdeClientConv loc_var_conv)
                            {
                                loc_var_conv.XactionComplete();
                            }
                            break;
                        }

                    // A handle is checked in the client map first. Only when no client
                    // conversation owns it is the server map tried and the conversation taken
                    // apart through DDEDisconnect.
                    case 32962:
                        {
                            if (this.FClntConvList[hConv] is TDdeClientConv loc_var_conv)
                            {
                                loc_var_conv.UnregisterConv();
                            } else
                            {
                                if (this.FSrvrConvList[hConv] is TDdeSrvrConv loc_var_conv2)
                                {
                                    Unit.ddeMgr.DDEDisconnect(loc_var_conv2);

                                }
                            }

                            break;
                        }
                }
            }
            return loc_i4;
        }

        /// <summary>
        /// Detaches one server conversation and frees it. The argument is cast to TDdeSrvrConv
        /// before use.
        /// </summary>
        internal void DDEDisconnect(Component DDEConv)
        {
            TDdeSrvrConv loc_var_srvrconv = DDEConv as TDdeSrvrConv;
            // A conversation linked to a TDdeServerConv tells that component first, while the
            // conversation handle is still set.
            if(loc_var_srvrconv.bx != null)
            {
                loc_var_srvrconv.bx.Disconnect();
            }
            // Must happen before SetConv(0), because the map key is the current Conv value;
            // clearing it first would leave the entry behind.
            this.FSrvrConvList.Remove(loc_var_srvrconv.Conv);
            loc_var_srvrconv.SetConv(0);
            // The conversation is freed only while the live list exists, after it has been removed
            // from that list.
            if(this.FConvList != null)
            {
                this.FConvList.Remove(loc_var_srvrconv);
                loc_var_srvrconv.Free();
            }
        }

        /// <summary>
        /// The instance id lives in FDdeResources, shared with the DdeInstId property.
        /// </summary>
        internal int GetDdeInstId()
        {
            return FDdeResources.DdeInstance;
        }

        /// <summary>
        /// Returns the service-name string handle made by SetAppName, or 0 after Terminate.
        /// </summary>
        internal int DdeNameHandle()
        {
            return FDdeResources.DdeNameHandle;
        }

        /// <summary>
        /// Returns the first live server conversation whose Topic equals the argument, ignoring
        /// case, or null if none does. Update uses it to find where to post item changes.
        /// </summary>
        internal Component FindDdeConv([In] string topic)
        {
            Component result = null;
            for (int i = 0, count = this.FConvList.Count; i < count; i++)
            {
                TDdeSrvrConv loc_var_conv = this.FConvList[i] as TDdeSrvrConv;
                if (SysUtilsUnit.WideSameText(loc_var_conv.Topic, topic))
                {
                    result = loc_var_conv;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Decides whether this application serves a topic. hsz1 must be zero (any service) or
        /// equal to this application's name handle. The topic text from hsz2 is accepted if it
        /// names a registered TDdeServerConv or matches a form caption.
        /// </summary>
        internal bool QueryList(int hsz1, int hsz2)
        {
            bool loc_boolean1_0 = false;
            if (hsz1 == 0 || DdemlUnit.DdeCmpStringHandles(hsz1, this.DdeNameHandle()) == 0)
            {
                // The builder's capacity is passed as the limit, so the topic text read back is at
                // most that many characters.
                StringBuilder loc_var_stringbuilder1 = new StringBuilder(4096);
                DdemlUnit.DdeQueryStringA((uint) this.DdeInstId, hsz2, loc_var_stringbuilder1, (uint) loc_var_stringbuilder1.Capacity, 1004);
                string loc_string_1 = loc_var_stringbuilder1.ToString();
                // Registered conversation components take precedence; forms are searched only when
                // none matches.
                if (this.FindDdeClientConv(loc_string_1) != null)
                {
                    loc_boolean1_0 = true;
                }
                else if (this.FindForm(loc_string_1) != null)
                {
                    loc_boolean1_0 = true;
                }
            }
            return loc_boolean1_0;
        }

        /// <summary>
        /// Builds the reply to a connect that may name any topic. hsz2 is the topic handle, which
        /// DdeCallback passes in from its own hsz1. With a zero topic, or one QueryList rejects, it
        /// returns 0.
        /// </summary>
        internal int StartList(int hsz1, int hsz2)
        {
            bool loc_boolean1 = true;
            int loc_i4 = 0;
            if (hsz2 != 0 && this.QueryList(hsz1, hsz2) == loc_boolean1)
            {
                // Room for two pairs: the matched pair followed by a zeroed pair, which DDEML
                // reads as the end of the pair list.
                IntPtr loc_var_intptr1 = Marshal.AllocHGlobal(2 * Marshal.SizeOf(typeof(tagHSZPAIR)));
                try
                {
                    // The first pair is this application's name handle and the requested topic
                    // handle, at offsets 0 and 4. The second pair is zeros at offsets 8 and 12.
                    Marshal.WriteInt32(loc_var_intptr1, this.DdeNameHandle());
                    Marshal.WriteInt32(loc_var_intptr1, 4, hsz2);
                    Marshal.WriteInt32(loc_var_intptr1, 8, 0);
                    Marshal.WriteInt32(loc_var_intptr1, 12, 0);
                    // DdeCreateDataHandle copies the bytes into the new handle, so the unmanaged
                    // block can be freed in the finally whatever the outcome.
                    loc_i4 = DdemlUnit.DdeCreateDataHandle((uint) this.DdeInstId, loc_var_intptr1, (uint) (2 * Marshal.SizeOf(typeof(tagHSZPAIR))),
                        0u, 0, 1u, 0u);
                }
                finally
                {
                    Marshal.FreeHGlobal(loc_var_intptr1);
                }
            }
            return loc_i4;
        }

        /// <summary>
        /// Records a newly confirmed conversation. It reads the topic text, links it to a matching
        /// conversation component or form, and registers it under hConv in both collections.
        /// </summary>
        internal bool DDEConnect(int hConv, int hsz, bool DoConnect)
        {
            TDdeSrvrConv loc_var_srvrconv = new TDdeSrvrConv(this);
            StringBuilder loc_var_stringbuilder1 = new StringBuilder(4096);
            DdemlUnit.DdeQueryStringA((uint) this.DdeInstId, hsz, loc_var_stringbuilder1, (uint) loc_var_stringbuilder1.Capacity, 1004);
            string loc_string_1 = loc_var_stringbuilder1.ToString();
            loc_var_srvrconv.Topic = loc_string_1;
            // bx gets the TDdeServerConv whose component name matches the topic. bw is searched
            // for, by form caption, only when no such component exists.
            loc_var_srvrconv.bx = FindDdeClientConv(loc_string_1);
            if(loc_var_srvrconv.bx == null)
            {
                loc_var_srvrconv.bw = FindForm(loc_string_1);

            }
            loc_var_srvrconv.SetConv(hConv);
            this.FConvList.Add(loc_var_srvrconv);
            // Hashtable.Add throws if hConv is already a key, so a handle must be released through
            // DDEDisconnect before it can be registered again.
            this.FSrvrConvList.Add(hConv, loc_var_srvrconv);
            // Connect runs only after the conversation is fully registered, so callbacks it
            // triggers can find it by handle.
            if(loc_var_srvrconv.bx != null)
            {
                loc_var_srvrconv.bx.Connect();
            }
            // Always returns true, and DoConnect does not change the outcome.
            return true;
        }

        /// <summary>
        /// Asks the item named Item under the matching topic to post a data change. Nothing happens
        /// if either the topic or the item is not found.
        /// </summary>
        internal void Update([In] string Topic, string Item)
        {
            if (this.FindDdeConv(Topic) is TDdeSrvrConv loc_var_srvrconv)
            {
                TDdeSrvrItem loc_var_srvritem = loc_var_srvrconv.GetItem(Item);
                if (loc_var_srvritem != null)
                {
                    loc_var_srvritem.PostDataChange();
                }
            }
        }

        internal void SetDdeInstId([In] int Value)
        {
            FDdeResources.DdeInstance = Value;
        }

        /// <summary>
        /// Replaces the published service name. Example: "C:\Apps\Report.Viewer.exe" becomes
        /// "Report.Viewer.exe" after ExtractFileName. Pos finds the first "." at position 7
        /// (1-based), and Delete removes from there to the end, leaving "Report".
        /// </summary>
        internal void SetAppName([In] string Value)
        {
            // Releases any earlier name handle first, so reassigning AppName leaves only one
            // service name registered.
            this.Terminate();
            FAppName = SysUtilsUnit.ExtractFileName(Value);
            int pos = SystemUnit.Pos(".", FAppName);
            if (pos != 0)
            {
                string tempRef_FAppName = FAppName;
                SystemUnit.Delete(ref tempRef_FAppName, pos, FAppName?.Length ?? 0);
                FAppName = tempRef_FAppName;
            }
            // Requires DdeInstId to be valid; the new handle is stored in FDdeResources and then
            // passed to DdeNameService.
            this.DdeNameHandle(DdemlUnit.DdeCreateStringHandleA((uint) this.DdeInstId, this.FAppName, 1004));
            DdemlUnit.DdeNameService((uint) this.DdeInstId, this.DdeNameHandle(), 0, 1u);
        }


        internal void DdeNameHandle([In] int Value)
        {
            FDdeResources.DdeNameHandle = Value;
        }

        /// <summary>
        /// Releases the current service name. It calls DdeNameService and then frees the string
        /// handle, only when a handle exists. The handle is then set to 0, so a second call skips
        /// both API calls.
        /// </summary>
        internal void Terminate()
        {

            if (this.DdeNameHandle() != 0)
            {
                DdemlUnit.DdeNameService((uint) this.DdeInstId, this.DdeNameHandle(), 0, 2u);
                DdemlUnit.DdeFreeStringHandle((uint) this.DdeInstId, this.DdeNameHandle());
            }
            this.DdeNameHandle(0);
        }

        /// <summary>
        /// Searches the list filled by AddToClientList for a TDdeServerConv whose component name
        /// matches, ignoring case. It returns the first match or null.
        /// </summary>
        internal Elrevia.Vcl.DdeMan.TDdeServerConv FindDdeClientConv([In] string ddeService)
        {
            Elrevia.Vcl.DdeMan.TDdeServerConv   result = null;
            for (int i = 0, count = this.FDdeClientConvList.Count; i < count; i++)
            {
                Elrevia.Vcl.DdeMan.TDdeServerConv loc_var_conv = this.FDdeClientConvList[i] as Elrevia.Vcl.DdeMan.TDdeServerConv;
                if (SysUtilsUnit.WideSameText(TComponentHelper.get_Name(loc_var_conv), ddeService))
                {
                    result = loc_var_conv;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Inserting at Count appends, so earlier registrations win in FindDdeClientConv when two
        /// share a name.
        /// </summary>
        internal void AddToClientList(Elrevia.Vcl.DdeMan.TDdeServerConv ddeConversation)
        {
            this.FDdeClientConvList.Insert(this.FDdeClientConvList.Count, ddeConversation);
        }

        /// <summary>
        /// Removing a component that is not in the list leaves the list unchanged.
        /// </summary>
        internal void RemoveFromClientList(Elrevia.Vcl.DdeMan.TDdeServerConv ddeConversation)
        {
            this.FDdeClientConvList.Remove(ddeConversation);
        }

        /// <summary>
        /// Walks Screen's forms in index order and returns the first whose caption matches,
        /// ignoring case, or null if none does.
        /// </summary>
        internal Elrevia.Vcl.Forms.TForm FindForm([In] string windowCaption)
        {
            Elrevia.Vcl.Forms.TForm result = null;
            for (int i = 0, count = FormsUnit.Screen.FormCount; i < count; i++)
            {
                Elrevia.Vcl.Forms.TForm loc_var_form = FormsUnit.Screen.get_Forms(i);
                if (SysUtilsUnit.WideSameText(loc_var_form.Caption, windowCaption))
                {
                    result = loc_var_form;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Class reference type for TDdeMgr, used by the static class-level methods. Create on it
        /// builds a new manager owned by the given component.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class z : ClassReference
        {
            public z()
            {
                // Records TDdeMgr's type handle, which is how the class reference identifies the
                // class it stands for.
                FInstanceTypeHandle = typeof(TDdeMgr).TypeHandle;
            }

            public virtual object Create(Component AOwner)
            {
                return new TDdeMgr(AOwner);
            }

            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }
    }
}
