/*
 * Shows one refactoring's preview as an IDE message pane. init must supply the worker before show
 * adds the pane, because Title, ToolBar and OnClose read the worker without a null check. The
 * toolbar and the preview tree are built on first access and then reused. The tooltip and project
 * fall back to a default text and null when there is no worker. closeAllPerformed removes the
 * finished panes of this pane type.
 */
using System;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.IDECore.MessagePane;

using System.Windows.Forms;
using com.elrevia.refactoring.service.ui;
using com.elrevia.refactoring.service;
using Elrevia.Together.Refactoring.Manager.Util;

namespace Elrevia.Together.Refactoring.Manager.Preview
{
  partial class PreviewPaneImpl : MessagePaneBase, RefactoringPreviewPane
  {
    /// <summary>
    /// Set by init; the source of the title, tooltip, project, button states and tree contents.
    /// </summary>
    private RefactoringWorker _worker;
    private ToolBar _toolBar;
    private PreviewTree _previewTree;
    private ToolBarButton _refactorButton;
    private ToolBarButton _undoButton;
    private ToolBarButton _redoButton;


    public PreviewPaneImpl()
    {


    }

    #region RefactoringPreviewPane Members

    void RefactoringPreviewPane.init(RefactoringWorker worker)
    {
      _worker = worker;
    }


    void RefactoringPreviewPane.show()
    {
      // Registers under the shared RefactoringPaneType, which is also the type closeAllPerformed
      // scans.
      MessagePaneManager.Instance.AddPane(this, PaneType);
    }

    #endregion

    #region Impl of MessagePaneBase

    public override string Title
    {
      get
      {
        return _worker.getName();
      }
    }

    public override ToolBar ToolBar
    {
      get
      {
        if (_toolBar == null)
        {
          _toolBar = createToolBar();
          // Button states are set here only, when the toolbar is first built.
          enableButtons();
        }
        return _toolBar;
      }
    }

    private void enableButtons()
    {
      // Needs the three button fields filled by createToolBar, which the ToolBar getter calls
      // first.
      _refactorButton.Enabled = _worker.canRefactor();
      _undoButton.Enabled = _worker.canUndo();
      _redoButton.Enabled = _worker.canRedo();
    }

    public override Control Content
    {
      get 
      {
        if (_previewTree == null)
        {
          // Without a worker an empty TreeView is returned and nothing is cached, so a later
          // access after init still builds the real tree.
          if (_worker == null) {
            return new TreeView();
          }
          _previewTree = new PreviewTree(_worker);
          // Every node starts expanded.
          _previewTree.ExpandAll();
        }
        return _previewTree;
      }
    }

    public override void OnClose()
    {
      // The worker is cleaned up before the base class closes the pane.
      _worker.cleanup();
      base.OnClose();
    }


    public override String ToolTip
    {
      get
      {
        if (_worker != null)
        {
          return _worker.getDescription();
        }
        // Used when no worker is set; loaded from the "refactoring.tooltip.default" key.
        return com.elrevia.refactoring.service.I18n.getInstance().loadString("refactoring.tooltip.default");
      }
    }

    private void performRefactoring()
    {
      com.elrevia.refactoring.@base.AbstractRefactoring.performRefactoring(_worker);
    }

    protected override com.elrevia.tg.sci.SciProject SciProject
    {
      get
      {
        if (_worker != null)
        {
          return _worker.getParameters().getProject();
        }
        return null;
      }
    }

    protected override String IdPrefix
    {
      get 
      {
        // The full type name makes the prefix identical for every pane of this class.
        return this.GetType().FullName;
      }
    }

    protected override IMessagePaneType PaneType
    {
      get 
      {
        return RefactoringPaneType.Instance;
      }
    }



    public static void closeAllPerformed()
    {
      int count = MessagePaneManager.Instance.GetSize(RefactoringPaneType.Instance);
      // Panes are visited from the last index down, so a removal inside the loop does not move
      // the indexes of panes still to be visited.
      for (int i = count - 1; i >= 0; i--)
      {
        PreviewPaneImpl pane = MessagePaneManager.Instance.GetPane(RefactoringPaneType.Instance, i) as PreviewPaneImpl;
        // Panes that have no worker, or whose worker is in any other state, stay open.
        if (pane != null && pane._worker != null && pane._worker.getState() == RefactoringWorker.State.DONE)
        {
          MessagePaneManager.Instance.RemovePane(pane, RefactoringPaneType.Instance);
        }
      }

    }

    #endregion
  }
}
