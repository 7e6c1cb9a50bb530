/*
 * A rename dialog variant whose worker parameters are cast to RenameMemberParameters and whose
 * resources are loaded from its own type.
 */
using System.Windows.Forms;
using System.Resources;

using com.elrevia.refactoring.plugins.rename;
using com.tormera.openapi.sci;

/// <summary>
/// Summary description for RefactoringBaseForm.
/// </summary>
internal class RefactoringBaseForm : RenameDialog
{
	private RenameMemberParameters getParameters()
	{
		// This cast throws if the worker holds any other parameter type.
		return (RenameMemberParameters)GetWorker().getParameters();
	}

	private ResourceManager getResources()
	{
		if (resources == null)
		{
			resources = new ResourceManager(typeof(RefactoringBaseForm));
		}
		return resources;
	}
	ResourceManager resources = null;
}
