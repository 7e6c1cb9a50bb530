/*
 * Supplies the refactoring service with its preview pane, message box and progress indicator
 * implementations.
 */
using System;
using com.elrevia.refactoring.service.ui;
using Elrevia.Together.Refactoring.Manager.Preview;

namespace Elrevia.Together.Refactoring.Manager
{
  internal class UiFactoryImpl : com.elrevia.refactoring.service.ui.UiFactory
  {
    public RefactoringPreviewPane createPreviewPane()
    {
      // Closes all open preview panes before creating a new one.
      PreviewPaneImpl.closeAllPerformed();
      return new PreviewPaneImpl();
    }

    public MessageBox createMessageBox()
    {
      return new MessageBoxImpl();
    }

    public ProgressIndicator createProgressIndicator(String message)
    {
      return new ProgressIndicatorImpl(message);
    }
  }
}
