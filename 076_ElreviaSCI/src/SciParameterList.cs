/*
 * A pasteable container of parameters whose whole text can be set.
 */
using System.Collections;

namespace Elrevia.SCI
{
	public interface SciParameterList : SciContainer
	{
		IEnumerable Parameters { get; }
		string Text { get; set; }
		bool CanSetText( string text );
	}
}
