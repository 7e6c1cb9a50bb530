/*
 * Walks a sequence of inheritance nodes: call hasNext before each nextNode.
 */
using com.ms.vjsharp.cor;

namespace com.elrevia.refactoring.service.inheritance
{
    [JavaInterface()]
    public interface InheritanceNodeIterator
    {
        bool hasNext();

        InheritanceNode nextNode();
    }
}
