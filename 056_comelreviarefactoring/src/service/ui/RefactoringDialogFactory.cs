/*
 * Creates the dialog for a refactoring from its parameters; RefactoringDialogFactoryAccess holds
 * the installed factory.
 */
using com.elrevia.refactoring.service;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.refactoring.service.ui
{
    [JavaInterface()]
    public interface RefactoringDialogFactory
    {
        RefactoringDialog createRefactoringDialog(RefactoringParameters parameters);
    }
}
