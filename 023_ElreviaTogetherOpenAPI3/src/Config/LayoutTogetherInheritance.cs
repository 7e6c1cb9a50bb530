namespace Elrevia.Together.OpenAPI3.Config
{
	/// <summary>
	/// Enumeration which represents the different forms of inheritance available for "Together" layout algorithm configuration.
	/// </summary>
	public enum LayoutTogetherInheritance
	{
		/// <summary>
		/// Values run from 1 to 4, and the default 0 matches none of them.
		/// </summary>
		VerticalDown = 1,
		VerticalUp = 2,
		HorizontalLeft = 3,
		HorizontalRight = 4
	}
}
