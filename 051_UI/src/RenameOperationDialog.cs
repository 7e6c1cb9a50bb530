/*
 * Rename dialog whose client area is 32 pixels taller than the base form's, with access to the
 * worker's rename parameters.
 */
using com.elrevia.refactoring.plugins.rename;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
internal class RenameOperationDialog : RefactoringBaseForm
{
	private RenameOperationParameters GetParameters()
	{
		return (RenameOperationParameters)GetWorker().getParameters();
	}
	protected override void adjustClientSize()
	{
		base.ClientSize = new Size(base.ClientSize.Width, base.ClientSize.Height + 32);
	}
	private ResourceManager GetResources()
	{
		// Creates the resource manager on first use and reuses it afterwards.
		if (resources == null)
		{
			resources = new ResourceManager(typeof(RenameOperationDialog));
		}
		return resources;
	}
	private ResourceManager resources = null;
}
