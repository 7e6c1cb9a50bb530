/*
 * A member that enumerates its accessors and carries a settable SciType, with CanSetType taking
 * the proposed type.
 */
using System;
using System.Collections;

namespace Elrevia.SCI
{ 
	public interface SciCompoundMember : SciMember, SciElement, SciObject, SciContainer
	{
		IEnumerable Accessors { get; }
		SciType Type { get; set; }
		bool CanSetType(SciType value);
	}
}
