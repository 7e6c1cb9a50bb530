namespace Elrevia.Together.OpenAPI3.Config
{
	/// <summary>
	/// Enumeration which represents the names of the properties for which the regular expressions are applicable.
	/// </summary>
	public enum RegExpressionProperty
	{
		/// <summary>
		/// Starts at 1, so the default 0 stands for no property.
		/// </summary>
		Name = 1,
		FullName = 2,
		Stereotype = 3
	}
}
