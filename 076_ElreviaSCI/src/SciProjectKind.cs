namespace Elrevia.SCI
{
	/// <summary>
	/// Library is the value for library projects; any other project has Project.
	/// </summary>
	public enum SciProjectKind : int
	{
		Project = 0,
		Library = 1,
		// another version's kinds, which 070's finders and delta provider name: a file opened
		// without a project, a class diagram's project
		FILE_PROJECT = 2, ClassDiagram = 3, LIBRARY_PROJECT = Library
	}
}
