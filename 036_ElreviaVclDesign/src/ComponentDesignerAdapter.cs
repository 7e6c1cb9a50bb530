/*
 * Supplies the component designer that creates and manages form design roots, building on
 * TComponentDesigner. Each of the three Create methods switches the global class group to the one
 * from GetActiveClassGroup. It then constructs a FormDesigner from a file name, a stream or an
 * IInteropFormCreator, and restores the previous group in a finally block. The FileSystem methods
 * map file requests onto the local file system through SysUtils and Windows calls, using only the
 * file name. Most remaining members forward to the inherited TComponentDesigner implementation
 * twice over: once as a protected internal method and once as an explicit IComponentDesigner or
 * IInternalComponentDesigner member.
 */
using Elrevia.Delphi;
using Elrevia.Studio.Host;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reflection;

namespace Elrevia.Vcl.Design
{
  #pragma warning disable 108, 109, 114, 219, 429, 465, 628, 652, 693, 1717, 2002, 2014

  /// <summary>
  /// Designer behaviour comes from TComponentDesigner. The explicit interface members below let
  /// callers holding IComponentDesigner or IInternalComponentDesigner reach that inherited
  /// behaviour through the protected internal forwarders.
  /// </summary>
  internal class ComponentDesignerAdapter: TComponentDesigner, IComponentDesigner, IInternalComponentDesigner
  {
    public ComponentDesignerAdapter([In] IDesignEnvironment AEnvironment)
     : base()
    {
      // The environment is stored only after passing through ComponentDesigner.ProtectEnvironment.
      // GetEnvironment and FileSystemGetBackupName therefore use that returned value, not
      // AEnvironment itself.
      Environment = ComponentDesigner.ProtectEnvironment(AEnvironment);
    }
    
    /// <returns>Boolean</returns>
    public bool Active()
    {
      bool Result = default(bool);
      return Result;
    }
    
    /// <param name="AModule">pParam</param>
    /// <param name="AFileName">pParam</param>
    /// <param name="Existing">bool</param>
    /// <param name="ARootName">pParam</param>
    /// <param name="AAncestor">pParam</param>
    /// <param name="AFileSystem">pParam</param>
    /// <returns>IRoot</returns>
    public IRoot CreateRoot([In] IDesignerModule AModule, [In] string AFileName, bool Existing, [In] string ARootName, [In] string AAncestor, [In] string AFileSystem)
    {
      IRoot Result = default(IRoot);
      ClassReference ActiveGroup = GetActiveClassGroup();
      // ActivateClassGroup returns the group that was active before, which is kept in Prev. Class
      // lookups made while FormDesigner loads the root then resolve against the group from
      // GetActiveClassGroup.
      ClassReference Prev = Classes.ActivateClassGroup(ActiveGroup);
      try
      {
        // The caller's Existing flag and its root and ancestor names are passed through with both
        // stream arguments null. CreateFromStream does the opposite, passing a stream and empty
        // names.
        Result = new FormDesigner(this, AModule, AFileName, Existing, null, null, ARootName, AAncestor, AFileSystem);
      }
      finally
      {
        // Restoring in finally puts the previous class group back even when the FormDesigner
        // constructor throws, so a failed load does not leave the global group switched.
        Classes.ActivateClassGroup(Prev);
      }
    
      return Result;
    }
    
    /// <param name="AModule">pParam</param>
    /// <param name="AFileName">pParam</param>
    /// <param name="AFileSystem">pParam</param>
    /// <param name="Stream">IDatedStream</param>
    /// <returns>IRoot</returns>
    public IRoot CreateFromStream([In] IDesignerModule AModule, [In] string AFileName, [In] string AFileSystem, [In] IDatedStream Stream)
    {
      IRoot Result = default(IRoot);
      ClassReference ActiveGroup = GetActiveClassGroup();
      ClassReference Prev = Classes.ActivateClassGroup(ActiveGroup);
      try
      {
        // A stream-based root is always created with Existing false and no designer-data stream.
        // Its root and ancestor names are empty because its content comes from Stream.
        Result = new FormDesigner(this, AModule, AFileName, false, Stream, null, "", "", AFileSystem);
      }
      finally
      {
        Classes.ActivateClassGroup(Prev);
      }
    
      return Result;
    }
    
