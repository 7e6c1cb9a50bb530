using System.Collections.Generic;
using System.Collections;

namespace Microsoft.VSDesigner.Data {
    /// <summary>
    /// Hashtable holding connection string key-value pairs which
    /// remembers the synonyms of the password key.
    /// Add overwrites an existing key instead of throwing, and
    /// Clone keeps the hash code provider, comparer and password
    /// key synonyms.
    /// </summary>
    class SecureHashtable : Hashtable {

        /// <summary>
        /// Kept so that clones carry the same password synonyms.
        /// </summary>
        string[] m_passwordKeySynonyms = null;

        public SecureHashtable(IHashCodeProvider hashCodeProvider, IComparer comparer, string[] passwordKeySynonyms)
            : base(hashCodeProvider, comparer) {
            m_passwordKeySynonyms = passwordKeySynonyms;
        }

        public override void Add(object key, object value) {
            // Assigning through the indexer makes a duplicate key replace the value instead of
            // throwing, which SetString depends on when a string repeats a key.
            this[key] = value;
        }

        public override object Clone() {
            SecureHashtable clone = new SecureHashtable(hcp, comparer, m_passwordKeySynonyms);

            foreach (object currKey in this.Keys)
                clone[currKey] = this[currKey];

            return clone;
        }

    }


}
