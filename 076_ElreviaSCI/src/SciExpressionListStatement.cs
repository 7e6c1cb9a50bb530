/*
 * A statement that enumerates several expressions without a declared type.
 */
using System.Collections;

namespace Elrevia.SCI
{
	public interface SciExpressionListStatement: SciStatement, SciObject
	{
		IEnumerable Expressions { get; }
	}
}
