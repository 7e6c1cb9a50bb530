/*
 * A java.util.Iterator over search results, extended with nextResult, which returns the next item
 * already typed as SfuResult.
 */
using com.ms.vjsharp.cor;
using java.util;

namespace com.elrevia.refactoring.service.sfu
{
    [JavaInterface()]
    [JavaInterfaces("1;java/util/Iterator;")]
    public interface SfuResultIterator : Iterator
    {
        SfuResult nextResult();
    }
}
