/*
 * Declares the COM-exposed contracts of the studio tools API for modules, projects and project
 * groups, the message view, the component palette, packages, options, resources, search and source
 * editors. Every interface except IOTAServiceProvider carries a fixed Guid and ComVisible(true),
 * so its identity stays stable for COM callers; changing a Guid or reordering members changes that
 * COM contract. IOTAModule builds on IOTAServiceProvider, and IOTAProject and IOTAProjectGroup
 * both extend IOTAModule, so project-level objects also carry module save, close and rename events
 * and type-keyed service lookup. Many services register an item by returning an int and remove it
 * by int index, so callers keep that int rather than the object.
 */
namespace Elrevia.Studio.ToolsAPI
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Xml;
    /// <summary>
    /// Adds three get-only properties to IOTAWizard, so a caller can read the menu text and the
    /// enabled and checked states but cannot set them through this interface.
    /// </summary>
    [Guid("EE481221-0047-44fb-929A-38664AF42749")]
    [ComVisible(true)]
    public interface IOTAMenuWizard : IOTAWizard
    {
        string MenuText { get; }
        bool Enabled { get; }
        bool Checked { get; }
    }
    [Guid("56352901-9004-426f-8C34-CD3652E8B01A")]
    [ComVisible(true)]
    public interface IOTAMessageGroup
    {
        string Name { get; }
        /// <summary>
        /// AutoScroll is the only settable member of a group; Name is get-only here.
        /// </summary>
        bool AutoScroll { get; set; }
    }
    [Guid("37542A61-0649-49cb-BC6F-2FFA0D2E3E1E")]
    [ComVisible(true)]
    public interface IOTAMessageService
    {
        /// <summary>
        /// The three AddCustomMessage overloads differ only in their second argument. Passing null
        /// picks the IOTAMessageGroup overload because null cannot convert to the IntPtr struct,
        /// while passing IntPtr.Zero picks the parent overload.
        /// </summary>
        IntPtr AddCustomMessage(IOTACustomMessage customMsg);
        IntPtr AddCustomMessage(IOTACustomMessage customMsg, IntPtr parent);
        IntPtr AddCustomMessage(IOTACustomMessage customMsg, IOTAMessageGroup messageGroup);
        void AddTitleMessage(string messageStr);
        void AddToolMessage(string fileName, string messageStr, string prefixStr, int lineNumber, int columnNumber);
        void ClearAllMessages();
        void ClearCompilerMessages();
        void ClearSearchMessages();
        void ClearToolMessages();
        /// <summary>
        /// lineRef is an out parameter, so the implementation must assign it before returning and
        /// the caller's variable needs no prior value; it is an IntPtr, the same type that the
        /// parent parameter of this and other overloads accepts.
        /// </summary>
        void AddToolMessage(string fileName, string messageStr, string prefixStr, int lineNumber, int columnNumber, IntPtr parent, out IntPtr lineRef);
        IOTAMessageGroup AddMessageGroup(string groupName);
        void AddTitleMessage(string messageStr, IOTAMessageGroup messageGroup);
        void AddToolMessage(string fileName, string messageStr, string prefixStr, int lineNumber, int columnNumber, IntPtr parent, out IntPtr lineRef, IOTAMessageGroup messageGroup);
        void ClearMessageGroup(IOTAMessageGroup messageGroup);
        void ClearToolMessages(IOTAMessageGroup messageGroup);
        int MessageGroupCount { get; }
        IOTAMessageGroup GetMessageGroup(int index);
        IOTAMessageGroup GetGroup(string groupName);
        void ShowMessageView(IOTAMessageGroup messageGroup);
        void RemoveMessageGroup(IOTAMessageGroup messageGroup);
        /// <summary>
        /// These overloads differ in their seventh argument: none, a string helpKeyword or an int
        /// helpContext. A literal 0 binds to the int overload, and null binds to the string
        /// overload because null has no conversion to int.
        /// </summary>
        void AddCompilerMessage(string fileName, string messageStr, string toolName, OTAMessageKind kind, int lineNumber, int columnNumber, IntPtr parent, out IntPtr lineRef);
        void AddCompilerMessage(string fileName, string messageStr, string toolName, OTAMessageKind kind, int lineNumber, int columnNumber, string helpKeyword, IntPtr parent, out IntPtr lineRef);
        void AddCompilerMessage(string fileName, string messageStr, string toolName, OTAMessageKind kind, int lineNumber, int columnNumber, int helpContext, IntPtr parent, out IntPtr lineRef);
        /// <summary>
        /// Both group events use MessageGroupHandler rather than EventHandler, so handlers have a
        /// different signature from the plain module events.
        /// </summary>
        event MessageGroupHandler MessageGroupAdded;
        event MessageGroupHandler MessageGroupDeleted;
        void NextMessage(bool goForward);
        void NextErrorMessage(bool goForward, bool errorsOnly);
    }
    /// <summary>
    /// A module has open, save, close and rename events, a list of per-file editors, and owner
    /// modules. Because it extends IOTAServiceProvider, the same object also answers GetService
    /// lookups.
    /// </summary>
    [Guid("9F18CD2A-DCEE-48d9-8507-4C45D3D1F551")]
    [ComVisible(true)]
    public interface IOTAModule : IOTAServiceProvider
    {
        event EventHandler BeforeSave;
        event EventHandler AfterSave;
        event EventHandler Closed;
        event EventHandler Modified;
        event EventHandler Renamed;
        bool Close(bool forceClosed);
        bool Save(bool changeName, bool forceSave);
        string FileName { get; set; }
        string FileSystem { get; set; }
        /// <summary>
        /// Editors and owner modules are exposed as a count plus an index method, not as a
        /// collection, so callers loop over indexes; the same shape recurs for message groups,
        /// modules, projects and configurations below.
        /// </summary>
        int ModuleFileCount { get; }
        IOTAEditor ModuleFileEditors(int index);
        IOTAEditor CurrentEditor { get; }
        void MarkModified();
        int OwnerModuleCount { get; }
        IOTAModule GetOwnerModule(int index);
        void Show();
        void ShowFileName(string fileName);
        /// <summary>
        /// These two events use RenameNotificationEventHandler, unlike BeforeSave, AfterSave,
        /// Closed, Modified and Renamed, which use plain EventHandler.
        /// </summary>
        event RenameNotificationEventHandler BeforeRename;
        event RenameNotificationEventHandler AfterRename;
    }
    /// <summary>
    /// Extends IOTACreator with the names and flags for a new module, plus three factories that
    /// each return an IOTAFile: one for the form, one for the implementation source and one for the
    /// interface source.
    /// </summary>
    [Guid("6A828396-2A30-436c-9E03-2F7EF48CD4A5")]
    [ComVisible(true)]
    public interface IOTAModuleCreator : IOTACreator
    {
        string AncestorName { get; }
        string ImplFileName { get; }
        string IntfFileName { get; }
        string FormName { get; }
        bool MainForm { get; }
        bool ShowForm { get; }
        bool ShowSource { get; }
        /// <summary>
        /// NewFormFile takes only the form and ancestor identifiers, while the two source factories
        /// also take moduleIdent.
        /// </summary>
        IOTAFile NewFormFile(string formIdent, string ancestorIdent);
        IOTAFile NewImplSource(string moduleIdent, string formIdent, string ancestorIdent);
        IOTAFile NewIntfSource(string moduleIdent, string formIdent, string ancestorIdent);
    }
    [Guid("47C01B8C-7ACA-487d-A249-78F9DB894CB7")]
    [ComVisible(true)]
    public interface IOTAModuleHandlerGauntletMember
    {
        void AttachHandler(IOTAModule module);
    }
    [ComVisible(true)]
    [Guid("46E708B5-1B3D-4a94-869F-DF1752A6CE35")]
    public interface IOTAModuleHandlerGauntletService
    {
        /// <summary>
        /// AddMember pairs a handler with an int priority and returns an int. RemoveMember takes
        /// only an int index, so removing a member needs that stored int, not the handler
        /// reference.
        /// </summary>
        int AddMember(IOTAModuleHandlerGauntletMember handler, int priority);
        void RemoveMember(int index);
    }
    /// <summary>
    /// Exposes a module's names, type and file paths as get-only strings, and hands out an
    /// IOTAModule only through OpenModule.
    /// </summary>
    [Guid("D0787E83-F5A2-467e-A871-FDB50A5925F5")]
    [ComVisible(true)]
    public interface IOTAModuleInfo
    {
        string Name { get; }
        string FileName { get; }
        string ModuleType { get; }
        IOTAModule OpenModule();
        string ClassName { get; }
        string DesignClassName { get; }
        int AdditionalFilesCount { get; }
        string AdditionalFiles(int index);
    }
    /// <summary>
    /// The module-level service: it creates, finds, opens, saves and closes modules, and reaches
    /// the project tree through MainProjectGroup and ActiveProject.
    /// </summary>
    [Guid("D1FB17B4-C46C-4C65-97AF-1BA38016E80D")]
    [ComVisible(true)]
    public interface IOTAModuleServices
    {
        bool CloseAll();
        IOTAModule CreateModule(IOTACreator Creator);
        IOTAModule CurrentModule { get; }
        IOTAModule FindModule(string fileName);
        int ModuleCount { get; }
        IOTAModule GetModule(int index);
        bool NewModule();
        bool SaveAll();
        IOTAProjectGroup MainProjectGroup { get; }
        IOTAProject ActiveProject { get; }
        IOTAProject FindProjectFromFileNameEntry(string filename);
        IOTAModule OpenModule(string fileName);
        /// <summary>
        /// AddFileSystem returns an int and RemoveFileSystem takes an int index, so callers keep
        /// the int from registration to undo it.
        /// </summary>
        int AddFileSystem(IOTAFileSystem fileSystem);
        void RemoveFileSystem(int index);
        /// <summary>
        /// The three outputs are ref, not out. C# requires unitIdent, className and fileName to be
        /// definitely assigned before the call, and any value the implementation assigns is visible
        /// in the caller's variables afterward; Prefix is passed by value.
        /// </summary>
        void GetNewModuleAndClassName(string Prefix, ref string unitIdent, ref string className, ref string fileName);
    }
    /// <summary>
    /// InterfaceIsDual exposes Navigate both through the vtable and through IDispatch, so
    /// late-bound callers can invoke it as well as early-bound ones.
    /// </summary>
    [Guid("81B1557A-E3F2-4E9C-AA69-CEBBA99D923F")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IOTANavigableStructureNode
    {
        bool Navigate();
    }
    [ComVisible(true)]
    [Guid("2F0ACB55-2F39-483f-9046-1037790576AE")]
    public interface IOTAOptionNames
    {
        int Count { get; }
        string GetName(int index);
        /// <summary>
        /// GetType(int) differs from object.GetType() only by its parameter list, so both remain
        /// callable on an implementation. A call with an int argument binds here and returns an
        /// OTATypeKind, not a System.Type.
        /// </summary>
        OTATypeKind GetType(int index);
    }
    /// <summary>
    /// Options are read and written by string name, with values typed as object. Value types are
    /// boxed on SetOptionValue, and callers must cast what GetOptionValue returns. OptionNames
    /// gives the names and an OTATypeKind for each.
    /// </summary>
    [Guid("BD8042B4-A87C-4816-A396-5B291C83F225")]
    [ComVisible(true)]
    public interface IOTAOptions
    {
        void EditOptions();
        object GetOptionValue(string ValueName);
        void SetOptionValue(string ValueName, object Value);
        IOTAOptionNames OptionNames { get; }
    }
    /// <summary>
    /// Image takes no argument, while ComponentImage takes an OTAComponentImageSize; both return a
    /// System.Drawing Bitmap.
    /// </summary>
    [Guid("16C35C1D-DD6E-493D-9CF7-0F405045EA54")]
    [ComVisible(true)]
    public interface IOTAPackageComponent
    {
        string Name { get; }
        string Unit { get; }
        string Page { get; }
        string Qualified { get; }
        Bitmap Image { get; }
        void AddReferencesToProject(IOTAProject Project);
        Bitmap ComponentImage(OTAComponentImageSize Size);
    }
    /// <summary>
    /// Enabled is the only settable member. Components returns an array of IOTAPackageComponent
    /// rather than a count and index pair.
    /// </summary>
    [ComVisible(true)]
    [Guid("5B75654E-A005-474A-9456-5A675EDFA100")]
    public interface IOTAPackageInformation
    {
        string PackageLocation { get; }
        string DisplayName { get; }
        bool Enabled { get; set; }
        IOTAPackageComponent[] Components { get; }
    }
    /// <summary>
    /// Packages are listed as an array, looked up by file name, and removed by passing the
    /// IOTAPackageInformation object itself. Load and Save take no arguments.
    /// </summary>
    [Guid("B3345543-6C48-4C54-B24E-57F81FAB4BA9")]
    [ComVisible(true)]
    public interface IOTAPackageInstallService
    {
        IOTAPackageInformation[] InstalledPackages { get; }
        IOTAPackageInformation GetPackageInformation(string filename);
        void RemovePackageInformation(IOTAPackageInformation info);
        void Load();
        void Save();
        string GetPackageFromUnit(string unitName);
    }
    [ComVisible(true)]
    [Guid("F8310D0E-48CC-4235-A002-0556700B1B10")]
    public interface IOTAPackageRequires
    {
        void UpdateRequires(IOTAProject Project, string Name);
    }
    [ComVisible(true)]
    [Guid("D449A0A3-BCCC-4D7D-9BCD-7F86183AE09C")]
    public interface IOTAPaletteColorScheme
    {
        /// <summary>
        /// The palette colors come from a count with GetColor(int), plus a separate
        /// OTAPaletteButtonColors value.
        /// </summary>
        OTAPaletteButtonColors ButtonColors { get; }
        OTAPaletteColorItem GetColor(int index);
        int Count { get; }
        string IDString { get; }
        string Name { get; }
    }
    [Guid("971ABE7B-ED20-476B-9E96-CBA792B87BF2")]
    [ComVisible(true)]
    public interface IOTAPaletteDragAcceptor
    {
        /// <summary>
        /// An acceptor exposes only a native handle as an IntPtr; it is registered through
        /// IOTAPaletteServices.RegisterDragAcceptor.
        /// </summary>
        IntPtr Handle { get; }
    }
    [ComVisible(true)]
    [Guid("FE6AE3E9-F514-4CD7-BFD9-21CAD6FB42AA")]
    public interface IOTAPaletteDragDropOp
    {
        /// <summary>
        /// accept is passed by ref, so DragOver reads the caller's current value, and any value it
        /// assigns is seen by the caller after it returns. DragDrop has no such output.
        /// </summary>
        void DragOver(IOTAPaletteDragAcceptor target, int x, int y, PalDragState state, ref bool accept);
        void DragDrop(IOTAPaletteDragAcceptor target, int x, int y);
    }
    /// <summary>
    /// Because IOTAPaletteGroup extends IOTABasePaletteItem, a group can be passed wherever an item
    /// is expected, including AddItem, so groups can nest. FindItem, FindItemByName and RemoveItem
    /// take a recurse flag; FindItemGroup and FindItemGroupByName do not.
    /// </summary>
    [ComVisible(true)]
    [Guid("2900C9C3-3F4C-441C-BD46-995239F812C5")]
    public interface IOTAPaletteGroup : IOTABasePaletteItem
    {
        int Count { get; }
        IOTABasePaletteItem GetItem(int index);
        /// <summary>
        /// AddGroup returns the new group, while AddItem returns an int; InsertItem, IndexOf and
        /// Move work in the same int positions.
        /// </summary>
        IOTAPaletteGroup AddGroup(string Name, string IDString);
        int AddItem(IOTABasePaletteItem item);
        void Clear();
        IOTABasePaletteItem FindItem(string IDString, bool recurse);
        IOTABasePaletteItem FindItemByName(string Name, bool recurse);
        IOTAPaletteGroup FindItemGroup(string IDString);
        IOTAPaletteGroup FindItemGroupByName(string Name);
        void InsertItem(int index, IOTABasePaletteItem item);
        int IndexOf(IOTABasePaletteItem item);
        void Move(int CurIndex, int NewIndex);
        /// <summary>
        /// RemoveItem looks items up by IDString, not by reference, and returns a bool.
        /// </summary>
        bool RemoveItem(string IDString, bool recurse);
    }
    [Guid("D1F0E26A-7EF1-4390-B86E-8A24CB61FF1B")]
    [ComVisible(true)]
    public interface IOTAPaletteServices
    {
        IOTABasePaletteItem SelectedTool { set; get; }
        IOTAPaletteGroup BaseGroup { get; }
        void OnBeginUpdate();
        void OnEndUpdate();
        /// <summary>
        /// OnItemAdded and OnItemRemoved take the group as well as the item, so the owning group is
        /// passed explicitly.
        /// </summary>
        void OnItemAdded(IOTAPaletteGroup group, IOTABasePaletteItem item);
        void OnItemRemoved(IOTAPaletteGroup gorup, IOTABasePaletteItem item);
        void OnSelectedToolChanged(IOTABasePaletteItem item);
        void OnModified();
        /// <summary>
        /// Color schemes and drag acceptors each follow the same int pattern: Register returns an
        /// int, and Unregister and Get take an int index.
        /// </summary>
        int RegisterColorScheme(IOTAPaletteColorScheme ColorScheme);
        void UnregisterColorScheme(int index);
        IOTAPaletteColorScheme GetColorScheme(int index);
        int RegisterDragAcceptor(IOTAPaletteDragAcceptor acceptor);
        void UnregisterDragAcceptor(int index);
        IOTAPaletteDragAcceptor GetDragAcceptor(int index);
        /// <summary>
        /// Palette state is added, removed and tested one string at a time, while PaletteState
        /// returns a single string.
        /// </summary>
        void AddPaletteState(string state);
        void RemovePaletteState(string state);
        bool ContainsPaletteState(string state);
        string PaletteState { get; }
        event EventHandler Modified;
        event EventHandler Closed;
        event ItemEventHandler ItemAdded;
        event ItemEventHandler ItemRemoved;
        event SelectedEventHandler SelectedToolChanged;
        event EventHandler Beginupdate;
        event EventHandler EndUpdate;
    }
    /// <summary>
    /// SaveDocument takes a System.Xml XmlDocument, and GetDocument and GetOriginalDocument each
    /// return one, so two documents can be obtained separately.
    /// </summary>
    [Guid("99243387-CCBE-4810-9D3C-D494DE468170")]
    [ComVisible(true)]
    public interface IOTAPersistenceManager
    {
        void SaveDocument(XmlDocument document);
        XmlDocument GetDocument();
        XmlDocument GetOriginalDocument();
    }
    [Guid("914E82DB-4123-4AA8-91D9-DB105E1FEC64")]
    [ComVisible(true)]
    public interface IOTAPersonalityHelpTrait
    {
        void ShowKeywordHelp(string keyword);
        bool UnderstandsKeyword(string keyword);
    }
    /// <summary>
    /// Personalities are identified by strings throughout: CurrentPersonality is settable, and
    /// lookups go by index, by file name or by an existence test.
    /// </summary>
    [ComVisible(true)]
    [Guid("62198A9F-790C-4A0C-818B-CFC561E2E73B")]
    public interface IOTAPersonalityService
    {
        string CurrentPersonality { get; set; }
        int PersonalityCount { get; }
        string GetPersonality(int index);
        string GetFilePersonality(string fileName);
        bool PersonalityExists(string personality);
    }
    /// <summary>
    /// IOTAServiceProvider is listed again, although IOTAModule already extends it. C# merges both
    /// paths, so an implementer provides AddService, GetService, RemoveService and ServiceContainer
    /// once.
    /// </summary>
    [ComVisible(true)]
    [Guid("42B792B0-229C-4D53-A9B5-BF9C90630BE0")]
    public interface IOTAProject : IOTAModule, IOTAServiceProvider
    {
        event ModuleAddedRemovedEventHandler ModuleAdded;
        event ModuleAddedRemovedEventHandler ModuleRemoved;
        event ModuleRenamedEventHandler ModuleRenamed;
        /// <summary>
        /// ModuleCount here is a different member from the inherited ModuleFileCount, so a project
        /// exposes both.
        /// </summary>
        int ModuleCount { get; }
        IOTAModuleInfo GetModuleInfo(int index);
        string GetModuleFileName(int index);
        IOTAProjectOptions ProjectOptions { get; }
        IOTAProjectBuilder ProjectBuilder { get; }
        Guid ProjectGUID { get; }
        /// <summary>
        /// The three AddFile overloads take one string, two strings, or a string and a bool.
        /// AddFile("a", null) binds to the parentFile overload because null cannot convert to bool.
        /// </summary>
        void AddFile(string fileName);
        void AddFile(string fileName, string parentFile);
        void AddFile(string AFileName, bool IsUnitOrForm);
        void RemoveFile(string fileName);
        bool FileInProject(string fileName);
        void Activate();
        string Personality { get; }
        void Rename(string OldFileName, string NewFileName);
        string CurrentConfiguration { get; }
        string CurrentPlatform { get; }
    }
    /// <summary>
    /// Both BuildProject overloads return a bool; the two-argument form has no ClearMessages
    /// argument.
    /// </summary>
    [ComVisible(true)]
    [Guid("14D562B2-A1B4-41bc-B6A7-65878CE44DB6")]
    public interface IOTAProjectBuilder
    {
        bool ShouldBuild { get; }
        bool BuildProject(OTACompileMode CompileMode, bool Wait);
        bool BuildProject(OTACompileMode CompileMode, bool Wait, bool ClearMessages);
    }
    /// <summary>
    /// Configuration data is read and written as one whole string.
    /// </summary>
    [ComVisible(true)]
    [Guid("40A6AFE4-E560-404A-AE84-586528C8D931")]
    public interface IOTAProjectConfigurationProvider
    {
        string ReadProjectConfigData();
        void WriteProjectConfigData(string data);
    }
    [Guid("38429A28-66D0-4940-B2FD-A297C3432B58")]
    [ComVisible(true)]
    public interface IOTAProjectCreator : IOTACreator
    {
        string FileName { get; }
        bool ShowSource { get; }
        /// <summary>
        /// NewProjectResource and NewDefaultProjectModule receive the IOTAProject that is being
        /// filled, while NewProjectSource takes only a name and returns an IOTAFile.
        /// </summary>
        void NewProjectResource(IOTAProject project);
        IOTAFile NewProjectSource(string projectName);
        void NewDefaultProjectModule(IOTAProject project);
        string ProjectPersonality { get; }
    }
    /// <summary>
    /// The indexer is get-only. Changes go through AddProject and RemoveProject, which take the
    /// project itself rather than an index.
    /// </summary>
    [Guid("86002707-98C7-4791-9FE5-547C57AA6821")]
    [ComVisible(true)]
    public interface IOTAProjectDependenciesList
    {
        void AddProject(IOTAProject AProject);
        int ProjectCount { get; }
        IOTAProject this[int index] { get; }
        void RemoveProject(IOTAProject AProject);
    }
    [Guid("EB421DBB-D961-4041-B17D-8BFAEE4291A1")]
    [ComVisible(true)]
    public interface IOTAProjectFileStorage
    {
        /// <summary>
        /// ProjectOrGroup is typed as IOTAModule, so either an IOTAProject or an IOTAProjectGroup
        /// can be passed, since both extend it.
        /// </summary>
        string AddNewSection(IOTAModule ProjectOrGroup, string SectionName, bool LocalProjectFile);
        /// <summary>
        /// AddNotifier returns an int, and GetNotifier and RemoveNotifier take an int Index counted
        /// by GetNotifierCount.
        /// </summary>
        int AddNotifier(IOTAProjectFileStorageNotifier Notifier);
        int GetNotifierCount();
        IOTAProjectFileStorageNotifier GetNotifier(int Index);
        void RemoveNotifier(int Index);
        string GetProjectStorageData(IOTAModule ProjectOrGroup, string SectionName, bool LocalProjectFile);
        string LoadNodeFromFile(string FileName, string NodeName, bool LocalProjectFile);
    }
    [Guid("E1F55159-C7F3-4DA1-8E72-C17FA23D0C8C")]
    [ComVisible(true)]
    public interface IOTAProjectFileStorageNotifier
    {
        string GetName();
        void ProjectLoaded(IOTAModule ProjectOrGroup, string Data);
        void CreatingProject(IOTAModule ProjectOrGroup);
        /// <summary>
        /// Data is passed by ref here, so a notifier can read the current string and replace it,
        /// and the caller sees the replacement. ProjectLoaded receives Data by value, so an
        /// assignment there stays local.
        /// </summary>
        void ProjectSaving(IOTAModule ProjectOrGroup, ref string Data);
        void ProjectClosing(IOTAModule ProjectOrGroup);
    }
    [Guid("B2C9049A-F958-4410-83DB-FE50C1D53A85")]
    [ComVisible(true)]
    public interface IOTAProjectGroup : IOTAModule, IOTAServiceProvider
    {
        void AddNewProject();
        void AddExistingProject();
        void RemoveProject(IOTAProject project);
        /// <summary>
        /// ActiveProject is settable on a group, whereas IOTAModuleServices.ActiveProject is
        /// get-only.
        /// </summary>
        IOTAProject ActiveProject { get; set; }
        int ProjectCount { get; }
        /// <summary>
        /// The indexer is get-only. AddNewProject and AddExistingProject take no arguments and
        /// return void, so a caller does not get the new project back from them.
        /// </summary>
        IOTAProject this[int index] { get; }
    }
    [ComVisible(true)]
    [Guid("E69578C5-1C1B-43c5-914C-9AAA7F953EDC")]
    public interface IOTAProjectGroupCreator : IOTACreator
    {
        string FileName { get; }
        bool ShowSource { get; }
    }
    [Guid("54370E82-8D3E-454a-A854-172C41E261DA")]
    [ComVisible(true)]
    public interface IOTAProjectGroupProjectDependencies
    {
        /// <summary>
        /// Each getter returns an IOTAProjectDependenciesList, the same type SetProjectDependencies
        /// takes, so a caller can fill a list with AddProject and then pass it in.
        /// </summary>
        IOTAProjectDependenciesList GetEmptyProjectDependenciesList();
        IOTAProjectDependenciesList GetProjectDependencies(IOTAProject AProject);
        IOTAProjectDependenciesList GetValidProjectDependencies(IOTAProject AProject);
        void SetProjectDependencies(IOTAProject AProject, IOTAProjectDependenciesList ADependencies);
    }
    [ComVisible(true)]
    [Guid("637694C4-B01F-48f5-A06C-FC5FDF9F0951")]
    public interface IOTAProjectLicenseProvider
    {
        void AddLicensedControl(string LicensedControl);
        void Clear();
        int LicensedControlCount { get; }
        /// <summary>
        /// Licensed controls are added one string at a time, read through this get-only indexer,
        /// and removed only all at once by Clear.
        /// </summary>
        string this[int index] { get; }
    }
    [Guid("0A4619FA-DE5E-4A25-A56F-C3D3DE1EA293")]
    [ComVisible(true)]
    public interface IOTAProjectMainSource
    {
        string MainSourceName { get; }
    }
    [Guid("D53EC96F-F329-43C2-B9A2-E30A1607A87B")]
    [ComVisible(true)]
    public interface IOTAProjectManager
    {
        string CurrentSelectionIdent { get; }
        IOTAProject CurrentSelectionProject { get; }
    }
    [ComVisible(true)]
    [Guid("158FFEA2-79EB-4000-AAE7-EBD67D9AF4C3")]
    public interface IOTAProjectManagerMenuServices
    {
        /// <summary>
        /// CreateMenuItem takes no parent, while AddMenuItem attaches the new item under
        /// ParentMenu; both return an IOTAMenuItem.
        /// </summary>
        IOTAMenuItem CreateMenuItem(string Name, string Text);
        IOTAMenuItem AddMenuItem(IOTAMenuItem ParentMenu, string Name, string Text);
        /// <summary>
        /// AddMenuCreatorNotifier returns an int, and RemoveMenuCreatorNotifier takes an int Index.
        /// </summary>
        int AddMenuCreatorNotifier(IOTAProjectMenuCreatorNotifier Notifier);
        void RemoveMenuCreatorNotifier(int Index);
    }
    [ComVisible(true)]
    [Guid("9A2035D3-B602-4763-9832-7881CDD2E47F")]
    public interface IOTAProjectMenuCreatorNotifier
    {
        /// <summary>
        /// AddMenu and CanHandle take the same kind of string Ident.
        /// </summary>
        IOTAMenuItem AddMenu(string Ident);
        bool CanHandle(string Ident);
        void Destroyed();
    }
    /// <summary>
    /// Inherits the object-typed, name-keyed GetOptionValue and SetOptionValue from IOTAOptions,
    /// and adds a settable ModifiedState and access to build configurations.
    /// </summary>
    [Guid("41136635-A785-45f0-8DF3-3EB768DC0F22")]
    [ComVisible(true)]
    public interface IOTAProjectOptions : IOTAOptions
    {
        bool ModifiedState { get; set; }
        string TargetName { get; }
        IOTAProjectOptionsConfigurations Configurations { get; }
    }
    [ComVisible(true)]
    [Guid("5A6F8603-F29B-461C-9EBB-D40DDDB7EADE")]
    public interface IOTAProjectOptionsConfigurations
    {
        int ConfigurationCount { get; }
        IOTABuildConfiguration GetConfiguration(int Index);
        /// <summary>
        /// ActiveConfiguration is settable. AddConfiguration takes a parent IOTABuildConfiguration,
        /// while RemoveConfiguration takes a string Name, not a configuration object.
        /// </summary>
        IOTABuildConfiguration ActiveConfiguration { set; get; }
        IOTABuildConfiguration BaseConfiguration { get; }
        IOTABuildConfiguration AddConfiguration(string Name, IOTABuildConfiguration Parent);
        void RemoveConfiguration(string Name);
        string CurrentConfiguration { get; }
    }
    /// <summary>
    /// A project resource is an IOTAEditor whose entries are reached by index, by TOTAHandle, or by
    /// type and name.
    /// </summary>
    [Guid("C706DF59-7EDF-4E70-98F5-765F195F930C")]
    [ComVisible(true)]
    public interface IOTAProjectResource : IOTAEditor
    {
        int GetEntryCount();
        IOTAResourceEntry GetEntry(int Index);
        IOTAResourceEntry GetEntryFromHandle(TOTAHandle EntryHandle);
        IOTAResourceEntry FindEntry(string ResType, string Name);
        void DeleteEntry(TOTAHandle EntryHandle);
        /// <summary>
        /// Flags and LanguageId are ushort, so they hold 0 to 65535; the version and
        /// characteristics values are int.
        /// </summary>
        IOTAResourceEntry CreateEntry(string ResType, string Name, ushort Flags, ushort LanguageId, int DataVersion, int Version, int Characteristics);
    }
    [ComVisible(true), Guid("35BC768A-B1A2-4036-8F9E-8C2D986D831A")]
    public interface IOTAReference
    {
        /// <summary>
        /// CopyLocal is the only settable member; the rest describe the referenced item as
        /// read-only strings and a Guid.
        /// </summary>
        bool CopyLocal { get; set; }
        string Name { get; }
        string Path { get; }
        string Version { get; }
        string Culture { get; }
        Guid ProjectGUID { get; }
    }
    [ComVisible(true)]
    [Guid("6100CC1A-E0D4-4600-A889-5C510E8BC9EA")]
    public interface IOTAReferences
    {
        IOTAReference AddReference(string fileName);
        /// <summary>
        /// AddComReference and AddActiveXReference have identical parameter lists of three strings,
        /// so they can be told apart only by name; version and lcid are passed as strings.
        /// </summary>
        IOTAReference AddComReference(string guid, string version, string lcid);
        IOTAReference AddActiveXReference(string guid, string version, string lcid);
        IOTAReference AddProjectReference(IOTAProject project);
        bool Contains(string fileName);
        void RemoveReference(IOTAReference reference);
        int Count { get; }
        IOTAReference this[int index] { get; }
        IOTAProject Project { get; }
    }
    [Guid("4F23CBA5-3B8D-48B1-83A5-4F6E04C9F50C")]
    [ComVisible(true)]
    public interface IOTARegistrationService
    {
        bool RegisterAssemblyWithRegistry(string FileName);
        bool UnregisterAssemblyFromRegistry(string FileName);
        /// <summary>
        /// Files is an out string, so the implementation must assign it and the caller receives a
        /// single string. The second overload adds AssemblyFileName after it.
        /// </summary>
        bool GenerateInteropAssembly(string FileName, out string Files);
        bool GenerateInteropAssembly(string FileName, out string Files, string AssemblyFileName);
    }
    [Guid("4FAFD11A-91B1-41d5-BCA7-8B0C2389D37C")]
    [ComVisible(true)]
    public interface IOTAReplaceOptions : IOTASearchOptions
    {
        /// <summary>
        /// Extends IOTASearchOptions, so a replace carries all the search flags plus these three
        /// settable members.
        /// </summary>
        bool PromptOnReplace { get; set; }
        bool ReplaceAll { get; set; }
        string ReplaceText { set; get; }
    }
    [ComVisible(true)]
    [Guid("884D3988-3B45-43ea-A819-25FE09D00E19")]
    public interface IOTARepositoryWizard : IOTAWizard
    {
        string Author { get; }
        string Comment { get; }
        /// <summary>
        /// Glyph is returned as a raw IntPtr handle, unlike the System.Drawing Bitmap used by
        /// IOTAPackageComponent.
        /// </summary>
        IntPtr Glyph { get; }
        string Designer { get; }
        IOTAGalleryCategory GalleryCategory { get; }
        string Personality { get; }
    }
    [Guid("C198D6D5-145C-40D0-8E4E-9261FCE5C21F")]
    [ComVisible(true)]
    public interface IOTAResourceEntry
    {
        int GetResourceType();
        string GetResourceName();
        bool Change(string NewType, string NewName);
        /// <summary>
        /// Value is ref, so C# requires it to be assigned before the call, and the caller reads it
        /// afterward next to the bool result. SetHeaderValue takes Value by value.
        /// </summary>
        bool GetHeaderValue(TOTAResHeaderValue HeaderValue, ref int Value);
        bool SetHeaderValue(TOTAResHeaderValue HeaderValue, int Value);
        /// <summary>
        /// GetData returns an unmanaged IntPtr, and DataSize is settable, so the size is managed
        /// separately from the pointer.
        /// </summary>
        IntPtr GetData();
        int DataSize { get; set; }
        TOTAHandle GetEntryHandle();
    }
    [ComVisible(true)]
    [Guid("CBC39180-2D51-4E37-A019-E57866309C93")]
    public interface IOTAScaleable
    {
        /// <summary>
        /// Scale takes a single int Factor.
        /// </summary>
        void Scale(int Factor);
    }
    [Guid("29D0A5EE-10B9-4792-B7EE-8A462A28BDCE")]
    [ComVisible(true)]
    public interface IOTASearchOptions
    {
        bool CaseSensitive { get; set; }
        OTASearchDirection Direction { get; set; }
        bool FromCursor { get; set; }
        bool RegularExpression { get; set; }
        string SearchText { set; get; }
        bool WholeFile { get; set; }
        bool WordBoundary { get; set; }
    }
    [Guid("756DF4C9-B22A-4095-866D-89E437B88750")]
    [ComVisible(true)]
    public interface IOTASearchPaths
    {
        /// <summary>
        /// Paths are added and removed by string, read by position through the indexer, and also
        /// read through ExpandedSearchPath(int).
        /// </summary>
        void Add(string path);
        void Remove(string path);
        void Clear();
        int Count { get; }
        /// <summary>
        /// IndexerName("Items") gives the indexer the metadata name Items instead of the default
        /// Item. C# callers still write paths[i], but COM and reflection see Items and get_Items.
        /// </summary>
        [IndexerName("Items")]
        string this[int index] { get; }
        string ExpandedSearchPath(int index);
    }
    /// <summary>
    /// Exposes compile and file-notification events, plus get-only directory and identifier strings
    /// and a native parent handle.
    /// </summary>
    [ComVisible(true)]
    [Guid("724986CC-FE2A-4691-9495-A1C20328A5BE")]
    public interface IOTAService
    {
        event BeforeCompileHandler BeforeCompile;
        event AfterCompileHandler AfterCompile;
        event FileNotificationHandler FileNotification;
        string BaseRegistryKey { get; }
        string ProductIdentifier { get; }
        string ActiveDesignerType { get; }
        string RootDirectory { get; }
        string BinDirectory { get; }
        string TemplateDirectory { get; }
        string ApplicationDataDirectory { get; }
        string LocalApplicationDataDirectory { get; }
        IntPtr ParentHandle { get; }
        IOTAEnvironmentOptions EnvironmentOptions { get; }
        string IDEPreferredUILanguages { get; }
        event EventHandler CacheCleared;
    }
    /// <summary>
    /// Not exposed to COM and has no Guid. Services are keyed by System.Type, GetService returns
    /// object so callers must cast, and ServiceContainer exposes the System.ComponentModel.Design
    /// container.
    /// </summary>
    [ComVisible(false)]
    public interface IOTAServiceProvider
    {
        void AddService(Type serviceType, object serviceHandler);
        object GetService(Type serviceType);
        void RemoveService(Type serviceType);
        IServiceContainer ServiceContainer { get; }
    }
    /// <summary>
    /// Dual, like IOTANavigableStructureNode, so SortByIndex and ItemIndex can also be read through
    /// IDispatch.
    /// </summary>
    [Guid("24451294-D128-47E6-A8A5-00C3547C2F9C")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IOTASortableStructureNode
    {
        bool SortByIndex { get; }
        int ItemIndex { get; }
    }
    [Guid("FB7521C9-358F-4f81-AAE6-590B64A74107")]
    [ComVisible(true)]
    public interface IOTASourceEditor
    {
        /// <summary>
        /// Reading and writing go through separate objects returned by CreateReader and
        /// CreateWriter.
        /// </summary>
        IOTAFileReader CreateReader();
        IOTAFileWriter CreateWriter();
        int EditViewCount { get; }
        IOTAEditView GetEditView(int index);
        int LinesInBuffer { get; }
        /// <summary>
        /// The block is described by start and end OTACharPos values, a block type and a visibility
        /// flag, all of them settable.
        /// </summary>
        OTACharPos BlockAfter { get; set; }
        OTACharPos BlockStart { get; set; }
        OTABlockType BlockType { get; set; }
        bool BlockVisible { get; set; }
        int SubViewCount { get; }
        string GetSubViewIdentifier(int index);
        int SubViewIndex { get; }
        /// <summary>
        /// The SwitchToView overloads take an int index or a string identifier; a null argument
        /// binds to the string overload.
        /// </summary>
        void SwitchToView(int index);
        void SwitchToView(string viewIdentifier);
        event ViewNotificationEventHandler ViewNotification;
        event ViewActivatedEventHandler ViewActivated;
    }
    [Guid("2550066E-CF92-475e-8C27-EBDC6CEFB3D8")]
    [ComVisible(true)]
    public interface IOTASplashScreenService
    {
        /// <summary>
        /// Bitmaps and icons are passed as native IntPtr handles, with caption, license status and
        /// SKU passed as strings.
        /// </summary>
        void AddPluginBitmap(string caption, IntPtr bitmapHandle, bool isUnRegistered, string licenseStatus, string skuName);
        void AddProductBitmap(string caption, IntPtr bitmapHandle, bool isUnRegistered, string licenseStatus, string skuName);
        void ShowProductSplash(IntPtr bitmapHandle);
        void StatusMessage(string statusMessage);
        void SetProductIcon(IntPtr iconHandle);
    }
    /// <summary>
    /// InterfaceIsIUnknown gives this interface a vtable only, with no IDispatch, so late-bound
    /// callers cannot reach GetModifyTime or SetModifyTime; the time is a 32-bit int.
    /// </summary>
    [Guid("460BB23E-67BC-48FA-B630-6CCC4DA73F88")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOTAStreamModifyTime
    {
        int GetModifyTime();
        void SetModifyTime(int Time);
    }
}
