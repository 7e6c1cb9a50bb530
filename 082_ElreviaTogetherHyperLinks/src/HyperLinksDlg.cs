/*
 * Shows a chooser dialog for editing the hyperlinks attached to one model element. The hyperlinks
 * can be other model elements picked from the inherited model tree, or URLs typed by the user or
 * picked from a list of recent URLs. The constructor loads the element's existing hyperlinks into
 * the inherited selected list and copies the recent URLs into the extra tab's list box. The Add,
 * double-click and URL buttons push items into the selected list through the base class's
 * AddToListBox, and button states are recomputed after each change. When OK is pressed, the base
 * class's AddedItems and RemovedItems are reduced to URL strings, and callers read them back
 * through AddedUrls and RemovedUrls. The recent URL list is static, so every instance of the
 * dialog shares it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.ModelView;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.UI;
using Elrevia.Together.InternalAPI.UI.Choosers;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.HyperLinks {
    public class HyperLinksDlg : AdvancedChooserDialog {
        /// <summary>
        /// Sets up the dialog for one element. The element and its entity must be stored before
        /// anything else, because the list filling, the model tree rebuild and CanAddToSelected all
        /// read them.
        /// </summary>
        public HyperLinksDlg(Element element) {
            myElement = element;
            myEntity = ModelSearchHelper.GetEntity(element);

            // Builds the extra tab before any of the list boxes are filled, since
            // FillListBoxRecentlyUsed and AddUrls write into controls created there.
            InitializeComponents();

            String name = myElement.getUniqueName().getName();
            MetaInfo metaInfo = MetaInfoUtils.GetMetaInfo(myElement);
            // Chooses the title resource by the element's meta category: the diagram title for
            // "Category_Diagram", the element title for anything else. The element's unique name
            // is then appended to either title.
            if (metaInfo.TheMetaCategory == "Category_Diagram") {
                Text = ResManager.CallerResourceProvider().GetString("HyperlinkDlg.Title.Diagram");
            } else {
                Text = ResManager.CallerResourceProvider().GetString("HyperlinkDlg.Title.Element");
            }
            Text += name;

            HelpKeyword = "Help.Topic.EditHyperlinkDialog";

            // Loads the element's current hyperlinks first, passing true to AddToListBox. The Add
            // paths pass false instead, so these entries stay distinct from ones added in this
            // session.
            FillListBoxRecentlyUsed();
            // Fills the extra tab from the static recent list, so URLs entered in earlier dialogs
            // can be picked again.
            AddUrls();

            ModelTree.Rebuild();
            SetButtonStates();
            // Disables OK after the general button refresh, so the dialog opens with OK disabled
            // whatever SetButtonStates decided.
            myButtonOK.Enabled = false;

            // Meta types that block a link when both entities are source code. CanAddToSelected
            // refuses the pair if either side's meta type is in this set.
            nonAutomaticallyAddedMetaTypes.Add("mt:Project");
            nonAutomaticallyAddedMetaTypes.Add("mt:Attribute");
            nonAutomaticallyAddedMetaTypes.Add("mt:Operation");
            nonAutomaticallyAddedMetaTypes.Add("mt:Operator");
            nonAutomaticallyAddedMetaTypes.Add("mt:Constructor");
            nonAutomaticallyAddedMetaTypes.Add("mt:Destructor");
            nonAutomaticallyAddedMetaTypes.Add("mt:Property");
            nonAutomaticallyAddedMetaTypes.Add("mt:Indexer");
            nonAutomaticallyAddedMetaTypes.Add("mt:Event");
            nonAutomaticallyAddedMetaTypes.Add("mt:EnumValue");
        }

        /// <summary>
        /// Holds the URLs of items added during this session. It is filled only by OnButtonOKClick,
        /// so it is empty until OK has been pressed.
        /// </summary>
        public StringEnumeration AddedUrls {
            get {
                return EnumerationConverter.CreateStringEnumeration(addedUrls);
            }
        }

        /// <summary>
        /// Holds the URLs of items removed during this session. Like AddedUrls, it is filled in
        /// OnButtonOKClick and stays empty until then.
        /// </summary>
        public StringEnumeration RemovedUrls {
            get {
                return EnumerationConverter.CreateStringEnumeration(removedUrls);
            }
        }

        /// <summary>
        /// Disposes the inherited components container only when called from Dispose, not from a
        /// finalizer. Base disposal then always runs.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Adds one tab page to the inherited tab control, holding the Clear and URL buttons, a
        /// label and the recent URL list box. Almost every property is read from this class's
        /// resource file under the control's name, so layout and text can change without changing
        /// code.
        /// </summary>
        private void InitializeComponents() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HyperLinksDlg));
            this.tabPageExternalDoc = new System.Windows.Forms.TabPage();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnUrl = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lbRecentlyUsed = new Elrevia.Together.InternalAPI.UI.Choosers.AdvancedListBox();
            this.tabPageExternalDoc.SuspendLayout();
            // Layout is suspended on the tab page and the form while controls are added, and
            // resumed without a forced layout at the end of the method.
            base.SuspendLayout();
            // 
            // myContentTabControl
            // 
            this.myContentTabControl.Controls.Add(this.tabPageExternalDoc);
            // The rule for enabling Add differs between tabs, so switching tabs must recompute the
            // button states.
            this.myContentTabControl.SelectedIndexChanged += new System.EventHandler(this.CorrectButtonState);
            // 
            // tabPageExternalDoc
            // 
            this.tabPageExternalDoc.AccessibleDescription = resources.GetString("tpExternalDoc.AccessibleDescription");
            this.tabPageExternalDoc.AccessibleName = resources.GetString("tpExternalDoc.AccessibleName");
            this.tabPageExternalDoc.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tpExternalDoc.Anchor")));
            this.tabPageExternalDoc.AutoScroll = ((bool)(resources.GetObject("tpExternalDoc.AutoScroll")));
            this.tabPageExternalDoc.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tpExternalDoc.AutoScrollMargin")));
            this.tabPageExternalDoc.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tpExternalDoc.AutoScrollMinSize")));
            this.tabPageExternalDoc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tpExternalDoc.BackgroundImage")));
            this.tabPageExternalDoc.Controls.Add(this.btnClear);
            this.tabPageExternalDoc.Controls.Add(this.btnUrl);
            this.tabPageExternalDoc.Controls.Add(this.label1);
            this.tabPageExternalDoc.Controls.Add(this.lbRecentlyUsed);
            this.tabPageExternalDoc.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tpExternalDoc.Dock")));
            this.tabPageExternalDoc.Enabled = ((bool)(resources.GetObject("tpExternalDoc.Enabled")));
            this.tabPageExternalDoc.Font = ((System.Drawing.Font)(resources.GetObject("tpExternalDoc.Font")));
            this.tabPageExternalDoc.ImageIndex = ((int)(resources.GetObject("tpExternalDoc.ImageIndex")));
            this.tabPageExternalDoc.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tpExternalDoc.ImeMode")));
            this.tabPageExternalDoc.Location = ((System.Drawing.Point)(resources.GetObject("tpExternalDoc.Location")));
            // The control name "tpExternalDoc" matches the resource key prefix used above, not the
            // field name.
            this.tabPageExternalDoc.Name = "tpExternalDoc";
            this.tabPageExternalDoc.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tpExternalDoc.RightToLeft")));
            this.tabPageExternalDoc.Size = ((System.Drawing.Size)(resources.GetObject("tpExternalDoc.Size")));
            this.tabPageExternalDoc.TabIndex = ((int)(resources.GetObject("tpExternalDoc.TabIndex")));
            this.tabPageExternalDoc.Text = resources.GetString("tpExternalDoc.Text");
            this.tabPageExternalDoc.ToolTipText = resources.GetString("tpExternalDoc.ToolTipText");
            this.tabPageExternalDoc.Visible = ((bool)(resources.GetObject("tpExternalDoc.Visible")));
            // 
            // btnClear
            // 
            this.btnClear.AccessibleDescription = resources.GetString("btnClear.AccessibleDescription");
            this.btnClear.AccessibleName = resources.GetString("btnClear.AccessibleName");
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnClear.Anchor")));
            this.btnClear.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClear.BackgroundImage")));
            this.btnClear.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnClear.Dock")));
            this.btnClear.Enabled = ((bool)(resources.GetObject("btnClear.Enabled")));
            this.btnClear.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnClear.FlatStyle")));
            this.btnClear.Font = ((System.Drawing.Font)(resources.GetObject("btnClear.Font")));
            this.btnClear.Image = ((System.Drawing.Image)(resources.GetObject("btnClear.Image")));
            this.btnClear.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnClear.ImageAlign")));
            this.btnClear.ImageIndex = ((int)(resources.GetObject("btnClear.ImageIndex")));
            this.btnClear.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnClear.ImeMode")));
            this.btnClear.Location = ((System.Drawing.Point)(resources.GetObject("btnClear.Location")));
            this.btnClear.Name = "btnClear";
            this.btnClear.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnClear.RightToLeft")));
            this.btnClear.Size = ((System.Drawing.Size)(resources.GetObject("btnClear.Size")));
            this.btnClear.TabIndex = ((int)(resources.GetObject("btnClear.TabIndex")));
            this.btnClear.Text = resources.GetString("btnClear.Text");
            this.btnClear.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnClear.TextAlign")));
            this.btnClear.Visible = ((bool)(resources.GetObject("btnClear.Visible")));
            this.btnClear.Click += new System.EventHandler(this.OnButtonClearClick);
            // 
            // btnUrl
            // 
            this.btnUrl.AccessibleDescription = resources.GetString("btnUrl.AccessibleDescription");
            this.btnUrl.AccessibleName = resources.GetString("btnUrl.AccessibleName");
            this.btnUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnUrl.Anchor")));
            this.btnUrl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnUrl.BackgroundImage")));
            this.btnUrl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnUrl.Dock")));
            this.btnUrl.Enabled = ((bool)(resources.GetObject("btnUrl.Enabled")));
            this.btnUrl.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnUrl.FlatStyle")));
            this.btnUrl.Font = ((System.Drawing.Font)(resources.GetObject("btnUrl.Font")));
            this.btnUrl.Image = ((System.Drawing.Image)(resources.GetObject("btnUrl.Image")));
            this.btnUrl.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnUrl.ImageAlign")));
            this.btnUrl.ImageIndex = ((int)(resources.GetObject("btnUrl.ImageIndex")));
            this.btnUrl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnUrl.ImeMode")));
            this.btnUrl.Location = ((System.Drawing.Point)(resources.GetObject("btnUrl.Location")));
            this.btnUrl.Name = "btnUrl";
            this.btnUrl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnUrl.RightToLeft")));
            this.btnUrl.Size = ((System.Drawing.Size)(resources.GetObject("btnUrl.Size")));
            this.btnUrl.TabIndex = ((int)(resources.GetObject("btnUrl.TabIndex")));
            this.btnUrl.Text = resources.GetString("btnUrl.Text");
            this.btnUrl.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnUrl.TextAlign")));
            this.btnUrl.Visible = ((bool)(resources.GetObject("btnUrl.Visible")));
            this.btnUrl.Click += new System.EventHandler(this.OnButtonUrlClick);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
            this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
            this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
            this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
            this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
            this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
            this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
            this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
            this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
            this.label1.Name = "label1";
            this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
            this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
            this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
            this.label1.Text = resources.GetString("label1.Text");
            this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
            this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
            // 
            // lbRecentlyUsed
            // 
            this.lbRecentlyUsed.AccessibleDescription = resources.GetString("lbRecentlyUsed.AccessibleDescription");
            this.lbRecentlyUsed.AccessibleName = resources.GetString("lbRecentlyUsed.AccessibleName");
            this.lbRecentlyUsed.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbRecentlyUsed.Anchor")));
            this.lbRecentlyUsed.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lbRecentlyUsed.BackgroundImage")));
            this.lbRecentlyUsed.ColumnWidth = ((int)(resources.GetObject("lbRecentlyUsed.ColumnWidth")));
            this.lbRecentlyUsed.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbRecentlyUsed.Dock")));
            this.lbRecentlyUsed.Enabled = ((bool)(resources.GetObject("lbRecentlyUsed.Enabled")));
            this.lbRecentlyUsed.Font = ((System.Drawing.Font)(resources.GetObject("lbRecentlyUsed.Font")));
            this.lbRecentlyUsed.HorizontalExtent = ((int)(resources.GetObject("lbRecentlyUsed.HorizontalExtent")));
            this.lbRecentlyUsed.HorizontalScrollbar = ((bool)(resources.GetObject("lbRecentlyUsed.HorizontalScrollbar")));
            this.lbRecentlyUsed.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbRecentlyUsed.ImeMode")));
            this.lbRecentlyUsed.IntegralHeight = ((bool)(resources.GetObject("lbRecentlyUsed.IntegralHeight")));
            this.lbRecentlyUsed.Location = ((System.Drawing.Point)(resources.GetObject("lbRecentlyUsed.Location")));
            this.lbRecentlyUsed.Name = "lbRecentlyUsed";
            this.lbRecentlyUsed.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbRecentlyUsed.RightToLeft")));
            this.lbRecentlyUsed.ScrollAlwaysVisible = ((bool)(resources.GetObject("lbRecentlyUsed.ScrollAlwaysVisible")));
            this.lbRecentlyUsed.Size = ((System.Drawing.Size)(resources.GetObject("lbRecentlyUsed.Size")));
            this.lbRecentlyUsed.TabIndex = ((int)(resources.GetObject("lbRecentlyUsed.TabIndex")));
            this.lbRecentlyUsed.Visible = ((bool)(resources.GetObject("lbRecentlyUsed.Visible")));
            this.lbRecentlyUsed.GotFocus += new System.EventHandler(this.OnRecentlyUsedGotFocus);
            this.lbRecentlyUsed.SelectedIndexChanged += new System.EventHandler(this.OnRecentlyUsedSelectedIndexChanged);
            // Allows several recent URLs to be selected with Shift or Ctrl, so one Add or
            // double-click can add several items.
            this.lbRecentlyUsed.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbRecentlyUsed.DoubleClick += new System.EventHandler(this.OnTabRecentlyUsedDoubleClick);
            this.tabPageExternalDoc.ResumeLayout(false);
            base.ResumeLayout(false);

        }

        /// <summary>
        /// Asks the hyperlink manager for the element's current hyperlinks and adds each one to the
        /// selected list as an existing entry. Does nothing when no element was given.
        /// </summary>
        private void FillListBoxRecentlyUsed() {
            if (myElement == null) return;

            IUrlItemEnumeration urlEnum = HyperlinkManagerAccess.HyperlinkManager.GetHyperlinks(myElement);
            while (urlEnum.hasMoreElements()) {
                IUrlItem item = urlEnum.next();
                AddToListBox(item, true);
            }
        }

        /// <summary>
        /// Copies every item of the shared recent list into the list box, in insertion order. An
        /// entry that is not an IUrlItem is passed on as null.
        /// </summary>
        private void AddUrls() {
            for (int i=0; i < recentlyUrls.Count; i++) {
                IUrlItem item = recentlyUrls[i] as IUrlItem;
                lbRecentlyUsed.AddItem(item);
            }
        }

        /// <summary>
        /// Decides whether a model element may be added as a hyperlink target. The base check must
        /// pass first. The target must also differ from the edited entity, must not be an automatic
        /// dependency link, and neither side may be a link. If both sides are source code, the link
        /// is refused when either meta type is in nonAutomaticallyAddedMetaTypes. Otherwise only a
        /// target of type "mt:Project" is refused. For example, a source class linking to a source
        /// "mt:Attribute" is refused, while a non-source diagram linking to that same attribute
        /// passes this stage.
        /// </summary>
        protected override bool CanAddToSelected(Element element) {
            bool result = false;
            if (base.CanAddToSelected(element)) {
                Entity entity = ModelSearchHelper.GetEntity(element);
                string metaType = ModelAccess.getInstance().getMetaInfo(entity.getPropertyValue("$registrationClass")).TheMetaType;
                if (!myEntity.Equals(entity)
                    && !SciUtils.IsAutoDependencyLink(element)
                    && (!LinkHelper.IsLink(myEntity))
                    && (!LinkHelper.IsLink(element))) {

                    // Source-code status is found by comparing the "$isSourceCode" property with
                    // Boolean.TrueString.
                    bool isMyEntitySourceCode = myEntity.getPropertyValue("$isSourceCode") == Boolean.TrueString;
                    bool isEntitySourceCode = entity.getPropertyValue("$isSourceCode") == Boolean.TrueString;

                    bool isAllowed = false;
                    // The second test on this line is the same as isEntitySourceCode being true,
                    // so this branch runs only when both entities are source code.
                    if (isMyEntitySourceCode && isEntitySourceCode != false) {
                        string metaTypeMyEntity = ModelAccess.getInstance().getMetaInfo(myEntity.getPropertyValue("$registrationClass")).TheMetaType;
                        isAllowed = !nonAutomaticallyAddedMetaTypes.Contains(metaType) && !nonAutomaticallyAddedMetaTypes.Contains(metaTypeMyEntity);
                    }
                    else if (("mt:Project" != metaType)) {
                        isAllowed = true;
                    }

                    // An allowed target must also have a parent entity with metaclass "Project"
                    // whose "$libraryImport" property is null. If no such project is found, the
                    // result stays false.
                    if (isAllowed) {
                        Entity project = ModelSearchHelper.FindParentByMetaclass(ModelSearchHelper.GetEntity(element), "Project", true);
                        if (project != null) {
                            result = project.getPropertyValue("$libraryImport") == null;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true only when at least one recent URL is selected and none of the selected URLs
        /// is already in the selected list. The loop stops at the first selected URL that is
        /// already chosen. For example, a selection of {A, B} where B is already chosen gives
        /// false, and an empty selection gives false as well.
        /// </summary>
        private bool IsRecentlyUsedButtonEnabled() {
            bool result = false;
            IEnumerator items = lbRecentlyUsed.SelectedItems.GetEnumerator();
            while (items.MoveNext()) {
                IUrlItem item = items.Current as IUrlItem;
                if (!this.IsSelected(item)) {
                    result = true;
                }
                else {
                    result = false;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Wraps a model element as a URL item, built by the hyperlink manager from the element's
        /// entity, so model links and typed URLs share one item type in the selected list.
        /// </summary>
        protected override IAdvancedListBoxItem CreateListBoxItem(Element element) {
            return HyperlinkManagerAccess.HyperlinkManager.CreateUrlItem(GetEntity(element));
        }

        /// <summary>
        /// On the model tree tab the base rule applies. On every other tab the recent URL rule
        /// applies.
        /// </summary>
        protected override bool IsAddButtonEnabled() {
            if (myContentTabControl.SelectedTab == myModelElementsTabPage) {
                return base.IsAddButtonEnabled();
            } else {
                return IsRecentlyUsedButtonEnabled();
            }
        }

        /// <summary>
        /// Add on the model tab uses the base behaviour, and Add on the extra tab adds the selected
        /// recent URLs. On any other tab, Add does nothing.
        /// </summary>
        protected override void OnButtonAddClick(object sender, EventArgs e) {
            if (myContentTabControl.SelectedTab == myModelElementsTabPage) {
                base.OnButtonAddClick(sender, e);
            }  else if (myContentTabControl.SelectedTab == tabPageExternalDoc) {
                RecentlyUsedAddSelectedItems();
            }
        }

        /// <summary>
        /// Checks the enable rule again, because double-click reaches this method without the Add
        /// button. Without that check, URLs already in the selected list could be added a second
        /// time. Entries that are not URL items are skipped.
        /// </summary>
        private void RecentlyUsedAddSelectedItems() {
            if (IsRecentlyUsedButtonEnabled()) {
                IEnumerator items = lbRecentlyUsed.SelectedItems.GetEnumerator();
                while (items.MoveNext()) {
                    IUrlItem item = items.Current as IUrlItem;
                    if (item != null) {
                        AddToListBox(item, false);
                    }
                }
                SetButtonStates();
            }
        }

        /// <summary>
        /// Sets the Add button directly from the recent URL rule whenever the list selection
        /// changes.
        /// </summary>
        private void OnRecentlyUsedSelectedIndexChanged(object sender, EventArgs e) {
            myButtonAdd.Enabled = IsRecentlyUsedButtonEnabled();
        }

        /// <summary>
        /// Also updates Add when the list gets focus, so the button matches that list's selection
        /// rather than the state left by another control.
        /// </summary>
        private void OnRecentlyUsedGotFocus(object sender, EventArgs e) {
            myButtonAdd.Enabled = IsRecentlyUsedButtonEnabled();
        }

        /// <summary>
        /// Runs the base OK handling first, then reduces the base class's added and removed items
        /// to their Url strings. Items that are not IUrlItem are ignored. Neither list is cleared
        /// here, so each call appends to what is already there.
        /// </summary>
        protected override void OnButtonOKClick(object sender, EventArgs e) {
            base.OnButtonOKClick (sender, e);

            IEnumerator iEnum = AddedItems.GetEnumerator();
            IUrlItem item;
            while (iEnum.MoveNext()) {
                item = iEnum.Current as IUrlItem;
                if (item != null) {
                    addedUrls.Add(item.Url);
                }
            }

            IEnumerator jEnum = RemovedItems.GetEnumerator();
            while (jEnum.MoveNext()) {
                IUrlItem item2 = jEnum.Current as IUrlItem;
                if (item2 != null) {
                    removedUrls.Add(item2.Url);
                }
            }
        }

        /// <summary>
        /// Opens the URL input dialog, prefilled with the manager's default URL for the edited
        /// entity. An accepted URL is classed as a JAVADOC_STRING item if the manager recognises it
        /// as a Javadoc string, and as GENERAL otherwise.
        /// </summary>
        private void OnButtonUrlClick(object sender, EventArgs e) {
            InputUrlDialog dlg = new InputUrlDialog(HyperlinkManager.GetDefaultUrl(myEntity));
            if (dlg.ShowDialog() == DialogResult.OK) {
                UrlType type = (HyperlinkManager.IsJavaDocString(dlg.Url))? UrlType.JAVADOC_STRING: UrlType.GENERAL;
                IUrlItem item = HyperlinkManagerAccess.HyperlinkManager.CreateUrlItem(dlg.Url, type);
                // The manager may return no item for the entered URL; in that case nothing is
                // added. The button states are refreshed either way.
                if (item != null) {
                    AddToListBoxRecentlyUsed(item);
                }
                SetButtonStates();
            }
        }

        /// <summary>
        /// Empties both the list box and the static list, so later dialogs also start with no
        /// recent URLs. Items already placed in the selected list are not affected.
        /// </summary>
        private void OnButtonClearClick(object sender, EventArgs e) {
            lbRecentlyUsed.ClearItems();
            recentlyUrls.Clear();
            SetButtonStates();
        }

        /// <summary>
        /// Adds a new URL to the shared recent list and the list box, and also adds it straight to
        /// the selected list as a new entry. A URL already in the recent list, as judged by the
        /// list's Contains, is ignored completely.
        /// </summary>
        private void AddToListBoxRecentlyUsed(IUrlItem item) {
            if (!recentlyUrls.Contains(item)) {
                recentlyUrls.Add(item);
                // Clears the current selection first, because the list allows several selected
                // items. After this step, only the new item will end up selected.
                for (int i = 0; i < lbRecentlyUsed.Items.Count; i++) {
                    lbRecentlyUsed.SetSelected(i, false);
                }

                // put the new item in focus
                lbRecentlyUsed.AddItem(item);
                lbRecentlyUsed.SetSelected(lbRecentlyUsed.Items.Count - 1, true);
                AddToListBox(item, false);
            }
        }

        /// <summary>
        /// Event-handler signature wrapper for SetButtonStates, attached to tab changes.
        /// </summary>
        private void CorrectButtonState(object sender, EventArgs e) {
            SetButtonStates();
        }

        /// <summary>
        /// Double-clicking adds the selected recent URLs, like Add on this tab, and is subject to
        /// the same enable check.
        /// </summary>
        private void OnTabRecentlyUsedDoubleClick(object sender, EventArgs e) {
            RecentlyUsedAddSelectedItems();
        }

        /// <summary>
        /// URL strings collected at OK time, read through AddedUrls and RemovedUrls.
        /// </summary>
        private ArrayList addedUrls = new ArrayList();
        private ArrayList removedUrls = new ArrayList();
        /// <summary>
        /// Static, so it is shared by every dialog instance and keeps its entries for as long as
        /// the class is loaded.
        /// </summary>
        private static ArrayList recentlyUrls = new ArrayList();

        /// <summary>
        /// The edited element and its entity, set once in the constructor. The entity is compared
        /// against candidate targets in CanAddToSelected.
        /// </summary>
        private Element myElement;
        private Entity myEntity;

        private TabPage tabPageExternalDoc;
        private Button btnClear;
        private Button btnUrl;
        private AdvancedListBox lbRecentlyUsed;
        private Label label1;

        /// <summary>
        /// Filled in the constructor and read only in CanAddToSelected.
        /// </summary>
        private Hashset nonAutomaticallyAddedMetaTypes = new Hashset();
    }
}
