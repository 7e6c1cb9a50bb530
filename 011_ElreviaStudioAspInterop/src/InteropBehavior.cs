/*
 * Connects one server-control element on an MSHTML design surface to its ASP.NET control designer,
 * and shows the designer's output in the element's view link. When the element becomes ready in
 * the document, the content handler creates the control and its designer through the designer
 * creator. OnDesignerCreated then picks a template or container region builder, and UpdateView
 * renders design-time HTML through GetDesignTimeHtml into the view link. After each render,
 * runtime display, margins and width are set on the host element, and width changes spread outward
 * to containing controls. A smart-tasks anchor is shown on mouse enter and selection and is
 * released on document leave. Nested classes adapt verbs, auto formats, template groups and undo
 * actions to host interfaces, and all of them share the region manager, the view-update block
 * counter and the anchor.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;

using Elrevia.Studio.AspDesigner;
using Elrevia.Studio.Host;
using Elrevia.Studio.ToolsAPI;
using mshtml = Elrevia.mshtml;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using Microsoft.VisualStudio.Web.WebForms;
using System.ComponentModel;
using System.Runtime.InteropServices;


namespace Elrevia.Studio.AspInterop
{
    /// <summary>
    /// Most explicit interface members forward to a private member of the same name, so host code
    /// and nested helpers reach one implementation whichever interface they hold.
    /// </summary>
    internal class InteropBehavior : BaseInteropBehavior, Elrevia.Studio.AspHost.IAspInteropBehavior, IControlDesignerBehavior, IControlDesignerTag, IControlDesignerView, IControlBehaviorAccess2, IControlBehaviorAccess, IHTMLBehaviorAccess
    {	
        private static System.Diagnostics.TraceSwitch traceSwitch
            = new System.Diagnostics.TraceSwitch("InteropBehavior", "InteropBehavior Trace Ability");

        #region Fields

        /// <summary>
        /// Shared by every instance and read-and-incremented in the constructor, so the first
        /// behavior gets ID 0, the next 1, and so on; InstanceID exposes the value.
        /// </summary>
        private static int instanceIDCounter = 0;
        /// <summary>
        /// When true, each placeholder written instead of real design-time HTML carries a text
        /// marker (emptydiv1, emptydiv2 or emptydiv3) so the code path that produced it can be seen
        /// on the surface; when false the placeholder is an empty DIV.
        /// </summary>
        private static bool showEmptyDivs = false;
        /// <summary>
        /// Appended to the emptydiv3 marker and incremented on each use, so consecutive deferred
        /// renders produce distinct markers such as emptydiv3_1 and emptydiv3_2.
        /// </summary>
        private static int counter = 1;
        /// <summary>
        /// When false, RenderDesignTimeHtmlUndo short-circuits before calling UpdateStyleOnly and
        /// replaces the whole view on every render of a WebControl.
        /// </summary>
        private static bool useUpdateStyleOnly = false;
        /// <summary>
        /// Assigned to the runtime display style by UpdateElementBlockStyle; UpdateRuntimeWidth
        /// only measures and pads the width when the display equals blockDisplayValue, compared
        /// case-insensitively.
        /// </summary>
        private static string inlineBlockDisplayValue = "inline-block";
        private static string blockDisplayValue = "block";
        /// <summary>
        /// Starting value of runtimeWidthPadding: the number of pixels added to the measured layout
        /// width before it is written to the runtime style.
        /// </summary>
        private static int defaultPadding = 1;

        private IDesignerHost designerHost;
        /// <summary>
        /// Re-entry guard for OnContentSave; set on entry and cleared in a finally block, so a
        /// nested save notification returns at once.
        /// </summary>
        private bool inContentSave;
        /// <summary>
        /// Raw switch behind the AllowResize property; the property also consults the designer, so
        /// this field alone does not decide resizing.
        /// </summary>
        private bool allowResize;
        /// <summary>
        /// Re-entry guard for OnResize, because OnControlResize writes to the element's style and
        /// can raise another resize notification.
        /// </summary>
        private bool fInResize;
        /// <summary>
        /// Pixel and unit sizes captured in OnResizeStart and cleared in OnResizeEnd;
        /// OnControlResize compares the dragged size with them to detect a return to the starting
        /// size.
        /// </summary>
        private Unit pxHeightOrig;
        private Unit pxWidthOrig;
        private Unit unitHeightOrig;
        private Unit unitWidthOrig;
        /// <summary>
        /// Cached on first use by the CodeDomIdentifiers property; stays null until an ID check on
        /// a template-mode child needs it.
        /// </summary>
        private ICodeDomIdentifiers codeDomIdentifiers;
        private int instanceID;
        private BaseControlDesignerCreator _controlDesignerCreator;
        private BaseBehaviorContentHandler _behaviorContentHandler;
        private AbstractControlBehaviorParentManager _baseBehaviorParentManager;
        private RegisterForDirtyRange _registerForDirtyRange;
        /// <summary>
        /// Set from scratch by GetDesignTimeHtml on every render, from the types of the regions the
        /// designer returned; IsFrozen, RegionEditing and the Frozen flag are all derived from
        /// them.
        /// </summary>
        private bool hasEditableRegions;
        private bool hasClickableRegions;
        /// <summary>
        /// Nesting depth of BlockViewUpdates calls; UpdateView does nothing while it is above zero.
        /// </summary>
        private int _blockViewUpdatesCount;
        /// <summary>
        /// Dirty flag written through IControlDesignerTag.SetDirty or
        /// IControlBehaviorAccess.ControlIsDirty and reported back through IsDirty and the content
        /// handler.
        /// </summary>
        private bool controlIsDirty;
        /// <summary>
        /// The behavior that was under the mouse before this one took over; HandleMouseLeave hands
        /// the under-mouse role back to it, giving one level of nesting.
        /// </summary>
        private IControlBehaviorAccess _parentBehaviorUnderMouse;
        private ISmartTasksAnchor smartTasksAnchor;
        private bool isSelected;
        private BehaviorBaseDesigner behaviorBaseDesigner;
        /// <summary>
        /// Created lazily by the RegionManager property; code in this class that may run before
        /// that property is read should use the property and not the field.
        /// </summary>
        private BehaviorRegionManager regionManager;
        private bool noLongerInUse;
        /// <summary>
        /// At most one builder is created, by OnDesignerCreated: the template builder for
        /// template-editing designers, otherwise possibly the container builder.
        /// ReleaseControlState clears both when the element leaves the document.
        /// </summary>
        private ITemplateRegionBuilder templateRegionBuilder;
        private ContainerRegionBuilder containerRegionBuilder;
        /// <summary>
        /// Design-time HTML from the last GetDesignTimeHtml call, stored before region markers are
        /// injected, and returned by the DesignTimeHtml getter.
        /// </summary>
        private string designTimeHtml = string.Empty;
        /// <summary>
        /// Width of the WebControl captured on each render and reported as
        /// DefaultWidthForTemplateView.
        /// </summary>
        private Unit widthForTemplateView = new Unit(0);
        /// <summary>
        /// HTML shown instead of a rendering when no designer could be created; filled by the
        /// content handler's CreateErrorControl.
        /// </summary>
        private string _errorDesignTimeHtml = string.Empty;
        /// <summary>
        /// Extra pixels added to the measured width; a contained control's behavior raises this
        /// through UpdateRuntimeWidthPadding so a container ends up wider than its content.
        /// </summary>
        private int runtimeWidthPadding = defaultPadding;
        /// <summary>
        /// Gate for HandleMouseEnterDirect: the smart-tasks anchor is shown on mouse enter only
        /// while this is true.
        /// </summary>
        private bool _fControlVisible = true;

        #endregion

        /// <summary>
        /// Resizing starts enabled, and each instance takes the next value of the shared instance
        /// counter.
        /// </summary>
        public InteropBehavior(IDesignerHost designerHost): base(designerHost)
        {
            this.designerHost = designerHost;
            allowResize = true;
            instanceID = instanceIDCounter++;
        }

        /// <summary>
        /// True when there is nothing to click and nothing to edit. For example, one editable
        /// region with CanEditRegions true gives false; one editable region with CanEditRegions
        /// false and no clickable region gives true.
        /// </summary>
        private bool IsFrozen
        {
            get
            {
                return (hasEditableRegions == false || CanEditRegions == false) &&
                        hasClickableRegions == false;
            }
        }

        /// <summary>
        /// The display name is the server ID, or the tag name when the ID is null or empty. Header,
        /// name and message are HTML-encoded before they fill placeholders {0}, {1} and {2} of
        /// ErrorDesignTimeHtmlTemplate.
        /// </summary>
        protected string FormatControlErrorMessage(string tagName, string serverID, string errorMessage) {
            string header = Elrevia.Studio.AspDesigner.AspDesignerResources.GetString("strErrorCreatingControl");
            // For example, tag "asp:Button" with server ID "" shows "asp:Button", while the same
            // tag with ID "Button1" shows "Button1".
            string displayId = serverID == null || serverID.Length == 0 ?
                tagName : serverID;
            string specificErrorMessage = displayId + ":" + errorMessage;
            object[] args = new object[] { 
                System.Web.HttpUtility.HtmlEncode(header),
                System.Web.HttpUtility.HtmlEncode(displayId),
                System.Web.HttpUtility.HtmlEncode(errorMessage)
            };
            // The invariant culture keeps the formatting of the template independent of the
            // current UI culture.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, ErrorDesignTimeHtmlTemplate, args);

        }

        /// <summary>
        /// Region editing needs editable regions and a CanEditRegions override that allows them; a
        /// subclass returning false turns all regions read-only.
        /// </summary>
        private bool RegionEditing
        {
            get
            {
                return hasEditableRegions && CanEditRegions;
            }
        }

        /// <summary>
        /// A missing designer counts as read-only. Note that OnContentSave also requires the
        /// designer to be a ControlDesigner, so for it this means a designer whose ReadOnly is
        /// true.
        /// </summary>
        private bool IsReadOnly
        {
            get
            {
                // Designers that are not ControlDesigner instances cannot report ReadOnly and
                // count as editable.
                return Designer == null || ( Designer is System.Web.UI.Design.ControlDesigner && ((System.Web.UI.Design.ControlDesigner)Designer).ReadOnly );
            }
        }

        private bool HasVerbs
        {
            get
            {
                return Designer != null && Designer.Verbs != null && Designer.Verbs.Count > 0;
            }
        }

        /// <summary>
        /// Template mode needs both a builder that has templates and a builder that reports it is
        /// currently showing one.
        /// </summary>
        private bool InTemplateMode
        {
            get
            {
                return IsTemplateControl && ( templateRegionBuilder != null && templateRegionBuilder.InTemplateMode );
            }
        }

        private bool IsTemplateControl
        {
            get
            {
                return templateRegionBuilder != null && templateRegionBuilder.HasTemplates;
            }
        }

        /// <summary>
        /// Clearing the selection first makes the second call a real change even when the component
        /// was already selected, so selection listeners see it selected anew.
        /// </summary>
        internal static void ReselectComponent(IDesignerHost designerHost, object component)
        {
            ISelectionService selectionService = (ISelectionService)designerHost.GetService(typeof(ISelectionService));
            selectionService.SetSelectedComponents(new object[0], SelectionTypes.Replace);
            selectionService.SetSelectedComponents(new object[] { component }, SelectionTypes.Replace);
        }

        /// <summary>
        /// Only WebControl exposes style properties; UpdateWebControl disables absolute positioning
        /// for controls where this is false.
        /// </summary>
        private bool HasStyleProperty(Control control)
        {
            return control is WebControl;
        }

        #region Virtual Fields

        /// <summary>
        /// Grey dialog-style box: {0} is the header in bold red, followed by " - " and {1}, the
        /// control name; {2}, the error message, sits on its own row.
        /// </summary>
        private static string ErrorDesignTimeHtmlTemplate =
       @"<table cellpadding=""4"" cellspacing=""0"" style=""font: messagebox; color: buttontext; background-color: buttonface; border: solid 1px; border-top-color: buttonhighlight; border-left-color: buttonhighlight; border-bottom-color: buttonshadow; border-right-color: buttonshadow"">
                <tr><td nowrap><span style=""font-weight: bold; color: red"">{0}</span> - {1}</td></tr>
                <tr><td>{2}</td></tr>
              </table>";
        #endregion

        #region Controllers

        /// <summary>
        /// Maps the host's index-based verb interface onto a DesignerVerbCollection. The verb list
        /// is fetched once, at construction, through the virtual GetVerbs.
        /// </summary>
        private class BaseInteropDesignerVerbs : Elrevia.Studio.AspHost.IAspInteropTemplateEditingVerbs
        {
            #region Virtual Methods
            public BaseInteropDesignerVerbs(HtmlControlDesigner designer, InteropBehavior interopBehavior) {
                this.designer = designer;
                // GetVerbs runs inside this base constructor, so an override runs before its own
                // class's constructor body and must not rely on fields that body sets.
                verbs = GetVerbs(designer);

            }
            protected virtual DesignerVerbCollection GetVerbs(HtmlControlDesigner designer) {
                // The base class has no verbs, so Count reports 0.
                return null;
            }
            /// <summary>
            /// Invokes the verb at the given index; the index comes from the host and must lie
            /// within Count.
            /// </summary>
            protected virtual void CommandClicked(int index) {
                verbs[index].Invoke();
            }
            #endregion

            #region Fields
            private DesignerVerbCollection verbs;
            protected HtmlControlDesigner designer;

            #endregion

            #region IInteropDesignerVerbs
            int Elrevia.Studio.AspHost.IAspInteropTemplateEditingVerbs.Count {
                get {
                    // A null collection reports zero verbs, so the host shows none.
                    return verbs == null ? 0 : verbs.Count;
                }
            }
            string Elrevia.Studio.AspHost.IAspInteropTemplateEditingVerbs.GetCommand(int index) {
                return verbs[index].Text;
            }
            bool Elrevia.Studio.AspHost.IAspInteropTemplateEditingVerbs.GetEnabled(int index) {
                return verbs[index].Enabled;
            }
            bool Elrevia.Studio.AspHost.IAspInteropTemplateEditingVerbs.GetChecked(int index) {
                return verbs[index].Checked;
            }
            bool Elrevia.Studio.AspHost.IAspInteropTemplateEditingVerbs.GetVisible(int index) {
                return verbs[index].Visible;
            }
            void Elrevia.Studio.AspHost.IAspInteropTemplateEditingVerbs.CommandClicked(int index) {
                CommandClicked(index);
            }
            #endregion
        }

        /// <summary>
        /// Exposes the designer's own Verbs collection to the host.
        /// </summary>
        private class InteropDesignerVerbs : BaseInteropDesignerVerbs {
            public InteropDesignerVerbs(HtmlControlDesigner designer, InteropBehavior interopBehavior) : base(designer, interopBehavior) { }

            protected override DesignerVerbCollection GetVerbs(HtmlControlDesigner designer) {
                return designer.Verbs;
            }

        }

        /// <summary>
        /// Adapts template-editing commands; it keeps the template builder so that it can check the
        /// mode before a command runs.
        /// </summary>
        private class InteropTemplateEditingVerbs : BaseInteropDesignerVerbs {
            private ITemplateRegionBuilder templateRegionBuilder;
            public InteropTemplateEditingVerbs(HtmlControlDesigner designer, ITemplateRegionBuilder templateRegionBuilder, InteropBehavior interopBehavior) : base(designer, interopBehavior) {
                this.templateRegionBuilder = templateRegionBuilder;
            }
            protected override DesignerVerbCollection GetVerbs(HtmlControlDesigner designer) {
                return null;
            }
            protected override void CommandClicked(int index) {
                // Read before the command runs, because the command can switch the control into or
                // out of template mode.
                bool fInTemplateMode = templateRegionBuilder.InTemplateMode;
                base.CommandClicked(index);
                mshtml.IHTMLElement htmlElement = (mshtml.IHTMLElement)designer.Behavior.DesignTimeElement;
                string content = htmlElement.innerHTML;

                //Re-Selecting the component
                if (!fInTemplateMode) {
                    IDesignerHost designerHost = (IDesignerHost)designer.Component.Site.GetService(typeof(IDesignerHost));
                    ReselectComponent(designerHost, designer.Component);
                }
            }
        }


        /// <summary>
        /// Adapts the designer's AutoFormats to the host's index-based interface; every member
        /// indexes controlDesigner.AutoFormats directly.
        /// </summary>
        private class InteropDesignerAutoFormats : Elrevia.Studio.AspHost.IAspInteropAutoFormats
        {
            #region Constructor

            public InteropDesignerAutoFormats(ControlDesigner designer, InteropBehavior interopBehavior)
            {
                this.controlDesigner = designer;
            }
            #endregion

            #region AspInteropAutoFormats Members

            //IAspInteropAutoFormats.
            int Elrevia.Studio.AspHost.IAspInteropAutoFormats.Count {
                get {
                    return controlDesigner.AutoFormats.Count;
                }
            }
            //IAspInteropAutoFormats.
            string Elrevia.Studio.AspHost.IAspInteropAutoFormats.GetName(int index)
            {
                DesignerAutoFormat format = controlDesigner.AutoFormats[index];

                return format.Name;
            }
            //IAspInteropAutoFormats.
            void Elrevia.Studio.AspHost.IAspInteropAutoFormats.Apply(int index)
            {
                Control control = controlDesigner.Component as Control;

                // Use InvokeTransactedChange to call the change callback. This will cause the correct change notifications to be sent and will cause the change to be undoable.
                
                ControlDesigner.InvokeTransactedChange(control, new TransactedChangeCallback(ApplyFormatCallback), index, "AutoFormatTransactionDescription");            
            }
            //IAspInteropAutoFormats.

            string Elrevia.Studio.AspHost.IAspInteropAutoFormats.GetPreview(int index)
            {
                string preview = string.Empty;
                Control hostControl = controlDesigner.Component as Control;
                DesignerAutoFormat format = controlDesigner.AutoFormats[index];

                // Create a design time instance of the control, and cut it from its parent.

                Control toBeFormattedControl = format.GetPreviewControl(hostControl);

                try
                {
                    // Apply the designer's format to the control
                    format.Apply(toBeFormattedControl);

                    // Set the owner control to the control being designed so that the control can override properties with its defaults.
                    ((IControlDesignerAccessor)toBeFormattedControl).SetOwnerControl(hostControl);

                    // Then set the designer's viewcontrol to it.
                    controlDesigner.ViewControl = toBeFormattedControl;

                    // Then get the designtimehtml from the designer.
                    preview = controlDesigner.GetDesignTimeHtml();

                    // Removes one "position: ...;" declaration from each style attribute, matched
                    // case-insensitively. For example, style="position: absolute;color:red"
                    // becomes style="color:red", so the preview stays in normal flow.
                    preview = System.Text.RegularExpressions.Regex.Replace(preview, @"(style=""[^""]*)([pP][Oo][Ss][Ii][Tt][Ii][Oo][Nn][ ]*:" +
                        @"[a-zA-Z ]*;)([^""]*"")", "$1$3");
                    // Lastly clean up the viewcontrol - tells the designer/behavior that the designtimehtml throught the ViewControl property is now invalid.
                    controlDesigner.ViewControlCreated = false;


                }
                catch (Exception ex)
                {
                    // Any failure while formatting or rendering yields a localized message plus
                    // the exception text instead of preview HTML, so the caller still gets a
                    // string.
                    preview = AspDesignerResources.GetString("strCouldNotGeneratePreviewError")
                                        + ": " + ex.Message;
                }

                return preview;
            }
            #endregion
            #region Private Methods
            /// <summary>
            /// Runs inside the transaction opened by Apply; it reapplies the chosen format to the
            /// real control and notifies the designer, and returning true commits the change.
            /// </summary>
            bool ApplyFormatCallback(object context) {
                int index = (int)context;

                // Apply the formatting

                DesignerAutoFormat format = controlDesigner.AutoFormats[index];

                format.Apply(controlDesigner.Component as Control);

                // Tell the designer
                controlDesigner.OnAutoFormatApplied(format);

                return true;
            }
            #endregion
            #region Fields
            private ControlDesigner controlDesigner;
            #endregion
        }
        /// <summary>
        /// Adapts the designer's template groups; the group list is read from the builder's
        /// designer on every call, so it follows the designer's current state.
        /// </summary>
        private class InteropDesignerTemplateGroups : Elrevia.Studio.AspHost.IAspInteropTemplateGroups
        {
            public InteropDesignerTemplateGroups(ITemplateRegionBuilder templateRegionBuilder)
            {
                this.templateRegionBuilder = templateRegionBuilder;
            }

            public int Count
            {
                get
                {
                    TemplateGroupCollection groups = templateRegionBuilder.Designer.TemplateGroups;
                    return groups.Count;
                }
            }
            public string GetName(int index)
            {
                TemplateGroupCollection groups = templateRegionBuilder.Designer.TemplateGroups;
                // Every ampersand is removed from the group name, so "&Item Templates" is shown as
                // "Item Templates".
                return groups[index].GroupName.Replace("&", string.Empty);
            }
            public void Edit(int index)
            {
                // Switches to the given group with -1 as the template index; ExitTemplateMode
                // passes -1 for both arguments to leave template mode.
                templateRegionBuilder.SwitchTemplate(index, -1);
            }
            private ITemplateRegionBuilder templateRegionBuilder;
        }
        /// <summary>
        /// Supplies the host-specific hooks the shared designer creator needs; most members forward
        /// to the owning behavior's WebFormDesigner.
        /// </summary>
        private class InteropControlDesignerCreator : BaseControlDesignerCreator
        {
            public InteropControlDesignerCreator(InteropBehavior interopBehavior)
            {
                _interopBehavior = interopBehavior;
            }

            protected override WebFormsRootDesigner RootDesigner {
                get {
                    return (WebFormsRootDesigner)_interopBehavior.WebFormDesigner;
                }
            }
            protected override void AddTagViewDesignModeState(Control control, ControlDesigner designer, mshtml.IHTMLElement htmlElement) {
                BehaviorUtils.AddTagViewDesignModeState(control, designer, htmlElement, _interopBehavior.WebFormDesigner);
            }
            protected override IDesigner AddToContainer(IContainer container, Control control, string name) {
                return _interopBehavior.WebFormDesigner.AddToContainer(container, control, name);
            }
            protected override void AttachHTMLControlBehavior(IContainer container, string serverID, mshtml.IHTMLElement2 htmlElement2) {
            }
            protected override void PrepareParserControlText(ref string parseControlText) {
                // Control text is passed through ErrorControl.CleanBorlTags before parsing; the
                // same cleaning is applied to content returned by GetContent and GetOuterContent.
                parseControlText = Elrevia.Studio.AspHost.ErrorControl.CleanBorlTags(parseControlText);
            }
            protected override Control ControlAdded {
                get {
                    return _interopBehavior.WebFormDesigner.ControlAdded;
                }
                set {
                    _interopBehavior.WebFormDesigner.ControlAdded = value;
                }
            }
            protected override IControlViewAndTagSite CreateDesignerSite() {
                return _interopBehavior.WebFormDesigner.CreateDesignerSite();
            }
            protected override ISite CreateDummySite(IDesignerHost host, Control control) {
                return _interopBehavior.WebFormDesigner.CreateDummySite(host, control);
            }
            protected override IDesignerHost CreateMasterDesignerHost() {
                return _interopBehavior.WebFormDesigner.CreateMasterDesignerHost();
            }
            protected override IDesignerHost DesignerHost {
                get {
                    return _interopBehavior.DesignerHost;
                }
            }
            protected override IDesigner GetDesigner(IDesignerHost host, IContainer container, string name) {
                return WebFormDesignerUtils.GetDesigner(host, container, name);
            }
            /// <summary>
            /// Resolves the naming container that owns the element, so the new control is added to
            /// that container and not to the page root.
            /// </summary>
            protected override IContainer GetElementContainer(IDesignerHost designerHost, mshtml.IHTMLElement htmlElement) {
                IWebDesignerNamingContainerService nms = designerHost.GetService(typeof(IWebDesignerNamingContainerService)) as IWebDesignerNamingContainerService;
                INamingContainerAccess namingContainer = nms.GetNamingContainer(htmlElement);
                return namingContainer.Container;

            }
            protected override bool IsContentPage() {
                return _interopBehavior.WebFormDesigner.IsContentPage();
            }
            protected override bool IsErrorControlElement(mshtml.IHTMLElement htmlElement) {
                return _interopBehavior.IsErrorControlElement(htmlElement);

            }
            protected override bool IsInsideSpecifiedControl(mshtml.IHTMLElement htmlElement, string controlTag, out mshtml.IHTMLElement htmlContentControl) {
                return _interopBehavior.WebFormDesigner.IsInsideSpecifiedControl(htmlElement, controlTag, out htmlContentControl);
            }
            protected override bool IsLoading {
                get {
                    return _interopBehavior.WebFormDesigner.IsLoading;
                }
            }
            protected override bool IsMasterElementInContentPage(mshtml.IHTMLElement htmlElement) {
                return _interopBehavior.WebFormDesigner.IsMasterElementInContentPage(htmlElement);

            }
            protected override bool IsMasterPage() {
                return _interopBehavior.WebFormDesigner.IsMasterPage();

            }
            protected override IDesignerHost MasterDesignerHost {
                get {
                    return _interopBehavior.WebFormDesigner.MasterDesignerHost;
                }
                set {
                    _interopBehavior.WebFormDesigner.MasterDesignerHost = value;
                }
            }
            protected override void OnControlCreated(Control control, mshtml.IHTMLElement htmlElement) {
            }
            protected override IRegisterDirectiveService RegisterDirectiveService {
                get {
                    return _interopBehavior.WebFormDesigner.RegisterDirectiveService;
                }
            }
            private InteropBehavior _interopBehavior;
        }
        /// <summary>
        /// Provides the shared content handler with this behavior's state and operations; most
        /// members forward straight to the owning InteropBehavior.
        /// </summary>
        protected class InteropBehaviorContentHandler : BaseBehaviorContentHandler
        {
            public InteropBehaviorContentHandler(InteropBehavior identityBehavior) {
                _interopBehavior = identityBehavior;
            }
            /// <summary>
            /// Undo is treated as read-only for controls without a template region builder.
            /// </summary>
            protected override bool IsReadOnlyForUndo {
                get {
                    return _interopBehavior.templateRegionBuilder == null;
                }
            }
            protected override BehaviorRegionManager RegionManager {
                get {
                    return _interopBehavior.RegionManager;
                }
            }
            protected override IDisposable ShowCreatingControlMessage(string serverID)
            {
                // Returns null, so no "creating control" message is shown while a control is
                // created.
                return null;
            }
            protected override mshtml.IHTMLElement HTMLElement {
                get {
                    return _interopBehavior.HTMLElement;
                }
            }
            protected override bool InUndoOperation() {
                return _interopBehavior.BehaviorBaseDesignerObject.InUndoOperation();
            }
            protected override void ReleaseControlState() {
                _interopBehavior.ReleaseControlState();
            }
            protected override bool IsMasterElementInContentPage(mshtml.IHTMLElement htmlElement) {
                return _interopBehavior.IsMasterElementInContentPage(htmlElement);

            }
            protected override bool IsInReadOnlyRegion() {
                return _interopBehavior.IsInReadOnlyRegion();
            }
            protected override object GetAttribute(string name, bool ignoreCase) {
                return _interopBehavior.GetAttribute(name, ignoreCase);
            }
            protected override void RemoveAttribute(string name, bool ignoreCase) {
                _interopBehavior.RemoveAttribute(name, ignoreCase);
            }
            protected override bool IsLoadingInternal {
                get {
                    return _interopBehavior.WebFormDesigner.IsLoading;
                }
            }
            /// <summary>
            /// Elements get automatic IDs only while content is being pasted or dropped; otherwise
            /// their IDs are left untouched.
            /// </summary>
            protected override bool ShouldAutoIDElement(mshtml.IHTMLElement htmlElement) {
                if (_interopBehavior.InPasteOrDrop)
                {
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Reads the element's id attribute and keeps it unless IsNewIDNeeded rejects it. For
            /// example, pasting a second "Button1" next to an existing one, or an element with no
            /// id, gets a fresh ID from the designer.
            /// </summary>
            protected override string AutoIDElement(mshtml.IHTMLElement htmlElement)
            {
                object id;
                string idString = null;
                id = htmlElement.getAttribute("id", 0);
                if (id != null)
                {
                    idString = id as string;
                }
                if (_interopBehavior.IsNewIDNeeded(idString))
                {
                    return _interopBehavior.WebFormDesigner.AutoIDElement(htmlElement);
                }

                //not inserting a new ID, but conveying to base class that ID is not new.
                return idString;
            }
            protected override object CreateControl(mshtml.IHTMLElement htmlElement, string tagName, string serverID, string outerHTML, out bool reuseDesigner) {
                object control = _interopBehavior.CreateControl(htmlElement, tagName, serverID, outerHTML,  out reuseDesigner);
                return control;

            }
            protected override HtmlControlDesigner Designer {
                get {
                    return _interopBehavior.Designer;
                }
                set {
                    _interopBehavior.Designer = value;
                }
            }
            protected override IHtmlControlDesignerBehavior HtmlControlDesignerBehavior {
                get {
                    return _interopBehavior;
                }
            }
            protected override IControlBehaviorAccess ControlBehaviorAccess {
                get {
                    return _interopBehavior;
                }
            }
            protected override void OnDesignerCreated() {
                _interopBehavior.OnDesignerCreated();
            }
            protected override bool IsLoading {
                get {
                    return _interopBehavior.IsLoading;
                }
            }
            protected override void SetAttribute(string attribute, object value, bool ignoreCase) {
                _interopBehavior.SetAttribute(attribute, value, ignoreCase);
            }
            protected override void OnDocumentLeave() {
                _interopBehavior.OnDocumentLeave();
            }
            protected override bool CanSetWFDID {
                get {
                    return _interopBehavior.CanSetWFDID;
                }
                set {
                    _interopBehavior.CanSetWFDID = value;
                }
            }
            protected override void SetErrorState() {
                _interopBehavior.SetErrorState();
            }
            protected override void FreezeElement() {
                _interopBehavior.FreezeElement();
            }
            protected override void AddToSmartTasksAutoShowQueue() {
                _interopBehavior.AddToSmartTasksAutoShowQueue();
            }

            protected override bool InPasteOrDrop {
                get {
                    return _interopBehavior.InPasteOrDrop;
                }
            }
            protected override bool IsNonVisualControl(Control control) {
                // A control counts as non-visual only when its type carries
                // NonVisualControlAttribute.NonVisual; a null control does not.
                return (control != null &&
                        TypeDescriptor.GetAttributes(control).Contains(NonVisualControlAttribute.NonVisual));
            }
            protected override void ShowNonVisualControl() {
            }
            protected override void RenderDesignTimeHtml() {
                _interopBehavior.RenderDesignTimeHtml();
            }
            protected override IComponent Component {
                get {
                    return _interopBehavior.Component;
                }
            }
            protected override void RemoveServerControlAttribute(mshtml.IHTMLElement element) {
                BehaviorUtils.RemoveServerControlAttribute(element);
            }

            protected override void CreateErrorControl(string tagName, string serverID, string errorMessage) {
                // Only the formatted error HTML is stored here; RenderDesignTimeHtmlUndo displays
                // it later when Designer is null.
                _interopBehavior._errorDesignTimeHtml = _interopBehavior.FormatControlErrorMessage(tagName, serverID, errorMessage);
            }
            protected override bool ControlIsDirty {
                get {
                    return _interopBehavior.controlIsDirty;
                }
            }
            private InteropBehavior _interopBehavior;
            static string ErrorDesignTimeHtmlTemplate =
       @"<table cellpadding=""4"" cellspacing=""0"" style=""font: messagebox; color: buttontext; background-color: buttonface; border: solid 1px; border-top-color: buttonhighlight; border-left-color: buttonhighlight; border-bottom-color: buttonshadow; border-right-color: buttonshadow"">
                <tr><td nowrap><span style=""font-weight: bold; color: red"">{0}</span> - {1}</td></tr>
                <tr><td>{2}</td></tr>
              </table>";
        }
        /// <summary>
        /// Gives the shared parent manager access to this behavior's element, designer and host so
        /// it can restore the control's parent.
        /// </summary>
        private class InteropBehaviorParentManager : ControlBehaviorParentManager
        {
            public InteropBehaviorParentManager(InteropBehavior behavior) {
                _behavior = behavior;
            }
            protected override IControlDesignerView ControlDesignerView {
                get {
                    return _behavior;
                }
            }
            protected override mshtml.IHTMLElement HTMLElement {
                get {
                    return _behavior.HTMLElement;
                }
            }
            protected override HtmlControlDesigner Designer {
                get {
                    return _behavior.Designer;
                }
            }
            protected override IDesignerHost DesignerHost {
                get {
                    return _behavior.DesignerHost;
                }
            }
            private InteropBehavior _behavior;
        }
        /// <summary>
        /// Listens for dirty-range changes in the view link's document and recalculates the owner's
        /// runtime width on each one. Construction registers at once, so the behavior's view link
        /// element must already exist.
        /// </summary>
        private class RegisterForDirtyRange : mshtml.IHTMLChangeSink
        {
            public RegisterForDirtyRange(InteropBehavior behavior) {
                _behavior = behavior;
                Register();
            }
            /// <summary>
            /// Only the back reference is cleared; after that Notify does nothing.
            /// </summary>
            public void Dispose(bool disposing) {
                _behavior = null;
            }
            private void Register() {

                mshtml.IMarkupContainer2 htmlDoc = _behavior.ViewLinkHtmlElement.document as mshtml.IMarkupContainer2;
                // The returned cookie identifies this registration and is what Unregister passes
                // back to the document.
                htmlDoc.RegisterForDirtyRange(this, out _dirtyRangeCookie);
            }
            private void Unregister() {
                if (_behavior.ViewLinkHtmlElement != null) {
                    mshtml.IMarkupContainer2 htmlDoc = _behavior.ViewLinkHtmlElement.document as mshtml.IMarkupContainer2;
                    htmlDoc.UnRegisterForDirtyRange(_dirtyRangeCookie);
                }
            }
            void mshtml.IHTMLChangeSink.Notify() {
                // Notifications can arrive after Dispose, hence the null check before calling back
                // into the behavior.
                if (_behavior != null) {
                    _behavior.DirtyChange();
                }
            }
            private uint _dirtyRangeCookie;
            private InteropBehavior _behavior;
        }
        /// <summary>
        /// Minimal IBehaviorBaseDesigner for this layer: it forwards the template-mode-changing
        /// flag and the host, and answers the remaining members with null or false.
        /// </summary>
        private class BehaviorBaseDesigner : IBehaviorBaseDesigner
        {
            public BehaviorBaseDesigner(IDesignerHost designerHost, IElreviaWebFormDesigner baseDesigner)
            {
                this.baseDesigner = baseDesigner;
                this.designerHost = designerHost;
            }
            void IBehaviorBaseDesigner.SetTemplateModeChanging(bool changing)
            {
                baseDesigner.SetTemplateModeChanging(changing);
            }

            IResourceUrlGenerator IBehaviorBaseDesigner.ResourceURLGenerator
            {
                get
                {
                    return null;
                }

            }

            void IBehaviorBaseDesigner.UpdateSelectionContainerOnIdle()
            {
                //not needed in the AspInterop layer
            }

            /// <summary>
            /// Returning false means the content handler's InUndoOperation check always sees work
            /// as happening outside an undo.
            /// </summary>
            bool IBehaviorBaseDesigner.InUndoOperation()
            {
                //not needed in the AspInterop layer
                return false;
            }

            IUndoTransaction IBehaviorBaseDesigner.BeginUndoTransaction(string description, bool isVisible, IUndoAction undoAction)
            {
                //not needed in the AspInterop layer
                return null;
            }

            IDesignerHost IBehaviorBaseDesigner.DesignerHost
            {
                get {
                    return designerHost;
                }
            }

            IElreviaWebFormDesigner baseDesigner;
            IDesignerHost designerHost;
        }

        #endregion

        #region Set Property Method

        /// <summary>
        /// When a component's Name changes, the element's id attribute is updated as well, but only
        /// if it still holds the old name. For example, renaming Button1 to OkButton changes
        /// id="Button1" to id="OkButton"; an id that already differs is left alone.
        /// </summary>
        internal void SaveContent(ComponentChangedEventArgs ce)
        {
            if ( ce.Member != null && ce.Member.Name == "Name" )
            {
                object id = HTMLElement.getAttribute("id", 0);

                if ( id != null && id.ToString() == ce.OldValue.ToString() )
                {
                    HTMLElement.setAttribute("id", ce.NewValue, 0);
                }
            }
        }

        /// <summary>
        /// Retreives the mshtml.IHTMLEventObj, or null (not event currently being handled)
        /// </summary>
        /// <returns></returns>
        private mshtml.IHTMLEventObj GetHtmlEventObj()
        {
            // The current event is read from the window that owns the element's document; it is
            // null when no event is being handled.
            mshtml.IHTMLDocument2 document = (mshtml.IHTMLDocument2)HTMLElement.document as mshtml.IHTMLDocument2;
            mshtml.IHTMLWindow2 window = document.parentWindow;
            return window.@event;
        }

        /// <summary>
        /// Resizing needs both the local switch and a designer: with no designer it is off, a
        /// ControlDesigner decides through its own AllowResize, and any other designer allows it.
        /// </summary>
        private bool AllowResize
        {
            get
            {
                if ( allowResize == true )
                {
                    bool result = true;

                    if ( Designer != null && Designer is System.Web.UI.Design.ControlDesigner )
                    {
                        result = ((System.Web.UI.Design.ControlDesigner)Designer).AllowResize;
                    }
                    else if ( Designer == null )
                    {
                        result = false;
                    }

                    return result;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                allowResize = value;
            }
        }

        /// <summary>
        /// Applies a dragged size. A call where neither dimension is positive changes nothing.
        /// Inside template mode the template frame is resized; outside it the control's size is
        /// updated, with a dimension dropped back to empty when it matches the starting size.
        /// </summary>
        private void OnControlResize(Unit width, Unit height, mshtml.IHTMLElement htmlElement, mshtml.IHTMLStyle htmlStyle)
        {
            if ( width.Value > 0 || height.Value > 0 )
            {
                // The cast goes to the explicit interface so the template-mode query and the
                // template builder are reached through IControlBehaviorAccess2.
                IControlBehaviorAccess2 access = (IControlBehaviorAccess2)this;

                if ( access.IsInTemplateMode() )
                {
                    ((IControlBehaviorAccess2)access).WrapperTemplateDesigner.ResizeTemplateFrame((int)width.Value, (int)height.Value);
                }

                // The dragged size is carried in the arguments, so the inline width and height
                // written during the drag are removed before the control's size is applied.
                htmlStyle.removeAttribute("width", 0);
                htmlStyle.removeAttribute("height", 0);


                if ( access.IsInTemplateMode() == false )
                {
                    // If resizing back to the original size, just clear out the size.
                    if ( ( width.Equals(unitWidthOrig) ) || ( (Unit)(int)width.Value == pxWidthOrig ) )
                    {
                        width = Unit.Empty;
                    }

                    if ( ( height.Equals(unitHeightOrig) ) || ( (Unit)(int)height.Value == pxHeightOrig ) )
                    {
                        height = Unit.Empty;
                    }

                    // Even after one or both dimensions have been set to empty, this call applies
                    // them, so an empty value removes that dimension from the control.
                    BehaviorUtils.UpdateControlSize(width, height, (IControlBehaviorAccess2)this);

                }
            }
        }

        #endregion

        #region Get Property Methods

        /// <summary>
        /// The designer host doubles as the service provider for CodeDom identifiers and name
        /// creation; after Dispose it is null.
        /// </summary>
        private IServiceProvider ServiceProvider
        {
            get
            {
                return designerHost;
            }
        }

        protected IWebFormDesignerAccess WebFormDesigner
        {
            get
            {
                return BaseDesigner;
            }
        }

        /// <summary>
        /// The designer service is looked up again on every call, which assumes the host still
        /// provides it.
        /// </summary>
        private bool IsMasterElementInContentPage(mshtml.IHTMLElement htmlElement)
        {
            IWebFormDesignerAccess designer = designerHost.GetService(typeof(IElreviaWebFormDesigner)) as IWebFormDesignerAccess;

            return designer.IsMasterElementInContentPage(htmlElement);
        }

        /// <summary>
        /// This overload asks the content handler, which tracks whether this behavior's own element
        /// comes from the master page.
        /// </summary>
        private bool IsMasterElementInContentPage()
        {
            return BehaviorContentHandler.MasterElementInContentPage;
        }

        private bool IsContentPage()
        {
            IWebFormDesignerAccess designer = designerHost.GetService(typeof(IElreviaWebFormDesigner)) as IWebFormDesignerAccess;

            return designer.IsContentPage();
        }

        private IDesignerHost CreateMasterDesignerHost()
        {
            IWebFormDesignerAccess designer = designerHost.GetService(typeof(IElreviaWebFormDesigner)) as IWebFormDesignerAccess;

            return designer.CreateMasterDesignerHost();
        }

        /// <summary>
        /// The service is fetched once and cached. If it is missing, a NullReferenceException with
        /// a localized message is thrown, so callers fail at the first ID check.
        /// </summary>
        private ICodeDomIdentifiers CodeDomIdentifiers
        {
            get
            {
                if ( codeDomIdentifiers == null )
                {
                    codeDomIdentifiers = (ICodeDomIdentifiers)ServiceProvider.GetService(typeof(ICodeDomIdentifiers));

                    if ( codeDomIdentifiers == null )
                    {
                        throw new NullReferenceException(string.Format(Elrevia.Studio.AspHost.AspGlobalResources.GetString("strMissingService"), "ICodeDomIdentifiers"));
                    }
                }

                return codeDomIdentifiers;
            }
        }

        private bool IsTemplateModeChild
        {
            get
            {
                return BehaviorObject.IsTemplateModeChild;
            }
        }

        private bool InPasteOrDrop
        {
            get
            {
                return WebFormDesigner.InPasteOrDrop;
            }
        }

        /// <summary>
        /// An ID needs replacing when it is null or empty, already names a component, is not a
        /// valid identifier, is already used in the current template group (for template-mode
        /// children), or is claimed implicitly by another control's behavior. For example,
        /// "Button1" while a component Button1 exists, or "1abc", both return true.
        /// </summary>
        private bool IsNewIDNeeded(string id)
        {
            bool needNewID = ( id == null || id.Length == 0 );

            if ( ! needNewID )
            {
                // Check if the ID already exists

                IComponent component = designerHost.Container.Components[id];

                if ( component != null )
                {
                    needNewID = true;
                }
                else if ( IsTemplateModeChild )
                {
                    // Check if the ID is valid and unused in the current group
                    if ( CodeDomIdentifiers.IsValidIdentifier(id) == false || CodeDomIdentifiers.IsIdentifierUsed(id) )
                    {
                        needNewID = true;
                    }
                }
                else
                {
                    // Check if the ID is valid
                    if ( CodeDomIdentifiers.IsValidIdentifier(id) == false )
                    {
                        needNewID = true;
                    }
                }
            }

            // Check if the ID is used as an implicit ID in another control (for example a master page ContentPlaceHolder)

            if ( needNewID == false )
            {
                // Only reached when the ID is still acceptable; every control's behavior is asked
                // whether its markup claims the ID, which costs one pass over all components.
                foreach ( IComponent child in designerHost.Container.Components )
                {
                    if ( child is Control )
                    {
                        IDesigner designer = designerHost.GetDesigner(child);
                        HtmlControlDesigner htmlControlDesigner = designer as HtmlControlDesigner;

                        if ( htmlControlDesigner != null )
                        {
                            IControlBehaviorAccess behavior = htmlControlDesigner.Behavior as IControlBehaviorAccess;

                            if ( behavior.IsIDInUse(id) )
                            {
                                needNewID = true;
                            }
                        }
                    }
                }
            }

            return needNewID;
        }

        /// <summary>
        /// Returns true when a new ID was generated for the control's element, false when the
        /// existing ID is kept.
        /// </summary>
        private bool EnsureValidID(Control control)
        {
            string id = control.ID;
            bool needNewID = IsNewIDNeeded(id);

            if ( needNewID )
            {
                // We need to auto-generate a new ID
                id = WebFormDesigner.AutoIDElement(control, HTMLElement);

                return true;
            }

            return false;
        }

        private void AddToSmartTasksAutoShowQueue()
        {
            IElreviaWebFormDesigner designer = (IElreviaWebFormDesigner)designerHost.GetService(typeof(IElreviaWebFormDesigner));

            designer.AddToSmartTasksAutoShowQueue(this);
        }

        /// <summary>
        /// Walks up from the element to the nearest ancestor that has a runat attribute and a scope
        /// name other than "HTML". An asp:Panel with runat is returned, but a plain form with
        /// runat="server" is skipped. Any exception, or reaching the top, gives null.
        /// </summary>
        private mshtml.IHTMLElement FindRunAtControlParent(mshtml.IHTMLElement htmlElement)
        {
            try
            {
                mshtml.IHTMLElement parentElement = htmlElement.parentElement as mshtml.IHTMLElement;

                while ( parentElement != null )
                {
                    // Check run at="server"

                    object runAt = parentElement.getAttribute("runat", 0);

                    if ( runAt != null )
                    {
                        string scopeName = ((mshtml.IHTMLElement2)parentElement).scopeName;

                        if ( scopeName != null && scopeName != "HTML" )
                        {
                            // Found it.  Return this element.

                            return parentElement;
                        }
                    }

                    // Next parent element
                    // If this is the body of a view link document, jump to the parent of the view link

                    parentElement = parentElement.parentElement as mshtml.IHTMLElement;

                    // On reaching the body of a view-link document, the walk continues from the
                    // element that hosts that document, so nesting across view links is followed.
                    if ( parentElement is mshtml.IHTMLBodyElement )
                    {
                        parentElement = WebFormDesigner.GetElementOfViewLinkDocument(parentElement.document as mshtml.IHTMLDocument);
                    }
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Recursively attaches server controls found in the element tree as children of this
        /// behavior's control. The walk does not descend into a server element, since that
        /// element's own descendants belong to it.
        /// </summary>
        private void ScanHTMLAddChidren( IDesignerHost controlDesignerHost, mshtml.IHTMLElement parentHTMLElement) {
            mshtml.IHTMLElementCollection childList = (mshtml.IHTMLElementCollection)parentHTMLElement.children;
            if ( childList != null ) {

                int childListLength = childList.length;

                for ( int i = 0; i < childListLength; ++i ) {
                    // Each child is fetched with the loop index passed as both the name and the
                    // index argument.
                    mshtml.IHTMLElement childElement = (mshtml.IHTMLElement)childList.item(i, i);

                    if ( childElement != null ) {

                        object oRunAt = childElement.getAttribute("runat", 0);
                        string sRunAt = oRunAt as string;

                        // The comparison ignores case, so "Server" matches; a missing runat
                        // attribute (null) does not match and the element is searched recursively
                        // instead.
                        if ( string.Compare(sRunAt, "server", true, CultureInfo.InvariantCulture) == 0 ) {

                            object wfdidObject = childElement.getAttribute("id", 0);
                            string wfdidString = wfdidObject as string;

                            Control control = controlDesignerHost.Container.Components[wfdidString] as Control;

                            // A control already parented here is skipped, so repeated scans do not
                            // add it twice.
                            if ( control != null && control.Parent != base.Control ) {
                                base.Control.Controls.Add(control);

                                // Let this new child know that it now has a parent
                                ControlDesigner childControlDesigner = controlDesignerHost.GetDesigner(control) as ControlDesigner;
                                if ( childControlDesigner != null ) {
                                    // The child's designer is told about its new parent after it
                                    // has been added to the collection.
                                    childControlDesigner.OnSetParent();
                                }
                            }
                        } else {
                            ScanHTMLAddChidren(controlDesignerHost, childElement);
                        }
                    }
                }
            }
        }



        #endregion

        #region Events

        void IControlDesignerBehavior.OnTemplateModeChanged() {
        }

        #endregion

        #region IHtmlControlDesignerBehavior

        protected mshtml.IHTMLElement ViewLinkHtmlElement {
            get {
                return BehaviorObject.ViewLinkHtmlElement;
            }
        }
        object IControlDesignerBehavior.DesignTimeElementView {
            get {
                return ViewLinkHtmlElement;
            }
        }

        /// <summary>
        /// The stored string is the last rendered design-time HTML, kept for undo.
        /// </summary>
        string IControlDesignerBehavior.DesignTimeHtml {
            get {
                return designTimeHtml;
            }
            set {
                // The Designer property of this instance can never be set to null.
                // Therefore we check that the value is not null then call UpdateView(),
                // instead of calling UpdateView(bool fRenderView, bool fSaveRegions)
                if ( value != null ) {
                    // The assigned string itself is not kept; the view is regenerated from the
                    // designer, with regions saved first.
                    UpdateView();
                }
            }
        }

        #endregion
        /// <summary>
        /// Disposes the anchor and clears the field; after the first call, later calls do nothing.
        /// </summary>
        private void ReleaseSmarkTasksAnchor() {
            if ( smartTasksAnchor != null ) {
                (smartTasksAnchor as IDisposable).Dispose();
                smartTasksAnchor = null;
            }
        }

        #region Dispose
        /// <summary>
        /// The anchor and the dirty-range listener are released and the host reference is dropped
        /// before the base class disposes, so later callbacks find no host.
        /// </summary>
        protected override void Dispose( bool disposing ) {

            ReleaseSmarkTasksAnchor();

            designerHost = null;
            if ( _registerForDirtyRange != null ) {
                _registerForDirtyRange.Dispose(disposing);
                _registerForDirtyRange = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Implementation
        void Elrevia.Studio.AspHost.IAspInteropBehavior.Dispose() {
            base.Dispose();
        }

        bool Elrevia.Studio.AspHost.IAspInteropBehavior.IsReadOnly {
            get { return IsReadOnly; }
        }

        bool Elrevia.Studio.AspHost.IAspInteropBehavior.IsFrozen {
            get { return IsFrozen; }
        }

        bool Elrevia.Studio.AspHost.IAspInteropBehavior.RegionEditing {
            get { return RegionEditing; }
        }

        /// <summary>
        /// A new adapter is created on every read; null is returned when the designer is not a
        /// ControlDesigner or has no auto formats.
        /// </summary>
        Elrevia.Studio.AspHost.IAspInteropAutoFormats Elrevia.Studio.AspHost.IAspInteropBehavior.AutoFormats {
            get {
                ControlDesigner designer = Designer as ControlDesigner;
                if ( designer != null && HasAutoFormats ) {
                    return new InteropDesignerAutoFormats(designer, this);
                }
                return null;
            }
        }

        Elrevia.Studio.AspHost.IAspInteropTemplateGroups Elrevia.Studio.AspHost.IAspInteropBehavior.TemplateGroups {
            get {
                return HasTemplateGroups ? new InteropDesignerTemplateGroups(TemplateRegionBuilder) : null;
            }
        }

        int Elrevia.Studio.AspHost.IAspInteropBehavior.InstanceID {
            get { return instanceID; }
        }

        bool Elrevia.Studio.AspHost.IAspInteropBehavior.HasAutoFormats {
            get { return HasAutoFormats; }
        }

        private bool HasAutoFormats {
            get {
                ControlDesigner designer = Designer as ControlDesigner;
                return designer != null && designer.AutoFormats != null && designer.AutoFormats.Count > 0;
            }
        }

        bool Elrevia.Studio.AspHost.IAspInteropBehavior.HasTemplateGroups {
            get { return HasTemplateGroups; }
        }

        private bool HasTemplateGroups {
            get {
                return TemplateRegionBuilder != null && TemplateRegionBuilder.HasTemplates;
            }
        }

        /// <summary>
        /// Gives focus to the first editable region that has an element in the view, and returns
        /// true only when one was found.
        /// </summary>
        bool Elrevia.Studio.AspHost.IAspInteropBehavior.SetActive() {
            bool result = false;

            if ( RegionManager != null && RegionManager.Regions != null ) {

                foreach ( DesignerRegion region in RegionManager.Regions ) {
                    if ( region is System.Web.UI.Design.EditableDesignerRegion ) {
                        int regionIndex =  GetIndexFromRegion(region);
                        mshtml.IHTMLElement regionElement = RegionManager.GetElementFromRegionIndex(regionIndex);
                        if ( regionElement != null ) {
                            ((mshtml.IHTMLElement3)(object)regionElement).setActive();
                            result = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        Elrevia.Studio.AspHost.IAspInteropTemplateEditingVerbs Elrevia.Studio.AspHost.IAspInteropBehavior.TemplateEditingVerbs {
            get {
                // A new adapter wraps the current designer and template builder on every read;
                // non-template controls get null.
                return IsTemplateControl ? new InteropTemplateEditingVerbs(Designer, TemplateRegionBuilder,this) : null;
            }
        }

        Elrevia.Studio.AspHost.IAspInteropTemplateEditingVerbs Elrevia.Studio.AspHost.IAspInteropBehavior.Verbs {
            get {
                return  HasVerbs ? new InteropDesignerVerbs(Designer, this) : null;
            }
        }

        bool Elrevia.Studio.AspHost.IAspInteropBehavior.HasVerbs {
            get { return HasVerbs; }
        }
        bool Elrevia.Studio.AspHost.IAspInteropBehavior.InTemplateMode {
            get { return InTemplateMode; }
        }

        bool Elrevia.Studio.AspHost.IAspInteropBehavior.IsTemplateControl {
            get { return IsTemplateControl; }
        }

        /// <summary>
        /// A TemplatedControlDesigner decides for itself; any other designer can enter template
        /// mode when the builder has templates.
        /// </summary>
        bool Elrevia.Studio.AspHost.IAspInteropBehavior.CanEnterTemplateMode {
            get {
                if ( Designer != null && Designer is System.Web.UI.Design.TemplatedControlDesigner ) {
                    return ((TemplatedControlDesigner)Designer).CanEnterTemplateMode;
                }
                return HasTemplateGroups;
            }
        }

        void Elrevia.Studio.AspHost.IAspInteropBehavior.ExitTemplateMode() {
            if ( InTemplateMode ) {
                // Passing -1 for both the group and the template leaves template mode.
                TemplateRegionBuilder.SwitchTemplate(-1, -1);
            }
        }

        bool Elrevia.Studio.AspHost.IAspInteropBehavior.IsControlSelected {
            get {
                if ( Control != null ) {
                    ISelectionService selectionService = (ISelectionService)designerHost.GetService(typeof(ISelectionService));
                    return selectionService.GetComponentSelected(Control);

                }
                return false;
            }
        }

        /// <summary>
        /// Only primary selection is supported; any other selection type throws
        /// ArgumentOutOfRangeException. With no designer the selection is cleared instead of
        /// selecting the control, and with no control nothing happens.
        /// </summary>
        void Elrevia.Studio.AspHost.IAspInteropBehavior.SelectControl(Elrevia.Studio.AspHost.AspInteropSelectionType selectionType) {
            if ( Control != null ) {
                object[] co = { Control };
                ISelectionService selectionService = (ISelectionService)designerHost.GetService(typeof(ISelectionService));

                switch ( selectionType ) {
                    case Elrevia.Studio.AspHost.AspInteropSelectionType.PrimarySelection:
                        if ( Designer == null ) {
                            selectionService.SetSelectedComponents(null);
                        } else {
                            selectionService.SetSelectedComponents(co);
                        }
                        break;
                    default: throw new ArgumentOutOfRangeException( Elrevia.Studio.AspHost.AspGlobalResources.GetString("strSelectionType"));
                }
            }
        }
        #endregion
        #region IControlBehaviorAccess

        System.Collections.ICollection IControlBehaviorAccess.GetNestedControls()
        {
            return GetNestedControls();
        }
        /// <summary>
        /// When the view link holds regions, collects every component whose behavior's element lies
        /// in the view link's document, followed by that component's own nested controls. Without
        /// regions, or when any step throws, the result is null and not an empty list.
        /// </summary>
        protected override System.Collections.ICollection GetNestedControls()
        {
            if (ViewLinkIsContainer)
            {
                ArrayList nestedControls = new ArrayList();
                try
                {
                    mshtml.IHTMLDocument htmlDoc = (mshtml.IHTMLDocument)ViewLinkHtmlElement.document;
                    IDesigner idd;
                    System.Web.UI.Design.ControlDesigner cd;
                    IControlBehaviorAccess icba;
                    mshtml.IHTMLElement ihe;
                    System.Collections.ICollection icoll;
                    foreach (IComponent comp in this.designerHost.Container.Components)
                    {
                        idd = designerHost.GetDesigner(comp);
                        cd = idd as System.Web.UI.Design.ControlDesigner;
                        if (cd != null && cd.Behavior != null)
                        {
                            icba = cd.Behavior as IControlBehaviorAccess;
                            if (icba != null)
                            {
                                ihe = icba.HTMLElement;
                                // The base check looks only in the view link's document, so
                                // controls elsewhere on the page are not counted as nested.
                                if (base.IsElementInDocument(ihe, htmlDoc))
                                {
                                    nestedControls.Add(cd.Component as Control);
                                    icoll = icba.GetNestedControls();
                                    if (icoll != null)
                                    {
                                        nestedControls.AddRange(icoll);
                                    }
                                }
                            }
                        }
                    }
                    return nestedControls;
                }
                catch (Exception)
                {
                    return null;
                }
            }

            return null;
        }
        protected override bool IsElementInDocument(mshtml.IHTMLElement element)
        {
            bool inViewLink;
            return this.IsElementInDocument(element, out inViewLink);
        }
        /// <summary>
        /// Checks the element's own document first and then every master-imposed view-link
        /// document; inViewLink is true only when the element was found in one of those master
        /// documents.
        /// </summary>
        private bool IsElementInDocument(mshtml.IHTMLElement element, out bool inViewLink)
        {
            bool result = base.IsElementInDocument(element);
            inViewLink = false;
            if (!result && element != null)
            {
                IElreviaWebFormDesigner idi = (IElreviaWebFormDesigner)this.designerHost.GetService(typeof(IElreviaWebFormDesigner));
                if (idi != null)
                {
                    System.Collections.IEnumerable viewLinkDocuments =
                        idi.GetViewLinkDocuments(Elrevia.Studio.AspHost.ViewLinkDocumentType.MasterImposed);
                    if (viewLinkDocuments != null)
                    {
                        foreach (mshtml.IHTMLDocument htmlDocument in viewLinkDocuments)
                        {
                            result = base.IsElementInDocument(element, htmlDocument);
                            if (result)
                            {
                                inViewLink = true;
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Runs when the element's content is ready. An element that is in the document and not yet
        /// tracked gets its designer created, unless it sits inside another control outside
        /// loading. Every other case renders an empty placeholder DIV instead of design-time HTML.
        /// </summary>
        protected override void IElementBehaviorNotifyContentReady()
        {
            bool inViewLink;
            if (!base.IsInDocument && this.IsElementInDocument(base.HTMLElement, out inViewLink))
            {
                if (!this.IsLoading && !inViewLink)
                {
                    mshtml.IHTMLElement iHTMLElement = base.HTMLElement.parentElement;
                    System.Web.UI.Control control = null;
                    // Walks up through ancestors until one maps to a control; the first match is
                    // the enclosing control.
                    while (iHTMLElement != null)
                    {
                        control = BehaviorUtils.GetControlFromElement(iHTMLElement);
                        if (control != null)
                        {
                            break;
                        }
                        iHTMLElement = iHTMLElement.parentElement;
                    }
                    if (control != null)
                    {
                        string text = iHTMLElement.tagName;
                        string text2 = ((mshtml.IHTMLElement2)iHTMLElement).scopeName;
                    }
                    else if (iHTMLElement != null)
                    {
                        string text = iHTMLElement.tagName;
                        string text2 = ((mshtml.IHTMLElement2)iHTMLElement).scopeName;
                    }
                    // Inside another control the element only gets a placeholder; its designer is
                    // not created here.
                    if (control != null)
                    {
                        if (InteropBehavior.showEmptyDivs)
                        {
                            BehaviorObject.DesignTimeHtml = "<div>emptydiv1</div>";
                            return;
                        }
                        BehaviorObject.DesignTimeHtml = "<div></div>";
                        return;
                    }
                }

                // Status is initialized before the designer is created, which the creation path
                // expects.
                this.InitializeElementStatus();

                this.CreateOrReplaceDesigner();
                return;
            }
            if (InteropBehavior.showEmptyDivs)
            {
                BehaviorObject.DesignTimeHtml = "<div>emptydiv2</div>";
                return;
            }
            BehaviorObject.DesignTimeHtml = "<div></div>";
        }
        protected override void OnDocumentEnter()
        {
            CreateOrReplaceDesigner();
        }
        protected virtual bool IsContentControl()
        {
            return false;
        }
        /// <summary>
        /// The element is read-only when its parent's contentEditable equals "False" exactly;
        /// content controls are exempt and any exception gives false.
        /// </summary>
        private bool IsInReadOnlyRegion()
        {
            bool result = false;
            try
            {
                mshtml.IHTMLElement3 iHTMLElement = (mshtml.IHTMLElement3)base.HTMLElement.parentElement;
                if (iHTMLElement != null && !this.IsContentControl())
                {
                    result = (iHTMLElement.contentEditable == "False");
                }
            }
            catch
            {
            }
            return result;
        }
        /// <summary>
        /// Runs the content handler's enter-view processing, which can create or replace the
        /// designer, and signals readiness only if a designer exists afterwards.
        /// </summary>
        protected virtual void CreateOrReplaceDesigner()
        {
            this.BehaviorContentHandler.ProcessEnterView();
            if (Designer != null)
            {
                BehaviorObject.OnControlReady();
            }
        }
        /// <summary>
        /// An element counts as an error placeholder when it carries the __designer:errorcontrol
        /// attribute with a value that is neither null nor DBNull; a failing read counts as no.
        /// </summary>
        private bool IsErrorControlElement(mshtml.IHTMLElement htmlElement)
        {
            try
            {
                object obj = htmlElement.getAttribute("__designer:errorcontrol", 0);
                return obj != null && !DBNull.Value.Equals(obj);
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Created on first use and then reused for every control this behavior creates.
        /// </summary>
        private BaseControlDesignerCreator ControlDesignerCreator
        {
            get
            {
                if (this._controlDesignerCreator == null)
                {
                    this._controlDesignerCreator = new InteropBehavior.InteropControlDesignerCreator(this);
                }
                return this._controlDesignerCreator;
            }
        }
        protected virtual void SetErrorState()
        {
        }
        private object CreateControl(mshtml.IHTMLElement htmlElement, string tagName, string serverID, string outerHTML, out bool reuseDesigner)
        {
            // URLs inside the element are fixed before the control is created from its markup.
            FixAbsoluteUrlPaths(htmlElement);
            return ControlDesignerCreator.CreateControl(htmlElement, tagName, serverID, outerHTML, out reuseDesigner);
        }
        protected virtual void FreezeElement()
        {
        }
        private void ProcessEnterView()
        {
            BehaviorContentHandler.ProcessEnterView();
        }
        /// <summary>
        /// Created on first use through the virtual CreateBehaviorContentHandler, so a subclass can
        /// supply its own handler.
        /// </summary>
        private BaseBehaviorContentHandler BehaviorContentHandler
        {
            get
            {
                if (this._behaviorContentHandler == null)
                {
                    this._behaviorContentHandler = this.CreateBehaviorContentHandler();
                }
                return this._behaviorContentHandler;
            }
        }
        protected virtual BaseBehaviorContentHandler CreateBehaviorContentHandler()
        {
            return new InteropBehavior.InteropBehaviorContentHandler(this);
        }
        #endregion
        #region IAspInteropBehavior

        /// <summary>
        /// Created on first use and reused; SetParent and OnDesignerCreated both go through it.
        /// </summary>
        protected AbstractControlBehaviorParentManager BehaviorParentManager
        {
            get
            {
                if (_baseBehaviorParentManager == null)
                {
                    _baseBehaviorParentManager = new InteropBehavior.InteropBehaviorParentManager(this);
                }

                return _baseBehaviorParentManager;
            }
        }
        /// <summary>
        /// Removes the control from the design container and from its parent's Controls, then drops
        /// the designer; with no control it does nothing.
        /// </summary>
        void Elrevia.Studio.AspHost.IAspInteropBehavior.RemoveControl() {
            if ( Control == null )
                return;
            designerHost.Container.Remove(Control);

            if ( Control.Parent != null ) {
                Control.Parent.Controls.Remove(Control);
            }

            Designer = null;
        }
        /// <summary>
        /// The control's current ID is accepted; an ID naming any other component is rejected;
        /// otherwise the name-creation service decides. For example, "Button1" is valid for Button1
        /// itself but invalid for Button2 while Button1 exists.
        /// </summary>
        bool Elrevia.Studio.AspHost.IAspInteropBehavior.IsValidID(string id) {

            // Check if the ID already exists
            object existingComponentObject = designerHost.Container.Components[id];

            if ( existingComponentObject == Control ) {
                return true;
            }

            // Return false if ID already exist.
            if ( existingComponentObject != null ) {
                return false;
            }

            // Check if the ID is valid
            INameCreationService ncs = (INameCreationService)ServiceProvider.GetService(typeof(INameCreationService));

            return ncs.IsValidName(id);
        }

        void Elrevia.Studio.AspHost.IAspInteropBehavior.SetID(string id) {
            if ( Control != null && ((Elrevia.Studio.AspHost.IAspInteropBehavior)this).IsValidID(id) ) {
                string oldID = Control.ID;
                // Renaming goes through the site's Name, and only after IsValidID accepts the new
                // ID; an invalid ID is ignored without error.
                Control.Site.Name = id;
            }
        }

        #endregion

        #region IHTMLBehaviorAccess

        /// <summary>
        /// Marks the element out of view, hides the smart tasks with errors ignored, detaches the
        /// designer site from this behavior, lets the base class leave, and only then releases this
        /// behavior's state.
        /// </summary>
        protected override void OnDocumentLeave()
        {
            BehaviorContentHandler.InView = false;

            try
            {
                HideSmartTasksAnchor();
            }
            catch
            {
            }

            ControlDesigner designer = Designer as ControlDesigner;
            if ( designer != null ) {
                IControlBehaviorAccess behavior = BehaviorUtils.GetBehavior(designer);
                // Another behavior may have taken over the designer, so the site's link is cleared
                // only while it still points at this one.
                if ( behavior == this ) {
                    IControlViewAndTagSite designerSite = BehaviorUtils.GetControlDesignerSite(Designer);
                    if ( designerSite != null ) {
                        designerSite.Behavior = null;
                    }
                }
            }

            base.OnDocumentLeave();

            ReleaseControlState();
        }

        /// <summary>
        /// Releases what this view held: the anchor, the remembered parent under the mouse, the
        /// current regions and both region builders. OnDesignerCreated builds the region builders
        /// again.
        /// </summary>
        private void ReleaseControlState()
        {
            ReleaseSmarkTasksAnchor();

            _parentBehaviorUnderMouse = null;

            if ( regionManager != null )
                regionManager.Regions = null;
            templateRegionBuilder = null;
            containerRegionBuilder = null;
        }


        protected override void SetParent()
        {
            BehaviorParentManager.SetParent();
        }

        protected override void IElementBehaviorNotifyDocumentContentSave()
        {
            OnContentSave();
        }
        /// <summary>
        /// Writes a read-only ControlDesigner's persistence content back into the element's inner
        /// HTML when the document saves its content, after saving any region edits. Other designers
        /// and master elements are left unchanged, and exceptions are ignored.
        /// </summary>
        private void OnContentSave()
        {
            // Master Document?  Do nothing.
            if ( IsMasterElementInContentPage() )
            {
                return;
            }

            //Avoid endless loop which can happen if 
            //setProperty calls IElementBehaviorSiteOM2.RegisterEvent, 
            //which can notify directly which in turn causes an endless loop
            if (inContentSave == true)
            {
                return;
            }

            try
            {
                inContentSave = true;

                if ( IsReadOnly && Designer is System.Web.UI.Design.ControlDesigner )
                {
                    // First update the designer with any changes to the content
                    if ( HasRegions )
                    {
                        // Region edits are pushed into the designer first, so the persistence
                        // content reflects them.
                        SaveAllRegions();
                    }


                    // Get the control's persistance content
                    string content = ((System.Web.UI.Design.ControlDesigner)Designer).GetPersistenceContent();
                    if ( content != null )
                    {
                        HTMLElement.innerHTML = content;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                inContentSave = false;
            }
        }

        #endregion

        #region IIdentityBehaviorAccess

        /// <summary>
        /// A region is clickable when it exists and is not editable; an index without a region
        /// gives false.
        /// </summary>
        bool Elrevia.Studio.AspHost.IAspInteropBehavior.CanClickRegion(int region) {
            DesignerRegion designerRegion = GetRegionAt((int)region);
            return designerRegion != null && !(designerRegion is System.Web.UI.Design.EditableDesignerRegion);
        }

        bool Elrevia.Studio.AspHost.IAspInteropBehavior.CanEditRegion(int region) {
            DesignerRegion designerRegion = GetRegionAt((int)region);
            return designerRegion != null && (designerRegion is System.Web.UI.Design.EditableDesignerRegion);
        }

        /// <summary>
        /// Clicks on editable regions or missing regions are ignored; the designer receives the
        /// click point only for plain designer regions.
        /// </summary>
        void Elrevia.Studio.AspHost.IAspInteropBehavior.OnRegionClick(int region, int x, int y) {
            DesignerRegion designerRegion = GetRegionAt((int)region);
            if ( designerRegion != null && !(designerRegion is System.Web.UI.Design.EditableDesignerRegion) ) {
                IControlViewAndTagSite site = BehaviorUtils.GetControlDesignerSite(Designer);
                if ( site != null ) {
                    site.FireClickHandler(designerRegion, new Point(x, y));
                }
            }
        }

        /// <summary>
        /// Creates a handler for the control's default event, but only when that event is
        /// browsable.
        /// </summary>
        void Elrevia.Studio.AspHost.IAspInteropBehavior.OnDoubleClick() {
            // Disable click event
            // This disables any autocreation of click event, which is slower.
            mshtml.IHTMLEventObj iEvent = GetHtmlEventObj();
            if ( iEvent != null ) {
                iEvent.cancelBubble = true;
            }

            EventDescriptor defaultEvent = TypeDescriptor.GetDefaultEvent(Control);
            if ( defaultEvent != null && defaultEvent.IsBrowsable ) {
                WebFormDesignerUtils.CreateEvent(designerHost, Control, null, defaultEvent, true);
            }
        }

        /// <summary>
        /// Master elements shown inside a content page do not take part in mouse tracking.
        /// </summary>
        void Elrevia.Studio.AspHost.IAspInteropBehavior.OnMouseEnter() {
            if ( IsMasterElementInContentPage() == false )
                HandleMouseEnter();
        }

        void Elrevia.Studio.AspHost.IAspInteropBehavior.OnMouseLeave() {
            if ( IsMasterElementInContentPage() == false )
                HandleMouseLeave();
        }
        /// <summary>
        /// Called by the dirty-range listener whenever the view link's content changes, so the
        /// runtime width follows edits.
        /// </summary>
        private void DirtyChange() {
            UpdateRuntimeWidth();
        }

        void Elrevia.Studio.AspHost.IAspInteropBehavior.UpdateRuntimeWidth() {
            UpdateRuntimeWidth();
        }

        /// <summary>
        /// Starts a resize: an open smart-tasks panel is closed first. When resizing is not allowed
        /// the event is cancelled and false is returned; otherwise a WebControl's Width, Height and
        /// current client size are stored for OnControlResize.
        /// </summary>
        bool Elrevia.Studio.AspHost.IAspInteropBehavior.OnResizeStart() {
            //If the SmartTasks is visible then hide it
            if ( IsSmartTasksVisible() ) {
                CloseSmartTasks();
            }

            if ( AllowResize == false ) {
                // Cancel the resize event
                mshtml.IHTMLEventObj o = GetHtmlEventObj();
                o.cancelBubble = true;

                return false;
            }
            if ( Designer != null && Designer.Component is WebControl ) {
                mshtml.IHTMLElement ihe = (mshtml.IHTMLElement)Designer.Behavior.DesignTimeElement;
                WebControl c = (WebControl)Designer.Component;

                unitWidthOrig = c.Width;
                unitHeightOrig = c.Height;
                // Client sizes are stored as pixel units, so OnControlResize can detect a return
                // to the drawn size even when Width was empty.
                pxWidthOrig = (Unit)((mshtml.IHTMLElement2)ihe).clientWidth;
                pxHeightOrig = (Unit)((mshtml.IHTMLElement2)ihe).clientHeight;
            }
            return true;
        }

        void Elrevia.Studio.AspHost.IAspInteropBehavior.OnResize() {
            OnResize();
        }

        /// <summary>
        /// Applies a resize made by the designer surface. It reads the inline width and height,
        /// parses them into units, and passes them to OnControlResize while the re-entry flag is
        /// set.
        /// </summary>
        private void OnResize()
        {
            if ( IsMasterElementInContentPage() )
            {
                return;
            }

            // This isn't a standard IE resize, WFD does the actual resizing, IE doesn't really know we are doing any
            // resizing.  So this attempts to mimic IE's behavior.
            if ( fInResize )
                return;

            // A WebControl whose designer was lost gets it back from the host, with this behavior
            // attached to it again.
            if ( Designer == null && Control is WebControl ) {
                HtmlControlDesigner c = (HtmlControlDesigner)designerHost.GetDesigner(Control);

                if ( c != null ) {
                    c.Behavior = this;
                    Designer = c;
                }
            }

            // If the Designer is not already, then there isn't any reason to worry about this any further
            if ( (Designer is System.Web.UI.Design.ControlDesigner) == false )
                return;

            // A flag on the designer which says whether or not WFD will handle the resize for us...don't do anything if this flag
            // is set, it's been handled somewhere else.
            if ( ( (System.Web.UI.Design.ControlDesigner)Designer ).AllowResize == false )
                return;

            mshtml.IHTMLElement iElement = (mshtml.IHTMLElement)Designer.Behavior.DesignTimeElement;
            mshtml.IHTMLStyle iStyle = null;
            object strWidth = null;
            object strHeight = null;

            if ( iElement != null ) {
                iStyle = iElement.style;
                if ( iStyle != null ) {
                    strHeight = iStyle.height;
                    strWidth = iStyle.width;
                }
            }

            // Nothing to apply when neither dimension is set inline.
            if ( ( strWidth == null ) && ( strHeight == null ) ) {
                return;
            }

            fInResize = true;
            try {
                Unit unitWidth;
                Unit unitHeight;
                try {
                    // Parsing uses the current culture first and falls back to the invariant
                    // culture, so "10.5px" is still read under a culture that uses a decimal
                    // comma.
                    unitWidth = new Unit((string)strWidth);
                } catch {
                    unitWidth = new Unit((string)strWidth, System.Globalization.CultureInfo.InvariantCulture);
                }

                try {
                    unitHeight = new Unit((string)strHeight);
                } catch {
                    unitHeight = new Unit((string)strHeight, System.Globalization.CultureInfo.InvariantCulture);
                }

                OnControlResize(unitWidth, unitHeight, iElement, iStyle);
            } finally {
                fInResize = false;
            }
        }

        /// <summary>
        /// Clears the sizes captured at resize start, so a later resize does not compare against
        /// stale values.
        /// </summary>
        void Elrevia.Studio.AspHost.IAspInteropBehavior.OnResizeEnd() {
            unitHeightOrig = Unit.Empty;
            unitWidthOrig = Unit.Empty;
            pxHeightOrig = (Unit)0;
            pxWidthOrig = (Unit)0;
        }
        /// <summary>
        /// The parameterless overload always saves region edits before rendering.
        /// </summary>
        private void UpdateView()
        {
            UpdateView(true);
        }

        private bool TemplateEditingModeChanging
        {
            get
            {
                // Asks the page designer whether a switch into or out of template mode is in
                // progress; UpdateView re-renders in template mode only then.
                IElreviaWebFormDesigner wfd = (IElreviaWebFormDesigner)designerHost.GetService(typeof(IElreviaWebFormDesigner));

                return wfd.TemplateModeChanging;
            }
        }

        #region IIdentityBehaviorAccess

        /// <summary>
        /// A control becomes a naming container when it has more than one editable region: two
        /// editable regions give true, one gives false.
        /// </summary>
        bool IControlBehaviorAccess.ForceNamingContainer
        {
            get
            {
                int editableRegionsCount = 0;

                if ( RegionCount > 0 )
                {
                    foreach ( DesignerRegion rgn in RegionManager.Regions )
                    {
                        EditableDesignerRegion editableRegion = rgn as EditableDesignerRegion;

                        if ( editableRegion != null )
                        {
                            editableRegionsCount++;
                        }
                    }
                }

                return ( editableRegionsCount > 1 );
            }
        }

        #endregion

        /// <summary>
        /// Repositions and refreshes the smart tasks only while the anchor is visible; errors are
        /// ignored so a view update never fails because of them.
        /// </summary>
        protected void RefreshSmartTasksAnchor()
        {
            try
            {
                if ( smartTasksAnchor != null && smartTasksAnchor.Visible )
                {
                    smartTasksAnchor.UpdatePosition();
                    smartTasksAnchor.RefreshSmartTasks();
                }
            }
            catch ( System.Exception )
            {
            }

        }
        /// <summary>
        /// Renders the view unless updates are blocked or the element is detached. The update
        /// blocks itself so nested calls return at once, and skips rendering in template mode
        /// unless the mode is changing. The smart-tasks anchor is refreshed either way, exceptions
        /// are swallowed, and the block is lifted in finally.
        /// </summary>
        private void UpdateView(bool fSaveRegions)
        {
            if ( UpdateViewBlocked == false && HTMLElement != null && HTMLElement.parentElement != null )
            {
                try
                {
                    BlockViewUpdates();

                    bool fRenderView = true;

                    if ( templateRegionBuilder != null && templateRegionBuilder.InTemplateMode )
                    {
                        if ( !TemplateEditingModeChanging )
                        {
                            fRenderView = false;
                        }
                    }

                    if ( fRenderView )
                    {
                        PreUpdateView(fSaveRegions);
                        RenderDesignTimeHtml();
                    }

                    RefreshSmartTasksAnchor();
                }
                catch ( System.Exception )
                {
                    return;
                }
                finally
                {
                    UnblockViewUpdates();
                }
            }
        }

        /// <summary>
        /// Saves the content of every region into the designer before the designer renders again,
        /// so edits are not lost.
        /// </summary>
        internal void PreUpdateView(bool fSaveRegions)
        {
            if ( fSaveRegions )
                SaveAllRegions();
        }

        private bool IsLoading
        {
            get
            {
                // True while the host is loading the document; RenderDesignTimeHtml defers
                // designer rendering during that time.
                return designerHost.Loading;
            }
        }

        protected virtual void RenderDesignTimeHtml()
        {
            // Work around Begins
            // To avoid the System.Web.HttpException error in Webform designer host window, while the panel 
            // is inside a template region, so the workaround is to defer the update until site.DesignTimeHtmlRequiresLoadComplete is true
            if ( this.Designer is System.Web.UI.Design.ControlDesigner && this.IsLoading )
            {
                IControlViewAndTagSite site = BehaviorUtils.GetControlDesignerSite((System.Web.UI.Design.HtmlControlDesigner)this.Designer);
                if ( site != null && site.DesignTimeHtmlRequiresLoadComplete )
                {
                    if ( InteropBehavior.showEmptyDivs )
                    {
                        // The marker includes the running counter and the designer's ID, so each
                        // deferred control is identifiable.
                        BehaviorObject.DesignTimeHtml = string.Format("<div>emptydiv3_{0}_{1}</div>", counter++, ((System.Web.UI.Design.ControlDesigner)this.Designer).ID);
                        return;
                    }
                    BehaviorObject.DesignTimeHtml = "<div></div>";

                    return;
                }
            }

            // Work around ends
            if ( designerHost != null )
                RenderDesignTimeHtmlUndo();
        }

        protected string ErrorDesignTimeHtml {
            get {
                return _errorDesignTimeHtml;
            }
            set {
                _errorDesignTimeHtml = value;
            }
        }
        /// <summary>
        /// Tries to keep the current view when the new design-time HTML differs only in inline
        /// style. The new HTML is parsed into a temporary container, and a single top-level element
        /// has its CSS copied onto the existing layout element before both are compared. Returns
        /// true when they match, with or without wfdid attributes.
        /// </summary>
        private bool UpdateStyleOnly(string dth)
        {
            bool result = false;
            mshtml.IHTMLElement viewChildNode = ViewLinkLayoutElement as mshtml.IHTMLElement;

            if ( viewChildNode != null && viewChildNode != null )
            {
                mshtml.IMarkupContainer[] markupContainers = new mshtml.IMarkupContainer[1];
                mshtml.IMarkupPointer[] start = new mshtml.IMarkupPointer[1];
                mshtml.IMarkupPointer[] end = new mshtml.IMarkupPointer[1];
                Elrevia.Studio.AspDesigner.Mshtml.IMarkupServices markupServices = (Elrevia.Studio.AspDesigner.Mshtml.IMarkupServices)HTMLElement.document;
                markupServices.CreateMarkupPointer(start);
                markupServices.CreateMarkupPointer(end);
                // The matching End call sits in the finally block, so preparation is always closed
                // even if parsing throws.
                Elrevia.Studio.AspDesigner.HTMLElementWrapper.BeginDesignTimeHtmlPreparation(HTMLElement);

                try
                {

                    markupServices.ParseString(dth, 0, markupContainers, start[0], end[0]);
                    mshtml.IHTMLDocument2 document = (mshtml.IHTMLDocument2)markupContainers[0];
                    mshtml.IHTMLElement htmlBody = document.body;
                    if ( htmlBody != null )
                    {

                        mshtml.IHTMLElement htmlFirstChild = ((mshtml.IHTMLDOMNode)htmlBody).firstChild as mshtml.IHTMLElement;
                        // Only a single top-level element can be compared this way; anything else
                        // returns false and the caller replaces the whole view.
                        if ( htmlFirstChild != null && ((mshtml.IHTMLDOMNode)htmlFirstChild).nextSibling == null )
                        {
                            string cssText = htmlFirstChild.style.cssText;
                            viewChildNode.style.cssText = cssText;
                            string currentChildElementOuterHTML = viewChildNode.outerHTML;
                            string dthElementOuterHTML = htmlFirstChild.outerHTML;
                            result = currentChildElementOuterHTML == dthElementOuterHTML;
                            if ( !result )
                            {
                                // Removes wfdid attributes while keeping the following space or
                                // '>'. For example, <table __designer:wfdid="w3" class=x> becomes
                                // <table class=x>, so differing generated IDs alone do not force a
                                // full replace.
                                string currentChildElementOuterHTMLSanitized = System.Text.RegularExpressions.Regex.Replace(currentChildElementOuterHTML, @"[ ]__designer:wfdid=""[0-9a-zA-Z ]*""([ >])", "$1");
                                string dthElementOuterHTMLSanitized = System.Text.RegularExpressions.Regex.Replace(dthElementOuterHTML, @"[ ]__designer:wfdid=""[0-9a-zA-Z ]*""([ >])", "$1");

                                currentChildElementOuterHTMLSanitized = System.Text.RegularExpressions.Regex.Replace(currentChildElementOuterHTMLSanitized, @"[\r\n]]*", "");
                                dthElementOuterHTMLSanitized = System.Text.RegularExpressions.Regex.Replace(dthElementOuterHTMLSanitized, @"[\r\n]]*", "");
                                result = currentChildElementOuterHTMLSanitized == dthElementOuterHTMLSanitized;
                            }
                        }
                    }
                }
                finally
                {
                    // The parsed temporary markup is removed again so it does not stay in the
                    // document.
                    markupServices.Remove(start[0], end[0]);
                    Elrevia.Studio.AspDesigner.HTMLElementWrapper.EndDesignTimeHtmlPreparation(HTMLElement);
                }

                if ( result && HasRegions )
                {
                    // When the view is kept, the controls inside its regions are re-rendered here,
                    // since their markup was not replaced.
                    UpdateChildControls(this.HTMLElement);
                }
                if ( result )
                {
                    UpdateRuntimeWidth();
                }
            }

            return result;
        }
        /// <summary>
        /// Walks the element tree and asks each web-control element's behavior to update its view;
        /// it does not descend into those elements, whose own updates handle their children.
        /// </summary>
        static private void UpdateChildControls(mshtml.IHTMLElement elem)
        {
            mshtml.IHTMLDOMNode node = ((mshtml.IHTMLDOMNode)elem).firstChild;
            while ( node != null )
            {
                mshtml.IHTMLElement htmlElem = node as mshtml.IHTMLElement;
                if ( htmlElem != null )
                {
                    if ( HTMLElementWrapper.GetIsWebControl(htmlElem) )
                    {

                        IControlBehaviorAccess controlBehaviorAccess = Elrevia.Studio.AspDesigner.BehaviorUtils.GetBehaviorFromElement(htmlElem);
                        if ( controlBehaviorAccess != null )
                        {
                            controlBehaviorAccess.UpdateView();
                        }
                    }
                    else
                    {
                        UpdateChildControls(htmlElem);
                    }
                }
                node = (mshtml.IHTMLDOMNode)node.nextSibling;
            }
        }
        /// <summary>
        /// Chooses what to display: the stored error HTML when there is no designer, the full
        /// design-time HTML for components that are not WebControls, and for WebControls the
        /// style-only shortcut where enabled, otherwise a full replace.
        /// </summary>
        private void RenderDesignTimeHtmlUndo()
        {
            try
            {
                if ( Designer == null )
                {
                    UpdateWebControl(ErrorDesignTimeHtml);
                    return;
                }

                if ( ( Designer.Component is WebControl ) == false )
                {
                    String designTimeHtml = GetDesignTimeHtml(false);
                    UpdateWebControl(designTimeHtml);
                    return;
                }
                else
                {
                    WebControl data = (WebControl)Designer.Component;
                    String designTimeHtml = GetDesignTimeHtml(false);

                    // The width is captured before the shortcut, so DefaultWidthForTemplateView
                    // follows the control even when the view is kept.
                    widthForTemplateView = data.Width;

                    if ( useUpdateStyleOnly == false || !UpdateStyleOnly(designTimeHtml) )
                    {
                        UpdateWebControl(designTimeHtml);
                    }
                }
            }
            catch ( Exception e )
            {
                throw e;
            }
        }

        /// <summary>
        /// Builds design-time HTML from the first available source: "error" with no designer, the
        /// template builder in template mode, the container builder, or the ControlDesigner's view
        /// rendering. It fills RegionManager.Regions, caches the HTML, injects region markers on
        /// full updates, and sets the Frozen flag.
        /// </summary>
        private string GetDesignTimeHtml(bool fRegionUpdateOnly)
        {
            hasEditableRegions = false;
            hasClickableRegions = false;

            string designTimeHtml = string.Empty;
            // Regions are cleared first, so a source that yields no regions does not leave stale
            // regions from the previous render.
            RegionManager.Regions = null;

            if ( Designer == null )
            {
                designTimeHtml = "error";
            }
            else if ( templateRegionBuilder != null && templateRegionBuilder.InTemplateMode )
            {
                RegionManager.Regions = new DesignerRegionCollection();
                designTimeHtml = templateRegionBuilder.GetDesignTimeHtml(RegionManager.Regions);
            }
            else if ( containerRegionBuilder != null )
            {
                RegionManager.Regions = new DesignerRegionCollection();
                designTimeHtml = containerRegionBuilder.GetDesignTimeHtml(RegionManager.Regions);
            }
            else if ( Designer is ControlDesigner )
            {
                System.Web.UI.Design.ViewRendering rendering = null;
                // A failing view rendering is ignored, so the result is empty HTML with no regions
                // instead of an exception.
                try
                {
                    rendering = ( (ControlDesigner)Designer ).GetViewRendering();
                }
                catch
                {
                }

                if ( rendering != null )
                {
                    if ( fRegionUpdateOnly )
                    {
                        designTimeHtml = rendering.Content;
                    }
                    else
                    {
                        StringBuilder sb = new StringBuilder();

                        sb.Append(rendering.Content);

                        designTimeHtml = sb.ToString();
                    }
                    RegionManager.Regions = rendering.Regions;
                }
            }

            if ( designTimeHtml == null )
            {
                designTimeHtml = string.Empty;
            }

            // Save for undo purposes
            this.designTimeHtml = designTimeHtml;

            // Markers are added only on full updates that have content and regions; region-only
            // updates return the raw content.
            if ( !fRegionUpdateOnly && designTimeHtml.Length > 0 && HasRegions )
            {
                // Inject region start/end markers in the HTML
                designTimeHtml = RegionManager.InjectRegionMarkersInDTH(designTimeHtml);
            }

            // Any region that is not editable counts as clickable.
            if ( RegionManager.Regions != null )
            {
                foreach ( Object r in RegionManager.Regions )
                {
                    if ( r is EditableDesignerRegion )
                    {
                        hasEditableRegions = true;
                    }
                    else // r is DesignerRegion
                    {
                        hasClickableRegions = true;
                    }
                }
            }
            // The same rule as IsFrozen, pushed to the element so it is frozen when there is
            // nothing to click or edit.
            Frozen = ( !hasClickableRegions && ( !hasEditableRegions || !CanEditRegions ) );

            return designTimeHtml;
        }

        protected virtual bool ViewLinkIsContainer
        {
            get
            {
                // The view link counts as a container once the last render produced at least one
                // region.
                return RegionManager.Regions != null && RegionManager.Regions.Count > 0;
            }
        }

        /// <summary>
        /// Virtual hook; returning false makes every editable region read-only and can freeze the
        /// element.
        /// </summary>
        protected virtual bool CanEditRegions
        {
            get
            {
                return true;
            }
        }

        bool IControlBehaviorAccess2.ViewLinkIsContainer
        {
            get
            {
                return ViewLinkIsContainer;
            }
        }

        bool IControlBehaviorAccess2.Frozen
        {
            set
            {
                Frozen = value;
            }
        }

        private bool Frozen
        {
            set
            {
                BehaviorObject.Frozen = value;
            }
        }

        bool IControlBehaviorAccess2.FixAbsoluteUrlPaths(mshtml.IHTMLElement htmlElement)
        {
            return FixAbsoluteUrlPaths(htmlElement);
        }

        /// <summary>
        /// Any exception from the URL fix-up gives false instead of propagating.
        /// </summary>
        private bool FixAbsoluteUrlPaths(mshtml.IHTMLElement htmlElement)
        {
            try
            {
                return BehaviorObject.FixAbsoluteUrlPaths(htmlElement);
            }
            catch
            {
                return false;
            }
        }



        void IControlBehaviorAccess2.UpdateRuntimeWidth() {
            UpdateRuntimeWidth();
        }

        /// <summary>
        /// Called by a contained control's behavior through UpdateParentRuntimeWidth with its own
        /// padding plus one.
        /// </summary>
        void IControlBehaviorAccess2.UpdateRuntimeWidthPadding(int padding) {
            runtimeWidthPadding = padding;
        }

        /// <summary>
        /// Only DIV and TABLE layout elements, matched case-insensitively, are block elements; a
        /// missing layout element is not.
        /// </summary>
        private bool IsBlockElement()
        {
            mshtml.IHTMLElement element = ViewLinkLayoutElement as mshtml.IHTMLElement;
            if ( element != null )
            {
                string tagName = element.tagName;

                return ( String.Compare(tagName, "div", true) == 0 || String.Compare(tagName, "table", true) == 0 );
            }
            return false;
        }

        /// <summary>
        /// One-pixel runtime margins are set on the left, top and bottom; the right margin is not
        /// touched.
        /// </summary>
        private void UpdateRuntimeMargins()
        {
            mshtml.IHTMLElement2 ihe2 = (mshtml.IHTMLElement2)this.HTMLElement;

            mshtml.IHTMLStyle istyle = ihe2.runtimeStyle;
            istyle.marginLeft = 1;
            istyle.marginTop = 1;
            istyle.marginBottom = 1;
        }

        /// <summary>
        /// The display choice made here also decides whether UpdateRuntimeWidth measures the
        /// element, since it only acts on block display.
        /// </summary>
        private void UpdateElementBlockStyle()
        {
            // Update display style
            mshtml.IHTMLElement2 ihe2 = (mshtml.IHTMLElement2)this.HTMLElement;
            mshtml.IHTMLStyle istyle = ihe2.runtimeStyle;
            if ( istyle != null )
            {
                if ( IsBlockElement() )
                {
                    istyle.display = InteropBehavior.blockDisplayValue;
                }
                else
                {
                    istyle.display = InteropBehavior.inlineBlockDisplayValue;
                }
            }
        }

        /// <summary>
        /// Finds the control whose region contains this one, sets that control's padding to one
        /// more than this one's, and recalculates its width. Nested three deep with a padding of 1
        /// at the inner control gives 2 and then 3 further out.
        /// </summary>
        private void UpdateParentRuntimeWidth()
        {
            int outIndex;
            System.Web.UI.Control outControl;
            BehaviorUtils.GetRegionAndParentControlFromBehavior(this, out outIndex, out outControl);
            if ( outControl != null )
            {
                IControlBehaviorAccess containerBehavior = BehaviorUtils.GetBehaviorFromControl(outControl);
                ((IControlBehaviorAccess2)containerBehavior).UpdateRuntimeWidthPadding(this.runtimeWidthPadding + 1);
                ((IControlBehaviorAccess2)containerBehavior).UpdateRuntimeWidth();
            }
        }

        /// <summary>
        /// For block display, copies a "100%" layout width into the runtime style, or sets the
        /// measured width plus padding. For example, a bounding rect from 10 to 210 with padding 1
        /// gives 201 pixels. Only a real change refreshes the anchor, propagates outward and starts
        /// dirty-range listening; other display values only propagate and listen.
        /// </summary>
        private void UpdateRuntimeWidth()
        {
            mshtml.IHTMLElement2 ihe2 = (mshtml.IHTMLElement2)this.HTMLElement;
            mshtml.IHTMLStyle istyle = ihe2.runtimeStyle as mshtml.IHTMLStyle;

            if ( (istyle.display != null) && (String.Compare(istyle.display, InteropBehavior.blockDisplayValue, true) == 0) )
            {
                mshtml.IHTMLElement ihe = this.ViewLinkLayoutElement as mshtml.IHTMLElement;
                if ( ihe != null )
                {
                    mshtml.IHTMLElement2 ihe2Layout = ihe as mshtml.IHTMLElement2;
                    mshtml.IHTMLRect rect = ihe2Layout.getBoundingClientRect() as mshtml.IHTMLRect;
                    if ( (string)ihe.style.width == "100%" )
                    {
                        if ( (string)istyle.width != (string)ihe.style.width )
                        {
                            istyle.width = ihe.style.width;
                            RefreshSmartTasksAnchor();
                            UpdateParentRuntimeWidth();
                            // The listener is created once and then kept, so later content edits
                            // also recalculate the width.
                            if ( _registerForDirtyRange == null )
                            {
                                _registerForDirtyRange = new RegisterForDirtyRange(this);
                            }
                        }
                    }
                    else
                    {
                        int width = rect.right - rect.left;
                        // A zero or negative measured width, as for an element not yet laid out,
                        // leaves the runtime width unchanged.
                        if ( width > 0 )
                        {
                            int newWidth = width + this.runtimeWidthPadding;
                            if ( istyle.pixelWidth != newWidth )
                            {
                                istyle.pixelWidth = newWidth;
                                RefreshSmartTasksAnchor();
                                UpdateParentRuntimeWidth();
                                if ( _registerForDirtyRange == null )
                                {
                                    _registerForDirtyRange = new RegisterForDirtyRange(this);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                if ( _registerForDirtyRange == null )
                {
                    _registerForDirtyRange = new RegisterForDirtyRange(this);
                }
                UpdateParentRuntimeWidth();
            }

        }

        /// <summary>
        /// Applies new design-time HTML to the element, then fixes region sizes, display style,
        /// margins and width in that order. Width comes last because it depends on the display
        /// style set just before it; HTML controls are skipped entirely.
        /// </summary>
        private void UpdateWebControl(String designTimeHtml)
        {
            // Check if we should show nonvisual controls
            if ( BehaviorObject.IsHTMLControl == false )
            {
                // Controls without style properties, and elements with no control, are kept from
                // being absolutely positioned.
                if ( Control == null || HasStyleProperty(Control) == false )
                {
                    ( (mshtml.IHTMLElement)HTMLElement as mshtml.IHTMLElement2 ).runtimeStyle.setAttribute("allowabsolute", false, 0);
                }

                BehaviorObject.DesignTimeHtml = designTimeHtml;

                // Region sizes need the designer's component to read Width and Height, so they are
                // skipped when there is none.
                if ( Designer != null )
                {
                    UpdateEditableRegionSize();
                }

                UpdateRenderBehavior();

                // Update Block Style
                UpdateElementBlockStyle();

                // Update Margins
                UpdateRuntimeMargins();

                // Update runtimewidth
                UpdateRuntimeWidth();
            }
        }

        private void UpdateRenderBehavior() {
        }



        #region Event handling

        private void AttachElementEventSink()
        {
        }

        private void DetachElementEventSink()
        {
        }


        #endregion

        /// <summary>
        /// Each call must be paired with UnblockViewUpdates; UpdateView does both itself, in a
        /// try/finally.
        /// </summary>
        private void BlockViewUpdates()
        {
            _blockViewUpdatesCount++;
        }

        private void UnblockViewUpdates()
        {
            // The count never drops below zero, so an extra unblock does no harm.
            if ( _blockViewUpdatesCount > 0 )
            {
                _blockViewUpdatesCount--;
            }
        }

        private bool UpdateViewBlocked
        {
            get
            {
                return ( _blockViewUpdatesCount > 0 );
            }
        }

        #endregion

        #region IControlDesignerTag

        string IControlDesignerTag.GetAttribute(string name) {
            // Lookup ignores case; a value that is not a string comes back as null.
            object attribute = GetAttribute(name, true);
            return attribute as string;
        }

        /// <summary>
        /// Returns the cleaned inner HTML, or null when there is no element or no content.
        /// </summary>
        string IControlDesignerTag.GetContent() {
            if ( HTMLElement != null && HTMLElement.innerHTML != null ) {
                return Elrevia.Studio.AspHost.ErrorControl.CleanBorlTags(HTMLElement.innerHTML);
            }
            return null;
        }

        string IControlDesignerTag.GetOuterContent() {
            if ( HTMLElement != null ) {
                // The cleaned outer HTML is returned, read fresh from the element.
                string temp = HTMLElement.outerHTML;
                return Elrevia.Studio.AspHost.ErrorControl.CleanBorlTags(HTMLElement.outerHTML);
            }
            return null;
        }

        bool IControlDesignerTag.IsDirty {
            get { return controlIsDirty; }
        }

        void IControlDesignerTag.RemoveAttribute(string name) {
            RemoveAttribute(name, true);
        }

        void IControlDesignerTag.SetAttribute(string name, string value) {
            // Setting an attribute to the empty string removes it instead of leaving it empty.
            if ( value == String.Empty ) {
                RemoveAttribute(name, true);
            } else {
                SetAttribute(name, value, true);
            }
        }

        void IControlDesignerTag.SetContent(string content) {
            if ( HTMLElement != null ) {
                HTMLElement.innerHTML = content;
            }
        }

        void IControlDesignerTag.SetDirty(bool dirty) {
            controlIsDirty = dirty;
        }

        #endregion // IControlDesignerTag

        #region IControlDesignerView

        /// <summary>
        /// Finds the region of the parent control that contains this one. Null is returned when
        /// there is no region index, parent element, parent control, parent behavior or regions,
        /// when the index is past the parent's region count, or when any lookup throws.
        /// </summary>
        DesignerRegion IControlDesignerView.ContainingRegion {
            get {
                DesignerRegion resultRegion = null;
                try {
                    int outRegionIndex = -1;
                    System.Web.UI.Control outParentControl;
                    mshtml.IHTMLElement iHTMLElement = BehaviorUtils.GetRegionAndParentControlFromBehavior(this, out outRegionIndex, out outParentControl);

                    if ( outRegionIndex < 0 )
                        return null;

                    if ( iHTMLElement == null || outParentControl == null )
                        return null;

                    IControlBehaviorAccess controlBehavior = BehaviorUtils.GetBehaviorFromControl(outParentControl);

                    if ( controlBehavior == null || !controlBehavior.HasRegions )
                        return null;

                    if ( outRegionIndex >= controlBehavior.RegionCount )
                        return null;

                    resultRegion = controlBehavior.GetRegionAt(outRegionIndex);

                } catch ( System.Exception ) { }

                return resultRegion;
            }
        }

        Rectangle IControlDesignerView.GetBounds(DesignerRegion region) {
            BehaviorUtils.ThrowNotImplementedException();
            return new Rectangle();
        }

        void IControlDesignerView.Invalidate(Rectangle rectangle) {
            BehaviorUtils.ThrowNotImplementedException();
        }

        IDesigner IControlDesignerView.NamingContainerDesigner {
            get {
                // The naming container designer is resolved from the element's position in the
                // page.
                return BehaviorUtils.GetNamingContainerDesigner(HTMLElement, designerHost);
            }
        }

        void IControlDesignerView.SetFlags(ViewFlags viewFlags, bool setFlag) {
            BehaviorUtils.ThrowNotImplementedException();
        }

        void IControlDesignerView.SetRegionContent(EditableDesignerRegion region, string content) {
            BehaviorUtils.ThrowNotImplementedException();
        }

        bool IControlDesignerView.SupportsRegions {
            get { return true; }
        }

        void IControlDesignerView.Update() {
            UpdateView();
        }

        event ViewEventHandler IControlDesignerView.ViewEvent {
            add {
                BehaviorUtils.ThrowNotImplementedException();
            }
            remove {
                BehaviorUtils.ThrowNotImplementedException();
            }
        }
        #endregion // IControlDesignerView

        #region IIdentityBehaviorAccess

        /// <summary>
        /// Checks whether the ID appears in this control's inner markup. The check runs once, at
        /// the first editable region; whichever way it comes out, the loop ends there. A control
        /// with no editable regions gives false.
        /// </summary>
        bool IControlBehaviorAccess.IsIDInUse(string id)
        {
            int _RegionCount = RegionCount;
            if (_RegionCount > 0)
            {
                int num = 0;
                foreach (DesignerRegion region in RegionManager.Regions)
                {
                    EditableDesignerRegion editableRegion = region as EditableDesignerRegion;
                    if (editableRegion != null)
                    {
                        string text = HTMLElement.outerHTML;
                        bool result = BehaviorObject.IsControlIDInMarkup(id, HTMLElement.innerHTML);
                        if (!result)
                        {
                            break;
                        }
                        return true;
                    }
                    else
                    {
                        num++;
                    }
                }
            }
            return false;
        }

        void IControlBehaviorAccess.BlockViewUpdates()
        {
            BlockViewUpdates();
        }

        void IControlBehaviorAccess.UnblockViewUpdates()
        {
            UnblockViewUpdates();
        }

        bool IControlBehaviorAccess.ControlIsDirty {
            get {
                return controlIsDirty;
            }
            set {
                controlIsDirty = value;
            }
        }

        private bool MasterElementInContentPage
        {
            get
            {
                return BehaviorContentHandler.MasterElementInContentPage;
            }
        }

        bool IControlBehaviorAccess.MasterControl {
            get {
                return IsMasterElementInContentPage();
            }
        }

        ControlDesigner IControlBehaviorAccess.Designer {
            get {
                return Designer as ControlDesigner;
            }
        }

        bool IControlBehaviorAccess.HasRegions {
            get { return regionManager.HasRegions; }
        }

        int IControlBehaviorAccess.RegionCount {
            get { return regionManager.RegionCount; }
        }

        void IControlBehaviorAccess.SaveRegion(int index) {
            SaveRegion(index);
        }

        void IControlBehaviorAccess.UpdateView() {
            UpdateView();
        }

        void IControlBehaviorAccess.UpdateView(bool saveRegions) {
            UpdateView(saveRegions);
        }

        DesignerRegion IControlBehaviorAccess.GetRegionAt(int regionIndex) {
            return GetRegionAt(regionIndex);
        }

        IControlDesignerView IControlBehaviorAccess.ControlDesignerView {
            get {
                return this;
            }
        }

        IControlDesignerTag IControlBehaviorAccess.ControlDesignerTag {
            get {
                return this;
            }
        }

        /// <summary>
        /// Returns the page designer's primary thread, or null after Dispose has cleared the host.
        /// </summary>
        System.Threading.Thread IControlBehaviorAccess.PrimaryThread {
            get {
                if ( designerHost != null ) {
                    IElreviaWebFormDesigner baseDesigner = (IElreviaWebFormDesigner)designerHost.GetService(typeof(IElreviaWebFormDesigner));
                    return baseDesigner.PrimaryThread;
                }
                return null;
            }
        }

        IContainerRegionBuilder IControlBehaviorAccess.ContainerRegionBuilder {
            get {
                return containerRegionBuilder;
            }
        }

        mshtml.IHTMLDocument2 IControlBehaviorAccess.GetDOM()
        {
            return WebFormDesigner.GetDOM();
        }

        mshtml.IHTMLElement IControlBehaviorAccess.GetElementFromRegionIndex(int iRegion) {
            return RegionManager.GetElementFromRegionIndex(iRegion);
        }

        mshtml.IHTMLElement IControlBehaviorAccess.LayoutElement {
            get { return this.HTMLElement; }
        }
        /// <summary>
        /// Descends from the view link element to its first child element and then, if there is
        /// one, to that child's first child element. Returns null when the view link has no element
        /// as its first child. The result is the element measured and styled by the width and
        /// block-style code.
        /// </summary>
        private mshtml.IHTMLElement ViewLinkLayoutElement
        {
            get 
            {
                mshtml.IHTMLElement viewElement = BehaviorObject.ViewLinkHtmlElement;
                if ( viewElement != null )
                {
                    viewElement = ((mshtml.IHTMLDOMNode)viewElement).firstChild as mshtml.IHTMLElement;
                    if ( viewElement != null )
                    {
                        // Scan through any borl tags
                        mshtml.IHTMLElement nextChild = ((mshtml.IHTMLDOMNode)viewElement).firstChild as mshtml.IHTMLElement;

                        if ( nextChild != null )
                        {
                            viewElement = nextChild;
                        }
                    }
                }

                return viewElement;
            }
        }

        void IControlBehaviorAccess.EditDeactivateActiveRegion() {
            SaveAllRegions();
        }

        Unit IControlBehaviorAccess.DefaultWidthForTemplateView {
            get {
                return widthForTemplateView;
            }
        }

        /// <summary>
        /// Region edits are saved back on component changes, except while view updates are blocked,
        /// so changes raised during this behavior's own update are not saved back.
        /// </summary>
        void IControlBehaviorAccess.OnComponentChanged(object sender, ComponentChangedEventArgs ce) {
            if ( UpdateViewBlocked == false ) {
                if ( HasRegions ) {
                    SaveAllRegions();
                }
            }
        }

        void IControlBehaviorAccess.EditActivateRegion(mshtml.IHTMLElement elemRgn, EditableDesignerRegion rgn) {
            BehaviorUtils.ThrowNotImplementedException();
        }

        void IControlBehaviorAccess.PersistDesignerStateForUndo() {
        }

        // The design file was scrolled.
        void IControlBehaviorAccess.OnDocumentScroll() {
            OnDocumentScroll();
        }

        private void OnDocumentScroll() {
            UpdateSmartTasksPosition();
        }

        void IControlBehaviorAccess.OnSelected(bool selected, bool autoShowSmartTasks) {
            OnSelected(selected, autoShowSmartTasks);
        }

        void IControlBehaviorAccess.OnWindowFrameStateChange() {
            OnWindowFrameStateChange();
        }

        private void OnWindowFrameStateChange() {
            UpdateSmartTasksPosition();
        }

        /// <summary>
        /// An open smart-tasks panel is closed before the anchor is moved, so the panel is never
        /// left at a stale position; errors are ignored.
        /// </summary>
        private void UpdateSmartTasksPosition() {
            try {
                if ( this.IsSmartTasksVisible() ) {
                    ((ISmartTasksOwner)this.smartTasksAnchor).CloseSmartTasks();
                }

                if ( this.smartTasksAnchor != null && this.smartTasksAnchor.Visible )
                    this.smartTasksAnchor.UpdatePosition();
            }
            catch ( System.Exception ) {
            }
        }

        bool IControlBehaviorAccess.IsInTemplateMode() {
            return InTemplateMode;
        }

        void IControlBehaviorAccess.ShowNonVisualControl(bool fShow, bool fForceLayout) {
            BehaviorUtils.ThrowNotImplementedException();
        }

        void IControlBehaviorAccess.HandleMouseEnterDirect() {
            HandleMouseEnterDirect();
        }

        /// <summary>
        /// Becomes the behavior under the mouse and remembers the previous one, unless it already
        /// holds that role.
        /// </summary>
        private void HandleMouseEnter() {

            IWebFormDesignerAccess designer = designerHost.GetService(typeof(IElreviaWebFormDesigner)) as IWebFormDesignerAccess;

            if ( designer.BehaviorUnderMouse != this ) {
                _parentBehaviorUnderMouse = designer.BehaviorUnderMouse;
                designer.BehaviorUnderMouse = this;
            }
        }

        private void HandleMouseEnterDirect() {
            if ( _fControlVisible ) {
                // Switch on the shadow pixel'ing window and the smart tags
                ShowSmartTasksAnchor(false, false);
            }
        }

        /// <summary>
        /// Unselected controls hide their anchor on mouse leave, unless the mouse has moved onto
        /// the visible anchor itself.
        /// </summary>
        private void HandleMouseLeaveDirect() {
            if ( !isSelected ) {
                if ( smartTasksAnchor == null || !smartTasksAnchor.Visible || !smartTasksAnchor.UnderMouse ) {
                    HideSmartTasksAnchor();
                }
            }
        }

        /// <summary>
        /// Hands the under-mouse role back to the behavior that held it before, so a parent control
        /// regains it when the mouse leaves a nested control.
        /// </summary>
        private void HandleMouseLeave() {
            // If the closing control is the 'behaviorUnderMouse' find (a possibly new) parent behavior under mouse. See it in action when peeking into large grids.
            if ( BaseDesigner.BehaviorUnderMouse == this ) {
                BaseDesigner.BehaviorUnderMouse = _parentBehaviorUnderMouse;
                _parentBehaviorUnderMouse = null;
            }
        }

        void IControlBehaviorAccess.HandleMouseLeaveDirect() {
            HandleMouseLeaveDirect();
        }

        void IControlBehaviorAccess.EditDeactivateRegion(mshtml.IHTMLElement elemRgn, EditableDesignerRegion rgn) {
            BehaviorUtils.ThrowNotImplementedException();
        }

        bool IControlBehaviorAccess.IsInView {
            get {
                return IsInView;
            }
        }

        private bool IsInView
        {
            get
            {
                return BehaviorContentHandler.InView;
            }
        }

        bool IControlBehaviorAccess.Selected {
            get {
                return Selected;
            }
        }

        private bool Selected
        {
            get
            {
                return isSelected;
            }
        }

        bool IControlBehaviorAccess.CanShowSmartTasks() {
            return CanShowSmartTasks();
        }

        void IControlBehaviorAccess.SelectMe(bool needToScrollIntoView) {
            SelectMe(needToScrollIntoView);
        }
        /// <summary>
        /// Template controls can always show smart tasks; others need at least one designer action
        /// list with visible items.
        /// </summary>
        private bool CanShowSmartTasks() {
            // The Repeater control designer needs this.
            if ( TemplateRegionBuilder != null && TemplateRegionBuilder.HasTemplates )
                return true;
            return HasVisibleDesignerActions();
        }
        /// <summary>
        /// Call this with selected = false to show the Actions while not selecting the control
        /// </summary>
        /// <param name="selected"></param>
        private void ShowSmartTasksAnchor(bool selected, bool showChrome) {
            try {
                if ( !CanShowSmartTasks() )
                    return;

                if ( smartTasksAnchor == null ) {
                    smartTasksAnchor = new SmartTasksAnchor(this);
                    smartTasksAnchor.UpdatePosition();
                    smartTasksAnchor.Show();
                } else {

                    smartTasksAnchor.UpdatePosition();
                    smartTasksAnchor.MakeVisible();
                }

                // Show smarttasks if ...
                // It's selected
                IWebFormDesignerAccess designer = designerHost.GetService(typeof(IElreviaWebFormDesigner)) as IWebFormDesignerAccess;
                if ( !selected || !showChrome || !designer.ShouldAutoShowSmartTasks(base.Control) ) {
                    return;
                }

                mshtml.IHTMLRect clipped = GetClippedClientRect();
                // A clipped rect whose top is at or below its bottom means the control is scrolled
                // out of view, so the panel is not opened.
                if ( clipped.top >= clipped.bottom ) {
                    return;
                }

                mshtml.IHTMLDocument4 htmlDocument = (mshtml.IHTMLDocument4)HTMLElement.document;
                // When the element's document is not available, showing is deferred instead of
                // done at once.
                if ( htmlDocument != null ) {
                    this.smartTasksAnchor.ShowSmartTasks();
                } else {
                    this.smartTasksAnchor.DelayShowSmartTasks();
                }

            } catch ( System.Exception ) { }
        }

        /// <summary>
        /// The panel is closed first, then a visible anchor is hidden and its owner window updated.
        /// </summary>
        private void HideSmartTasksAnchor() {
            CloseSmartTasks();
            if ( this.smartTasksAnchor != null && this.smartTasksAnchor.Visible ) {
                this.smartTasksAnchor.Visible = false;
                this.smartTasksAnchor.UpdateOwnerWindow();
            }
        }

        private void CloseSmartTasks() {
            try {
                if ( this.smartTasksAnchor != null ) {
                    ((ISmartTasksOwner)this.smartTasksAnchor).CloseSmartTasks();
                }
            }
            catch ( System.Exception ) {
            }
        }

        private bool IsSmartTasksVisible() {
            return ( smartTasksAnchor != null && smartTasksAnchor.Visible && smartTasksAnchor.IsSmartTasksVisible() );
        }

        /// <summary>
        /// Toggling needs a visible anchor; without one nothing opens.
        /// </summary>
        private void ToggleSmartTasks() {
            if ( IsSmartTasksVisible() ) {
                CloseSmartTasks();
            } else {
                if ( smartTasksAnchor != null && smartTasksAnchor.Visible ) {
                    smartTasksAnchor.ShowSmartTasks();
                }
            }
        }

        /// <summary>
        /// As a side effect this shows the anchor in selected state, then reports whether the panel
        /// can be opened.
        /// </summary>
        private bool CanOpenSmartTasks() {
            this.ShowSmartTasksAnchor(true, false);
            return !IsSmartTasksVisible() && smartTasksAnchor != null && smartTasksAnchor.Visible;
        }

        private bool CanCloseSmartTasks() {
            return IsSmartTasksVisible();
        }

        private void OpenSmartTasks() {
            if ( smartTasksAnchor != null && smartTasksAnchor.Visible ) {
                ToggleSmartTasks();
            }
        }

        /// <summary>
        /// Do we have visible Smart Tasks?
        /// </summary>
        /// <returns></returns>
        private bool HasVisibleDesignerActions() {
            // Get the tasks from a control and check if must show them.
            DesignerActionListCollection actionLists = GetDesignerActionLists();

            // Don't bother unless the count is greater than 0
            if ( actionLists != null && actionLists.Count > 0 ) {
                // Iterate the list looking for items
                for ( int i = actionLists.Count - 1; i >= 0; i-- ) {
                    DesignerActionList list = actionLists[i];
                    if ( list != null ) {
                        DesignerActionItemCollection items = null;

                        try {
                            // This really could cause issues with 3rd party controls implmenting
                            // DesignerActions
                            items = list.GetSortedActionItems();
                        } catch ( System.Exception ) { }

                        if ( items != null && items.Count > 0 ) {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        private bool IsUnderMouse {
            get {
                if ( designerHost != null ) {
                    IWebFormDesignerAccess baseDesigner = designerHost.GetService(typeof(IElreviaWebFormDesigner)) as IWebFormDesignerAccess;
                    if ( baseDesigner != null ) {
                        return baseDesigner.BehaviorUnderMouse == this;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Selection shows the anchor and may auto-open the panel. Deselection only closes the
        /// panel while the mouse is still over the control, otherwise it hides the anchor too.
        /// </summary>
        private void OnSelected(bool selected, bool autoShowSmartTasks) {
            isSelected = selected;
            if ( isSelected ) {
                ShowSmartTasksAnchor(true, autoShowSmartTasks);
            } else {
                if ( IsUnderMouse ) {
                    CloseSmartTasks();
                } else {
                    HideSmartTasksAnchor();
                }
            }
        }

        // IComponentDesigner
        private DesignerActionListCollection GetDesignerActionLists() {
            if ( Designer != null ) {
                DesignerActionService designerActionService
                    = (DesignerActionService)designerHost.GetService(typeof(DesignerActionService));

                if ( designerActionService != null ) {
                    return designerActionService.GetComponentActions(Designer.Component);
                }
            }
            return new DesignerActionListCollection();
        }

        void IControlBehaviorAccess.OnShowSmartTasks() {
        }

        void IControlBehaviorAccess.OnCloseSmartTasksAnchor() {
        }

        DesignerActionListCollection IControlBehaviorAccess.GetDesignerActionLists() {
            return GetDesignerActionLists();
        }

        int IControlBehaviorAccess.GetIndexFromRegion(DesignerRegion rgn) {
            return RegionManager.GetIndexFromRegion(rgn);
        }

        mshtml.IHTMLElement IHTMLBehaviorAccess.DesignTimeHTMLElement {
            get {
                return ViewLinkHtmlElement;
            }
        }

        IBehaviorBaseDesigner IControlBehaviorAccess2.BaseDesigner {
            get {
                return BehaviorBaseDesignerObject;
            }
        }

        /// <summary>
        /// Created on first use from the host's page designer and reused afterwards.
        /// </summary>
        private IBehaviorBaseDesigner BehaviorBaseDesignerObject
        {
            get
            {
                if ( behaviorBaseDesigner == null )
                {
                    IElreviaWebFormDesigner baseDesigner = (IElreviaWebFormDesigner)designerHost.GetService(typeof(IElreviaWebFormDesigner));
                    behaviorBaseDesigner = new BehaviorBaseDesigner(this.designerHost, baseDesigner); 
                }
                return behaviorBaseDesigner;
            }
        }

        private IPreserveDirtyState CreatePreserveDirtyState()
        {
            IWebFormDesignerAccess designer = designerHost.GetService(typeof(IElreviaWebFormDesigner)) as IWebFormDesignerAccess;

            return designer.CreatePreserveDirtyState();
        }

        ITemplateSwitchAction IControlBehaviorAccess2.CreateTemplateSwitchAction(int templateGroup, int template, bool fNoViewUpdate) {
            // The action records the current template position for undo when it is constructed.
            return new TemplateSwitchAction(this, templateGroup, template, false);
        }

        mshtml.IHTMLRect IControlBehaviorAccess2.GetClientRect() {
            return GetClientRect();
        }

        /// <summary>
        /// Gets the layout element's rect and, when it sits in a nested view-link document, adds
        /// the hosting control's rect, walking outward until no hosting control remains. For
        /// example, a rect top of 10 inside a host whose top is 100 gives 110.
        /// </summary>
        private mshtml.IHTMLRect GetClientRect()
        {
            mshtml.IHTMLRect rect = ((mshtml.IHTMLElement2)this.LayoutElement).getBoundingClientRect();
            mshtml.IHTMLElement parentElement = this.LayoutElement.parentElement;
            mshtml.IHTMLDocument docPrevious = parentElement.document as mshtml.IHTMLDocument;
            System.ComponentModel.IComponent comp = this.WebFormDesigner.FindComponentOfViewLinkDocument(docPrevious);
            if ( comp != null )
            {
                System.Web.UI.Control control = comp as System.Web.UI.Control;
                if ( control != null )
                {
                    IControlBehaviorAccess2 icba = BehaviorUtils.GetBehaviorFromControl(control) as IControlBehaviorAccess2;
                    if ( icba != null )
                    {
                        mshtml.IHTMLRect rectTemp = icba.GetClientRect();
                        rect.top += rectTemp.top;
                        rect.left += rectTemp.left;
                        rect.bottom += rectTemp.top;
                        rect.right += rectTemp.left;
                    }
                }
            }
            return rect;
        }

        /// <summary>
        /// The rect is clipped against the layout element's document, so hidden parts are not
        /// counted.
        /// </summary>
        private mshtml.IHTMLRect GetClippedClientRect()
        {
            mshtml.IHTMLRect rect = this.GetClientRect();
            Elrevia.Studio.AspDesigner.HTMLElementWrapper.ClipClientRect(this.LayoutElement.document as mshtml.IHTMLDocument, rect);
            return rect;
        }
        mshtml.IHTMLRect IControlBehaviorAccess2.GetClippedClientRect()
        {
            return GetClippedClientRect();
        }

        private IRegionSaveAction CreateRegionSaveAction(EditableDesignerRegion rgn, string oldContent, string content) {
            return new TempRegionSaveAction(this, rgn, oldContent, content);
        }

        #endregion
        #region IAspInteropBehavior

        private ITemplateRegionBuilder TemplateRegionBuilder
        {
            get
            {
                return templateRegionBuilder;
            }
        }

        /// <summary>
        /// Created on first use through the virtual CreateRegionManager, so a subclass can supply
        /// its own manager.
        /// </summary>
        protected BehaviorRegionManager RegionManager
        {
            get
            {
                if ( regionManager == null )
                {
                    regionManager = CreateRegionManager();
                }

                return regionManager;
            }
        }

        protected virtual BehaviorRegionManager CreateRegionManager()
        {
            return new BehaviorRegionManager(this);
        }

        internal void SaveAllRegions()
        {
            RegionManager.SaveAllRegions();
        }
        private void SaveRegion(int iRegion)
        {
            RegionManager.SaveRegion(iRegion);
        }
        private void SaveRegion(DesignerRegion region)
        {
            RegionManager.SaveRegion(region);
        }
        protected void SetEditableRegionAttributes(mshtml.IHTMLElement elemRgn, int iRegion, string content, string title,
                                             bool fContentFrozen, bool fContentEditable, bool fHighlight, bool fServerControlsOnly)
        {
            RegionManager.SetEditableRegionAttributes(elemRgn, iRegion, content, title, fContentFrozen, fContentEditable, fHighlight, fServerControlsOnly);
        }

        protected void SetRegionContent(DesignerRegion rgn, string oldContent, string content)
        {
            RegionManager.SetRegionContent(rgn, oldContent, content);
        }

        /// <summary>
        /// When the WebControl lacks an explicit width or height, each editable region that asks
        /// for EnsureSize gets a minimum size in the missing dimension. A non-WebControl counts as
        /// having neither.
        /// </summary>
        private void UpdateEditableRegionSize()
        {
            if ( RegionManager.Regions != null )
            {
                bool widthSpecified = false;
                bool heightSpecified = false;

                WebControl wc = Designer.Component as WebControl;
                if ( wc != null )
                {
                    Unit width = wc.Width;
                    widthSpecified = !width.IsEmpty;
                    heightSpecified = !wc.Height.IsEmpty;
                }

                if ( widthSpecified == false || heightSpecified == false )
                {
                    for ( int i = 0; i < RegionManager.Regions.Count; i++ )
                    {
                        if ( ( RegionManager.Regions[i] is EditableDesignerRegion ) && RegionManager.Regions[i].EnsureSize )
                        {
                            mshtml.IHTMLElement regionElement = GetElementFromRegionIndex(i);

                            EnforceMinimumRegionSize(regionElement, widthSpecified, heightSpecified);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Grows a region below the minimum size. For example, a region 80 pixels wide with no
        /// control width is set to 125, unless its style width is "100%"; a region 40 pixels high
        /// is set to 50. If reading the style width throws, the width is set anyway.
        /// </summary>
        private void EnforceMinimumRegionSize(mshtml.IHTMLElement regionElement, bool widthSpecified, bool heightSpecified)
        {
            if ( regionElement != null )
            {
                mshtml.IHTMLStyle  regionElementStyle = regionElement.style;
                int minWidth = MinRegionWidth;
                int minHeight = MinRegionHeight;

                if ( !widthSpecified && ( (mshtml.IHTMLElement2)regionElement ).clientWidth < minWidth )
                {
                    try
                    {
                        if((string)regionElementStyle.width!="100%")
                        regionElementStyle.width = minWidth;
                    }
                    catch
                    {
                        regionElementStyle.width = minWidth;
                    }
                }

                if ( !heightSpecified && ( (mshtml.IHTMLElement2)regionElement ).clientHeight < minHeight )
                {
                    try
                    {
                        regionElementStyle.height = minHeight;
                    }
                    catch
                    {
                        regionElementStyle.height = minHeight;
                    }
                }
            }
        }

        // --->>> Apply changes to Default Editable Region
        private int MinRegionHeight
        {
            get { return 50; }
        }
        /// <summary>
        /// Minimum width in pixels for an editable region in a control without an explicit width.
        /// </summary>
        private int MinRegionWidth
        {
            get { return 125; }
        }

        #region Common implementation
        private bool HasRegions
        {
            get
            {
                return RegionManager.HasRegions;
            }
        }

        private int RegionCount
        {
            get
            {
                return RegionManager.RegionCount;
            }
        }

        /// <summary>
        /// Selects the element on the surface only if it is not already selected, so repeated calls
        /// do not reselect or scroll.
        /// </summary>
        protected void SelectMe(bool needToScrollIntoView)
        {
            if ( HTMLElement != null && WebFormDesigner != null && WebFormDesigner.IsElementSelected(HTMLElement) == false )
            {
                WebFormDesigner.SelectElement(HTMLElement, needToScrollIntoView);    // Select this control on the design surface
            }
        }

        /// <summary>
        /// Searches the view link's subtree for the element of the given region; with no view link
        /// there is nothing to search and null is returned.
        /// </summary>
        protected mshtml.IHTMLElement GetElementFromRegionIndex(int iRegion)
        {
            mshtml.IHTMLElement parent = BehaviorObject.ViewLinkHtmlElement as mshtml.IHTMLElement;
            if ( parent != null )
            {
                return RegionManager.SearchSubtreeForRegion(parent, iRegion);
            }
            else
            {
                return null;
            }
        }
        private int GetIndexFromRegion(DesignerRegion rgn)
        {
            return RegionManager.GetIndexFromRegion(rgn);
        }
        protected DesignerRegion GetRegionAt(int regionIndex)
        {
            return RegionManager.GetRegionAt(regionIndex);
        }

        protected string GetRegionContent(DesignerRegion rgn)
        {
            return RegionManager.GetRegionContent(rgn);
        }

        private DesignerRegion GetRegionFromElement(mshtml.IHTMLElement elemRegion)
        {
            return RegionManager.GetRegionFromElement(elemRegion);
        }

        #endregion

        /// <summary>
        /// Marks the view-link element and the host element with the server-control attribute, so
        /// the marking can be found again later. Errors are ignored so that attaching still
        /// finishes.
        /// </summary>
        protected override void OnDesignerAttached()
        {
            //Add the ServerControl attribute to the WFD-generated DTH so we can
            //clean it out later on when passing back persisted content to the ASPHost

            try
            {

                if ( ViewLinkHtmlElement != null )
                {
                    BehaviorUtils.SetServerControlAttribute(ViewLinkHtmlElement, (System.Web.UI.Control)Designer.Component);
                }


                //In addition, we have to mark the root element in case the WFD's Serializer decides to dehydrate it
                BehaviorUtils.SetServerControlAttribute(this.HTMLElement, (System.Web.UI.Control)Designer.Component);


            }
            catch
            {
            }

            AttachElementEventSink();
        }

        /// <summary>
        /// Releases the smart-tasks anchor when the designer goes, so no panel stays tied to a
        /// detached designer.
        /// </summary>
        protected override void OnDesignerDetached()
        {
            ReleaseSmarkTasksAnchor();

            DetachElementEventSink();
        }

        #region IIdentityBehaviorAccess

        private void MarkNoLongerInUse()
        {
            noLongerInUse = true;
        }
        private bool NoLongerInUse
        {
            get
            {
                return noLongerInUse;
            }
        }

        static Font dialogFont = null;
        /// <summary>
        /// Read once from the Windows Forms default font and cached for every instance; template
        /// region builders use it.
        /// </summary>
        private Font DialogFont {
            get {
                if ( dialogFont == null ) {
                    dialogFont = System.Windows.Forms.Control.DefaultFont; // This is the same font the VS.NET Designer uses
                }
                return dialogFont;
            }
        }

        /// <summary>
        /// Picks the region builder for a new designer. Template-editing designers get a
        /// TemplateRegionBuilder. Editable non-container designers whose control type has exactly
        /// one ParseChildren attribute with ChildrenAsProperties false get a
        /// ContainerRegionBuilder, so [ParseChildren(false)] gets one and [ParseChildren(true)]
        /// does not. It then restores the parent and updates the wfdid.
        /// </summary>
        private void OnDesignerCreated()
        {
            if ( HTMLElement != null && Designer is ControlDesigner )
            {
                //Cache local value
                IControlViewAndTagSite designerSite = BehaviorUtils.GetControlDesignerSite((HtmlControlDesigner)Designer);

                if ( ( designerSite.ViewFlags & ViewFlags.TemplateEditing ) != 0 )
                {
                    object designer = Designer;

                    templateRegionBuilder = new Elrevia.Studio.AspDesigner.TemplateRegionBuilder(this, DialogFont);
                }
                else if ( Designer != null && ( (ControlDesigner)Designer ).ReadOnly == false && ( Designer is System.Web.UI.Design.ContainerControlDesigner ) == false )
                {
                    System.Web.UI.ParseChildrenAttribute parseChildren = null;

                    // Most custom designers show regions based on attributes of the control or something else.  Here is an
                    // attempt to see when a container can be created if the control accepts children directly
                    Type t = Designer.Component.GetType();

                    if ( t != null )
                    {
                        // Look at the parsechildren attribute
                        object[] attributes = t.GetCustomAttributes(typeof(System.Web.UI.ParseChildrenAttribute), true);
                        if ( attributes != null && attributes.Length == 1 )
                        {
                            parseChildren = attributes[0] as System.Web.UI.ParseChildrenAttribute;
                            if ( parseChildren != null && ( ( (System.Web.UI.ParseChildrenAttribute)parseChildren ).ChildrenAsProperties == false ) )
                            {
                                containerRegionBuilder = new ContainerRegionBuilder(this);
                            }
                        }
                    }
                }

                //Restore parent info information
                BehaviorParentManager.SetParent();

                //Update wfdid
                SetWFDID();
            }
        }

        IPreserveDirtyState IControlBehaviorAccess2.CreatePreserveDirtyState()
        {
            return null;
        }

        IRegionSaveAction IControlBehaviorAccess2.CreateRegionSaveAction(EditableDesignerRegion rgn, string oldContent, string content)
        {
            // The old content is not kept by this action; it only writes the new content.
            return new RegionSaveAction(rgn, oldContent, content);
        }

        ITemplateRegionBuilder IControlBehaviorAccess2.WrapperTemplateDesigner
        {
            get
            {
                return TemplateRegionBuilder;
            }
        }

        IControlBehaviorAccessEventSink IControlBehaviorAccess.EventSink {
            get {
                BehaviorUtils.ThrowNotImplementedException();
                return null;
            }
        }

        bool IControlBehaviorAccess.NoLongerInUse {
            get {
                return NoLongerInUse;
            }
        }

        void IControlBehaviorAccess2.TemplateModeChanged() {
            BehaviorObject.OnTemplateModeChanged();
        }

        void IControlBehaviorAccess2.SetTemplateEditingFocus() {
        }
        private void ShowAutoFormatDialog()
        {
            BehaviorObject.ShowAutoFormatDialog();
        }

        void Elrevia.Studio.AspHost.IAspInteropBehavior.OpenSmartTasks() {
            OpenSmartTasks();
        }

        bool Elrevia.Studio.AspHost.IAspInteropBehavior.CanOpenSmartTasks {
            get { return CanOpenSmartTasks(); }
        }

        bool Elrevia.Studio.AspHost.IAspInteropBehavior.CanCloseSmartTasks {
            get {
                return CanCloseSmartTasks();
            }
        }

        void Elrevia.Studio.AspHost.IAspInteropBehavior.CloseSmartTasks() {
            CloseSmartTasks();
        }

        Font IControlBehaviorAccess.SmartTasksFont {
            get {
                return this.smartTasksAnchor != null ? this.smartTasksAnchor.SmartTasksFont : null;
            }
        }

        private ISmartTasksWindowFactory SmartTasksWindowFactory {
            get {
                return new SmartTasksWindowFactoryClass(this);
            }
        }

        /// <summary>
        /// Each SmartTasksWindowFactory read creates a new factory bound to this behavior, and each
        /// window it creates is bound to the same behavior.
        /// </summary>
        private class SmartTasksWindowFactoryClass : ISmartTasksWindowFactory {
            private IControlBehaviorAccess2 behavior;
            public SmartTasksWindowFactoryClass(IControlBehaviorAccess2 behavior) {
                this.behavior = behavior;
            }
            ISmartTasksWindow ISmartTasksWindowFactory.CreateSmartTasksWindow(ISmartTasksOwner owner) {
                return new SmartTasks(owner, behavior);
            }
        }

        /// <summary>
        /// Handlers are attached to the IDE's idle notifier; when that service is missing, adding
        /// or removing a handler does nothing.
        /// </summary>
        event EventHandler IControlBehaviorAccess2.Idle {
            add {
                IOTAIdleNotifier idle = (IOTAIdleNotifier)ElreviaIDE.GetService(typeof(IOTAIdleNotifier));
                if ( idle != null ) {
                    idle.Idle += value;
                }
            }
            remove {
                IOTAIdleNotifier idle = (IOTAIdleNotifier)ElreviaIDE.GetService(typeof(IOTAIdleNotifier));
                if ( idle != null ) {
                    idle.Idle -= value;
                }
            }
        }

        void IControlBehaviorAccess2.ShowAutoFormatDialog() {
            ShowAutoFormatDialog();
        }

        ISmartTasksWindowFactory IControlBehaviorAccess2.SmartTasksWindowFactory {
            get {
                return SmartTasksWindowFactory;
            }
        }

        private bool IsSmartTasksActive() {
            return ( smartTasksAnchor != null && smartTasksAnchor.Visible && smartTasksAnchor.IsSmartTasksActive() );
        }

        void IControlBehaviorAccess.UpdateSmartTasksPosition() {
            UpdateSmartTasksPosition();
        }

        /// <summary>
        /// Routing of SmartTags keystrokes, when SmartTags window has focus
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="msg"></param>
        /// <param name="wparam"></param>
        /// <param name="lparam"></param>
        /// <param name="handled"></param>
        /// <param name="dispatch"></param>
        void IControlBehaviorAccess.ProcessSmartTasksMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam, out bool handled, out bool dispatch) {
            handled = false;
            dispatch = false;

            try {
                if ( IsSmartTasksActive() ) {
                    // Pass keystroke to SmartTags window (typically that results in triggering SmartTags commands)
                    if ( msg == (int)SmartTasksHelper.SafeNativeMethods.WM_KEYDOWN ) {
                        System.Windows.Forms.Control control = System.Windows.Forms.Control.FromChildHandle(hwnd);

                        if ( control != null ) {
                            System.Windows.Forms.Message msgT = new System.Windows.Forms.Message();

                            msgT.HWnd = hwnd;
                            msgT.LParam = lparam;
                            msgT.Msg = msg;
                            msgT.WParam = wparam;
                            msgT.Result = IntPtr.Zero;

                            handled = control.PreProcessMessage(ref msgT);
                            wparam = msgT.WParam;
                        }

                        if ( !handled ) {
                            dispatch = true;
                        }
                    }
                }
            }
            catch ( System.Exception ) {
            }
        }

        void IHTMLBehaviorAccess.OnComponentRecreatedForUndo(IComponent newComponent) {
            BehaviorUtils.ThrowNotImplementedException();
        }

        #endregion
        #endregion
        #region Nested Types

        /// <summary>
        /// Captures the current template group and template at construction as the undo position. A
        /// switch is skipped only when no view update was requested and the call is neither an undo
        /// nor a redo.
        /// </summary>
        internal class TemplateSwitchAction : ITemplateSwitchAction
        {
            public TemplateSwitchAction(IControlBehaviorAccess2 behavior, int templateGroup, int template, bool fNoViewUpdate)
            {
                this.behavior = behavior;
                this.templateGroupIndex = templateGroup;
                this.templateIndex = template;
                this.noViewUpdate = fNoViewUpdate;

                ITemplateRegionBuilder wrapperTemplateDesigner = behavior.WrapperTemplateDesigner;
                this.undoTemplateGroupIndex = wrapperTemplateDesigner.TemplateGroupIndex;
                this.undoTemplateIndex = wrapperTemplateDesigner.TemplateIndex;
            }

            protected void DoActionSafe(bool undo, bool redo)
            {
                if ( ( noViewUpdate == false ) || undo || redo )
                {
                    behavior.WrapperTemplateDesigner.SwitchTemplateInternal(undo ? undoTemplateGroupIndex : templateGroupIndex, undo ? undoTemplateIndex : templateIndex);
                }
            }

            void ITemplateSwitchAction.Exec()
            {
                DoActionSafe(false, false);
            }

            private bool noViewUpdate;
            private int templateIndex;
            private int templateGroupIndex;
            private int undoTemplateIndex;
            private int undoTemplateGroupIndex;
            IControlBehaviorAccess2 behavior;
        }

        /// <summary>
        /// Stores the region's index along with its old and new content. On undo or redo the region
        /// is fetched again by index, because each render replaces the region collection. Errors
        /// writing the content are ignored.
        /// </summary>
        private class TempRegionSaveAction : IRegionSaveAction
        {
            public TempRegionSaveAction(IControlBehaviorAccess2 behavior, EditableDesignerRegion editableDesignerRegion, string oldContent, string content)
            {
                this.behavior = behavior;
                this.editableDesignerRegion = editableDesignerRegion;
                this.regionIndex = behavior.GetIndexFromRegion(editableDesignerRegion);
                this.undoContent = oldContent;
                this.content = content;
            }

            protected void DoActionSafe(bool undo, bool redo)
            {
                if ( undo || redo )
                {
                    if ( behavior.HasRegions == true )
                    {
                        editableDesignerRegion = behavior.GetRegionAt(regionIndex) as EditableDesignerRegion;
                    }
                    else
                    {
                        editableDesignerRegion = null;
                    }
                }

                if ( editableDesignerRegion != null )
                {
                    try
                    {
                        editableDesignerRegion.Content = ( undo ) ? undoContent : content;
                    }
                    catch
                    {
                    }
                }
            }

            void IRegionSaveAction.Exec()
            {
                DoActionSafe(false, false);
            }

            protected string content;
            protected int regionIndex;
            protected EditableDesignerRegion editableDesignerRegion;
            protected string undoContent;
            IControlBehaviorAccess2 behavior;
        }

        /// <summary>
        /// Writes the new content into the region; if that throws, it retries once with the content
        /// cleaned by ErrorControl.CleanBorlTags, and a second failure propagates.
        /// </summary>
        private class RegionSaveAction : IRegionSaveAction
        {
            public RegionSaveAction(EditableDesignerRegion rgn, string oldContent, string content)
            {
                this.editableDesignerRegion = rgn;
                this.content = content;
            }

            void IRegionSaveAction.Exec()
            {
                try
                {
                    editableDesignerRegion.Content = content;
                }
                catch
                {
                    string cleanContent = Elrevia.Studio.AspHost.ErrorControl.CleanBorlTags(content);
                    editableDesignerRegion.Content = cleanContent;
                }
            }

            protected string content;
            protected EditableDesignerRegion editableDesignerRegion;
        }

        #endregion
    }
}