    /// <param name="AModule">pParam</param>
    /// <param name="AFileName">pParam</param>
    /// <param name="Creator">IInterface</param>
    /// <returns>IRoot</returns>
    public IRoot CreateNewRoot([In] IDesignerModule AModule, [In] string AFileName, [In][IInterface] object Creator)
    {
      IRoot Result = default(IRoot);
      ClassReference ActiveGroup = GetActiveClassGroup();
      ClassReference Prev = Classes.ActivateClassGroup(ActiveGroup);
      try
      {
        // The cast throws InvalidCastException if Creator does not implement IInteropFormCreator;
        // the finally block still restores the class group.
        IInteropFormCreator FormCreator = (IInteropFormCreator)Creator;
        IOTAStreamModifyTime FormSource = FormCreator.GetForm();
        // With form source, the designer loads from streams and the creator's form and ancestor
        // names are not used. Without it, the root is built from those names with no streams.
        if (FormSource != null)
        {
          // The source is cast to IStream, wrapped in TComIStreamAdapter, and then wrapped in
          // TDatedStreamAdapter together with the source's own modify time. This gives
          // FormDesigner an IDatedStream that carries the timestamp.
          IDatedStream FormStream = new TDatedStreamAdapter(new TComIStreamAdapter((IStream)FormSource), FormSource.GetModifyTime(), true);
          IOTAStreamModifyTime DesignerData = FormCreator.GetDesignerData();
          IDatedStream DesignerDataStream = null;
          // Designer data is optional; when the creator has none, DesignerDataStream stays null
          // and FormDesigner receives null for it.
          if (DesignerData != null)
          {
            DesignerDataStream =  new TDatedStreamAdapter(new TComIStreamAdapter((IStream)DesignerData), DesignerData.GetModifyTime(), true);
            DesignerData = null;
          }
          // In both branches the Existing flag comes from the creator and the file system argument
          // is passed empty.
          Result = new FormDesigner(this, AModule, AFileName, FormCreator.GetExisting(), FormStream, DesignerDataStream, "", "", "");
        }
        else
        {
          // Only this branch passes the creator's form and ancestor names, because there is no
          // stream to supply the root's content.
          Result = new FormDesigner(this, AModule, AFileName, FormCreator.GetExisting(), null, null, FormCreator.GetFormName(), FormCreator.GetAncestorName(), "");
        }
      }
      
      finally
      {
        Classes.ActivateClassGroup(Prev);
      }
      
      return Result;
    }
    
    /// <returns>IDesignEnvironment</returns>
    public IDesignEnvironment GetEnvironment()
    {
      IDesignEnvironment Result = Environment;
      return Result;
    }
    
    /// <returns>string</returns>
    public string GetExtension()
    {
      // The extension is returned without a leading dot.
      string Result = "nfm";
      return Result;
    }
    
    /// <returns>TClass</returns>
    [return: TAliasTypeAttribute(typeof(ClassReference))]
    public ClassReference GetActiveClassGroup()
    {
      // Every Create method activates this same group, the one identified by
      // TControl.ControlTypeToken.Instance.
      ClassReference Result = TControl.ControlTypeToken.Instance;
      return Result;
    }

    /// <param name="FileSystem">pParam</param>
    /// <param name="FileName">pParam</param>
    /// <param name="Mode">WORD</param>
    /// <returns>TStream</returns>
    public TStream FileSystemFileOpen([In] string FileSystem, [In] string FileName, int Mode)
    {
      // FileSystem is not consulted by this or any other FileSystem method here; FileName is used
      // as a local path. Mode is cast to ushort for the TFileStream constructor.
      TStream Result = new TFileStream(FileName, (ushort)Mode);
      return Result;
    }
    
    /// <param name="FileSystem">pParam</param>
    /// <param name="FileName">pParam</param>
    /// <returns>int</returns>
    public int FileSystemFileAge([In] string FileSystem, [In] string FileName)
    {
      int Result = SysUtils.FileAge(FileName);
      return Result;
    }
    
    /// <param name="FileSystem">pParam</param>
    /// <param name="FileName">pParam</param>
    /// <returns>bool</returns>
    public bool FileSystemFileExists([In] string FileSystem, [In] string FileName)
    {
      bool Result = SysUtils.FileExists(FileName);
      return Result;
    }
    
    /// <param name="FileSystem">pParam</param>
    /// <param name="OldFileName">pParam</param>
    /// <param name="NewFileName">pParam</param>
    /// <returns>bool</returns>
    public bool FileSystemRenameFile([In] string FileSystem, [In] string OldFileName, [In] string NewFileName)
    {
      bool Result = SysUtils.RenameFile(OldFileName, NewFileName);
      return Result;
    }
    
    /// <param name="FileSystem">pParam</param>
    /// <param name="FileName">pParam</param>
    /// <returns>string</returns>
    public string FileSystemGetTempFileName([In] string FileSystem, [In] string FileName)
    {
      // Only the extension changes, so the temporary file sits beside the original: Unit1.nfm
      // becomes Unit1.$$$ in the same folder.
      string Result = SysUtils.ChangeFileExt(FileName, ".$$$");
      return Result;
    }
    
