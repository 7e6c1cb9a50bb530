/*
 * Shows the inheritance hierarchy of the class chosen in a refactoring invocation context, as a
 * tree in an IDE message pane. Load gets a descendants searcher for the context, switches
 * hierarchyMode from 1 to 0 when the target class has kind 2, and then registers the pane with the
 * message-pane manager. Errors go to an error box or to the log. The host later reads Title, which
 * needs the searcher, and the lazily built ToolBar and Content. Each toolbar button carries a
 * ButtonAction that calls ShowHierarchy with 0 or 1 and then UpdateButtons. Double-clicking a node
 * selects its class in the editor.
 */
using System;
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3.IDECore.MessagePane;
using Elrevia.Together.OpenAPI3.Elements;
using Elrevia.Together.Refactoring.Platform.UI;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.Refactoring.Platform.Diagnostic;


using com.tormera.openapi.sci;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.service.ui;
using com.elrevia.refactoring.service.inheritance;

internal partial class HierarchyPane : MessagePaneBase {
    /// <summary>
    /// Localized text shown in place of a class name once that class is deleted. It is loaded once,
    /// in the constructor.
    /// </summary>
    private String deletedText;
    private RefactoringInvocationContext invocationContext;
    /// <summary>
    /// Assigned by Load. Title dereferences it, so reading Title after a failed lookup throws.
    /// </summary>
    private InheritanceSearcher searcher;

    private ToolBar toolBar;
    private TreeView tree;
    /// <summary>
    /// Created by CreateToolBar, so they stay null until ToolBar is first read.
    /// </summary>
    private ToolBarButton descendantsButton, ancestorsButton;

    /// <summary>
    /// The base constructor has already subscribed this pane to project notifications.
    /// hierarchyMode starts at 1, the same value ShowDescendants passes to ShowHierarchy.
    /// </summary>
    public HierarchyPane(RefactoringInvocationContext context)
        : base() {
        deletedText = I18n.getInstance().loadString("deleted.text");
        invocationContext = context;
        hierarchyMode = 0x1;
    }

    public void Load() {
        try {
            searcher = InheritanceSearcherManager.getInstance().getDescendantsSearcher(invocationContext);
            // Kind 2 switches to mode 0, the value ShowAncestors passes.
            if (searcher.getTargetClass().getKind() == 2) {
                hierarchyMode = 0x0;
            }
            // Reached only if getting the searcher threw nothing, so a failed Load leaves the pane
            // unregistered.
            MessagePaneManager.Instance.AddPane(this, PaneType);
        } catch (RefactoringException fae) {
            // Refactoring failures are shown to the user. Any other exception is only logged.
            UiUtils.messageBox(fae.getLocalizedMessage(), I18n.getInstance().loadString("hierarchy.err.title"), com.elrevia.refactoring.service.ui.MessageBox.Type.ERROR);
        } catch (System.Exception ex) {
            Logger.getLogger().severe(new JavaThrowable(ex));
        }
    }



    public override System.String Title {
        get {
            return string.Format("Hierarchy for {0}", this.GetDisplayName(searcher.getTargetClass()));
        }
    }

    public override ToolBar ToolBar {
        get {
            // Built once on first read and cached afterwards.
            if (toolBar == null) {
                toolBar = this.CreateToolBar();
                this.UpdateButtons();
            }
            return toolBar;
        }
    }

    public override System.Windows.Forms.Control Content {
        get {
            // Built once on first read. ExpandAll runs after FillTree, so every node added there
            // starts out expanded.
            if (tree == null) {
                tree = new TreeView();
                tree.Dock = DockStyle.Fill;
                tree.ImageList = RefactoringImages.Instance.ImageList;
                tree.DoubleClick += new System.EventHandler(this.OnTreeDoubleClick);
                this.FillTree();
                tree.ExpandAll();
            }
            return tree;
        }
    }

    public override void OnClose() {
        base.OnClose();
    }

    public override System.String ToolTip {
        get {
            return null;
        }
    }

    /// <summary>
    /// Returns deletedText instead of the name once the element is deleted.
    /// </summary>
    private String GetDisplayName(SciClass el) {
        if (!((SciElement)el).isDeleted()) {
            return ((SciElement)el).getName();
        }
        return deletedText;
    }

    /// <summary>
    /// Same rule as GetDisplayName, but returns the qualified name.
    /// </summary>
    private String GetQualifiedDisplayName(SciClass cls) {
        if (!((SciElement)cls).isDeleted()) {
            return ((SciElement)cls).getQualifiedName();
        }
        return deletedText;
    }

