/*
 * Declares the COM-visible contracts through which the managed designer and its host call each
 * other: environment services and notifications, design objects and selections, source modules,
 * files and roots, palette items, edit commands, native window hosting and property filtering.
 * Each interface carries a fixed Guid, which sets its COM interface identity. The [In] attribute
 * makes its arguments marshal only from caller to callee. IInteropRoot extends IInteropFile, so a
 * root also answers for the file it is stored in. The two enums at the end carry edit commands and
 * a bit set of edit capabilities.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignerTypes;

namespace Elrevia.Vcl.Design.Interop
{
    /// <summary>
    /// Host-side services the designer calls: notifications about roots, selections, renames and
    /// designers opening or closing, along with paths, options, help, backups, templates and window
    /// handles. SelectionChanged is overloaded, and the parameterless form and the form that takes
    /// a root and its selection are separate members.
    /// </summary>
    [Guid("E757ECB8-2CF3-466B-B310-ABC36472234D")]
    [ComVisible(true)]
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
        /// Options is passed by reference, so the callee fills or adjusts the caller's structure in
        /// place instead of returning a new one.
        /// </summary>
        void GetDesignerOptions(ref TDesignerOptions Options);
        System.Drawing.Rectangle GetMainWindowSize();
        System.Drawing.Point GetWorkspaceOrigin();
        void ModalEdit(char EditKey, [In] IActivatable ReturnWindow);
        void OpenRoot([In] string RootName, bool Show);
        void ResetCompClass();
        void SelectionChanged();
        void ShowClassHelp([In] string ClassName);
        void ShowContextHelp([In] string HelpFile, int Command, int Data);
        void SelectItemName([In] string PropertyName);
        string MakeBackupFileName([In] string FileName);
        bool CreateBackupFile();
        void ItemDeleted([In] IInteropRoot ADesigner, [In] IInteropDesignObject AItem);
        void SelectionChanged([In] IInteropRoot ADesigner, [In] IInteropDesignerSelections ASelection);
        void DesignerOpened([In] IInteropRoot ADesigner, bool AResurrecting);
        void DesignerClosed([In] IInteropRoot ADesigner, bool AGoingDormant);
        void ItemsModified([In] IInteropRoot ADesigner);
        void RegisterPropertyInCategory([In] string ACategory, [In] string APropertyName, [In] IInteropPropertyFilter AFilter);
        /// <summary>
        /// Form containers given here are IInteropFormDesignerWrapper objects, and
        /// RemoveFormContainer takes the same type to unregister one.
        /// </summary>
        void AddFormContainer([In] IInteropFormDesignerWrapper AFormContainer);
        void RemoveFormContainer([In] IInteropFormDesignerWrapper AFormContainer);
        void RequestTemplate([In] string UnitName, [In] string CompName, UCOMIStream Stream, [In] IInteropDependencies Dependencies);

        /// <summary>
        /// The HWND return attribute marks the plain uint result as a window handle rather than a
        /// number with other meaning.
        /// </summary>
        [return: Elrevia.Vcl.Windows.HWND]
        uint GetActiveFormHandle();

        [return: Elrevia.Vcl.Windows.HWND]
        uint GetMainFormHandle();
    }

    /// <summary>
    /// A single designable item as seen across the interop boundary. The typed Equals lets two
    /// design objects be compared through the interface itself.
    /// </summary>
    [Guid("6444CB4B-88E9-4010-8A7E-6365BEAF3C71")]
    [ComVisible(true)]
    public interface IInteropDesignObject
    {
        bool Equals([In] IInteropDesignObject Obj);

        /// <summary>
        /// Browsable(false) keeps these read-only properties out of property-grid listings. The
        /// same holds for every property marked this way in the file.
        /// </summary>
        [Browsable(false)]
        IInteropClass ClassType { get; }

        [Browsable(false)]
        string ClassName { get; }

        [Browsable(false)]
        int ComponentIndex { get; }

        [Browsable(false)]
        string ComponentName { get; }

        [Browsable(false)]
        bool IsComponent { get; }

        [Browsable(false)]
        string NamePath { get; }
    }

    /// <summary>
    /// The source-module side of a designed root. It creates, checks, renames, shows, lists, adds
    /// and chain-calls methods, renames components and the root, imports other roots, and saves the
    /// module.
    /// </summary>
    [Guid("038D3C06-1430-4667-9AD6-A8544FF63807")]
    [ComVisible(true)]
    public interface IInteropDesignerModule
    {
        void Activate(bool IsVisual);
        void CreateMethod([In] string Name, [In] IInteropEventInfo AEventInfo);
        void RootModified();
        string GetAncestorClassName([In] string ClassName);
        /// <summary>
        /// The method returns void and has no out parameters, so any names reach the caller only
        /// through Proc.
        /// </summary>
        void GetMethods([In] IInteropEventInfo AEventInfo, [In] IInteropGetStr Proc);

        [Browsable(false)]
        bool RootIsTopmost { get; }

        void RootResurrected();
        bool MethodExists([In] string Name);
        void RenameComponent([In] IInteropCompInfo CompInfo, [In] string CurName, [In] string NewName);
        void RenameRoot([In] IInteropCompInfo CompInfo, [In] string NewName);
        void RenameMethod([In] string CurName, [In] string NewName);
        void ShowMethod([In] string Name);
        void GetImportedRoots([In] IInteropGetStr Proc);
        void ImportRoot([In] string RootName);
        void RootSaving();
        void SwapSourceVisualView();
        string GetMethod([In] string MethodName);
        /// <summary>
        /// Methods comes in as a byte array and Replacements as strings. The names of the added
        /// methods come back through the out array MethodNames.
        /// </summary>
        void AddMethods([In] byte[] Methods, [In] string[] Replacements, out string[] MethodNames);
        TProjectModule[] GetProjectModules();

        [Browsable(false)]
        bool ReadOnly { get; }

        string GetModuleName();
        void ChainCall([In] string MethodName, [In] string InstanceName, [In] string InstanceMethod, [In] IInteropEventInfo AEventInfo);

        [Browsable(false)]
        bool Unnamed { get; }

        bool SaveModule();
        void ValidateEdit();

        [Browsable(false)]
        IInteropModule InteropModule { get; }
    }

    /// <summary>
    /// Count and the indexer give access by position to the selected design objects. GetItem takes
    /// the same kind of index but returns an int rather than an object.
    /// </summary>
    [Guid("BDEB3FAA-5B0F-48B0-BB8D-151D418C7F2A")]
    [ComVisible(true)]
    public interface IInteropDesignerSelections
    {
        bool Equals([In] IInteropDesignerSelections List);

        [Browsable(false)]
        int Count { get; }

        int GetItem(int Index);

        /// <summary>
        /// IndexerName makes this indexer appear to COM and to other languages as a property named
        /// DesignObjects instead of the default Item.
        /// </summary>
        [IndexerName("DesignObjects")]
        [Browsable(false)]
        IInteropDesignObject this[int Index] { get; }
    }

    /// <summary>
    /// Initialize receives the native palette manager. The other three members return palette
    /// items, either found by an ID string or built from a frame or from a component template.
    /// </summary>
    [Guid("824E8F43-F438-46BD-B902-6E4EA7601F14")]
    [ComVisible(true)]
    public interface IInteropDotNetComponentPaletteManager
    {
        void Initialize([In] IInteropComponentPaletteManager AComponentPaletteManager);
        IInteropComponentPaletteItem FindPaletteItem([In] string AIDString);
        IInteropComponentPaletteItem CreateFramePaletteItem([In] IInteropFramePaletteItem FramePaletteItem);
        IInteropComponentPaletteItem CreateComponentTemplateItem([In] IInteropComponentTemplateItem ACompTemplateItem);
    }

    /// <summary>
    /// EditAction carries out one TInteropEditAction and returns a bool. GetEditState returns a
    /// TInteropEditState bit set.
    /// </summary>
    [ComVisible(true)]
    [Guid("7B3B5684-1A0E-4BFB-9CC7-04438D19276E")]
    public interface IInteropEditHandler
    {
        bool EditAction(TInteropEditAction Action);
        TInteropEditState GetEditState();
    }

    /// <summary>
    /// Describes a method signature one field at a time: its kind, how many parameters it has, the
    /// name, type and flags of each parameter by index, and the result type.
    /// </summary>
    [ComVisible(true)]
    [Guid("4B37C654-AC79-475F-BB00-1C142BCFB07E")]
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
    /// FormFileOpen returns the stored form as a COM stream. TimeAtLoad and ModifyTime are plain
    /// int values kept next to the file name.
    /// </summary>
    [ComVisible(true)]
    [Guid("A15DA838-C257-4733-A562-A2CDE37B0F0E")]
    public interface IInteropFile
    {
        UCOMIStream FormFileOpen();

        [Browsable(false)]
        string FileName { get; }

        [Browsable(false)]
        int TimeAtLoad { get; }

        [Browsable(false)]
        int ModifyTime { get; }

        bool CheckFileDate();
        void Rename([In] string NewFileName);
        void Save();
    }

    /// <summary>
    /// Supplies what is needed to create or open a form: its name, its ancestor and its file,
    /// whether it already exists, and the form and designer data as IOTAStreamModifyTime objects.
    /// </summary>
    [Guid("54F9A291-C6F7-41E4-A17F-BF2191EF5F1B")]
    [ComVisible(true)]
    public interface IInteropFormCreator
    {
        string GetFormName();
        bool GetExisting();
        string GetAncestorName();
        string GetFileName();
        IOTAStreamModifyTime GetForm();
        IOTAStreamModifyTime GetDesignerData();
    }

    /// <summary>
    /// Objects of this type are handed to the environment through AddFormContainer and
    /// RemoveFormContainer. Display and destroy both take the native control the designer is shown
    /// in.
    /// </summary>
    [ComVisible(true)]
    [Guid("A3922247-1AB4-4100-BBA9-18CA566BD464")]
    public interface IInteropFormDesignerWrapper
    {
        void DisplayDesigner([In] IInteropNativeVCLWinControl AEditorFormDesigner);
        void DestroyDesigner([In] IInteropNativeVCLWinControl AEditorFormDesigner);
        void HideDesigner();
        bool IsModule([In] IOTAModule AModule);
        bool IsChildView([In] IInteropNativeVCLWinControl AEditorFormDesigner);
    }

    [ComVisible(true)]
    [Guid("2122B6C9-F82C-46D8-8C94-27BD997BF975")]
    public interface IInteropFramePaletteItem
    {
        /// <summary>
        /// The frame's owner name and a System.Drawing.Rectangle go in, and the frame comes back as
        /// a COM stream.
        /// </summary>
        UCOMIStream GetFrameStream([In] string OwnerName, [In] System.Drawing.Rectangle Rect);
    }

    [ComVisible(true)]
    [Guid("F54B5D9A-D9FF-47D8-AC90-8B9EFFCC06E1")]
    public interface IInteropGetRootProc
    {
        /// <summary>
        /// The callback object passed to IInteropRoot.GetDependentRoots and GetDependencies, and
        /// roots reach the caller through ARoot.
        /// </summary>
        void GetRootProc([In] IInteropRoot ARoot);
    }

    [Guid("8B1B2F0E-621E-435B-9CCD-0087C35AAE5E")]
    [ComVisible(true)]
    public interface IInteropHandleHelp
    {
        bool HandleHelp(ushort Command, int Data);
    }

    /// <summary>
    /// The native window side of a hosted designer. Child windows are added, removed and focused by
    /// IntPtr handle, and IsShortCut tests a key given as CharCode and KeyData.
    /// </summary>
    [ComVisible(true)]
    [Guid("B63C5C53-C330-46F6-B0AE-884DF6312926")]
    public interface IInteropNativeVCLWinControl
    {
        void AddChildControl(IntPtr AChildWnd);
        bool Destroying();
        IntPtr GetHandle();
        int GetUniqueID();
        IntPtr GetParentFormHandle();
        void RemoveChildControl(IntPtr AChildWnd);
        void SetFocusedControl(IntPtr AChildWnd);
        bool IsShortCut(ushort CharCode, int KeyData);
    }

    [Guid("8D553A82-B902-4209-B44B-1E07A947BD49")]
    [ComVisible(true)]
    public interface IInteropPropertyFilter
    {
        /// <summary>
        /// The filter object passed to IInteropDesignEnvironment.RegisterPropertyInCategory. Match
        /// takes a design object and one property and returns a bool.
        /// </summary>
        bool Match([In] IInteropDesignObject ADesignObject, [In] IInteropProperty AProperty);
    }

    /// <summary>
    /// Components of a root are reached by index through GetCompCount, GetCompName, GetCompType and
    /// GetCompInfo. Related roots come back through IInteropGetRootProc and unit names through
    /// IInteropGetStr.
    /// </summary>
    [ComVisible(true)]
    [Guid("AFF471E2-9F2D-46E2-8EB3-E072636DC18A")]
    public interface IInteropRoot : IInteropFile
    {
        void Close();
        void CreateComponent([In] IInteropComponentPaletteItem Item);
        string FindCompClass([In] string CompName);
        string GetAncestorName();
        int GetCompCount();
        void GetDependentRoots([In] IInteropGetRootProc GetRootProc);
        string GetDesignClassName();
        void GetDependencies([In] IInteropGetRootProc GetRootProc);
        IInteropCompInfo GetCompInfo(int Index);
        string GetCompName(int Index);
        string GetCompType(int Index);
        string GetFileSystem();
        IInteropComponentDesigner GetDesigner();
        string GetRootName();
        void GetUnits([In] IInteropGetStr GetStrProc);
        TDesignerState GetState();
        void Hide();
        void GoDormant();
        void RenameRootMethod([In] string CurName, [In] string NewName);
        bool RenameComponent([In] string CurName, [In] string NewName);
        void RemoveDependentLinks();
        void SelectComponent([In] IInteropDesignObject ADesignObject);
        void SetFileSystem([In] string FileSystem);
        void SetRootName([In] string AName);
        void SetSelection([In] string Name);
        void Show();
        void ShowAs(TShowState ShowState);
        void ShowComponentHelp();
        /// <summary>
        /// The help file, context and help type all come back through out parameters, next to the
        /// bool result.
        /// </summary>
        bool SpecialPropertyHelp([In] string Member, out string HelpFile, out string Context, out Elrevia.Vcl.Classes.THelpType HelpType);
        IOTAFormEditor GetFormEditor();

        [Browsable(false)]
        IInteropCustomModule CustomModule { get; }
    }

    /// <summary>
    /// A control is paired with its host through SetControlHost.
    /// </summary>
    [Guid("13464F15-FDF5-4F61-8BF3-11F709897F7A")]
    [ComVisible(true)]
    public interface IInteropVCLControl
    {
        void CreateWnd();
        void DestroyWnd();
        void RecreateWnd();
        void SetControlHost([In] IInteropVCLControlHost AControlHost);
    }

    /// <summary>
    /// The host takes the control's window handle through SetHandle and reports whether a parent
    /// and a parent handle exist.
    /// </summary>
    [Guid("2BEB33DD-C46D-4310-9F62-C126311552F3")]
    [ComVisible(true)]
    public interface IInteropVCLControlHost
    {
        void SetHandle(IntPtr AHandle);
        bool HasParent();
        bool HasParentHandle();
        IntPtr GetParentHandle();
    }

    /// <summary>
    /// The actions are numbered in order from 0 (ieaUndo) to 8 (ieaElide) and stored in a byte.
    /// </summary>
    [ComVisible(true)]
    public enum TInteropEditAction : byte
    {
        ieaUndo,
        ieaRedo,
        ieaCut,
        ieaCopy,
        ieaPaste,
        ieaDelete,
        ieaSelectAll,
        ieaPrint,
        ieaElide
    }

    /// <summary>
    /// Each member except iesNone is a distinct power of two, so states combine bitwise. For
    /// example, iesCanCut | iesCanCopy gives 4 + 8 = 12. The largest flag, 1024, fits well within a
    /// ushort.
    /// </summary>
    [ComVisible(true)]
    public enum TInteropEditState : ushort
    {
        iesNone = 0,
        iesCanUndo = 1,
        iesCanRedo = 2,
        iesCanCut = 4,
        iesCanCopy = 8,
        iesCanPaste = 16,
        iesCanDelete = 32,
        iesCanEditOle = 64,
        iesCanPrint = 128,
        iesCanSelectAll = 256,
        iesCanCreateTemplate = 512,
        iesCanElide = 1024
    }
}
