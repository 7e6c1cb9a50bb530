/*
 * Describes a refactoring by its id and the languages it accepts, and gives the action it offers
 * for a given invocation context.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.refactoring.api
{
    [JavaInterface()]
    public interface IRefactoring
    {
        IAction getAction(RefactoringInvocationContext context);

        bool canProcessLanguage(string language);

        string getId();
    }
}
