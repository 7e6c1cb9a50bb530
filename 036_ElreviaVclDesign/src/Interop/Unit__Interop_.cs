/*
 * Adapts designer-side interfaces to their interop counterparts and back, so each side can call
 * the other through its own interface. Each class keeps the single object handed to its
 * constructor and forwards every call to it through a protected internal method, which the
 * explicit interface member calls. Arguments crossing the boundary are wrapped in further adapter
 * objects (windows, event info, component info, design objects) on the way. In TDesignerModule,
 * calls that report strings back park the caller's TGetStrProc in a field for the length of the
 * call, so the interop side can feed strings through IInteropGetStr.
 */
namespace Elrevia.Vcl.Design.Interop
{
  using Elrevia.Delphi;
  using Elrevia.Studio.Interop;
  using Elrevia.Studio.ToolsAPI;
  using Elrevia.Vcl.Classes;
  using Elrevia.Vcl.Controls;
  using Elrevia.Vcl.Design.ComponentDesigner;
  using Elrevia.Vcl.Design.DesignIntf;
  using Elrevia.Vcl.SysUtils;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Xml.Serialization;

  /// <summary>
  /// Presents an IInteropPropertyHost as an IPropertyHost, so designer code can open and close
  /// drop-down editors on the interop host.
  /// </summary>
  public class TInteropPropertyHost : IPropertyHost
  {
    /// <summary>
    /// Set once by the constructor and used by every call; a null host is not checked and makes
    /// each call throw NullReferenceException.
    /// </summary>
    internal IInteropPropertyHost __fInteropPropertyHost;

    protected internal void DropDownControl(MarshalByRefObject Control)
    {
      // Only a TWinControl can be wrapped in a TInteropWindow, so any other control passed here is
      // dropped without effect or error.
      if (Control is TWinControl)
        this.__fInteropPropertyHost.DropDownControl(new TInteropWindow((TWinControl) Control) as IInteropWindow);
    }

    void IPropertyHost.DropDownControl(MarshalByRefObject Control)
    {
      this.DropDownControl(Control);
    }

    protected internal void CloseDropDown()
    {
      this.__fInteropPropertyHost.CloseDropDown();
    }

    void IPropertyHost.CloseDropDown()
    {
      this.CloseDropDown();
    }

    public TInteropPropertyHost([In] IInteropPropertyHost APropertyHost)
    {
      this.__fInteropPropertyHost = APropertyHost;
    }
  }

  /// <summary>
  /// Presents an IDesignerSelections as an IInteropDesignerSelections and also hands the wrapped
  /// selection back through IGetDesignerSelections, so the inner list can be recovered from the
  /// interop side.
  /// </summary>
  public class TInteropDesignerSelections : IInteropDesignerSelections, IGetDesignerSelections
  {
    internal IDesignerSelections __fDesignerSelections;

    protected internal IDesignerSelections GetDesignerSelections()
    {
      return this.__fDesignerSelections;
    }

    IDesignerSelections IGetDesignerSelections.DesignerSelections
    {
      get { return this.GetDesignerSelections(); }
    }

    protected internal bool Equals([In] IInteropDesignerSelections List)
    {
      object iobj;
      // Supports checks whether List offers IGetDesignerSelections and, if so, returns that view
      // in iobj; a list from any other implementation yields false.
      bool supported = Elrevia.Vcl.Units.SysUtils.Supports(List as object, typeof (IGetDesignerSelections).TypeHandle, out iobj);
      IGetDesignerSelections designerSelections = iobj as IGetDesignerSelections;
      // The && short-circuits, so designerSelections is only dereferenced when Supports succeeded.
      // Equality compares the wrapped selection lists, so two separate wrappers around the same
      // list compare equal.
      return supported && this.__fDesignerSelections.Equals(designerSelections.DesignerSelections);
    }

    bool IInteropDesignerSelections.Equals(IInteropDesignerSelections List)
    {
      return this.Equals(List);
    }

    protected internal int GetCount()
    {
      return this.__fDesignerSelections.Count;
    }

    int IInteropDesignerSelections.Count
    {
      get { return this.GetCount(); }
    }

    protected internal int GetItem(int Index)
    {
      // Returns the component's index number rather than the object itself; the cast throws
      // InvalidCastException if the selected item is not a Component.
      return TComponentHelper.get_ComponentIndex((Component) (object) this.__fDesignerSelections[Index]);
    }

    int IInteropDesignerSelections.GetItem(int Index)
    {
      return this.GetItem(Index);
    }

