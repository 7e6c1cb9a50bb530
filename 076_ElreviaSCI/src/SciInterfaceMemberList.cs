/*
 * A container of interface member specifiers, read and written as a single text.
 */
using System.Collections;

namespace Elrevia.SCI
{
	public interface SciInterfaceMemberList: SciContainer
	{
		IEnumerable InterfaceMemeberSpecifiers { get; }
		string GetText();
		void SetText( string text );
		bool CanSetText( string text );
	}
}
