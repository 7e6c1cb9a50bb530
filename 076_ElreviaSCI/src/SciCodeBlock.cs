/*
 * A scope and pasteable container that enumerates its statements and names an owner object.
 */
using System.Collections;

namespace Elrevia.SCI
{
	public interface SciCodeBlock : SciScope, SciContainer, SciObject
	{
		IEnumerable Statements { get; }
		SciObject Owner { get; }
	}
}
