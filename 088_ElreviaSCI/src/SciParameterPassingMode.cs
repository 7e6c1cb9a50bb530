/*
 * Argument passing modes returned by SciLanguageHelper.GetParameterPassingMode; Other is 0.
 */
namespace Elrevia.SCI
{
	public enum SciParameterPassingMode {
		Other,
		ByValue,
		ByRef,
		Output
	}
}
