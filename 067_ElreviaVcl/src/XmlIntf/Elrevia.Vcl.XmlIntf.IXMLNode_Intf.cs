using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.XmlDom;
using Elrevia.Vcl.Variants;
using Elrevia.Delphi;

namespace Elrevia.Vcl.XmlIntf
{
    /// <summary>
    /// Interface IXMLNode
    /// </summary>
    public interface IXMLNode
    {
        #region Properties
        /// <summary>
        /// Attributes
        /// </summary>
        [Browsable(false), IndexerName("Attributes")]
		object this[[In] string AttrName]
        {
            // This indexer is named Attributes through IndexerName, so languages without indexers
            // see it as the Attributes property. Its values travel as OleVariant objects.
            [return: OleVariant]
            get;
			[param: In]
			[param: OleVariant]
			set;
        }

        /// <summary>
        /// AttributeNodes
        /// </summary>
        [Browsable(false)]
        IXMLNodeList AttributeNodes
        {
            // Read-only. The attributes are reached through an IXMLNodeList, the same list type
            // used for ChildNodes.
            get;
        }

        /// <summary>
        /// List of subordinate elements
        /// </summary>
        [Browsable(false)]
        IXMLNodeList ChildNodes
        {
            // Read-only. Callers edit the children through the returned list.
            get;
        }

        /// <summary>
        /// GetChildValue
        /// </summary>
        /// <returns>returns the value of a child element of the specified node.</returns>
		[return: OleVariant]
		object GetChildValue([In][OleVariant] object IndexOrName);

        /// <summary>
        /// Control element in the main element
        /// </summary>
        [Browsable(false)]
        IXMLNodeCollection Collection
        {
            get;
        }

        /// <summary>
        /// DOM Element
        /// </summary>
        [Browsable(false)]
        IDOMNode DOMNode
        {
            get;
        }

		/// <summary>
		/// Has child elements
		/// </summary>
		[Browsable(false)]
        bool HasChildNodes
        {
            get;
        }

        /// <summary>
        /// IsTextElement
        /// </summary>
        [Browsable(false)]
        bool IsTextElement
        {
            get;
        }

        /// <summary>
        /// LocalName
        /// </summary>
        [Browsable(false)]
        string LocalName
        {
            get;
        }

        /// <summary>
        /// NamespaceURI
        /// </summary>
        [Browsable(false)]
        string NamespaceURI
        {
            get;
        }

        /// <summary>
        /// Node name
        /// </summary>
        [Browsable(false)]
        string NodeName
        {
            get;
        }

        /// <summary>
        /// Node type
        /// </summary>
        [Browsable(false)]
		TNodeType NodeType
        {
            get;
        }

        /// <summary>
        /// NodeValue
        /// </summary>
        [Browsable(false)]
		object NodeValue
        {
            // NodeValue is an OleVariant-marshalled object, not a string. Text is the string view
            // of the node.
            [return: OleVariant]
            get; 
			[param: In]
			[param: OleVariant]
			set;
        }

        /// <summary>
        /// Document element
        /// </summary>
        [Browsable(false)]
        IXMLDocument OwnerDocument
        {
            get;
        }

        /// <summary>
        /// Parent node
        /// </summary>
        [Browsable(false)]
        IXMLNode ParentNode
        {
            // Read-only. The parent cannot be changed through this property.
            get;
        }

        /// <summary>
        /// Prefix
        /// </summary>
        [Browsable(false)]
        string Prefix
        {
            get;
        }

        /// <summary>
        /// Only readable
        /// </summary>
        [Browsable(false)]
        bool ReadOnly
        {
            // Settable, unlike most of the node properties, which are read-only.
            get; 
			[param: In]
			set;
        }

        /// <summary>
        /// Text
        /// </summary>
        [Browsable(false)]
        string Text
        {
            // This is the settable string counterpart of NodeValue.
            get; 
			[param: In]
			set;
        }

