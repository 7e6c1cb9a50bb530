namespace Elrevia.Together.OpenAPI3.Config
{
	/// <summary>
	/// Enumeration which represents the different positioning strategies available for Hierarchical layout algorithm configuration.
	/// </summary>
	public enum LayoutNodePositioningStrategy
	{
		/// <summary>
		/// Tree is 2 here but 4 in LayoutAlgorithmType; the two enums do not share values.
		/// </summary>
		Smart = 1,
		Tree = 2,
		Balanced = 3
	}
}
