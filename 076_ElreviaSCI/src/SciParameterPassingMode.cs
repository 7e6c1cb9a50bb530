/*
 * Argument passing modes, returned by SciLanguageHelper.GetParameterPassingMode, with Other as 0.
 */
namespace Elrevia.SCI
{
	public enum SciParameterPassingMode : int
	{
		Other = 0,
		ByValue = 1,
		ByRef = 2,
		Output = 3
	}
}
