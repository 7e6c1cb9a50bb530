/*
 * Implements IIdeService on top of the host IDE, answering solution, editor, palette, help and
 * diagram requests through the IDE's module, palette, UI and help services. The solution path
 * comes from the main project group's file name and is cached in fProjectName; the solution folder
 * and name are derived from it. Editor navigation turns a model or SCI element into a file name
 * and offset, finds or opens the module, then lets a .NET module show the offset or converts it to
 * an edit position for the cursor and selection block. Query-save, query-edit, menu and
 * file-monitor members return fixed answers.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Elrevia.Globalization;
using Elrevia.SCI;
using Elrevia.Studio.Interop;
using Elrevia.Studio.Together.Document;
using Elrevia.Studio.Together.Impl.Project;
using Elrevia.Studio.Together.Impl.Toolbox;
using Elrevia.Studio.Together.Interop;
using Elrevia.Studio.Together.Property;
using Elrevia.Studio.Together.Win32;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Together.Core;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Diagram;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.InternalAPI.License;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Selection;

namespace Elrevia.Studio.Together.Impl {
    public class QUAVABEXIdeServiceImpl : IIdeService {
        /// <summary>
        /// The cache is refreshed on every read while the project group has a non-empty file name.
        /// Otherwise the last cached value is returned, which starts out empty. So once the group
        /// disappears, the previous path is still reported.
        /// </summary>
        string ProjectName {
            get {
                if (ProjectGroup != null && ProjectGroup.FileName.Length > 0)
                    this.fProjectName = ProjectGroup.FileName;
                return fProjectName;
            }
        }
        /// <summary>
        /// Captured once from the constructing thread's UI culture. Later changes arrive only
        /// through the CurrentCulture setter.
        /// </summary>
        private CultureInfo culture;
        private string fProjectName = string.Empty;
        private bool fToolboxResetToPointerEnabled = true;
        private bool fFileMonitoringEnable = true;
        /// <summary>
        /// Collects the window handles that EnumerationProc has disabled.
        /// </summary>
        private ArrayList availableResult = new ArrayList();

        private IntPtr HwndOriginalFocus = IntPtr.Zero;
        public QUAVABEXIdeServiceImpl() {
            // Use current thread UI culture
            this.culture = Thread.CurrentThread.CurrentUICulture;
        }

        public IIdeSolutionSpecific SolutionSpecific {
            get {
                return QUAVABEXEventListener.Instance;
            }
        }

        /// <summary>
        /// Reparents the dialog's native window under the IDE's dialog owner window through the
        /// Win32 SetParent import. Reading Handle creates the control's handle if it does not exist
        /// yet.
        /// </summary>
        public void AssignParent(System.Windows.Forms.Control DialogControl) {
            IUIService uiService = ElreviaIDE.GetService(typeof(IUIService)) as IUIService;
            IWin32Window window = uiService.GetDialogOwnerWindow();
            UserImport.SetParent(DialogControl.Handle, window.Handle);
        }

        public string GetSolutionPath() {
            return ProjectName;
        }

        public void ActivateLastActiveWindow() {
        }

        /// <summary>
        /// Returns null when no solution path is known. Otherwise it returns the directory part,
        /// e.g. "C:\Work\Main.grp" gives "C:\Work".
        /// </summary>
        public string GetSolutionFolder() {
            if ((ProjectName != null) && (ProjectName != "")) {
                return Path.GetDirectoryName(ProjectName);
            }
            return null;
        }

        public bool CheckOutFile(string FullcachedGroupFileName) {
            return false;
        }

        /// <summary>
        /// A reference is first replaced by the entity it points to, so opening a reference shows
        /// the source of its target. Elements with no matching SCI element are ignored.
        /// </summary>
        public void OpenSourceFileFor(Element element) {
            if (element is Reference) {
                element = ((Reference)element).getEntity();
            }
            SciObject sciElem = Elrevia.Together.OpenAPI3.SCI.SciHelperAccess.SciHelper.FindSciElement(element);
            if (sciElem == null) {
                return;
            }
            OpenSourceFile(sciElem);
        }

        public void OpenSourceFile(SciObject sciObject) {
            SciFile containingFile = sciObject.ContainingFile;
            // An object with no containing file, or whose file has an empty qualified name, cannot
            // be located and is skipped.
            if ((containingFile == null) || containingFile.QualifiedName == "")
                return;

            int Offset = sciObject.Positions.StartOffset;
            // Strictly spoken we know the offset of the selected part of text only, but we know at least its start position!
            string qName = containingFile.QualifiedName;
            // The SCI start position counts characters, but the offset handed to Open is the UTF-8
            // byte count of the text before it. For example, the prefix "é;" is 2 characters but 3
            // bytes, so Open receives 3.
            int offset = Encoding.UTF8.GetByteCount(containingFile.GetText().Substring(0, Offset));
            Open(qName, offset);
        }

        /// <summary>
        /// Shows the module's file, then places the cursor. A .NET module positions itself through
        /// ShowCodeOffset and the method returns early. Any other module gets the offset converted
        /// in its first edit view, from a linear position to a character position and then to an
        /// edit position. Nothing happens when the module cannot be opened.
        /// </summary>
        private void Open(string qName, int offset) {
            IOTAModuleServices tIOTAModuleServices = ElreviaIDE.ModuleServices;
            IOTAModule module = tIOTAModuleServices.OpenModule(qName);
            if (module == null)
                return;
            module.ShowFileName(qName);

            IOTADotNetModule modCS = module.GetService(typeof(IOTADotNetModule)) as IOTADotNetModule;
            if (modCS != null) {
                modCS.ShowCodeOffset(offset);
                return;
            }
            IOTAEditor editor = module.CurrentEditor;
            IOTASourceEditor edSourceEditor = editor as IOTASourceEditor;
            IOTAEditView edEditView = edSourceEditor.GetEditView(0);
            IOTAEditBlock selBlock = edEditView.Block;
            OTACharPos ocCursorPos = edEditView.PosToCharPos(offset);
            OTAEditPos edpCursorPos = new OTAEditPos(0, 0);
            edEditView.ConvertPos(false, ref edpCursorPos, ref ocCursorPos);
            edEditView.CursorPos = edpCursorPos;
        }

        /// <summary>
        /// All outputs start as null and -1, and they stay that way if any link from the current
        /// module down to the selection block is missing. Callers can therefore test StartOffset
        /// for a negative value.
        /// </summary>
        public void GetTextEditorContext(out string FileQualifiedName, out int StartOffset, out int EndOffset) {
            FileQualifiedName = null;
            StartOffset = -1;
            EndOffset = -1;

            IOTAModule module = ElreviaIDE.ModuleServices.CurrentModule;
            if (module == null) {
                return;
            }
            IOTAEditor editor = module.CurrentEditor;
            if (editor == null) {
                return;
            }
            IOTASourceEditor edSourceEditor = editor as IOTASourceEditor;
            if (edSourceEditor == null) {
                return;
            }
            IOTAEditView edEditView = edSourceEditor.GetEditView(0);
            if (edEditView == null) {
                return;
            }
            IOTAEditBlock selBlock = edEditView.Block;
            if (selBlock == null) {
                return;
            }
            // The block's columns are narrowed to short and paired with their rows to form
            // character positions. These are then turned into linear positions.
            OTACharPos startPos = new OTACharPos((short)selBlock.StartingColumn, selBlock.StartingRow);
            OTACharPos endPos = new OTACharPos((short)selBlock.EndingColumn, selBlock.EndingRow);
            FileQualifiedName = module.CurrentEditor.FileName;
            // Each linear position is reduced by one before it is reported, so a position of 11 is
            // returned as 10.
            StartOffset = edEditView.CharPosToPos(startPos) - 1;
            EndOffset = edEditView.CharPosToPos(endPos) - 1;
        }

        /// <summary>
        /// Makes the property inspector reload by selecting an empty set and then the previous
        /// objects again. This happens only while the model selection is non-empty.
        /// </summary>
        public void RefreshPropertyBrowser() {
            if (SelectionManagerAccess.Manager.Selection.SelectedElementIds.Count > 0) {
                object[] obj = ObjectInspectorHelper.Instance.SelectedObjects;
                ObjectInspectorHelper.Instance.SelectObjects(new object[] { });
                if (obj != null) {
                    ObjectInspectorHelper.Instance.SelectObjects(obj);
                }
            }
        }

        /// <summary>
        /// Uses the current editor's file name when there is an editor, otherwise the module's own
        /// file name. It returns the owning project's file name without extension, e.g.
        /// "C:\Work\App.proj" gives "App". The result is null when there is no module, no file name
        /// or no project.
        /// </summary>
        public string GetActiveDocumentProjectName() {
            IOTAModule activeWindow = ElreviaIDE.ModuleServices.CurrentModule;
            if (activeWindow == null) {
                return null;
            }
            string strActiveDocumentFullName;
            if (activeWindow.CurrentEditor == null) {
                strActiveDocumentFullName = activeWindow.FileName;
            } else {
                strActiveDocumentFullName = activeWindow.CurrentEditor.FileName;
            }
            if (strActiveDocumentFullName == null) {
                return null;
            }
            IOTAProject project = DelphiUtils.GetProjectForFileName(strActiveDocumentFullName);
            if (project == null) {
                return null;
            }
            return Path.GetFileNameWithoutExtension(project.FileName);
        }

        /// <summary>
        /// Always answers SaveOK, so save queries never stop an operation.
        /// </summary>
        public QuerySaveResult QEQS_QuerySaveFile(string cachedGroupFileName, bool NoSaveAs) {
            return QuerySaveResult.SaveOK;
        }
        
        public QueryEditResult QEQS_QueryEditFile(string cachedGroupFileName,
                                                             QueryEditFlags Flags,
                                                             bool NoSaveAs,
                                                             out QueryEditResultFlags ResultFlags) {
            // Always EditOk with no result flags, so edit queries never refuse a file.
            ResultFlags = 0;
            return QueryEditResult.EditOk;
        }

        /// <summary>
        /// Updates the palette
        /// </summary>
        public void ToolBox_Refresh()
        {
            IElreviaPaletteServices paletteServices =
                ElreviaIDE.GetService(typeof(IElreviaPaletteServices))
                as IElreviaPaletteServices;
            if (paletteServices != null) {
                paletteServices.Modified();
            }
        }

        /// <summary>
        /// Selects (highlights) and displays the element in the IDE editor.
        /// </summary>
        /// <param name="SciElement">The SCI element to select in the editor</param>
        /// <param name="StartOffset">The start offset to select</param>
        public void SelectElement(object SciElement, int StartOffset) {
            // Non-SCI arguments are ignored. Unlike Open, the .NET module branch does not return,
            // so the cursor is also moved through the first edit view. BeginBlock and EndBlock are
            // then called at the same cursor position, marking the block's start and end at
            // StartOffset.
            SciObject sciObject = SciElement as SciObject;
            if (sciObject == null) {
                return;
            }
            IOTAModule module = SelectElementActivateModule(sciObject);
            if (module == null)
                return;

            module.ShowFileName(module.FileName);
            IOTADotNetModule modCS = module.GetService(typeof(IOTADotNetModule)) as IOTADotNetModule;
            if (modCS != null) {
                modCS.ShowCodeOffset(StartOffset);
            }
            IOTAEditor editor = module.CurrentEditor;
            IOTASourceEditor edSourceEditor = editor as IOTASourceEditor;
            IOTAEditView edEditView = edSourceEditor.GetEditView(0);
            IOTAEditBlock selBlock = edEditView.Block;
            OTACharPos startPos = edEditView.PosToCharPos(StartOffset);
            OTAEditPos edpCursorPos = new OTAEditPos(0, 0);
            edEditView.ConvertPos(false, ref edpCursorPos, ref startPos);
            edEditView.CursorPos = edpCursorPos;
            selBlock.BeginBlock();
            selBlock.EndBlock();
        }

        /// <summary>
        /// Returns null for deleted SCI elements and for a file that is missing or deleted. A
        /// SciFile is used directly; any other object is resolved through its containing file. An
        /// already open module is reused before OpenModule is tried.
        /// </summary>
        private IOTAModule SelectElementActivateModule(SciObject sciObject) {
            IOTAModuleServices moduleService = ElreviaIDE.ModuleServices;
            if (sciObject is SciElement && ((SciElement)sciObject).Deleted) {
                return null;
            }
            SciFile sciFile;
            if (sciObject is SciFile) {
                sciFile = (SciFile)sciObject;
            } else {
                sciFile = sciObject.ContainingFile;
            }
            if (sciFile != null && !sciFile.IsDeleted) {
                string fileName = sciFile.QualifiedName;
                IOTAModule module = moduleService.FindModule(fileName);
                if (module == null) {
                    module = moduleService.OpenModule(fileName);
                }
                return module;
            } else {
                return null;
            }
        }

        /// <summary>
        /// Selects (highlights) and displays the element in the IDE editor.
        /// </summary>
        /// <param name="Element">The SCI element to select in the editor</param>
        /// <param name="StartOffset">The start offset to select</param>
        /// <param name="EndOffset">The end offset to select</param>
        public void SelectElement(object Element, int StartOffset, int EndOffset) {
            // Follows the same steps as the two-argument overload, but converts both offsets. The
            // block is marked by placing the cursor at the start, beginning the block, moving to
            // the end and ending it, so the cursor finishes at EndOffset.
            SciObject sciObject = Element as SciObject;
            if (sciObject == null) {
                return;
            }
            IOTAModule module = SelectElementActivateModule(sciObject);
            if (module == null)
                return;

            module.ShowFileName(module.FileName);
            IOTADotNetModule modCS = module.GetService(typeof(IOTADotNetModule)) as IOTADotNetModule;
            if (modCS != null) {
                modCS.ShowCodeOffset(StartOffset);
            }
            IOTAEditor editor = module.CurrentEditor;
            IOTASourceEditor edSourceEditor = editor as IOTASourceEditor;
            IOTAEditView edEditView = edSourceEditor.GetEditView(0);
            IOTAEditBlock selBlock = edEditView.Block;
            OTACharPos startPos = edEditView.PosToCharPos(StartOffset);
            OTACharPos endPos = edEditView.PosToCharPos(EndOffset);

            OTAEditPos edpCursorPos = new OTAEditPos(0, 0);
            OTAEditPos edpEndPos = new OTAEditPos(0, 0);

            edEditView.ConvertPos(false, ref edpCursorPos, ref startPos);
            edEditView.ConvertPos(false, ref edpEndPos, ref endPos);

            edEditView.CursorPos = edpCursorPos;
            selBlock.BeginBlock();
            edEditView.CursorPos = edpEndPos;
            selBlock.EndBlock();
        }

        /// <summary>
        /// Clears the palette's selected tool unless resetting has been turned off through
        /// ToolboxResetToPointerEnabled. ToolBox_ActionCompleted calls this as well.
        /// </summary>
        public void ToolBox_ResetToPointer() {
            if (!this.ToolboxResetToPointerEnabled)
                return;
            IOTAPaletteServices paletteServices =
                ElreviaIDE.GetService(typeof(IOTAPaletteServices))
                as IOTAPaletteServices;
            paletteServices.SelectedTool = null;
        }

        public void ShowModelExplorer(bool Activate) {
            TogetherInterop2.Instance.Host.ForceShowModelView();
        }

        public int Menu_AddItem(int MenuGroupId, string Text, int Position, bool BeginGroup,
            MenuItemClickHandler ClickHandler) {
            return 0;
        }

        public int Menu_AddItem(RootMenu Where, string Text, int Position, bool BeginGroup,
            MenuItemClickHandler ClickHandler) {
            return 0;
        }

        public bool FileMonitoringEnable {
            get {
                return this.fFileMonitoringEnable;
            }
            set {
                this.fFileMonitoringEnable = value;
            }
        }
        
        /// <summary>
        /// Returns false when the model view is active, when no module is open, when the current
        /// editor is not a source editor, or when a .NET module's designer is showing. Only when
        /// none of these hold does a text editor count as active.
        /// </summary>
        public bool IsTextEditorActive() {
            if (TogetherInterop2.Instance.Host.IsModelViewActive())
                return false;

            IOTAModule module = ElreviaIDE.ModuleServices.CurrentModule;
            if (module == null)
                return false;

            IOTAEditor editor = module.CurrentEditor;
            if (!(editor is IOTASourceEditor))
                return false;
            IOTADotNetModule modCS = ElreviaIDE.ModuleServices.CurrentModule.GetService(typeof(IOTADotNetModule)) as IOTADotNetModule;
            if (modCS != null && modCS.DesignerActive)
                return false;
            return true;
        }

        /// <summary>
        /// Works as a window-enumeration callback. Each enabled window whose parent handle equals
        /// lParam is disabled and recorded in availableResult, and returning true lets enumeration
        /// continue.
        /// </summary>
        private bool EnumerationProc(IntPtr hwnd, int lParam) {
            if ((UserImport.GetParent(hwnd)).ToInt32() == lParam) {
                if (UserImport.IsWindowEnabled(hwnd)) {
                    UserImport.EnableWindow(hwnd, false);
                    this.availableResult.Add(hwnd);
                }
            }

            return true;
        }

        public void DisableWindowsModal(bool fDisable) {
        }

        /// <summary>
        /// Returns the solution file name without folder or extension. For the initial empty cached
        /// name this is an empty string.
        /// </summary>
        public string GetSolutionName() {
            return Path.GetFileNameWithoutExtension(ProjectName);
        }

        public void OpenURLInInternalBrowser(String URL) {
            TogetherInterop2.Instance.Host.ShowURL(URL);
        }

        public void CloseDiagram(String cachedGroupFileName, SaveChanges SaveFlag) {
            // Nothing happens when no open module matches the name.
            IOTAModule module = ElreviaIDE.ModuleServices.FindModule(cachedGroupFileName);
            if (module == null) {
                return;
            }
            // Yes and Prompt differ only in the second Save argument. No closes without saving.
            switch (SaveFlag) {
                case SaveChanges.SaveChangesYes:
                    module.Save(false, true);
                    break;
                case SaveChanges.SaveChangesPrompt:
                    module.Save(false, false);
                    break;
                case SaveChanges.SaveChangesNo:
                    break;
            }
            // The module is closed whatever SaveFlag was. A flag not listed above skips saving,
            // just like SaveChangesNo.
            module.Close(true);
        }

        public void ShowHelpTopicFromKeyword(string keyword) {
            IHelpService helpService = ElreviaIDE.GetService(typeof(IHelpService)) as IHelpService;
            if (helpService != null) {
                helpService.ShowHelpFromKeyword(keyword);
            }
        }

        #region IIdeService Memberns

        /// <summary>
        /// MessageBox.Show takes the text first and the caption second, hence the swapped argument
        /// order.
        /// </summary>
        public void ShowErrorMessageBox(string Caption, string Text) {
            System.Windows.Forms.MessageBox.Show(Text, Caption);
        }

        public void ToolBox_ActionCompleted() {
            ToolBox_ResetToPointer();
        }

        public bool ToolboxResetToPointerEnabled {
            get {
                return this.fToolboxResetToPointerEnabled;
            }
            set {
                this.fToolboxResetToPointerEnabled = value;
            }
        }

        public string StatusBarText {
            get {
                return string.Empty;
            }
            set {
            }
        }

        public void CreateProjectViaDialog() {
        }

        public string ToolBox_GetSelectedActionID() {
            IElreviaPaletteServices bpsServices =
                ElreviaIDE.GetService(typeof(IElreviaPaletteServices))
                as IElreviaPaletteServices;
            // Anything other than a QUAVABEXToolboxItem gives an empty id. The palette service itself
            // is not null-checked.
            if (bpsServices.CurrentSelection == null || !(bpsServices.CurrentSelection is QUAVABEXToolboxItem)) {
                return string.Empty;
            }
            QUAVABEXToolboxItem selItem = bpsServices.CurrentSelection as QUAVABEXToolboxItem;
            return selItem.ActionID;
        }

        public void SelectElementInCenter(object SciElement, int StartOffset, int EndOffset) {
            SelectElement(SciElement, StartOffset, EndOffset);
        }

        public void OpenDiagram(string fileName) {
            OpenDiagram(fileName, true);
        }

        public bool CheckOutProjectFor(Element Element) {
            return true;
        }

        /// <summary>
        /// When the document is already open and activation is not wanted, only its modified state
        /// is synchronised. Otherwise the host opens the diagram and activates it if asked. Any
        /// exception is logged and not rethrown, so callers receive no failure signal.
        /// </summary>
        public void OpenDiagram(string fileName, bool Activate) {
            try {
                // The following must be called to ensure that the DiagramDocumentManager.OpenDcoument,
                // that will be called later by this method, will succeed.
                TogetherCore.GetServiceProvider().GetService(typeof(IDiagramDocumentManager));

                IDiagramDocument diagramDocument = QUAVABEXDiagramDocument.GetDiagramDocument(fileName, true);
                if (diagramDocument != null) {
                    // The control is requested only for its effect; the returned value is
                    // discarded.
                    diagramDocument.GetControl();
                    if (Activate == false && diagramDocument.IsOpened) {
                        updateModified(fileName);
                        return;
                    }
                    Host.OpenDiagram(fileName, Activate);
                }
            } catch (Exception e) {
                GlobalLog.Instance.TraceException(String.Empty, this, e);
            }
        }
        
        /// <summary>
        /// A directory name is taken as a package folder and redirected to its default.txaPackage
        /// file, which the host opens without activation. After external model changes are
        /// synchronised, a dirty diagram marks the matching IDE module as modified.
        /// </summary>
        public void updateModified(String fileName) {
            if (Directory.Exists(fileName)) {
                fileName = Path.Combine(fileName, "default.txaPackage");
                Host.OpenDiagram(fileName, false);
            }
            Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().synchronizeExternalChanges();

            IDiagramDocumentManager diagramDocumentManager =
                (IDiagramDocumentManager)TogetherCore.GetServiceProvider().GetService(typeof(IDiagramDocumentManager));

            IDiagramDocument diagramDocument =
                diagramDocumentManager.getDocument(fileName, false);

            // No document for the name means there is no dirty state to report.
            if (diagramDocument == null)
                return;
            if (diagramDocument.IsDirty()) {
                IOTAModule module = ElreviaIDE.ModuleServices.FindModule(fileName);
                if (module != null) {
                    module.MarkModified();
                }
            }
        }

        /// <summary>
        /// The IDE's side of the modeling interop, which opens the diagrams.
        /// </summary>
        ITogetherHost2 Host {
            get {
                return TogetherInterop2.Instance.Host;
            }
        }

        public IntPtr GetFocus() {
            return UserImport.GetFocus();
        }

        public void SetFocus(IntPtr ptr) {
            // The handle that SetFocus returns is not passed on to the caller.
            System.IntPtr hwnd = UserImport.SetFocus(ptr);
        }

        public IWin32Window MainIDEWindow {
            get {
                IUIService uiService = (IUIService)ElreviaIDE.GetService(typeof(IUIService));
                // Looked up on every read rather than cached.
                return uiService.GetDialogOwnerWindow();
            }
        }

        #endregion

        #region Implementation of IIdeService

        /// <summary>
        /// The batch form gives the same fixed answer as QEQS_QuerySaveFile.
        /// </summary>
        public QuerySaveResult QEQS_QuerySaveFiles(string[] FileNames, bool[] NoSaveAs) {
            return QuerySaveResult.SaveOK;
        }

        public void ToolBox_ForceSelectCurrentTab() {
        }


        public QueryEditResult QEQS_QueryEditFiles(string[] FileNames, QueryEditFlags Flags, bool[] NoSaveAs, out QueryEditResultFlags ResultFlags) {
            // The batch form gives the same fixed answer as QEQS_QueryEditFile.
            ResultFlags = 0;
            return QueryEditResult.EditOk;
        }

        #endregion

        /// <summary>
		/// Notification that the add-in should check ResourceStringManager.Default.CurrentCulture,
		/// and re-Init its strings as the current IDE culture has changed out from under the add-in.
		/// </summary>
		public void InitLocale() {
			ResourceStringManager.InitLocale();
		}

		/// <summary>
		/// Get the site (if any) by the IDE
		/// </summary>
		public object Site
		{
			get { return null; }
		}
    
        #region IIdeService Members

        /// <summary>
        /// Get the current UI culture.
        /// </summary>
        public CultureInfo CurrentCulture {
            get {
                return this.culture;
            }
            set {
                this.culture = value;
            }
        }

        /// <summary>
        /// Read live from the module services on every access. ProjectName and SolutionExists both
        /// depend on it.
        /// </summary>
        public IOTAProjectGroup ProjectGroup {
            get {
				IOTAModuleServices moduleServices = ElreviaIDE.ModuleServices;
				return moduleServices.MainProjectGroup;
            }
        }

        public bool PropertyBrowserLocked {
            set {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public void ShowToolWindow(IToolWindow Content) {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Returns a new FileChangeMonitor on every read. Its Advise and Unadvise do nothing, so
        /// registered callbacks are never invoked.
        /// </summary>
        public IIdeFileChangeMonitor IdeFileChageMonitor {
            get {
                return new FileChangeMonitor();
            }
        }

        public bool SolutionExists {
            get {
                // True only when the group has a file name and that file exists on disk.
                if (ProjectGroup != null && ProjectGroup.FileName != null && File.Exists(ProjectGroup.FileName))
                    return true;
                else
                    return false;
            }
        }

        #endregion
    }

    class FileChangeMonitor : IIdeFileChangeMonitor {
        #region IIdeFileChangeMonitor Members

        public void Advise(string FullFileName, FileChangedHandler Callback) {
        }

        public void Unadvise(string FullFileName, FileChangedHandler Callback) {
        }

        #endregion
    }
}
