// The web designer host's interfaces that this part implements and hands to the IDE's native web
// designer (Elrevia.Studio.AspHost, missing from the parts). Written from their implementations
// and callers in this part, with only the members these name.
using System;
using System.ComponentModel.Design;
using Elrevia.mshtml;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.AspHost
{
    /// <summary>
    /// The kind of a markup file. The host names a file's kind by its extension (ASPX ...), the
    /// core by the file it opens (PageFile ...) and the designer by its template (WebFormTemplate
    /// ...); the three name the same kinds.
    /// </summary>
    public enum AspInteropMarkupFileType
    {
        ASPX, ASCX, ASMX, ASAX, ASHX, Master,
        PageFile = ASPX, ControlFile = ASCX, ServiceFile = ASMX, ApplicationFile = ASAX, WebHandlerFile = ASHX, MasterFile = Master,
        WebFormTemplate = ASPX, UserControlTemplate = ASCX, MasterPageTemplate = Master,
    }

    public interface IAspInteropFile
    {
        bool GetRegionContainerElement(IHTMLElement containedElement, out IHTMLElement containerElement, out IHTMLElement containerRegionElement);
        IOTAAspDotNetHtmlDesigner AspInteropDesigner { get; }
        IAspInteropBehavior NewInteropBehavior();
        IAspInteropBehavior NewInteropContentBehavior();
        void OnLoadComplete();
        void OnLoadStart(AspContentPageInfo contentPageInfo);
        void OnScrollDesigner();
        void ClearSelection();
        string GetNewDirectives(bool clear);
        bool GetPersistChildren(string tagPrefix, string tagName);
        bool CanDragDropToolboxItem();
        bool InsertingToolboxItemHtml { get; set; }
        string ToolboxItemHtml { get; }
        void DragDropToolboxItem();
        bool SelectManagedObjects(IHTMLControlRange htmlControlRange);
        bool SelectElements();
        void GetSelectableComponents(ISelectableComponents selectableComponents);
        void SelectComponentName(string name);
        void SaveHtmlDesigner();
        void ReloadHtmlDesigner();
        string GetControlTypeName(string tagPrefix, string typeName);
        void TakeControlNamesSnapshot();
        object SaveComponentEventNames(IHTMLElement htmlElement);
        void RestoreComponentEventNames(object ComponentEvents);
        void CreateNewRunAtControl(IHTMLElement htmlElement);
        void CreateRunAtControlChildren();
        void CreateRunAtControlSelection(object range, IHTMLDocument2 document2);
        void GetViewLinkDocuments(IViewLinkDocuments documents, ViewLinkDocumentType type);
        void BeginDesignerChange();
        void EndDesignerChange();
        void PasteFromClipboard();
        string CopySelectedControlMappings(IHTMLControlRange htmlControlRange);
        bool CanPasteComponent();
        void PasteControlMappings(string directives);
        void OnDoubleClickDesigner();
        void BeginReloadHtml(IHTMLElement htmlElement, string html, bool innerHtml, ref bool parseError, ref bool forceOuterReload);
        void EndReloadHtml(IHTMLElement parentElement);
        bool IsComponentTrayActive();
        string RootClassName { get; }
        void LoadDocumentDirectiveAttributes(IAspInteropMarkupFile aspInteropMarkupFile);
        void AddRegisterDirectives(IAspInteropMarkupFile aspInteropMarkupFile);
        void AddMasterRegisterDirectives(IAspInteropMarkupFile aspInteropMarkupFile);
        void InsertUserControl(string filePath, string fileName);
        bool HasDesignableWebFormType();
        AspSelectionState AspSelectionState { get; }
        IInteropWindow ComponentTray { get; }
        bool CanDragDrop(object dataObject, ref object newdataObject, ref bool dragDropTool, ref string html);
        bool DroppingWebControlTool { get; set; }
        string GetDefaultContentPageInner();
        void GetThemeStyleSheets(IThemeStyleSheets themeStyleSheets);
        bool DroppingUserControlFile { get; set; }
        void DragDrop(object dataObject);
        void FlushComponentDesignerState();
        void ProcessSmartTasksMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam, out bool handled, out bool dispatch);
        void SubstituteContentBehavior(IAspInteropBehaviorElement element);
        void GetContentElements(IContentElements contentElements);
        void ClearContentList();
        void AddContent(string contentName, string id, string dtid, string userHTML);
    }

    public interface IAspInteropMarkupFile
    {
        bool Modified { get; set; }
        bool HasHTMLDesigner { get; }
        string CodeBehindFileName { get; set; }
        string CodeBehindClassName { get; set; }
        IOTAVirtualFile EditorFile { get; set; }
        bool HasValidDocumentDirective { get; }
        AspInteropMarkupFileType FileType { get; }
        string Text { get; set; }
        string DirectivesText { get; }
        int DirectivesEnd { get; }
        void UpdateDocumentDirective();
    }

    public interface IAspInteropHostApplication
    {
        IOTAAspDotNetHtmlDesignerFactory DesignerFactory { get; set; }
        IAspInteropProject CreateProject(IOTAProject project);
        IAspInteropMarkupFile OpenAspMarkupFile(AspInteropMarkupFileType fileType, IOTAVirtualFile editorFile);
    }

    public interface IDocumentDirectiveService
    {
        string StyleSheetTheme { get; set; }
        string Theme { get; set; }
    }

    public interface IAspInteropFileEventsService
    {
        void DesignerCreated(IOTAAspDotNetHtmlDesigner aspDesigner);
        void SetDesigner(IRootDesigner rootDesigner);
    }

    public interface IAspInteropProject
    {
        IAspInteropFile OpenAspFile(IOTAModule fileModule);
    }

    public interface IAspInteropPageDirective : IAspInteropDirective
    {
        string MasterPageFile { get; set; }
    }

    public interface IAspInteropDirective
    {
        string DirectiveName { get; }
    }

    public interface IAspInteropHtmlFile : IAspInteropMarkupFile
    {
        string Html { get; set; }
    }

    public interface IAspInteropPageFile : IAspInteropHtmlFile
    {
        IAspInteropPageDirective PageDirective { get; }
    }

    public interface IAspInteropControlFile : IAspInteropHtmlFile
    {
        IAspInteropControlDirective ControlDirective { get; }
    }

    public interface IAspInteropMasterFile : IAspInteropHtmlFile
    {
        IAspInteropMasterDirective MasterDirective { get; }
    }

    public interface IAspInteropServiceFile : IAspInteropMarkupFile
    {
        IAspInteropServiceDirective ServiceDirective { get; }
    }

    public interface IAspInteropWebHandlerFile : IAspInteropMarkupFile
    {
        IAspInteropWebHandlerDirective WebHandlerDirective { get; }
    }

    public interface IAspInteropApplicationFile : IAspInteropMarkupFile
    {
        IAspInteropApplicationDirective ApplicationDirective { get; }
    }

    public interface IAspInteropControlDirective : IAspInteropDirective
    {
    }

    public interface IAspInteropMasterDirective : IAspInteropDirective
    {
    }

    public interface IAspInteropServiceDirective : IAspInteropDirective
    {
    }

    public interface IAspInteropWebHandlerDirective : IAspInteropDirective
    {
    }

    public interface IAspInteropApplicationDirective : IAspInteropDirective
    {
    }


    /// <summary>The core's web module of a markup file: what kind of file it is.</summary>
    public interface IOTAAspDotNetModule
    {
        AspInteropMarkupFileType MarkupFileType { get; }
    }

    /// <summary>The core's web module of a markup file with HTML, which the HTML designer edits.</summary>
    public interface IOTAAspDotNetHtmlModule
    {
        void HtmlComponentChanged();
        bool IsValidHtml();
        void LoadHtmlDesignerError();
        void LoadHtml();
        void RootDesignerIsNull();
        void SaveHtmlDesigner();
        void SelectDocument();
        /// <summary>The core's colour builder, owned by the window given; the colour picked.</summary>
        string BuildColor(IntPtr owner, string initialColor);
        /// <summary>The core's URL builder, owned by the window given; the URL picked.</summary>
        string BuildUrl(IntPtr owner, string initialUrl, string baseUrl, string caption, string filter, bool noAbsolute);
    }

    /// <summary>The core's HTML designer of a page.</summary>
    public interface IOTAAspDotNetHtmlDesigner
    {
        bool Visible { get; set; }
        void Activate();
        /// <summary>Tells the designer's HTML editor of a tag prefix the page registers.</summary>
        void AddNamespace(string tagPrefix);
        void ShowDesignerError(string error);
        /// <summary>Attaches (or removes) the designer's behaviour on an element made a server control.</summary>
        void AttachHTMLControlBehavior(IHTMLElement htmlElement);
        void RemoveHTMLControlBehavior(IHTMLElement htmlElement);
    }

    /// <summary>The project's starter of the web site administration tool.</summary>
    public interface IOTAAspStartAdministractiveTool
    {
        void StartAdministrativeTool();
    }

    /// <summary>The core's maker of HTML designers, which the core hands to the host application.</summary>
    public interface IOTAAspDotNetHtmlDesignerFactory
    {
        IOTAAspDotNetHtmlDesigner NewPageDesigner(IAspInteropFile aspInteropFile);
    }
}
