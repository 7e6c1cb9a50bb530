/*
 * Typed list of namespace imports built on CollectionBase, exposing count and indexer through the
 * COM-visible collection interface.
 */
using System.Collections;

namespace Elrevia.Studio.UnitTest
{
    /// <summary>
    /// Simple wrapper collection for COM purposes
    /// </summary>
    public class NamespaceImportCollection : CollectionBase, INamespaceImportCollection
    {
        public void Add(INamespaceImport namespaceImport)
        {
            List.Add(namespaceImport);
        }

        public void Remove(INamespaceImport namespaceImport)
        {
            List.Remove(namespaceImport);
        }

        public INamespaceImport this[int index]
        {
            get
            {
                return (INamespaceImport) List[index];
            }
        }

        /// <summary>
        /// Explicit implementation satisfies the interface member; it returns the same value as
        /// CollectionBase's public Count.
        /// </summary>
        int INamespaceImportCollection.Count
        {
            get
            {
                return List.Count;
            }
        }
        
    }
}
