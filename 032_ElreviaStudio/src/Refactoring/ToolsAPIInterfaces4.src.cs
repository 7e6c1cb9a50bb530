using System.Drawing.Design;
using System.Runtime.InteropServices;
using Elrevia.Studio.Refactoring;

namespace Elrevia.Studio.Refactoring
{
    /// <summary>
    /// Defines the refactoring item to find symbols for.
    /// </summary>
    [ComVisible(true)]
    public interface IFindIdentifierRefactoring {
        /// <summary>
        /// Returns True if the identifier was found, False if not .
        /// </summary>
        /// <param name="symbolName">The symbol name to search for identifiers</param>
        /// <returns>bool</returns>
        bool FindIdentifier(string symbolName);
    }
}
