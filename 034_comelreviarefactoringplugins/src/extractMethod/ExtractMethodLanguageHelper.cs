/*
 * Language-specific text builders for extracting selected statements into a new method. They
 * produce the call that replaces the statements, the new method's declaration and body, and
 * variable declarations.
 */
using com.ms.vjsharp.cor;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.extractMethod
{
    [JavaInterface]
    [JavaFlags(1544)]
    public interface ExtractMethodLanguageHelper
    {
        /// <summary>
        /// The only member here declared to throw RefactoringException, so a language can reject a
        /// statement selection it cannot extract.
        /// </summary>
        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        void checkOnPreparation(com.elrevia.refactoring.plugins.searcher.selection.SelectedStatementsSearcher sss);

        string createCallText(SciVariable variableToReturn, bool needsDeclaration, string methodName,
            util.sci.collections.SciVariableList parameters, bool[] parmModifiers);
        string createMethodDeclaration(bool isStatic, util.sci.Visibility visibility, SciVariable returnValue, string methodName,
            util.sci.collections.SciVariableList parameters, bool[] parmModifiers, SciThrowList throwSpecs);
        string makePresentableDeclaration(string declaration);

        string createVariableDeclaration(SciVariable var);

        /// <summary>
        /// Takes separate indents for the method and for its body, so the generated lines can match
        /// the nesting of the surrounding code.
        /// </summary>
        string createMethodBody(util.sci.collections.SciVariableList varsToDeclare,
            util.sci.collections.SciVariableList parmPrototypes, SciObjectEnumeration objects,
            SciVariable returnValue, string methodIndent, string bodyIndent);

        bool canPassParametersByReference();
    }
}
