namespace Elrevia.Together.OpenAPI3.Config
{
	/// <summary>
	/// Enumeration which represents the integer values for different sort types in the model views.
	/// </summary>
	public enum ModelViewSortType
	{
		/// <summary>
		/// None is 1, not 0, so default(ModelViewSortType) is not None.
		/// </summary>
		None = 1,
		Alphabetical = 2,
		Metaclass = 3
	}
}
