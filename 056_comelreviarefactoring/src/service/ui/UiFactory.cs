/*
 * Creates the UI pieces refactorings use: progress indicators with an initial message, message
 * boxes and preview panes.
 */
using com.ms.vjsharp.cor;

namespace com.elrevia.refactoring.service.ui
{
    [JavaInterface()]
    public interface UiFactory
    {
        ProgressIndicator createProgressIndicator(string message);

        MessageBox createMessageBox();

        RefactoringPreviewPane createPreviewPane();
    }
}
