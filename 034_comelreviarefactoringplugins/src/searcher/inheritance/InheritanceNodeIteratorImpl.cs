/*
 * Wraps a java.util iterator over a node collection as an InheritanceNodeIterator, used for both
 * child lists and roots.
 */
using System.Runtime.CompilerServices;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using java.lang;
using java.util;
using com.elrevia.refactoring.service.inheritance;

namespace com.elrevia.refactoring.plugins.searcher.inheritance
{
    [JavaInterfaces("1;com/elrevia/refactoring/service/inheritance/InheritanceNodeIterator;")]
    public class InheritanceNodeIteratorImpl : InheritanceNodeIterator
    {
        private Iterator iterator;

        /// <summary>
        /// The iterator is taken here, so it reads the live collection rather than a copy. Order
        /// follows the collection: insertion order for a list, unspecified for a hash set.
        /// </summary>
        public InheritanceNodeIteratorImpl(Collection collection)
        {
            this.iterator = collection.iterator();
        }

        public virtual bool hasNext()
        {
            return this.iterator.hasNext();
        }

        /// <summary>
        /// Every element must be an InheritanceNode, or the cast fails.
        /// </summary>
        public virtual InheritanceNode nextNode()
        {
            return (InheritanceNode) this.iterator.next();
        }

        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
