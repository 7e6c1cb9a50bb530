/*
 * Delete action choices; Default is listed first, so it is the zero value.
 */
namespace Elrevia.Studio.Together
{
	public enum EcoDeleteAction
	{
		Default,
		Allow,
		Prohibit,
		Cascade
	}
}
