using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
    /// <summary>
    /// Describes the interface implemented by form designers for registering containers with
    /// IComponentContainerParent.  This interface is internal to the core and therefore cannot be called by
    /// designer packages directly.
    /// </summary>
    [ComVisible(false)]
    [TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    [Guid("58315D64-EC35-4F06-9D0C-F2FB74D26AB6")]
    public interface IInternalComponentContainerParent
    {
        /// <summary>
        /// ComVisible(false) keeps this interface out of COM exposure, so native COM clients cannot
        /// bind to it. Only managed code in the core reaches FocusContainer, and this member can
        /// change without a native counterpart.
        /// </summary>
        void FocusContainer();
    }
    
    /// <summary>
    /// Describes an internal interface implemented by all <see cref="IComponentDesigner"/> objects.  It
    /// describes intra-core interactions only.
    ///
    /// This interface is internal to the core and therefore cannot be called by designer packages directly.
    /// </summary>
    [Guid("7ED7BF31-E349-11D3-AB4A-00C04FB17A72")]
    [TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    public interface IInternalComponentDesigner : IComponentDesigner
    {
        /// <summary>
        /// [In] marks each argument as marshaled from caller to callee only. Changes the callee
        /// makes to a marshaled argument are not copied back by the interop marshaler.
        /// </summary>
        void RemoveDependenciesOn([In] Component Component);
        
        void RootListAdd([In] IRoot ARoot);
        void RootListRemove([In] IRoot ARoot);
        void RootGoingDormant([In] IRoot ARoot);
        void RootActivated([In] IRoot ARoot);
        void RootModified([In] IRoot ARoot);
        
        void UpdateRootDependents();
        
        void UpdateSelections();
        
        TStream FileSystemFileOpen([In] string FileSystem, [In] string FileName, int Mode);
        int FileSystemFileAge([In] string FileSystem, [In] string FileName);
        bool FileSystemFileExists([In] string FileSystem, [In] string FileName);
        bool FileSystemRenameFile([In] string FileSystem, [In] string OldFileName, [In] string NewFileName);
        string FileSystemGetTempFileName([In] string FileSystem, [In] string FileName);
        string FileSystemGetBackupName([In] string FileSystem, [In] string FileName);
        bool FileSystemIsReadOnly([In] string FileSystem, [In] string FileName);
        void FileSystemDeleteFile([In] string FileSystem, [In] string FileName);
        void FileSystemSetDate([In] string FileSystem, TStream FileStream, int Age);
        
        string FindBaseClass([In] string AClassName);
        bool IsRootBaseClass([In] string AClassName);
    }

    /// <summary>
    /// Interface used by <see cref="ComponentDesigner"/> to notify <see cref="IInternalComponentDesigner"/>
    /// objects of root change notifications
    ///
    /// This interface is internal to the core and therefore cannot be called by designer packages directly.
    /// </summary>
    [Guid("FE5E8AD1-28D6-4D96-B5E7-455A2A8B9FC5")]
    [TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    public interface IInternalComponentDesigners : IComponentDesigners
    {
        void AddDesigner([In] IInternalComponentDesigner Designer);
        void RemoveDesigner([In] IInternalComponentDesigner Designer);
        void ActivateDesigner([In] IInternalComponentDesigner Designer);
        void RemoveRoot([In] IRoot ARoot);
    }

    /// <summary>
    /// Describes an internal interface implemented by form editors.  It 
    /// describes intra-core interactions only. This interface is internal to 
    /// the core and therefore cannot be called by designer packages directly.  
    /// Form editors are registered with a client that implements this 
    /// interface so the form editor can pass back a 
    /// <see cref="IInternalFormEditorNotifier"/> interface.
    /// </summary>
    [ComVisible(true)]
    [TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    [Guid("4F9F245D-72DF-4C58-9B42-D6D9C9F52C36")]
    public interface IInternalFormEditor
    {     
        void SetInternalNotifier([In] IInternalFormEditorNotifier InternalFormEditorNofitier); 
    }
    
    /// <summary>
    /// Defines an interface implemented by form editors to receive notifications when something occurs in the 
    /// form editor that should be forwarded to the form designer.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    [ComVisible(true)]
    [Guid("924E4716-11CA-46AB-AB6A-E5038B85EC4F")]
    public interface IInternalFormEditorNotifier
    {
        void NotifyFormModified();
        void NotifyFormSaving();
        void NotifyActivate();
        void NotifyDestruct();
        void NotifyRenamed([In] Elrevia.Studio.ToolsAPI.IOTAComponent Component, 
            [In] string OldName, [In] string NewName);
    }
    
    /// <summary>
    /// Describes an internal interface to be implemented by Item objects.
    /// </summary>
    [Guid("7ED7BF32-E349-11D3-AB4A-00C04FB17A72")]
    [TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    public interface IInternalItem : IItem
    {
        /// <summary>
        /// IndexerName makes the emitted property Children rather than Item, and reflection and COM
        /// clients see that name. The new modifier hides IItem's indexer, so a call through
        /// IInternalItem binds here. An implementing class must satisfy both declarations, and one
        /// public member with a matching signature serves for both.
        /// </summary>
        [IndexerName("Children"), Browsable(false)]
        new IItem this[int Index]
        {
            get;
        }
        
        /// <summary>
        /// Browsable(false) hides the property from property grids, so an object exposing this
        /// interface does not list it as an editable property at design time.
        /// </summary>
        [Browsable(false)]
        new int ChildCount
        {
            get;
        }
        
        [Browsable(false)]
        new IComponentEditor Editor
        {
            get;
        }
        
        [Browsable(false)]
        new bool Marked 
        {
            get;
            set;
        }

        [Browsable(false)]
        new IItem Parent
        {
            get;
            // param: In applies InAttribute to the setter's implicit value parameter. The value is
            // marshaled into the callee only, and nothing is copied back to the caller.
            [param: In]
            set;
        }

        void Show();
        void ZOrder(bool Front);

        void FlipChildren();
    }
    
    /// <summary>
    /// Describes an interface implemented by PaletteItem objects.
    /// </summary>
    [Guid("F9D448F1-50BC-11D1-9FB5-0020AF3D82DA")]
    [TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    public interface IInternalPaletteItem
    {
        Component CreateComponent([In] Component Owner, [In] Component Parent, 
            [In] IDesignerModule Module, [In] TRect Rect);
    }
    
    /// <summary>
    /// Describes an internal interface implemented by all <see cref="IRoot"/> objects.  It 
    /// describes interactions both with internal core components (like Designer, IRoot etc)
    /// as well as the Process's own RootEditor (extension of IRoot).  The RootEditor knows
    /// about this interface to Root for the sake of performance, so
    /// changes to IInternalRoot should be considered carfully against the C++ implementation.
    /// This interface is internal to the core and therefore cannot be called by designer packages directly.
    /// </summary>
    [Guid("7ED7BF2C-E349-11D3-AB4A-00C04FB17A72")]
    [TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    public interface IInternalRoot : IRoot, IFile
    {
        /// <summary>
        /// The summary notes that a C++ RootEditor binds to this interface directly. Member order,
        /// signatures and the GUID must change in step with that implementation, or the native side
        /// will call the wrong slot.
        /// </summary>
        bool CanRevert(System.MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo);
        
        void CancelModes();

        void CopySelectionToStream(TMemoryStream S, TStrings UnitDependencies);
        
        void DesignerHide();
        void DesignerShow();

        void Edit([In] Component Component);
        
        [Browsable(false)]
        string RootBaseClass
        {
            get;
        }
        
        /// <summary>
        /// The new modifier hides IRoot's CustomModule. A call through IInternalRoot binds to this
        /// declaration, and an implementing class must satisfy both.
        /// </summary>
        [Browsable(false)]
        new ICustomModule CustomModule
        {
            get;
        }

        [Browsable(false)]
        IInternalComponentDesigner Designer
        {
            get;
        }
        
        [Browsable(false)]
        IUpdateManager UpdateManager
        {
            get;
        }
        
        TComponentRoot Implementor();
        
        bool IsDormant();
        bool IsFrame(System.MarshalByRefObject AInstance);
        
        void Modified();

        void PasteSelectionFromStream(TMemoryStream S, Component Parent, [In] TRect Rect);
        
        void RemoveDependenciesOn([In] Component Component);
        
        void Resurrect();
        
        void Revert(System.MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo);
        
        void Select(System.MarshalByRefObject Component, bool Extend);

        void SetActive(bool Value);
        
        void SetControlsLocked(bool Value);
        
        void UpdateDependencies();
        
        void UpdateOptions();
    }    
    
    /// <summary>
    /// Describes an internal interface implemented by all <see cref="IUnitList"/> obejcts.  It 
    /// describes intra-core interactions only.
    /// </summary>
    [Guid("A09D9D56-0396-43D5-9CF8-8317A3A1E3F8")]
    [TUnitName("Elrevia.Vcl.Design.ComponentReg")]
    public interface IInternalUnitList
    {
        [Browsable(false)]
        System.Collections.Hashtable PackageUnitList
        {
            get;
        }
        
        [Browsable(false)]
        System.Collections.Hashtable PackageList
        {
            get;
        }
    }

    /// <summary>
    /// Interface description of the class object. In .NET we cannot simply ask a class
    /// about its interfaces. Implementing a class object requires this class to inherit
    /// IDispatch. This way we can ask the class, reflet IUnknown, IDispatch and the whole
    /// the interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("A3BC237F-3CA5-42E2-A039-BF2AFD820ED3")]
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropClass
    {
        bool ClassNameIs([In] string AClassName);
        
        [Browsable(false)]
        string ClassName
        {
            get;
        }
        
        [Browsable(false)]
        IInteropClass ClassParent
        {
            get;
        }
        
        [Browsable(false)]
        string UnitName
        {
            get;
        }
    }

    /// <summary>
    /// Description of the inspected component tree.
    /// When AVCL.NET selects an component to be inspected, it calls GetProperty() or
    /// GetProperties() in the Interop Service, which puts together an array of IInteropCompInfo.
    /// Each of these interfaces describes a Delphi component instance that's displayed in
    /// the component inspector.
    /// For additional description of this method also please refer to
    /// OTA.IInteropCompInfo online help.
    /// </summary>
    [ComVisible(true)]
    [Guid("02692D71-E47E-4C92-B902-5A168967DBAE")]
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropCompInfo
    {
        void ClearEvent(int Index);

        string GetClassName();

        int GetEventCount();

        IInteropEventInfo GetEventInfo(int Index);

        string GetEventName(int Index);

        string GetEventValue(int Index);

        IInteropDesignObject GetComponentHandle();

        string GetNamePath();

        int GetSubInfoCount();

        IInteropCompInfo GetSubInfo(int Index);
    }

    /// <summary>
    /// This interface contains the methods that the the AVCL needs in order
    /// to load a designer. For details about this interface also please refer to
    /// documentation in OTA.IInteropComponentDesigner.
    /// </summary>
    [ComVisible(true)]
    [Guid("8F316666-DB40-4278-BB48-DB4BBC490A70")]
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropComponentDesigner
    {
        /// <summary>
        /// Native callers reach these members by slot, in declaration order, under this interface's
        /// GUID. Inserting, removing or reordering members therefore shifts every later slot. Do it
        /// only together with the matching native declaration, and keep the GUID fixed, since COM
        /// clients look the interface up by it.
        /// </summary>
        string[] CopySelectionToStream([In] IStream S);

        IInteropRoot CreateRoot([In] IInteropDesignerModule AModule, [In] string AFileName,
            bool Existing, [In] string ARootName, [In] string AAncestor,
            [In] string AFileSystem);

        IInteropRoot CreateFromStream([In] IInteropDesignerModule AModule, [In] string AFileName,
            [In] string AFileSystem, [In] IDatedStream Stream);

        IInteropRoot CreateNewRoot([In] IInteropDesignerModule AModule, [In] string AFileName,
            [In] IInteropFormCreator Creator);

        bool Active();

        void DesignerOptionsChanged();

        IInteropFile FindFile([In] string FileName);

        IInteropRoot FindRoot([In] string RootName);

        IInteropRoot GetActiveRoot();

        void GetClassUnits([In] string ClassName, [In] Elrevia.Studio.Interop.IInteropGetStr Proc);

        string GetFirstSelectionType();

        string GetFirstSelectionUnit();

        void GetRootNames([In] Elrevia.Studio.Interop.IInteropGetStr Proc);

        /// <summary>
        /// These four GetProperties overloads share one name. COM export gives each overload after
        /// the first a numbered suffix, in declaration order. Reordering them changes which
        /// exported name and slot maps to which overload.
        /// </summary>
        void GetProperties([In] Elrevia.Studio.Interop.IInteropGetProp Proc);

        void GetProperties([In] IInteropDesignerSelections ASelection,
            [In] IInteropRoot ADesigner, [In] Elrevia.Studio.Interop.IInteropGetProp Proc);

        Elrevia.Studio.Interop.IInteropProperty[] GetProperties();

        Elrevia.Studio.Interop.IInteropProperty[] GetProperties(
            [In] IInteropDesignerSelections ASelection,
            [In] IInteropRoot ADesigner);

        string GetSelectionName();

        string GetSelectionType();

        void HideWindows();

        void ShowWindows();

        void ModalEditDone([In] IActivatable ReturnWindow);

        IInteropRoot OpenRootClass([In] string ClassName);
        
        void CancelModes();

        /// <summary>
        /// A property on a COM-visible interface is exported as a getter and a setter slot, in that
        /// order. Removing the setter, or turning the property into methods, shifts the slots that
        /// follow.
        /// </summary>
        [Browsable(false)]
        bool ControlsLocked
        {
            get;
            set;
        }

        /// <summary>
        /// IndexerName gives the emitted indexer the name Roots instead of Item. There is no Count
        /// property here, so GetRootsCount supplies the number of roots.
        /// </summary>
        [Browsable(false), IndexerName("Roots")]
        IInteropRoot this[int Index]
        {
            get;
        }

        int GetRootsCount();

        bool IsNestable([In] string ClassName);

        string GetExtension();

        void Initialize([In] IInteropDesignEnvironment ADesignEnvironment);

        [Browsable(false)]
        bool ReferenceExpandable
        {
            get;
            set;
        }

        [Browsable(false)]
        bool ShowReadOnlyProps
        {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Interface to access the to designer collection object. For description
    /// of this interface methods, please refer to the documentation of
    /// OTA.IInteropComponentDesigners
    /// You can find documentation on the Interop class in file Interop.pas
    /// </summary>
    [ComVisible(true)]
    [Guid("35FA72FC-4138-4921-B8E5-7C3EC5EFD7D2")]
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropComponentDesigners
    {
        void RemoveDesigner([In] IInteropComponentDesigner ADesigner);

        void ActivateDesigner([In] IInteropComponentDesigner ADesigner);

        void RemoveRoot([In] IInteropRoot ARoot);

        void DeactivateActiveDesigner();
    }
    
    /// <summary>
    /// Describes what palette components look like internally in C++.  IInteropComponentPaletteItem is the
    /// representation of that item to the .NET interface.  It backs the RegisterPaletteItem methods of
    /// IInteropComponentPaletteManager.
    /// </summary>
    [ComVisible(true)]
    [Guid("21A41AB6-2745-44B3-A0F6-0D5A467E2E9F")]
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropComponentPaletteItem
    {
        /// <summary>
        /// nint is pointer-sized: 4 bytes in a 32-bit process and 8 in a 64-bit one. The native
        /// declaration of this return must use the same width, or the handle is truncated.
        /// </summary>
        nint GetImage(Elrevia.Vcl.Design.TInteropIconSize ASize);

        bool CheckValid([In] IInteropCustomModule CustomModule);

        void Invalidate();
    }
    
    /// <summary>
    /// Companion interface for OTA.IInteropComponentPaletteManager.  Empasis should be placed on keeping
    /// this interface (and all members) in parody with its C# "parent".
    /// </summary>
    [ComVisible(true)]
    [Guid("7A7A6BF3-1256-4654-916C-EEBE541078DC")]
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropComponentPaletteManager
    {
        /// <summary>
        /// With params, managed callers can list unit names inline or give none at all. With none
        /// given, the callee receives an empty array rather than null, so it can read Length
        /// without a null check.
        /// </summary>
        [return: IInterface]
        object AddComponentTemplate([In] string APage, [In] string AName, [In] IStream AStream, nint ABitmap, 
            [In] params string[] AUnitDependencies);

        void ComponentRegistered([In] string APage, [In] string AName, [In] string AClassName, 
            [In] string AUnitName, [In] string APackageName);
            
        void ComponentUnregistered([In] string AClassName, [In] string AUnitName, [In] string APackageName);
    }

    /// <summary>
    /// Describes the interface used by AVCL to communicate to Delphi core the
    /// component template that is being updated.
    /// </summary>  
    [ComVisible(true)]
    [Guid("E77C5F4D-F1B6-4DCA-8683-10FF4283128F")]
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropComponentTemplateItem
    {
        IStream GetTemplateStream();
    }

    /// <summary>
    /// This interface represents a dependency list. Before adding or removing
    /// a unit to or from this list, read the tip on OTA.IInteropDependencies
    /// </summary>
    [ComVisible(true)]
    [Guid("90A772BE-9E07-48D4-8162-EA4597E40D43")]
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropDependencies
    {
        [Browsable(false)]
        int Count
        {
            get;
        }

        /// <summary>
        /// IndexerName gives the emitted indexer the name Dependencies instead of Item, which is
        /// the name reflection and COM clients bind to.
        /// </summary>
        [Browsable(false), IndexerName("Dependencies")]
        string this[int Index]
        {
            get;
        }
    }

    /// <summary>
    /// Interface to access the Designer manager
    /// For details about this interface also please refer to documentation for
    /// OTA.IInteropDesignEnvironment
    /// </summary>
    [ComVisible(true)]
    [Guid("988DE14E-6A5D-481C-AACA-9ADF6613C63E")]
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropDesignEnvironment
    {
        void ActiveRootModified();

        void ComponentRenamed([In] string CurName, [In] string NewName);

        void ExecDesignDialog(int DesignDialog);

        void RootActivated();

        void RootDeactivated();

        string GetPathAndBaseExeName();

        string GetPrivateDirectory();

        string GetBaseRegKey();

        bool GetToolSelected();

        IInteropComponentPaletteItem GetCurCompClass();

        int GetCurTime();

        /// <summary>
        /// Options is passed by ref, so the callee writes into the caller's TDesignerOptions. The
        /// caller must hand in a definitely assigned variable, and reads the result from that same
        /// variable after the call.
        /// </summary>
        void GetDesignerOptions(ref TDesignerOptions Options);

        Rectangle GetMainWindowSize();

        Point GetWorkspaceOrigin();

        void ModalEdit(char EditKey, [In] IActivatable ReturnWindow);

        void OpenRoot([In] string RootName, bool Show);

        void ResetCompClass();

        /// <summary>
        /// This overload and the two-argument SelectionChanged below share a name. COM export tells
        /// them apart by declaration order, so keep the parameterless form first.
        /// </summary>
        void SelectionChanged();

        void SelectItemName([In] string PropertyName);

        string MakeBackupFileName([In] string FileName);

        bool CreateBackupFile();

        void ItemDeleted([In] IInteropRoot ADesigner, [In] IInteropDesignObject AItem);

        void SelectionChanged([In] IInteropRoot ADesigner,
            [In] IInteropDesignerSelections ASelection);

        void DesignerOpened([In] IInteropRoot ADesigner, bool AResurrecting);

        void DesignerClosed([In] IInteropRoot ADesigner, bool AGoingDormant);

        void ItemsModified([In] IInteropRoot ADesigner);

        void RegisterPropertyInCategory([In] string ACategory, [In] string APropertyName,
            [In] IInteropPropertyFilter AFilter);
            
        void AddFormContainer([In] IInteropFormDesignerWrapper AFormContainer);
        
        void RemoveFormContainer([In] IInteropFormDesignerWrapper AFormContainer);

        void RequestTemplate([In] string UnitName, [In] string CompName,
            IStream Stream, [In] IInteropDependencies Dependencies);

        /// <summary>
        /// The handle comes back as nint, so it keeps full pointer width in a 64-bit process. The
        /// native side must read it at that width.
        /// </summary>
        [return: THandle]
        nint GetActiveFormHandle();

        [return: THandle]
        nint GetMainFormHandle();
    }

    /// <summary>
    /// Interface description of a component or class object.
    /// </summary>
    [ComVisible(true)]
    [Guid("050D981A-93B2-4124-85C2-96E5737FB483")]
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropDesignObject
    {
        /// <summary>
        /// This overload takes IInteropDesignObject, so it neither overrides nor hides
        /// object.Equals(object). A call with an argument typed as this interface binds here, while
        /// an object-typed argument goes to object.Equals. Implementations must supply this method
        /// separately.
        /// </summary>
        bool Equals([In] IInteropDesignObject Obj);

        [Browsable(false)]
        IInteropClass ClassType
        {
            get;
        }

        [Browsable(false)]
        string ClassName
        {
            get;
        }

        [Browsable(false)]
        int ComponentIndex
        {
            get;
        }

        [Browsable(false)]
        string ComponentName
        {
            get;
        }

        [Browsable(false)]
        bool IsComponent
        {
            get;
        }

        [Browsable(false)]
        string NamePath
        {
            get;
        }
    }

    /// <summary>
    /// Describes an internal interface implemented by OTA.DesignEnvironment.  It
    /// was necessary because ComponentDesigner needs a reference to said instance,
    /// but because VSDevEnv is solely .NET, the two couldn't share a reference.
    /// This interface is internal to the core and therefore cannot be called by designer packages directly.
    /// </summary>
    [Guid("5CE3AAB7-10B4-4336-8012-13291702BAC2")]
    [TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    public interface IInteropDesignerHolder
    {
        /// <summary>
        /// This property is typed as object, so the compiler checks nothing here. The setter
        /// accepts any value, and callers must cast what the getter returns before using it.
        /// </summary>
        [Browsable(false)]
        object InteropDesigner
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Interface description of the main designer module.
    /// </summary>
    [ComVisible(true)]
    [Guid("924B74E2-5B1F-4900-B788-5FE079733F31")]
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropDesignerModule
    {
        void Activate(bool IsVisual);

        void CreateMethod([In] string Name, [In] IInteropEventInfo AEventInfo);

        void RootModified();

        string GetAncestorClassName([In] string ClassName);

        void GetMethods([In] IInteropEventInfo AEventInfo, [In] Elrevia.Studio.Interop.IInteropGetStr Proc);

        [Browsable(false)]
        bool RootIsTopmost
        {
            get;
        }

        void RootResurrected();

        bool MethodExists([In] string Name);

        void RenameComponent([In] IInteropCompInfo CompInfo, [In] string CurName, [In] string NewName);

        void RenameRoot([In] IInteropCompInfo CompInfo, [In] string NewName);

        void RenameMethod([In] string CurName, [In] string NewName);

        void ShowMethod([In] string Name);

        void GetImportedRoots([In] Elrevia.Studio.Interop.IInteropGetStr Proc);

        void ImportRoot([In] string RootName);

        void RootSaving();

        void SwapSourceVisualView();

        string GetMethod([In] string MethodName);

        /// <summary>
        /// MethodNames is out. The callee must assign it on every normal return path, and whatever
        /// the caller's variable held before the call is overwritten.
        /// </summary>
        void AddMethods([In] byte[] Methods, [In] string[] Replacements, out string[] MethodNames);

        TProjectModule[] GetProjectModules();

        [Browsable(false)]
        bool ReadOnly
        {
            get;
        }

        string GetModuleName();

        void ChainCall([In] string MethodName, [In] string InstanceName,
            [In] string InstanceMethod, [In] IInteropEventInfo AEventInfo);

        [Browsable(false)]
        bool Unnamed
        {
            get;
        }

        bool SaveModule();

        void ValidateEdit();

        [Browsable(false)]
        Elrevia.Studio.Interop.IInteropModule InteropModule
        {
            get;
        }
    }

    /// <summary>
    /// Interface description of the Designer selections.
    /// You can find documentation on the Interop class in file Interop.pas
    /// </summary>
    [ComVisible(true)]
    [Guid("3CC31485-0669-4CBB-B5E1-9459281B1607")]
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropDesignerSelections
    {
        /// <summary>
        /// This overload is separate from object.Equals(object). Callers only reach it when the
        /// argument is statically typed as IInteropDesignerSelections.
        /// </summary>
        bool Equals([In] IInteropDesignerSelections List);

        [Browsable(false)]
        int Count
        {
            get;
        }

        int GetItem(int Index);

        /// <summary>
        /// IndexerName gives the emitted indexer the name DesignObjects instead of Item. This
        /// matters because Count and GetItem sit beside it.
        /// </summary>
        [Browsable(false), IndexerName("DesignObjects")]
        IInteropDesignObject this[int Index]
        {
            get;
        }
    }

    /// <summary>
    /// Interface for registering .NET components, while still referencing Visual
    ///  and non-Visual component canidates in a generic fashion.
    /// </summary>
    [ComVisible(true)]
    [Guid("4888EFDD-1C7D-4842-8FEC-2DD0AB8050C3")]
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropDotNetComponentPaletteManager
    {
        void Initialize([In] IInteropComponentPaletteManager AComponentPaletteManager);

        IInteropComponentPaletteItem FindPaletteItem([In] string AIDString);

        IInteropComponentPaletteItem CreateFramePaletteItem([In] IInteropFramePaletteItem FramePaletteItem);
        
        IInteropComponentPaletteItem CreateComponentTemplateItem([In] IInteropComponentTemplateItem ACompTemplateItem);
    }
    
    /// <summary>
    /// Describes an interface implemented by C# components in order to classify
    /// its state (e.g. having Undo/Redo capabilities), and be consulted for the
    /// evaluation of its state.
    /// </summary>
    [ComVisible(true)]
    [Guid("C8B440A7-FAEB-495E-BA3F-D74775A57054")]
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropEditHandler
    {
        bool EditAction(Elrevia.Vcl.Design.TInteropEditAction Action);

        Elrevia.Vcl.Design.TInteropEditState GetEditState();
    }

    /// <summary>
    /// Describes what clients (typically ComponentDesigner's) should expect from a interop event info link.
    /// </summary>
    [Guid("D6198BC7-06C5-4DB3-A794-D5A0A9669EF0")]
    [ComVisible(true)]
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropEventInfo
    {
        int GetMethodKind();
        
        int GetParamCount();
        
        string GetParamName(int Index);
        
        string GetParamType(int Index);
        
        int GetParamFlags(int Index); 
        
        string GetResultType();
    }

    /// <summary>
    /// Interface description of the open file description.
    /// For additional description of this method also please refer to
    /// OTA.IInteropFile online help.
    /// </summary>
    [ComVisible(true)]
    [Guid("969DC396-A411-4972-8F1F-8CA81D97AAEE")]
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropFile
    {
        IStream FormFileOpen();

        [Browsable(false)]
        string FileName
        {
            get;
        }

        [Browsable(false)]
        int TimeAtLoad
        {
            get;
        }

        [Browsable(false)]
        int ModifyTime
        {
            get;
        }

        bool CheckFileDate();

        void Rename([In] string NewFileName);

        void Save();
    }

    /// <summary>
    /// Companion interface to Elrevia.Vcl.Design.Interop.dll/FlipChildren() method.
    /// </summary>
    [ComVisible(true)]
    [Guid("7CA3B283-3848-479F-B2F1-BB1E7BB531EC")]
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropFlipChildren
    {
        void FlipChildren(bool SelectedOnly);
    }

    /// <summary>
    /// Describes the means by which .NET interop clients create forms and their designer representations.
    /// </summary>
    [ComVisible(true)]
    [Guid("D0B3D0F1-02D0-46B9-853A-7CBCDC96C501")]
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropFormCreator
    {
        string GetFormName();
        
        bool GetExisting();
        
        string GetAncestorName();
        
        string GetFileName();
        
        Elrevia.Studio.ToolsAPI.IOTAStreamModifyTime GetForm();
        
        Elrevia.Studio.ToolsAPI.IOTAStreamModifyTime GetDesignerData();
    }
    
    /// <summary>
    /// Describes the interface implemented by form container wrappers, this interface forward calls from shared
    /// core to their C# interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("0E5FD129-7546-4B41-98ED-8CB5D6371DAA")]
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropFormDesignerWrapper
    {
        void DisplayDesigner([In] IInteropNativeVCLWinControl AEditorFormDesigner);
        
        void DestroyDesigner([In] IInteropNativeVCLWinControl AEditorFormDesigner);

        void HideDesigner();

        bool IsModule([In] Elrevia.Studio.ToolsAPI.IOTAModule AModule);
        
        /// <summary>
        /// Describes if the module provided is a child view of another module. This is needed for scenarios where
        /// a module can exist in separate views in a given tool window one a tab page. When this happens, the
        /// owning module is typically asked to close too.
        /// </summary>
        bool IsChildView([In] IInteropNativeVCLWinControl AEditorFormDesigner);

        Elrevia.Studio.ToolsAPI.IOTAStructureContext GetStructureViewContext();
    }


    /// <summary>
    /// Describes what an extention of .NET IInteropComponentPaletteManager looks like to
    /// Unmanaged C++.
    /// </summary>
    [ComVisible(true)]
    [Guid("724DD19B-D075-4CE9-BC85-1C394322D6BE")]
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropFramePaletteItem
    {
        IStream GetFrameStream([In] string OwnerName, [In] Rectangle Rect);
    }

    /// <summary>
    /// Defines an interface implemented by the Delphi environment to be given to the Interop service so the core
    /// has a means by which to notify the installing .NET core that it has arrived and is ready to
    /// recieve roots at this time.  The Interop service makes this call in its OnInitialize.
    /// This theoretically prevents the Module/PackageLoader ordering problem (When, or rather, before TApplication
    /// is initialized) and opens the core to listening to notifications it sends the interop.  It leaves
    /// responsibility of actually installing the implementation, which takes a C# object, to the Delphi Core --
    /// a behavior related to ActionLib and Package implementation requirements.
    ///
    /// There is no Internal Designer Interface per convention, as one instance does and should exist at once
    /// over the life of the Environment.
    /// </summary>
    [Guid("61A9BEFC-3711-4561-8459-9415E2ECC7C0")]
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    [ComVisible(true)]
    public interface IInteropGetRootProc
    {
        void GetRootProc([In] IInteropRoot ARoot);
    }

    /// <summary>
    /// Describes the interface used by shared and internal component core to access the State of the component and
    /// it's objects.
    /// </summary>
    [ComVisible(true), Guid("0CE47480-70E6-43B4-A53E-ABF77D19D330")]
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropHandleHelp
    {
        bool HandleHelp(ushort Command, int Data);
    }

    /// <summary>
    /// Defines an interface which permit a winapi client to communicate with a native handle that doesn't
    /// know about the existence of .NET.
    /// </summary>
    [ComVisible(true), Guid("02CA44AC-9E85-4C9E-8559-22D3387A24B5")]
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropNativeVCLWinControl
    {
        /// <summary>
        /// Window handles cross this boundary as nint, so they are 8 bytes in a 64-bit process. The
        /// native implementation must declare these parameters at pointer width.
        /// </summary>
        void AddChildControl(nint AChildWnd);
        
        bool Destroying();
        
        /// <summary>
        /// This method returns the handle to the native form object.
        /// </summary>
        /// <returns>The native handle to the form object.</returns>
        nint GetHandle();
        
        int GetUniqueID();
        
        nint GetParentFormHandle();
        
        void RemoveChildControl(nint AChildWnd);

        void SetFocusedControl(nint AChildWnd);
        
        bool IsShortCut(ushort CharCode, int KeyData);
    }

    /// <summary>
    /// Interface description of the property filter.
    /// For additional description of this method also please refer to
    /// OTA.IDotNetPropertyFilter online help.
    /// </summary>
    [ComVisible(true)]
    [Guid("53EC6A0C-585F-4465-9D3D-D79BE267980F")]
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropPropertyFilter
    {
        /// <summary>
        /// If your filter applies to the associated design object and property, return true, otherwise return false.
        /// </summary>
        /// <param name="ADesignObject">Component being inspected.</param>
        /// <param name="AProperty">Only do operation on this specific property.</param>
        bool Match([In] IInteropDesignObject ADesignObject, 
            [In] Elrevia.Studio.Interop.IInteropProperty AProperty);
    }
}
