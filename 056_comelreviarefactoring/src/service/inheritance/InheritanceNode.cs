/*
 * One node of an inheritance tree: the class it stands for and an iterator over its child nodes.
 */
using com.elrevia.tg.sci;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.refactoring.service.inheritance
{
    [JavaInterface()]
    public interface InheritanceNode
    {
        SciClass getSciClass();

        InheritanceNodeIterator getChildNodes();
    }
}
