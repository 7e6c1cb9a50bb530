/*
 * Attached through SciProject.SetSciPolicy; it maps namespaces to folder names and can disable
 * renaming.
 */
namespace Elrevia.SCI
{
	public interface SciPolicy
	{
		string GetFolderName( SciNamespace sciNamespace );
		bool RenameDisabled { get; }
	}
}
