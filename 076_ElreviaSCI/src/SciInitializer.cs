/*
 * A routine element that reports the class that contains it.
 */
namespace Elrevia.SCI
{
	public interface SciInitializer : SciRoutine, SciElement, SciObject
	{
		SciClass ContainingClass { get; }
	}
}
