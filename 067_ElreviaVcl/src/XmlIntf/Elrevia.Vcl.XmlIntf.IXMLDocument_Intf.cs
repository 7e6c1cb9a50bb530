using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.XmlDom;
using Elrevia.Delphi;

namespace Elrevia.Vcl.XmlIntf
{
    /// <summary>
    /// Interface IXMLDocument
    /// </summary>
    public interface IXMLDocument
    {
        #region Properties

        /// <summary>
        /// Document open
        /// </summary>
        [Browsable(false)]
        bool Active
        {
            // Settable. The getter and the setter are declared separately, so an implementation
            // may run side effects when the value is assigned.
            get;
            [param: In]
            set;
        }

        /// <summary>
        /// Load state
        /// </summary>
        [Browsable(false)]
        int AsyncLoadState
        {
            // Read-only int. It matches the AsyncLoadState argument that TAsyncEventHandler passes
            // to its handlers.
            get;
        }

        /// <summary>
        /// Document elements int
        /// </summary>
        [Browsable(false)]
        IXMLNodeList ChildNodes
        {
            // Read-only. Callers change the children through the returned list, not by assigning a
            // new list.
            get;
        }

        /// <summary>
        /// selects the document's root element
        /// </summary>
        [Browsable(false)]
        IXMLNode DocumentElement
        {
            // Settable, unlike Node. Assigning it replaces the root element rather than adding a
            // second one.
            get;
            [param: In]
            set;
        }

        /// <summary>
        /// Document element
        /// </summary>
        [Browsable(false)]
        IXMLNode Node
        {
            // Read-only. It exposes the document as an IXMLNode, while DOMDocument gives the
            // DOM-level view of the same document.
            get;
        }

        /// <summary>
        /// Interface OleDoc
        /// </summary>
        [Browsable(false)]
        IDOMDocument DOMDocument
        {
            // Settable, so the underlying DOM document can be swapped at run time. The IXMLNode
            // wrappers obtained before the swap may then no longer match it.
            get;
            [param: In]
            set;
        }

        /// <summary>
        /// Encoding otributes
        /// </summary>
        [Browsable(false)]
        string Encoding
        {
            // A plain string property, so no check of the encoding name is made at this level.
            get;
            [param: In]
            set;
        }

        /// <summary>
        /// FileName document
        /// </summary>
        [Browsable(false)]
        string FileName
        {
            get;
            [param: In]
            set;
        }

        /// <summary>
        /// True - document changed
        /// </summary>
        [Browsable(false)]
        bool Modified
        {
            get;
        }

        /// <summary>
        /// Indent
        /// </summary>
        [Browsable(false)]
        string NodeIndentStr
        {
            get;
            [param: In]
            set;
        }

        /// <summary>
        /// TXMLDocOptions
        /// </summary>
        [Browsable(false)]
        TXMLDocOptions Options
        {
            // This is a flag set whose bits are listed in TXMLDocOptions. Combine the values with
            // bitwise OR.
            get;
            [param: In]
            set;
        }

        /// <summary>
        /// Type TParseOptions-[poResolveExternals, poValidateOnParse, poPreserveWhiteSpace, poAsyncLoad]
        /// </summary>
        [Browsable(false)]
        TParseOptions ParseOptions
        {
            // This is a byte flag set with values 1, 2, 4 and 8. For example, poValidateOnParse |
            // poPreserveWhiteSpace gives 6.
            get;
            [param: In]
            set;
        }

        /// <summary>
        /// Schema refference
        /// </summary>
        [Browsable(false)]
        string SchemaRef
        {
            // Read-only. No setter is declared, so the schema reference is only ever obtained from
            // the document.
            get;
        }

        /// <summary>
        /// StandAlone
        /// </summary>
        [Browsable(false)]
        string StandAlone
        {
            get;
            [param: In]
            set;
        }

        /// <summary>
        /// Interface Version version
        /// </summary>
        [Browsable(false)]
        string Version
        {
            get;
            [param: In]
            set;
        }

