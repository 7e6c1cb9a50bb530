/*
 * Table mapping choices; Own is listed first, so it is the zero value.
 */
namespace Elrevia.Studio.Together
{
	public enum EcoTableMappingSet
	{
		Own,
		Parent,
		Children
	}
}
