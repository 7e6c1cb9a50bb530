/*
 * A statement that declares elements, which are enumerated without a type through Elements.
 */
using System.Collections;

namespace Elrevia.SCI
{
	public interface SciDeclarationStatement : SciStatement, SciObject
	{
		IEnumerable Elements { get; }
	}
}
