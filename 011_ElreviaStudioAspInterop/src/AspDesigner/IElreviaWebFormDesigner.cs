// The web form designer (Elrevia.Studio.AspDesigner, missing from the parts), as the services
// of this part that are built ask it.
namespace Elrevia.Studio.AspDesigner
{
    /// <summary>The web form designer, as the services around it ask it.</summary>
    public interface IElreviaWebFormDesigner
    {
        /// <summary>True while the designer loads its page.</summary>
        bool Loading { get; }

        /// <summary>True while a control enters or leaves template mode.</summary>
        bool TemplateModeChanging { get; }
        void SetTemplateModeChanging(bool changing);

        /// <summary>The thread the designer runs on.</summary>
        System.Threading.Thread PrimaryThread { get; }

        /// <summary>The documents linked into the page's view (the master's, for a content page).</summary>
        System.Collections.IEnumerable GetViewLinkDocuments(Elrevia.Studio.AspHost.ViewLinkDocumentType type);

        /// <summary>Queues a newly made control's behaviour to show its smart tasks.</summary>
        void AddToSmartTasksAutoShowQueue(IControlBehaviorAccess behavior);

        // What the host's markup file hands on to the designer (IAspInteropFile).
        void OnLoadStart(Elrevia.Studio.AspHost.AspContentPageInfo contentPageInfo);
        void OnLoadComplete();
        void OnScrollDesigner();
        void OnDoubleClickDesigner();
        bool CanDragDropToolboxItem();
        bool InsertingToolboxItemHtml { get; set; }
        string ToolboxItemHtml { get; }
        void DragDropToolboxItem();
        void CreateRunAtControlChildren();
        void PasteFromClipboard();
        bool CanPasteComponent();
        void BeginPartialReload();
        void EndPartialReload();
        bool IsComponentTrayActive();
        void InsertUserControl(string filePath, string fileName);
        System.Windows.Forms.Control ComponentTray { get; }
        bool CanDragDrop(System.Windows.Forms.IDataObject dataObject, ref object newdataObject, ref bool dragDropTool, ref string html);
        bool DroppingWebControlTool { get; set; }
        bool DroppingUserControlFile { get; set; }
        string GetDefaultContentPageInner();
        void GetThemeStyleSheets(Elrevia.Studio.AspHost.IThemeStyleSheets themeStyleSheets);
        void DragDrop(System.Windows.Forms.IDataObject dataObject);
        void ProcessSmartTasksMessage(System.IntPtr hwnd, int msg, System.IntPtr wparam, System.IntPtr lparam, out bool handled, out bool dispatch);
        void SubstituteContentBehavior(Elrevia.Studio.AspHost.IAspInteropBehaviorElement element);
        void GetContentElements(Elrevia.Studio.AspHost.IContentElements contentElements);
        void ClearContentList();
        void AddContent(string contentName, string id, string dtid, string userHTML);
    }
}
