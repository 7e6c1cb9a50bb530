/*
 * Tree view that mirrors a worker's preview tree of PreviewInfoNode objects. It creates one
 * TreeNode per preview node, keeps the preview node in Tag, and picks an icon by kind from the
 * shared PreviewImages list. Double-clicking a node asks it for location info, saying whether the
 * worker has finished. The tree then selects that range in the editor, anchored on the first
 * element it finds in the file.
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

internal class PreviewTree : TreeView {
    private RefactoringWorker worker;

    public PreviewTree(RefactoringWorker Worker) {
        worker = Worker;
        // The whole preview is copied at construction. Text and structure are read once here and
        // are not refreshed afterwards.
        PreviewInfoNode pin = Worker.getPreviewRoot();
        this.Dock = DockStyle.Fill;
        base.ImageList = PreviewImages.GetInstance().GetImageList();
        TreeNode root = this.CreateNode(pin);
        // Children are attached before the root joins the view, so the subtree is built
        // off-screen.
        this.AddChildren(root);
        base.Nodes.Add(root);
        base.DoubleClick += new System.EventHandler(this.OnDoubleClick);
    }

    /// <summary>
    /// Depth-first recursion driven by the Tag that CreateNode sets. Every Tag must be a
    /// PreviewInfoNode, or the cast throws.
    /// </summary>
    private void AddChildren(TreeNode node) {
        PreviewInfoNode pin = (PreviewInfoNode)node.Tag;
        for (Int32 i = 0x0; i < pin.getChildCount(); i++) {
            PreviewInfoNode child = pin.getChild(i);
            TreeNode tn = this.CreateNode(child);
            node.Nodes.Add(tn);
            this.AddChildren(tn);
        }
    }

    private TreeNode CreateNode(PreviewInfoNode pin) {
        TreeNode tn = new TreeNode(pin.getText());
        Int32 imgIndex = this.GetImageIndex(pin);
        // A negative index means this kind has no icon, and the node keeps its default image
        // indexes.
        if (imgIndex >= 0x0) {
            tn.ImageIndex = imgIndex;
            tn.SelectedImageIndex = imgIndex;
        }
        tn.Tag = pin;
        return tn;
    }

    /// <summary>
    /// Maps each kind to its list position: ROOT 3, FILE 2, TEXT 1 (the usage image), ERROR 4,
    /// WARNING 5, INFO 6. Any other kind gives -1.
    /// </summary>
    private Int32 GetImageIndex(PreviewInfoNode n) {
        PreviewImages images = PreviewImages.GetInstance();
        if (n.getKind() == PreviewInfoNode.NodeKind.ROOT) {
            return images.GetRootIndex();
        } else if (n.getKind() == PreviewInfoNode.NodeKind.FILE) {
            return images.GetFileIndex();
        } else if (n.getKind() == PreviewInfoNode.NodeKind.TEXT) {
            return images.GetTextIndex();
        } else if (n.getKind() == PreviewInfoNode.NodeKind.WARNING) {
            return images.GetWarningIndex();
        } else if (n.getKind() == PreviewInfoNode.NodeKind.INFO) {
            return images.GetInfoIndex();
        } else if (n.getKind() == PreviewInfoNode.NodeKind.ERROR) {
            return images.GetErrorIndex();
        } else {
            return -1;
        }
    }

    private void OnDoubleClick(object sender, System.EventArgs e) {
        TreeNode selected = base.SelectedNode;
        if (selected != null) {
            PreviewInfoNode pin = selected.Tag as PreviewInfoNode;
            if (pin != null) {
                try {
                    // Once the worker is DONE, the node is opened with its post-refactoring
                    // location.
                    this.OpenNode(pin, worker.getState() == RefactoringWorker.State.DONE);
                } catch (System.Exception ex) {
                    Logger.getLogger().severe(new JavaThrowable(ex));
                }
            }
        }
    }

    /// <summary>
    /// Does nothing when there is no open info or the file is missing or deleted. The file's
    /// objects are scanned in order, and the first element is used as the selection anchor. A
    /// namespace declaration supplies its first class, while a namespace with no classes is
    /// skipped. The start and end of the range always come from the open info.
    /// </summary>
    private void OpenNode(PreviewInfoNode pin, Boolean isPostRefactoring) {
        PreviewInfoNode.OpenInfo oi = pin.getOpenInfo(isPostRefactoring);
        if (oi != null) {
            SciFile file = oi.getFile();
            if (file == null || file.isDeleted()) {
                return;
            }
            SciObjectEnumeration soe = file.objects();
            while (soe.hasMoreElements()) {
                SciObject obj = soe.nextSciObject();
                SciElement sciElement = obj as SciElement;
                if (sciElement != null) {
                    IdeService.Instance.SelectElement(sciElement, oi.getStart(), oi.getEnd());
                    return;
                } else if (obj is SciNamespaceDeclaration) {
                    SciNamespaceDeclaration nsd = (SciNamespaceDeclaration)obj;
                    SciClassEnumeration sce = nsd.classes();
                    if (sce.hasMoreElements()) {
                        IdeService.Instance.SelectElement(sce.nextSciClass(), oi.getStart(), oi.getEnd());
                        return;
                    }
                }
            }
        }
    }
}
