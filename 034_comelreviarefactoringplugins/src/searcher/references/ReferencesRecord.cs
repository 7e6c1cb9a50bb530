/*
 * Indexed access to references and their referenced elements, where size() gives the count of
 * valid indexes.
 */
using com.ms.vjsharp.cor;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.searcher.references
{
    [JavaInterface]
    public interface ReferencesRecord
    {
        SciElement getReferencedElement(int idx);
        SciReference getReference(int idx);
        int size();
    }
}
