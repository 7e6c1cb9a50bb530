/*
 * Creates the refactoring library's UI objects, a new instance on every call; building a preview
 * pane first calls PreviewPane.RemoveCompletedPanes.
 */
using com.elrevia.refactoring.service.ui;

internal sealed class UiFactoryImpl : UiFactory
{
	public RefactoringPreviewPane createPreviewPane()
	{
		PreviewPane.RemoveCompletedPanes();

		return new PreviewPane();
	}

	public MessageBox createMessageBox()
	{
		return new RefactoringMessageBox();
	}

	public ProgressIndicator createProgressIndicator(string message)
	{
		return new ProgressIndicatorAdapter(message);
	}
}
