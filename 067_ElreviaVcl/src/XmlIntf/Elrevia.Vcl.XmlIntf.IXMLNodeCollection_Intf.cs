using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.XmlIntf
{
    /// <summary>
    /// Interface IXMLNodeCollection
    /// </summary>
    public interface IXMLNodeCollection : IXMLNode
    {
        #region Properties
        /// <summary>
        /// Count ChildList Nodes
        /// </summary>
        [Browsable(false)]
        int Count
        {
            // Read-only count of the collection's own items, kept separate from the ChildNodes
            // count it inherits from IXMLNode.
            get;
        }

        /// <summary>
        /// Indexated nodes
        /// </summary>
        [Browsable(false), IndexerName("Nodes")]
        IXMLNode this[int Index]
        {
            // This indexer takes only an int, and IndexerName exposes it as Nodes. Lookup by name
            // goes through IXMLNodeList instead.
            get;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Clear
        /// </summary>
        void Clear();

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="Index">Index</param>
        void Delete(int Index);

        /// <summary>
        /// Remove
        /// </summary>
        /// <param name="Node">Node</param>
        /// <returns>int</returns>
        int Remove([In] IXMLNode Node);
        #endregion
    }
}
