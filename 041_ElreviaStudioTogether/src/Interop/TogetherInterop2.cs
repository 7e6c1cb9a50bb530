/*
 * Bridges the IDE host and the Together modeling core through a COM-visible object. It hands out
 * the model view window and diagram documents, forwards focus changes and selection updates, runs
 * model imports and executes registered actions by name. The most recently constructed instance is
 * kept in a static field so the static CSharpLoaded call can reach it. Together is started by
 * requesting the model view service only after both the Delphi part, signalled through SetHost,
 * and the C# part, signalled through CSharpLoaded, have reported in, in either order. Several
 * entry points return early when no project group is open.
 */
using System;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;

using Elrevia.Studio.Interop;

using Elrevia.Studio.Together.Document;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Together.InternalAPI;
using Elrevia.Together.InternalAPI.IDEInterop;

using Elrevia.Together.InternalAPI.ModelView;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.Util.Persistence;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.MDL;
using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.Core;
using Elrevia.Together.InternalAPI.Diagnostics;

namespace Elrevia.Studio.Together.Interop {
    /// <summary>
    /// This class provides an interface between the QUAVABEX code and the Together code.
    /// </summary>
    ///
    [Guid("46A75983-3834-436d-8A06-F5BEF75EF066")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class TogetherInterop2 : ITogetherInterop2 {
        #region Constants

        /// <summary>
        /// Help topic keys passed to HelperListener; the model view key is attached in
        /// GetModelView.
        /// </summary>
        public const string SHelpContext_ModelView = "Help.Topic.ModelView";
        public const string SHelpContext_Diagram = "Help.Topic.DiagramView";

        /// <summary>
        /// Returned unchanged by GetPaletteStateName.
        /// </summary>
        public const string DIAGRAM_PALETTE = "sDiagramDesignerActive";
        #endregion

        private ITogetherHost2 _host;
        private IInteropWindow _modelView;

        /// <summary>
        /// Static, so a C# load signal that arrives before any instance exists is not lost.
        /// </summary>
        private static bool _bCSharpLoaded = false;
        private static bool _bDelphiLoaded = false;

        #region ITogetherInterop2 implementation

        /// <summary>
        /// Set and cleared only by the diagram activation notifications, and read by Update when
        /// deciding whether to synchronize.
        /// </summary>
        private bool diagram_focused = false;        

        #endregion
        #region internal stuff

        /// <summary>
        /// Overwritten by every constructor call, so it refers to the last instance created; while
        /// it is null, CSharpLoaded only sets its flag.
        /// </summary>
        internal static TogetherInterop2 Instance;

        public TogetherInterop2() {
            Instance = this;
        }

        internal void Activate() {
            // Needs SetHost to have run first, because _host is null until then.
            _host.Activate();
        }
        #endregion
        #region ITogetherInterop implementation

        public IModelViewService ModelViewService {
            get { return (IModelViewService) TogetherCore.GetServiceProvider().GetService(typeof(IModelViewService)); }
        }

        public void SetHost(ITogetherHost2 host) {
            _host = host;
            // Setting the host counts as the Delphi part being loaded, which completes
            // initialization if CSharpLoaded has already run.
            DelphiPartLoaded();
        }

        public ITogetherHost2 Host {
            get { return _host; }
        }

        public IInteropWindow GetModelView() {
            // The window is built once and cached, so the help handler is attached to the model
            // view control only on the first call.
            if (_modelView == null) {
                IModelViewService mvService = ModelViewService;

                Control baseControl = mvService.GetControl();
                baseControl.HelpRequested += new HelpEventHandler(new HelperListener(SHelpContext_ModelView).HelpRequested);
               
                _modelView = new InteropWindow(baseControl, true);
            }
            return _modelView;
        }

        public IBDSDiagramDocument GetDiagramDocument(string fileName) {
            return QUAVABEXDiagramDocument.Create(fileName);
        }

        public void NotifyModelViewActivated() {
            DelphiUtils.CheckForModelSupport();

            DebugMonitor.Trace(this, "NotifyModelViewActivated");

            IModelViewService mvService = ModelViewService;
            // A null file name is passed for the model view, whereas the diagram notifications
            // pass the diagram's file name.
            IdeClientService.Instance.WindowFocusGot(null);
        }

        public void NotifyModelViewDeactivated() {
            IdeClientService.Instance.WindowFocusLost(null);
        }

        public void NotifyDiagramActivated(string fileName)
        {
            // Without an open project group the notification is dropped and diagram_focused keeps
            // its previous value.
            if (!DelphiUtils.IsProjectGroupOpened)
                return;

            diagram_focused = true;
            IdeClientService.Instance.WindowFocusGot(fileName);
            // Selection is refreshed after the focus change so that it follows the newly focused
            // window.
            Selection.SelectionListener.UpdateSelection();
        }

        public void NotifyDiagramDeactivated(string fileName)
        {
            if (!DelphiUtils.IsProjectGroupOpened)
                return;

            diagram_focused = false;

            IdeClientService.Instance.WindowFocusLost(fileName);
            Selection.SelectionListener.UpdateSelection();
        }

        public bool IsDiagramFile(string fileName)
        {
            try
            {
                // Path.GetExtension can throw on paths with invalid characters in .NET Framework;
                // the catch logs the exception and the method returns false. Comparisons ignore
                // case, so "Main.TXVCLS" counts as a diagram file.
                string extension = Path.GetExtension(fileName);

                return string.Equals(extension, ".txaPackage", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(extension, ".txvpck", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(extension, ".txvcls", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(extension, ".txvact", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(extension, ".txvint", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(extension, ".txvcmp", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(extension, ".txvdpl", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(extension, ".txvstc", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(extension, ".txvuse", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(extension, ".txvStateDiagram20", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(extension, ".txvActivityDiagram20", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(extension, ".txvComponentDiagram20", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(extension, ".txvDeploymentDiagram20", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(extension, ".txvCompositeStructureDiagram20", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(extension, ".txvUseCaseDiagram20", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(extension, ".txvClassDiagram20", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(extension, ".txvSequenceDiagram20", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(extension, ".txvCommunicationDiagram20", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(extension, ".tvsconfig", StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception ex)
            {
                GlobalLog.Instance.TraceException(string.Empty, this, ex);
            }
            return false;
        }

        public string GetPaletteStateName()
        {
            return DIAGRAM_PALETTE;
        }

        // To prevent from calling ModelViewService in C#-programms
        public void DelphiPartLoaded()
        {
            _bDelphiLoaded = true;
            Initialize();
        }

        public void Update()
        {
            // Synchronization runs only when a project group is open, the view or a diagram is
            // relevant and a model instance exists.
            if(!DelphiUtils.IsProjectGroupOpened)
                return;

            if(!(IsModelViewVisible || diagram_focused))
                return;

            if(ModelAccess.getInstance() == null)
                return;

            try
            {
                // Selection updates are suspended while external changes are merged into the
                // model. The finally block turns them back on even if synchronization throws, so
                // the listener is not left disabled.
                Selection.SelectionListener.UpdateEnabled = false;
                ModelAccess.getInstance().synchronizeExternalChanges();
            }
            finally
            {
                Selection.SelectionListener.UpdateEnabled = true;
            }
        }

        public string RunMDLImport()
        {
            // The active project's full file name is passed as its file name, its directory and
            // the full path; for example, "C:\work\App.dproj" gives "App.dproj", "C:\work" and the
            // full name.
            string projectName = ElreviaIDE.ModuleServices.ActiveProject.FileName;            
            IMDLImporterService service = (IMDLImporterService)TogetherCore.GetServiceProvider().GetService(typeof(IMDLImporterService));
            return service.RunMDLImport(Path.GetFileName(projectName), Path.GetDirectoryName(projectName), projectName);
        }
 
        public string RunMDXImport()
        {
            string projectName = ElreviaIDE.ModuleServices.ActiveProject.FileName;
            IMDLImporterService service = (IMDLImporterService)TogetherCore.GetServiceProvider().GetService(typeof(IMDLImporterService));
            return service.RunMDXImport(Path.GetFileName(projectName), Path.GetDirectoryName(projectName), projectName);
        }

        public void SynchronizeModelView() {
            ExecuteAction("$synchronize_model_view");
        }

        public bool IsSynchronizeModelViewVisible() {
            try {
                // Combines visibility and enabled state for one action; unlike
                // IsActionMenuItemEnabled, it catches any exception, traces it and reports false.
                IAction action = ActionsAccess.ActionRegistry.GetAction("$synchronize_model_view");
                IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InMainMenu);

                return action != null && action.IsApplicable(context) && action.CanApply(context);
            }
            catch (Exception ex) {
                DebugMonitor.TraceException(this, ex);
                return false;
            }
        }

        public string GetDefaultExtension(int index) {
            // Zero-based index from 0 to GetDefaultExtensionsCount() - 1; a dot is prepended to
            // the stored entry.
            return "." + DiagramFileExtension.ALL_EXTENSIONS[index];
        }

        public int GetDefaultExtensionsCount() {
            return DiagramFileExtension.ALL_EXTENSIONS.Length;
        }

        public bool IsActionMenuItemVisible(string name) {
            IAction action = ActionsAccess.ActionRegistry.GetAction(name);
            // Unknown action names are reported as hidden rather than raising an error.
            if (action == null) {
                return false;
            }

            IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InMainMenu);
            // Visibility checks only IsApplicable in a main-menu context; IsActionMenuItemEnabled
            // additionally requires CanApply.
            return action.IsApplicable(context);
        }

        public bool IsActionMenuItemEnabled(string name) {
            IAction action = ActionsAccess.ActionRegistry.GetAction(name);
            if (action == null) {
                return false;
            }

            IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InMainMenu);
            return action.IsApplicable(context)  && action.CanApply(context);
        }

        public void ExecuteAction(string name) {
            IAction action = ActionsAccess.ActionRegistry.GetAction(name);
            if (action == null) {
                return;
            }

            IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InMainMenu);
            // Apply and PostApply run in this order with the same context; no applicability check
            // is made here, and unknown names were already ignored above.
            action.Apply(context);
            action.PostApply(context);
        }
        #endregion

 


        #region Helper methods

        private bool IsModelViewVisible {
            get { return true; }
        }
        #endregion
        #region Initialization

        /// <summary>
        /// This method avoids that Together is initialized when only when one of the parts is loaded.
        /// </summary>
        private void Initialize() {
            // Until both flags are set, this returns without touching the core.
            if (!_bDelphiLoaded || !_bCSharpLoaded) {
                return;
            }
            
            // The returned service is not used; only the request itself matters here.
            TogetherCore.GetServiceProvider().GetService(typeof(IModelViewService));
        }

        #endregion //Initialization

        /// <summary>
        /// Can be called before or after SetHost; when Instance is still null, initialization
        /// happens later through DelphiPartLoaded.
        /// </summary>
        public static void CSharpLoaded() {
            _bCSharpLoaded = true;
            if (Instance!=null)
                Instance.Initialize();
        }
    }
}
