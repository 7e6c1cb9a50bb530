namespace Elrevia.Together.OpenAPI3.Config
{
	/// <summary>
	/// Enumeration which represents the different layer ordering heuristics available for Hierarchical layout algorithm configuration.
	/// </summary>
	public enum LayoutLayerOrderingHeuristics
	{
		/// <summary>
		/// Barycenter is 1, not 0, so a default field is not Barycenter.
		/// </summary>
		Barycenter = 1,
		Median = 2,
		Hybrid = 3
	}
}
