/*
 * A routine element with a parameter list, a settable return type with its check, and a
 * StateCorrect flag.
 */
namespace Elrevia.SCI
{
	public interface SciFunction : SciRoutine, SciElement, SciObject
	{
		SciType ReturnType { get; set; }
		SciParameterList ParameterList { get; }
		bool StateCorrect { get; }
		bool CanSetReturnType(SciType value);
	}
}
