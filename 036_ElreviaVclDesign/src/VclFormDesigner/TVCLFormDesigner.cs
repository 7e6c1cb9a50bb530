/*
 * Builds VCL root designers and gives them file access on behalf of a designer environment. Each
 * of the three Create methods constructs a TVCLRootDesigner from a different source: a file name
 * with root and ancestor names, a dated stream, or a form creator object. Each one wraps
 * construction in a swap of the active class group: the group from GetActiveClassGroup is
 * activated, and the previous group is captured and restored in finally even when construction
 * throws. The FileSystem methods map directly onto SysUtils calls on the given file name. The
 * remaining members pair explicit IComponentDesigner and IInternalComponentDesigner
 * implementations with protected internal methods that defer to TComponentDesigner.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.IStreams;
using Elrevia.Vcl.Design.Interop;
using Elrevia.Vcl.Design.VclFormDesigner;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.SysUtils;
/// <summary>
/// Delphi type: <see cref="Elrevia.Vcl.Design.VclFormDesigner.TVCLFormDesigner" />
/// </summary>
namespace Elrevia.Vcl.Design.VclFormDesigner
{
    internal partial class TVCLFormDesigner : TComponentDesigner, IInternalComponentDesigner, IComponentDesigner
    {
        /// <summary>
        /// The environment is stored in the form that ProtectEnvironment returns, and that stored
        /// value is what GetEnvironment and FileSystemGetBackupName later use.
        /// </summary>
        public TVCLFormDesigner([In]IDesignEnvironment AEnvironment)
        {
            Environment = ComponentDesigner.Unit.ProtectEnvironment(AEnvironment);
        }
        /// <summary>
        /// Always reports false; no state is consulted.
        /// </summary>
        public bool Active()
        {
            return false;
        }
        public IRoot CreateRoot([In]IDesignerModule AModule, [In]string AFileName, bool Existing, [In]string ARootName, [In]string AAncestor, [In]string AFileSystem)
        {
		    // ActivateClassGroup returns the group that was active before, which is held here so
		    // the finally block can reinstate it.
		    ClassReference _scopedClassGroup = Classes.Unit.ActivateClassGroup(GetActiveClassGroup());
            try 
            {
                // Both stream arguments are null, so the root designer has only the file name, the
                // Existing flag, the root and ancestor names and the file system to work from.
                return new TVCLRootDesigner(this, AModule, AFileName, Existing, null, null, ARootName, AAncestor, AFileSystem) as IRoot;
            }
            finally 
            { 
			// Runs on both a normal return and an exception, so a failed constructor does not
			// leave this designer's class group active for later callers.
			Classes.Unit.ActivateClassGroup(_scopedClassGroup);
            }
        }
        public IRoot CreateFromStream([In]IDesignerModule AModule, [In]string AFileName, [In]string AFileSystem, [In]IDatedStream Stream)
        {
		    ClassReference _scopedClassGroup = Classes.Unit.ActivateClassGroup(GetActiveClassGroup());
            try 
            {
                // Existing is false and the root and ancestor names are empty, so the passed
                // stream is the only content source besides the file name.
                return new TVCLRootDesigner(this, AModule, AFileName, false, Stream, null, "", "", AFileSystem) as IRoot;
            }
            finally 
            { 
			Classes.Unit.ActivateClassGroup(_scopedClassGroup);
            }
        }
        public IRoot CreateNewRoot([In]IDesignerModule AModule, [In]string AFileName, [In]object Creator)
        {
		    ClassReference _scopedClassGroup = Classes.Unit.ActivateClassGroup(GetActiveClassGroup());
            try 
            {
                // Creator must implement IInteropFormCreator. For any other object the as cast
                // gives null, and the following GetForm call throws NullReferenceException, which
                // still passes through the finally block.
                IInteropFormCreator FormCreator = Creator as IInteropFormCreator;
                IOTAStreamModifyTime FormStream = FormCreator.GetForm();
                IOTAStreamModifyTime StreamModifyTime;
                // There are two paths. With a form stream, the root is built from that stream plus
                // optional designer data, and the creator's form and ancestor names are not read.
                // Without one, the root is built from those names and no streams.
                if (FormStream != null)
                {
                    // The form stream is adapted to a TStream through TComIStreamAdapter and then
                    // wrapped with the modify time the creator reported, so the root designer
                    // receives the content together with its timestamp.
                    IDatedStream DataStream = new TDatedStreamAdapter(new TComIStreamAdapter(FormStream as UCOMIStream), FormStream.GetModifyTime(), true) as IDatedStream;
                    IDatedStream DesignerDataStream = null;
                    // Designer data is optional: when the creator returns null, DesignerDataStream
                    // stays null and only the form stream is passed on.
                    StreamModifyTime = FormCreator.GetDesignerData();
                    if (StreamModifyTime != null)
                    {
                        DesignerDataStream = new TDatedStreamAdapter(new TComIStreamAdapter(StreamModifyTime as UCOMIStream), StreamModifyTime.GetModifyTime(), true) as IDatedStream;
                        StreamModifyTime = null;
                    }
                    // Root name, ancestor name and file system are passed empty on this path, so
                    // the streams alone describe the form; the Existing flag still comes from the
                    // creator.
                    return new TVCLRootDesigner(this, AModule, AFileName, FormCreator.GetExisting(), DataStream, DesignerDataStream, "", "", "") as IRoot;
                }
                else
                    return new TVCLRootDesigner(this, AModule, AFileName, FormCreator.GetExisting(), null, null, FormCreator.GetFormName(), FormCreator.GetAncestorName(), "") as IRoot;
            }
            finally 
            { 
			Classes.Unit.ActivateClassGroup(_scopedClassGroup);
            }
        }
        public IDesignEnvironment GetEnvironment()
        {
            return Environment;
        }
        public string GetExtension()
        {
            return "nfm";
        }
        [return: TAliasType(typeof(TPersistentClass))]
        public ClassReference GetActiveClassGroup()
        {
            // This is the class group activated around every Create method above.
            return TControl.gb.clb;
        }
        public TStream FileSystemFileOpen([In]string FileSystem, [In]string FileName, int Mode)
        {
            // Mode is cast to ushort, so only its low 16 bits reach TFileStream; for example,
            // 0x10002 arrives as 2.
            return new TFileStream(FileName, (ushort)(Mode));
        }
        public int FileSystemFileAge([In]string FileSystem, [In]string FileName)
        {
            return Elrevia.Vcl.Units.SysUtils.FileAge(FileName);
        }
        public bool FileSystemFileExists([In]string FileSystem, [In]string FileName)
        {
            return Elrevia.Vcl.Units.SysUtils.FileExists(FileName);
        }
        public bool FileSystemRenameFile([In]string FileSystem, [In]string OldFileName, [In]string NewFileName)
        {
            return Elrevia.Vcl.Units.SysUtils.RenameFile(OldFileName, NewFileName);
        }
        public string FileSystemGetTempFileName([In]string FileSystem, [In]string FileName)
        {
            // ChangeFileExt replaces only the extension and keeps the folder, so Main.nfm becomes
            // Main.$$$ in the same place.
            return Elrevia.Vcl.Units.SysUtils.ChangeFileExt(FileName, ".$$$");
        }
        public string FileSystemGetBackupName([In]string FileSystem, [In]string FileName)
        {
            // Backup naming is left entirely to the environment stored by the constructor.
            return Environment.MakeBackupFileName(FileName);
        }
        public bool FileSystemIsReadOnly([In]string FileSystem, [In]string FileName)
        {
            bool _result = false;
            TSearchRec SearchRec = new TSearchRec();
            // Only when FindFirst returns 0 is the attribute read and FindClose called; any
            // nonzero result leaves the answer false.
            if (Elrevia.Vcl.Units.SysUtils.FindFirst(FileName, 63, ref SearchRec) == 0)
            {
                // The file counts as read-only when the lowest bit of Attr is set; other attribute
                // bits do not affect the result.
                _result = ((SearchRec.Attr & 1) != 0);
                Elrevia.Vcl.Units.SysUtils.FindClose(ref SearchRec);
            }
            return _result;
        }
        public void FileSystemDeleteFile([In]string FileSystem, [In]string FileName)
        {
            Elrevia.Vcl.Units.SysUtils.DeleteFile(FileName);
        }
        public void FileSystemSetDate([In]string FileSystem, TStream FileStream, int Age)
        {
        }
        protected internal override bool ValidBaseClass([TAliasType(typeof(TComponentClass))]ClassReference ComponentClass)
        {
            // The finder is freed in finally whether the lookup returns or throws.
            TClassFinder _Finder = new TClassFinder(TForm.gn.cln, false);
            try 
            {
                // The class is valid only when looking it up by its own name yields the very same
                // class reference; a name that resolves to a different class, or to nothing, gives
                // false. This Equals is the static object.Equals, so a null lookup result compares
                // without throwing.
                return @Equals(_Finder.GetClass(TObjectHelper.ClassName(ComponentClass)), ComponentClass);
            }
            finally 
            { 
			_Finder.Free();
            }
        }
			/// <summary>
			/// From here on, each member is a protected internal method that calls the
			/// TComponentDesigner implementation, paired with an explicit interface implementation
			/// that calls it. Behavior under either interface is therefore whatever the base class
			/// provides.
			/// </summary>
			protected internal void RemoveDependenciesOn([In]System.ComponentModel.Component Component)
			{
			    base.RemoveDependenciesOn(Component);
			}

			void IInternalComponentDesigner.RemoveDependenciesOn(System.ComponentModel.Component Component)
			{
			    RemoveDependenciesOn(Component);
			}

			protected internal void RootListAdd([In]IRoot ARoot)
			{
			    base.RootListAdd(ARoot);
			}

			void IInternalComponentDesigner.RootListAdd(IRoot ARoot)
			{
			    RootListAdd(ARoot);
			}

			protected internal void RootListRemove([In]IRoot ARoot)
			{
			    base.RootListRemove(ARoot);
			}

			void IInternalComponentDesigner.RootListRemove(IRoot ARoot)
			{
			    RootListRemove(ARoot);
			}

			protected internal void RootGoingDormant([In]IRoot ARoot)
			{
			    base.RootGoingDormant(ARoot);
			}

			void IInternalComponentDesigner.RootGoingDormant(IRoot ARoot)
			{
			    RootGoingDormant(ARoot);
			}

			protected internal void RootActivated([In]IRoot ARoot)
			{
			    base.RootActivated(ARoot);
			}

			void IInternalComponentDesigner.RootActivated(IRoot ARoot)
			{
			    RootActivated(ARoot);
			}

			protected internal void RootModified([In]IRoot ARoot)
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

			protected internal string FindBaseClass([In]string AClassName)
			{
			    return base.FindBaseClass(AClassName);
			}

			string IInternalComponentDesigner.FindBaseClass(string AClassName)
			{
			    return FindBaseClass(AClassName);
			}

			[return: TAliasType(typeof(TCustomModuleClass))]
			protected internal TBaseCustomModule.bw FindCustomModuleClass([In]string AClassName)
			{
			    return base.FindCustomModuleClass(AClassName);
			}

			TBaseCustomModule.bw IInternalComponentDesigner.FindCustomModuleClass(string AClassName)
			{
			    return FindCustomModuleClass(AClassName);
			}

			protected internal bool IsRootBaseClass([In]string AClassName)
			{
			    return base.IsRootBaseClass(AClassName);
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
			    return base.EditAction(Action);
			}

			bool IComponentDesigner.EditAction(TEditAction Action)
			{
			    return EditAction(Action);
			}

			protected internal IFile FindFile([In]string FileName)
			{
			    return base.FindFile(FileName);
			}

			IFile IComponentDesigner.FindFile(string FileName)
			{
			    return FindFile(FileName);
			}

			/// <summary>
			/// FindRoot is overloaded on its argument, either a Component or a root name, and each
			/// overload forwards to the matching base overload.
			/// </summary>
			protected internal IRoot FindRoot(System.ComponentModel.Component Component)
			{
			    return base.FindRoot(Component);
			}

			IRoot IComponentDesigner.FindRoot(System.ComponentModel.Component Component)
			{
			    return FindRoot(Component);
			}

			protected internal IRoot FindRoot([In]string RootName)
			{
			    return base.FindRoot(RootName);
			}

			IRoot IComponentDesigner.FindRoot(string RootName)
			{
			    return FindRoot(RootName);
			}

			protected internal IRoot GetActiveRoot()
			{
			    return base.GetActiveRoot();
			}

			IRoot IComponentDesigner.GetActiveRoot()
			{
			    return GetActiveRoot();
			}

			protected internal void GetClassUnits([In]string ClassName, TGetStrProc Proc)
			{
			    base.GetClassUnits(ClassName, Proc);
			}

			void IComponentDesigner.GetClassUnits(string ClassName, TGetStrProc Proc)
			{
			    GetClassUnits(ClassName, Proc);
			}

			protected internal TEditState GetEditState()
			{
			    return base.GetEditState();
			}

			TEditState IComponentDesigner.GetEditState()
			{
			    return GetEditState();
			}

			protected internal string GetFirstSelectionType()
			{
			    return base.GetFirstSelectionType();
			}

			string IComponentDesigner.GetFirstSelectionType()
			{
			    return GetFirstSelectionType();
			}

			protected internal string GetFirstSelectionUnit()
			{
			    return base.GetFirstSelectionUnit();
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

			/// <summary>
			/// This overload takes the selections and designer explicitly, while the one above
			/// passes only the callback; both leave the work to the base.
			/// </summary>
			protected internal void GetProperties([In]IDesignerSelections ASelections, [In]IDesigner ADesigner, TGetPropProc Proc)
			{
			    base.GetProperties(ASelections, ADesigner, Proc);
			}

			void IComponentDesigner.GetProperties(IDesignerSelections ASelections, IDesigner ADesigner, TGetPropProc Proc)
			{
			    GetProperties(ASelections, ADesigner, Proc);
			}

			protected internal string GetSelectionName()
			{
			    return base.GetSelectionName();
			}

			string IComponentDesigner.GetSelectionName()
			{
			    return GetSelectionName();
			}

			protected internal string GetSelectionType()
			{
			    return base.GetSelectionType();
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

			protected internal void ModalEditDone([In]IActivatable ReturnWindow)
			{
			    base.ModalEditDone(ReturnWindow);
			}

			void IComponentDesigner.ModalEditDone(IActivatable ReturnWindow)
			{
			    ModalEditDone(ReturnWindow);
			}

			protected internal IRoot OpenRootClass([In]string ClassName)
			{
			    return base.OpenRootClass(ClassName);
			}

			IRoot IComponentDesigner.OpenRootClass(string ClassName)
			{
			    return OpenRootClass(ClassName);
			}

			protected internal void PasteSelectionFromStream(TMemoryStream S, System.ComponentModel.Component Parent, [In]TRect Rect)
			{
			    base.PasteSelectionFromStream(S, Parent, Rect);
			}

			void IComponentDesigner.PasteSelectionFromStream(TMemoryStream S, System.ComponentModel.Component Parent, TRect Rect)
			{
			    PasteSelectionFromStream(S, Parent, Rect);
			}

			protected internal void GetSelection([In]IDesignerSelections ASelection)
			{
			    base.GetSelection(ASelection);
			}

			void IComponentDesigner.GetSelection(IDesignerSelections ASelection)
			{
			    GetSelection(ASelection);
			}

			protected internal void SetSelection([In]IDesigner ADesigner, [In]IDesignWindow DesignWindow, [In]IDesignerSelections ASelection)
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
			    return base.GetControlsLocked();
			}

			/// <summary>
			/// The interface property maps its getter and setter onto the two protected internal
			/// methods, so reading or writing ControlsLocked through IComponentDesigner reaches the
			/// base class state.
			/// </summary>
			bool IComponentDesigner.ControlsLocked { get { return this.GetControlsLocked(); } set { this.SetControlsLocked(value); } }

			protected internal void SetControlsLocked(bool Value)
			{
			    base.SetControlsLocked(Value);
			}


			protected internal IRoot GetRoots(int Index)
			{
			    return base.GetRoots(Index);
			}

			/// <summary>
			/// The interface indexer reads one root by position through GetRoots; the count comes
			/// separately from GetRootsCount, not from a property.
			/// </summary>
			IRoot IComponentDesigner.this[int Index] { get { return this.GetRoots(Index); } }

			protected internal int GetRootsCount()
			{
			    return base.GetRootsCount();
			}

			int IComponentDesigner.GetRootsCount()
			{
			    return GetRootsCount();
			}

			[return: TAliasType(typeof(TClass))]
			protected internal ClassReference GetFirstSelectionClass()
			{
			    return base.GetFirstSelectionClass();
			}


			protected internal bool IsNestable([In]string ClassName)
			{
			    return base.IsNestable(ClassName);
			}

			bool IComponentDesigner.IsNestable(string ClassName)
			{
			    return IsNestable(ClassName);
			}
    }
}
