/*
 * The shared paste contract: Objects enumerates the contents, and Paste and CanPaste both take the
 * object, an anchor and a before flag.
 */
using System.Collections;

namespace Elrevia.SCI
{
	///<summary>Common container interface</summary>
	public interface SciContainer
	{
		IEnumerable Objects { get; }
		SciObject Paste(SciObject obj, SciObject anchor, bool before);
		bool CanPaste(SciObject obj, SciObject anchor, bool before);
	}
}
