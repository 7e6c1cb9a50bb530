namespace Elrevia.Together.OpenAPI3.Config
{
	/// <summary>
	/// Enumeration which represents the different layout algorithm types available for layout configuration.
	/// </summary>
	public enum LayoutAlgorithmType
	{
		/// <summary>
		/// Values start at 1, so a zero-initialized field matches no member.
		/// </summary>
		Automatic = 1,
		Hierarchical = 2,
		Together = 3,
		Tree = 4,
		Orthogonal = 5,
		SpringEmbedder = 6
	}
}
