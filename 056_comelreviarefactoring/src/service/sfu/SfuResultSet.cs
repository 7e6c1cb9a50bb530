/*
 * Outcome of one search: the parameters used, separate iterators for reference, override and
 * derived matches, and whether the search was cancelled.
 */
using com.ms.vjsharp.cor;

namespace com.elrevia.refactoring.service.sfu
{
    [JavaInterface()]
    public interface SfuResultSet
    {
        SfuParameters getParameters();

        SfuResultIterator getReferenceSearchResults();

        SfuResultIterator getOverridesSearchResults();

        SfuResultIterator getDerivedSearchResults();

        bool isCancelled();
    }
}