    protected internal IInteropDesignObject GetDesignObject(int Index)
    {
      // A new wrapper is built on each access, so reading the same index twice yields two distinct
      // TInteropDesignObject instances over one item.
      return new TInteropDesignObject(this.__fDesignerSelections[Index]) as IInteropDesignObject;
    }

    IInteropDesignObject IInteropDesignerSelections.this[int Index]
    {
      get { return this.GetDesignObject(Index); }
    }

    public TInteropDesignerSelections([In] IDesignerSelections ASelection)
    {
      this.__fDesignerSelections = ASelection;
    }
  }

  internal partial class TDesignerModule : IDesignerModule, IInteropGetStr
  {
    /// <summary>
    /// Receives every forwarded IDesignerModule call; set only by the constructor.
    /// </summary>
    internal IInteropDesignerModule __fInteropDesignerModule;
    /// <summary>
    /// Non-null only while GetMethods or GetImportedRoots is running; the interop side reports
    /// strings into it through GetStrProc.
    /// </summary>
    internal TGetStrProc __fGetStrProc;

    protected internal void GetStrProc(string S)
    {
      // Strings arriving when no enumeration is running find the field null and are discarded
      // instead of raising.
      if (this.__fGetStrProc != null)
        this.__fGetStrProc(S);
    }

    void IInteropGetStr.GetStrProc(string S)
    {
      this.GetStrProc(S);
    }

    protected internal void Activate(bool IsVisual)
    {
      this.__fInteropDesignerModule.Activate(IsVisual);
    }

    void IDesignerModule.Activate(bool IsVisual)
    {
      this.Activate(IsVisual);
    }

    protected internal void CreateMethod([In] string Name, [In] IEventInfo AEventInfo)
    {
      this.__fInteropDesignerModule.CreateMethod(Name, new TInteropEventInfo(AEventInfo) as IInteropEventInfo);
    }

    void IDesignerModule.CreateMethod(string Name, IEventInfo AEventInfo)
    {
      this.CreateMethod(Name, AEventInfo);
    }

    protected internal void RootModified()
    {
      this.__fInteropDesignerModule.RootModified();
    }

    void IDesignerModule.RootModified()
    {
      this.RootModified();
    }

    protected internal string GetAncestorClassName([In] string ClassName)
    {
      return this.__fInteropDesignerModule.GetAncestorClassName(ClassName);
    }

    string IDesignerModule.GetAncestorClassName(string ClassName)
    {
      return this.GetAncestorClassName(ClassName);
    }

    protected internal void GetMethods([In] IEventInfo AEventInfo, TGetStrProc Proc)
    {
      // The callback must be stored before the interop call, because the interop module calls back
      // into this object as IInteropGetStr while GetMethods runs.
      this.__fGetStrProc = Proc;
      try
      {
        this.__fInteropDesignerModule.GetMethods(new TInteropEventInfo(AEventInfo) as IInteropEventInfo, this as IInteropGetStr);
      }
      finally
      {
        // Cleared in finally so a failing enumeration does not leave the caller's callback
        // attached for later stray GetStrProc calls.
        this.__fGetStrProc = (TGetStrProc) null;
      }
    }

    void IDesignerModule.GetMethods(IEventInfo AEventInfo, TGetStrProc Proc)
    {
      this.GetMethods(AEventInfo, Proc);
    }

    protected internal bool GetRootIsTopmost()
    {
      return this.__fInteropDesignerModule.RootIsTopmost;
    }

    bool IDesignerModule.RootIsTopmost
    {
      get { return this.GetRootIsTopmost(); }
    }

    protected internal void RootResurrected()
    {
      this.__fInteropDesignerModule.RootResurrected();
    }

    void IDesignerModule.RootResurrected()
    {
      this.RootResurrected();
    }

    protected internal bool MethodExists([In] string Name)
    {
      return this.__fInteropDesignerModule.MethodExists(Name);
    }

    bool IDesignerModule.MethodExists(string Name)
    {
      return this.MethodExists(Name);
    }

    protected internal void RenameComponent([In] ICompInfo CompInfo, [In] string CurName, [In] string NewName)
    {
      this.__fInteropDesignerModule.RenameComponent(new TInteropCompInfo(CompInfo) as IInteropCompInfo, CurName, NewName);
    }

    void IDesignerModule.RenameComponent(ICompInfo CompInfo, string CurName, string NewName)
    {
      this.RenameComponent(CompInfo, CurName, NewName);
    }

