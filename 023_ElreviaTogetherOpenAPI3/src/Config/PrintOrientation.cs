namespace Elrevia.Together.OpenAPI3.Config
{
	/// <summary>
	/// Page orientation option in Print Page Option dialog
	/// </summary>
	public enum PrintOrientation
	{
		/// <summary>
		/// Portrait is 1, so a zero-initialized field is not Portrait.
		/// </summary>
		Portrait = 1,
		Landscape = 2
	}
}
