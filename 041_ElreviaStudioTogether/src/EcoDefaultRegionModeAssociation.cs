/*
 * Default-region-mode choices; Default is listed first, so it is the zero value.
 */
namespace Elrevia.Studio.Together
{
	public enum EcoDefaultRegionModeAssociation
	{
		Default,
		None,
		Existence,
		Cascade
	}
}