    protected internal void RenameRoot([In] ICompInfo CompInfo, [In] string NewName)
    {
      this.__fInteropDesignerModule.RenameRoot(new TInteropCompInfo(CompInfo) as IInteropCompInfo, NewName);
    }

    void IDesignerModule.RenameRoot(ICompInfo CompInfo, string NewName)
    {
      this.RenameRoot(CompInfo, NewName);
    }

    protected internal void RenameMethod([In] string CurName, [In] string NewName)
    {
      this.__fInteropDesignerModule.RenameMethod(CurName, NewName);
    }

    void IDesignerModule.RenameMethod(string CurName, string NewName)
    {
      this.RenameMethod(CurName, NewName);
    }

    protected internal void ShowMethod([In] string Name)
    {
      this.__fInteropDesignerModule.ShowMethod(Name);
    }

    void IDesignerModule.ShowMethod(string Name)
    {
      this.ShowMethod(Name);
    }

    protected internal void GetImportedRoots(TGetStrProc Proc)
    {
      // Same pattern as GetMethods: the callback is live only for the duration of the interop call
      // and is cleared even if it throws.
      this.__fGetStrProc = Proc;
      try
      {
        this.__fInteropDesignerModule.GetImportedRoots(this as IInteropGetStr);
      }
      finally
      {
        this.__fGetStrProc = (TGetStrProc) null;
      }
    }

    void IDesignerModule.GetImportedRoots(TGetStrProc Proc)
    {
      this.GetImportedRoots(Proc);
    }

    protected internal void ImportRoot([In] string RootName)
    {
      this.__fInteropDesignerModule.ImportRoot(RootName);
    }

    void IDesignerModule.ImportRoot(string RootName)
    {
      this.ImportRoot(RootName);
    }

    protected internal void RootSaving()
    {
      this.__fInteropDesignerModule.RootSaving();
    }

    void IDesignerModule.RootSaving()
    {
      this.RootSaving();
    }

    protected internal void Notify(TNotifyCode NotifyCode)
    {
    }

    void IDesignerModule.Notify(TNotifyCode NotifyCode)
    {
      this.Notify(NotifyCode);
    }

    protected internal void SwapSourceVisualView()
    {
      this.__fInteropDesignerModule.SwapSourceVisualView();
    }

    void IDesignerModule.SwapSourceVisualView()
    {
      this.SwapSourceVisualView();
    }

    protected internal string GetMethod([In] string MethodName)
    {
      return this.__fInteropDesignerModule.GetMethod(MethodName);
    }

    string IDesignerModule.GetMethod(string MethodName)
    {
      return this.GetMethod(MethodName);
    }

    protected internal void AddMethods([In] byte[] Methods, TStrings Replacements, TStrings MethodNames)
    {
      // Starts from null, so StringsToArray allocates a fresh array sized to Replacements and
      // copies nothing old into it.
      string[] replacementArray = (string[]) null;
      TDesignerModule.StringsToArray(Replacements, ref replacementArray);
      string[] S;
      this.__fInteropDesignerModule.AddMethods(Methods, replacementArray, out S);
      int index = 0;
      // A null out array is treated as zero returned names. For example, S = {"A", "B"} gives
      // length 2, and the loop appends "A" then "B".
      int length = S != null ? S.Length : 0;
      while (index != length)
        MethodNames.Add(S[index++]);
    }

    void IDesignerModule.AddMethods(byte[] Methods, TStrings Replacements, TStrings MethodNames)
    {
      this.AddMethods(Methods, Replacements, MethodNames);
    }

    protected internal void GetProjectModules(TGetModuleProc Proc)
    {
    }

    void IDesignerModule.GetProjectModules(TGetModuleProc Proc)
    {
      this.GetProjectModules(Proc);
    }

    protected internal bool GetReadOnly()
    {
      return this.__fInteropDesignerModule.ReadOnly;
    }

    bool IDesignerModule.ReadOnly
    {
      get { return this.GetReadOnly(); }
    }

    protected internal string GetModuleName()
    {
      return this.__fInteropDesignerModule.GetModuleName();
    }

    string IDesignerModule.GetModuleName()
    {
      return this.GetModuleName();
    }

    protected internal void ChainCall([In] string MethodName, [In] string InstanceName, [In] string InstanceMethod, [In] IEventInfo AEventInfo)
    {
      this.__fInteropDesignerModule.ChainCall(MethodName, InstanceName, InstanceMethod, new TInteropEventInfo(AEventInfo) as IInteropEventInfo);
    }

