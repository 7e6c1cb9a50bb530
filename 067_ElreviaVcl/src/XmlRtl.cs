/*
 * Declares the contracts for a tree of XML nodes: the node interface, its option and node-kind
 * enumerations, change and notification delegates, and two schema-enumeration interfaces built on
 * top of it. The interfaces that carry a Guid attribute have a fixed identity for COM interop.
 * IXMLNode links nodes to one another through its ParentNode, ChildNodes, AttributeNodes and
 * OwnerDocument properties. IXMLEnumeration and IXMLEnumerationCollection extend that node
 * contract.
 */
namespace Elrevia.Vcl {
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Xml.Schema;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    
    
    /// <summary>
    /// Every property here is marked Browsable(false), so designers and property grids do not show
    /// it.
    /// </summary>
    [Guid("395950C0-7E5D-11D4-83DA-00C04F60B2DD")]
    [TUnitName("Elrevia.Vcl.XmlIntf")]
    public interface IXMLNode {
        
        /// <summary>
        /// IndexOrName is typed as object so that one method can take either a position or a tag
        /// name, and it returns a variant value.
        /// </summary>
        [return: OleVariant()]
        object GetChildValue([In()] [OleVariant] object IndexOrName);
        
        void SetChildValue([In()] [OleVariant] object IndexOrName, [In()] [OleVariant] object Value);
        
        /// <summary>
        /// Index carries -1 as its DefaultParameterValue metadata, so callers that honour that
        /// metadata may leave it out.
        /// </summary>
        IXMLNode AddChild([In()] string TagName, [DefaultParameterValue(-1)] int Index);
        
        /// <summary>
        /// This overload adds a namespace URI and a GenPrefix flag, which defaults to false. Index
        /// again defaults to -1.
        /// </summary>
        IXMLNode AddChild([In()] string TagName, [In()] string NamespaceURI, [DefaultParameterValue(false)] bool GenPrefix, [DefaultParameterValue(-1)] int Index);
        
        IXMLNode CloneNode(bool Deep);
        
        void DeclareNamespace([In()] string Prefix, [In()] string URI);
        
        string FindNamespaceURI([In()] string TagOrPrefix);
        
        IXMLNode FindNamespaceDecl([In()] string NamespaceURI);
        
        [return: OleVariant()]
        object GetAttributeNS([In()] string AttrName, [In()] string NamespaceURI);
        
        bool HasAttribute([In()] string Name);
        
        /// <summary>
        /// This overload differs from the one above only by the extra namespace argument, so a call
        /// with one string picks the name-only form.
        /// </summary>
        bool HasAttribute([In()] string Name, [In()] string NamespaceURI);
        
        IXMLNode NextSibling();
        
        void Normalize();
        
        IXMLNode PreviousSibling();
        
        void Resync();
        
        void SetAttributeNS([In()] string AttrName, [In()] string NamespaceURI, [In()] [OleVariant] object Value);
        
        void TransformNode([In()] IXMLNode stylesheet, [In()] IXMLDocument output);
        
        /// <summary>
        /// IndexerName makes this compile to an indexed property called Attributes. C# code still
        /// reaches it as node["name"].
        /// </summary>
        [Browsable(false)]
        [IndexerName("Attributes")]
        object this[[In()] string AttrName] {
            [return: OleVariant()]
            get;
            [param: In()]
            [param: OleVariant()]
            set;
        }
        
        [Browsable(false)]
        IXMLNodeList AttributeNodes {
            get;
        }
        
        [Browsable(false)]
        IXMLNodeList ChildNodes {
            get;
        }
        
        [Browsable(false)]
        IXMLNodeCollection Collection {
            get;
        }
        
        [Browsable(false)]
        IDOMNode DOMNode {
            get;
        }
        
        /// <summary>
        /// NodeValue is read and written as an OLE variant through the same attribute pair used on
        /// GetChildValue.
        /// </summary>
        [OleVariant()]
        [Browsable(false)]
        object NodeValue {
            [return: OleVariant()]
            get;
            [param: In()]
            [param: OleVariant()]
            set;
        }
        
        [Browsable(false)]
        IXMLDocument OwnerDocument {
            get;
        }
        
        [Browsable(false)]
        IXMLNode ParentNode {
            get;
        }
        