        /// <summary>
        /// XML
        /// </summary>
        [Browsable(false)]
        string XML
        {
            // Read-only. There is no setter, so the markup cannot be replaced through this
            // property.
            get;
        }

        /// <summary>
        /// SetChildValue
        /// </summary>
		void SetChildValue([In][OleVariant] object IndexOrName, [In][OleVariant] object Value);
        #endregion

        #region Methods

        /// <summary>
        /// AddChild
        /// </summary>
        /// <param name="TagName">TagName</param>
        /// <param name="Index">Index</param>
        /// <returns>item</returns>
        IXMLNode AddChild([In] string TagName, [DefaultParameterValue(-1)] int Index);

        /// <summary>
        /// AddChild
        /// </summary>
        /// <param name="TagName">TagName</param>
        /// <param name="NamespaceURI">NamespaceURI</param>
        /// <param name="GenPrefix">false-the default namespace is used</param>
        /// <param name="Index">Index</param>
        /// <returns>item</returns>
        IXMLNode AddChild([In] string TagName,
                          [In] string NamespaceURI,
                          [DefaultParameterValue(false)] bool GenPrefix,
                          [DefaultParameterValue(-1)] int Index);

        /// <summary>
        /// CloneNode
        /// </summary>
        /// <param name="Deep">Deep</param>
        /// <returns>IXMLNode</returns>
        IXMLNode CloneNode(bool Deep);

        /// <summary>
        /// DeclareNamespace
        /// </summary>
        /// <param name="Prefix">Prefix</param>
        /// <param name="URI">URI</param>
        void DeclareNamespace([In] string Prefix, [In] string URI);

        /// <summary>
        /// FindNamespaceURI
        /// </summary>
        /// <param name="TagOrPrefix">TagOrPrefix</param>
        /// <returns>string</returns>
        string FindNamespaceURI([In] string TagOrPrefix);

        /// <summary>
        /// FindNamespaceDecl
        /// </summary>
        /// <param name="NamespaceURI">NamespaceURI</param>
        /// <returns>IXMLNode</returns>
        IXMLNode FindNamespaceDecl([In] string NamespaceURI);

        /// <summary>
        /// GetAttributeNS
        /// </summary>
        /// <param name="AttrName">AttrName Item</param>
        /// <param name="NamespaceURI">NamespaceURI</param>
        /// <returns>string</returns>
        [return: OleVariant]
		object GetAttributeNS([In] string AttrName, [In] string NamespaceURI);

        /// <summary>
        /// HasAttribute
        /// </summary>
        /// <param name="Name">Name</param>
        /// <returns>bool</returns>
        bool HasAttribute([In] string Name);

        /// <summary>
        /// HasAttribute
        /// </summary>
        /// <param name="Name">Name</param>
        /// <param name="NamespaceURI">NamespaceURI</param>
        /// <returns>bool</returns>
        bool HasAttribute([In] string Name,
                          [In] string NamespaceURI); 

        /// <summary>
        /// NextSibling
        /// </summary>
        /// <returns>IXMLNode</returns>
        IXMLNode NextSibling();

        /// <summary>
        /// Normalize
        /// </summary>
        void Normalize();

        /// <summary>
        /// PreviousSibling
        /// </summary>
        /// <returns>IXMLNode</returns>
        IXMLNode PreviousSibling();

        /// <summary>
        /// Resync
        /// </summary>
        void Resync();

        /// <summary>
        /// SetAttributeNS
        /// </summary>
        /// <param name="AttrName">AttrName</param>
        /// <param name="NamespaceURI">NamespaceURI</param>
        /// <param name="Value">Value</param>
        void SetAttributeNS([In] string AttrName,
                            [In] string NamespaceURI,
                            [In] 
							[OleVariant] 
							object Value);

        /// <summary>
        /// TransformNode
        /// </summary>
        /// <param name="stylesheet">stylesheet-IXMLNode</param>
        /// <param name="output">Type IXMLDocument</param>
		void TransformNode([In] IXMLNode stylesheet, 
                           [In] IXMLDocument output);

        #endregion
    }
}
