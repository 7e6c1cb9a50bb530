/*
 * Specialises Hashtable so that two keys match only when both are TPropertyCandidateKey instances
 * that are equal by that class's Equals. Each constructor passes its arguments unchanged to the
 * matching base Hashtable constructor.
 */
namespace Elrevia.Vcl.Design.DesignEditors
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Resources;
    using Elrevia.Vcl.TypInfo;
    
    internal class TPropertyCandidateHashTable : System.Collections.Hashtable
    {
        /// <summary>
        /// Replaces the base equality test. A pair where either side is not a TPropertyCandidateKey
        /// never matches, even when both sides are the same object, so lookups with other key types
        /// always miss. A comparer passed to a constructor below is therefore not consulted for
        /// equality.
        /// </summary>
        protected override bool KeyEquals(object item, object key)
        {
            return item is TPropertyCandidateKey && key is TPropertyCandidateKey && (item as TPropertyCandidateKey).Equals(key);
        }
        
        /// <summary>
        /// Forces Unit's static constructor to run before this type is used.
        /// </summary>
        static TPropertyCandidateHashTable()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        
        public TPropertyCandidateHashTable() : 
                base()
        {
        }
        
        public TPropertyCandidateHashTable(int capacity) : 
                base(capacity)
        {
        }
        
        public TPropertyCandidateHashTable(int capacity, float loadFactor) : 
                base(capacity, loadFactor)
        {
        }
        
        /// <summary>
        /// A hash-code provider given here still decides which bucket a key lands in, while
        /// equality stays with KeyEquals.
        /// </summary>
        public TPropertyCandidateHashTable(int capacity, float loadFactor, System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer) : 
                base(capacity, loadFactor, hcp, comparer)
        {
        }
        
        public TPropertyCandidateHashTable(System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer) : 
                base(hcp, comparer)
        {
        }
        
        public TPropertyCandidateHashTable(int capacity, System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer) : 
                base(capacity, hcp, comparer)
        {
        }
        
        public TPropertyCandidateHashTable(System.Collections.IDictionary d) : 
                base(d)
        {
        }
        
        public TPropertyCandidateHashTable(System.Collections.IDictionary d, float loadFactor) : 
                base(d, loadFactor)
        {
        }
        
        public TPropertyCandidateHashTable(System.Collections.IDictionary d, System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer) : 
                base(d, hcp, comparer)
        {
        }
        
        public TPropertyCandidateHashTable(System.Collections.IDictionary d, float loadFactor, System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer) : 
                base(d, loadFactor, hcp, comparer)
        {
        }
    }
}
