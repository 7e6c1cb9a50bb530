using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Variants;

namespace Elrevia.Vcl.XmlIntf
{
    /// <summary>
    /// Interface IXMLNodeList
    /// </summary>
    public interface IXMLNodeList
    {
        #region Properties
        /// <summary>
        /// Count ChildList Nodes
        /// </summary>
        [Browsable(false)]
        int Count
        {
            // Read-only. Use it with the Nodes indexer or Get; no bound of the index range is
            // declared here.
            get;
        }

        /// <summary>
        /// Indexated nodes
        /// </summary>
        [Browsable(false), IndexerName("Nodes")]
		IXMLNode this[[In] 
		[OleVariant] 
		object IndexOrName]
        {
            // The key is an OleVariant object, so one indexer accepts either a numeric index or a
            // name. IndexerName exposes it as Nodes.
            get;
        }

        /// <summary>
        /// UpdateCount
        /// </summary>
        [Browsable(false)]
        int UpdateCount
        {
            // Read-only. Its value is expected to move with calls to BeginUpdate and EndUpdate,
            // which should be made in matched pairs.
            get;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Add
        /// </summary>
        /// <param name="Node">Node</param>
        /// <returns>int</returns>
        int Add([In] IXMLNode Node);

        /// <summary>
        /// BeginUpdate
        /// </summary>
        void BeginUpdate();

        /// <summary>
        /// Clear
        /// </summary>
        void Clear();

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="Index">Index</param>
        /// <returns>int</returns>
        int Delete([In] int Index);

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="Name">Name</param>
        /// <returns>int</returns>
        int Delete([In] string Name);

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="Name">Name</param>
        /// <param name="NamespaceURI">NamespaceURI</param>
        /// <returns>int</returns>
        int Delete([In] string Name,
                        [In] string NamespaceURI);

        /// <summary>
        /// EndUpdate
        /// </summary>
        void EndUpdate();

        /// <summary>
        /// First
        /// </summary>
        /// <returns>IXMLNode</returns>
        IXMLNode First();

        /// <summary>
        /// FindNode
        /// </summary>
        /// <param name="NodeName">NodeName</param>
        /// <returns>IXMLNode</returns>
        IXMLNode FindNode(string NodeName);

        /// <summary>
        /// FindNode
        /// </summary>
        /// <param name="NodeName">NodeName</param>
        /// <param name="NamespaceURI">NamespaceURI</param>
        /// <returns>IXMLNode</returns>
        IXMLNode FindNode(string NodeName, string NamespaceURI);

        /// <summary>
        /// FindNode
        /// </summary>
        /// <param name="ChildNodeType">ChildNodeType</param>
        /// <returns>IXMLNode</returns>
        IXMLNode FindNode(Type ChildNodeType);

        /// <summary>
        /// FindSibling
        /// </summary>
        /// <param name="Node">Node</param>
        /// <param name="Delta">Delta</param>
        /// <returns>IXMLNode</returns>
        IXMLNode FindSibling([In] IXMLNode Node, int Delta);

        /// <summary>
        /// Get
        /// </summary>
        /// <param name="Index">Index</param>
        /// <returns>IXMLNode</returns>
        IXMLNode Get(int Index);

        /// <summary>
        /// IndexOf
        /// </summary>
        /// <param name="Node">Node</param>
        /// <returns>int</returns>
        int IndexOf([In] IXMLNode Node);

        /// <summary>
        /// IndexOf
        /// </summary>
        /// <param name="Name">Name</param>
        /// <returns>int</returns>
        int IndexOf([In] string Name);

        /// <summary>
        /// IndexOf
        /// </summary>
        /// <param name="Name">Name</param>
        /// <param name="NamespaceURI">NamespaceURI</param>
        /// <returns>int</returns>
        int IndexOf([In] string Name,
                         [In] string NamespaceURI);

        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="Index">Index</param>
        /// <param name="Node">Node</param>
        void Insert(int Index, [In] IXMLNode Node);

        /// <summary>
        /// Last
        /// </summary>
        /// <returns>IXMLNode</returns>
        IXMLNode Last();

        /// <summary>
        /// Remove
        /// </summary>
        /// <param name="Node">Node</param>
        /// <returns>int</returns>
        int Remove([In] IXMLNode Node);

        /// <summary>
        /// ReplaceNode
        /// </summary>
        /// <param name="OldNode">OldNode</param>
        /// <param name="NewNode">NewNode</param>
        /// <returns>IXMLNode</returns>
        IXMLNode ReplaceNode([In] IXMLNode OldNode, [In] IXMLNode NewNode);
        #endregion
    }
}
