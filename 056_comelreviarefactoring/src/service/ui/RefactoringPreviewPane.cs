/*
 * Preview view for a refactoring: init binds it to a worker, and show then displays it.
 */
using com.elrevia.refactoring.service;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.refactoring.service.ui
{
    [JavaInterface()]
    public interface RefactoringPreviewPane
    {
        void init(RefactoringWorker worker);

        void show();
    }
}
