/*
 * Reference text bound to an element; both the text and the target can be reassigned, each with a
 * CanSet check.
 */
namespace Elrevia.SCI
{
	public interface SciReference : SciObject
	{
	      // Properties
	    SciElement ReferencedElement { get; set; }
	    bool       CanSetReferencedElement (SciElement element);
	    string     ReferenceText { get; set; } 
	    bool       CanSetReferenceText (string text);
		SciObject  Owner { get; } 
	}
}
