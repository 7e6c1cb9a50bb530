/*
 * Extends the language helper with C++ queries: the friend classes of a class, and error lists or
 * checks per file and per project.
 */
using System.Collections;

namespace Elrevia.SCI
{
	public interface SciCppHelper : SciLanguageHelper
	{
		IEnumerable GetFriendlyClasses(SciClass cls);

		IEnumerable GetErrorMessages(SciFile file);
		IEnumerable GetAllErrors(SciProject project);
		bool ContainsErrors( SciFile file );
	}
}
