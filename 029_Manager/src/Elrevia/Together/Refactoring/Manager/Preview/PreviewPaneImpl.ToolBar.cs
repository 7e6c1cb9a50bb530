using System.Windows.Forms;
using com.elrevia.refactoring.service;
using Elrevia.Together.Refactoring.Manager.Util;

namespace Elrevia.Together.Refactoring.Manager.Preview
{
  // The preview pane's toolbar (in no file of the first commit, written from its callers): the
  // refactor, undo and redo buttons, each running the worker through its ButtonAction and then
  // reading the worker's state again.
  partial class PreviewPaneImpl
  {
    private ToolBar createToolBar()
    {
      MyToolBar toolBar = new MyToolBar();
      toolBar.Dock = DockStyle.Left;
      toolBar.Appearance = ToolBarAppearance.Flat;
      toolBar.TextAlign = ToolBarTextAlign.Right;
      _refactorButton = addButton(toolBar, "preview.refactor", new ButtonAction.DoDelegate(performRefactoring));
      _undoButton = addButton(toolBar, "preview.undo", new ButtonAction.DoDelegate(_worker.undo));
      _redoButton = addButton(toolBar, "preview.redo", new ButtonAction.DoDelegate(_worker.redo));
      ButtonAction.addClickHandler(toolBar);
      return toolBar;
    }

    private ToolBarButton addButton(ToolBar toolBar, string key, ButtonAction.DoDelegate action)
    {
      ToolBarButton button = new MyToolBar.MyToolBarButton();
      button.Text = I18n.getInstance().loadString(key);
      button.ToolTipText = I18n.getInstance().loadString(key + ".tooltip");
      button.Tag = new ButtonAction(action, null, new ButtonAction.UpdateDelegate(enableButtons));
      toolBar.Buttons.Add(button);
      return button;
    }
  }
}
