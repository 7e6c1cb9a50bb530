/*
 * Declares the contracts through which managed code and a host exchange property-inspector state,
 * license checks, MSBuild project editing and building, toolbox item serialization and refactoring
 * callbacks. Most interfaces carry a fixed Guid and ComVisible(true), so their COM identity stays
 * stable across builds. IManagedHelpTrait, IPropInspExtendedListService and the refactoring types
 * carry neither attribute and are plain managed contracts. Reading project data is
 * callback-driven: IProjectFileUtils read methods take an IProjectItemReader,
 * IProjectPropertyReader or IProjectTargetReader and push results into it instead of returning
 * collections. Writing is split into Begin…/End… pairs with write calls between them.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Build.Framework;

namespace Elrevia.Studio.Interop
{
    #region IPropInspector extended interfaces

    /// <summary>
    /// Pages are addressed only by integer index. Count and GetPageName(index) let a caller walk
    /// them, and PageIndex reads or changes the current page as an index, not as a name.
    /// </summary>
    [GuidAttribute("E1DD813E-9F08-4e6e-940C-DAA433C8973A")]
    [ComVisible(true)]
    public interface IInteropPropInspPages
    {
        int Count { get; }
        string GetPageName(int index);
        int PageIndex { get; set; }
    }

    /// <summary>
    /// Selection and expansion state cross the boundary as strings, not object references. Help and
    /// expandability queries take an IInteropProperty.
    /// </summary>
    [GuidAttribute("2291FEF2-4349-47ec-9AEA-DF60705ED6C6")]
    [ComVisible(true)]
    public interface IInteropPropInspSelection
    {
        string ActiveItem { get; set; }
        string ExpandedItems { get; set; }
        /// <summary>
        /// Typed by InspArrangeMode, declared at the end of this file with a byte underlying type.
        /// </summary>
        InspArrangeMode ArrangeMode { get; set; }
        string StatusText { get; }
        void InvokeHelp(IInteropProperty item);
        bool IsExpandable(IInteropProperty item);
        void HandleActivation(bool activating);
        bool ShowHotCommands { get; }
    }

    /// <summary>
    /// Central service for an inspector: it exposes the current selection, the display settings and
    /// a registry of selection notifiers.
    /// </summary>
    [GuidAttribute("85A91845-7A21-4413-BB66-FB1FE7DC0161")]
    [ComVisible(true)]
    public interface IInteropPropInspServices
    {
        IInteropPropInspSelection Selection { get; set; }
        void Modified();
        void UpdateState();
        /// <summary>
        /// The returned int is the only handle this interface offers for RemoveNotifier, so a
        /// caller must keep it to unregister the same notifier later.
        /// </summary>
        int AddNotifier(IInteropSelectionNotifier notifier);
        void RemoveNotifier(int index);
        bool ShowReadOnly { get; }
        IInteropPropInspSettings PropertySettings { get; }
    }

    /// <summary>
    /// Every color is a plain int rather than a System.Drawing.Color, so colors cross COM as packed
    /// numeric values. BoldNonDefault is the only non-color member.
    /// </summary>
    [GuidAttribute("BAC60A8F-D1F9-458B-8357-B9DFEBB659F0")]
    [ComVisible(true)]
    public interface IInteropPropInspSettings
    {
        int BackgroundColor { get; }
        int PropNameColor { get; }
        int PropValueColor { get; }
        int ReadOnlyColor { get; }
        int ReferenceColor { get; }
        int HighlightColor { get; }
        int HighlightFontColor { get; }
        int EditBackgroundColor { get; }
        int NonDefaultColor { get; }
        bool BoldNonDefault { get; }
    }

    /// <summary>
    /// A listener is registered through IInteropPropInspServices.AddNotifier. SelectionChanged
    /// receives the new selection object itself.
    /// </summary>
    [GuidAttribute("4DD5435E-B55F-4911-9F72-029314C5AF46")]
    [ComVisible(true)]
    public interface IInteropSelectionNotifier
    {
        void SelectionChanged(IInteropPropInspSelection newSelection);
        void UpdateState();
    }

    /// <summary>
    /// GetItem, GetName and GetValue are parallel accessors over the same integer index, bounded by
    /// Count. ActiveName and ActiveValue expose the current entry without an index.
    /// </summary>
    [GuidAttribute("2250BA5A-12ED-4644-96B1-5971F466446D")]
    [ComVisible(true)]
    public interface IInteropPropInspInstanceList
    {
        string ActiveName { get; }
        string ActiveValue { get; }
        int Count { get; }
        string GetItem(int Index);
        string GetName(int Index);
        string GetValue(int Index);
        int ItemIndex { get; set; }
    }

    /// <summary>
    /// Several getters return strings through out parameters instead of return values. GetEditValue
    /// also reports a bool beside its out string. GetProperties and GetValues each come in two
    /// overloads: one pushes results into a callback interface, the other returns an array.
    /// </summary>
    [GuidAttribute("D793C9CB-40DE-4B46-8DEF-50ED16A5BB9A")]
    [ComVisible(true)]
    public interface IInteropProperty
    {
        void Activate();
        bool AllEqual();
        bool AutoFill();
        /// <summary>
        /// The host passed here offers DropDownControl and CloseDropDown, so an editor can show and
        /// dismiss a window-based drop-down. DblClick tells the editor how the edit was triggered.
        /// </summary>
        void Edit(IInteropPropertyHost propertyHost, bool DblClick);
        int GetAttributes();
        void GetDescription(out string value);
        int GetEditLimit();
        bool GetEditValue(out string value);
        void GetName(out string value);
        void GetProperties(IInteropGetProp getProp);
        IInteropProperty[] GetProperties();
        void GetValue(out string value);
        void GetValues(IInteropGetStr getStr);
        string[] GetValues();
        void Revert();
        void SetValue(string value);
        bool ValueAvailable();
        bool GetIsDefault();
        bool GetIsCustomPaint();
        bool CustomPropertyListDrawing { get; }
    }

    /// <summary>
    /// Two separate index spaces: top-level items (Count/GetItem) and sub-items
    /// (SubItemCount/GetSubItem). CurrentSubItem is settable on its own.
    /// </summary>
    [GuidAttribute("DFE61A36-E6B9-4b73-AFAC-CE509BB44158")]
    [ComVisible(true)]
    public interface IInteropPropListBoxSelection
    {
        int Count { get; }
        IInteropProperty CurrentSubItem { get; set; }
        IInteropProperty GetItem(int index);
        IInteropProperty GetSubItem(int index);
        int SubItemCount { get; }
    }

    [GuidAttribute("093B302C-2AFC-4891-9B17-FAB69678C956")]
    [ComVisible(true)]
    public interface IInteropPropertyHost
    {
        /// <summary>
        /// Takes an IInteropWindow, which exposes a native handle plus location and size accessors
        /// for positioning the drop-down.
        /// </summary>
        void DropDownControl(IInteropWindow interopWindow);
        void CloseDropDown();
    }

    [GuidAttribute("04D96D8A-9CEE-457C-89A7-47E2010F3982")]
    [ComVisible(true)]
    public interface IInteropPropertyKind
    {
        int Kind { get; }
    }

    [GuidAttribute("E0D1DC17-91CB-470E-BDB8-4B94C4767474")]
    [ComVisible(true)]
    public interface IInteropShowReferenceProperty
    {
        bool ShowReferenceProperty();
    }

    /// <summary>
    /// Each method returns a bool result instead of void.
    /// </summary>
    [GuidAttribute("87B1620E-3D24-44b4-811B-A44EF0CD931A")]
    [ComVisible(true)]
    public interface IInteropToolWindows
    {
        bool ShowObjectBrowser();
        bool ShowOutputWindow();
        bool ShowProjectExplorer();
        bool ShowPropertyBrowser();
        bool ShowRelatedLinks();
        bool ShowServerExplorer();
        bool ShowTaskList();
        bool ShowToolbox();
    }

    /// <summary>
    /// Handle and the PreProcessMessage arguments are IntPtr, so native window handles and message
    /// parameters keep pointer width in both 32- and 64-bit processes.
    /// </summary>
    [GuidAttribute("34D5A87A-EA1D-47E8-A267-783EF0840753")]
    [ComVisible(true)]
    public interface IInteropWindow
    {
        IntPtr Handle { get; }
        IntPtr PreProcessMessage(IntPtr hwnd, int msg, IntPtr lparam, IntPtr wparam);
        /// <summary>
        /// The getters return bool alongside their out values. The matching setters return nothing.
        /// </summary>
        bool GetLocation(out int left, out int top);
        bool GetSize(out int width, out int height);
        bool SetFocus();
        void SetLocation(int left, int top);
        void SetSize(int width, int height);
        bool IsVCLControl { get; }
    }
    #endregion

    #region ILicenseService
    /// <summary>
    /// ValidateFeature returns nothing, while both CheckFeature overloads report the outcome as a
    /// bool.
    /// </summary>
    [Guid("76ED071A-C45D-42D9-B951-8817A5657F8E")]
    [ComVisible(true)]
    public interface ILicenseService
    {
        int GetHostProductID();
        void ValidateFeature(string FeatureID);
        bool CheckFeature(string FeatureID);
        /// <summary>
        /// ErrorMessage is passed by ref, so the caller's variable goes in and may be replaced by a
        /// message in the same call. The other overload returns only the bool.
        /// </summary>
        bool CheckFeature(string FeatureID, ref string ErrorMessage);
    }
    #endregion

    #region IMSBuildInterop
    /// <summary>
    /// Binds a project to the Microsoft.Build.BuildEngine object model and to ITaskHost from
    /// Microsoft.Build.Framework. Build results are routed through the MessageCallback property.
    /// </summary>
    [Guid("56D44742-0CE2-4D40-A40E-A26B61014449")]
    [ComVisible(true)]
    public interface IMSBuildInterop
    {
        /// <summary>
        /// Targets and property overrides cross as single strings rather than collections.
        /// Verbosity is a plain int rather than an MSBuild enum.
        /// </summary>
        bool Build(string Targets, string PropertyOverride, int Verbosity);
        void DefineProperties(string properties);
        string EvaluateProperty(string propertyName);
        string EvaluateProperties(string propertyNames);
        Microsoft.Build.BuildEngine.Project GetProjectObject();
        /// <summary>
        /// Host objects are stored and looked up by task name, so the same taskName string must be
        /// used with GetHostObject.
        /// </summary>
        void AddHostObject(string taskName, ITaskHost hostObject);
        ITaskHost GetHostObject(string taskName);
        /// <summary>
        /// Failure is reported twice: by the bool result and by the text placed in errMsg.
        /// </summary>
        bool SetProjectContent(string projectXml, string filename, out string errMsg);

        /// <summary>
        /// Callback to add build results to the BUILD TAB of the Messages view.
        /// </summary>
        IMessageTabCallback MessageCallback { get; set; }
    }

    /// <summary>
    /// Factory that loads project XML into a new IMSBuildInterop, reporting problems through
    /// errMsg.
    /// </summary>
    [Guid("A48041AB-FC26-44AB-A216-11A9ABE6B937")]
    [ComVisible(true)]
    public interface IMSBuildProjectInteropCreator
    {
        IMSBuildInterop CreateInterop(string projectXml, string fileName, out string errMsg);
    }
    #endregion

    /// <summary>
    /// It has no Guid or ComVisible attribute, so it is a managed-only contract. Help requests are
    /// keyed by a System.ComponentModel.Component and, for properties, a name string.
    /// </summary>
    public interface IManagedHelpTrait
    {
        bool ShowPropertyHelp(System.ComponentModel.Component AComponent, string PMEName);
        bool ShowClassHelp(System.ComponentModel.Component AComponent);
    }

    #region IMessageTabCallback
    /// <summary>
    /// Implemented by the receiver of build output. In AddBuildTabMessage, parent and thisMsg are
    /// opaque IntPtr values and messageKind is a plain int.
    /// </summary>
    [Guid("045AEB9D-DBE5-41AA-9A9E-24F0BCE2C3CD")]
    [ComVisible(true)]
    public interface IMessageTabCallback
    {
        /// <summary>
        /// used to populate the BUILD TAB
        /// </summary>
        void AddBuildTabMessage(string file, string message, string senderName, int messageKind, int lineNumber,
            int columnNumber, string code, string HelpKeyword, IntPtr parent, out IntPtr thisMsg);

        /// <summary>
        ///  used to populate the OUTPUT TAB
        /// </summary>
        void AddOutputTabMessage(string text);
    }
    #endregion

    #region IProjectCheckList
    /// <summary>
    /// Each method that inspects a project takes an IOTAModule standing for a project or a group,
    /// and returns its result as a single string.
    /// </summary>
    [Guid("783D1B33-9A56-465C-9082-F918C2F30A6E")]
    [ComVisible(true)]
    public interface IProjectCheckinList
    {
        string GetCheckinList(Elrevia.Studio.ToolsAPI.IOTAModule ProjectOrGroup);
        string GetAdditionalCheckinFile(Elrevia.Studio.ToolsAPI.IOTAModule ProjectOrGroup, string FileName);
        string LoadCheckinListFromFile(string FileName);
        void SetProjectGroupCheckingList();
    }
    #endregion

    #region IProjectFileCreator
    /// <summary>
    /// Used to create a project file and return the IProjectFileUtils interface
    /// to it
    /// </summary>
    [Guid("78919cd5-e22a-468e-81e3-b6f2e8fa1e26")]
    [ComVisible(true)]
    public interface IProjectFileCreator
    {
        /// <summary>
        /// All three creation paths return IProjectFileUtils, the editing interface declared below,
        /// so callers edit opened and newly created projects the same way.
        /// </summary>
        IProjectFileUtils OpenProject(string fileName);

        /// <summary>
        /// Besides the utilities object, this overload returns an extra string through out node.
        /// Personality, project type and version all travel as strings.
        /// </summary>
        IProjectFileUtils CreateProject(
            //Full path to new project file
            string FileName,
            string personality,
            string projectType,
            string personalityVersion,
            out string node);

        /// <summary>
        /// Unlike CreateProject, the file contents are supplied directly and there is no out node.
        /// </summary>
        IProjectFileUtils CreateProjectFromXml(string filename, string personality, string personalityVersion,
            //Contents of the new project file
            string contents);
    }
    #endregion

    #region IProjectFileUtils
    /// <summary>
    /// Main editing surface for an MSBuild project file. Items are written with BeginWrite,
    /// WriteMetadata and EndWrite. Properties use BeginWriteProperty, SetProperty and
    /// EndWriteProperty. Targets nest tasks between BeginWriteTarget/EndWriteTarget and
    /// BeginWriteTask/EndWriteTask.
    /// </summary>
    [Guid("99BA6415-E227-4662-BC91-53C1E61DDB0B")]
    [ComVisible(true)]
    public interface IProjectFileUtils
    {
        #region MSBuild metadata calling conventions

        /// <summary>
        /// Returns the personality token of the project
        /// </summary>
        string Personality { get; }

        string PersonalityVersion { get; set; }
        string ProjectType { get; set; }

        bool Build(string Targets, string PropertyOverride, int Verbosity);

        string ProjectCustomData { get; set; }

        /// <summary>
        /// Obtains the targets of the currently loaded project.
        /// </summary>
        string Targets { get; }

        /// <summary>
        /// This is used to specify items in an MSBuild project file.
        /// </summary>
        /// <param name="name">Type of the file reference i.e. DCCReference, or DotNetReference..</param>
        /// <param name="include">PATH to the actual file..</param>
        void BeginWrite(string name, string include);

        /// <summary>
        /// It takes no item argument, so it can only refer to state opened by an earlier call such
        /// as BeginWrite.
        /// </summary>
        void WriteMetadata(string name, string value);

        /// <summary>
        /// End writing the file.
        /// </summary>
        void EndWrite();

        /// <summary>
        /// Reports items through the IProjectItemReader callbacks (NewItem, Metadata, FinishedItem)
        /// instead of returning a collection.
        /// </summary>
        void ReadItems(IProjectItemReader projectItemReader);

        /// <summary>
        /// Clears all items stored in the project file
        /// </summary>
        void ClearFileList();

        void Save(string FileName);

        /// <summary>
        /// Begins a group of properties defined with a given condition such as   
        /// 
        /// <code>
        /// <![CDATA[
        /// <PropertyGroup Condition = " '$(Config)' == '' ">
        /// ]]>
        /// </code>
        /// </summary>
        void BeginWriteProperty(string condition);

        /// <summary>
        /// Sets a property in the project file.  Call beginWriteProperty first to write a property group if desired
        /// </summary>
        void SetProperty(string name, string value, string condition);

        /// <summary>
        /// Closes the group opened by BeginWriteProperty.
        /// </summary>
        void EndWriteProperty();

        /// <summary>
        /// Results go to the reader callback. localOnly is passed through as a flag on every
        /// property-read method.
        /// </summary>
        void ReadProperties(string condition, IProjectPropertyReader projectPropertyReader, bool localOnly);

        /// <summary>
        /// Find a property group that exactly matches the groupCondition, then find a property within that group 
        /// that matches the propertyName
        /// </summary>
        void ReadPropertyFromConditionedPropertyGroup(string propertyName, string groupCondition,
            IProjectPropertyReader projectPropertyReader, bool localOnly);

        /// <summary>
        /// Unlike the singular variant, no group condition is given here.
        /// </summary>
        void ReadPropertyFromConditionedPropertyGroups(string propertyName, IProjectPropertyReader projectPropertyReader,
            bool localOnly);
        void ReadGlobalProperties(string name, IProjectPropertyReader reader, bool localOnly);
        string GetPropertyGroupConditions();
        string GetPropertyNames(string groupCondition, bool localOnly);

        /// <summary>
        /// Like setProperty(..) but puts the new property-group-with-condition
        /// after the last Import element, so that it overrides imported properties
        /// even if they have a different condition.
        /// 
        /// If no import elements exist, this call behaves just like setProperty(..)
        /// </summary>
        void SetPropertyAfterLastImport(string name, string value, string condition);

        void AddImport(string importFilename, string condition);
        void AddImportAt(string importFilename, int index, string condition);
        /// <summary>
        /// Returns an int rather than a bool.
        /// </summary>
        int RemoveImport(string importFilename, string condition);
        void EnsureImport(string importFilename, string condition);
        bool HasImport(string importFilename, string condition);
        /// <summary>
        /// Both the value and the condition it was found under come back through out parameters.
        /// </summary>
        void GetGlobalProperty(string name, out string value, out string condition);
        /// <summary>
        /// writeEvenIfNull is an explicit flag, so null values are handled by the caller's choice.
        /// </summary>
        void SetGlobalProperty(string name, string value, string condition, bool writeEvenIfNull);
        bool IsDirty();
        void PreserveDocument();
        void RestoreDocument();
        void ClearPreserved();
        void DeletePropertyGroup(string condition);
        /// <summary>
        /// Exposed as System.Guid rather than a string.
        /// </summary>
        Guid ProjectGuid { get; set; }
        void RemoveProperty(string condition, string name);
        bool GlobalPropertyExists(string name);
        string EvaluateProperty(string name);
        void ClearPropertyGroup(string condition);
        /// <summary>
        /// dependsOnTargets is a single string. SetTaskParameter and SetTaskCondition below take no
        /// task argument, so they act on the task opened by BeginWriteTask.
        /// </summary>
        void BeginWriteTarget(string targetName, string dependsOnTargets);
        void EndWriteTarget();
        void BeginWriteTask(string taskName);
        void EndWriteTask();
        void SetTaskParameter(string name, string value);
        void SetTaskCondition(string condition);
        void RemoveTarget(string targetName);
        void DeleteGlobalProperties(string name);
        /// <summary>
        /// Takes the same Targets string shape as Build.
        /// </summary>
        void PrepareToBuild(string Targets);
        /// <summary>
        /// Target data arrives through the IProjectTargetReader callbacks. EndReadTarget is the
        /// matching closing call.
        /// </summary>
        void BeginReadTarget(IProjectTargetReader projectTargetReader);
        void EndReadTarget();
        void ClearProject();
        void RemoveConditionedPropertyGroups(string condition);
        /// <summary>
        /// Returns the project as one string of XML text.
        /// </summary>
        string Xml();

        /// <summary>
        /// Reload the loaded project file, re-reading it from disk.
        /// Does nothing if no project file is loaded.
        /// </summary>
        void Reload();

        void Rename(string newFileName);

        #endregion
    }
    #endregion

    #region IToolboxServicesInterop
    /// <summary>
    /// Toolbox items cross COM as IElreviaToolItem references.
    /// </summary>
    [Guid("9548B1BC-A988-4110-A27C-BC9D02AAC515")]
    [ComVisible(true)]
    public interface IToolboxServiceInterop
    {
        IElreviaToolItem SelectedItem { get; set; }

        /// <summary>
        /// The byte[] is marshaled as a COM SAFEARRAY of VT_UI1 (unsigned bytes) rather than as a
        /// C-style pointer array.
        /// </summary>
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)]
        byte[] SerializeItem(
            IElreviaToolItem toolItem);
    }
    #endregion

    #region IProjectItemReader
    /// <summary>
    /// Callback contract used by IProjectFileUtils.ReadItems. Metadata carries no item argument, so
    /// it relates to the item most recently announced by NewItem.
    /// </summary>
    [Guid("f4d00234-48ac-4fb5-8806-fcc8102482ad")]
    [ComVisible(true)]
    public interface IProjectItemReader
    {
        void NewItem(string name, string include);
        void Metadata(string name, string value);
        void FinishedItem();
    }
    #endregion

    #region IShowSource
    [GuidAttribute("BB7F713F-F551-4938-9AA6-C13498DE3DF2")]
    [ComVisible(true)]
    public interface IShowSource
    {
        /// <summary>
        /// Position is a single int, not a line and column pair.
        /// </summary>
        void ShowSource(int position);
    }
    #endregion

    #region IStructureViewControl
    [GuidAttribute("2CE0F6F3-6A91-4138-9810-B56284DFC2F2")]
    [ComVisible(true)]
    public interface IInteropStructureViewControl
    {
        /// <summary>
        /// Returns an IInteropWindow, giving callers the native handle and layout accessors of the
        /// structure view.
        /// </summary>
        IInteropWindow StructureControl { get; }
    }
    #endregion

    #region ISilentProjectFileRemove
    // This interface is used to remove a file from the project manager
    [Guid("13AE5039-70CF-4423-9202-D2B8D5138496")]
    [ComVisible(true)]
    public interface ISilentProjectFileRemove
    {
        void SilentRemoveFile(string fileName);
    }

    #endregion

    #region IProjectPropertyReader
    /// <summary>
    /// Callback contract used by the IProjectFileUtils property-read methods. Each call carries the
    /// condition alongside the name and value.
    /// </summary>
    [Guid("e85af20d-7f86-409f-8381-9a86463bc068")]
    [ComVisible(true)]
    public interface IProjectPropertyReader
    {
        void PropertyRead(string name, string value, string condition);
    }
    #endregion

    #region IProjectTargetReader
    /// <summary>
    /// Callback contract used by BeginReadTarget. TaskParameter and DependsOnTargets take no target
    /// or task argument, so they relate to the most recently reported target or task.
    /// </summary>
    [GuidAttribute("9E49454C-B423-4733-905A-396DFB418DBA")]
    [ComVisible(true)]
    public interface IProjectTargetReader
    {
        void TargetRead(string name, string condition);
        void TaskRead(string name, string condition);
        void TaskParameter(string name, string value);
        void TargetFinished();
        void DependsOnTargets(string value);
    }
    #endregion

    #region ITransactionList
    [GuidAttribute("E522C463-4E23-4AF4-BEDD-D1DD36E7E82F")]
    [ComVisible(true)]
    public interface ITransactionList
    {
        string GetTransactionList(Elrevia.Studio.ToolsAPI.IOTAModule ProjectOrGroup);
        /// <summary>
        /// The list is passed by ref, so the caller's string may be replaced during the call.
        /// </summary>
        void SetTransactionList(Elrevia.Studio.ToolsAPI.IOTAModule ProjectOrGroup, ref string TrasactionList);
        /// <summary>
        /// The entry is identified by a TimeDate string, not by an index.
        /// </summary>
        void RemoveEntry(Elrevia.Studio.ToolsAPI.IOTAModule ProjectOrGroup, string TimeDate);
    }
    #endregion

    #region IPropInspExtendedListService
    /// <summary>
    /// No COM attributes. Items are untyped objects from a non-generic IList, and each name, value
    /// and selection call takes one of those objects back.
    /// </summary>
    public interface IPropInspExtendedListService
    {
        System.Collections.IList Items { get; }
        string GetItemName(object item);
        string GetItemValue(object item);
        string GetItem(object item);
        void SelectItem(object item);
        void AddComponents(System.Collections.IList list);
    }
    #endregion

    /// <summary>
    /// Underlying type is byte, so iamByCategory is 0 and iamByName is 1.
    /// </summary>
    public enum InspArrangeMode : byte { iamByCategory, iamByName };

}

namespace Elrevia.Studio.Refactoring
{
    /// <summary>
    /// LineOffsetInfo maps a file index and offset to an OffsetInfo, and also returns the bounds of
    /// the containing line through lineStart and lineEnd.
    /// </summary>
    public interface IOffsetRetriever
    {
        OffsetInfo LineOffsetInfo(int fileIndex, int offset, out int lineStart, out int lineEnd);
    }
		/// <summary>
		/// Delegates for status text and tree-node changes. InsertChildEvent adds a NodeInsertType
		/// to the parent/child pair used by AddChildEvent.
		/// </summary>
		public delegate void StatusEvent(string message);
		public delegate void ExpandNodeEvent(IRefactoringNode node);
		public delegate void AddChildEvent(IRefactoringNode parent, IRefactoringNode child);
		public delegate void InsertChildEvent(IRefactoringNode parent, IRefactoringNode child, NodeInsertType type);
		
		public struct OffsetInfo
		{
			public int line;
			public int col;
			public string fileName;
		}
}

namespace Elrevia.Studio.Interop
{
    #region IsVCLControl

    /// <summary>
    /// Internal delegate taking a System.ComponentModel.RefreshProperties value.
    /// </summary>
    internal delegate void ResetCacheDelegate(System.ComponentModel.RefreshProperties refresh);
    /// <summary>
    /// Follows the sender/args pattern, with IsVCLControlEventArgs as the argument type.
    /// </summary>
    public delegate void IsVCLControlHandler(System.Object sender, IsVCLControlEventArgs args);
    #endregion
}