        /// <summary>
        /// ReadOnly is the only flag on this interface that has a setter. HasChildNodes and
        /// IsTextElement are get-only.
        /// </summary>
        [Browsable(false)]
        bool ReadOnly {
            get;
            [param: In()]
            set;
        }
        
        [Browsable(false)]
        string Text {
            get;
            [param: In()]
            set;
        }
        
        [Browsable(false)]
        string XML {
            get;
        }
        
        [Browsable(false)]
        bool HasChildNodes {
            get;
        }
        
        [Browsable(false)]
        bool IsTextElement {
            get;
        }
        
        [Browsable(false)]
        string LocalName {
            get;
        }

        [Browsable(false)]
        string NamespaceURI {
            get;
        }

        [Browsable(false)]
        string NodeName {
            get;
        }

        [Browsable(false)]
        TNodeType NodeType {
            get;
        }

        [Browsable(false)]
        string Prefix {
            get;
        }
    }
    
    [TUnitName("Elrevia.Vcl.XmlIntf")]
    public enum TNodeType : byte {
        
        ntReserved = 0,
        
        ntElement = 1,
        
        ntAttribute = 2,
        
        ntText = 3,
        
        ntCData = 4,
        
        ntEntityRef = 5,
        
        ntEntity = 6,
        
        ntProcessingInstr = 7,
        
        ntComment = 8,
        
        ntDocument = 9,
        
        ntDocType = 10,
        
        ntDocFragment = 11,
        
        ntNotation = 12,
    }
    
    [TUnitName("Elrevia.Vcl.XmlIntf")]
    public enum TXMLDocOption : byte {
        
        doNodeAutoCreate = 0,
        
        doNodeAutoIndent = 1,
        
        doAttrNull = 2,
        
        doAutoPrefix = 3,
        
        doNamespaceDecl = 4,
        
        doAutoSave = 5,
    }
    
    [TUnitName("Elrevia.Vcl.XmlIntf")]
    public enum TParseOption : byte {
        
        poResolveExternals = 0,
        
        poValidateOnParse = 1,
        
        poPreserveWhiteSpace = 2,
        
        poAsyncLoad = 3,
    }
    
    [TUnitName("Elrevia.Vcl.XmlDoc")]
    public enum TNodeChange : byte {
        
        ncUpdateValue = 0,
        
        ncInsertChild = 1,
        
        ncRemoveChild = 2,
        
        ncAddAttribute = 3,
        
        ncRemoveAttribute = 4,
    }
    
    [TUnitName("Elrevia.Vcl.XmlDom")]
    public delegate void TAsyncEventHandler(object Sender, int AsyncLoadState);
    
    [TUnitName("Elrevia.Vcl.XmlDoc")]
    public delegate void TNodeChangeEvent(IXMLNode Node, TNodeChange ChangeType);
    
    [TUnitName("Elrevia.Vcl.XmlDoc")]
    public enum TNodeListOperation : byte {
        
        nlInsert = 0,
        
        nlRemove = 1,
        
        nlCreateNode = 2,
    }
    
    [TUnitName("Elrevia.Vcl.XmlDoc")]
    public delegate void TNodeListNotification(TNodeListOperation Operation, ref IXMLNode Node, [OleVariant()] object IndexOrName, bool BeforeOperation);
    
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    [Guid("FBF0F414-AA54-4ADD-BD64-EA15D5AD380E")]
    public interface IXMLEnumeration : IXMLSchemaNode, IXMLNode {
        
        [Variant()]
        [Browsable(false)]
        object Value {
            [return: Variant()]
            get;
            [param: In()]
            [param: Variant()]
            set;
        }
    }
    
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    [Guid("3EB8EB97-1343-40E1-9E85-5E29C4EDD8C4")]
    public interface IXMLEnumerationCollection : IXMLNodeCollection, IXMLNode {
        
        /// <summary>
        /// The new modifier hides the indexer inherited from IXMLNodeCollection so that this one
        /// can return IXMLEnumeration.
        /// </summary>
        [Browsable(false)]
        [IndexerName("Items")]
        new IXMLEnumeration this[int Index] {
            get;
        }
        
        IXMLEnumeration Add([In()] string Value);
        
        /// <summary>
        /// Like the indexer, this hides the base Insert so that it can return the narrower
        /// IXMLEnumeration type.
        /// </summary>
        new IXMLEnumeration Insert(int Index);
    }
}
