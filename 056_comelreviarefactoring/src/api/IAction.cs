/*
 * Defines an action that a caller labels with getText, gates with isEnabled and runs with
 * actionPerformed, which may fail with a RefactoringException.
 */
using com.elrevia.refactoring.service;
using com.ms.vjsharp.cor;

namespace com.elrevia.refactoring.api
{
    [JavaInterface()]
    public interface IAction
    {
        string getText();

        bool isEnabled();

        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        void actionPerformed();
    }
}
