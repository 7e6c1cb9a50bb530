/*
 * Pairs an interface reference with a member reference, and adds text replacement and an owner
 * element.
 */
namespace Elrevia.SCI
{
	public interface SciInterfaceMemberSpecifier: SciObject
	{
		SciReference Interface{get;}
		SciReference Member{get;}
		
		void SetText( string text );
		bool CanSetText( string text );
		
		SciElement Owner{get;}
	}
}
