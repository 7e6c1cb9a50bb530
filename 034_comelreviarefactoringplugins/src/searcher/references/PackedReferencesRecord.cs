/*
 * Stores references paired by index with the elements they refer to. Equality compares only the
 * element lists, in order and by reference identity, and ignores the references.
 */
using System;
using System.Collections;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.searcher.references
{
    public class PackedReferencesRecord : ReferencesRecord
    {
        private ArrayList elem;
        private ArrayList refs;

        /// <summary>
        /// Both lists grow together, so index i in one always corresponds to index i in the other.
        /// </summary>
        public virtual void add(SciReference reference, SciElement element)
        {
            this.refs.Add(reference);
            this.elem.Add(element);
        }

        public virtual SciElement getReferencedElement(int idx)
        {
            return (SciElement)elem[idx];
        }

        public virtual SciReference getReference(int idx)
        {
            return (SciReference)refs[idx];
        }
        public virtual int size()
        {
            return this.elem.Count;
        }
        /// <summary>
        /// For example, records with elements [A, B] and [A, B] are equal even when their
        /// references differ, while [A] and [A, B] are not equal.
        /// </summary>
        public override bool Equals(object obj)
        {

            if (obj is PackedReferencesRecord)
            {
                PackedReferencesRecord record = (PackedReferencesRecord)obj;
                ArrayList recordelem = record.elem;
                int j = 0;
                for (; j < elem.Count; ++j)
                {
                    if (j >= recordelem.Count)
                    {
                        return false; // don't match(different size)!
                    }
                    // Here != compares object identity, so two distinct elements are treated as
                    // different even if Equals would consider them equal.
                    if (elem[j] != recordelem[j])
                    {
                        return false; // don't match(different elements)!
                    }
                }
                if (j < recordelem.Count)
                {
                    return false; // different size
                }
                return true; // all elements are the same!
            }
            return false;
        }

        public PackedReferencesRecord()
        {
            elem = new ArrayList();
            refs = new ArrayList();
        }
    }
}
