/*
 * Manages one DDEML instance. The constructor initializes DDEML with a callback, registers the
 * "Link" clipboard format and registers a service name taken from the executable's file name;
 * Dispose frees the conversations and resources the manager tracks. Connect records each incoming
 * server conversation in a hash table keyed by handle and in a list, then binds it by topic to a
 * TDdeServerConv component or, failing that, to a form with that caption. Disconnect undoes both
 * entries. The instance id and the service name handle live in FResources, so FResources must
 * exist before either one is set.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.ComponentModel.Design.Serialization;
using System.Security.Permissions;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;


namespace Elrevia.Vcl {

// ********************** TDdeMgr ********************************}
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.DdeMan")]
[SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode=true)]
[RootDesignerSerializerAttribute("", "", false)]
public partial class TDdeMgr : System.ComponentModel.Component, System.IDisposable, Elrevia.Vcl.IPersistent, Elrevia.Vcl.IComponentLifecycle {
  /// <summary>
  /// Tears down one server conversation: it tells the conversation's TDdeServerConv, if there is
  /// one, to disconnect, drops the hash entry, clears the stored handle, and removes and frees the
  /// object only while FConvs exists. The argument must be a DdeConversation, because a failed cast
  /// leaves FConv1 null and the next line dereferences it.
  /// </summary>
  internal void Disconnect(System.ComponentModel.Component DdeSrvrConv) {
    DdeConversation FConv1 = ((Object)(DdeSrvrConv)) as DdeConversation;
    if (FConv1.FSConv!=null)
       FConv1.FSConv.Disconnect();
    // Hashtable.Remove ignores a key that is not present, so this step does not throw for a
    // conversation that is already unregistered.
    FConvHashTable.Remove(FConv1.Conv);
    FConv1.FConv = System.IntPtr.Zero;
    if (FConvs!=null) {
      FConvs.Remove(DdeSrvrConv);
      FConv1.Free();
    }
  }
  /// <summary>
  /// The instance id is held in FResources, not on the manager, so this getter and SetDdeInstId
  /// both need FResources to exist. The constructor creates FResources before DdeInitialize runs.
  /// </summary>
  internal int GetDdeInstId() {
    int Result = default(int);
    Result = FResources.FInstance;
    return Result;
  }
  /// <summary>
  /// Returns the first tracked conversation whose Topic matches the argument ignoring case
  /// (AnsiCompareText returns 0), or null. Example: with topics "Orders" and "SHEET1", asking for
  /// "Sheet1" stops at index 1. An empty FConvs gives LastIndex -1, so the loop is skipped.
  /// </summary>
  internal System.ComponentModel.Component GetSrvrConv([In]string Topic) {
    System.ComponentModel.Component Result = null;
    DdeConversation S;
    int I;
    int LastIndex;
    Result = null;
    LastIndex = FConvs.Count-1;
    I = 0;
    if (LastIndex>=I) {
       int Limit = LastIndex+1;
       do {
         int Index = I;
         S = FConvs.get_Items(Index) as DdeConversation;
         if (SysUtils.AnsiCompareText(S.Topic,Topic)==0) {
            Result = S;
            break;
         }
         I++;
       } while (I!=Limit);
    }
    return Result;
  }
  /// <summary>
  /// Handles a new incoming conversation. It reads the topic text behind hszTopic, binds the topic
  /// to a matching server component or form, records the conversation under the Conv handle and
  /// returns true in every case.
  /// </summary>
  internal new bool Connect([THandle]System.IntPtr Conv, [THandle]System.IntPtr hszTopic, bool SameInst) {
    bool Result = false;
   DdeConversation Srvr = new DdeConversation(this);
   System.Text.StringBuilder Topic = new System.Text.StringBuilder(4096);
   // Copies at most Topic.Capacity (4096) characters, so a longer topic name arrives truncated.
   DDEml.DdeQueryStringA((uint)DdeInstId, hszTopic, Topic, (uint)Topic.Capacity, 1004);
   string Topic_ = Topic.ToString();
   Srvr.Topic = Topic_;
   Srvr.FSConv = GetServerConv(Topic_);
   // A form is looked up only when no TDdeServerConv claims the topic. A component named like a
   // form's caption therefore takes priority over the form.
   if (Srvr.FSConv==null)
      Srvr.FForm = GetForm(Topic_);
   Srvr.FConv = Conv;
   // Hashtable.Add throws on a key that is already present. A Conv handle must be disconnected
   // before it is registered again; otherwise the throw comes after the lookups and before the
   // list add.
   FConvHashTable.Add(Conv, Srvr);
   FConvs.Add(Srvr);
   // The server component is told about the connection only after both registrations, so
   // GetSrvrConv can already find this conversation by topic.
   if (Srvr.FSConv!=null)
      Srvr.FSConv.Connect();
   Result = true;
   return Result;
  }
  /// <summary>
  /// Does nothing when no conversation has this topic or when the conversation has no such item.
  /// </summary>
  internal void PostDataChange([In]string Topic, string Item) {
    DdeConversation FSConv = (GetSrvrConv(Topic)) as DdeConversation;
    if (FSConv!=null) {
       DdeItemComponent FItem = FSConv.GetItem(Item);
       if (FItem!=null)
          FItem.PostDataChange();
    }
  }
  /// <summary>
  /// Builds the service name from a path: ResetAppName runs, the name is cut to the file name
  /// before its first dot, and the result is made a string handle and registered. Example:
  /// "C:\Tools\Report.v2.exe" gives "Report.v2.exe", Pos finds the dot at 1-based position 7, and
  /// Delete removes everything from there, leaving "Report". With no dot, P is 0 and the name is
  /// kept whole.
  /// </summary>
  internal void SetAppName([In]string Name) {
    ResetAppName();
    FAppName = SysUtils.ExtractFileName(Name);
    int P = Elrevia.Delphi.Units.System.Pos(".", FAppName);
    if (P!=0) {
       Elrevia.Delphi.Units.System.Delete(ref FAppName, P, FAppName.Length);
    }
    // Needs a valid DdeInstId, which is why the constructor sets AppName only after DdeInitialize
    // has succeeded.
    FHszApp = DDEml.DdeCreateStringHandleA((uint)DdeInstId, FAppName, 1004);
    DDEml.DdeNameService((uint)DdeInstId, FHszApp, System.IntPtr.Zero, 1u);
  }
  internal void SetDdeInstId([In]int ID) {
    FResources.FInstance = ID;
  }
  /// <summary>
  /// Same case-insensitive first-match scan as GetSrvrConv, but over the registered TDdeServerConv
  /// components, matched on Name. Returns null when none matches.
  /// </summary>
  internal TDdeServerConv GetServerConv([In]string Topic) {
    TDdeServerConv Result = null;
    TDdeServerConv S;
    int I;
    int LastIndex;
    Result = null;
    LastIndex = FConvCtrls.Count-1;
    I = 0;
    if (LastIndex>=I) {
       int Limit = LastIndex+1;
       do {
         int Index = I;
         S = FConvCtrls.get_Items(Index) as TDdeServerConv;
         if (SysUtils.AnsiCompareText(S.Name,Topic)==0) {
            Result = S;
            break;
         }
         I++;
       } while (I!=Limit);
    }
    return Result;
  }
  /// <summary>
  /// FConvCtrls is the list GetServerConv searches, so a TDdeServerConv can claim topics only while
  /// it is inserted here. Dispose frees this list but not the components in it.
  /// </summary>
  internal void InsertServerConv(TDdeServerConv SConv) {
    FConvCtrls.Add(SConv);
  }
  internal void RemoveServerConv(TDdeServerConv SConv) {
    FConvCtrls.Remove(SConv);
  }
  /// <summary>
  /// Scans Screen's forms in index order. When two forms share a caption, the one with the lower
  /// index wins.
  /// </summary>
  internal TForm GetForm([In]string Topic) {
    TForm Result = null;
    TForm S;
    int I;
    int LastIndex;
    Result = null;
    LastIndex = Forms.Screen.FormCount-1;
    I = 0;
    if (LastIndex>=I) {
       int Limit = LastIndex+1;
       do {
         int Index = I;
         S = Forms.Screen.get_Forms(Index);
         if (SysUtils.AnsiCompareText(S.Caption,Topic)==0) {
            Result = S;
            break;
         }
         I++;
       } while (I!=Limit);
    }
    return Result;
  }
  /// <summary>
  /// The service name string handle made by SetAppName. It is stored in FResources.FAppName, which
  /// is separate from the FAppName string that AppName returns.
  /// </summary>
  [THandle]
  internal System.IntPtr FHszApp {
    [return: THandle]
    get {
      System.IntPtr Result = default(System.IntPtr);
      Result = FResources.FAppName;
      return Result;
    }
    [param: In]
    [param: THandle]
    set {
      FResources.FAppName = value;
    }
  }
  /// <summary>
  /// The order of these steps matters. FResources must exist before DdeInstId is assigned, and
  /// DdeInitialize must succeed before AppName is set. The callback delegate is held in FCallback
  /// so it stays reachable for as long as the manager exists.
  /// </summary>
  public TDdeMgr(System.ComponentModel.Component AOwner) : base() {
    TComponentHelper.Create(this, AOwner);
    // Only the low 16 bits of the format id returned by RegisterClipboardFormat are kept;
    // LinkClipFmt exposes them.
    FLinkClipFmt = (ushort)Windows.RegisterClipboardFormat("Link");
    FCallback = new PFNCALLBACK(DdeMgrCallBack);
    FResources = new TDdeResources();
    int Inst = default(int);
    DdeMan.DDECheck(DDEml.DdeInitialize(ref Inst, FCallback, 0, 0)==0);
    DdeInstId = Inst;
    FConvHashTable = new System.Collections.Hashtable();
    FCliConvHashTable = new System.Collections.Hashtable();
    FConvs = new TList();
    FCliConvs = new TList();
    FConvCtrls = new TList();
    // ParamStr(0) is the executable path, so the first service name is the executable's file name
    // without extension.
    AppName = Elrevia.Delphi.Units.System.ParamStr(0);
  }
  /// <summary>
  /// Runs once, guarded by Disposed_. It frees every server and client conversation and their
  /// lists, then the server-component list without its components, then FResources, and clears
  /// DdeMan.ddeMgr before the base disposal.
  /// </summary>
  public virtual new void Dispose() {
    if (!Disposed_) {
       int I;
       int Limit;
       int LastIndex;
       if (FConvs!=null) {
          int First = 0;
          LastIndex = FConvs.Count-1;
          I = First;
          if (LastIndex>=I) {
             Limit = LastIndex+1;
             do {
               int Index = I;
               (FConvs.get_Items(Index) as DdeConversation).Free();
               I++;
             } while (I!=Limit);
          }
          // FreeAndNil takes an object by reference, so the list goes through a local variable and
          // is read back. After this, Disconnect finds FConvs null and skips its own free.
          object ConvsObject = FConvs;
          SysUtils.FreeAndNil(ref ConvsObject);
          FConvs = ConvsObject as TList;
       }
       if (FCliConvs!=null) {
          int First = 0;
          LastIndex = FCliConvs.Count-1;
          I = First;
          if (LastIndex>=I) {
             Limit = LastIndex+1;
             do {
               int Index = I;
               (FCliConvs.get_Items(Index) as DdeConversation).Free();
               I++;
             } while (I!=Limit);
          }
          FCliConvs.Free();
          FCliConvs = null;
       }
       if (FConvCtrls!=null) {
          FConvCtrls.Free();
          FConvCtrls = null;
       }
       object ResourcesObject = FResources;
       SysUtils.FreeAndNil(ref ResourcesObject);
       FResources = ResourcesObject as TDdeResources;
       // ddeMgr is a static field on DdeMan; clearing it means code that reads it no longer
       // reaches this disposed manager.
       DdeMan.ddeMgr = null;
       base.Dispose();
       // Set last, so a later Dispose call skips all of the steps above.
       Disposed_ = true;
    }
  }
  /// <summary>
  /// Returns the full executable path, while AppName holds only the trimmed name.
  /// </summary>
  public string GetExeName() {
    string Result = default(string);
    Result = Elrevia.Delphi.Units.System.ParamStr(0);
    return Result;
  }
  [Browsable(false)]
  public int DdeInstId {
    get {
      int Result = default(int);
      Result = GetDdeInstId();
      return Result;
    }
    [param: In]
    set {
      SetDdeInstId(value);
    }
  }
  [Browsable(false)]
  public new string AppName {
    get {
      string Result = default(string);
      Result = FAppName;
      return Result;
    }
    [param: In]
    set {
      SetAppName(value);
    }
  }
  [Browsable(false)]
  public ushort LinkClipFmt {
    get {
      ushort Result = default(ushort);
      Result = FLinkClipFmt;
      return Result;
    }
  }
  /// <summary>
  /// From here on, component, persistence and object behaviour is forwarded to TComponentHelper,
  /// TPersistentHelper and TObjectHelper with this instance as an argument. Each explicit interface
  /// member calls the matching virtual method, so subclass overrides are also reached through
  /// IComponentLifecycle and IPersistent.
  /// </summary>
  [return: TComponentName]
  protected internal new string GetName() {
    return TComponentHelper.GetName(this);
  }
  [return: TComponentName]
  [System.Runtime.CompilerServices.SpecialName]
  new public string get_Name() {
    string Result = default(System.String);
    Result = GetName();
    return Result;
  }
             void IComponentLifecycle.SetName(string NewName) {
          SetName(NewName);
       }

  protected internal new virtual void SetName([In][TComponentName]string NewName) {
    TComponentHelper.SetName(this, NewName);
  }
  [System.Runtime.CompilerServices.SpecialName]
  public void set_Name([In][TComponentName]string NewName) {
    SetName(NewName);
  }
  public bool stored_Name() {
    return TComponentHelper.stored_Name(this);
  }
  [return:Variant]
  protected internal new object GetTag() {
    return TComponentHelper.GetTag(this);
  }
  [Browsable(true)]
    [Variant]
  public new object Tag {
    [return:Variant]
    get {
      object Result = null;
      Result = GetTag();
      return Result;
    }
    [param: Variant]
    set {
      SetTag(value);
    }
  }
  protected internal void SetTag([Variant]object Value) {
    TComponentHelper.SetTag(this, Value);
  }
  protected internal void ChangeName([In][TComponentName]string NewName) {
    TComponentHelper.ChangeName(this, NewName);
  }
  protected internal new virtual void DefineProperties(TFiler Filer) {
    TComponentHelper.DefineProperties(this, Filer);
  }
   void Elrevia.Vcl.IPersistent.DefineProperties(TFiler Filer) {
        DefineProperties(Filer);
     }
protected internal new virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) {
    TComponentHelper.GetChildren(this, Proc, Root);
  }
    void IComponentLifecycle.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) {
        GetChildren(Proc, Root);
     }

  protected internal new virtual System.ComponentModel.Component GetChildOwner() {
    return TComponentHelper.GetChildOwner(this);
  }
    System.ComponentModel.Component IComponentLifecycle.GetChildOwner() {
        return GetChildOwner();
     }

  protected internal new virtual System.ComponentModel.Component GetChildParent() {
    return TComponentHelper.GetChildParent(this);
  }
    System.ComponentModel.Component IComponentLifecycle.GetChildParent() {
        return GetChildParent();
     }

  protected internal virtual MarshalByRefObject GetOwner() {
    return TComponentHelper.GetOwner(this);
  }
   MarshalByRefObject IPersistent.GetOwner() {
        return GetOwner();
     }

  protected internal TComponentSite GetSiteObject() {
    return TComponentHelper.GetSiteObject(this);
  }
  protected internal void HandleDisposed(object Sender, EventArgs Args) {
    TComponentHelper.HandleDisposed(this, Sender, Args);
  }
  protected internal new virtual void Loaded() {
    TComponentHelper.Loaded(this);
  }
    void IComponentLifecycle.Loaded() {
        Loaded();
     }

  protected internal new virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation) {
    TComponentHelper.Notification(this, AComponent, Operation);
  }
    void IComponentLifecycle.Notification(System.ComponentModel.Component AComponent, TOperation Operation) {
        Notification(AComponent, Operation);
     }

  protected internal new virtual void PaletteCreated() {
    TComponentHelper.PaletteCreated(this);
  }
    void IComponentLifecycle.PaletteCreated() {
        PaletteCreated();
     }

  protected internal new virtual void ReadState(TReader Reader) {
    TComponentHelper.ReadState(this, Reader);
  }
    void IComponentLifecycle.ReadState(TReader Reader) {
        ReadState(Reader);
     }

  protected internal void SetAncestor(bool Value) {
    TComponentHelper.SetAncestor(this, Value);
  }
  protected internal void SetDesigning(bool Value, [DefaultParameterValueAttribute(true)] bool SetChildren) {
    TComponentHelper.SetDesigning(this, Value, SetChildren);
  }
  protected internal void SetInline(bool Value) {
    TComponentHelper.SetInline(this, Value);
  }
  protected internal void SetDesignInstance(bool Value) {
    TComponentHelper.SetDesignInstance(this, Value);
  }
  protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order) {
    TComponentHelper.SetChildOrder(this, Child, Order);
  }
    void IComponentLifecycle.SetChildOrder(System.ComponentModel.Component Child, int Order) {
        SetChildOrder(Child, Order);
     }

  protected internal new virtual void Updating() {
    TComponentHelper.Updating(this);
  }
    void IComponentLifecycle.Updating() {
        Updating();
     }

  protected internal new virtual void Updated() {
    TComponentHelper.Updated(this);
  }
    void IComponentLifecycle.Updated() {
        Updated();
     }

  protected internal new virtual void ValidateRename(System.ComponentModel.Component AComponent, [In]string CurName, [In]string NewName) {
    TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
  }
    void IComponentLifecycle.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) {
        ValidateRename(AComponent, CurName, NewName);
     }

  protected internal new virtual void ValidateContainer(System.ComponentModel.Component AComponent) {
    TComponentHelper.ValidateContainer(this, AComponent);
  }
    void IComponentLifecycle.ValidateContainer(System.ComponentModel.Component AComponent) {
        ValidateContainer(AComponent);
     }

  protected internal new virtual void ValidateInsert(System.ComponentModel.Component AComponent) {
    TComponentHelper.ValidateInsert(this, AComponent);
  }
    void IComponentLifecycle.ValidateInsert(System.ComponentModel.Component AComponent) {
        ValidateInsert(AComponent);
     }

  protected internal new virtual void WriteState(TWriter Writer) {
    TComponentHelper.WriteState(this, Writer);
  }
    void IComponentLifecycle.WriteState(TWriter Writer) {
        WriteState(Writer);
     }

  public new void DestroyComponents() {
    TComponentHelper.DestroyComponents(this);
  }
  public new void Destroying() {
    TComponentHelper.Destroying(this);
  }
  public virtual new bool ExecuteAction(TBasicAction Action) {
    return TComponentHelper.ExecuteAction(this, Action);
  }
  public new System.ComponentModel.Component FindComponent([In]string AName) {
    return TComponentHelper.FindComponent(this, AName);
  }
  public new void FreeNotification(System.ComponentModel.Component AComponent) {
    TComponentHelper.FreeNotification(this, AComponent);
  }
  public new void RemoveFreeNotification(System.ComponentModel.Component AComponent) {
    TComponentHelper.RemoveFreeNotification(this, AComponent);
  }
  public TComponentEnumerator GetEnumerator() {
    return TComponentHelper.GetEnumerator(this);
  }
  public virtual new System.ComponentModel.Component GetParentComponent() {
    return TComponentHelper.GetParentComponent(this);
  }
  public virtual new string GetNamePath() {
    return TComponentHelper.GetNamePath(this);
  }
  public virtual new bool HasParent() {
    return TComponentHelper.HasParent(this);
  }
  public new void InsertComponent(System.ComponentModel.Component AComponent) {
    TComponentHelper.InsertComponent(this, AComponent);
  }
  public new void RemoveComponent(System.ComponentModel.Component AComponent) {
    TComponentHelper.RemoveComponent(this, AComponent);
  }
  public virtual new void SetParentComponent(System.ComponentModel.Component Value) {
    TComponentHelper.SetParentComponent(this, Value);
  }
  public new void SetSubComponent(bool IsSubComponent) {
    TComponentHelper.SetSubComponent(this, IsSubComponent);
  }
  public virtual new bool UpdateAction(TBasicAction Action) {
    return TComponentHelper.UpdateAction(this, Action);
  }
  public bool IsImplementorOf([Elrevia.Delphi.IInterface][In]object I) {
    return TComponentHelper.IsImplementorOf(this, I);
  }
  public bool ReferenceInterface([Elrevia.Delphi.IInterface][In]object I, TOperation Operation) {
    return TComponentHelper.ReferenceInterface(this, I, Operation);
  }
  public new static void ChangeComponentName(System.ComponentModel.Component Instance, [In]string NewName) {
    TComponentHelper.ChangeComponentName(Instance, NewName);
  }
  public new static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent) {
    TComponentHelper.SetComponentParent(Instance, Parent);
  }
  protected internal virtual void AssignTo(MarshalByRefObject Dest) {
    TPersistentHelper.AssignTo(this, Dest);
  }
   void Elrevia.Vcl.IPersistent.AssignTo(MarshalByRefObject Dest) {
        AssignTo(Dest);
     }

  public virtual new void Assign(MarshalByRefObject Source) {
    TPersistentHelper.Assign(this, Source);
  }
  public virtual new IDesignerNotify GetRootDesigner() {
    return TPersistentHelper.GetRootDesigner(this);
  }
  public new void Free() {
    TObjectHelper.Free(this);
  }
  [return:TAliasType(typeof(ClassReference))]
  public ClassReference ClassType() {
    return TObjectHelper.ClassType(this);
  }
  /// <summary>
  /// Class reference for TDdeMgr. Its static constructor stores a shared instance in co and forces
  /// TDdeMgr's static constructor to run. CreateInstance builds a new manager, which performs the
  /// full DDEML setup in the constructor.
  /// </summary>
  [ComVisible(false)]
  [CLSCompliant(false)]
  public class TDdeMgrClass : ClassReference {
    static TDdeMgrClass() {
      co = new TDdeMgr.TDdeMgrClass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDdeMgr).TypeHandle);
    }
    public TDdeMgrClass() : base() {
      FInstanceTypeHandle = typeof(TDdeMgr).TypeHandle;
    }
    public virtual object CreateInstance(System.ComponentModel.Component AOwner) {
      object Result = null;
      Result = new TDdeMgr(AOwner);
      return Result;
    }
    protected internal virtual void UpdateRegistry(bool Register, [In]string ClassID, [In]string ProgID) {
      TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
    }
  }
  /// <summary>
  /// These class-level methods take the class reference as Self and forward to TObjectHelper.
  /// </summary>
  [TMethod(4u)]
  public static string ClassName(TDdeMgr.TDdeMgrClass Self) {
    return TObjectHelper.ClassName(Self);
  }
  [TMethod(4u)]
  public static bool ClassNameIs(TDdeMgr.TDdeMgrClass Self, [In]string Name) {
    return TObjectHelper.ClassNameIs(Self, Name);
  }
  [TMethod(4u)]
  [return:TAliasType(typeof(ClassReference))]
  public static ClassReference ClassParent(TDdeMgr.TDdeMgrClass Self) {
    return TObjectHelper.ClassParent(Self);
  }
  [TMethod(4u)]
  public static Type ClassInfo(TDdeMgr.TDdeMgrClass Self) {
    return TObjectHelper.ClassInfo(Self);
  }
  [TMethod(4u)]
  public static bool InheritsFrom(TDdeMgr.TDdeMgrClass Self, ClassReference AClass) {
    return TObjectHelper.InheritsFrom(Self, AClass);
  }
  [TMethod(4u)]
  public static System.Reflection.MemberInfo MethodAddress(TDdeMgr.TDdeMgrClass Self, [In]string AName) {
    return TObjectHelper.MethodAddress(Self, AName);
  }
  [TMethod(4u)]
  public static string MethodName(TDdeMgr.TDdeMgrClass Self, System.Reflection.MemberInfo ACode) {
    return TObjectHelper.MethodName(Self, ACode);
  }
  public object FieldAddress([In]string AName) {
    return TObjectHelper.FieldAddress(this, AName);
  }
  public void Dispatch(ref object Message) {
    TObjectHelper.Dispatch(this, ref Message);
  }
  /// <summary>
  /// Runs DdeMan's static constructor before TDdeMgr is used; the constructor calls DdeMan.DDECheck
  /// and Dispose writes DdeMan.ddeMgr.
  /// </summary>
  static TDdeMgr() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DdeMan).TypeHandle);
  }
}
}
