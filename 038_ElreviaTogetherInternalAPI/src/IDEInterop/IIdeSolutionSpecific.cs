using Elrevia.Together.OpenAPI3.IDECore.Project;

namespace Elrevia.Together.InternalAPI.IDEInterop
{
	/// <summary>
	/// Summary description for IIdeSolutionSpecific.
	/// 
	/// Obligatory: Each Plugins class (so called File-IDE-Extensions for a
	/// Solution-IDE) should implement this interface.
	/// </summary>
	public interface IIdeSolutionSpecific
	{
		/// <summary>
		/// Called every time just after a solution/project was/were loaded. Set IsSupportedSolution
		/// to true if the IDE-Extension is now enabled, and set IsSupportedSolution to false again if
		/// the IDE-Extension is now disabled.
		/// </summary>
		void OnAddSupport();

		/// <summary>
		/// Called every time just before a solution is removed. The implementation should
		/// ensure that the IDE-Extension is now disabled (or at least will be disabled soon).
		/// </summary>
		void OnRemoveSupport();

		/// <summary>
		/// Called every time when a project was loaded and parsed. You have to
		/// return true (the App is supported) or false (Projekt is not
		/// supported by your plugin).
		/// </summary>
		/// <param Name="project"></param>
		/// <returns></returns>
		bool CanBeSupportAdded(IIdeProject project);

		/// <summary>
		/// Called when the IDE-Extension should be enabled for the given project.
		/// </summary>
		/// <param Name="project"></param>
		void OnAddProjectSupport(IIdeProject  project);

		/// <summary>
		/// If the IDE-Extension was enabled for the given project then disable it.
		/// </summary>
		/// <param Name="project"></param>
		/// <param Name="markAsRemoved"></param>
		void OnRemoveProjectSupport(IIdeProject project, bool markAsRemoved);
	}
}