    /// <param name="FileSystem">pParam</param>
    /// <param name="FileName">pParam</param>
    /// <returns>string</returns>
    public string FileSystemGetBackupName([In] string FileSystem, [In] string FileName)
    {
      // Backup naming is left to the stored environment rather than worked out here.
      string Result = Environment.MakeBackupFileName(FileName);
      return Result;
    }
    
    /// <param name="FileSystem">pParam</param>
    /// <param name="FileName">pParam</param>
    /// <returns>bool</returns>
    public bool FileSystemIsReadOnly([In] string FileSystem, [In] string FileName)
    {
      bool Result = default(bool);
      TSearchRec Rec = default(TSearchRec);
      // FindFirst returns 0 when a match is found, and only then is the attribute read and the
      // search record closed. A missing file leaves Result false, so it is reported as not
      // read-only.
      if (SysUtils.FindFirst(FileName, SysUtils.faAnyFile, ref Rec) == 0)
      {
        // The faReadOnly bit is tested on its own, so a file that is read-only and also has other
        // attributes, such as archive, still yields true.
        Result = (Rec.Attr & SysUtils.faReadOnly) != 0;
        SysUtils.FindClose(ref Rec);
      }
      return Result;
    }
    
    /// <param name="FileSystem">pParam</param>
    /// <param name="FileName">pParam</param>
    public void FileSystemDeleteFile([In] string FileSystem, [In] string FileName)
    {
      // The Boolean result of DeleteFile is discarded, so callers get no indication of whether a
      // file was removed.
      Windows.DeleteFile(FileName);
    }
    
    /// <param name="FileSystem">pParam</param>
    /// <param name="FileStream">TStream</param>
    /// <param name="Age">LongInt</param>
    public void FileSystemSetDate([In] string FileSystem, TStream FileStream, int Age)
    {
    
    }
    
    /// <param name="ComponentClass">TClass</param>
    /// <returns>Boolean</returns>
    protected internal override bool ValidBaseClass([TAliasTypeAttribute(typeof(ClassReference))] ClassReference ComponentClass)
    {
      bool __result = default(bool);
      // Lookups go through a class finder built for TForm.FormClass.Instance.
      TClassFinder ClsFinder = new TClassFinder((ClassReference)TForm.FormClass.Instance, false);
      try
      {
        // A class counts as a valid base only when looking up its own name returns that same
        // class. If the finder returns a different class registered under the same name, or null
        // for a non-null ComponentClass, object.Equals gives false.
        __result = object.Equals(ClsFinder.GetClass(TObjectHelper.ClassName(ComponentClass)), ComponentClass);
      }
      finally
      {
      	// Free runs in finally so the finder is released even when the lookup throws.
      	ClsFinder.Free();
      }
      
    
      return __result;
    }

    protected internal void RemoveDependenciesOn([In] Component Component)
    {
      // Each protected internal method from here on just calls the TComponentDesigner version, and
      // its explicit interface counterpart calls that method. To change behaviour, change either
      // the inherited method or this forwarder.
      base.RemoveDependenciesOn(Component);
    }

    void IInternalComponentDesigner.RemoveDependenciesOn(Component Component)
    {
      RemoveDependenciesOn(Component);
    }

    protected internal void RootListAdd([In] IRoot ARoot)
    {
      // Root lifecycle notifications (add, remove, going dormant, activated, modified) all reach
      // the base class unchanged; this class adds no bookkeeping of its own.
      base.RootListAdd(ARoot);
    }

    void IInternalComponentDesigner.RootListAdd(IRoot ARoot)
    {
      RootListAdd(ARoot);
    }

    protected internal void RootListRemove([In] IRoot ARoot)
    {
      base.RootListRemove(ARoot);
    }

    void IInternalComponentDesigner.RootListRemove(IRoot ARoot)
    {
      RootListRemove(ARoot);
    }

    protected internal void RootGoingDormant([In] IRoot ARoot)
    {
      base.RootGoingDormant(ARoot);
    }

    void IInternalComponentDesigner.RootGoingDormant(IRoot ARoot)
    {
      RootGoingDormant(ARoot);
    }

    protected internal void RootActivated([In] IRoot ARoot)
    {
      base.RootActivated(ARoot);
    }

    void IInternalComponentDesigner.RootActivated(IRoot ARoot)
    {
      RootActivated(ARoot);
    }

    protected internal void RootModified([In] IRoot ARoot)
    {
      base.RootModified(ARoot);
    }

