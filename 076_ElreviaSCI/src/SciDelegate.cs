/*
 * A class-like element that adds a parameter list and a settable return type with a
 * CanSetReturnType check.
 */
namespace Elrevia.SCI
{
	public interface SciDelegate : SciClass, SciScope, SciContainer, SciElement, SciObject
	{
		SciParameterList ParameterList { get; }
		SciType ReturnType { get; set; }
		bool CanSetReturnType(SciType type);
	}
}
