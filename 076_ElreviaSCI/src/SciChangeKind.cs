namespace Elrevia.SCI
{
	/// <summary>
	/// The numeric values are fixed, so stored or compared values keep their meaning only while
	/// these numbers stay the same.
	/// </summary>
	public enum SciChangeKind : int
	{
		Deleted = 0,
		Created = 1,
		Changed = 2,
		TotalUpdateNeeded = 3,
		Renamed = 4,
		PROJECT_COMPLETELY = TotalUpdateNeeded, // 077's automation model names it so, and these
		CHANGE_KIND_ADDED = Created, CHANGE_KIND_REMOVED = Deleted, CHANGED_PROJECT = Changed, DFT_CHANGED = Changed,
		DFT_REMOVED = Deleted, PROJECT_CONTENTS = Changed, TOTAL_UPDATE = TotalUpdateNeeded
	}
}