    void IInternalComponentDesigner.RootModified(IRoot ARoot)
    {
      RootModified(ARoot);
    }

    protected internal void UpdateRootDependents()
    {
      base.UpdateRootDependents();
    }

    void IInternalComponentDesigner.UpdateRootDependents()
    {
      UpdateRootDependents();
    }

    protected internal void UpdateSelections()
    {
      base.UpdateSelections();
    }

    void IInternalComponentDesigner.UpdateSelections()
    {
      UpdateSelections();
    }

    protected internal string FindBaseClass([In] string AClassName)
    {
      string Result = base.FindBaseClass(AClassName);
      return Result;
    }

    string IInternalComponentDesigner.FindBaseClass(string AClassName)
    {
      return FindBaseClass(AClassName);
    }

    protected internal TBaseCustomModule.BaseCustomModuleFactory FindCustomModuleClass([In] string AClassName)
    {
      TBaseCustomModule.BaseCustomModuleFactory Result = base.FindCustomModuleClass(AClassName);
      return Result;
    }

    TBaseCustomModule.BaseCustomModuleFactory IInternalComponentDesigner.FindCustomModuleClass(string AClassName)
    {
      return FindCustomModuleClass(AClassName);
    }

    protected internal bool IsRootBaseClass([In] string AClassName)
    {
      bool Result = base.IsRootBaseClass(AClassName);
      return Result;
    }

    bool IInternalComponentDesigner.IsRootBaseClass(string AClassName)
    {
      return IsRootBaseClass(AClassName);
    }

    protected internal void CopySelectionToStream(TMemoryStream S, TStrings UnitDependencies)
    {
      base.CopySelectionToStream(S, UnitDependencies);
    }

    void IComponentDesigner.CopySelectionToStream(TMemoryStream S, TStrings UnitDependencies)
    {
      CopySelectionToStream(S, UnitDependencies);
    }

    protected internal void DesignerOptionsChanged()
    {
      base.DesignerOptionsChanged();
    }

    void IComponentDesigner.DesignerOptionsChanged()
    {
      DesignerOptionsChanged();
    }

    protected internal bool EditAction(TEditAction Action)
    {
      bool Result = base.EditAction(Action);
      return Result;
    }

    bool IComponentDesigner.EditAction(TEditAction Action)
    {
      return EditAction(Action);
    }

    protected internal IFile FindFile([In] string FileName)
    {
      IFile Result = base.FindFile(FileName);
      return Result;
    }

    IFile IComponentDesigner.FindFile(string FileName)
    {
      return FindFile(FileName);
    }

    protected internal IRoot FindRoot(Component Component)
    {
      IRoot Result = base.FindRoot(Component);
      return Result;
    }

    IRoot IComponentDesigner.FindRoot(Component Component)
    {
      return FindRoot(Component);
    }

    IRoot IComponentDesigner.FindRoot([In] string RootName)
    {
      // No string overload of FindRoot is declared in this class, so this call binds to one
      // outside it; the Component overload declared here does not apply to a string.
      IRoot Result = FindRoot(RootName);
      return Result;
    }

    protected internal IRoot GetActiveRoot()
    {
      IRoot Result = base.GetActiveRoot();
      return Result;
    }

    IRoot IComponentDesigner.GetActiveRoot()
    {
      return GetActiveRoot();
    }

    protected internal void GetClassUnits([In] string ClassName, TGetStrProc Proc)
    {
      base.GetClassUnits(ClassName, Proc);
    }

    void IComponentDesigner.GetClassUnits(string ClassName, TGetStrProc Proc)
    {
      GetClassUnits(ClassName, Proc);
    }

    protected internal TEditState GetEditState()
    {
      TEditState Result = base.GetEditState();
      return Result;
    }

    TEditState IComponentDesigner.GetEditState()
    {
      return GetEditState();
    }

    protected internal string GetFirstSelectionType()
    {
      string Result = base.GetFirstSelectionType();
      return Result;
    }

    string IComponentDesigner.GetFirstSelectionType()
    {
      return GetFirstSelectionType();
    }

    protected internal string GetFirstSelectionUnit()
    {
      string Result = base.GetFirstSelectionUnit();
      return Result;
    }

    string IComponentDesigner.GetFirstSelectionUnit()
    {
      return GetFirstSelectionUnit();
    }

    protected internal void GetRootNames(TGetStrProc Proc)
    {
      base.GetRootNames(Proc);
    }

    void IComponentDesigner.GetRootNames(TGetStrProc Proc)
    {
      GetRootNames(Proc);
    }

    protected internal void GetProperties(TGetPropProc Proc)
    {
      base.GetProperties(Proc);
    }

