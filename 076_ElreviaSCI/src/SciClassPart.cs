/*
 * One part of a class, mirroring the member, field, method, nested-class and inheritance
 * enumerations and the two inheritance lists of SciClass, plus CorrespondingClass, a SciClass
 * whose Parts property is a list of this type.
 */
using System.Collections;
using System.Collections.Generic;

namespace Elrevia.SCI
{
	public interface SciClassPart : SciScope, SciContainer, SciObject
	{
		SciClass CorrespondingClass { get; }
		IEnumerable Members { get; }
		IEnumerable Fields { get; }
		IEnumerable Methods { get; }
		IEnumerable Classes { get; }
		IEnumerable Inheritances { get; }
		SciInheritanceList ImplementsList { get; }
		SciInheritanceList ExtendsList { get; }
	}
}
