/*
 * Collects the names of fields visible from a class into one set. It first takes every attribute
 * of the class and of each class that encloses it. It then walks the class's inheritance graph
 * depth-first and takes the attributes of each inherited class that pass a property filter. The
 * two private predicates decide which attributes count at each stage, and collectFields applies
 * whichever one it is given. All results go into one set that the searcher owns and never clears,
 * so repeated searches on the same instance return the union of everything found so far.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using java.lang;
using java.util;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.searcher
{
    public class FieldsSearcher
    {
        /// <summary>
        /// Accepts every attribute; search uses it for the searched class and its enclosing
        /// classes, where all fields are reported.
        /// </summary>
        [JavaInterfaces("1;com/elrevia/refactoring/plugins/searcher/FieldsSearcher+FieldPredicate;")]
        [InnerAttribute]
        private class Always : com.elrevia.refactoring.plugins.searcher.FieldsSearcher.FieldPredicate
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            private FieldsSearcher outer;

            public virtual bool isTrue(SciAttribute field)
            {
                return true;
            }

            public Always(FieldsSearcher searcher)
            {
                this.outer = searcher;
                if (searcher == null)
                {
                    ObjectImpl.getClass(searcher);
                }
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

        [JavaInterface]
        private interface FieldPredicate
        {
            bool isTrue(SciAttribute sciAttribute);
        }

        /// <summary>
        /// Filters attributes of inherited classes: an attribute is kept when it has any of the
        /// property codes tested in isTrue, and attributes with none of them are left out.
        /// </summary>
        [JavaInterfaces("1;com/elrevia/refactoring/plugins/searcher/FieldsSearcher+FieldPredicate;")]
        [InnerAttribute]
        private class Inheritable : com.elrevia.refactoring.plugins.searcher.FieldsSearcher.FieldPredicate
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            private FieldsSearcher outer;

            public Inheritable(FieldsSearcher searcher)
            {
                this.outer = searcher;
                if (searcher == null)
                {
                    ObjectImpl.getClass(searcher);
                }
            }

            public virtual bool isTrue(SciAttribute field)
            {
                return field.hasProperty(0)
                    || field.hasProperty(2)
                    || field.hasProperty(4)
                    || field.hasProperty(4)
                    || field.hasProperty(3)
                    || field.hasProperty(3);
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
        /// The result set is created once in the constructor; because it is a set, a name found in
        /// both the class and an ancestor is stored once.
        /// </summary>
        private readonly Set fieldNames;

        public virtual Set search(SciClass cls)
        {
            this.collectFields(cls, true, new Always(this));
            if (cls != null)
            {
                this.collectInheritedFields(cls.inheritances());
            }
            return fieldNames;
        }

        /// <summary>
        /// Recurses into the enclosing class before reading this class's own attributes, so outer
        /// classes are visited first, and the recursion stops at a null containing class. For C
        /// nested in B nested in A with includeContaining true, names are added from A, then B,
        /// then C; with false, only from the class given.
        /// </summary>
        private void collectFields(SciClass cls, bool includeContaining, com.elrevia.refactoring.plugins.searcher.FieldsSearcher.FieldPredicate predicate)
        {
            if (cls != null)
            {
                if (includeContaining)
                {
                    this.collectFields(cls.getContainingClass(), true, predicate);
                }
                SciAttributeEnumeration attributes = cls.attributes();
                while (attributes.hasMoreElements())
                {
                    SciAttribute sciAttribute = attributes.nextSciAttribute();
                    if (predicate.isTrue(sciAttribute))
                    {
                        fieldNames.add(sciAttribute.getName());
                    }
                }
            }
        }

        /// <summary>
        /// Walks depth-first: each inherited class has its own attributes filtered, then its own
        /// inheritances followed. Enclosing classes of ancestors are not visited, and a referenced
        /// element that is not a class is skipped together with its ancestry.
        /// </summary>
        private void collectInheritedFields(SciInheritanceEnumeration inheritances)
        {
            if (inheritances != null)
            {
                while (inheritances.hasMoreElements())
                {
                    SciElement referencedElement = inheritances.nextSciInheritance().getReferencedElement();
                    if (referencedElement is SciClass)
                    {
                        SciClass sciClass = (SciClass) referencedElement;
                        this.collectFields(sciClass, false, new Inheritable(this));
                        this.collectInheritedFields(sciClass.inheritances());
                    }
                }
            }
        }

        public FieldsSearcher()
        {
            this.fieldNames = new HashSet();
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
