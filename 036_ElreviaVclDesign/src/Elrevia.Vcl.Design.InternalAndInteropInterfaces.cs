/*
 * Declares the interface contracts for a design-time component designer: its designers, roots,
 * items, palette entries, files and host environment. They fall into two families. The Internal
 * interfaces take and return the framework's own component, stream and rect types. The Interop
 * interfaces mostly use strings, ints, native-sized handles, arrays and other Interop interfaces.
 * Every interface carries a fixed Guid, and every Interop interface except IInteropDesignerHolder,
 * plus the two form-editor interfaces, is marked ComVisible(true). The types form a graph:
 * designers create and find roots, roots point back to their designer, the environment hears about
 * roots and selections, and palette managers produce palette items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

namespace Elrevia.Vcl.Design {
    /// <summary>
    /// Extends IComponentDesigner with root-list bookkeeping, root state notifications,
    /// per-file-system file operations and base-class name lookups, all expressed in the
    /// framework's own types.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    [System.Runtime.InteropServices.Guid("7ED7BF31-E349-11D3-AB4A-00C04FB17A72")]
    public interface IInternalComponentDesigner : IComponentDesigner {
        /// <summary>
        /// Shares its exact signature with IInternalRoot.RemoveDependenciesOn, so a class
        /// implementing both interfaces satisfies both with one public method unless it uses
        /// explicit interface implementation.
        /// </summary>
        void RemoveDependenciesOn([System.Runtime.InteropServices.In] System.ComponentModel.Component Component);
        /// <summary>
        /// RootListAdd and RootListRemove form a pair over the same IRoot reference; neither
        /// returns a value, so a duplicate add or the removal of an unknown root cannot be reported
        /// through a result.
        /// </summary>
        void RootListAdd([System.Runtime.InteropServices.In] IRoot ARoot);
        void RootListRemove([System.Runtime.InteropServices.In] IRoot ARoot);
        /// <summary>
        /// These notifications and the two Update calls below return nothing and take at most the
        /// affected root, so any reaction to them happens inside the implementer.
        /// </summary>
        void RootGoingDormant([System.Runtime.InteropServices.In] IRoot ARoot);
        void RootActivated([System.Runtime.InteropServices.In] IRoot ARoot);
        void RootModified([System.Runtime.InteropServices.In] IRoot ARoot);
        void UpdateRootDependents();
        void UpdateSelections();
        /// <summary>
        /// Each FileSystem member takes the file-system name first, so the same file name can
        /// resolve differently per file system; Mode is a plain int that this signature does not
        /// constrain.
        /// </summary>
        TStream FileSystemFileOpen([System.Runtime.InteropServices.In] string FileSystem, [System.Runtime.InteropServices.In] string FileName, int Mode);
        /// <summary>
        /// Returns an int of the same type that FileSystemSetDate accepts as Age, so a value read
        /// for one file can be applied to another.
        /// </summary>
        int FileSystemFileAge([System.Runtime.InteropServices.In] string FileSystem, [System.Runtime.InteropServices.In] string FileName);
        bool FileSystemFileExists([System.Runtime.InteropServices.In] string FileSystem, [System.Runtime.InteropServices.In] string FileName);
        bool FileSystemRenameFile([System.Runtime.InteropServices.In] string FileSystem, [System.Runtime.InteropServices.In] string OldFileName, [System.Runtime.InteropServices.In] string NewFileName);
        string FileSystemGetTempFileName([System.Runtime.InteropServices.In] string FileSystem, [System.Runtime.InteropServices.In] string FileName);
        string FileSystemGetBackupName([System.Runtime.InteropServices.In] string FileSystem, [System.Runtime.InteropServices.In] string FileName);
        bool FileSystemIsReadOnly([System.Runtime.InteropServices.In] string FileSystem, [System.Runtime.InteropServices.In] string FileName);
        void FileSystemDeleteFile([System.Runtime.InteropServices.In] string FileSystem, [System.Runtime.InteropServices.In] string FileName);
        /// <summary>
        /// Unlike its siblings, this takes an already opened TStream instead of a file name, and
        /// that stream is not marked In.
        /// </summary>
        void FileSystemSetDate([System.Runtime.InteropServices.In] string FileSystem, TStream FileStream, int Age);
        /// <summary>
        /// FindBaseClass maps a class name to another string and IsRootBaseClass answers yes or no
        /// for one; both work on names, not on Type objects.
        /// </summary>
        string FindBaseClass([System.Runtime.InteropServices.In] string AClassName);
        bool IsRootBaseClass([System.Runtime.InteropServices.In] string AClassName);
    }

    /// <summary>
    /// Collection-level counterpart on top of IComponentDesigners that adds, removes and activates
    /// IInternalComponentDesigner instances and removes roots.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    [System.Runtime.InteropServices.Guid("FE5E8AD1-28D6-4D96-B5E7-455A2A8B9FC5")]
    public interface IInternalComponentDesigners : IComponentDesigners {
        void AddDesigner([System.Runtime.InteropServices.In] IInternalComponentDesigner Designer);
        void RemoveDesigner([System.Runtime.InteropServices.In] IInternalComponentDesigner Designer);
        void ActivateDesigner([System.Runtime.InteropServices.In] IInternalComponentDesigner Designer);
        /// <summary>
        /// Takes only the root, so the caller needs no reference to the designer that holds it.
        /// </summary>
        void RemoveRoot([System.Runtime.InteropServices.In] IRoot ARoot);
    }

    /// <summary>
    /// Exposed to COM with a single setter that installs an IInternalFormEditorNotifier, the
    /// interface declared next.
    /// </summary>
    [System.Runtime.InteropServices.Guid("4F9F245D-72DF-4C58-9B42-D6D9C9F52C36")]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    [ComVisible(true)]
    public interface IInternalFormEditor {
        void SetInternalNotifier([System.Runtime.InteropServices.In] IInternalFormEditorNotifier InternalFormEditorNofitier);
    }

    /// <summary>
    /// Five notifications, none returning a value; only NotifyRenamed carries data: the component
    /// and its old and new names.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    [System.Runtime.InteropServices.Guid("924E4716-11CA-46AB-AB6A-E5038B85EC4F")]
    [ComVisible(true)]
    public interface IInternalFormEditorNotifier {
        void NotifyFormModified();
        void NotifyFormSaving();
        void NotifyActivate();
        void NotifyDestruct();
        void NotifyRenamed([System.Runtime.InteropServices.In] Elrevia.Studio.ToolsAPI.IOTAComponent Component, [System.Runtime.InteropServices.In] string OldName, [System.Runtime.InteropServices.In] string NewName);
    }

    /// <summary>
    /// Adds tree navigation to IItem (indexed children, a settable parent, an editor, a marked
    /// flag) plus three parameterless or flag-driven actions.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    [System.Runtime.InteropServices.Guid("7ED7BF32-E349-11D3-AB4A-00C04FB17A72")]
    public interface IInternalItem : IItem {
        /// <summary>
        /// IndexerName makes the indexer compile to a property named Children for languages without
        /// C# indexer syntax; C# callers still write item[i], with ChildCount as the count to index
        /// against.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Children")]
        [Browsable(false)]
        IItem this[int Index] {
            get;
        }
        [Browsable(false)]
        int ChildCount {
            get;
        }
        [Browsable(false)]
        IComponentEditor Editor {
            get;
        }
        /// <summary>
        /// Marked and Parent are the only writable members here; Browsable(false) hides all of
        /// these properties from property grids.
        /// </summary>
        [Browsable(false)]
        bool Marked {
            get;
            set;
        }
        [Browsable(false)]
        IItem Parent {
            get;
            // The param target applies In to the setter's implicit value argument, so the new
            // parent is marshaled one way only.
            [param: System.Runtime.InteropServices.In]
            set;
        }
        void Show();
        void ZOrder(bool Front);
        void FlipChildren();
    }

    /// <summary>
    /// CreateComponent receives an owner, a parent, a designer module and a TRect, and returns the
    /// component it creates.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    [System.Runtime.InteropServices.Guid("F9D448F1-50BC-11D1-9FB5-0020AF3D82DA")]
    public interface IInternalPaletteItem {
        System.ComponentModel.Component CreateComponent(
         [System.Runtime.InteropServices.In] System.ComponentModel.Component Owner,
         [System.Runtime.InteropServices.In] System.ComponentModel.Component Parent,
         [System.Runtime.InteropServices.In] IDesignerModule Module,
         [System.Runtime.InteropServices.In] TRect Rect
        );
    }

    /// <summary>
    /// Combines IRoot and IFile with selection, clipboard-stream, revert, activation, locking and
    /// dependency operations on one design root.
    /// </summary>
    [System.Runtime.InteropServices.Guid("7ED7BF2C-E349-11D3-AB4A-00C04FB17A72")]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    public interface IInternalRoot : IRoot, IFile {
        /// <summary>
        /// CanRevert and Revert take the same instance and MemberInfo pair, so a caller can test
        /// before reverting; the member is a reflection object, not a name string.
        /// </summary>
        bool CanRevert(System.MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo);
        void CancelModes();
        /// <summary>
        /// Writes into a caller-supplied TMemoryStream and fills a TStrings with unit dependencies;
        /// PasteSelectionFromStream reads the same stream type back under a given parent and TRect.
        /// </summary>
        void CopySelectionToStream(TMemoryStream S, TStrings UnitDependencies);
        void DesignerHide();
        void DesignerShow();
        void Edit([System.Runtime.InteropServices.In] System.ComponentModel.Component Component);
        /// <summary>
        /// The base class is exposed as a string, matching the name-based FindBaseClass and
        /// IsRootBaseClass on the designer reached through Designer below.
        /// </summary>
        [Browsable(false)]
        string RootBaseClass {
            get;
        }
        [Browsable(false)]
        ICustomModule CustomModule {
            get;
        }
        /// <summary>
        /// Links a root back to its internal designer, so code holding only a root can reach the
        /// designer's root-list and file-system members.
        /// </summary>
        [Browsable(false)]
        IInternalComponentDesigner Designer {
            get;
        }
        [Browsable(false)]
        IUpdateManager UpdateManager {
            get;
        }
        /// <summary>
        /// A method, not a property, that returns the concrete TComponentRoot for callers that need
        /// members not declared on this interface.
        /// </summary>
        TComponentRoot Implementor();
        bool IsDormant();
        bool IsFrame(System.MarshalByRefObject AInstance);
        void Modified();
        void PasteSelectionFromStream(TMemoryStream S, System.ComponentModel.Component Parent, [System.Runtime.InteropServices.In] TRect Rect);
        void RemoveDependenciesOn([System.Runtime.InteropServices.In] System.ComponentModel.Component Component);
        void Resurrect();
        void Revert(System.MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo);
        /// <summary>
        /// Select accepts any MarshalByRefObject, a wider type than the Component taken by Edit,
        /// together with a bool flag.
        /// </summary>
        void Select(System.MarshalByRefObject Component, bool Extend);
        /// <summary>
        /// Setter-style methods taking a bool; this interface declares no way to read either value
        /// back.
        /// </summary>
        void SetActive(bool Value);
        void SetControlsLocked(bool Value);
        void UpdateDependencies();
        void UpdateOptions();
    }

    /// <summary>
    /// Both properties return untyped Hashtables, so keys and values come back as object and must
    /// be cast; only replacing the reference is withheld, since there are no setters, while the
    /// tables themselves stay mutable.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.ComponentReg")]
    [System.Runtime.InteropServices.Guid("A09D9D56-0396-43D5-9CF8-8317A3A1E3F8")]
    public interface IInternalUnitList {
        [Browsable(false)]
        System.Collections.Hashtable PackageUnitList {
            get;
        }
        [Browsable(false)]
        System.Collections.Hashtable PackageList {
            get;
        }

    }

    /// <summary>
    /// Describes a class across the COM boundary by its name and unit name, with ClassParent
    /// returning another IInteropClass, so repeated calls climb the hierarchy.
    /// </summary>
    [System.Runtime.InteropServices.Guid("A3BC237F-3CA5-42E2-A039-BF2AFD820ED3")]
    [ComVisible(true)]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropClass {
        /// <summary>
        /// Lets a caller test a name without fetching ClassName; how names are compared is decided
        /// by the implementer.
        /// </summary>
        bool ClassNameIs([System.Runtime.InteropServices.In] string AClassName);
        [Browsable(false)]
        string ClassName {
            get;
        }
        [Browsable(false)]
        IInteropClass ClassParent {
            get;
        }
        [Browsable(false)]
        string UnitName {
            get;
        }

    }

    /// <summary>
    /// Per-component snapshot: class name, name path, a handle to the design object, indexed
    /// events, and indexed sub-infos that nest further IInteropCompInfo objects into a tree.
    /// </summary>
    [ComVisible(true)]
    [System.Runtime.InteropServices.Guid("02692D71-E47E-4C92-B902-5A168967DBAE")]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropCompInfo {
        /// <summary>
        /// ClearEvent, GetEventInfo, GetEventName and GetEventValue share one int index, with
        /// GetEventCount giving the count to index against.
        /// </summary>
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
    /// COM-facing designer surface that creates, finds and enumerates IInteropRoot objects, reports
    /// the current selection and exposes designer-wide flags.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
    [ComVisible(true)]
    [System.Runtime.InteropServices.Guid("8F316666-DB40-4278-BB48-DB4BBC490A70")]
    public interface IInteropComponentDesigner {
        /// <summary>
        /// Unlike IInternalRoot.CopySelectionToStream, which fills a TStrings, this variant returns
        /// its strings as an array, a shape COM marshaling can carry.
        /// </summary>
        string[] CopySelectionToStream([System.Runtime.InteropServices.In] IStream S);
        /// <summary>
        /// All three creation paths take the module and a file name. CreateRoot adds a root name,
        /// an ancestor, a file system and an Existing flag. CreateFromStream reads an IDatedStream.
        /// CreateNewRoot takes its details from an IInteropFormCreator.
        /// </summary>
        IInteropRoot CreateRoot([System.Runtime.InteropServices.In] IInteropDesignerModule AModule, [System.Runtime.InteropServices.In] string AFileName, bool Existing, [System.Runtime.InteropServices.In] string ARootName, [System.Runtime.InteropServices.In] string AAncestor, [System.Runtime.InteropServices.In] string AFileSystem);
        IInteropRoot CreateFromStream([System.Runtime.InteropServices.In] IInteropDesignerModule AModule, [System.Runtime.InteropServices.In] string AFileName, [System.Runtime.InteropServices.In] string AFileSystem, [System.Runtime.InteropServices.In] IDatedStream Stream);
        IInteropRoot CreateNewRoot([System.Runtime.InteropServices.In] IInteropDesignerModule AModule, [System.Runtime.InteropServices.In] string AFileName, [System.Runtime.InteropServices.In] IInteropFormCreator Creator);
        bool Active();
        void DesignerOptionsChanged();
        IInteropFile FindFile([System.Runtime.InteropServices.In] string FileName);
        IInteropRoot FindRoot([System.Runtime.InteropServices.In] string RootName);
        IInteropRoot GetActiveRoot();
        /// <summary>
        /// GetClassUnits and GetRootNames return nothing; their results reach the caller only
        /// through calls on the Proc callback object.
        /// </summary>
        void GetClassUnits([System.Runtime.InteropServices.In] string ClassName, [System.Runtime.InteropServices.In] Elrevia.Studio.Interop.IInteropGetStr Proc);
        string GetFirstSelectionType();
        string GetFirstSelectionUnit();
        void GetRootNames([System.Runtime.InteropServices.In] Elrevia.Studio.Interop.IInteropGetStr Proc);
        /// <summary>
        /// There are four GetProperties overloads. The two taking an IInteropGetProp push results
        /// into that callback, and the two without it return an array. In each pair, one form adds
        /// an explicit selection and root.
        /// </summary>
        void GetProperties([System.Runtime.InteropServices.In] Elrevia.Studio.Interop.IInteropGetProp Proc);
        void GetProperties([System.Runtime.InteropServices.In] IInteropDesignerSelections ASelection, [System.Runtime.InteropServices.In] IInteropRoot ADesigner, [System.Runtime.InteropServices.In] Elrevia.Studio.Interop.IInteropGetProp Proc);
        Elrevia.Studio.Interop.IInteropProperty[] GetProperties();
        Elrevia.Studio.Interop.IInteropProperty[] GetProperties([System.Runtime.InteropServices.In] IInteropDesignerSelections ASelection, [System.Runtime.InteropServices.In] IInteropRoot ADesigner);
        string GetSelectionName();
        string GetSelectionType();
        void HideWindows();
        void ShowWindows();
        void ModalEditDone([System.Runtime.InteropServices.In] IActivatable ReturnWindow);
        IInteropRoot OpenRootClass([System.Runtime.InteropServices.In] string ClassName);
        void CancelModes();
        [Browsable(false)]
        bool ControlsLocked {
            get;
            set;
        }
        /// <summary>
        /// Together with GetRootsCount, this gives indexed access to roots; other languages see the
        /// indexer as a property named Roots.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Roots")]
        [Browsable(false)]
        IInteropRoot this[int Index] {
            get;
        }
        int GetRootsCount();
        bool IsNestable([System.Runtime.InteropServices.In] string ClassName);
        string GetExtension();
        /// <summary>
        /// Hands the designer the IInteropDesignEnvironment, the interface whose members receive
        /// root, selection and rename notifications.
        /// </summary>
        void Initialize([System.Runtime.InteropServices.In] IInteropDesignEnvironment ADesignEnvironment);
        [Browsable(false)]
        bool ReferenceExpandable {
            get;
            set;
        }
        [Browsable(false)]
        bool ShowReadOnlyProps {
            get;
            set;
        }

    }

    /// <summary>
    /// Compared with IInternalComponentDesigners, it has no AddDesigner and adds
    /// DeactivateActiveDesigner, which needs no argument.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
    [ComVisible(true)]
    [System.Runtime.InteropServices.Guid("35FA72FC-4138-4921-B8E5-7C3EC5EFD7D2")]
    public interface IInteropComponentDesigners {
        void RemoveDesigner([System.Runtime.InteropServices.In] IInteropComponentDesigner ADesigner);
        void ActivateDesigner([System.Runtime.InteropServices.In] IInteropComponentDesigner ADesigner);
        void RemoveRoot([System.Runtime.InteropServices.In] IInteropRoot ARoot);
        void DeactivateActiveDesigner();
    }

    /// <summary>
    /// GetImage returns a native-sized handle chosen by a TInteropIconSize value; CheckValid tests
    /// the item against a custom module.
    /// </summary>
    [System.Runtime.InteropServices.Guid("21A41AB6-2745-44B3-A0F6-0D5A467E2E9F")]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
    [ComVisible(true)]
    public interface IInteropComponentPaletteItem {
        nint GetImage(TInteropIconSize ASize);
        bool CheckValid([System.Runtime.InteropServices.In] IInteropCustomModule CustomModule);
        void Invalidate();
    }

    /// <summary>
    /// Registration calls identify a component by class, unit and package names; page and display
    /// name are supplied only on registration.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
    [System.Runtime.InteropServices.Guid("7A7A6BF3-1256-4654-916C-EEBE541078DC")]
    [ComVisible(true)]
    public interface IInteropComponentPaletteManager {
        /// <summary>
        /// The last parameter is params, so callers may list unit names inline or pass none, in
        /// which case C# passes an empty array; the bitmap travels as a native-sized handle, and
        /// the result is typed only as object.
        /// </summary>
        [return: Elrevia.Delphi.IInterface]
        object AddComponentTemplate([System.Runtime.InteropServices.In] string APage, [System.Runtime.InteropServices.In] string AName, [System.Runtime.InteropServices.In] IStream AStream, nint ABitmap, [System.Runtime.InteropServices.In] params string[] AUnitDependencies);
        void ComponentRegistered([System.Runtime.InteropServices.In] string APage, [System.Runtime.InteropServices.In] string AName, [System.Runtime.InteropServices.In] string AClassName, [System.Runtime.InteropServices.In] string AUnitName, [System.Runtime.InteropServices.In] string APackageName);
        void ComponentUnregistered([System.Runtime.InteropServices.In] string AClassName, [System.Runtime.InteropServices.In] string AUnitName, [System.Runtime.InteropServices.In] string APackageName);
    }

    /// <summary>
    /// Its only member returns the template's IStream;
    /// IInteropDotNetComponentPaletteManager.CreateComponentTemplateItem accepts objects of this
    /// type.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
    [ComVisible(true)]
    [System.Runtime.InteropServices.Guid("E77C5F4D-F1B6-4DCA-8683-10FF4283128F")]
    public interface IInteropComponentTemplateItem {
        IStream GetTemplateStream();
    }

    /// <summary>
    /// Read-only indexed list of strings with its own Count;
    /// IInteropDesignEnvironment.RequestTemplate takes it as a parameter.
    /// </summary>
    [ComVisible(true)]
    [System.Runtime.InteropServices.Guid("90A772BE-9E07-48D4-8162-EA4597E40D43")]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropDependencies {
        [Browsable(false)]
        int Count {
            get;
        }
        /// <summary>
        /// IndexerName exposes this indexer to other languages as a property named Dependencies.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Dependencies")]
        [Browsable(false)]
        string this[int Index] {
            get;
        }

    }

    /// <summary>
    /// Environment side of the designer: notifications about roots, selection and renames; queries
    /// for paths, registry key, time and window geometry; and helpers for backups, templates and
    /// form containers.
    /// </summary>
    [ComVisible(true)]
    [System.Runtime.InteropServices.Guid("988DE14E-6A5D-481C-AACA-9ADF6613C63E")]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropDesignEnvironment {
        void ActiveRootModified();
        void ComponentRenamed([System.Runtime.InteropServices.In] string CurName, [System.Runtime.InteropServices.In] string NewName);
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
        /// Takes its argument by ref, so the caller must pass an initialized variable, which the
        /// callee may overwrite in place instead of returning a value.
        /// </summary>
        void GetDesignerOptions(ref TDesignerOptions Options);
        System.Drawing.Rectangle GetMainWindowSize();
        System.Drawing.Point GetWorkspaceOrigin();
        /// <summary>
        /// Takes a char key plus an IActivatable; the same IActivatable type reappears in
        /// IInteropComponentDesigner.ModalEditDone.
        /// </summary>
        void ModalEdit(char EditKey, [System.Runtime.InteropServices.In] IActivatable ReturnWindow);
        void OpenRoot([System.Runtime.InteropServices.In] string RootName, bool Show);
        void ResetCompClass();
        /// <summary>
        /// Overloaded: this form carries no detail, while the one further down names the root and
        /// the new selection.
        /// </summary>
        void SelectionChanged();
        void SelectItemName([System.Runtime.InteropServices.In] string PropertyName);
        string MakeBackupFileName([System.Runtime.InteropServices.In] string FileName);
        bool CreateBackupFile();
        void ItemDeleted([System.Runtime.InteropServices.In] IInteropRoot ADesigner, [System.Runtime.InteropServices.In] IInteropDesignObject AItem);
        void SelectionChanged([System.Runtime.InteropServices.In] IInteropRoot ADesigner, [System.Runtime.InteropServices.In] IInteropDesignerSelections ASelection);
        /// <summary>
        /// DesignerOpened and DesignerClosed pass the root plus a bool flag, AResurrecting or
        /// AGoingDormant respectively.
        /// </summary>
        void DesignerOpened([System.Runtime.InteropServices.In] IInteropRoot ADesigner, bool AResurrecting);
        void DesignerClosed([System.Runtime.InteropServices.In] IInteropRoot ADesigner, bool AGoingDormant);
        void ItemsModified([System.Runtime.InteropServices.In] IInteropRoot ADesigner);
        void RegisterPropertyInCategory([System.Runtime.InteropServices.In] string ACategory, [System.Runtime.InteropServices.In] string APropertyName, [System.Runtime.InteropServices.In] IInteropPropertyFilter AFilter);
        void AddFormContainer([System.Runtime.InteropServices.In] IInteropFormDesignerWrapper AFormContainer);
        void RemoveFormContainer([System.Runtime.InteropServices.In] IInteropFormDesignerWrapper AFormContainer);
        void RequestTemplate([System.Runtime.InteropServices.In] string UnitName, [System.Runtime.InteropServices.In] string CompName, IStream Stream, [System.Runtime.InteropServices.In] IInteropDependencies Dependencies);
        /// <summary>
        /// Both handle getters return nint, which is 32 or 64 bits wide with the process, and carry
        /// a THandle return attribute.
        /// </summary>
        [return: THandle]
        nint GetActiveFormHandle();
        [return: THandle]
        nint GetMainFormHandle();
    }

    /// <summary>
    /// Identity and naming for one designed object: class, component index and name, name path, and
    /// whether it is a component.
    /// </summary>
    [ComVisible(true)]
    [System.Runtime.InteropServices.Guid("050D981A-93B2-4124-85C2-96E5737FB483")]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropDesignObject {
        /// <summary>
        /// This Equals takes an IInteropDesignObject, so it overloads Object.Equals rather than
        /// overriding it; a call whose argument is statically typed as object still resolves to
        /// Object.Equals.
        /// </summary>
        bool Equals([System.Runtime.InteropServices.In] IInteropDesignObject Obj);
        [Browsable(false)]
        IInteropClass ClassType {
            get;
        }
        [Browsable(false)]
        string ClassName {
            get;
        }
        [Browsable(false)]
        int ComponentIndex {
            get;
        }
        [Browsable(false)]
        string ComponentName {
            get;
        }
        [Browsable(false)]
        bool IsComponent {
            get;
        }
        [Browsable(false)]
        string NamePath {
            get;
        }

    }

    /// <summary>
    /// A single read-write slot holding the designer as a plain object, so readers must cast it;
    /// unlike the other Interop interfaces, it is not marked ComVisible.
    /// </summary>
    [System.Runtime.InteropServices.Guid("5CE3AAB7-10B4-4336-8012-13291702BAC2")]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    public interface IInteropDesignerHolder {
        [Browsable(false)]
        object InteropDesigner {
            get;
            set;
        }

    }

    /// <summary>
    /// Module side of the designer, keyed by names: method creation, lookup, renaming and display,
    /// component and root renaming, imported roots, and save hooks.
    /// </summary>
    [System.Runtime.InteropServices.Guid("924B74E2-5B1F-4900-B788-5FE079733F31")]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
    [ComVisible(true)]
    public interface IInteropDesignerModule {
        void Activate(bool IsVisual);
        /// <summary>
        /// CreateMethod, GetMethods and ChainCall each take an IInteropEventInfo, so the event's
        /// parameter shape travels with the request.
        /// </summary>
        void CreateMethod([System.Runtime.InteropServices.In] string Name, [System.Runtime.InteropServices.In] IInteropEventInfo AEventInfo);
        void RootModified();
        string GetAncestorClassName([System.Runtime.InteropServices.In] string ClassName);
        void GetMethods([System.Runtime.InteropServices.In] IInteropEventInfo AEventInfo, [System.Runtime.InteropServices.In] Elrevia.Studio.Interop.IInteropGetStr Proc);
        [Browsable(false)]
        bool RootIsTopmost {
            get;
        }
        void RootResurrected();
        bool MethodExists([System.Runtime.InteropServices.In] string Name);
        void RenameComponent([System.Runtime.InteropServices.In] IInteropCompInfo CompInfo, [System.Runtime.InteropServices.In] string CurName, [System.Runtime.InteropServices.In] string NewName);
        void RenameRoot([System.Runtime.InteropServices.In] IInteropCompInfo CompInfo, [System.Runtime.InteropServices.In] string NewName);
        void RenameMethod([System.Runtime.InteropServices.In] string CurName, [System.Runtime.InteropServices.In] string NewName);
        void ShowMethod([System.Runtime.InteropServices.In] string Name);
        void GetImportedRoots([System.Runtime.InteropServices.In] Elrevia.Studio.Interop.IInteropGetStr Proc);
        void ImportRoot([System.Runtime.InteropServices.In] string RootName);
        void RootSaving();
        void SwapSourceVisualView();
        string GetMethod([System.Runtime.InteropServices.In] string MethodName);
        /// <summary>
        /// Receives methods as a byte array plus replacement strings, and must assign MethodNames
        /// before returning normally, as C# requires of every out parameter.
        /// </summary>
        void AddMethods([System.Runtime.InteropServices.In] byte[] Methods, [System.Runtime.InteropServices.In] string[] Replacements, out string[] MethodNames);
        TProjectModule[] GetProjectModules();
        [Browsable(false)]
        bool ReadOnly {
            get;
        }
        string GetModuleName();
        void ChainCall([System.Runtime.InteropServices.In] string MethodName, [System.Runtime.InteropServices.In] string InstanceName, [System.Runtime.InteropServices.In] string InstanceMethod, [System.Runtime.InteropServices.In] IInteropEventInfo AEventInfo);
        [Browsable(false)]
        bool Unnamed {
            get;
        }
        /// <summary>
        /// SaveModule reports its outcome as a bool, while ValidateEdit has no return value to
        /// signal a refusal.
        /// </summary>
        bool SaveModule();
        void ValidateEdit();
        [Browsable(false)]
        Elrevia.Studio.Interop.IInteropModule InteropModule {
            get;
        }

    }

    /// <summary>
    /// Indexed set of selected design objects with an Equals overload that compares two selections.
    /// </summary>
    [ComVisible(true)]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
    [System.Runtime.InteropServices.Guid("3CC31485-0669-4CBB-B5E1-9459281B1607")]
    public interface IInteropDesignerSelections {
        bool Equals([System.Runtime.InteropServices.In] IInteropDesignerSelections List);
        [Browsable(false)]
        int Count {
            get;
        }
        /// <summary>
        /// GetItem and the DesignObjects indexer take the same int index but differ in result:
        /// GetItem returns an int, the indexer an IInteropDesignObject.
        /// </summary>
        int GetItem(int Index);
        [System.Runtime.CompilerServices.IndexerName("DesignObjects")]
        [Browsable(false)]
        IInteropDesignObject this[int Index] {
            get;
        }

    }

    /// <summary>
    /// Initialize receives the IInteropComponentPaletteManager; the two Create methods turn frame
    /// items and template items into IInteropComponentPaletteItem objects.
    /// </summary>
    [ComVisible(true)]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
    [System.Runtime.InteropServices.Guid("4888EFDD-1C7D-4842-8FEC-2DD0AB8050C3")]
    public interface IInteropDotNetComponentPaletteManager {
        void Initialize([System.Runtime.InteropServices.In] IInteropComponentPaletteManager AComponentPaletteManager);
        IInteropComponentPaletteItem FindPaletteItem([System.Runtime.InteropServices.In] string AIDString);
        IInteropComponentPaletteItem CreateFramePaletteItem([System.Runtime.InteropServices.In] IInteropFramePaletteItem FramePaletteItem);
        IInteropComponentPaletteItem CreateComponentTemplateItem([System.Runtime.InteropServices.In] IInteropComponentTemplateItem ACompTemplateItem);
    }

    /// <summary>
    /// EditAction returns a bool for each TInteropEditAction, and GetEditState returns a
    /// TInteropEditState that callers can query without acting.
    /// </summary>
    [ComVisible(true)]
    [System.Runtime.InteropServices.Guid("C8B440A7-FAEB-495E-BA3F-D74775A57054")]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropEditHandler {
        bool EditAction(TInteropEditAction Action);
        TInteropEditState GetEditState();
    }

    /// <summary>
    /// Describes an event's method shape by index: kind, parameter count, and per-parameter name,
    /// type and flags, plus result type; kind and flags are raw ints.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
    [System.Runtime.InteropServices.Guid("D6198BC7-06C5-4DB3-A794-D5A0A9669EF0")]
    [ComVisible(true)]
    public interface IInteropEventInfo {
        int GetMethodKind();
        int GetParamCount();
        string GetParamName(int Index);
        string GetParamType(int Index);
        int GetParamFlags(int Index);
        string GetResultType();
    }

    /// <summary>
    /// A design file with a stream opener, its name, two int-valued times, and rename and save
    /// operations.
    /// </summary>
    [System.Runtime.InteropServices.Guid("969DC396-A411-4972-8F1F-8CA81D97AAEE")]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
    [ComVisible(true)]
    public interface IInteropFile {
        IStream FormFileOpen();
        [Browsable(false)]
        string FileName {
            get;
        }
        [Browsable(false)]
        int TimeAtLoad {
            get;
        }
        [Browsable(false)]
        int ModifyTime {
            get;
        }
        /// <summary>
        /// Takes no argument, so whatever it checks must come from state the file object already
        /// holds.
        /// </summary>
        bool CheckFileDate();
        void Rename([System.Runtime.InteropServices.In] string NewFileName);
        void Save();
    }

    /// <summary>
    /// Takes a SelectedOnly flag, unlike the parameterless IInternalItem.FlipChildren, so a class
    /// implementing both interfaces has two distinct overloads.
    /// </summary>
    [System.Runtime.InteropServices.Guid("7CA3B283-3848-479F-B2F1-BB1E7BB531EC")]
    [ComVisible(true)]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropFlipChildren {
        void FlipChildren(bool SelectedOnly);
    }

    /// <summary>
    /// Supplies through getters every input CreateNewRoot needs: name, existing flag, ancestor,
    /// file name, and the form and designer-data streams.
    /// </summary>
    [ComVisible(true)]
    [System.Runtime.InteropServices.Guid("D0B3D0F1-02D0-46B9-853A-7CBCDC96C501")]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
    public interface IInteropFormCreator {
        string GetFormName();
        bool GetExisting();
        string GetAncestorName();
        string GetFileName();
        Elrevia.Studio.ToolsAPI.IOTAStreamModifyTime GetForm();
        Elrevia.Studio.ToolsAPI.IOTAStreamModifyTime GetDesignerData();
    }

    /// <summary>
    /// DisplayDesigner, DestroyDesigner and IsChildView take the native control; instances are
    /// registered through the environment's AddFormContainer and RemoveFormContainer.
    /// </summary>
    [System.Runtime.InteropServices.Guid("0E5FD129-7546-4B41-98ED-8CB5D6371DAA")]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
    [ComVisible(true)]
    public interface IInteropFormDesignerWrapper {
        void DisplayDesigner([System.Runtime.InteropServices.In] IInteropNativeVCLWinControl AEditorFormDesigner);
        void DestroyDesigner([System.Runtime.InteropServices.In] IInteropNativeVCLWinControl AEditorFormDesigner);
        void HideDesigner();
        bool IsModule([System.Runtime.InteropServices.In] Elrevia.Studio.ToolsAPI.IOTAModule AModule);
        bool IsChildView([System.Runtime.InteropServices.In] IInteropNativeVCLWinControl AEditorFormDesigner);
        Elrevia.Studio.ToolsAPI.IOTAStructureContext GetStructureViewContext();
    }

    /// <summary>
    /// Builds a stream from an owner name and a System.Drawing.Rectangle, where the internal
    /// palette item uses a TRect.
    /// </summary>
    [System.Runtime.InteropServices.Guid("724DD19B-D075-4CE9-BC85-1C394322D6BE")]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
    [ComVisible(true)]
    public interface IInteropFramePaletteItem {
        IStream GetFrameStream([System.Runtime.InteropServices.In] string OwnerName, [System.Runtime.InteropServices.In] System.Drawing.Rectangle Rect);
    }

    /// <summary>
    /// Callback shape with one method that receives an IInteropRoot, for visiting roots one at a
    /// time.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
    [System.Runtime.InteropServices.Guid("61A9BEFC-3711-4561-8459-9415E2ECC7C0")]
    [ComVisible(true)]
    public interface IInteropGetRootProc {
        void GetRootProc([System.Runtime.InteropServices.In] IInteropRoot ARoot);
    }

    /// <summary>
    /// Returns a bool, so a handler can report whether it dealt with the command.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
    [ComVisible(true)]
    [System.Runtime.InteropServices.Guid("0CE47480-70E6-43B4-A53E-ABF77D19D330")]
    public interface IInteropHandleHelp {
        bool HandleHelp(ushort Command, int Data);
    }

    /// <summary>
    /// Bridge to a native control: handles travel as nint, children are added and removed by window
    /// handle, and IsShortCut takes a ushort character code plus int key data.
    /// </summary>
    [System.Runtime.InteropServices.Guid("02CA44AC-9E85-4C9E-8559-22D3387A24B5")]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
    [ComVisible(true)]
    public interface IInteropNativeVCLWinControl {
        void AddChildControl(nint AChildWnd);
        bool Destroying();
        nint GetHandle();
        int GetUniqueID();
        nint GetParentFormHandle();
        void RemoveChildControl(nint AChildWnd);
        void SetFocusedControl(nint AChildWnd);
        bool IsShortCut(ushort CharCode, int KeyData);
    }

    /// <summary>
    /// Filter that IInteropDesignEnvironment.RegisterPropertyInCategory accepts; Match receives a
    /// design object and a property and answers with a bool.
    /// </summary>
    [System.Runtime.InteropServices.Guid("53EC6A0C-585F-4465-9D3D-D79BE267980F")]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
    [ComVisible(true)]
    public interface IInteropPropertyFilter {
        bool Match([System.Runtime.InteropServices.In] IInteropDesignObject ADesignObject, [System.Runtime.InteropServices.In] Elrevia.Studio.Interop.IInteropProperty AProperty);
    }
}
