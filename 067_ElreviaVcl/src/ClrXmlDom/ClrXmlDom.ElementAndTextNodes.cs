/*
 * Adapts System.Xml text, processing-instruction, entity-reference and element nodes to the
 * Elrevia XmlDom interfaces. Each wrapper is built from an XmlNode that the base class keeps and
 * exposes as CLRNode, and typed properties cast that node to the concrete System.Xml class on each
 * use. Most members hide an inherited member with new and return the base result unchanged.
 * Explicit interface implementations route interface calls into those hiding members. Nodes
 * leaving System.Xml are wrapped through Unit.AsDOMNode and narrowed with as, and incoming
 * interface nodes are unwrapped with Unit.FromIDOMNode.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.XmlDom;
using Elrevia.Vcl.Variants;
using System.Xml;
namespace Elrevia.Vcl.ClrXmlDom
{
	/// <summary>
	/// Text-node wrapper. The character-data editing members all forward to TCLRDOMCharacterData,
	/// and only splitText reaches the XmlText directly.
	/// </summary>
	public class TCLRDOMText : TCLRDOMCharacterData, Elrevia.Vcl.XmlDom.IDOMText, Elrevia.Vcl.XmlDom.IDOMNode, Elrevia.Vcl.XmlDom.IDOMCharacterData
	{
		/// <summary>
		/// The node goes to the base constructor unchanged, and this constructor does not check
		/// that it is an XmlText. A node of the wrong kind only surfaces when splitText casts it.
		/// </summary>
		public TCLRDOMText(System.Xml.XmlNode ANode) : base(ANode)
		{
		}
		/// <summary>
		/// Hiding with new instead of overriding means the member chosen depends on the static type
		/// of the reference. Both paths end in the same base method, so the result is the same
		/// either way. The same holds for each pass-through member that follows.
		/// </summary>
		protected internal new string get_data()
		{
			string result;
			result = base.get_data();
			return result;
		}
		protected internal new void set_data([In] string data)
		{
			base.set_data(data);
		}
		protected internal new int get_length()
		{
			int result;
			result = base.get_length();
			return result;
		}
		/// <summary>
		/// Offset and count reach the base unchanged, and no range check happens at this level.
		/// </summary>
		protected internal new string substringData(int offset, int count)
		{
			string result;
			result = base.substringData(offset, count);
			return result;
		}
        /// <summary>
        /// Callers that hold only IDOMCharacterData land here and are sent to the hiding member
        /// above. Typed callers and interface callers therefore share one path.
        /// </summary>
        string IDOMCharacterData.substringData(int offset, int count)
        {
            return this.substringData(offset, count);
        }

		protected internal new void appendData([In] string data)
		{
			base.appendData(data);
		}
        void IDOMCharacterData.appendData(string data)
        {
            this.appendData(data);
        }

		protected internal new void insertData(int offset, [In] string data)
		{
			base.insertData(offset, data);
		}
        void IDOMCharacterData.insertData(int offset, string data)
        {
            this.insertData(offset, data);
        }

		protected internal new void deleteData(int offset, int count)
		{
			base.deleteData(offset, count);
		}
        void IDOMCharacterData.deleteData(int offset, int count)
        {
            this.deleteData(offset, count);
        }

		protected internal new void replaceData(int offset, int count, [In] string data)
		{
			base.replaceData(offset, count, data);
		}
        void IDOMCharacterData.replaceData(int offset, int count, string data)
        {
            this.replaceData(offset, count, data);
        }
		/// <summary>
		/// XmlText.SplitText cuts the text at offset, leaves the leading part in this node and
		/// inserts the trailing part as a new sibling right after it. For "HelloWorld" and offset
		/// 5, this node keeps "Hello" and the returned wrapper holds "World". The direct cast
		/// assumes CLRNode is an XmlText. The as cast yields null if the wrapper made by AsDOMNode
		/// does not implement IDOMText.
		/// </summary>
		protected internal IDOMText splitText(int offset)
		{
			return Unit.AsDOMNode(((System.Xml.XmlText) this.CLRNode).SplitText(offset)) as Elrevia.Vcl.XmlDom.IDOMText;
		}

        IDOMText IDOMText.splitText(int offset)
        {
            return this.splitText(offset);
        }


		/// <summary>
		/// Each node-level member from here to the end of the class returns the base result
		/// unchanged and adds no behavior of its own.
		/// </summary>
		protected internal new string get_nodeName()
		{
			string result;
			result = base.get_nodeName();
			return result;
		}

		protected internal new string get_nodeValue()
		{
			string result;
			result = base.get_nodeValue();
			return result;
		}

		protected internal new void set_nodeValue(string value)
		{
			base.set_nodeValue(value);
		}

		protected internal new ushort get_nodeType()
		{
			ushort result;
			result = base.get_nodeType();
			return result;
		}

		protected internal new IDOMNode get_parentNode()
		{
			IDOMNode result;
			result = base.get_parentNode();
			return result;
		}

		protected internal new IDOMNodeList get_childNodes()
		{
			IDOMNodeList result;
			result = base.get_childNodes();
			return result;
		}

		protected internal new IDOMNode get_firstChild()
		{
			IDOMNode result;
			result = base.get_firstChild();
			return result;
		}

		protected internal new IDOMNode get_lastChild()
		{
			IDOMNode result;
			result = base.get_lastChild();
			return result;
		}

		protected internal new IDOMNode get_previousSibling()
		{
			IDOMNode result;
			result = base.get_previousSibling();
			return result;
		}

		protected internal new IDOMNode get_nextSibling()
		{
			IDOMNode result;
			result = base.get_nextSibling();
			return result;
		}

		protected internal new IDOMNamedNodeMap get_attributes()
		{
			IDOMNamedNodeMap result;
			result = base.get_attributes();
			return result;
		}

		protected internal new IDOMDocument get_ownerDocument()
		{
			IDOMDocument result;
			result = base.get_ownerDocument();
			return result;
		}

		protected internal new string get_namespaceURI()
		{
			string result;
			result = base.get_namespaceURI();
			return result;
		}

		protected internal new string get_prefix()
		{
			string result;
			result = base.get_prefix();
			return result;
		}

		protected internal new string get_localName()
		{
			string result;
			result = base.get_localName();
			return result;
		}

		/// <summary>
		/// Child-editing calls go straight to the base. Whether a text node may take children is
		/// decided there or in System.Xml, not in this class.
		/// </summary>
		protected internal new IDOMNode insertBefore([In] IDOMNode newChild, [In] IDOMNode refChild)
		{
			IDOMNode result;
			result = base.insertBefore(newChild, refChild);
			return result;
		}
        /// <summary>
        /// The IDOMNode call is redirected to the hiding member above, the same routing used for
        /// the character-data interface.
        /// </summary>
        IDOMNode IDOMNode.insertBefore(IDOMNode newChild, IDOMNode refChild)
        {
            return this.insertBefore(newChild, refChild);
        }

		protected internal new IDOMNode replaceChild([In] IDOMNode newChild, [In] IDOMNode oldChild)
		{
			IDOMNode result;
			result = base.replaceChild(newChild, oldChild);
			return result;
		}
        IDOMNode IDOMNode.replaceChild(IDOMNode newChild, IDOMNode oldChild)
        {
            return this.replaceChild(newChild, oldChild);
        }

		protected internal new IDOMNode removeChild([In] IDOMNode childNode)
		{
			IDOMNode result;
			result = base.removeChild(childNode);
			return result;
		}
        IDOMNode IDOMNode.removeChild(IDOMNode childNode)
        {
            return this.removeChild(childNode);
        }

		protected internal new IDOMNode appendChild([In] IDOMNode newChild)
		{
			IDOMNode result;
			result = base.appendChild(newChild);
			return result;
		}
        IDOMNode IDOMNode.appendChild(IDOMNode newChild)
        {
            return this.appendChild(newChild);
        }

		protected internal new WordBool hasChildNodes()
		{
			WordBool result;
			result = base.hasChildNodes();
			return result;
		}

        WordBool IDOMNode.hasChildNodes()
        {
            return this.hasChildNodes();
        }

		protected internal new IDOMNode cloneNode(WordBool deep)
		{
			IDOMNode result;
			result = base.cloneNode(deep);
			return result;
		}
        IDOMNode IDOMNode.cloneNode(WordBool deep)
        {
            return this.cloneNode(deep);
        }
		protected internal new void normalize()
		{
			base.normalize();
		}
        void IDOMNode.normalize()
        {
            this.normalize();
        }
		protected internal new WordBool supports([In] string feature, [In] string version)
		{
			WordBool result;
			result = base.supports(feature, version);
			return result;
		}

        WordBool IDOMNode.supports(string feature, string version)
        {
            return this.supports(feature, version);
        }

    /// <summary>
    /// Forcing Unit's class constructor here makes sure its static initialization has finished
    /// before any TCLRDOMText member runs. This holds whatever order the program first touches the
    /// two types in.
    /// </summary>
    static TCLRDOMText()
    {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Unit).TypeHandle);
    }

  }
	/// <summary>
	/// Wrapper for an XmlProcessingInstruction. Target and data are read from and written to the
	/// wrapped node on every call, so the wrapper keeps no copy of them.
	/// </summary>
	public class TCLRDOMProcessingInstruction : TCLRDOMNode, Elrevia.Vcl.XmlDom.IDOMProcessingInstruction, Elrevia.Vcl.XmlDom.IDOMNode
	{
		public TCLRDOMProcessingInstruction(System.Xml.XmlNode ANode) : base(ANode)
		{
		}
		/// <summary>
		/// The cast throws InvalidCastException if the wrapped node is any other kind of XmlNode.
		/// Every member that uses CLRProcessingInstruction depends on this cast.
		/// </summary>
		internal System.Xml.XmlProcessingInstruction GetCLRProcessingInstruction()
		{
			return (System.Xml.XmlProcessingInstruction) this.CLRNode;
		}
		/// <summary>
		/// Only a getter exists for the target. System.Xml also exposes Target as read-only, so the
		/// target cannot be changed through this wrapper.
		/// </summary>
		protected internal string get_target()
		{
			string result;
			result = CLRProcessingInstruction.Target;
			return result;
		}
		protected internal string get_data()
		{
			string result;
			result = CLRProcessingInstruction.Data;
			return result;
		}
		/// <summary>
		/// Writing Data changes the wrapped node in place, so the change is visible to anything
		/// else that holds the same XmlNode.
		/// </summary>
		protected internal void set_data([In] string value)
		{
			CLRProcessingInstruction.Data = value;
		}
		/// <summary>
		/// Browsable(false) keeps the raw System.Xml node out of design-time property grids, though
		/// code can still read it.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public System.Xml.XmlProcessingInstruction CLRProcessingInstruction
		{
			get
			{
				return this.GetCLRProcessingInstruction();
			}
		}

		/// <summary>
		/// Same pass-through pattern as the text wrapper: each hiding member from here to the end
		/// of the class returns the base result unchanged.
		/// </summary>
		protected internal new string get_nodeName()
		{
			string result;
			result = base.get_nodeName();
			return result;
		}

		protected internal new string get_nodeValue()
		{
			string result;
			result = base.get_nodeValue();
			return result;
		}

		protected internal new void set_nodeValue(string value)
		{
			base.set_nodeValue(value);
		}

		protected internal new ushort get_nodeType()
		{
			ushort result;
			result = base.get_nodeType();
			return result;
		}

		protected internal new IDOMNode get_parentNode()
		{
			IDOMNode result;
			result = base.get_parentNode();
			return result;
		}

		protected internal new IDOMNodeList get_childNodes()
		{
			IDOMNodeList result;
			result = base.get_childNodes();
			return result;
		}

		protected internal new IDOMNode get_firstChild()
		{
			IDOMNode result;
			result = base.get_firstChild();
			return result;
		}

		protected internal new IDOMNode get_lastChild()
		{
			IDOMNode result;
			result = base.get_lastChild();
			return result;
		}

		protected internal new IDOMNode get_previousSibling()
		{
			IDOMNode result;
			result = base.get_previousSibling();
			return result;
		}

		protected internal new IDOMNode get_nextSibling()
		{
			IDOMNode result;
			result = base.get_nextSibling();
			return result;
		}

		protected internal new IDOMNamedNodeMap get_attributes()
		{
			IDOMNamedNodeMap result;
			result = base.get_attributes();
			return result;
		}

		protected internal new IDOMDocument get_ownerDocument()
		{
			IDOMDocument result;
			result = base.get_ownerDocument();
			return result;
		}

		protected internal new string get_namespaceURI()
		{
			string result;
			result = base.get_namespaceURI();
			return result;
		}

		protected internal new string get_prefix()
		{
			string result;
			result = base.get_prefix();
			return result;
		}

		protected internal new string get_localName()
		{
			string result;
			result = base.get_localName();
			return result;
		}

		protected internal new IDOMNode insertBefore([In] IDOMNode newChild, [In] IDOMNode refChild)
		{
			IDOMNode result;
			result = base.insertBefore(newChild, refChild);
			return result;
		}
        IDOMNode IDOMNode.insertBefore(IDOMNode newChild, IDOMNode refChild)
        {
            return this.insertBefore(newChild, refChild);
        }

		protected internal new IDOMNode replaceChild([In] IDOMNode newChild, [In] IDOMNode oldChild)
		{
			IDOMNode result;
			result = base.replaceChild(newChild, oldChild);
			return result;
		}
        IDOMNode IDOMNode.replaceChild(IDOMNode newChild, IDOMNode oldChild)
        {
            return this.replaceChild(newChild, oldChild);
        }

		protected internal new IDOMNode removeChild([In] IDOMNode childNode)
		{
			IDOMNode result;
			result = base.removeChild(childNode);
			return result;
		}
        IDOMNode IDOMNode.removeChild(IDOMNode childNode)
        {
            return this.removeChild(childNode);
        }

		protected internal new IDOMNode appendChild([In] IDOMNode newChild)
		{
			IDOMNode result;
			result = base.appendChild(newChild);
			return result;
		}
        IDOMNode IDOMNode.appendChild(IDOMNode newChild)
        {
            return this.appendChild(newChild);
        }

		protected internal new WordBool hasChildNodes()
		{
			WordBool result;
			result = base.hasChildNodes();
			return result;
		}

        WordBool IDOMNode.hasChildNodes()
        {
            return this.hasChildNodes();
        }

		protected internal new IDOMNode cloneNode(WordBool deep)
		{
			IDOMNode result;
			result = base.cloneNode(deep);
			return result;
		}
        IDOMNode IDOMNode.cloneNode(WordBool deep)
        {
            return this.cloneNode(deep);
        }
		protected internal new void normalize()
		{
			base.normalize();
		}
        void IDOMNode.normalize()
        {
            this.normalize();
        }
		protected internal new WordBool supports([In] string feature, [In] string version)
		{
			WordBool result;
			result = base.supports(feature, version);
			return result;
		}
        WordBool IDOMNode.supports(string feature, string version)
        {
            return this.supports(feature, version);
        }


    /// <summary>
    /// Same Unit initialization guarantee as the other wrappers, so Unit's static setup is done
    /// before any processing-instruction member runs.
    /// </summary>
    static TCLRDOMProcessingInstruction()
    {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Unit).TypeHandle);
    }

  }
	/// <summary>
	/// Entity-reference wrapper with no members of its own beyond the pass-throughs. All behavior
	/// comes from TCLRDOMNode.
	/// </summary>
	public class TCLRDOMEntityReference : TCLRDOMNode, Elrevia.Vcl.XmlDom.IDOMEntityReference, Elrevia.Vcl.XmlDom.IDOMNode
	{
		public TCLRDOMEntityReference(System.Xml.XmlNode ANode) : base(ANode)
		{
		}

		protected internal new string get_nodeName()
		{
			string result;
			result = base.get_nodeName();
			return result;
		}

		protected internal new string get_nodeValue()
		{
			string result;
			result = base.get_nodeValue();
			return result;
		}

		protected internal new void set_nodeValue(string value)
		{
			base.set_nodeValue(value);
		}

		protected internal new ushort get_nodeType()
		{
			ushort result;
			result = base.get_nodeType();
			return result;
		}

		protected internal new IDOMNode get_parentNode()
		{
			IDOMNode result;
			result = base.get_parentNode();
			return result;
		}

		protected internal new IDOMNodeList get_childNodes()
		{
			IDOMNodeList result;
			result = base.get_childNodes();
			return result;
		}

		protected internal new IDOMNode get_firstChild()
		{
			IDOMNode result;
			result = base.get_firstChild();
			return result;
		}

		protected internal new IDOMNode get_lastChild()
		{
			IDOMNode result;
			result = base.get_lastChild();
			return result;
		}

		protected internal new IDOMNode get_previousSibling()
		{
			IDOMNode result;
			result = base.get_previousSibling();
			return result;
		}

		protected internal new IDOMNode get_nextSibling()
		{
			IDOMNode result;
			result = base.get_nextSibling();
			return result;
		}

		protected internal new IDOMNamedNodeMap get_attributes()
		{
			IDOMNamedNodeMap result;
			result = base.get_attributes();
			return result;
		}

		protected internal new IDOMDocument get_ownerDocument()
		{
			IDOMDocument result;
			result = base.get_ownerDocument();
			return result;
		}

		protected internal new string get_namespaceURI()
		{
			string result;
			result = base.get_namespaceURI();
			return result;
		}

		protected internal new string get_prefix()
		{
			string result;
			result = base.get_prefix();
			return result;
		}

		protected internal new string get_localName()
		{
			string result;
			result = base.get_localName();
			return result;
		}

		protected internal new IDOMNode insertBefore([In] IDOMNode newChild, [In] IDOMNode refChild)
		{
			IDOMNode result;
			result = base.insertBefore(newChild, refChild);
			return result;
		}
        IDOMNode IDOMNode.insertBefore(IDOMNode newChild, IDOMNode refChild)
        {
            return this.insertBefore(newChild, refChild);
        }

		protected internal new IDOMNode replaceChild([In] IDOMNode newChild, [In] IDOMNode oldChild)
		{
			IDOMNode result;
			result = base.replaceChild(newChild, oldChild);
			return result;
		}
        IDOMNode IDOMNode.replaceChild(IDOMNode newChild, IDOMNode oldChild)
        {
            return this.replaceChild(newChild, oldChild);
        }

		protected internal new IDOMNode removeChild([In] IDOMNode childNode)
		{
			IDOMNode result;
			result = base.removeChild(childNode);
			return result;
		}
        IDOMNode IDOMNode.removeChild(IDOMNode childNode)
        {
            return this.removeChild(childNode);
        }

		protected internal new IDOMNode appendChild([In] IDOMNode newChild)
		{
			IDOMNode result;
			result = base.appendChild(newChild);
			return result;
		}
        IDOMNode IDOMNode.appendChild(IDOMNode newChild)
        {
            return this.appendChild(newChild);
        }

		protected internal new WordBool hasChildNodes()
		{
			WordBool result;
			result = base.hasChildNodes();
			return result;
		}
        WordBool IDOMNode.hasChildNodes()
        {
            return this.hasChildNodes();
        }

		protected internal new IDOMNode cloneNode(WordBool deep)
		{
			IDOMNode result;
			result = base.cloneNode(deep);
			return result;
		}
        IDOMNode IDOMNode.cloneNode(WordBool deep)
        {
            return this.cloneNode(deep);
        }
		protected internal new void normalize()
		{
			base.normalize();
		}
        void IDOMNode.normalize()
        {
            this.normalize();
        }
		protected internal new WordBool supports([In] string feature, [In] string version)
		{
			WordBool result;
			result = base.supports(feature, version);
			return result;
		}

        WordBool IDOMNode.supports(string feature, string version)
        {
            return this.supports(feature, version);
        }

    /// <summary>
    /// As in the other wrappers, Unit's static setup is forced before this class is first used.
    /// </summary>
    static TCLRDOMEntityReference()
    {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Unit).TypeHandle);
    }

  }
	/// <summary>
	/// This is a type alias whose original type is TCLRDOMNode.
	/// </summary>
	public class TCLRDOMNodeClass : TAliasTypeBase
	{
		public TCLRDOMNodeClass()
		{
		}
		/// <summary>
		/// Returns the fixed type TCLRDOMNode, regardless of any instance state.
		/// </summary>
		public System.Type GetOriginalType()
		{
			return typeof (TCLRDOMNode);
		}
	}
	/// <summary>
	/// Element wrapper. Attribute and tag-name lookups go to the XmlElement obtained through
	/// CLRElement. The DOM namespace methods reorder their arguments because System.Xml takes the
	/// local name before the namespace URI.
	/// </summary>
	public class TCLRDOMElement : TCLRDOMNode, Elrevia.Vcl.XmlDom.IDOMElement, Elrevia.Vcl.XmlDom.IDOMNode
	{
		/// <summary>
		/// The node is passed to the base unchanged. The cast to XmlElement happens later, in
		/// GetCLRElement.
		/// </summary>
		public TCLRDOMElement(System.Xml.XmlNode ANode) : base(ANode)
		{
		}
		/// <summary>
		/// The cast throws InvalidCastException when the wrapped node is not an XmlElement. Every
		/// attribute member depends on it through CLRElement.
		/// </summary>
		internal System.Xml.XmlElement GetCLRElement()
		{
			return (System.Xml.XmlElement) this.CLRNode;
		}
		/// <summary>
		/// XmlElement.Name is the qualified name, so an element written as xs:schema reports
		/// "xs:schema" with its prefix included.
		/// </summary>
		protected internal string get_tagName()
		{
			string result;
			result = CLRElement.Name;
			return result;
		}
		/// <summary>
		/// XmlElement.GetAttribute returns an empty string, not null, when no attribute has that
		/// name. The string is then passed through a variant and converted back with VarToWideStr.
		/// The method is declared virtual, so a subclass may override it.
		/// </summary>
		protected internal virtual string getAttribute([In] string name)
		{
			string result;
			result = Variants.Unit.VarToWideStr(Variants.VariantHelper.op_Implicit(CLRElement.GetAttribute(name)));
			return result;
		}
        string IDOMElement.getAttribute(string name)
        {
            return this.getAttribute(name);
        }

		/// <summary>
		/// SetAttribute adds the attribute if it is missing and otherwise overwrites its value.
		/// Repeating a call with the same name therefore still leaves a single attribute.
		/// </summary>
		protected internal void setAttribute([In] string name, [In] string value)
		{
			CLRElement.SetAttribute(name, value);
		}
        void IDOMElement.setAttribute(string name, string value)
        {
            this.setAttribute(name, value);
        }

		protected internal void removeAttribute([In] string name)
		{
			CLRElement.RemoveAttribute(name);
		}
        void IDOMElement.removeAttribute(string name)
        {
            this.removeAttribute(name);
        }

		/// <summary>
		/// GetAttributeNode gives null when the name is absent. The as cast also gives null if the
		/// wrapper does not implement IDOMAttr.
		/// </summary>
		protected internal IDOMAttr getAttributeNode([In] string name)
		{
			IDOMAttr result;
			result = Unit.AsDOMNode(CLRElement.GetAttributeNode(name)) as Elrevia.Vcl.XmlDom.IDOMAttr;
			return result;
		}
        IDOMAttr IDOMElement.getAttributeNode(string name)
        {
            return this.getAttributeNode(name);
        }

		/// <summary>
		/// The incoming interface node is unwrapped and cast to XmlAttribute, which throws if it is
		/// any other node kind. System.Xml replaces an existing attribute with the same name and
		/// returns the replaced one, which is wrapped here. When nothing was replaced, it returns
		/// null.
		/// </summary>
		protected internal IDOMAttr setAttributeNode([In] IDOMAttr newAttr)
		{
			IDOMAttr result;
			result = Unit.AsDOMNode(CLRElement.SetAttributeNode((XmlAttribute) Unit.FromIDOMNode(newAttr))) as Elrevia.Vcl.XmlDom.IDOMAttr;
			return result;
		}
        IDOMAttr IDOMElement.setAttributeNode(IDOMAttr newAttr)
        {
            return this.setAttributeNode(newAttr);
        }

		/// <summary>
		/// RemoveAttributeNode returns the removed attribute, or null when oldAttr is not an
		/// attribute of this element. Either value is passed through AsDOMNode.
		/// </summary>
		protected internal IDOMAttr removeAttributeNode([In] IDOMAttr oldAttr)
		{
			IDOMAttr result;
			result = Unit.AsDOMNode(CLRElement.RemoveAttributeNode((XmlAttribute) Unit.FromIDOMNode(oldAttr))) as Elrevia.Vcl.XmlDom.IDOMAttr;
			return result;
		}
        IDOMAttr IDOMElement.removeAttributeNode(IDOMAttr oldAttr)
        {
            return this.removeAttributeNode(oldAttr);
        }

		/// <summary>
		/// Matches only descendants of this element, by qualified name, and "*" matches every
		/// element. Unit.AsNodeList turns the System.Xml list into an IDOMNodeList.
		/// </summary>
		protected internal IDOMNodeList getElementsByTagName([In] string name)
		{
			IDOMNodeList result;
			result = Unit.AsNodeList(CLRElement.GetElementsByTagName(name));
			return result;
		}
        IDOMNodeList IDOMElement.getElementsByTagName(string name)
        {
            return this.getElementsByTagName(name);
        }

		/// <summary>
		/// Built on getAttributeNodeNS rather than a direct string lookup, so an absent attribute
		/// shows up as a null node and is answered with an empty string. Declared virtual like
		/// getAttribute.
		/// </summary>
		protected internal virtual string getAttributeNS([In] string namespaceURI, [In] string localName)
		{
			string result;
			IDOMAttr node = this.getAttributeNodeNS(namespaceURI, localName);
			if (node != null)
			{
				result = Variants.Unit.VarToWideStr(Variants.VariantHelper.op_Implicit(node.nodeValue));
			}
			else
			{
				result = "";
			}
			return result;
		}
        string IDOMElement.getAttributeNS(string namespaceURI, string localName)
        {
            return this.getAttributeNS(namespaceURI, localName);
        }

		protected internal void setAttributeNS([In] string namespaceURI, [In] string qualifiedName, [In] string value)
		{
			XmlAttribute attr;
			// The prefix decides the path. For "xlink:href" the prefix is "xlink", so an attribute
			// node is created with that prefix, local name "href" and namespaceURI, and then
			// attached. For a plain "href" the prefix is empty, and SetAttribute receives local
			// name, namespace and value directly.
			string prefix = XmlDom.Unit.ExtractPrefix(qualifiedName);
			if (string.IsNullOrEmpty(prefix))
			{
				CLRElement.SetAttribute(XmlDom.Unit.ExtractLocalName(qualifiedName), namespaceURI, value);
			}
			else
			{
				// The node is created through the owner document because System.Xml only attaches
				// attributes that belong to the same document as the element. SetAttributeNode
				// then replaces any matching attribute already on the element.
				attr = (XmlAttribute) this.CLRNode.OwnerDocument.CreateNode(XmlNodeType.Attribute, prefix, XmlDom.Unit.ExtractLocalName(qualifiedName), namespaceURI);
				attr.Value = value;
				CLRElement.SetAttributeNode(attr);
			}
		}
        void IDOMElement.setAttributeNS(string namespaceURI, string qualifiedName, string value)
        {
            this.setAttributeNS(namespaceURI, qualifiedName, value);
        }

		/// <summary>
		/// The argument order is swapped for System.Xml, which takes the local name first.
		/// </summary>
		protected internal void removeAttributeNS([In] string namespaceURI, [In] string localName)
		{
			CLRElement.RemoveAttribute(localName, namespaceURI);
		}
        void IDOMElement.removeAttributeNS(string namespaceURI, string localName)
        {
            this.removeAttributeNS(namespaceURI, localName);
        }

		/// <summary>
		/// GetNamedItem also takes the local name first. getAttributeNS treats a null result here
		/// as a missing attribute.
		/// </summary>
		protected internal IDOMAttr getAttributeNodeNS([In] string namespaceURI, [In] string localName)
		{
			IDOMAttr result;
			result = Unit.AsDOMNode(CLRElement.Attributes.GetNamedItem(localName, namespaceURI)) as Elrevia.Vcl.XmlDom.IDOMAttr;
			return result;
		}
        IDOMAttr IDOMElement.getAttributeNodeNS(string namespaceURI, string localName)
        {
            return this.getAttributeNodeNS(namespaceURI, localName);
        }

		/// <summary>
		/// No namespace-specific step happens here. The call reuses setAttributeNode, so both
		/// methods behave the same for the same attribute node.
		/// </summary>
		protected internal IDOMAttr setAttributeNodeNS([In] IDOMAttr newAttr)
		{
			IDOMAttr result;
			result = setAttributeNode(newAttr);
			return result;
		}
        IDOMAttr IDOMElement.setAttributeNodeNS(IDOMAttr newAttr)
        {
            return this.setAttributeNodeNS(newAttr);
        }

		/// <summary>
		/// Uses the same local-name-first reordering as the other namespace members.
		/// </summary>
		protected internal IDOMNodeList getElementsByTagNameNS([In] string namespaceURI, [In] string localName)
		{
			IDOMNodeList result;
			result = Unit.AsNodeList(CLRElement.GetElementsByTagName(localName, namespaceURI));
			return result;
		}
        IDOMNodeList IDOMElement.getElementsByTagNameNS(string namespaceURI, string localName)
        {
            return this.getElementsByTagNameNS(namespaceURI, localName);
        }

		/// <summary>
		/// The bool from System.Xml becomes 1 or 0 and is then negated, giving -1 for true and 0
		/// for false. The value -1 sets every bit of the 16-bit WordBool, the customary true value
		/// for that type.
		/// </summary>
		protected internal WordBool hasAttribute([In] string name)
		{
			WordBool result;
			result = (WordBool) (- ((CLRElement.HasAttribute(name)) ? 1 : 0));
			return result;
		}
        WordBool IDOMElement.hasAttribute(string name)
        {
            return this.hasAttribute(name);
        }

		/// <summary>
		/// Same -1/0 mapping as hasAttribute, with the namespace lookup taking the local name
		/// first.
		/// </summary>
		protected internal WordBool hasAttributeNS([In] string namespaceURI, [In] string localName)
		{
			WordBool result;
			result = (WordBool) (- ((CLRElement.HasAttribute(localName, namespaceURI)) ? 1 : 0));
			return result;
		}
        WordBool IDOMElement.hasAttributeNS(string namespaceURI, string localName)
        {
            return this.hasAttributeNS(namespaceURI, localName);
        }
		/// <summary>
		/// Unlike the other wrappers, the element calls Normalize on its XmlElement directly
		/// instead of base.normalize. XmlNode.Normalize merges adjacent text nodes throughout the
		/// element's subtree.
		/// </summary>
		protected internal new void normalize()
		{
			this.CLRElement.Normalize();
		}
        void IDOMNode.normalize()
        {
            this.normalize();
        }
		/// <summary>
		/// Re-casts CLRNode on every read rather than caching, so it always reflects the node the
		/// base currently holds.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public System.Xml.XmlElement CLRElement
		{
			get
			{
				return this.GetCLRElement();
			}
		}

		/// <summary>
		/// The remaining node-level members of the element return the base result unchanged.
		/// </summary>
		protected internal new string get_nodeName()
		{
			string result;
			result = base.get_nodeName();
			return result;
		}

		protected internal new string get_nodeValue()
		{
			string result;
			result = base.get_nodeValue();
			return result;
		}

		protected internal new void set_nodeValue(string value)
		{
			base.set_nodeValue(value);
		}

		protected internal new ushort get_nodeType()
		{
			ushort result;
			result = base.get_nodeType();
			return result;
		}

		protected internal new IDOMNode get_parentNode()
		{
			IDOMNode result;
			result = base.get_parentNode();
			return result;
		}

		protected internal new IDOMNodeList get_childNodes()
		{
			IDOMNodeList result;
			result = base.get_childNodes();
			return result;
		}

		protected internal new IDOMNode get_firstChild()
		{
			IDOMNode result;
			result = base.get_firstChild();
			return result;
		}

		protected internal new IDOMNode get_lastChild()
		{
			IDOMNode result;
			result = base.get_lastChild();
			return result;
		}

		protected internal new IDOMNode get_previousSibling()
		{
			IDOMNode result;
			result = base.get_previousSibling();
			return result;
		}

		protected internal new IDOMNode get_nextSibling()
		{
			IDOMNode result;
			result = base.get_nextSibling();
			return result;
		}

		protected internal new IDOMNamedNodeMap get_attributes()
		{
			IDOMNamedNodeMap result;
			result = base.get_attributes();
			return result;
		}

		protected internal new IDOMDocument get_ownerDocument()
		{
			IDOMDocument result;
			result = base.get_ownerDocument();
			return result;
		}

		protected internal new string get_namespaceURI()
		{
			string result;
			result = base.get_namespaceURI();
			return result;
		}

		protected internal new string get_prefix()
		{
			string result;
			result = base.get_prefix();
			return result;
		}

		protected internal new string get_localName()
		{
			string result;
			result = base.get_localName();
			return result;
		}

		protected internal new IDOMNode insertBefore([In] IDOMNode newChild, [In] IDOMNode refChild)
		{
			IDOMNode result;
			result = base.insertBefore(newChild, refChild);
			return result;
		}
        IDOMNode IDOMNode.insertBefore(IDOMNode newChild, IDOMNode refChild)
        {
            return this.insertBefore(newChild, refChild);
        }

		protected internal new IDOMNode replaceChild([In] IDOMNode newChild, [In] IDOMNode oldChild)
		{
			IDOMNode result;
			result = base.replaceChild(newChild, oldChild);
			return result;
		}
        IDOMNode IDOMNode.replaceChild(IDOMNode newChild, IDOMNode oldChild)
        {
            return this.replaceChild(newChild, oldChild);
        }

		protected internal new IDOMNode removeChild([In] IDOMNode childNode)
		{
			IDOMNode result;
			result = base.removeChild(childNode);
			return result;
		}
        IDOMNode IDOMNode.removeChild(IDOMNode childNode)
        {
            return this.removeChild(childNode);
        }

		protected internal new IDOMNode appendChild([In] IDOMNode newChild)
		{
			IDOMNode result;
			result = base.appendChild(newChild);
			return result;
		}
        IDOMNode IDOMNode.appendChild(IDOMNode newChild)
        {
            return this.appendChild(newChild);
        }

		protected internal new WordBool hasChildNodes()
		{
			WordBool result;
			result = base.hasChildNodes();
			return result;
		}
        WordBool IDOMNode.hasChildNodes()
        {
            return this.hasChildNodes();
        }

		protected internal new IDOMNode cloneNode(WordBool deep)
		{
			IDOMNode result;
			result = base.cloneNode(deep);
			return result;
		}
        IDOMNode IDOMNode.cloneNode(WordBool deep)
        {
            return this.cloneNode(deep);
        }

		protected internal new WordBool supports([In] string feature, [In] string version)
		{
			WordBool result;
			result = base.supports(feature, version);
			return result;
		}
        WordBool IDOMNode.supports(string feature, string version)
        {
            return this.supports(feature, version);
        }

    /// <summary>
    /// Unit's class constructor is forced to run here too, before any element member runs.
    /// </summary>
    static TCLRDOMElement()
    {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Unit).TypeHandle);
    }
    }
}
