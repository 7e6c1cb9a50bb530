/*
 * Groups the namespace and class operations that refactorings need from the code model. It looks
 * up the root, named and containing namespaces, creates namespaces and plain, interface or special
 * classes, and moves a class to another namespace.
 */
using com.elrevia.tg.sci;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.refactoring.gate
{
    [JavaInterface()]
    public interface SciGate
    {
        SciNamespace getRootNamespace(SciProject project);

        SciNamespace findNamespace(SciProject project, string qualifiedName);

        SciNamespace getContainingNamespace(SciClass cls);

        SciNamespace createNamespace(SciProject project, string qualifiedName);

        SciClass createClass(SciProject project, bool isInterface);

        SciClass createSpecialClass(SciProject project, string refName, int property);

        SciClass moveClass(SciClass cls, SciNamespace destination);

        /// <summary>
        /// Lets a caller check a move before it calls moveClass with the same class and
        /// destination.
        /// </summary>
        bool canMoveClass(SciClass cls, SciNamespace destination);
    }
}