    void IComponentDesigner.GetProperties(TGetPropProc Proc)
    {
      GetProperties(Proc);
    }

    void IComponentDesigner.GetProperties([In] IDesignerSelections ASelections, [In] IDesigner ADesigner, TGetPropProc Proc)
    {
      // The three-argument GetProperties is not declared in this class, so the call resolves to an
      // overload outside it, not to the one-argument forwarder above.
      GetProperties(ASelections, ADesigner, Proc);
    }

    protected internal string GetSelectionName()
    {
      string Result = base.GetSelectionName();
      return Result;
    }

    string IComponentDesigner.GetSelectionName()
    {
      return GetSelectionName();
    }

    protected internal string GetSelectionType()
    {
      string Result = base.GetSelectionType();
      return Result;
    }

    string IComponentDesigner.GetSelectionType()
    {
      return GetSelectionType();
    }

    protected internal void HideWindows()
    {
      base.HideWindows();
    }

    void IComponentDesigner.HideWindows()
    {
      HideWindows();
    }

    protected internal void ShowWindows()
    {
      base.ShowWindows();
    }

    void IComponentDesigner.ShowWindows()
    {
      ShowWindows();
    }

    protected internal void ModalEditDone([In] IActivatable ReturnWindow)
    {
      base.ModalEditDone(ReturnWindow);
    }

    void IComponentDesigner.ModalEditDone(IActivatable ReturnWindow)
    {
      ModalEditDone(ReturnWindow);
    }

    protected internal IRoot OpenRootClass([In] string ClassName)
    {
      IRoot Result = base.OpenRootClass(ClassName);
      return Result;
    }

    IRoot IComponentDesigner.OpenRootClass(string ClassName)
    {
      return OpenRootClass(ClassName);
    }

    protected internal void PasteSelectionFromStream(TMemoryStream S, Component Parent, [In] TRect Rect)
    {
      base.PasteSelectionFromStream(S, Parent, Rect);
    }

    void IComponentDesigner.PasteSelectionFromStream(TMemoryStream S, Component Parent, TRect Rect)
    {
      PasteSelectionFromStream(S, Parent, Rect);
    }

    protected internal void GetSelection([In] IDesignerSelections ASelection)
    {
      base.GetSelection(ASelection);
    }

    void IComponentDesigner.GetSelection(IDesignerSelections ASelection)
    {
      GetSelection(ASelection);
    }

    protected internal void SetSelection([In] IDesigner ADesigner, [In] IDesignWindow DesignWindow, [In] IDesignerSelections ASelection)
    {
      base.SetSelection(ADesigner, DesignWindow, ASelection);
    }

    void IComponentDesigner.SetSelection(IDesigner ADesigner, IDesignWindow DesignWindow, IDesignerSelections ASelection)
    {
      SetSelection(ADesigner, DesignWindow, ASelection);
    }

    protected internal void CancelModes()
    {
      base.CancelModes();
    }

    void IComponentDesigner.CancelModes()
    {
      CancelModes();
    }

    protected internal bool GetControlsLocked()
    {
      bool Result = base.GetControlsLocked();
      return Result;
    }

    bool IComponentDesigner.GetControlsLocked()
    {
      return GetControlsLocked();
    }

    protected internal void SetControlsLocked(bool Value)
    {
      // Both the getter and the setter for the locked state go to the base class, so they stay
      // consistent with each other.
      base.SetControlsLocked(Value);
    }

    void IComponentDesigner.SetControlsLocked(bool Value)
    {
      SetControlsLocked(Value);
    }

    protected internal IRoot GetRoots(int Index)
    {
      IRoot Result = base.GetRoots(Index);
      return Result;
    }

    IRoot IComponentDesigner.GetRoots(int Index)
    {
      return GetRoots(Index);
    }

    protected internal int GetRootsCount()
    {
      int Result = base.GetRootsCount();
      return Result;
    }

    int IComponentDesigner.GetRootsCount()
    {
      return GetRootsCount();
    }

    [return: TAliasTypeAttribute(typeof(ClassReference))]
    protected internal ClassReference GetFirstSelectionClass()
    {
      ClassReference Result = base.GetFirstSelectionClass();
      return Result;
    }

    ClassReference IComponentDesigner.GetFirstSelectionClass()
    {
      return GetFirstSelectionClass();
    }

    protected internal bool IsNestable([In] string ClassName)
    {
      bool Result = base.IsNestable(ClassName);
      return Result;
    }

    bool IComponentDesigner.IsNestable(string ClassName)
    {
      return IsNestable(ClassName);
    }
  }
}
