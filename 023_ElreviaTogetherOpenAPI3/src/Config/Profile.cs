namespace Elrevia.Together.OpenAPI3.Config
{
	/// <summary>
	/// Enumeration which represents the integer values for the different UML profile types.
	/// </summary>
	public enum Profile
	{
		/// <summary>
		/// Uml20 is implicitly 2, while UMLVersion uses 0 and 1, so values do not carry across by
		/// cast.
		/// </summary>
		Uml14 = 1,
		Uml20
	}
}
