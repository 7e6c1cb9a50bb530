namespace Elrevia.Together.OpenAPI3.Config
{
	/// <summary>
	/// Enumeration which represents the vertical justification available for layout configuration.
	/// </summary>
	public enum LayoutJustification
	{
		/// <summary>
		/// Numbering starts at 1. default(LayoutJustification) is 0 and names no member.
		/// </summary>
		Top = 1,
		Center = 2,
		Bottom = 3
	}
}
