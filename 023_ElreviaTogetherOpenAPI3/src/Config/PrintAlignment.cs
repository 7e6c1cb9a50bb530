namespace Elrevia.Together.OpenAPI3.Config
{
	/// <summary>
	/// Page alignment option in Print Page Options dialog
	/// </summary>
	public enum PrintAlignment
	{
		/// <summary>
		/// Left is 1, and 0 is not a member, so a default field is not Left.
		/// </summary>
		Left = 1,
		Center = 2,
		Right = 3
	}
}
