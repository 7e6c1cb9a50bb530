/*
 * A pasteable container of expressions whose whole Text can be set, with a CanSetText check.
 */
using System.Collections;

namespace Elrevia.SCI
{	
	public interface SciExpressionList: SciContainer
	{
		IEnumerable Expressions { get; }
		string Text { get; set; }
		bool CanSetText( string value );
	}
}
