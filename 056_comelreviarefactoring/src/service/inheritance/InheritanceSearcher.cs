/*
 * Answers inheritance queries around a target class. It gives the root nodes, and builds
 * descendant or ancestor trees from a given class; building a tree can fail with a
 * RefactoringException. The results are InheritanceNode trees walked through
 * InheritanceNodeIterator.
 */
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using com.ms.vjsharp.cor;

namespace com.elrevia.refactoring.service.inheritance
{
    [JavaInterface()]
    public interface InheritanceSearcher
    {
        InheritanceNodeIterator getRoots();

        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        InheritanceNode getDescendantsTree(SciClass cls);

        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        InheritanceNode getAncestorsTree(SciClass cls);

        SciClass getTargetClass();
    }
}
