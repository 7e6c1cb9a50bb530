/*
 * Declares two boolean selection calls, one driven by an HTML control range.
 */
using Elrevia.mshtml;

namespace Elrevia.Studio.AspInterop
{
	public interface IElreviaWebFormSelectionManager
	{
		bool SelectManagedObjects(IHTMLControlRange htmlControlRange);

		bool SelectElements();
	}
}
