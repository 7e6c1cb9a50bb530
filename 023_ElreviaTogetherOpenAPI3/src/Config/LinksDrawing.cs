namespace Elrevia.Together.OpenAPI3.Config
{
	/// <summary>
	/// Enumeration which represents the drawing style of links.
	/// </summary>
	public enum LinksDrawing
	{
		/// <summary>
		/// Direct is 1 and Rectilinear is 2. An unset field holds 0, which is neither.
		/// </summary>
		Direct = 1,
		Rectilinear = 2
	};
}