        /// <summary>
        /// Current document 
        /// </summary>
        [Browsable(false)]
        TStrings XML
        {
            // Exposed as TStrings, a VCL type, rather than a .NET collection. Callers on the .NET
            // side need VCL for .NET to use it.
            get;
            [param: In]
            set;
        }
        #endregion

        #region Methods

        /// <summary>
        /// AddChild
        /// </summary>
        /// <param name="TagName">New Tag</param>
        /// <returns> int element</returns>
        IXMLNode AddChild([In] string TagName);

        /// <summary>
        /// AddChild
        /// </summary>
        /// <param name="TagName">New Tag</param>
        /// <param name="NamespaceURI">Uri name</param>
        /// <returns>int element</returns>
        IXMLNode AddChild([In] string TagName, [In] string NamespaceURI);

        /// <summary>
        /// CreateElement
        /// </summary>
        /// <param name="TagOrData">TagOrData</param>
        /// <param name="NamespaceURI">namespaceURI</param>
        /// <returns>IXMLNode node</returns>
        IXMLNode CreateElement([In] string TagOrData, [In] string NamespaceURI);

        /// <summary>
        /// Method CreateNode
        /// </summary>
        /// <param name="NameOrData">NameOrData</param>
        /// <param name="NodeType">NodeType</param>
        /// <param name="AddlData">AddlData</param>
        /// <returns>IXMLNode</returns>
        IXMLNode CreateNode([In] string NameOrData, 
                          [DefaultParameterValue(TNodeType.ntElement)]
						  TNodeType NodeType, 
                          [In, DefaultParameterValue("")]
						  string AddlData);

        
		/// <summary>
		/// GeneratePrefix
		/// </summary>
		/// <param name="Node">Node</param>
		/// <returns>string</returns>
		string GeneratePrefix([In]IXMLNode Node);

        /// <summary>
        /// IsEmptyDoc
        /// </summary>
        /// <returns>bool</returns>
        bool IsEmptyDoc();

        /// <summary>
        /// LoadFromFile
        /// </summary>
        /// <param name="AFileName">AFileName</param>
        void LoadFromFile([In] string AFileName);

        /// <summary>
        /// LoadFromStream
        /// </summary>
        /// <param name="EncodingType">EncodingType-[xetUnknown,xetUCS_4BE,xetUCS_4LE,xetUCS_4Order2134,
        ///xetUCS_4Order3412,xetUTF_16BE,xetUTF_16LE,xetUTF_8,xetUCS_4Like,xetUTF_16BELike,xetUTF_16LELike,
        ///xetUTF_8Like,xetEBCDICLike]</param>
        /// <param name="Stream">stream</param>
        void LoadFromStream([In] TStream Stream, 
                           [DefaultParameterValue(TXMLEncodingType.xetUnknown)] 
						   TXMLEncodingType EncodingType);

        /// <summary>
        /// LoadFromXML
        /// </summary>
        /// <param name="XML">XML</param>
        void LoadFromXML([In] Elrevia.Delphi.AnsiString XML);

        /// <summary>
        /// LoadFromXML
        /// </summary>
        /// <param name="XML">XML</param>
        void LoadFromXML([In] string XML);

        /// <summary>
        /// Method Refresh
        /// </summary>
        void Refresh();

        /// <summary>
        /// Method Resync
        /// </summary>
        void Resync();

        /// <summary>
        /// Method SaveToFile
        /// </summary>
        /// <param name="AFileName">File name</param>
        void SaveToFile([In] string AFileName);

        /// <summary>
        /// Method SaveToStream
        /// </summary>
        /// <param name="Stream">Stream</param>
        void SaveToStream([In] TStream Stream);

        /// <summary>
        /// Method SaveToXML
        /// </summary>
        /// <param name="XML">XML</param>
        void SaveToXML(ref Elrevia.Delphi.AnsiString XML);

        /// <summary>
        /// Method SaveToXML
        /// </summary>
        /// <param name="XML">XML</param>
        void SaveToXML(ref string XML);

        /// <summary>
        /// Method OnAsyncLoad
        /// </summary>
        /// <param name="Value">TAsyncEventHandler</param>
        void SetOnAsyncLoad([In] TAsyncEventHandler Value);

        #endregion
    }
}
