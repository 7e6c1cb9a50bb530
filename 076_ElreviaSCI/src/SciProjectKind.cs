namespace Elrevia.SCI
{
	/// <summary>
	/// Library is the value for library projects; any other project has Project.
	/// </summary>
	public enum SciProjectKind : int
	{
		Project = 0,
		Library = 1
	}
}
