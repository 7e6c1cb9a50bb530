// The web form designer's behaviour framework (Elrevia.Studio.AspDesigner, missing from the parts):
// the designer behaviour that a server control's HTML element carries, its access interfaces, and
// the helpers it hands its work to (control creation, content, parent links, regions, smart
// tasks). Written from the behaviours of this part (InteropBehavior, InteropContentBehavior,
// SmartTasks), with only the members they implement and call. What the HTML engine would do (a
// COM server that is not here) has plain bodies.
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using Elrevia.mshtml;
using Control = System.Web.UI.Control;

namespace Elrevia.Studio.AspDesigner
{
    public interface IBehaviorBaseDesigner
    {
        void SetTemplateModeChanging(bool changing);
        IResourceUrlGenerator ResourceURLGenerator { get; }
        void UpdateSelectionContainerOnIdle();
        bool InUndoOperation();
        IUndoTransaction BeginUndoTransaction(string description, bool isVisible, IUndoAction undoAction);
        IDesignerHost DesignerHost { get; }
    }

    /// <summary>What a behaviour's element is, for those that find a behaviour by its element.</summary>
    public interface IBehaviorAccess
    {
        IHTMLElement HTMLElement { get; }
    }

    public interface IControlBehaviorAccess : IBehaviorAccess
    {
        System.Collections.ICollection GetNestedControls();
        bool ForceNamingContainer { get; }
        bool IsIDInUse(string id);
        void BlockViewUpdates();
        void UnblockViewUpdates();
        bool ControlIsDirty { get; set; }
        bool MasterControl { get; }
        ControlDesigner Designer { get; }
        bool HasRegions { get; }
        int RegionCount { get; }
        void SaveRegion(int index);
        void UpdateView();
        void UpdateView(bool saveRegions);
        DesignerRegion GetRegionAt(int regionIndex);
        IControlDesignerView ControlDesignerView { get; }
        IControlDesignerTag ControlDesignerTag { get; }
        System.Threading.Thread PrimaryThread { get; }
        IContainerRegionBuilder ContainerRegionBuilder { get; }
        IHTMLDocument2 GetDOM();
        IHTMLElement GetElementFromRegionIndex(int iRegion);
        IHTMLElement LayoutElement { get; }
        void EditDeactivateActiveRegion();
        Unit DefaultWidthForTemplateView { get; }
        void OnComponentChanged(object sender, ComponentChangedEventArgs ce);
        void EditActivateRegion(IHTMLElement elemRgn, EditableDesignerRegion rgn);
        void PersistDesignerStateForUndo();
        void OnDocumentScroll();
        void OnSelected(bool selected, bool autoShowSmartTasks);
        void OnWindowFrameStateChange();
        bool IsInTemplateMode();
        void ShowNonVisualControl(bool fShow, bool fForceLayout);
        void HandleMouseEnterDirect();
        void HandleMouseLeaveDirect();
        void EditDeactivateRegion(IHTMLElement elemRgn, EditableDesignerRegion rgn);
        bool IsInView { get; }
        bool Selected { get; }
        bool CanShowSmartTasks();
        void SelectMe(bool needToScrollIntoView);
        void OnShowSmartTasks();
        void OnCloseSmartTasksAnchor();
        DesignerActionListCollection GetDesignerActionLists();
        int GetIndexFromRegion(DesignerRegion rgn);
        IControlBehaviorAccessEventSink EventSink { get; }
        bool NoLongerInUse { get; }
        Font SmartTasksFont { get; }
        void UpdateSmartTasksPosition();
        void ProcessSmartTasksMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam, out bool handled, out bool dispatch);
    }

    public interface IControlBehaviorAccess2 : IControlBehaviorAccess
    {
        bool ViewLinkIsContainer { get; }
        bool Frozen { set; }
        bool FixAbsoluteUrlPaths(IHTMLElement htmlElement);
        void UpdateRuntimeWidth();
        void UpdateRuntimeWidthPadding(int padding);
        IBehaviorBaseDesigner BaseDesigner { get; }
        ITemplateSwitchAction CreateTemplateSwitchAction(int templateGroup, int template, bool fNoViewUpdate);
        IHTMLRect GetClientRect();
        IHTMLRect GetClippedClientRect();
        IPreserveDirtyState CreatePreserveDirtyState();
        IRegionSaveAction CreateRegionSaveAction(EditableDesignerRegion rgn, string oldContent, string content);
        ITemplateRegionBuilder WrapperTemplateDesigner { get; }
        void TemplateModeChanged();
        void SetTemplateEditingFocus();
        event EventHandler Idle;
        void ShowAutoFormatDialog();
        ISmartTasksWindowFactory SmartTasksWindowFactory { get; }
    }

    public interface IHTMLBehaviorAccess : IBehaviorAccess
    {
        IHTMLElement DesignTimeHTMLElement { get; }
        void OnComponentRecreatedForUndo(IComponent newComponent);
    }

    public interface ISmartTasksWindowFactory
    {
        ISmartTasksWindow CreateSmartTasksWindow(ISmartTasksOwner owner);
    }

    public interface ITemplateSwitchAction
    {
        void Exec();
    }

    public interface IRegionSaveAction
    {
        void Exec();
    }

    public interface IContentBehaviorAccess
    {
        IHTMLElement GetContentDesignerTitleElement();
        void ChangeStateTo(ContentDesignerState state);
        BaseContentControlInfo ContentInfo { get; }
        void HandleEmptyAction(ContentDesignerState state, string newContent);
        bool IsDefaultState();
    }

    /// <summary>Creates a server control and its designer for an HTML element.</summary>
    public abstract class BaseControlDesignerCreator
    {
        /// <summary>
        /// Parses the element's markup into its control, names it by the server ID and adds it to
        /// the container of its naming container; the designer that comes with it is the control's.
        /// </summary>
        public object CreateControl(IHTMLElement htmlElement, string tagName, string serverID, string outerHTML, out bool reuseDesigner)
        {
            reuseDesigner = false;
            IDesignerHost host = DesignerHost;
            IContainer container = GetElementContainer(host, htmlElement);
            if (!string.IsNullOrEmpty(serverID) && container != null && container.Components[serverID] is Control)
            {
                reuseDesigner = GetDesigner(host, container, serverID) != null;
                return container.Components[serverID];
            }
            string text = outerHTML;
            PrepareParserControlText(ref text);
            Control control = ControlParser.ParseControl(host, text);
            if (control == null)
            {
                return null;
            }
            ControlAdded = control;
            try
            {
                IDesigner designer = AddToContainer(container, control, serverID);
                ControlDesigner controlDesigner = designer as ControlDesigner;
                if (controlDesigner != null)
                {
                    AddTagViewDesignModeState(control, controlDesigner, htmlElement);
                }
                OnControlCreated(control, htmlElement);
            }
            finally
            {
                ControlAdded = null;
            }
            return control;
        }
        protected abstract WebFormsRootDesigner RootDesigner { get; }
        protected abstract void AddTagViewDesignModeState(Control control, ControlDesigner designer, IHTMLElement htmlElement);
        protected abstract IDesigner AddToContainer(IContainer container, Control control, string name);
        protected abstract void AttachHTMLControlBehavior(IContainer container, string serverID, IHTMLElement2 htmlElement2);
        protected abstract void PrepareParserControlText(ref string parseControlText);
        protected abstract Control ControlAdded { get; set; }
        protected abstract IControlViewAndTagSite CreateDesignerSite();
        protected abstract ISite CreateDummySite(IDesignerHost host, Control control);
        protected abstract IDesignerHost CreateMasterDesignerHost();
        protected abstract IDesignerHost DesignerHost { get; }
        protected abstract IDesigner GetDesigner(IDesignerHost host, IContainer container, string name);
        protected abstract IContainer GetElementContainer(IDesignerHost designerHost, IHTMLElement htmlElement);
        protected abstract bool IsContentPage();
        protected abstract bool IsErrorControlElement(IHTMLElement htmlElement);
        protected abstract bool IsInsideSpecifiedControl(IHTMLElement htmlElement, string controlTag, out IHTMLElement htmlContentControl);
        protected abstract bool IsLoading { get; }
        protected abstract bool IsMasterElementInContentPage(IHTMLElement htmlElement);
        protected abstract bool IsMasterPage();
        protected abstract IDesignerHost MasterDesignerHost { get; set; }
        protected abstract void OnControlCreated(Control control, IHTMLElement htmlElement);
        protected abstract IRegisterDirectiveService RegisterDirectiveService { get; }
    }

    /// <summary>Gives a behaviour's element its control: created, identified and rendered.</summary>
    public abstract class BaseBehaviorContentHandler
    {
        /// <summary>True while the element is in the view.</summary>
        public bool InView { get; set; }

        /// <summary>True where the element belongs to the master of a content page.</summary>
        public bool MasterElementInContentPage { get; private set; }

        /// <summary>
        /// The element came into view: its control is made (or its designer kept) under the ID it
        /// has or is given, and its design-time HTML rendered; a failure shows an error control.
        /// </summary>
        public void ProcessEnterView()
        {
            InView = true;
            IHTMLElement element = HTMLElement;
            if (element == null)
            {
                return;
            }
            MasterElementInContentPage = IsMasterElementInContentPage(element);
            if (Designer != null || MasterElementInContentPage)
            {
                return;
            }
            object id = element.getAttribute("id", 0);
            string serverID = id as string;
            if (ShouldAutoIDElement(element))
            {
                serverID = AutoIDElement(element);
            }
            string tagName = element.tagName;
            try
            {
                bool reuseDesigner;
                object control = CreateControl(element, tagName, serverID, element.outerHTML, out reuseDesigner);
                if (control == null)
                {
                    return;
                }
                if (!reuseDesigner && Designer != null)
                {
                    OnDesignerCreated();
                }
                if (InPasteOrDrop)
                {
                    AddToSmartTasksAutoShowQueue();
                }
                RenderDesignTimeHtml();
            }
            catch (Exception e)
            {
                CreateErrorControl(tagName, serverID, e.Message);
                SetErrorState();
                FreezeElement();
            }
        }
        protected abstract bool IsReadOnlyForUndo { get; }
        protected abstract BehaviorRegionManager RegionManager { get; }
        protected abstract IDisposable ShowCreatingControlMessage(string serverID);
        protected abstract IHTMLElement HTMLElement { get; }
        protected abstract bool InUndoOperation();
        protected abstract void ReleaseControlState();
        protected abstract bool IsMasterElementInContentPage(IHTMLElement htmlElement);
        protected abstract bool IsInReadOnlyRegion();
        protected abstract object GetAttribute(string name, bool ignoreCase);
        protected abstract void RemoveAttribute(string name, bool ignoreCase);
        protected abstract bool IsLoadingInternal { get; }
        protected abstract bool ShouldAutoIDElement(IHTMLElement htmlElement);
        protected abstract string AutoIDElement(IHTMLElement htmlElement);
        protected abstract object CreateControl(IHTMLElement htmlElement, string tagName, string serverID, string outerHTML, out bool reuseDesigner);
        protected abstract HtmlControlDesigner Designer { get; set; }
        protected abstract IHtmlControlDesignerBehavior HtmlControlDesignerBehavior { get; }
        protected abstract IControlBehaviorAccess ControlBehaviorAccess { get; }
        protected abstract void OnDesignerCreated();
        protected abstract bool IsLoading { get; }
        protected abstract void SetAttribute(string attribute, object value, bool ignoreCase);
        protected abstract void OnDocumentLeave();
        protected abstract bool CanSetWFDID { get; set; }
        protected abstract void SetErrorState();
        protected abstract void FreezeElement();
        protected abstract void AddToSmartTasksAutoShowQueue();
        protected abstract bool InPasteOrDrop { get; }
        protected abstract bool IsNonVisualControl(Control control);
        protected abstract void ShowNonVisualControl();
        protected abstract void RenderDesignTimeHtml();
        protected abstract IComponent Component { get; }
        protected abstract void RemoveServerControlAttribute(IHTMLElement element);
        protected abstract void CreateErrorControl(string tagName, string serverID, string errorMessage);
        protected abstract bool ControlIsDirty { get; }
    }

    /// <summary>Links a control's designer to the designer of the control that contains it.</summary>
    public abstract class AbstractControlBehaviorParentManager
    {
        /// <summary>
        /// Links the control to its parent: the control of the nearest element above it that
        /// carries a behaviour, or the page's root component.
        /// </summary>
        public void SetParent()
        {
            Control control = Designer == null ? null : Designer.Component as Control;
            if (control == null || HTMLElement == null)
            {
                return;
            }
            for (IHTMLElement parent = HTMLElement.parentElement; parent != null; parent = parent.parentElement)
            {
                Control parentControl = BehaviorUtils.GetControlFromElement(parent);
                if (parentControl != null)
                {
                    if (control.Parent != parentControl)
                    {
                        parentControl.Controls.Add(control);
                    }
                    return;
                }
            }
        }
        protected abstract IControlDesignerView ControlDesignerView { get; }
        protected abstract IHTMLElement HTMLElement { get; }
        protected abstract HtmlControlDesigner Designer { get; }
        protected abstract IDesignerHost DesignerHost { get; }
    }

    /// <summary>The parent manager of a server control's behaviour.</summary>
    public abstract class ControlBehaviorParentManager : AbstractControlBehaviorParentManager
    {
    }

    /// <summary>Keeps a content control's state (default, empty, custom) in step with its page.</summary>
    public abstract class BaseContentBehaviorManager : IDisposable
    {
        private readonly IContentBehaviorAccess behavior;
        private ContentControlInfo contentInfo;

        protected BaseContentBehaviorManager(IContentBehaviorAccess behavior)
        {
            this.behavior = behavior;
        }

        private class ContentControlInfo : BaseContentControlInfo
        {
        }

        /// <summary>What the content control shows, once its element is known.</summary>
        public BaseContentControlInfo ContentInfo
        {
            get { return contentInfo; }
        }

        public void InitializeContentElement()
        {
            if (contentInfo == null && HTMLElement != null)
            {
                contentInfo = new ContentControlInfo();
                contentInfo.State = ContentDesignerState.ShowUserContent;
            }
        }

        public void OnDesignerAttached()
        {
            InitializeContentElement();
        }

        public bool IsDefaultState()
        {
            return contentInfo != null && contentInfo.State == ContentDesignerState.ShowDefaultContent;
        }

        public void ChangeStateTo(ContentDesignerState state)
        {
            InitializeContentElement();
            if (contentInfo != null && contentInfo.State != state)
            {
                contentInfo.State = state;
                DoEmptyAction(state);
                RenderDesignTimeHtml();
            }
        }

        /// <summary>The content is emptied (or given back) as the state asks, then shown anew.</summary>
        public void HandleEmptyAction(ContentDesignerState state, string newContent)
        {
            if (HTMLElement != null && newContent != null)
            {
                HTMLElement.innerHTML = newContent;
            }
            ChangeStateTo(state);
        }

        public void RenderDesignTimeHtml()
        {
            RefreshSmartTasksAnchor();
        }

        public void Dispose()
        {
            contentInfo = null;
        }
        protected abstract ControlDesigner Designer { get; set; }
        protected abstract void DoEmptyAction(ContentDesignerState state);
        protected abstract object GetAttribute(string name, bool ignoreCase);
        protected abstract IHTMLElement HTMLElement { get; }
        protected abstract void RefreshSmartTasksAnchor();
        protected abstract BehaviorRegionManager RegionManager { get; }
        protected abstract void SelectMe(bool needToScrollIntoView);
        protected abstract IWebFormDesignerAccess WebFormDesigner { get; }
    }

    /// <summary>
    /// The designer behaviour of a server control's HTML element: the element behaviour events
    /// (init, content ready, save, detach) and what its subclass fills in.
    /// </summary>
    public abstract class BaseDesignerBehavior : IDisposable, IHtmlControlDesignerBehavior, IBehaviorAccess
    {
        /// <summary>The attribute that carries a control's designer ID in the view's HTML.</summary>
        internal const string WFDIDAttribute = "__designer:wfdid";

        private readonly IWebFormDesignerAccess designer;
        private HtmlControlDesigner controlDesigner;

        protected BaseDesignerBehavior(IWebFormDesignerAccess designer)
        {
            this.designer = designer;
        }

        /// <summary>The web form designer that owns the behaviour.</summary>
        protected IWebFormDesignerAccess BaseDesigner
        {
            get { return designer; }
        }

        protected IDesignerHost DesignerHost
        {
            get { return designer == null ? null : designer.DesignerHost; }
        }

        /// <summary>The designer of the element's control; setting it attaches or detaches the behaviour.</summary>
        public HtmlControlDesigner Designer
        {
            get { return controlDesigner; }
            set
            {
                if (controlDesigner == value)
                {
                    return;
                }
                if (controlDesigner != null)
                {
                    OnDesignerDetached();
                }
                controlDesigner = value;
                if (controlDesigner != null)
                {
                    OnDesignerAttached();
                }
            }
        }

        protected IComponent Component
        {
            get { return controlDesigner == null ? null : controlDesigner.Component; }
        }

        protected Control Control
        {
            get { return Component as Control; }
        }

        /// <summary>The element the control's view lays out in.</summary>
        protected virtual IHTMLElement LayoutElement
        {
            get { return HTMLElement; }
        }

        IHTMLElement IBehaviorAccess.HTMLElement
        {
            get { return HTMLElement; }
        }

        /// <summary>True where the control's designer ID may be written to its view.</summary>
        protected bool CanSetWFDID { get; set; }

        /// <summary>Writes the control's ID to its element as its designer ID.</summary>
        protected void SetWFDID()
        {
            if (CanSetWFDID && HTMLElement != null && Control != null && Control.ID != null)
            {
                HTMLElement.setAttribute(WFDIDAttribute, Control.ID, 0);
            }
        }

        /// <summary>Enters the element in the behaviours found by element, once it is known.</summary>
        protected void InitializeElementStatus()
        {
            BehaviorUtils.Register(HTMLElement, this);
            CanSetWFDID = true;
        }

        public object DesignTimeElement
        {
            get { return HTMLElement; }
        }

        public object GetAttribute(string attribute, bool ignoreCase)
        {
            return HTMLElement == null ? null : HTMLElement.getAttribute(attribute, ignoreCase ? 0 : 1);
        }

        public void SetAttribute(string attribute, object value, bool ignoreCase)
        {
            HTMLElement.setAttribute(attribute, value, ignoreCase ? 0 : 1);
        }

        public void RemoveAttribute(string attribute, bool ignoreCase)
        {
            HTMLElement.removeAttribute(attribute, ignoreCase ? 0 : 1);
        }

        public object GetStyleAttribute(string attribute, bool designTimeOnly, bool ignoreCase)
        {
            IHTMLStyle style = Style(designTimeOnly);
            return style == null ? null : StyleObject(style).getAttribute(attribute, ignoreCase ? 0 : 1);
        }

        public void SetStyleAttribute(string attribute, bool designTimeOnly, object value, bool ignoreCase)
        {
            IHTMLStyle style = Style(designTimeOnly);
            if (style != null)
            {
                style.setAttribute(attribute, value, ignoreCase ? 0 : 1);
            }
        }

        public void RemoveStyleAttribute(string attribute, bool designTimeOnly, bool ignoreCase)
        {
            IHTMLStyle style = Style(designTimeOnly);
            if (style != null)
            {
                style.removeAttribute(attribute, ignoreCase ? 0 : 1);
            }
        }

        /// <summary>The element's style, or its run-time style for what only the designer shows.</summary>
        private IHTMLStyle Style(bool designTimeOnly)
        {
            if (HTMLElement == null)
            {
                return null;
            }
            return designTimeOnly ? ((IHTMLElement2)HTMLElement).runtimeStyle : HTMLElement.style;
        }

        private static IHTMLElement StyleObject(IHTMLStyle style)
        {
            return (IHTMLElement)style;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        protected abstract IHTMLElement HTMLElement { get; }
        protected abstract void ConnectPropertyNotifySink();
        protected abstract void DisconnectPropertyNotifySink();
        protected abstract void RegisterBehaviorSiteNotification(int dwEvent);
        protected abstract void DetachBehavior();

        protected virtual void IElementBehaviorInit()
        {
            ConnectPropertyNotifySink();
        }

        protected virtual void IElementBehaviorNotifyContentReady()
        {
        }

        protected virtual void IElementBehaviorNotifyDocumentContentSave()
        {
        }

        protected virtual void IElementBehaviorNotifyDocumentContextChange()
        {
            if (IsInDocument)
            {
                OnDocumentEnter();
            }
            else
            {
                OnDocumentLeave();
            }
        }

        protected virtual void IElementBehaviorDetach()
        {
            DisconnectPropertyNotifySink();
            DetachBehavior();
        }

        protected virtual ICollection GetNestedControls()
        {
            return new object[0];
        }

        /// <summary>True while the element is in its document.</summary>
        protected bool IsInDocument
        {
            get { return IsElementInDocument(HTMLElement); }
        }

        protected virtual bool IsElementInDocument(IHTMLElement element)
        {
            return element != null && element.document != null;
        }

        /// <summary>True where the element is in that document.</summary>
        protected bool IsElementInDocument(IHTMLElement element, IHTMLDocument document)
        {
            return element != null && document != null && element.document == document;
        }

        protected virtual void OnDocumentEnter()
        {
        }

        protected virtual void OnDocumentLeave()
        {
        }

        protected virtual void SetParent()
        {
        }

        protected virtual void OnDesignerAttached()
        {
        }

        protected virtual void OnDesignerDetached()
        {
        }
    }

    /// <summary>The smart task panel of a control's behaviour.</summary>
    public abstract class BaseSmartTasks : ISmartTasksWindow
    {
        protected BaseSmartTasks(ISmartTasksOwner owner, IControlBehaviorAccess2 behavior)
        {
            Owner = owner;
            Behavior = behavior;
        }

        protected ISmartTasksOwner Owner { get; private set; }
        protected IControlBehaviorAccess2 Behavior { get; private set; }
        protected abstract Font GetStandardFont();
        protected abstract void OnSmartTasksKeyProcessing(bool begin);
        protected abstract bool TranslateAcceleratorAsACmd(Message msg);
    }

    /// <summary>The web form designer, as its behaviours ask it.</summary>
    public interface IWebFormDesignerAccess
    {
        IDesignerHost DesignerHost { get; }
        IDesigner AddToContainer(IContainer container, Control control, string name);
        string AutoIDElement(Control control, IHTMLElement htmlElement);
        string AutoIDElement(IHTMLElement htmlElement);
        IControlBehaviorAccess BehaviorUnderMouse { get; set; }
        Control ControlAdded { get; set; }
        IControlViewAndTagSite CreateDesignerSite();
        ISite CreateDummySite(IDesignerHost host, Control control);
        IDesignerHost CreateMasterDesignerHost();
        IPreserveDirtyState CreatePreserveDirtyState();
        IComponent FindComponentOfViewLinkDocument(IHTMLDocument document);
        IHTMLDocument2 GetDOM();
        IHTMLElement GetElementOfViewLinkDocument(IHTMLDocument document);
        bool InPasteOrDrop { get; }
        bool IsContentPage();
        bool IsElementSelected(IHTMLElement htmlElement);
        bool IsInsideSpecifiedControl(IHTMLElement htmlElement, string controlTag, out IHTMLElement htmlContentControl);
        bool IsLoading { get; }
        bool IsMasterElementInContentPage(IHTMLElement htmlElement);
        bool IsMasterPage();
        IDesignerHost MasterDesignerHost { get; set; }
        IRegisterDirectiveService RegisterDirectiveService { get; }
        void SelectElement(IHTMLElement htmlElement, bool needToScrollIntoView);
        bool ShouldAutoShowSmartTasks(Control control);
    }

    /// <summary>A naming container of the page, as the naming container service finds it.</summary>
    public interface INamingContainerAccess
    {
        IContainer Container { get; }
    }

    /// <summary>The regions of a templated control's view and the template it shows.</summary>
    public interface ITemplateRegionBuilder
    {
        ControlDesigner Designer { get; }
        bool HasTemplates { get; }
        bool InTemplateMode { get; }
        int TemplateGroupIndex { get; }
        int TemplateIndex { get; }
        string GetDesignTimeHtml(DesignerRegionCollection regions);
        void ResizeTemplateFrame(int width, int height);
        void SwitchTemplate(int templateGroupIndex, int templateIndex);
        void SwitchTemplateInternal(int templateGroupIndex, int templateIndex);
    }

    /// <summary>The editable regions of a container control's view.</summary>
    public interface IContainerRegionBuilder
    {
        string GetDesignTimeHtml(DesignerRegionCollection regions);
    }

    /// <summary>
    /// Shows a templated control's templates: the designer's template groups, the one being
    /// edited (none outside template mode), its design-time HTML from the control's designer.
    /// </summary>
    public class TemplateRegionBuilder : ITemplateRegionBuilder
    {
        private readonly IControlBehaviorAccess2 behavior;
        private readonly Font font;
        private int templateGroupIndex = -1;
        private int templateIndex = -1;

        public TemplateRegionBuilder(IControlBehaviorAccess2 behavior, Font font)
        {
            this.behavior = behavior;
            this.font = font;
        }

        public ControlDesigner Designer
        {
            get { return behavior.Designer; }
        }

        public bool HasTemplates
        {
            get { return Designer != null && Designer.TemplateGroups != null && Designer.TemplateGroups.Count > 0; }
        }

        public bool InTemplateMode
        {
            get { return templateGroupIndex >= 0; }
        }

        public int TemplateGroupIndex
        {
            get { return templateGroupIndex; }
        }

        public int TemplateIndex
        {
            get { return templateIndex; }
        }

        public string GetDesignTimeHtml(DesignerRegionCollection regions)
        {
            if (Designer == null)
            {
                return string.Empty;
            }
            return InTemplateMode ? Designer.GetDesignTimeHtml(regions) : Designer.GetDesignTimeHtml();
        }

        public void ResizeTemplateFrame(int width, int height)
        {
        }

        /// <summary>Enters a template (a group of -1 leaves template mode) as an undoable change.</summary>
        public void SwitchTemplate(int templateGroupIndex, int templateIndex)
        {
            ITemplateSwitchAction action = behavior.CreateTemplateSwitchAction(templateGroupIndex, templateIndex, false);
            if (action != null)
            {
                action.Exec();
            }
            else
            {
                SwitchTemplateInternal(templateGroupIndex, templateIndex);
            }
        }

        public void SwitchTemplateInternal(int templateGroupIndex, int templateIndex)
        {
            if (templateGroupIndex >= 0 && templateIndex < 0)
            {
                templateIndex = 0;
            }
            this.templateGroupIndex = templateGroupIndex;
            this.templateIndex = templateGroupIndex < 0 ? -1 : templateIndex;
            behavior.TemplateModeChanged();
        }
    }

    /// <summary>A container control's view: its designer's design-time HTML with its regions.</summary>
    public class ContainerRegionBuilder : IContainerRegionBuilder
    {
        private readonly IControlBehaviorAccess behavior;

        public ContainerRegionBuilder(IControlBehaviorAccess behavior)
        {
            this.behavior = behavior;
        }

        public string GetDesignTimeHtml(DesignerRegionCollection regions)
        {
            return behavior.Designer == null ? string.Empty : behavior.Designer.GetDesignTimeHtml(regions);
        }
    }

    /// <summary>
    /// The designer regions of a control's view: the regions its designer's design-time HTML
    /// names, each marked on the element that shows it and saved back to the control's content.
    /// </summary>
    public class BehaviorRegionManager
    {
        /// <summary>The attribute the designer's HTML marks a region's element with.</summary>
        internal static readonly string RegionAttribute = DesignerRegion.DesignerRegionAttributeName;

        private readonly IControlBehaviorAccess behavior;

        public BehaviorRegionManager(IControlBehaviorAccess behavior)
        {
            this.behavior = behavior;
        }

        /// <summary>The regions of the view the behaviour rendered last (null before it renders).</summary>
        public DesignerRegionCollection Regions { get; set; }

        public bool HasRegions
        {
            get { return RegionCount > 0; }
        }

        public int RegionCount
        {
            get { return Regions == null ? 0 : Regions.Count; }
        }

        public DesignerRegion GetRegionAt(int index)
        {
            return index >= 0 && index < RegionCount ? Regions[index] : null;
        }

        public int GetIndexFromRegion(DesignerRegion region)
        {
            return Regions == null ? -1 : Regions.IndexOf(region);
        }

        public IHTMLElement GetElementFromRegionIndex(int index)
        {
            return behavior.GetElementFromRegionIndex(index);
        }

        /// <summary>The region an element shows, by the index its region attribute holds.</summary>
        public DesignerRegion GetRegionFromElement(IHTMLElement element)
        {
            object index = element == null ? null : element.getAttribute(RegionAttribute, 0);
            int i;
            return index != null && int.TryParse(index.ToString(), out i) ? GetRegionAt(i) : null;
        }

        /// <summary>The element below parent (itself included) that shows the region of that index.</summary>
        public IHTMLElement SearchSubtreeForRegion(IHTMLElement parent, int index)
        {
            if (parent == null)
            {
                return null;
            }
            object mark = parent.getAttribute(RegionAttribute, 0);
            if (mark != null && mark.ToString() == index.ToString())
            {
                return parent;
            }
            for (IHTMLDOMNode child = ((IHTMLDOMNode)parent).firstChild; child != null; child = child.nextSibling)
            {
                IHTMLElement found = SearchSubtreeForRegion(child as IHTMLElement, index);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>The designer's HTML as it is: its regions' elements carry their region attribute.</summary>
        public string InjectRegionMarkersInDTH(string designTimeHtml)
        {
            return designTimeHtml;
        }

        public string GetRegionContent(DesignerRegion region)
        {
            EditableDesignerRegion editable = region as EditableDesignerRegion;
            return editable == null ? null : editable.Content;
        }

        public void SetRegionContent(DesignerRegion region, string oldContent, string content)
        {
            EditableDesignerRegion editable = region as EditableDesignerRegion;
            if (editable != null && oldContent != content)
            {
                editable.Content = content;
            }
        }

        /// <summary>Saves an editable region's element content to its region.</summary>
        public void SaveRegion(int index)
        {
            EditableDesignerRegion editable = GetRegionAt(index) as EditableDesignerRegion;
            IHTMLElement element = GetElementFromRegionIndex(index);
            if (editable != null && element != null)
            {
                SetRegionContent(editable, editable.Content, ErrorControlMarkup(element.innerHTML));
            }
        }

        public void SaveRegion(DesignerRegion region)
        {
            SaveRegion(GetIndexFromRegion(region));
        }

        public void SaveAllRegions()
        {
            for (int i = 0; i < RegionCount; i++)
            {
                SaveRegion(i);
            }
        }

        private static string ErrorControlMarkup(string html)
        {
            return Elrevia.Studio.AspHost.ErrorControl.CleanBorlTags(html);
        }

        /// <summary>Marks a region's element: its index, title, and whether it may be edited.</summary>
        public void SetEditableRegionAttributes(IHTMLElement element, int index, string content, string title,
            bool contentFrozen, bool contentEditable, bool highlight, bool serverControlsOnly)
        {
            element.setAttribute(RegionAttribute, index.ToString(), 0);
            element.setAttribute("title", title, 0);
            element.setAttribute("contentEditable", contentEditable && !contentFrozen ? "true" : "false", 0);
            if (content != null)
            {
                element.innerHTML = content;
            }
        }
    }

    /// <summary>The regions of a content control: its one region, the content.</summary>
    public class ContentBehaviorRegionManager : BehaviorRegionManager
    {
        public ContentBehaviorRegionManager(IControlBehaviorAccess behavior) : base(behavior)
        {
        }
    }

    /// <summary>What a content control shows: the master's default content or the page's own.</summary>
    public abstract class BaseContentControlInfo
    {
        public bool Nested { get; set; }
        public ContentDesignerState State { get; set; }
    }

    public interface ISmartTasksOwner
    {
        void CloseSmartTasks();
    }

    public interface ISmartTasksWindow
    {
    }

    /// <summary>The glyph beside a selected control that opens its smart task panel.</summary>
    public interface ISmartTasksAnchor
    {
        bool Visible { get; set; }
        bool UnderMouse { get; }
        Font SmartTasksFont { get; }
        void Show();
        void MakeVisible();
        void ShowSmartTasks();
        void DelayShowSmartTasks();
        void RefreshSmartTasks();
        bool IsSmartTasksActive();
        bool IsSmartTasksVisible();
        void UpdateOwnerWindow();
        void UpdatePosition();
    }

    /// <summary>
    /// A control's smart task anchor: shown, and its panel made by the behaviour's window factory.
    /// The glyph itself is drawn over the HTML engine's view, which is not here.
    /// </summary>
    public class SmartTasksAnchor : ISmartTasksAnchor, ISmartTasksOwner
    {
        private readonly IControlBehaviorAccess2 behavior;
        private ISmartTasksWindow window;

        public SmartTasksAnchor(IControlBehaviorAccess2 behavior)
        {
            this.behavior = behavior;
        }

        public bool Visible { get; set; }
        public bool UnderMouse { get { return false; } }
        public Font SmartTasksFont { get { return behavior.SmartTasksFont; } }

        public void Show()
        {
            Visible = true;
        }

        public void MakeVisible()
        {
            Visible = true;
        }

        public void ShowSmartTasks()
        {
            if (window == null && behavior.SmartTasksWindowFactory != null)
            {
                window = behavior.SmartTasksWindowFactory.CreateSmartTasksWindow(this);
                behavior.OnShowSmartTasks();
            }
        }

        public void DelayShowSmartTasks()
        {
            ShowSmartTasks();
        }

        public void RefreshSmartTasks()
        {
        }

        public bool IsSmartTasksActive()
        {
            return window != null;
        }

        public bool IsSmartTasksVisible()
        {
            return window != null;
        }

        public void UpdateOwnerWindow()
        {
        }

        public void UpdatePosition()
        {
        }

        public void CloseSmartTasks()
        {
            if (window != null)
            {
                window = null;
                behavior.OnCloseSmartTasksAnchor();
            }
        }
    }

    /// <summary>The keyboard messages the smart task panel takes.</summary>
    public static class SmartTasksHelper
    {
        public static class SafeNativeMethods
        {
            public const int WM_KEYDOWN = 0x100;
        }
    }

    public interface IPreserveDirtyState
    {
    }

    public interface IUndoTransaction
    {
    }

    public interface IUndoAction
    {
    }

    /// <summary>The site of a control's designer, through which its view and tag are reached.</summary>
    public interface IControlViewAndTagSite
    {
        IHtmlControlDesignerBehavior Behavior { get; set; }
        bool DesignTimeHtmlRequiresLoadComplete { get; }
        ViewFlags ViewFlags { get; }
        void FireClickHandler(DesignerRegion region, Point location);
    }

    public interface IControlBehaviorAccessEventSink
    {
    }

    /// <summary>An element's markup as the web form designer reads it.</summary>
    public static class HTMLElementWrapper
    {
        /// <summary>A web control's element is one whose tag has a prefix (asp:Button ...).</summary>
        public static bool GetIsWebControl(IHTMLElement element)
        {
            IHTMLElement2 element2 = element as IHTMLElement2;
            string scope = element2 == null ? null : element2.scopeName;
            return !string.IsNullOrEmpty(scope) && !string.Equals(scope, "HTML", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Clips a rectangle to the document's view (the HTML engine's, which is not here).</summary>
        public static void ClipClientRect(IHTMLDocument document, IHTMLRect rect)
        {
        }

        public static void BeginDesignTimeHtmlPreparation(IHTMLElement element)
        {
        }

        public static void EndDesignTimeHtmlPreparation(IHTMLElement element)
        {
        }
    }

    /// <summary>The designer helpers that the behaviours call.</summary>
    public static class WebFormDesignerUtils
    {
        /// <summary>The markup files load through the new (CodeDom serializer) designer loaders.</summary>
        public static bool UseNewDesignerLoader
        {
            get { return true; }
        }

        /// <summary>
        /// The web form designer's type, whose assembly (Microsoft.VisualStudio.Web) holds the
        /// serializers the type resolver is told of. That library's stand-in (stubs/VisualStudioWeb)
        /// holds only the serializers, so the page serializer stands for it.
        /// </summary>
        public static Type WebFormDesignerType
        {
            get { return typeof(Microsoft.VisualStudio.Web.WebForms.WebFormCodeDomSerializer); }
        }

        /// <summary>The designer of a container's component of that name.</summary>
        public static IDesigner GetDesigner(IDesignerHost host, IContainer container, string name)
        {
            IComponent component = container == null ? null : container.Components[name];
            return component == null ? null : host.GetDesigner(component);
        }

        /// <summary>Creates (or shows) the handler of a control's event through the host's event binding.</summary>
        public static void CreateEvent(IDesignerHost host, Control control, string handlerName, EventDescriptor eventDescriptor, bool showCode)
        {
            IEventBindingService events = (IEventBindingService)host.GetService(typeof(IEventBindingService));
            if (events == null)
            {
                return;
            }
            PropertyDescriptor property = events.GetEventProperty(eventDescriptor);
            string name = property.GetValue(control) as string;
            if (string.IsNullOrEmpty(name))
            {
                name = handlerName ?? events.CreateUniqueMethodName(control, eventDescriptor);
                property.SetValue(control, name);
            }
            if (showCode)
            {
                events.ShowCode(control, eventDescriptor);
            }
        }
    }
}

namespace Elrevia.Studio.AspDesigner.Mshtml
{
    using Elrevia.mshtml;

    /// <summary>The HTML engine's markup services on a document (a COM interface of the engine).</summary>
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMarkupServices
    {
        void CreateMarkupPointer(IMarkupPointer[] pointer);
        void ParseString(string html, int flags, IMarkupContainer[] container, IMarkupPointer start, IMarkupPointer end);
        void Remove(IMarkupPointer start, IMarkupPointer end);
    }
}
