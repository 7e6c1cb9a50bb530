using System.ComponentModel.Design;
using Elrevia.SCI.VS;
using EnvDTE;


/// <summary>
/// This type holds a global nesting counter that indicates whether model updates
/// are suppressed while code is being edited.
/// </summary>
internal class EditSuppression
{
	/// <summary>
	/// Global and unsynchronized. Each Suppress or BeginEdit call must be paired with exactly one
	/// Resume, or updates stay paused or resume too early.
	/// </summary>
	static private int _noUpdateAllowedNestingCount = 0;

	static internal bool IsSuppressed {
		get {
			return _noUpdateAllowedNestingCount > 0;
		}
	}
		
	static internal void Suppress() 
	{
		_noUpdateAllowedNestingCount++;
	}
		
	static internal void BeginEdit(ProjectItem projectItem) 
	{
		// The model is notified before suppression starts, so that notification itself is not
		// suppressed.
		ClsModel.Instance.NotifyProjectItemChanged(projectItem);
		Suppress();
	}
		
	static internal void Resume() 
	{
		_noUpdateAllowedNestingCount--;
	}
}
