/*
 * Mirrors a refactoring worker's preview tree in a TreeView. The constructor turns the worker's
 * preview root into a TreeNode, adds all descendants recursively and tags each node with its
 * PreviewInfoNode. Icons are chosen by node kind from the shared PreviewImages list.
 * Double-clicking opens the selected node's source range in an editor. Once the worker is DONE it
 * asks for the position after the refactoring, and otherwise for the position before it.
 */
using System;
using System.Windows.Forms;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.refactoring.service.ui;
using Elrevia.Together.Refactoring.Manager.Util;

namespace Elrevia.Together.Refactoring.Manager.Preview
{
  class PreviewTree : TreeView
  {
    private RefactoringWorker _worker;

    public PreviewTree(RefactoringWorker Worker)
    {
      _worker = Worker;
      PreviewInfoNode pn = Worker.getPreviewRoot();
      Dock = DockStyle.Fill;
      // Must be the shared list, since getIndex returns positions in
      // PreviewImages.Instance.Images.
      ImageList = PreviewImages.Instance.Images;
      TreeNode root = createNode(pn);

      // The whole subtree is built before the root joins the view.
      createChildren(root);
      Nodes.Add(root);
      DoubleClick += new EventHandler(onOpenNode);
    }

    private void createChildren(TreeNode currParent)
    {
      // Works because createNode stores the PreviewInfoNode in Tag before this method sees the
      // node.
      PreviewInfoNode currInfoNode = (PreviewInfoNode)currParent.Tag;
      for (int pos = 0; pos < currInfoNode.getChildCount(); pos++)
      {
        PreviewInfoNode pin = currInfoNode.getChild(pos);
        TreeNode child = createNode(pin);
        currParent.Nodes.Add(child);
        // Depth-first; the recursion depth equals the preview tree's depth.
        createChildren(child);
      }
    }


    private TreeNode createNode(PreviewInfoNode pin)
    {
      TreeNode toReturn = new TreeNode(pin.getText());
      int index = getIndex(pin);
      // For a kind with no icon, -1 leaves the node's image settings at their defaults.
      if (index >= 0)
      {
        toReturn.ImageIndex = index;
        toReturn.SelectedImageIndex = index;
      }
      toReturn.Tag = pin;
      return toReturn;
    }


    private int getIndex(PreviewInfoNode pin)
    {
      if (pin.getKind() == PreviewInfoNode.NodeKind.ROOT)
      {
        return PreviewImages.Instance.PreviewRootIndex;
      }
      else if (pin.getKind() == PreviewInfoNode.NodeKind.FILE)
      {
        return PreviewImages.Instance.PreviewFileIndex;
      }
      else if (pin.getKind() == PreviewInfoNode.NodeKind.TEXT)
      {
        return PreviewImages.Instance.PreviewUsageIndex;
      }
      else if (pin.getKind() == PreviewInfoNode.NodeKind.WARNING)
      {
        return PreviewImages.Instance.PreviewWarningIndex;
      }
      else if (pin.getKind() == PreviewInfoNode.NodeKind.INFO)
      {
        return PreviewImages.Instance.PreviewInfoIndex;
      }
      else if (pin.getKind() == PreviewInfoNode.NodeKind.ERROR)
      {
        return PreviewImages.Instance.PreviewErrorIndex;
      }
      // Reached for any kind other than the six above.
      return -1;
    }

    private void onOpenNode(Object sender, EventArgs e)
    {
      TreeNode current = SelectedNode;
      if (current != null)
      {
        PreviewInfoNode pin = current.Tag as PreviewInfoNode;
        if (pin != null)
        {
          try {
            // The worker state at click time picks the after location (DONE) or the before
            // location.
            openNode(pin, _worker.getState() == RefactoringWorker.State.DONE);
          }
          catch (Exception ex) {
            // Failures while opening are logged, so the click handler does not throw into the UI.
            com.elrevia.refactoring.api.Logger.getLogger().severe(new Elrevia.Together.Refactoring.Platform.Diagnostic.JavaThrowable(ex));
          }
        }

      }
    }



    private void openNode(PreviewInfoNode pin, bool After)
    {
      PreviewInfoNode.OpenInfo oi = pin.getOpenInfo(After);
      // A node with no open information opens nothing.
      if (oi != null)
      {
        SciFile curr = oi.getFile();
        // FakeFile reports isDeleted as true, so nodes pointing at it are skipped here too.
        if (curr == null || curr.isDeleted())
        {
          return;
        }
        // Opens the file with the start and end offsets taken from the open information.
        Util.Util.Open(curr, oi.getStart(), oi.getEnd());

      }
    }

  }
}
