namespace Elrevia.Together.OpenAPI3.Config
{
	/// <summary>
	/// Enumeration which represents the type of inheritance options available for organizational layout algorithm configuration.
	/// </summary>
    public enum LayoutInheritance
    {
        /// <summary>
        /// Vertical is 1 here but 2 in LayoutDirection, so do not cast one enum to the other.
        /// </summary>
        Vertical = 1,
        Horizontal = 2
    }
}
