namespace Elrevia.Together.OpenAPI3.Config
{
	/// <summary>
	/// Enumeration which represents the type of spring deployed for diagram layout.
	/// </summary>
	public enum LayoutSpringKind
	{
		/// <summary>
		/// Starts at 1, so a value of 0 names no spring kind.
		/// </summary>
		Simple = 1,
		FR = 2
	}
}