    /// <summary>
    /// Each image is appended to this toolbar's own list and its index is read as Count - 1 right
    /// after the Add. So the ancestors button gets index 0 and the descendants button gets index 1,
    /// and the image order must follow the button order.
    /// </summary>
    private System.Windows.Forms.ToolBar CreateToolBar() {
        ToolBar tb = new ToolBar();
        tb.Dock = DockStyle.Top;
        tb.Appearance = ToolBarAppearance.Flat;
        tb.Width = 0x0;
        tb.ImageList = new System.Windows.Forms.ImageList();
        ancestorsButton = new ToolBarButton();
        tb.Buttons.Add(ancestorsButton);
        tb.ImageList.Images.Add(RefactoringImages.Instance.getImage("Hierarchy_Anc.ico"));
        ancestorsButton.ImageIndex = tb.ImageList.Images.Count - 0x1;
        ancestorsButton.ToolTipText = I18n.getInstance().loadString("hierarchy.tooltip.show.ancestors");
        ancestorsButton.Style = ToolBarButtonStyle.PushButton;
        // No guard is given, so every click runs ShowAncestors and then UpdateButtons.
        ancestorsButton.Tag = new ButtonAction(this.UpdateButtons, null, new ButtonAction.RunHandler(this.ShowAncestors));
        descendantsButton = new ToolBarButton();
        tb.Buttons.Add(descendantsButton);
        tb.ImageList.Images.Add(RefactoringImages.Instance.getImage("Hierarchy_Desc.ico"));
        descendantsButton.ImageIndex = tb.ImageList.Images.Count - 0x1;
        descendantsButton.ToolTipText = I18n.getInstance().loadString("hierarchy.tooltip.show.descendants");
        ancestorsButton.Style = ToolBarButtonStyle.PushButton;
        descendantsButton.Tag = new ButtonAction(this.UpdateButtons, null, new ButtonAction.RunHandler(this.ShowDescendants));
        // One handler serves both buttons by dispatching on each button's Tag.
        tb.ButtonClick += new ToolBarButtonClickEventHandler(this.OnButtonClick);
        this.UpdateButtons();
        return tb;
    }



    private void ShowAncestors() {
        // Mode 0 is also the mode Load picks for a class of kind 2.
        this.ShowHierarchy(0x0);
    }

    private void ShowDescendants() {
        this.ShowHierarchy(0x1);
    }

    private void OnButtonClick(Object sender, ToolBarButtonClickEventArgs e) {
        // Buttons without a ButtonAction tag are ignored.
        ButtonAction gbi = e.Button.Tag as ButtonAction;
        if (gbi != null) {
            gbi.Run();
        }
    }

    /// <summary>
    /// A node whose Tag is not a class, or whose class is deleted as an element or as a scope,
    /// shows an error box instead. Otherwise the class is selected with both start and end set to
    /// its start offset.
    /// </summary>
    private void OnTreeDoubleClick(Object sender, System.EventArgs a) {
        System.Windows.Forms.TreeNode tn = tree.SelectedNode;
        if (tn == null) {
            return;
        }
        SciClass sel = tn.Tag as SciClass;
        try {
            if (sel == null || ((SciElement)sel).isDeleted() || ((SciScope)sel).isDeleted()) {
                System.Windows.Forms.MessageBox.Show(null, I18n.getInstance().loadString("err.deleted.message"), I18n.getInstance().loadString("err.deleted.title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            } else {
                SciTextPositions pos = sel.getPositions();
                int start = pos.getStartOffset();
                IdeService.Instance.SelectElement(sel, start, start);
            }
        } catch (System.Exception ex) {
            // Failures here are logged rather than shown to the user.
            Logger.getLogger().severe(new JavaThrowable(ex));
        }
    }

    /// <summary>
    /// The project is taken from the first object in the context. With no objects it is null, and
    /// the base class then never matches a closed project.
    /// </summary>
    protected override SciProject SciProject {
        get {
            if (invocationContext.getSciObjects() != null && invocationContext.getSciObjects().Length > 0x0) {
                return invocationContext.getSciObjects()[0x0].getProject();
            }
            return null;
        }
    }

    /// <summary>
    /// The base class appends a per-instance number to this prefix to build the listener id.
    /// </summary>
    protected override System.String IdPrefix {
        get {
            return GetType().FullName;
        }
    }

    protected override IMessagePaneType PaneType {
        get {
            return _9._1();
        }
    }


    /// <summary>
    /// Builds the whole subtree eagerly: the constructor recursively creates one child node for
    /// each inheritance child. Text holds the simple name and Tag holds the class, which
    /// OnTreeDoubleClick reads back.
    /// </summary>
    private class HierarchyNode : TreeNode {
        private String name;
        private String qualifiedName;

        public HierarchyNode(InheritanceNode inhNode)
            : base() {
            SciClass cls = inhNode.getSciClass();
            name = ((SciElement)cls).getName();
            qualifiedName = ((SciElement)cls).getQualifiedName();
            base.Text = name;
            base.Tag = cls;
            // The icon index comes from RefactoringImages, the same list that Content assigns to
            // the tree.
            base.ImageIndex = base.SelectedImageIndex = RefactoringImages.Instance.getElementImageIndex(cls);
            InheritanceNodeIterator en = inhNode.getChildNodes();
            while (en.hasNext()) {
                base.Nodes.Add(new HierarchyNode(en.nextNode()));
            }
        }
    }
}
