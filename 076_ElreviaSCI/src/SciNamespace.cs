/*
 * A namespace element that enumerates its classes and nested namespaces, with a method to reach
 * its parent.
 */
using System.Collections;

namespace Elrevia.SCI
{
	public interface SciNamespace : SciElement, SciObject, SciContainer
	{
		IEnumerable Classes { get; }
		IEnumerable Namespaces { get; }
		SciNamespace ParentNamespace();
	}
}
