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
		PROJECT_COMPLETELY = TotalUpdateNeeded, // 077's automation model names it so
		// 070's delta provider names them so; Loaded another version's, which no built code model reports
		AddedIntoModel = Created, Removed = Deleted, ReloadedWithModify = TotalUpdateNeeded, Loaded = 5
	}
}
