using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Config;


/// <summary>
/// Label style that never copies any entity property to the shape.
/// </summary>
internal class NoPropertiesViewmap : ClassMemberLabelStyle
{
	readonly private Hashset NoProperties = new Hashset();
	
	public NoPropertiesViewmap()
	{
	}
	
	/**
	 * Returns an empty property set for every language, format and detail level.
	 */
	override protected Hashset GetPropertiesToSet(string language, ClassDgrMemberFormat format, DiagramDetail detail)
	{
		// The same empty set is returned whatever the language, format or detail level.
		return NoProperties;
	}
}
