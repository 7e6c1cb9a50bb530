using System.Runtime.InteropServices;

namespace Elrevia.Vcl.XmlDom
{
    /// <summary>
    /// Interface IDOMNodeList: a list of nodes, as child lists and selections return it
    /// </summary>
    public interface IDOMNodeList
    {
    }

    /// <summary>
    /// Interface IDOMAttr
    /// </summary>
    public interface IDOMAttr : IDOMNode
    {
        /// <summary>
        /// The attribute's value
        /// </summary>
        string nodeValue { get; }
    }

    /// <summary>
    /// Interface IDOMCharacterData
    /// </summary>
    public interface IDOMCharacterData : IDOMNode
    {
        #region Methods
        string substringData(int offset, int count);

        void appendData([In] string data);

        void insertData(int offset, [In] string data);

        void deleteData(int offset, int count);

        void replaceData(int offset, int count, [In] string data);
        #endregion
    }

    /// <summary>
    /// Interface IDOMComment
    /// </summary>
    public interface IDOMComment : IDOMCharacterData
    {
    }

    /// <summary>
    /// Interface IDOMCDATASection
    /// </summary>
    public interface IDOMCDATASection : IDOMText
    {
    }

    /// <summary>
    /// Interface IDOMProcessingInstruction
    /// </summary>
    public interface IDOMProcessingInstruction : IDOMNode
    {
    }

    /// <summary>
    /// Interface IDOMEntityReference
    /// </summary>
    public interface IDOMEntityReference : IDOMNode
    {
    }

    /// <summary>
    /// Interface IDOMDocumentFragment
    /// </summary>
    public interface IDOMDocumentFragment : IDOMNode
    {
    }

    /// <summary>
    /// Interface IDOMDocumentType
    /// </summary>
    public interface IDOMDocumentType : IDOMNode
    {
        string name { get; }

        IDOMNamedNodeMap entities { get; }

        IDOMNamedNodeMap notations { get; }

        string publicId { get; }

        string systemId { get; }

        string internalSubset { get; }
    }

    /// <summary>
    /// Interface IDOMDocument
    /// </summary>
    public interface IDOMDocument : IDOMNode
    {
        #region Properties
        IDOMDocumentType doctype { get; }

        IDOMImplementation domImplementation { get; }

        IDOMElement documentElement { get; set; }
        #endregion

        #region Methods
        IDOMElement createElement([In] string tagName);

        IDOMDocumentFragment createDocumentFragment();

        IDOMText createTextNode([In] string data);

        IDOMComment createComment([In] string data);

        IDOMCDATASection createCDATASection([In] string data);

        IDOMProcessingInstruction createProcessingInstruction([In] string target, [In] string data);

        IDOMAttr createAttribute([In] string name);

        IDOMEntityReference createEntityReference([In] string name);

        IDOMNodeList getElementsByTagName([In] string tagName);

        IDOMNode importNode(IDOMNode importedNode, Elrevia.Delphi.WordBool deep);

        IDOMElement createElementNS([In] string namespaceURI, [In] string qualifiedName);

        IDOMAttr createAttributeNS([In] string namespaceURI, [In] string qualifiedName);

        IDOMNodeList getElementsByTagNameNS([In] string namespaceURI, [In] string localName);

        IDOMElement getElementById([In] string elementId);
        #endregion
    }

    /// <summary>
    /// Interface IDOMParseOptions: how a document is loaded
    /// </summary>
    public interface IDOMParseOptions
    {
        bool async { get; set; }

        bool preserveWhiteSpace { get; set; }

        bool resolveExternals { get; set; }

        bool validate { get; set; }
    }

    /// <summary>
    /// Interface IDOMXMLProlog: the values of the xml declaration
    /// </summary>
    public interface IDOMXMLProlog
    {
        string Encoding { get; set; }

        string Standalone { get; set; }

        string Version { get; set; }
    }
}
