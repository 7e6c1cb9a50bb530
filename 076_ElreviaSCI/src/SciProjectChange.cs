/*
 * One project's change: its kind, the project, and a delta of the model objects.
 */
namespace Elrevia.SCI
{
	public interface SciProjectChange
	{
		SciChangeKind Kind { get; }
		SciProject Project { get; }
		SciDelta Delta { get; }
	}
}
