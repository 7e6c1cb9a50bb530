/*
 * Converts between System.Xml nodes and IDOM wrappers. AsDOMNode picks a TCLRDOM class by the
 * node's NodeType, and FromIDOMNode goes back to the XmlNode. The two list helpers wrap node lists
 * and named node maps the same way.
 */
using System.Xml;
using Elrevia.Delphi;
using Elrevia.Vcl.XmlDom;

namespace Elrevia.Vcl.ClrXmlDom
{
    /// <summary>
    /// Routines of the ClrXmlDom unit: each System.Xml node is handed out in the TCLRDOM wrapper of
    /// its node type, and a wrapper is taken back to the node it wraps. A null node gives null.
    /// </summary>
    [TUnitName("Elrevia.Vcl.ClrXmlDom")]
    public class Unit
    {
        /// <summary>
        /// Every call builds a new wrapper, so wrapping one XmlNode twice gives two distinct
        /// IDOMNode objects.
        /// </summary>
        public static IDOMNode AsDOMNode(XmlNode ANode)
        {
            if (ANode == null)
                return null;
            switch (ANode.NodeType)
            {
                case XmlNodeType.Element:
                    return new TCLRDOMElement(ANode);
                case XmlNodeType.Attribute:
                    return new TCLRDOMAttr(ANode);
                // Text, Whitespace and SignificantWhitespace all map to TCLRDOMText, so callers
                // see whitespace nodes as ordinary text.
                case XmlNodeType.Text:
                case XmlNodeType.Whitespace:
                case XmlNodeType.SignificantWhitespace:
                    return new TCLRDOMText(ANode);
                case XmlNodeType.CDATA:
                    return new TCLRDOMCDATASection(ANode);
                case XmlNodeType.EntityReference:
                    return new TCLRDOMEntityReference(ANode);
                case XmlNodeType.ProcessingInstruction:
                    return new TCLRDOMProcessingInstruction(ANode);
                case XmlNodeType.Comment:
                    return new TCLRDOMComment(ANode);
                case XmlNodeType.Document:
                    return new TCLRDOMDocument(ANode);
                case XmlNodeType.DocumentType:
                    return new TCLRDOMDocumentType(ANode);
                case XmlNodeType.DocumentFragment:
                    return new TCLRDOMDocumentFragment(ANode);
                // Node types not listed above, such as XmlDeclaration or Entity, get the plain
                // TCLRDOMNode wrapper.
                default:
                    return new TCLRDOMNode(ANode);
            }
        }

        public static XmlNode FromIDOMNode(IDOMNode ANode)
        {
            if (ANode == null)
                return null;
            // The cast requires an IDOMNode implemented by an XmlNodeRef; any other implementation
            // makes it throw InvalidCastException.
            return ((XmlNodeRef)ANode).GetXMLDOMNode();
        }

        public static IDOMNodeList AsNodeList(XmlNodeList ANodeList)
        {
            return ANodeList == null ? null : new TCLRDOMNodeList(ANodeList);
        }

        public static IDOMNamedNodeMap AsNamedNodeMap(XmlNamedNodeMap ANamedNodeMap)
        {
            return ANamedNodeMap == null ? null : new TCLRDOMNamedNodeMap(ANamedNodeMap);
        }
    }

    /// <summary>
    /// Wraps an XmlAttribute; its value is the node value.
    /// </summary>
    public class TCLRDOMAttr : TCLRDOMNode, IDOMAttr, IDOMNode
    {
        public TCLRDOMAttr(XmlNode ANode) : base(ANode)
        {
        }

        /// <summary>
        /// This explicit implementation is reached only through an IDOMAttr reference and reads the
        /// value through the base class's get_nodeValue.
        /// </summary>
        string IDOMAttr.nodeValue
        {
            get { return get_nodeValue(); }
        }
    }
}
