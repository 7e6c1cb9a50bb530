/*
 * Visits the references inside a member and files each one under the class it points to, so
 * callers can list the referenced classes and then the references to each. collectReferences
 * drives the visit, and visitReference with addReference builds a map from each class to a list of
 * its references in visit order. getReferencedClasses and getReferences expose the results through
 * Sci enumeration wrappers over Java iterators.
 */
using System;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.tg.sci.visitor;
using java.util;


namespace com.elrevia.refactoring.plugins.util.sci 
{
  // collection of references to classes made from the visited members,
  // grouped by the referenced class.
  public class ReferenceManager : SciReferenceVisitor 
  {
    /// <summary>
    /// Keyed by class; because this is a HashMap, getReferencedClasses yields the classes in no
    /// fixed order.
    /// </summary>
    private java.util.HashMap myReferences;
  
    public ReferenceManager() 
    {
      myReferences = new java.util.HashMap();
    }
    
    public virtual void collectReferences(SciMember member) 
    {
      // Results accumulate across calls and nothing clears the map, so several members can be
      // collected into one manager.
      member.visitReferences(this, false);
    }
    
    public virtual System.Object visitReference(SciReference sciReference) {
      SciElement referenced = sciReference.getReferencedElement();
      // A reference to something other than a class counts only when it names the class in a new
      // expression; anything else is dropped.
      if (referenced is SciClass) {
        this.addReference(sciReference, (SciClass)(Object)referenced);
      } else {
        SciClass cls = SciHelper.getClassReferencedInNew(sciReference);
        if (cls != null) {
          // this is the case of 'new MyClass()'
          this.addReference(sciReference, cls);
        }
      }
      return null;
    }
  
    /// <summary>
    /// Creates the list for a class on its first reference, so every class key holds at least one
    /// reference.
    /// </summary>
    private void addReference(SciReference @ref, SciClass cls) 
    {
      ReferenceCollection refs = (ReferenceCollection)myReferences.get(cls);
      if (refs == null) 
      {
        refs = new com.elrevia.refactoring.plugins.util.sci.ReferenceManager.ReferenceCollection(this);
        myReferences.put(cls, refs);
      }
      refs.addReference(@ref);
    }
  
    public virtual SciClassEnumeration getReferencedClasses() 
    {
      Iterator iterator = myReferences.keySet().iterator();
      return new com.elrevia.refactoring.plugins.util.sci.ReferenceManager.ClassEnumeration(this, iterator);
    }
  
    public virtual SciReferenceEnumeration getReferences(SciClass cls) 
    {
      ReferenceCollection refs = (ReferenceCollection)myReferences.get(cls);
      // A class that was never referenced gets an empty enumeration rather than null.
      if (refs == null) refs = new com.elrevia.refactoring.plugins.util.sci.ReferenceManager.ReferenceCollection(this);
      return refs.getReferences();
    }
    
    private class ReferenceCollection 
    {
      private ReferenceManager manager;
      private java.util.ArrayList myReferences;
      /// <summary>
      /// Duplicates are kept: a reference visited twice appears twice.
      /// </summary>
      public virtual void addReference(SciReference @ref) 
      {
        myReferences.add(@ref);
      }
  
      public virtual SciReferenceEnumeration getReferences() 
      {
        Iterator iterator = myReferences.iterator();
        return new com.elrevia.refactoring.plugins.util.sci.ReferenceManager.ReferenceCollection.ReferenceEnumeration(this, iterator);
      }
  
      public ReferenceCollection(ReferenceManager paramThis) {
        manager = paramThis;
        myReferences = new java.util.ArrayList();
      }
      
      /// <summary>
      /// Adapts a Java iterator to SciReferenceEnumeration. Every next method advances the same
      /// iterator, so each call consumes one element, and a call past the end throws just as
      /// Iterator.next does.
      /// </summary>
      public class ReferenceEnumeration : SciReferenceEnumeration 
      {
        private com.elrevia.refactoring.plugins.util.sci.ReferenceManager.ReferenceCollection collection;
        public virtual System.Boolean hasMoreElements() { return this.referencesEnumerator.hasNext(); }
        public virtual System.Object nextElement() 
        {
          return this.referencesEnumerator.next(); 
        }
        public virtual SciObject nextSciObject() 
        {
          SciObject objectAsResult = (SciObject)this.referencesEnumerator.next();
          return objectAsResult;
        }
        public virtual SciReference nextSciReference() 
        {
          SciReference sciReferenceAsResult = (SciReference)this.referencesEnumerator.next();
          return sciReferenceAsResult;
        }
        public readonly Iterator referencesEnumerator;
        public ReferenceEnumeration(com.elrevia.refactoring.plugins.util.sci.ReferenceManager.ReferenceCollection paramThis, Iterator iterator) {
          collection = paramThis;
          referencesEnumerator = iterator;
        }
        
      }
      
    }
    
    /// <summary>
    /// The same adapter for the class keys. The iterator runs over the live key set, so recording a
    /// reference to a new class while enumerating makes the next step throw
    /// ConcurrentModificationException.
    /// </summary>
    public class ClassEnumeration : SciClassEnumeration 
    {
      private ReferenceManager manager;
      public virtual System.Boolean hasMoreElements() { return this.classesEnumerator.hasNext(); }
      public virtual System.Object nextElement() { return this.classesEnumerator.next(); }
      public virtual SciObject nextSciObject() 
      {
        SciObject objectAsResult = (SciObject)this.classesEnumerator.next();
        return objectAsResult;
      }
      public virtual SciElement nextSciElement() 
      {
        SciElement sciElementAsResult =  (SciElement)this.classesEnumerator.next();
        return sciElementAsResult;
      }
      public virtual SciClass nextSciClass() 
      {
        SciClass sciClassAsResult = (SciClass)this.classesEnumerator.next();
        return sciClassAsResult;
      }
      public readonly Iterator classesEnumerator;
      public ClassEnumeration(ReferenceManager paramThis, Iterator iterator) {
        manager = paramThis;
        classesEnumerator = iterator;
      }
      
    }
    
  }
}
