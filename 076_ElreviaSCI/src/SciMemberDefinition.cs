/*
 * Points to a SciMember and carries a tag list of its own.
 */
namespace Elrevia.SCI
{
	public interface SciMemberDefinition: SciObject
	{
		SciMember Member { get; }
		SciTagList TagList { get; }
	}
}
