/*
 * A routine element that links back to a SciCompoundMember and exposes one SciParameter.
 */
namespace Elrevia.SCI
{
	public interface SciAccessor : SciRoutine, SciElement, SciObject
	{
		SciCompoundMember ContainingMember { get; }
		SciParameter Parameter { get; }
	}
}
