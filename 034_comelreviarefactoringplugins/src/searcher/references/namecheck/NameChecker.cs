/*
 * Checks names either for a whole class or for a single reference, optionally in strict mode.
 */
using com.ms.vjsharp.cor;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.searcher.references.namecheck
{
    [JavaInterface]
    public interface NameChecker
    {
        bool CheckNames(SciClass cls);
        bool CheckNames(SciReference @ref, bool strict);
    }
}
