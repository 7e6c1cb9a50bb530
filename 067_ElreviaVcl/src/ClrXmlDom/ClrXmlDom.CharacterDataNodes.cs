/*
 * Adapts System.Xml DOM objects to the IDOM interfaces. TCLRDOMImplementation wraps an
 * XmlImplementation and hands out documents, while each node class wraps the XmlNode given to its
 * constructor. Every node operation appears twice: once as a protected internal method that calls
 * the base class (or, for character data, the wrapped XmlCharacterData), and once as an explicit
 * interface member that calls that method. As a result, calls made through an interface and calls
 * made from inside the assembly end up in the same code. TCLRDOMComment reaches
 * TCLRDOMCharacterData's string operations through these forwards. Every class's static
 * constructor first runs the class constructor of Unit.
 */
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.XmlDom;
using Elrevia.Delphi.System;
using System.Xml;
using Elrevia.Delphi;
// Elrevia.Vcl.ClrXmlDom.TCLRDOMImplementation
namespace Elrevia.Vcl.ClrXmlDom
{
	/// <summary>
	/// Entry point for creating DOM documents on top of System.Xml; it also answers feature queries
	/// through the wrapped XmlImplementation.
	/// </summary>
	public class TCLRDOMImplementation : TCLRDOMInterface, IDOMImplementation
	{
		/// <summary>
		/// The runtime runs a type's class constructor at most once, so every class in this file
		/// can request Unit's initialisation without repeating it.
		/// </summary>
		static TCLRDOMImplementation()
		{
			//This is to ensure that this unit gets initialized before the TCLRDOMImplementation class is used
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		/// <summary>
		/// May be null when the constructor was given null; hasFeature fills it in on first use,
		/// and CLRDOMImpl returns whatever is stored at that moment.
		/// </summary>
		internal XmlImplementation FCLRDOMImpl;
		/// <summary>
		/// Lazily creates an XmlImplementation if none is held, then asks it whether the named
		/// feature and version are supported.
		/// </summary>
		protected internal WordBool hasFeature([System.Runtime.InteropServices.In] string feature, [System.Runtime.InteropServices.In] string version)
		{
			if ((System.Object)FCLRDOMImpl == null)
			{
				FCLRDOMImpl = new XmlImplementation();
			}
			// The bool is turned into a WordBool by negating 1 or 0: a supported feature gives
			// -(1) = -1, which sets every bit, and an unsupported one gives 0.
			return (WordBool)(-(FCLRDOMImpl.HasFeature(feature, version) ? 1 : 0));
		}
		/// <summary>
		/// Interface callers arrive here and share the lazy-creation path of the protected method.
		/// </summary>
		WordBool IDOMImplementation.hasFeature(System.String feature, System.String version)
		{
			return hasFeature(feature, version);
		}
		
		/// <summary>
		/// Reports through DOMVendorNotSupported, with this vendor's name, that document types
		/// cannot be created here.
		/// </summary>
		protected internal IDOMDocumentType createDocumentType([System.Runtime.InteropServices.In] string qualifiedName, [System.Runtime.InteropServices.In] string publicId, [System.Runtime.InteropServices.In] string systemId)
		{
			Elrevia.Vcl.XmlDom.Unit.DOMVendorNotSupported("createDocumentType", "CLRXML");
			//To make the compiler happy:
			IDOMDocumentType result = null;
			// The null result is reached only if DOMVendorNotSupported returns normally.
			return result;
		}
		IDOMDocumentType IDOMImplementation.createDocumentType(System.String qualifiedName, System.String publicId, System.String systemId)
		{
			return createDocumentType(qualifiedName, publicId, systemId);
		}
		
		/// <summary>
		/// Builds a new, empty XmlDocument for every call and wraps it in a TCLRDOMDocument, so two
		/// calls never share a document.
		/// </summary>
		protected internal IDOMDocument createDocument([System.Runtime.InteropServices.In] string namespaceURI, [System.Runtime.InteropServices.In] string qualifiedName, IDOMDocumentType doctype)
		{
			return new TCLRDOMDocument(new System.Xml.XmlDocument()) as IDOMDocument;
		}
		/// <summary>
		/// Interface entry point that routes to the protected createDocument.
		/// </summary>
		IDOMDocument IDOMImplementation.createDocument(System.String namespaceURI, System.String qualifiedName, IDOMDocumentType doctype)
		{
			return createDocument(namespaceURI, qualifiedName, doctype);
		}
		/// <summary>
		/// Stores the given XmlImplementation as is; a null value is accepted and replaced later by
		/// hasFeature.
		/// </summary>
		public TCLRDOMImplementation(System.Xml.XmlImplementation DOMImpl) : base()
		{
			FCLRDOMImpl = DOMImpl;
		}
		/// <summary>
		/// Hidden from designers; exposes the underlying System.Xml implementation to code that
		/// needs to work with it directly.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public System.Xml.XmlImplementation CLRDOMImpl
		{
			get
			{
				return FCLRDOMImpl;
			}
			
		}
	}
	
}
// Elrevia.Vcl.ClrXmlDom.TCLRDOMDocumentFragment
namespace Elrevia.Vcl.ClrXmlDom
{
	/// <summary>
	/// Wraps a document-fragment XmlNode; every member forwards to TCLRDOMNode.
	/// </summary>
	public class TCLRDOMDocumentFragment : TCLRDOMNode, IDOMDocumentFragment, IDOMNode
	{
		static TCLRDOMDocumentFragment()
		{
			//This is to ensure that this unit gets initialized before the TCLRDOMDocumentFragment class is used
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		/// <summary>
		/// The node is passed to TCLRDOMNode unchanged; this constructor adds no check of its own
		/// on the node's kind.
		/// </summary>
		public TCLRDOMDocumentFragment(XmlNode ANode) : base(ANode)
		{
		}
		/// <summary>
		/// The accessors from here on return whatever TCLRDOMNode computes from the wrapped node.
		/// </summary>
		protected internal System.String get_nodeName()
		{
			return base.get_nodeName();
		}
		
		protected internal System.String get_nodeValue()
		{
			return base.get_nodeValue();
		}
		
		protected internal void set_nodeValue(System.String value)
		{
			base.set_nodeValue(value);
		}
		
		protected internal System.UInt16 get_nodeType()
		{
			return base.get_nodeType();
		}
		
		protected internal IDOMNode get_parentNode()
		{
			return base.get_parentNode();
		}
		
		protected internal IDOMNodeList get_childNodes()
		{
			return base.get_childNodes();
		}
		
		protected internal IDOMNode get_firstChild()
		{
			return base.get_firstChild();
		}
		
		protected internal IDOMNode get_lastChild()
		{
			return base.get_lastChild();
		}
		
		protected internal IDOMNode get_previousSibling()
		{
			return base.get_previousSibling();
		}
		
		protected internal IDOMNode get_nextSibling()
		{
			return base.get_nextSibling();
		}
		
		protected internal IDOMNamedNodeMap get_attributes()
		{
			return base.get_attributes();
		}
		
		protected internal IDOMDocument get_ownerDocument()
		{
			return base.get_ownerDocument();
		}
		
		protected internal System.String get_namespaceURI()
		{
			return base.get_namespaceURI();
		}
		
		protected internal System.String get_prefix()
		{
			return base.get_prefix();
		}
		
		protected internal System.String get_localName()
		{
			return base.get_localName();
		}
		
		/// <summary>
		/// Tree-editing calls pass the IDOMNode arguments straight to TCLRDOMNode, which decides
		/// how to reach the underlying XmlNode objects.
		/// </summary>
		protected internal IDOMNode insertBefore([System.Runtime.InteropServices.In] IDOMNode newChild, [System.Runtime.InteropServices.In] IDOMNode refChild)
		{
			return base.insertBefore(newChild, refChild);
		}
		
		/// <summary>
		/// Explicit IDOMNode members like this one route interface calls to the protected methods
		/// above rather than to TCLRDOMNode directly.
		/// </summary>
		IDOMNode IDOMNode.insertBefore(IDOMNode newChild, IDOMNode refChild)
		{
			return insertBefore(newChild, refChild);
		}
		
		protected internal IDOMNode replaceChild([System.Runtime.InteropServices.In] IDOMNode newChild, [System.Runtime.InteropServices.In] IDOMNode oldChild)
		{
			return base.replaceChild(newChild, oldChild);
		}
		
		IDOMNode IDOMNode.replaceChild(IDOMNode newChild, IDOMNode oldChild)
		{
			return replaceChild(newChild, oldChild);
		}
		
		protected internal IDOMNode removeChild([System.Runtime.InteropServices.In] IDOMNode childNode)
		{
			return base.removeChild(childNode);
		}
		
		IDOMNode IDOMNode.removeChild(IDOMNode childNode)
		{
			return removeChild(childNode);
		}
		
		protected internal IDOMNode appendChild([System.Runtime.InteropServices.In] IDOMNode newChild)
		{
			return base.appendChild(newChild);
		}
		
		IDOMNode IDOMNode.appendChild(IDOMNode newChild)
		{
			return appendChild(newChild);
		}
		
		protected internal WordBool hasChildNodes()
		{
			return base.hasChildNodes();
		}
		
		WordBool IDOMNode.hasChildNodes()
		{
			return hasChildNodes();
		}
		
		/// <summary>
		/// The WordBool flag is handed on unchanged, so the base class decides how deep and shallow
		/// copies differ.
		/// </summary>
		protected internal IDOMNode cloneNode(WordBool deep)
		{
			return base.cloneNode(deep);
		}
		
		IDOMNode IDOMNode.cloneNode(WordBool deep)
		{
			return cloneNode(deep);
		}
		
		protected internal void normalize()
		{
			base.normalize();
		}
		
		void IDOMNode.normalize()
		{
			normalize();
		}
		
		/// <summary>
		/// Feature queries on a fragment are answered by TCLRDOMNode, not by
		/// TCLRDOMImplementation.hasFeature.
		/// </summary>
		protected internal WordBool supports([System.Runtime.InteropServices.In] System.String feature, [System.Runtime.InteropServices.In] System.String version)
		{
			return base.supports(feature, version);
		}
		
		WordBool IDOMNode.supports(System.String feature, System.String version)
		{
			return supports(feature, version);
		}
	}
	
}
// Elrevia.Vcl.ClrXmlDom.TCLRDOMComment
namespace Elrevia.Vcl.ClrXmlDom
{
	/// <summary>
	/// Wraps a comment node; its character-data members go to TCLRDOMCharacterData, and its node
	/// members go further up to TCLRDOMNode.
	/// </summary>
	public class TCLRDOMComment : TCLRDOMCharacterData, IDOMComment, IDOMNode, IDOMCharacterData
	{
		static TCLRDOMComment()
		{
			//This is to ensure that this unit gets initialized before the TCLRDOMComment class is used
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		/// <summary>
		/// Any XmlNode is accepted; the cast to XmlCharacterData happens only later, on the first
		/// string operation.
		/// </summary>
		public TCLRDOMComment(XmlNode ANode) : base(ANode)
		{
		}
		/// <summary>
		/// Reads and writes of the comment text end in TCLRDOMCharacterData, which uses the Data
		/// property of the wrapped XmlCharacterData.
		/// </summary>
		protected internal System.String get_data()
		{
			return base.get_data();
		}
		
		protected internal void set_data([System.Runtime.InteropServices.In] System.String data)
		{
			base.set_data(data);
		}
		
		protected internal System.Int32 get_length()
		{
			return base.get_length();
		}
		
		/// <summary>
		/// Offsets and counts are checked by XmlCharacterData.Substring, reached through
		/// TCLRDOMCharacterData.
		/// </summary>
		protected internal System.String substringData(System.Int32 offset, System.Int32 count)
		{
			return base.substringData(offset, count);
		}
		
		/// <summary>
		/// The IDOMCharacterData members on this class map interface calls onto the protected
		/// forwards, so a comment and plain character data behave the same.
		/// </summary>
		System.String IDOMCharacterData.substringData(System.Int32 offset, System.Int32 count)
		{
			return substringData(offset, count);
		}
		
		protected internal void appendData([System.Runtime.InteropServices.In] System.String data)
		{
			base.appendData(data);
		}
		
		void IDOMCharacterData.appendData(System.String data)
		{
			appendData(data);
		}
		
		protected internal void insertData(System.Int32 offset, [System.Runtime.InteropServices.In] System.String data)
		{
			base.insertData(offset, data);
		}
		
		void IDOMCharacterData.insertData(System.Int32 offset, System.String data)
		{
			insertData(offset, data);
		}
		
		protected internal void deleteData(System.Int32 offset, System.Int32 count)
		{
			base.deleteData(offset, count);
		}
		
		void IDOMCharacterData.deleteData(System.Int32 offset, System.Int32 count)
		{
			deleteData(offset, count);
		}
		
		protected internal void replaceData(System.Int32 offset, System.Int32 count, [System.Runtime.InteropServices.In] System.String data)
		{
			base.replaceData(offset, count, data);
		}
		
		void IDOMCharacterData.replaceData(System.Int32 offset, System.Int32 count, System.String data)
		{
			replaceData(offset, count, data);
		}
		
		/// <summary>
		/// The generic node members below carry nothing specific to comments; they pass straight
		/// through the base chain.
		/// </summary>
		protected internal System.String get_nodeName()
		{
			return base.get_nodeName();
		}
		
		protected internal System.String get_nodeValue()
		{
			return base.get_nodeValue();
		}
		
		protected internal void set_nodeValue(System.String value)
		{
			base.set_nodeValue(value);
		}
		
		protected internal System.UInt16 get_nodeType()
		{
			return base.get_nodeType();
		}
		
		protected internal IDOMNode get_parentNode()
		{
			return base.get_parentNode();
		}
		
		protected internal IDOMNodeList get_childNodes()
		{
			return base.get_childNodes();
		}
		
		protected internal IDOMNode get_firstChild()
		{
			return base.get_firstChild();
		}
		
		protected internal IDOMNode get_lastChild()
		{
			return base.get_lastChild();
		}
		
		protected internal IDOMNode get_previousSibling()
		{
			return base.get_previousSibling();
		}
		
		protected internal IDOMNode get_nextSibling()
		{
			return base.get_nextSibling();
		}
		
		protected internal IDOMNamedNodeMap get_attributes()
		{
			return base.get_attributes();
		}
		
		protected internal IDOMDocument get_ownerDocument()
		{
			return base.get_ownerDocument();
		}
		
		protected internal System.String get_namespaceURI()
		{
			return base.get_namespaceURI();
		}
		
		protected internal System.String get_prefix()
		{
			return base.get_prefix();
		}
		
		protected internal System.String get_localName()
		{
			return base.get_localName();
		}
		
		protected internal IDOMNode insertBefore([System.Runtime.InteropServices.In] IDOMNode newChild, [System.Runtime.InteropServices.In] IDOMNode refChild)
		{
			return base.insertBefore(newChild, refChild);
		}
		
		IDOMNode IDOMNode.insertBefore(IDOMNode newChild, IDOMNode refChild)
		{
			return insertBefore(newChild, refChild);
		}
		
		protected internal IDOMNode replaceChild([System.Runtime.InteropServices.In] IDOMNode newChild, [System.Runtime.InteropServices.In] IDOMNode oldChild)
		{
			return base.replaceChild(newChild, oldChild);
		}
		
		IDOMNode IDOMNode.replaceChild(IDOMNode newChild, IDOMNode oldChild)
		{
			return replaceChild(newChild, oldChild);
		}
		
		protected internal IDOMNode removeChild([System.Runtime.InteropServices.In] IDOMNode childNode)
		{
			return base.removeChild(childNode);
		}
		
		IDOMNode IDOMNode.removeChild(IDOMNode childNode)
		{
			return removeChild(childNode);
		}
		
		protected internal IDOMNode appendChild([System.Runtime.InteropServices.In] IDOMNode newChild)
		{
			return base.appendChild(newChild);
		}
		
		IDOMNode IDOMNode.appendChild(IDOMNode newChild)
		{
			return appendChild(newChild);
		}
		
		protected internal WordBool hasChildNodes()
		{
			return base.hasChildNodes();
		}
		
		WordBool IDOMNode.hasChildNodes()
		{
			return hasChildNodes();
		}
		
		protected internal IDOMNode cloneNode(WordBool deep)
		{
			return base.cloneNode(deep);
		}
		
		IDOMNode IDOMNode.cloneNode(WordBool deep)
		{
			return cloneNode(deep);
		}
		
		protected internal void normalize()
		{
			base.normalize();
		}
		
		void IDOMNode.normalize()
		{
			normalize();
		}
		
		protected internal WordBool supports([System.Runtime.InteropServices.In] System.String feature, [System.Runtime.InteropServices.In] System.String version)
		{
			return base.supports(feature, version);
		}
		
		WordBool IDOMNode.supports(System.String feature, System.String version)
		{
			return supports(feature, version);
		}
	}
	
}
// Elrevia.Vcl.ClrXmlDom.TCLRDOMCharacterData
namespace Elrevia.Vcl.ClrXmlDom
{
	/// <summary>
	/// Base for nodes holding text; it turns the IDOMCharacterData operations into calls on the
	/// wrapped XmlCharacterData.
	/// </summary>
	public class TCLRDOMCharacterData : TCLRDOMNode, IDOMCharacterData, IDOMNode
	{
		/// <summary>
		/// Hides the base member of the same name and casts the wrapped node; if the node is not
		/// XmlCharacterData, the cast throws InvalidCastException at this point.
		/// </summary>
		internal new XmlCharacterData FCLRNode()
		{
			return (XmlCharacterData)CLRNode;
		}
		/// <summary>
		/// Hidden from designers; each read performs the cast again, so no typed reference is
		/// cached.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public XmlCharacterData CLRCharacterData
		{
			get
			{
				return FCLRNode();
			}
			
		}
		/// <summary>
		/// Because derived classes call this type's members, Unit is initialised before they run,
		/// even when they are used first.
		/// </summary>
		static TCLRDOMCharacterData()
		{
			//This is to ensure that this unit gets initialized before the TCLRDOMCharacterData class is used
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		/// <summary>
		/// Any XmlNode is accepted here; a non-text node fails only when one of the string
		/// operations below casts it.
		/// </summary>
		public TCLRDOMCharacterData(XmlNode ANode) : base(ANode)
		{
		}
		/// <summary>
		/// Returns the whole text value of the wrapped node.
		/// </summary>
		protected internal System.String get_data()
		{
			return CLRCharacterData.Data;
		}
		
		/// <summary>
		/// Replaces the entire text; editing only part of it needs insertData, deleteData or
		/// replaceData.
		/// </summary>
		protected internal void set_data([System.Runtime.InteropServices.In] System.String data)
		{
			CLRCharacterData.Data = data;
		}
		
		/// <summary>
		/// The length is measured in .NET chars, that is UTF-16 code units, so a character outside
		/// the Basic Multilingual Plane counts as 2.
		/// </summary>
		protected internal System.Int32 get_length()
		{
			return CLRCharacterData.Length;
		}
		
		/// <summary>
		/// Characters are counted from offset, so with data "abcdef", substringData(2, 3) returns
		/// "cde"; if offset + count runs past the end, XmlCharacterData returns the characters up
		/// to the end.
		/// </summary>
		protected internal System.String substringData(System.Int32 offset, System.Int32 count)
		{
			return CLRCharacterData.Substring(offset, count);
		}
		
		System.String IDOMCharacterData.substringData(System.Int32 offset, System.Int32 count)
		{
			return substringData(offset, count);
		}
		
		/// <summary>
		/// Appends the text to the end; an empty string leaves the data as it was.
		/// </summary>
		protected internal void appendData([System.Runtime.InteropServices.In] System.String data)
		{
			CLRCharacterData.AppendData(data);
		}
		
		void IDOMCharacterData.appendData(System.String data)
		{
			appendData(data);
		}
		
		/// <summary>
		/// The text is inserted before position offset, so with data "abc", insertData(1, "X")
		/// gives "aXbc"; offset 0 puts the text at the front and offset = length puts it at the
		/// end.
		/// </summary>
		protected internal void insertData(System.Int32 offset, [System.Runtime.InteropServices.In] System.String data)
		{
			CLRCharacterData.InsertData(offset, data);
		}
		
		void IDOMCharacterData.insertData(System.Int32 offset, System.String data)
		{
			insertData(offset, data);
		}
		
		/// <summary>
		/// Removes count characters starting at offset, so with data "abcdef", deleteData(1, 2)
		/// gives "adef".
		/// </summary>
		protected internal void deleteData(System.Int32 offset, System.Int32 count)
		{
			CLRCharacterData.DeleteData(offset, count);
		}
		
		void IDOMCharacterData.deleteData(System.Int32 offset, System.Int32 count)
		{
			deleteData(offset, count);
		}
		
		/// <summary>
		/// Removes count characters at offset and inserts the new text there, so with data "abcd",
		/// replaceData(1, 2, "Z") gives "aZd".
		/// </summary>
		protected internal void replaceData(System.Int32 offset, System.Int32 count, [System.Runtime.InteropServices.In] System.String data)
		{
			CLRCharacterData.ReplaceData(offset, count, data);
		}
		
		/// <summary>
		/// Interface callers reach the same XmlCharacterData edit as internal callers, through the
		/// protected method.
		/// </summary>
		void IDOMCharacterData.replaceData(System.Int32 offset, System.Int32 count, System.String data)
		{
			replaceData(offset, count, data);
		}
		
		/// <summary>
		/// The node members from here on use only TCLRDOMNode behaviour and add nothing specific to
		/// character data.
		/// </summary>
		protected internal System.String get_nodeName()
		{
			return base.get_nodeName();
		}
		
		protected internal System.String get_nodeValue()
		{
			return base.get_nodeValue();
		}
		
		protected internal void set_nodeValue(System.String value)
		{
			base.set_nodeValue(value);
		}
		
		protected internal System.UInt16 get_nodeType()
		{
			return base.get_nodeType();
		}
		
		protected internal IDOMNode get_parentNode()
		{
			return base.get_parentNode();
		}
		
		protected internal IDOMNodeList get_childNodes()
		{
			return base.get_childNodes();
		}
		
		protected internal IDOMNode get_firstChild()
		{
			return base.get_firstChild();
		}
		
		protected internal IDOMNode get_lastChild()
		{
			return base.get_lastChild();
		}
		
		protected internal IDOMNode get_previousSibling()
		{
			return base.get_previousSibling();
		}
		
		protected internal IDOMNode get_nextSibling()
		{
			return base.get_nextSibling();
		}
		
		protected internal IDOMNamedNodeMap get_attributes()
		{
			return base.get_attributes();
		}
		
		protected internal IDOMDocument get_ownerDocument()
		{
			return base.get_ownerDocument();
		}
		
		protected internal System.String get_namespaceURI()
		{
			return base.get_namespaceURI();
		}
		
		protected internal System.String get_prefix()
		{
			return base.get_prefix();
		}
		
		protected internal System.String get_localName()
		{
			return base.get_localName();
		}
		
		/// <summary>
		/// Child-editing requests on a text node are passed to TCLRDOMNode unchanged; whether they
		/// succeed depends on the base class and System.Xml.
		/// </summary>
		protected internal IDOMNode insertBefore([System.Runtime.InteropServices.In] IDOMNode newChild, [System.Runtime.InteropServices.In] IDOMNode refChild)
		{
			return base.insertBefore(newChild, refChild);
		}
		
		IDOMNode IDOMNode.insertBefore(IDOMNode newChild, IDOMNode refChild)
		{
			return insertBefore(newChild, refChild);
		}
		
		protected internal IDOMNode replaceChild([System.Runtime.InteropServices.In] IDOMNode newChild, [System.Runtime.InteropServices.In] IDOMNode oldChild)
		{
			return base.replaceChild(newChild, oldChild);
		}
		
		IDOMNode IDOMNode.replaceChild(IDOMNode newChild, IDOMNode oldChild)
		{
			return replaceChild(newChild, oldChild);
		}
		
		protected internal IDOMNode removeChild([System.Runtime.InteropServices.In] IDOMNode childNode)
		{
			return base.removeChild(childNode);
		}
		
		IDOMNode IDOMNode.removeChild(IDOMNode childNode)
		{
			return removeChild(childNode);
		}
		
		protected internal IDOMNode appendChild([System.Runtime.InteropServices.In] IDOMNode newChild)
		{
			return base.appendChild(newChild);
		}
		
		IDOMNode IDOMNode.appendChild(IDOMNode newChild)
		{
			return appendChild(newChild);
		}
		
		protected internal WordBool hasChildNodes()
		{
			return base.hasChildNodes();
		}
		
		WordBool IDOMNode.hasChildNodes()
		{
			return hasChildNodes();
		}
		
		/// <summary>
		/// Cloning is left to TCLRDOMNode, so the type of the wrapper returned for the copy is
		/// decided there.
		/// </summary>
		protected internal IDOMNode cloneNode(WordBool deep)
		{
			return base.cloneNode(deep);
		}
		
		IDOMNode IDOMNode.cloneNode(WordBool deep)
		{
			return cloneNode(deep);
		}
		
		protected internal void normalize()
		{
			base.normalize();
		}
		
		void IDOMNode.normalize()
		{
			normalize();
		}
		
		/// <summary>
		/// Feature support for character data is answered by the base class, just as it is for
		/// other nodes.
		/// </summary>
		protected internal WordBool supports([System.Runtime.InteropServices.In] System.String feature, [System.Runtime.InteropServices.In] System.String version)
		{
			return base.supports(feature, version);
		}
		
		WordBool IDOMNode.supports(System.String feature, System.String version)
		{
			return supports(feature, version);
		}
	}
	
}
// Elrevia.Vcl.ClrXmlDom.TCLRDOMCDATASection
namespace Elrevia.Vcl.ClrXmlDom
{
	/// <summary>
	/// Wraps a CDATA section on top of TCLRDOMText; every member forwards to the base chain and
	/// adds nothing of its own.
	/// </summary>
	public class TCLRDOMCDATASection : TCLRDOMText, IDOMCDATASection, IDOMCharacterData, IDOMNode, IDOMText
	{
		static TCLRDOMCDATASection()
		{
			//This is to ensure that this unit gets initialized before the TCLRDOMCDATASection class is used
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		/// <summary>
		/// The XmlNode is handed to TCLRDOMText; no check in this class ties it to a CDATA section.
		/// </summary>
		public TCLRDOMCDATASection(XmlNode ANode) : base(ANode)
		{
		}
		/// <summary>
		/// Splitting is done entirely by TCLRDOMText; the offset is passed on unchanged.
		/// </summary>
		protected internal IDOMText splitText(System.Int32 offset)
		{
			return base.splitText(offset);
		}
		
		/// <summary>
		/// Routes IDOMText calls through the protected splitText so both entry points share the
		/// base behaviour.
		/// </summary>
		IDOMText IDOMText.splitText(System.Int32 offset)
		{
			return splitText(offset);
		}
		
		/// <summary>
		/// The generic node members below return what the base chain computes from the wrapped
		/// node.
		/// </summary>
		protected internal System.String get_nodeName()
		{
			return base.get_nodeName();
		}
		
		protected internal System.String get_nodeValue()
		{
			return base.get_nodeValue();
		}
		
		protected internal void set_nodeValue(System.String value)
		{
			base.set_nodeValue(value);
		}
		
		protected internal System.UInt16 get_nodeType()
		{
			return base.get_nodeType();
		}
		
		protected internal IDOMNode get_parentNode()
		{
			return base.get_parentNode();
		}
		
		protected internal IDOMNodeList get_childNodes()
		{
			return base.get_childNodes();
		}
		
		protected internal IDOMNode get_firstChild()
		{
			return base.get_firstChild();
		}
		
		protected internal IDOMNode get_lastChild()
		{
			return base.get_lastChild();
		}
		
		protected internal IDOMNode get_previousSibling()
		{
			return base.get_previousSibling();
		}
		
		protected internal IDOMNode get_nextSibling()
		{
			return base.get_nextSibling();
		}
		
		protected internal IDOMNamedNodeMap get_attributes()
		{
			return base.get_attributes();
		}
		
		protected internal IDOMDocument get_ownerDocument()
		{
			return base.get_ownerDocument();
		}
		
		protected internal System.String get_namespaceURI()
		{
			return base.get_namespaceURI();
		}
		
		protected internal System.String get_prefix()
		{
			return base.get_prefix();
		}
		
		protected internal System.String get_localName()
		{
			return base.get_localName();
		}
		
		protected internal IDOMNode insertBefore([System.Runtime.InteropServices.In] IDOMNode newChild, [System.Runtime.InteropServices.In] IDOMNode refChild)
		{
			return base.insertBefore(newChild, refChild);
		}
		
		IDOMNode IDOMNode.insertBefore(IDOMNode newChild, IDOMNode refChild)
		{
			return insertBefore(newChild, refChild);
		}
		
		protected internal IDOMNode replaceChild([System.Runtime.InteropServices.In] IDOMNode newChild, [System.Runtime.InteropServices.In] IDOMNode oldChild)
		{
			return base.replaceChild(newChild, oldChild);
		}
		
		IDOMNode IDOMNode.replaceChild(IDOMNode newChild, IDOMNode oldChild)
		{
			return replaceChild(newChild, oldChild);
		}
		
		protected internal IDOMNode removeChild([System.Runtime.InteropServices.In] IDOMNode childNode)
		{
			return base.removeChild(childNode);
		}
		
		IDOMNode IDOMNode.removeChild(IDOMNode childNode)
		{
			return removeChild(childNode);
		}
		
		protected internal IDOMNode appendChild([System.Runtime.InteropServices.In] IDOMNode newChild)
		{
			return base.appendChild(newChild);
		}
		
		IDOMNode IDOMNode.appendChild(IDOMNode newChild)
		{
			return appendChild(newChild);
		}
		
		protected internal WordBool hasChildNodes()
		{
			return base.hasChildNodes();
		}
		
		WordBool IDOMNode.hasChildNodes()
		{
			return hasChildNodes();
		}
		
		/// <summary>
		/// Deep and shallow copies are produced by the base chain, with the WordBool flag passed
		/// through.
		/// </summary>
		protected internal IDOMNode cloneNode(WordBool deep)
		{
			return base.cloneNode(deep);
		}
		
		IDOMNode IDOMNode.cloneNode(WordBool deep)
		{
			return cloneNode(deep);
		}
		
		protected internal void normalize()
		{
			base.normalize();
		}
		
		void IDOMNode.normalize()
		{
			normalize();
		}
		
		protected internal WordBool supports([System.Runtime.InteropServices.In] System.String feature, [System.Runtime.InteropServices.In] System.String version)
		{
			return base.supports(feature, version);
		}
		
		WordBool IDOMNode.supports(System.String feature, System.String version)
		{
			return supports(feature, version);
		}
		
		/// <summary>
		/// Text access for a CDATA section goes through TCLRDOMText; the offsets and counts given
		/// to the methods below are passed on unchanged.
		/// </summary>
		protected internal System.String get_data()
		{
			return base.get_data();
		}
		
		protected internal void set_data([System.Runtime.InteropServices.In] System.String data)
		{
			base.set_data(data);
		}
		
		protected internal System.Int32 get_length()
		{
			return base.get_length();
		}
		
		protected internal System.String substringData(System.Int32 offset, System.Int32 count)
		{
			return base.substringData(offset, count);
		}
		
		System.String IDOMCharacterData.substringData(System.Int32 offset, System.Int32 count)
		{
			return substringData(offset, count);
		}
		
		protected internal void appendData([System.Runtime.InteropServices.In] System.String data)
		{
			base.appendData(data);
		}
		
		void IDOMCharacterData.appendData(System.String data)
		{
			appendData(data);
		}
		
		protected internal void insertData(System.Int32 offset, [System.Runtime.InteropServices.In] System.String data)
		{
			base.insertData(offset, data);
		}
		
		void IDOMCharacterData.insertData(System.Int32 offset, System.String data)
		{
			insertData(offset, data);
		}
		
		protected internal void deleteData(System.Int32 offset, System.Int32 count)
		{
			base.deleteData(offset, count);
		}
		
		void IDOMCharacterData.deleteData(System.Int32 offset, System.Int32 count)
		{
			deleteData(offset, count);
		}
		
		/// <summary>
		/// The replace request reaches the base chain with its offset, count and text unchanged.
		/// </summary>
		protected internal void replaceData(System.Int32 offset, System.Int32 count, [System.Runtime.InteropServices.In] System.String data)
		{
			base.replaceData(offset, count, data);
		}
		
		void IDOMCharacterData.replaceData(System.Int32 offset, System.Int32 count, System.String data)
		{
			replaceData(offset, count, data);
		}
	}
	
}
