/*
 * A container of event specifiers whose text can be read, and replaced with a CanSetText check.
 */
using System.Collections;

namespace Elrevia.SCI
{
	public interface SciEventList: SciContainer
	{
		IEnumerable EventSpecifiers { get; }
		string GetText();
		void SetText( string text );
		bool CanSetText( string text );
	}
}
