/*
 * Names an event through two references, FieldOrMyBase and Event, with text replacement and an
 * owner element.
 */
namespace Elrevia.SCI
{
	public interface SciEventSpecifier: SciObject
	{
		SciReference FieldOrMyBase{get;}
		SciReference Event{get;}
		
		void SetText( string text );
		bool CanSetText( string text );
		
		SciElement Owner { get; }
	}
}
