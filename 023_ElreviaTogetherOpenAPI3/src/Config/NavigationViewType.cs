namespace Elrevia.Together.OpenAPI3.Config
{
	/// <summary>
	/// Enumeration which represents the integer values for the different types of navigation views.
	/// </summary>
	public enum NavigationViewType
	{
		/// <summary>
		/// Diagram takes the implicit value 2, and a member inserted before it would shift that
		/// value.
		/// </summary>
		Package = 1,
		Diagram
	}
}
