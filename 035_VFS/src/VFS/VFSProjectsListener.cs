/*
 * Receives notice when a project is added or removed.
 */
namespace VFS
{
	public interface VFSProjectsListener 
	{
		void ProjectAdded(PlatformProject p);
		void ProjectRemoved(PlatformProject p);
	}
}
