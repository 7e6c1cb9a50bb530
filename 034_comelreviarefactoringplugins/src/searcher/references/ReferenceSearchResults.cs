using System;
using java.lang;
using java.util;
using com.elrevia.refactoring.plugins.util.sci.collections;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.searcher.references
{
    /// <summary>
    /// Collects the outcome of a reference search in four hash maps. References are indexed both
    /// ways: reference to element, and element to the list of references that point at it.
    /// </summary>
    public class ReferenceSearchResults
	{
		/// <summary>
		/// Each reference maps to exactly one element, so a later put for the same reference
		/// replaces the earlier target.
		/// </summary>
		private Map/*<SciReference, SciElement>*/ referenceMap;
		/// <summary>
		/// The lists here are only appended to. A reference that is re-added to a different element
		/// is left in the old element's list as well.
		/// </summary>
		private Map/*<SciElement, List<SciReference>>*/ referencedMap;

		/// <summary>
		/// Keyed by the overriding member. Its key set is what getOverrides and getUsages walk.
		/// </summary>
		private Map/*<SciMember, SciMember>*/ overrideMap;
		/// <summary>
		/// Keyed by the subclass, so each class records a single parent.
		/// </summary>
		private Map/*<SciClass, SciClass>*/ derivedMap;

		/// <summary>
		/// Empties all four maps together so the forward and reverse reference indexes stay
		/// consistent.
		/// </summary>
		public virtual void  clear()
		{
			referenceMap.clear();
			referencedMap.clear();
			overrideMap.clear();
			derivedMap.clear();
		}

		public virtual void  dump(System.String title)
		{
		}

		//-------------
		/// <summary> Adds the specified reference/referenced element map to the references results. If there is
		/// already an existing map for this <code>ref</code>, the old one will be removed.
		/// </summary>
		public virtual void  addReference(SciReference @ref, SciElement refEl)
		{
			// The forward map replaces any earlier target, but the reverse list below only ever
			// grows. Adding the same reference twice lists it twice under its element.
			referenceMap.put(@ref, refEl);
            Collection referencedList = (Collection)referencedMap.get(refEl);
			if (referencedList == null)
			{
				// The list is created lazily, so an element appears as a key in referencedMap only
				// once it has at least one reference. isReferenced relies on this.
				referencedList = new java.util.ArrayList();
				referencedMap.put(refEl, referencedList);
			}
			referencedList.add(@ref);
		}
		
		//-------------
		/// <summary> Adds the specified overridden member to the override results. 
		/// </summary>
		public virtual void  addOverride(SciMember overrides, SciMember overriden)
		{
			overrideMap.put(overrides, overriden);
		}
		
		//-------------
		/// <summary> Adds the specified subclass to the subclasses results. 
		/// </summary>
		public virtual void  addDerived(SciClass child, SciClass parent)
		{
			derivedMap.put(child, parent);
		}

		//-------------
		/// <summary> Looks whether the specified element was referenced in this ReferenceSearchResults.
		/// </summary>
		public virtual bool isReferenced(SciElement element)
		{
			return referencedMap.containsKey(element);
		}

		//-------------
		/// <summary> Returns all SciReferences in this search results.
		/// </summary>
		public virtual SciReferenceEnumeration getReferences()
		{
			return SciCollectionUtil.referenceEnumeration(referenceMap.keySet().iterator());
		}

		//-------------
		/// <summary> Returns enumeration of all references to this element.
		/// </summary>
		public virtual SciReferenceEnumeration getReferences(SciElement referencedElement)
		{
			Collection referencedList = (Collection) referencedMap.get(referencedElement);
			// An element with no references gets an empty enumeration rather than null.
			Iterator iter = referencedList != null ? referencedList.iterator() : Collections.EMPTY_LIST.iterator();
			return SciCollectionUtil.referenceEnumeration(iter);
		}

		//-------------
		/// <summary> Returns all overriding members.
		/// </summary>
		public virtual SciMemberEnumeration getOverrides()
		{
			return SciCollectionUtil.memberEnumeration(overrideMap.keySet().iterator());
		}

		//-------------
		/// <summary> Returns all derived classes.
		/// </summary>
		public virtual SciClassEnumeration getDerived()
		{
			return SciCollectionUtil.classEnumeration(derivedMap.keySet().iterator());
		}
		
		//-------------
		/// <summary> Looks whether the specified element was overridden in this ReferenceSearchResults.
		/// </summary>
		public virtual bool doesOverride(SciMember member)
		{
			return overrideMap.containsKey(member);
		}
		
		//-------------
		/// <summary> Returns all usages of the referenced member.
		/// Usages currently include references and overrides.
		/// </summary>
		public virtual SciObjectEnumeration getUsages()
		{
		    // Derived classes are not included here, although getUsagesCount counts them. The
		    // count can therefore be higher than the number of items this enumeration yields.
		    Iterator refIterator = referenceMap.keySet().iterator();
		    Iterator overrideIterator = overrideMap.keySet().iterator();

		    return new UsageEnumeration(this, refIterator, overrideIterator);
		}

        /// <summary>
        /// Yields every reference first, then every override. The order within each group follows
        /// HashMap key order and is not stable.
        /// </summary>
        public class UsageEnumeration : SciObjectEnumeration
        {
            public readonly Iterator overrideIterator;
            public readonly Iterator referenceIterator;

            public virtual bool hasMoreElements()
            {
                return (referenceIterator.hasNext() || overrideIterator.hasNext());
            }

            public virtual SciObject nextSciObject()
            {
                return (SciObject)nextElement();
            }

            public virtual object nextElement()
            {
                // Once the references are used up, this falls through to the override iterator.
                // Calling it after both are exhausted lets that iterator's next() throw.
                if (referenceIterator.hasNext())
                {
                    return referenceIterator.next();
                }
                else
                {
                    return overrideIterator.next();
                }
            }

            public UsageEnumeration(ReferenceSearchResults enclosingInstance, Iterator iteratorArg, Iterator iteratorArg2)
            {
                InitBlock(enclosingInstance);
                this.referenceIterator = iteratorArg;
                this.overrideIterator = iteratorArg2;
            }

            private void InitBlock(ReferenceSearchResults enclosingInstance)
            {
                this.enclosingInstanceField = enclosingInstance;
            }

            private ReferenceSearchResults enclosingInstanceField;
            private ReferenceSearchResults enclosingInstance
            {
                get
                {
                    return this.enclosingInstanceField;
                }

            }
        }

		//-------------
		/// <summary> Obtains the referenced element for a given sci reference.
		/// </summary>
		public virtual SciElement getReferencedElement(SciReference @ref)
		{
		    return (SciElement) referenceMap.get(@ref);
		}

	    /// <summary> Get a count of referenced elements.
		/// </summary>
		public virtual int getReferencedElementsCount()
		{
			// Counts map entries, not distinct elements. Two references to the same element count
			// as 2 here, so this always equals getReferencesCount.
			return referenceMap.values().size();
		}

		//-------------
		/// <summary> Returns all referenced elements in this search results.
		/// Allows to iterate over the referenced elements.
		/// </summary>
		public virtual SciElementEnumeration getReferencedElements()
		{
		    // The values repeat an element once for each reference to it, so the same element can
		    // be yielded more than once.
		    Iterator elements = referenceMap.values().iterator();

		    return new ReferencedElementEnumeration(this, elements);
		}

	    /// <summary>
	    /// Walks a single iterator. Each of the three next methods advances it, so mixing calls
	    /// skips nothing but consumes one item per call.
	    /// </summary>
	    public class ReferencedElementEnumeration : SciElementEnumeration
        {
	        public readonly Iterator elementIterator;

            public virtual bool hasMoreElements()
            {
                return elementIterator.hasNext();
            }

            public virtual SciElement nextSciElement()
            {
                return (SciElement)elementIterator.next();
            }

            public virtual SciObject nextSciObject()
            {
                return (SciObject)elementIterator.next();
            }

            public virtual object nextElement()
            {
                return elementIterator.next();
            }

            public ReferencedElementEnumeration(ReferenceSearchResults enclosingInstance, Iterator iteratorArg)
            {
                InitBlock(enclosingInstance);
                this.elementIterator = iteratorArg;
            }

            private void InitBlock(ReferenceSearchResults enclosingInstance)
            {
                this.enclosingInstanceField = enclosingInstance;
            }

            private ReferenceSearchResults enclosingInstanceField;

            private ReferenceSearchResults enclosingInstance
            {
                get
                {
                    return this.enclosingInstanceField;
                }

            }
        }


		//-------------
		/// <summary> Returns the ultimately overriden member for a given ultimately override member.
		/// </summary>
		public virtual SciMember getOverriden(SciMember overrides)
		{
			return (SciMember) overrideMap.get(overrides);
		}
		
		//-------------
		/// <summary> Returns the parent of a given subclass.
		/// </summary>
		public virtual SciClass getInherited(SciClass cls)
		{
			return (SciClass) derivedMap.get(cls);
		}

	    //-------------
		/// <summary> Returns true if this ReferenceSearchResults does not contain any valid entries.
		/// </summary>
		public virtual bool isEmpty()
		{
            // Derived classes are ignored, so results holding only subclasses still report as
            // empty.
            if (referenceMap.isEmpty() && overrideMap.isEmpty())
                return true;
            else
                return false;
		}

        /// <summary> Returns the number of references in this object.
		/// </summary>
		public virtual int getReferencesCount()
		{
			return referenceMap.size();
		}

        /// <summary> Returns the number of overrides in this object.
		/// </summary>
		public virtual int getOverridesCount()
		{
			return overrideMap.size();
		}

        /// <summary> Returns the number of derived in this object.
		/// </summary>
		public virtual int getDerivedCount()
		{
			return derivedMap.size();
		}

        /// <summary> Returns the number of usages in this object.
		/// Usages currently include references and overrides and derived.
		/// </summary>
		public virtual int getUsagesCount()
		{
			// Adds derived classes even though getUsages does not enumerate them. For example, 3
			// references, 1 override and 2 subclasses give 6, while getUsages yields 4 items.
			return referenceMap.size() + overrideMap.size() + derivedMap.size();
		}

        public ReferenceSearchResults()
        {
            referenceMap = new HashMap();
            referencedMap = new HashMap();
            overrideMap = new HashMap();
            derivedMap = new HashMap();
        }

	}
}
