namespace Elrevia.Together.OpenAPI3.Config
{
	/// <summary>
	/// Enumeration which represents the integer values for different types of model views.
	/// </summary>
	public enum ModelViewType
	{
		/// <summary>
		/// Unlike the other view enums this starts at 0, so an unset field reads as DiagramCentric.
		/// </summary>
		DiagramCentric = (int) 0,
		ModelCentric = (int) 1,
        ModelCentricSimplified = (int) 2
	}
}
