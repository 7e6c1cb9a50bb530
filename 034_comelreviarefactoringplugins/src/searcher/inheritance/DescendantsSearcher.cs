/*
 * Builds an inverted inheritance graph for many classes at once. Each class gets a node,
 * registered in myNodes, whose children are the nodes of its direct subclasses, and classes
 * without supertype lists become roots in myRoots. A class is added by the ASearcher walk over a
 * project or namespace, or through addClass and findNode. Creating its node at once finds or
 * creates the nodes of its supertypes and adds itself to each as a descendant, so one call can
 * build a whole upward chain, with a shared control stack catching cycles along it. Nodes and
 * roots accumulate over calls until clear.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using java.lang;
using java.util;
using com.elrevia.refactoring.diagnostic;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.service.inheritance;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.searcher.inheritance
{
    public class DescendantsSearcher
    {
        /// <summary>
        /// Plugs into the class walk of AbstractClassSearcher so that every class reached is added
        /// to the enclosing searcher.
        /// </summary>
        [InnerAttribute]
        private class ASearcher : AbstractClassSearcher
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            private DescendantsSearcher searcher;

            [JavaThrownExceptions("1;com/elrevia/refactoring/plugins/searcher/inheritance/CircularInheritanceException;")]
            public override void processClass(SciClass cls)
            {
                this.searcher.addClass(cls);
            }

            public ASearcher(DescendantsSearcher searcher)
            {
                this.searcher = searcher;
                if (searcher == null)
                {
                    ObjectImpl.getClass(searcher);
                }
            }
        }

        [InnerAttribute]
        [JavaInterfaces("1;com/elrevia/refactoring/service/inheritance/InheritanceNode;")]
        public class NodeImpl : com.elrevia.refactoring.service.inheritance.InheritanceNode
        {
            private SciClass sciClass;

            private Set descendants;

            [EditorBrowsable(EditorBrowsableState.Never)]
            private DescendantsSearcher searcher;

            /// <summary>
            /// The class is pushed onto the path and registered in myNodes before its supertypes
            /// are processed, so a lookup of it during that processing finds this node instead of
            /// creating a second one. If anything fails, the registration is undone and the
            /// exception rethrown. Each node still under construction along the chain therefore
            /// drops out of myNodes as the exception unwinds, while nodes completed earlier stay.
            /// </summary>
            [JavaThrownExceptions("1;com/elrevia/refactoring/plugins/searcher/inheritance/CircularInheritanceException;")]
            public NodeImpl(DescendantsSearcher searcher, SciClass cls)
            {
                this.searcher = searcher;
                if (searcher == null)
                {
                    ObjectImpl.getClass(searcher);
                }
                this.descendants = new HashSet();
                searcher.controlStack.push(cls);
                try
                {
                    this.sciClass = cls;
                    searcher.myNodes.put(cls, this);
                    if (this.hasAncestors())
                    {
                        this.processAncestors();
                    }
                    else
                    {
                        // hasAncestors is false only when every list considered is null or yields
                        // no elements. A class whose lists hold only non-class elements is neither
                        // a root nor attached under any node.
                        searcher.myRoots.add(this);
                    }
                }
                catch
                {
                    searcher.myNodes.remove(cls);
                    throw;
                }
                finally
                {
                    searcher.controlStack.removeLast();
                }
            }

            public virtual SciClass getSciClass()
            {
                return this.sciClass;
            }

            public virtual InheritanceNodeIterator getChildNodes()
            {
                return new InheritanceNodeIteratorImpl(this.descendants);
            }

            /// <summary>
            /// The extends list is always processed; the implements list only when
            /// considerImplements is set.
            /// </summary>
            [JavaThrownExceptions("1;com/elrevia/refactoring/plugins/searcher/inheritance/CircularInheritanceException;")]
            public virtual void processAncestors()
            {
                this.processInheritanceList(this.sciClass.getExtendsList());
                if (this.searcher.considerImplements)
                {
                    this.processInheritanceList(this.sciClass.getImplementsList());
                }
            }

            [JavaThrownExceptions("1;com/elrevia/refactoring/plugins/searcher/inheritance/CircularInheritanceException;")]
            private void processInheritanceList(SciInheritanceList inheritanceList)
            {
                if (inheritanceList == null)
                {
                    return;
                }
                SciInheritanceEnumeration sciInheritanceEnumeration = inheritanceList.inheritances();
                if (sciInheritanceEnumeration == null)
                {
                    return;
                }
                while (sciInheritanceEnumeration.hasMoreElements())
                {
                    SciElement referencedElement = sciInheritanceEnumeration.nextSciInheritance().getReferencedElement();
                    if (referencedElement is SciClass)
                    {
                        SciClass realTemplate = InstantiationUtil.getRealTemplate((SciClass) referencedElement);
                        // An existing node is reused, but if its class is still on the current
                        // path, check throws, because reaching it again while it is being built
                        // means a cycle. For A extends B extends A: building A creates B, B finds
                        // A registered and on the stack, and the message names A, B, A.
                        DescendantsSearcher.NodeImpl nodeImpl =
                            (DescendantsSearcher.NodeImpl) this.searcher.getNode(realTemplate);
                        // A supertype not seen before gets a node built now, which first builds
                        // the nodes of its own supertypes.
                        if (nodeImpl == null)
                        {
                            nodeImpl = this.searcher.createNode(realTemplate);
                        }
                        else
                        {
                            this.searcher.controlStack.check(realTemplate);
                        }
                        nodeImpl.addDescendant(this);
                    }
                }
            }

            public virtual bool hasAncestors()
            {
                return this.hasInheritances(this.sciClass.getExtendsList()) ||
                       (this.searcher.considerImplements && this.hasInheritances(this.sciClass.getImplementsList()));
            }

            private bool hasInheritances(SciInheritanceList inheritanceList)
            {
                if (inheritanceList == null)
                {
                    return false;
                }
                SciInheritanceEnumeration sciInheritanceEnumeration = inheritanceList.inheritances();
                return
                    sciInheritanceEnumeration != null &&
                    sciInheritanceEnumeration.hasMoreElements();
            }

            /// <summary>
            /// descendants is a set, so a class that lists the same supertype twice is stored under
            /// it once.
            /// </summary>
            public virtual void addDescendant(InheritanceNode node)
            {
                if (!this.descendants.contains(node))
                {
                    this.descendants.add(node);
                }
            }

            /// <summary>
            /// Formats as the qualified class name, a space, the node's runtime class name, '@' and
            /// its hash code.
            /// </summary>
            public override string ToString()
            {
                return new StringBuffer().append(this.sciClass.getQualifiedName())
                    .append(' ')
                    .append(ObjectImpl.getClass(this).getName())
                    .append('@')
                    .append(ObjectImpl.hashCode(this)).ToString();
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
        }

        private bool considerImplements;

        /// <summary>
        /// Holds the classes whose nodes are under construction; each push in NodeImpl is undone in
        /// a finally block, so the stack is empty between public calls.
        /// </summary>
        private CircularInheritanceControlStack controlStack;

        /// <summary>
        /// Maps each SciClass to its node; getNode reads it, and NodeImpl writes to it during
        /// construction.
        /// </summary>
        public HashMap myNodes;

        /// <summary>
        /// Holds the nodes whose class has no supertype lists considered; getRoots iterates over
        /// this live set.
        /// </summary>
        public HashSet myRoots;

        public DescendantsSearcher(bool considerImplements)
        {
            this.controlStack = new CircularInheritanceControlStack();
            this.myNodes = new HashMap();
            this.myRoots = new HashSet();
            this.considerImplements = considerImplements;
        }

        public virtual InheritanceNodeIterator getRoots()
        {
            return new InheritanceNodeIteratorImpl(this.myRoots);
        }

        /// <summary>
        /// Empties both collections so that a later search starts from scratch; the control stack
        /// needs no reset.
        /// </summary>
        public virtual void clear()
        {
            this.myRoots.clear();
            this.myNodes.clear();
        }

        /// <summary>
        /// Does nothing for a class already present, whether it was added directly or earlier as
        /// another class's supertype.
        /// </summary>
        [JavaThrownExceptions("1;com/elrevia/refactoring/plugins/searcher/inheritance/CircularInheritanceException;")]
        public virtual void addClass(SciClass cls)
        {
            InheritanceNode node = this.getNode(cls);
            if (node == null)
            {
                this.createNode(cls);
            }
        }

        /// <summary>
        /// Each overload walks with a new ASearcher, and the results go into this searcher's shared
        /// collections. A cycle exception stops the walk, and the nodes built so far are kept.
        /// </summary>
        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        public void search(SciProject projectToSearchIn)
        {
            new ASearcher(this).searchModel(projectToSearchIn);
        }

        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        public void search(SciNamespace namespaceToSearchIn)
        {
            new ASearcher(this).searchNamespace(namespaceToSearchIn);
        }

        public virtual void dump(string title)
        {
        }

        private void dumpTree(InheritanceNode node, Diagnostic.Indent indent)
        {
            Diagnostic.trace(new StringBuffer().append(indent.ToString()).append(node).ToString());
            InheritanceNodeIterator childNodes = node.getChildNodes();
            indent.increment();
            while (childNodes.hasNext())
            {
                InheritanceNode child = childNodes.nextNode();
                this.dumpTree(child, indent);
            }
            indent.decrement();
        }

        /// <summary>
        /// Returns the existing node or builds one, which may build its supertypes' nodes and throw
        /// on a cycle.
        /// </summary>
        [JavaThrownExceptions("1;com/elrevia/refactoring/plugins/searcher/inheritance/CircularInheritanceException;")]
        public virtual InheritanceNode findNode(SciClass cls)
        {
            InheritanceNode node = this.getNode(cls);
            return (node != null) ? node : this.createNode(cls);
        }

        /// <summary>
        /// Returns null for a class that has no node yet.
        /// </summary>
        [JavaThrownExceptions("1;com/elrevia/refactoring/plugins/searcher/inheritance/CircularInheritanceException;")]
        public virtual InheritanceNode getNode(SciClass cls)
        {
            return (InheritanceNode) this.myNodes.get(cls);
        }

        [JavaThrownExceptions("1;com/elrevia/refactoring/plugins/searcher/inheritance/CircularInheritanceException;")]
        public virtual NodeImpl createNode(SciClass cls)
        {
            DescendantsSearcher.NodeImpl nodeImpl = new DescendantsSearcher.NodeImpl(this, cls);
            return nodeImpl;
        }

        public virtual void dumpNode(InheritanceNode node, string title)
        {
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