    void IDesignerModule.ChainCall(string MethodName, string InstanceName, string InstanceMethod, IEventInfo AEventInfo)
    {
      this.ChainCall(MethodName, InstanceName, InstanceMethod, AEventInfo);
    }

    protected internal bool GetUnnamed()
    {
      return this.__fInteropDesignerModule.Unnamed;
    }

    bool IDesignerModule.Unnamed
    {
      get { return this.GetUnnamed(); }
    }

    protected internal bool SaveModule()
    {
      return this.__fInteropDesignerModule.SaveModule();
    }

    bool IDesignerModule.SaveModule()
    {
      return this.SaveModule();
    }

    protected internal void ValidateEdit()
    {
      this.__fInteropDesignerModule.ValidateEdit();
    }

    void IDesignerModule.ValidateEdit()
    {
      this.ValidateEdit();
    }

    protected internal IOTAModule GetModule()
    {
      IInteropModule interopModule = this.__fInteropDesignerModule.InteropModule;
      // The module service is looked up on every access, so each read of Module creates a new
      // IOTAModule; the service must be registered, or the null result makes CreateModule throw.
      IInteropModuleService service = ElreviaIDE.GetService(typeof (IInteropModuleService)) as IInteropModuleService;
      return service.CreateModule(interopModule);
    }

    IOTAModule IDesignerModule.Module
    {
      get { return this.GetModule(); }
    }

    public TDesignerModule([In] IInteropDesignerModule AInteropDesignerModule)
    {
      this.__fInteropDesignerModule = AInteropDesignerModule;
    }

    /// <summary>
    /// Rebuilds Target so it holds exactly Source's strings in order. A negative count is clamped
    /// to an empty array.
    /// </summary>
    private static void StringsToArray(TStrings Source, ref string[] Target)
    {
      int count = Source.Count;
      string[] resized = new string[count < 0 ? 0 : count];
      // Up to count existing entries are copied into the new array first. For example, with Source
      // of 3 and Target of 5, three slots are copied, then all three are overwritten by the loop
      // below.
      if (count > 0 && Target != null)
      {
        int copyCount = Target.Length > count ? count : Target.Length;
        if (copyCount > 0)
          Array.Copy((Array) Target, (Array) resized, copyCount);
      }
      // Target is replaced rather than filled in place, so the caller's reference now points to
      // the new array of length count.
      Target = resized;
      for (int index = 0; index < count; index++)
        Target[index] = Source[index];
    }
  }

  /// <summary>
  /// Presents an IFile as an IInteropFile, forwarding name, timestamps, date checks, rename and
  /// save straight to the wrapped file.
  /// </summary>
  internal class TInteropFile : IInteropFile
  {
    /// <summary>
    /// The wrapped file, set once by the constructor and read by every member.
    /// </summary>
    internal IFile _file;

    protected internal System.Runtime.InteropServices.UCOMIStream FormFileOpen()
    {
      // The raw form stream is wrapped in a TDatedStreamAdapter together with the file's
      // ModifyTime, so the stream handed to the interop side carries that time alongside its data.
      return new TDatedStreamAdapter(this._file.FormFileOpen(), this._file.ModifyTime, true) as System.Runtime.InteropServices.UCOMIStream;
    }

    System.Runtime.InteropServices.UCOMIStream IInteropFile.FormFileOpen()
    {
      return this.FormFileOpen();
    }

    protected internal string GetFileName()
    {
      return this._file.FileName;
    }

    string IInteropFile.FileName
    {
      get { return this.GetFileName(); }
    }

    protected internal int GetTimeAtLoad()
    {
      return this._file.TimeAtLoad;
    }

    int IInteropFile.TimeAtLoad
    {
      get { return this.GetTimeAtLoad(); }
    }

    protected internal int GetModifyTime()
    {
      return this._file.ModifyTime;
    }

    int IInteropFile.ModifyTime
    {
      get { return this.GetModifyTime(); }
    }

    protected internal bool CheckFileDate()
    {
      return this._file.CheckFileDate();
    }

    bool IInteropFile.CheckFileDate()
    {
      return this.CheckFileDate();
    }

    protected internal void Rename([In] string NewFileName)
    {
      this._file.Rename(NewFileName);
    }

    void IInteropFile.Rename(string NewFileName)
    {
      this.Rename(NewFileName);
    }

    protected internal void Save()
    {
      this._file.Save();
    }

    void IInteropFile.Save()
    {
      this.Save();
    }

    public TInteropFile([In] IFile AFile)
    {
      this._file = AFile;
    }
  }
}
