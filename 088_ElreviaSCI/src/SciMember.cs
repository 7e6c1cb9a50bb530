/*
 * Element inside a class, with its signature and member definition.
 */
namespace Elrevia.SCI 
{
	public interface SciMember : SciElement 
	{

		// Readonly properties
		SciClass          ContainingClass { get; }
		string            Signature { get; }
		SciMemberDefinition Definition { get; }
		
	}
}
