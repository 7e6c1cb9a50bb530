/*
 * Dialog for one refactoring: setWorker gives it the worker, then display shows it and returns a
 * boolean result.
 */
using com.elrevia.refactoring.service;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.refactoring.service.ui
{
    [JavaInterface()]
    public interface RefactoringDialog
    {
        void setWorker(RefactoringWorker worker);

        bool display();
    }
}
