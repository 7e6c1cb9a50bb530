/*
 * Holds child objects and can paste an object before or after an anchor object, with CanPaste as
 * the matching query.
 */
using Elrevia.SCI;
using System.Collections;


namespace Elrevia.SCI 
{
	public interface SciContainer
	{
		IEnumerable  Objects { get; }
        SciObject Paste(SciObject obj, SciObject anchor, bool before);
        bool CanPaste(SciObject obj, SciObject anchor, bool before);
	}
}
