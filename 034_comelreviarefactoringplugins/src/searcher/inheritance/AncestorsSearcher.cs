/*
 * Builds a tree of a class's ancestors. The root stands for the given class, and each node's
 * children are the nodes for its direct supertypes, so an ancestor reached along two paths gets a
 * separate node and subtree on each path. Each node builds its whole subtree in its constructor by
 * recursing through collectAncestors. One stack shared by the searcher holds the classes on the
 * current path and throws CircularInheritanceException when a class repeats. The includeImplements
 * flag decides whether only the extends list or all of a class's inheritances are followed.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using java.lang;
using java.util;
using com.elrevia.refactoring.service.inheritance;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.searcher.inheritance
{
    public class AncestorsSearcher
    {
        /// <summary>
        /// Once the constructor returns, childNodes holds the complete subtrees of all direct
        /// supertypes.
        /// </summary>
        [InnerAttribute]
        [JavaInterfaces("1;com/elrevia/refactoring/service/inheritance/InheritanceNode;")]
        private class NodeImpl : com.elrevia.refactoring.service.inheritance.InheritanceNode
        {
            private SciClass sciClass;

            private Collection childNodes;

            [EditorBrowsable(EditorBrowsableState.Never)]
            private AncestorsSearcher searcher;

            [JavaThrownExceptions("1;com/elrevia/refactoring/plugins/searcher/inheritance/CircularInheritanceException;")]
            public NodeImpl(AncestorsSearcher searcher, SciClass cls)
            {
                this.searcher = searcher;
                if (searcher == null)
                {
                    ObjectImpl.getClass(searcher);
                }
                this.childNodes = new ArrayList();
                this.sciClass = cls;
                // Pushing before recursing lets the stack see the current path; a class already on
                // it means a cycle and throws before any recursion. removeLast runs also when an
                // exception escapes, so the shared stack keeps no stale entries afterwards.
                searcher.controlStack.push(cls);
                try
                {
                    this.collectAncestors();
                }
                finally
                {
                    searcher.controlStack.removeLast();
                }
            }

            /// <summary>
            /// With includeImplements, the class's full inheritance enumeration is used; otherwise
            /// only its extends list, which may be null and then leaves the node without children.
            /// Elements that are not classes are skipped, and children keep the order of the
            /// enumeration.
            /// </summary>
            [JavaThrownExceptions("1;com/elrevia/refactoring/plugins/searcher/inheritance/CircularInheritanceException;")]
            private void collectAncestors()
            {
                SciInheritanceEnumeration sciInheritanceEnumeration = null;
                if (this.searcher.includeImplements)
                {
                    sciInheritanceEnumeration = this.sciClass.inheritances();
                }
                else
                {
                    SciInheritanceList extendsList = this.sciClass.getExtendsList();
                    if (extendsList != null)
                    {
                        sciInheritanceEnumeration = extendsList.inheritances();
                    }
                }
                while (sciInheritanceEnumeration != null
                       && sciInheritanceEnumeration.hasMoreElements())
                {
                    SciElement referencedElement = sciInheritanceEnumeration.nextSciInheritance().getReferencedElement();
                    if (referencedElement is SciClass)
                    {
                        // The child is built for the class that InstantiationUtil.getRealTemplate
                        // returns, not for the referenced element itself, so cycle checks compare
                        // those returned classes.
                        SciClass realTemplate = InstantiationUtil.getRealTemplate((SciClass) referencedElement);
                        this.childNodes.add(new NodeImpl(this.searcher, realTemplate));
                    }
                }
            }

            public virtual SciClass getSciClass()
            {
                return this.sciClass;
            }

            public virtual InheritanceNodeIterator getChildNodes()
            {
                return new InheritanceNodeIteratorImpl(this.childNodes);
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Holds the path from the tree root to the node under construction; it is empty between
        /// calls because every push in NodeImpl is paired with removeLast in a finally block.
        /// </summary>
        private CircularInheritanceControlStack controlStack;

        private bool includeImplements;

        public AncestorsSearcher(bool includeImplements)
        {
            this.controlStack = new CircularInheritanceControlStack();
            this.includeImplements = false;
            this.includeImplements = includeImplements;
        }

        /// <summary>
        /// Each call builds a new tree, and nothing is cached between calls. For C extends B
        /// extends A, where A extends nothing, the result is C with child B, which has child A, and
        /// A has no children.
        /// </summary>
        [JavaThrownExceptions("1;com/elrevia/refactoring/plugins/searcher/inheritance/CircularInheritanceException;")]
        public virtual InheritanceNode getAncestorsTree(SciClass descendant)
        {
            return new NodeImpl(this, descendant);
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
