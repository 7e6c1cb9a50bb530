namespace Elrevia.Together.OpenAPI3.Config
{
	/// <summary>
	/// Enumeration which represents the different directions available for layout configuration.
	/// </summary>
	public enum LayoutDirection
	{
		/// <summary>
		/// No member is 0, so an unset LayoutDirection field holds an undefined value.
		/// </summary>
		Horizontal = 1,
		Vertical = 2
	}
}
