/*
 * An element inside a class, with its signature and a separate definition object.
 */
namespace Elrevia.SCI
{
	public interface SciMember: SciElement
	{
		SciClass ContainingClass{get;}
		string Signature{get;}
		SciMemberDefinition Definition { get; }
	}
}
