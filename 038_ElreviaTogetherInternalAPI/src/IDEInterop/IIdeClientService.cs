/*
 * Declares the notifications a client receives about the IDE solution, its projects, references,
 * project items and window focus. Item events carry the native item object plus the project, item
 * and file names, and rename events also pass the old name.
 */
using Elrevia.Together.OpenAPI3.IDECore.Project;

namespace Elrevia.Together.InternalAPI.IDEInterop
{
	/// <summary>
	/// Summary description for IIdeClientService.
	/// </summary>
	public interface IIdeClientService
	{
		void SolutionOpened ( );

		void SolutionClosed ( );

		void ProjectAdded ( IIdeProject project );

		void ProjectRemoved ( IIdeProject project );

		void ProjectRenamed ( IIdeProject project, string oldFileName);

		void ReferenceAdded(VFS.PlatformReference reference, ReferenceHandler OnReferenceAdded);

		void ReferenceRemoved(VFS.PlatformReference reference, ReferenceHandler OnReferenceRemoved);

		void ProjectItemAdded(object nativeProjectItem, string projectName, string itemName, string itemFileName);

		void ProjectItemRemoved(object nativeProjectItem, string projectName, string itemName, string itemFileName);

		void ProjectItemRenamed(object nativeProjectItem, string projectName, string itemName, string itemFileName, string oldItemName);

		void WindowFocusGot(string docFile);

		void WindowFocusLost(string docFile);
	}

	/// <summary>
	/// Callback type handed to ReferenceAdded and ReferenceRemoved; it takes the same
	/// PlatformReference type.
	/// </summary>
	public delegate void ReferenceHandler(VFS.PlatformReference reference);
}
