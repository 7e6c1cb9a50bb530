/*
 * Message pane that previews one refactoring run by a RefactoringWorker. The engine calls init
 * with the worker and then show, which registers the pane. The host then reads Title, ToolBar and
 * Content, all of which use the worker. Content builds a PreviewTree from the worker once. The
 * buttons are enabled from canRefactor, canUndo and canRedo. Closing the pane runs the worker's
 * cleanup before unsubscribing.
 */
using System;
using System.Windows.Forms;

using com.elrevia.refactoring.service;
using com.elrevia.refactoring.service.ui;

using Elrevia.Together.OpenAPI3.IDECore.MessagePane;
using Elrevia.Together.Refactoring.Platform.UI;
using Elrevia.Together.Refactoring.Platform.Diagnostic;

using com.elrevia.refactoring.@base;
using com.elrevia.refactoring.api;
using com.tormera.openapi.sci.@enum;
using com.tormera.openapi.sci;
using Elrevia.Together.InternalAPI.IDEInterop;


internal partial class PreviewPane : MessagePaneBase, RefactoringPreviewPane {
    private RefactoringWorker worker;
    private ToolBar toolBar;
    private PreviewTree tree;
    private ToolBarButton refactorButton, undoButton, redoButton;

    /// <summary>
    /// The base constructor subscribes to project notifications here, before any worker exists.
    /// </summary>
    public PreviewPane() {
    }

    void RefactoringPreviewPane.init(com.elrevia.refactoring.service.RefactoringWorker worker) {
        this.worker = worker;
    }

    void RefactoringPreviewPane.show() {
        MessagePaneManager.Instance.AddPane(this, PaneType);
    }



    public override String Title {
        get {
            return worker.getName();
        }
    }

    public override ToolBar ToolBar {
        get {
            if (toolBar == null) {
                // UpdateButtons needs the buttons that CreateToolBar creates, so the toolbar is
                // assigned before that call.
                toolBar = this.CreateToolBar();
                this.UpdateButtons();
            }
            return toolBar;
        }
    }

    /// <summary>
    /// Reads the worker's state afresh on each call, so it must follow any action that changes what
    /// the worker allows.
    /// </summary>
    private void UpdateButtons() {
        refactorButton.Enabled = worker.canRefactor();
        undoButton.Enabled = worker.canUndo();
        redoButton.Enabled = worker.canRedo();
    }

    private void OnButtonClick(Object sender, ToolBarButtonClickEventArgs e) {
        ButtonAction gbi = e.Button.Tag as ButtonAction;
        if (gbi != null) {
            gbi.Run();
        }
    }

    public override System.Windows.Forms.Control Content {
        get {
            if (tree == null) {
                // Without a worker, an empty TreeView is returned but not cached, so a read after
                // init builds the real tree.
                if (worker == null) {
                    return new System.Windows.Forms.TreeView();
                } else {
                    tree = new PreviewTree(worker);
                    tree.ExpandAll();
                }
            }
            return tree;
        }
    }

    public override void OnClose() {
        // Expects init to have run. cleanup comes first, then the base unsubscribe.
        worker.cleanup();
        base.OnClose();
    }

    public override String ToolTip {
        get {
            if (worker != null) {
                return worker.getDescription();
            }
            // Fallback tooltip used before init.
            return "Refactoring";
        }
    }

    private void Refactor() {
        // Hands the whole worker to the engine's static performRefactoring.
        AbstractRefactoring.performRefactoring(worker);
    }

    private void Undo() {
    }

    protected override SciProject SciProject {
        get {
            // Null without a worker, so the base class then never removes the pane on a project
            // close.
            if (worker != null) {
                return worker.getParameters().getProject();
            }
            return null;
        }
    }

    protected override String IdPrefix {
        get {
            return GetType().FullName;
        }
    }

    protected override IMessagePaneType PaneType {
        get {
            return PreviewPaneType.GetInstance();
        }
    }

    /// <summary>
    /// Walks the indexes from last to first so that a removal does not shift the indexes still to
    /// be visited. With three panes it checks 2, 1 and 0, and removing 2 leaves 0 and 1 in place.
    /// Only panes whose worker reached DONE are removed.
    /// </summary>
    public static void RemoveCompletedPanes() {
        for (Int32 i = MessagePaneManager.Instance.GetSize(PreviewPaneType.GetInstance()) - 1; i >= 0; i--) {
            PreviewPane pane = MessagePaneManager.Instance.GetPane(PreviewPaneType.GetInstance(), i) as PreviewPane;
            if (pane != null && pane.worker != null && pane.worker.getState() == RefactoringWorker.State.DONE) {
                MessagePaneManager.Instance.RemovePane(pane, PreviewPaneType.GetInstance());
            }
        }
    }
}
