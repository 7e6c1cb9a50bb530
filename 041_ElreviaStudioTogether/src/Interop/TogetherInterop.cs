/*
 * TogetherInterop is the COM-visible implementation of ITogetherInterop, bridging a host window to
 * the Together model view and diagram documents. Registering a host through SetHost also marks
 * that part as loaded. Image setup on the host waits until both that step and CSharpLoaded have
 * happened, in either order, coordinated through static flags and a static instance. Activation
 * notifications forward focus changes to IdeClientService and track whether a diagram view is
 * active, and Update pulls in external model changes. HelperListener routes F1 in the model view
 * to a help keyword.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel.Design;

using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Together.Core;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.DiagramBasics.Util;
using Elrevia.Studio.Together.Document;
using Elrevia.Together.InternalAPI.Util.Persistence;
using Elrevia.Studio.Together.Selection;


namespace Elrevia.Studio.Together.Interop {
   [ComVisible(true)]
   [Guid("5B98C1A2-5921-49bc-8450-0D61DEDF4F4F")]
   public class TogetherInterop : ITogetherInterop {
    /// <summary>
    /// Assigned only by SetHost; ActivateHost and InitImages call through it.
    /// </summary>
    private ITogetherHost host;
        /// <summary>
        /// Static, so it is shared by all instances and replaced by each GetModelView call.
        /// </summary>
        private static IInteropWindow modelView;

      public const string DIAGRAM_PALETTE = "sDiagramDesignerActive";

      /// <summary>
      /// Most recently constructed instance; CSharpLoaded uses it to retry image setup once the
      /// language flag is set.
      /// </summary>
      internal static TogetherInterop instance;

      /// <summary>
      /// Set and cleared by the diagram notifications and read by Update as one of the conditions
      /// for synchronizing.
      /// </summary>
      private bool diagramViewActivated = false;

      public TogetherInterop() {
         instance = this;
      }

      internal void ActivateHost() {
         this.host.Activate();
      }

      /// <summary>
      /// Fetched from the TogetherCore service provider on every access rather than cached.
      /// </summary>
      private Elrevia.Together.InternalAPI.ModelView.IModelViewService ModelViewService {
         get { return (Elrevia.Together.InternalAPI.ModelView.IModelViewService) TogetherCore.GetServiceProvider().GetService(typeof (Elrevia.Together.InternalAPI.ModelView.IModelViewService));}
      }
      private Control ModelViewControl {
         get {
            Elrevia.Together.InternalAPI.ModelView.IModelViewService modelViewService = ModelViewService;
            Control modelViewControl = modelViewService.GetControl();
            // Workaround to catch F1 in ModelView
            modelViewControl.HelpRequested += new HelpEventHandler(new HelperListener("csb:13404").HelpRequested);
            return modelViewControl;
         }
      }

      public void SetHost(ITogetherHost host) {
         this.host = host;
         DelphiPartLoaded();
      }

      public ITogetherHost Host {
         get { return this.host; }
      }

      /// <summary>
      /// Wraps the current model view control in a new InteropWindow on every call, passing false
      /// as its second argument.
      /// </summary>
      IInteropWindow ITogetherInterop.GetModelView() {
         Elrevia.Together.InternalAPI.ModelView.IModelViewService modelViewService = ModelViewService;
         Control modelViewControl = modelViewService.GetControl();
         modelView = new InteropWindow(modelViewControl, false);
         return TogetherInterop.modelView;
      }

      public IBDSDiagramDocument GetDiagramDocument(string fileName) {
         return QUAVABEXDiagramDocument.Create(fileName);
      }

      public void NotifyModelViewActivated() {
         Update();
         Elrevia.Together.InternalAPI.ModelView.IModelViewService modelViewService = ModelViewService;
         IdeClientService.Instance.WindowFocusGot(null);
      }

      public void NotifyModelViewDeactivated() {
         IdeClientService.Instance.WindowFocusLost(null);
      }

      public void NotifyDiagramActivated(string fileName) {
         // Ignored until a project group is open, so neither the flag nor focus state changes
         // before then.
         if (!NotificationController.IsProjectGroupOpened)
            return;

         diagramViewActivated = true;
         IdeClientService.Instance.WindowFocusGot(fileName);
         SelectionListener.UpdateSelection();
      }

      public void NotifyDiagramDeactivated(string fileName) {
         if (!NotificationController.IsProjectGroupOpened)
            return;

         diagramViewActivated = false;
         IdeClientService.Instance.WindowFocusLost(fileName);
      }

      public bool IsDiagramFile(string fileName) {
         // A null name and any exception from the model-file lookup both end in false.
         try {
            if (fileName == null || !ModelSupportFiles.Instance.isModelDiagramFile(fileName))
               return false;
            else
               return true;
         }
         catch (Exception) {
         }
         return false;
      }

      public string GetPaletteStateName() {
         return DIAGRAM_PALETTE;
      }

      /// <summary>
      /// SetHost calls this too, so registering a host marks this part loaded and may trigger image
      /// setup.
      /// </summary>
      public void DelphiPartLoaded() {
         delphiLoaded = true;
         InitImages();
      }

      /// <summary>
      /// Returns early, in this order: an in-place editor shown on the active diagram, no open
      /// project group, neither view active, or no model access instance. Only then are external
      /// changes synchronized.
      /// </summary>
      public void Update() {
         IDiagramView activeDiagramView = DiagramManagerAccess.Manager.ActiveDiagramView;
         if (activeDiagramView != null && InplaceEditorManager.Instance.IsInplaceEditorShown(activeDiagramView))
            return;
         if (!NotificationController.IsProjectGroupOpened)
            return;
         if (!ModelViewActivated && !diagramViewActivated)
            return;
         if (ModelAccess.getInstance() == null)
            return;
         try {
            // The flag lets SelectionListener tell that the changes come from this path. The
            // finally block clears it even if synchronization throws.
            SelectionListener.isByTimer = true;
            ModelAccess.getInstance().synchronizeExternalChanges();
         }
         finally {
            SelectionListener.isByTimer = false;
         }
      }

      private bool ModelViewActivated {
         get { return true; }
      }

      private void InitImages() {
         // Runs only when both flags are set, so whichever of DelphiPartLoaded and CSharpLoaded
         // comes second does the setup. For example, if CSharpLoaded runs first, this returns
         // because delphiLoaded is false. A later SetHost then sets delphiLoaded and calls
         // SetupImages.
         if (!languageLoaded || !delphiLoaded)
            return;
         this.Host.SetupImages();
         TogetherCore.GetServiceProvider().GetService(typeof(Elrevia.Together.InternalAPI.ModelView.IModelViewService));
      }

      /// <summary>
      /// Static, so they can be set before any instance exists and are shared by all instances.
      /// </summary>
      static bool languageLoaded = false;
      static bool delphiLoaded = false;

      /// <summary>
      /// With no instance yet, only the flag is recorded; image setup then happens when a host is
      /// registered.
      /// </summary>
      public static void CSharpLoaded() {
         languageLoaded = true;
         if (instance != null)
            instance.InitImages();
      }
   }

   /// <summary>
   /// Holds one help keyword and shows it through the IDE's IHelpService on each HelpRequested
   /// event. Nothing is shown when that service is unavailable.
   /// </summary>
   internal class HelperListener {
      string theKeyword;

      public HelperListener(string keyword) {
         theKeyword = keyword;
      }
      public void HelpRequested(object sender, HelpEventArgs hlpevent) {
         IHelpService helpService = ElreviaIDE.GetService(typeof(IHelpService)) as IHelpService;
         if (helpService != null) {
            helpService.ShowHelpFromKeyword(theKeyword);
         }
      }
   }
}
