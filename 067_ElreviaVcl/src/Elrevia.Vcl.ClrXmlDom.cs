/*
 * Adapts the .NET System.Xml object model to the IDOM* interfaces: TCLRDOMNode, TCLRDOMNodeList
 * and TCLRDOMNamedNodeMap each hold one XmlNode, XmlNodeList or XmlNamedNodeMap and forward every
 * DOM call to it. Results that are nodes go back through ClrXmlDom.MakeNode, and nodes passed in
 * are unwrapped with ClrXmlDom.GetCLRNode, so callers only ever handle interface wrappers. Child
 * lists, attribute maps and the owner document are wrapped on first access and then cached on the
 * node wrapper. TDOMVendorList is a separate registry that keeps TDOMVendor objects in a growable
 * array keyed by their Description.
 */
using System;
using System.IO;
using System.Xml;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
#pragma warning disable 108
#pragma warning disable 114

namespace Elrevia.Vcl
{
    //TCLRDOMNode
    [TUnitNameAttribute("Elrevia.Vcl.ClrXmlDom")]
    public class TCLRDOMNode : TCLRDOMInterface, XmlNodeRef, IDOMNode, IDOMNodeEx, IDOMNodeSelect
    {
        /// <summary>
        /// The wrapped XmlNode, set once by the constructor; every member below reads it through
        /// CLRNode.
        /// </summary>
        internal XmlNode FCLRNode;

        protected internal XmlNode GetXMLDOMNode()
        {
            XmlNode result;
            result = CLRNode;
            return result;
        }

        XmlNode XmlNodeRef.GetXMLDOMNode()
        {
            XmlNode result;
            result = GetXMLDOMNode();
            return result;
        }

        protected internal string get_nodeName()
        {
            string result;
            result = CLRNode.Name;
            return result;
        }

        protected internal string get_nodeValue()
        {
            string result;
            result = CLRNode.Value;
            return result;
        }

        protected internal void set_nodeValue(string value)
        {
            CLRNode.Value = value;
        }

        protected internal ushort get_nodeType()
        {
            ushort result;
            // Converts the XmlNodeType enum member to its underlying numeric value.
            result = Convert.ToUInt16(CLRNode.NodeType);
            return result;
        }

        protected internal IDOMNode get_parentNode()
        {
            IDOMNode result;
            result = ClrXmlDom.MakeNode(CLRNode.ParentNode);
            return result;
        }

        internal IDOMNodeList FChildNodes;

        /// <summary>
        /// Builds the list wrapper on the first call and returns that same wrapper afterwards; the
        /// XmlNodeList it holds is the node's own ChildNodes collection.
        /// </summary>
        protected internal IDOMNodeList get_childNodes()
        {
            IDOMNodeList result;
            if (FChildNodes == null)
            {
                FChildNodes = ClrXmlDom.MakeNodeList(CLRNode.ChildNodes);
            }
            result = FChildNodes;
            return result;
        }

        protected internal IDOMNode get_firstChild()
        {
            IDOMNode result;
            result = ClrXmlDom.MakeNode(CLRNode.FirstChild);
            return result;
        }

        protected internal IDOMNode get_lastChild()
        {
            IDOMNode result;
            result = ClrXmlDom.MakeNode(CLRNode.LastChild);
            return result;
        }

        protected internal IDOMNode get_previousSibling()
        {
            IDOMNode result;
            result = ClrXmlDom.MakeNode(CLRNode.PreviousSibling);
            return result;
        }

        protected internal IDOMNode get_nextSibling()
        {
            IDOMNode result;
            result = ClrXmlDom.MakeNode(CLRNode.NextSibling);
            return result;
        }

        internal IDOMNamedNodeMap FAttributes;

        /// <summary>
        /// For node kinds whose XmlNode.Attributes is null (anything that is not an element),
        /// nothing is cached and null is returned on every call; for elements the map wrapper is
        /// built once and reused.
        /// </summary>
        protected internal IDOMNamedNodeMap get_attributes()
        {
            IDOMNamedNodeMap result;
            if (FAttributes == null && CLRNode.Attributes != null)
            {
                FAttributes = ClrXmlDom.MakeNamedNodeMap(CLRNode.Attributes);
            }
            result = FAttributes;
            return result;
        }

        internal IDOMDocument FOwnerDocument;

        /// <summary>
        /// A new TCLRDOMDocument is built on the first call only, so repeated calls on the same
        /// wrapper return the same document object.
        /// </summary>
        protected internal IDOMDocument get_ownerDocument()
        {
            IDOMDocument result;
            if (FOwnerDocument == null)
            {
                FOwnerDocument = new TCLRDOMDocument(CLRNode.OwnerDocument);
            }
            result = FOwnerDocument;
            return result;
        }

        protected internal string get_namespaceURI()
        {
            string result;
            result = CLRNode.NamespaceURI;
            return result;
        }

        protected internal string get_prefix()
        {
            string result;
            result = CLRNode.Prefix;
            return result;
        }

        protected internal string get_localName()
        {
            string result;
            result = CLRNode.LocalName;
            return result;
        }

        protected internal IDOMNode insertBefore([In] IDOMNode newChild, [In] IDOMNode refChild)
        {
            IDOMNode result;
            // Both arguments are unwrapped to their XmlNode before the call, and the node returned
            // by XmlNode.InsertBefore is wrapped again, so the result is a new wrapper rather than
            // newChild itself.
            result = ClrXmlDom.MakeNode(CLRNode.InsertBefore(ClrXmlDom.GetCLRNode(newChild), ClrXmlDom.GetCLRNode(refChild)));
            return result;
        }

        /// <summary>
        /// The explicit interface members in this class only forward to the protected internal
        /// methods of the same name.
        /// </summary>
        IDOMNode IDOMNode.insertBefore(IDOMNode newChild, IDOMNode refChild)
        {
            IDOMNode result;
            result = insertBefore(newChild, refChild);
            return result;
        }

        protected internal IDOMNode replaceChild([In] IDOMNode newChild, [In] IDOMNode oldChild)
        {
            IDOMNode result;
            result = ClrXmlDom.MakeNode(CLRNode.ReplaceChild(ClrXmlDom.GetCLRNode(newChild), ClrXmlDom.GetCLRNode(oldChild)));
            return result;
        }

        IDOMNode IDOMNode.replaceChild(IDOMNode newChild, IDOMNode oldChild)
        {
            IDOMNode result;
            result = replaceChild(newChild, oldChild);
            return result;
        }

        protected internal IDOMNode removeChild([In] IDOMNode childNode)
        {
            IDOMNode result;
            result = ClrXmlDom.MakeNode(CLRNode.RemoveChild(ClrXmlDom.GetCLRNode(childNode)));
            return result;
        }

        IDOMNode IDOMNode.removeChild(IDOMNode childNode)
        {
            IDOMNode result;
            result = removeChild(childNode);
            return result;
        }

        /// <summary>
        /// Unlike the other tree-editing methods, this one tries to hand back the caller's own
        /// wrapper instead of wrapping the result again.
        /// </summary>
        protected internal IDOMNode appendChild([In] IDOMNode newChild)
        {
            IDOMNode result;
            XmlNode child = ClrXmlDom.GetCLRNode(newChild);
            XmlNode ret = CLRNode.AppendChild(child);
            // When XmlNode.AppendChild returns the very node that was passed in, the original
            // newChild wrapper is returned, so its cached child list and attributes survive; any
            // other returned node gets a fresh wrapper.
            if (object.Equals(ret, child))
                result = newChild;
            else
                result = ClrXmlDom.MakeNode(ret);
            return result;
        }

        IDOMNode IDOMNode.appendChild(IDOMNode newChild)
        {
            IDOMNode result;
            result = appendChild(newChild);
            return result;
        }

        protected internal WordBool hasChildNodes()
        {
            WordBool result;
            // Encodes the .NET bool as a WordBool by negating its Int32 value: true becomes 1 and
            // then -1, false stays 0.
            result = (WordBool)(-System.Convert.ToInt32(CLRNode.HasChildNodes));
            return result;
        }

        WordBool IDOMNode.hasChildNodes()
        {
            WordBool result;
            result = hasChildNodes();
            return result;
        }

        protected internal IDOMNode cloneNode(WordBool deep)
        {
            IDOMNode result;
            // Any non-zero WordBool counts as true here, so both -1 and 1 request a deep clone,
            // while 0 copies the node alone.
            result = ClrXmlDom.MakeNode(CLRNode.CloneNode((int)deep != 0));
            return result;
        }

        IDOMNode IDOMNode.cloneNode(WordBool deep)
        {
            IDOMNode result;
            result = cloneNode(deep);
            return result;
        }

        protected internal void normalize()
        {
            CLRNode.Normalize();
        }

        void IDOMNode.normalize()
        {
            normalize();
        }

        protected internal WordBool supports([In] string feature, [In] string version)
        {
            WordBool result;
            result = (WordBool)(-System.Convert.ToInt32(CLRNode.Supports(feature, version)));
            return result;
        }

        WordBool IDOMNode.supports(string feature, string version)
        {
            WordBool result;
            result = supports(feature, version);
            return result;
        }

        protected internal string get_text()
        {
            string result;
            result = CLRNode.InnerText;
            return result;
        }

        protected internal string get_xml()
        {
            string result;
            result = CLRNode.OuterXml;
            return result;
        }

        /// <summary>
        /// Runs the XSLT held in the stylesheet node over this node and returns the transformed
        /// text in output; a new XslTransform is created and loaded on each call.
        /// </summary>
        protected internal void transformNode([In] IDOMNode stylesheet, ref string output)
        {
            System.Xml.Xsl.XslTransform stxml = new System.Xml.Xsl.XslTransform();
            // The unwrapped stylesheet node is cast to IXPathNavigable, which XmlNode implements,
            // so Load reads the stylesheet straight from the in-memory tree.
            stxml.Load((System.Xml.XPath.IXPathNavigable)ClrXmlDom.GetCLRNode(stylesheet));
            System.IO.TextWriter writer = new System.IO.StringWriter();
            stxml.Transform((System.Xml.XPath.IXPathNavigable)CLRNode, null, writer);
            output = writer.ToString();
        }

        /// <summary>
        /// Same transform, but the result is written as bytes and loaded into the given document
        /// rather than returned as a string.
        /// </summary>
        protected internal void transformNode([In] IDOMNode stylesheet, [In] IDOMDocument output)
        {
            System.Xml.Xsl.XslTransform stxml = new System.Xml.Xsl.XslTransform();
            stxml.Load((System.Xml.XPath.IXPathNavigable)ClrXmlDom.GetCLRNode(stylesheet));
            MemoryStream outStream = default(MemoryStream);
            outStream = new MemoryStream();
            stxml.Transform((System.Xml.XPath.IXPathNavigable)CLRNode, null, outStream);
            // Rewinds the stream after the transform has left its position at the end, so that
            // loadFromStream reads the output from the first byte.
            outStream.Position = 0;
            ((IDOMPersist)output).loadFromStream(outStream);
        }

        void IDOMNodeEx.transformNode(IDOMNode stylesheet, IDOMDocument output)
        {
            transformNode(stylesheet, output);
        }

        protected internal IDOMNode selectNode([In] string nodePath)
        {
            IDOMNode result;
            // nodePath is an XPath expression evaluated with this node as the context node.
            XmlNode node = CLRNode.SelectSingleNode(nodePath);
            // SelectSingleNode returns null when nothing matches, and that case is answered with
            // null directly, without calling MakeNode.
            if (node != null)
                result = ClrXmlDom.MakeNode(node);
            else
                result = null;
            return result;
        }

        IDOMNode IDOMNodeSelect.selectNode(string nodePath)
        {
            IDOMNode result;
            result = selectNode(nodePath);
            return result;
        }

        protected internal IDOMNodeList selectNodes([In] string nodePath)
        {
            IDOMNodeList result;
            // The result wraps the live XmlNodeList from SelectNodes; a query with no matches
            // gives a wrapper whose length is 0.
            XmlNodeList nodes = CLRNode.SelectNodes(nodePath);
            if (nodes != null)
                result = ClrXmlDom.MakeNodeList(nodes);
            else
                result = null;
            return result;
        }

        IDOMNodeList IDOMNodeSelect.selectNodes(string nodePath)
        {
            IDOMNodeList result;
            result = selectNodes(nodePath);
            return result;
        }

        protected internal void set_text([In] string Value)
        {
            CLRNode.InnerText = Value;
        }

        public TCLRDOMNode(XmlNode ANode)
        {
            // The check is a Debug.Assert, so it only runs in debug builds; in other builds a null
            // node is stored and the first member that reads CLRNode fails.
            System.Diagnostics.Debug.Assert(ANode != null, @"Assertion failure");
            FCLRNode = ANode;
        }

        [Browsable(false)]
        public XmlNode CLRNode
        {
            get
            {
                XmlNode result;
                result = FCLRNode;
                return result;
            }
        }
    }

    //TCLRDOMInterface
    [TUnitNameAttribute("Elrevia.Vcl.ClrXmlDom")]
    public class TCLRDOMInterface
    {
    }

    //TDOMVendorList
    [TUnitNameAttribute("Elrevia.Vcl.XmlDom")]
    public class TDOMVendorList
    {

        /// <summary>
        /// Adds Vendor at the end of the array, refusing a second vendor whose Description matches
        /// one already registered.
        /// </summary>
        public void Add([In]TDOMVendor Vendor)
        {
            // Duplicates are detected by exact, case-sensitive ordinal comparison of descriptions
            // through Find, and are rejected with an exception built from SDuplicateRegistration.
            if (Find(Vendor.Description()) != null)
                throw new Exception(SysUtils.Format(XmlConst.SDuplicateRegistration, new System.Object[] { Vendor.Description() }));
            // Grows the array by exactly one slot, then fills the new last slot; with an empty
            // list Count is 0, so the array becomes length 1 and index 0 is written.
            Array.Resize(ref FVendors, Count() + 1);
            FVendors[Count() - 1] = Vendor;
        }

        [Browsable(false),
         IndexerName("Vendors")]
        public TDOMVendor this[int Index]
        {
            get
            {
                TDOMVendor result;
                result = GetVendors(Index);
                return result;
            }
        }

        /// <summary>
        /// No range check: an index outside 0..Count()-1 throws from the array access, and on a
        /// list that has never had an Add the array is null.
        /// </summary>
        protected internal TDOMVendor GetVendors(int Index)
        {
            TDOMVendor result;
            result = FVendors[Index];
            return result;
        }

        public int Count()
        {
            int result;
            // A list that has never had an Add has a null array, which is reported as 0 vendors.
            result = FVendors != null ? FVendors.Length : 0;
            return result;
        }

        /// <summary>
        /// Scans vendors in insertion order and returns the first whose Description equals
        /// VendorDesc by ordinal comparison, or null when none does.
        /// </summary>
        public TDOMVendor Find([In] string VendorDesc)
        {
            TDOMVendor result;
            TDOMVendor LResult = default(TDOMVendor);
            int i = default(int);
            int last = default(int);
            LResult = null;
            for (i = 0, last = Count() - 1; i <= last; i++)
            {
                if (System.String.CompareOrdinal(VendorDesc, FVendors[i].Description()) == 0)
                {
                    LResult = FVendors[i];
                    break;
                }
            }
            result = LResult;
            return result;
        }

        /// <summary>
        /// Removes the first entry equal to Vendor by shifting later entries down one slot and
        /// shrinking the array; a vendor not in the list leaves it unchanged.
        /// </summary>
        public void Remove([In]TDOMVendor Vendor)
        {
            int idx = default(int);
            int i = default(int);
            int last = default(int);
            // idx starts at Count(), a value no real index can have, and it stays there when no
            // entry matches, which means not found.
            idx = Count();
            for (i = 0, last = Count() - 1; i <= last; i++)
            {
                // Matching uses object.Equals, which compares references unless the vendor type
                // overrides Equals.
                if (object.Equals(Vendor, FVendors[i]))
                {
                    idx = i;
                    break;
                }
            }
            if (idx < Count())
            {
                // Example with three vendors and idx 1: the loop runs for i = 1 only and copies
                // entry 2 into slot 1, then the resize cuts the array to length 2.
                for (i = idx, last = Count() - 2; i <= last; i++)
                    FVendors[i] = FVendors[i + 1];
                Array.Resize(ref FVendors, Count() - 1);
            }
        }

        /// <summary>
        /// Backing array, resized on every Add and every successful Remove; it stays null until the
        /// first Add.
        /// </summary>
        internal TDOMVendor[] FVendors;
    }

    //TDOMVendor
    [TUnitNameAttribute("Elrevia.Vcl.XmlDom")]
    public abstract class TDOMVendor
    {
        /// <summary>
        /// The name under which a vendor is registered and looked up; TDOMVendorList uses it as a
        /// unique key.
        /// </summary>
        public abstract string Description();
        public abstract IDOMImplementation DOMImplementation();
    }

    //TCLRDOMNodeList
    [TUnitNameAttribute("Elrevia.Vcl.ClrXmlDom")]
    public class TCLRDOMNodeList : TCLRDOMInterface, IDOMNodeList
    {
        /// <summary>
        /// The wrapped XmlNodeList; the constructor stores it as given.
        /// </summary>
        internal XmlNodeList FCLRNodeList;

        protected internal IDOMNode get_item(int index)
        {
            IDOMNode result;
            // XmlNodeList.Item returns null for an index outside the list instead of throwing, and
            // that null is what MakeNode receives.
            result = ClrXmlDom.MakeNode(CLRNodeList.Item(index));
            return result;
        }

        protected internal int get_length()
        {
            int result;
            // Counted from the wrapped list on each call rather than stored, so it follows later
            // changes when the list is a live child collection.
            result = CLRNodeList.Count;
            return result;
        }

        public TCLRDOMNodeList(XmlNodeList ANodeList)
        {
            FCLRNodeList = ANodeList;
        }

        [Browsable(false)]
        public XmlNodeList CLRNodeList
        {
            get
            {
                XmlNodeList result;
                result = FCLRNodeList;
                return result;
            }
        }
    }

    //TCLRDOMNamedNodeMap
    [TUnitNameAttribute("Elrevia.Vcl.ClrXmlDom")]
    public class TCLRDOMNamedNodeMap : TCLRDOMInterface, IDOMNamedNodeMap
    {
        /// <summary>
        /// The wrapped XmlNamedNodeMap, usually the attribute collection of an element, as obtained
        /// by TCLRDOMNode.get_attributes.
        /// </summary>
        internal XmlNamedNodeMap FCLRNamedNodeMap;

        protected internal IDOMNode get_item(int index)
        {
            IDOMNode result;
            result = ClrXmlDom.MakeNode(CLRNamedNodeMap.Item(index));
            return result;
        }

        protected internal int get_length()
        {
            int result;
            result = CLRNamedNodeMap.Count;
            return result;
        }

        protected internal IDOMNode getNamedItem([In] string name)
        {
            IDOMNode result;
            result = ClrXmlDom.MakeNode(CLRNamedNodeMap.GetNamedItem(name));
            return result;
        }

        IDOMNode IDOMNamedNodeMap.getNamedItem(string name)
        {
            IDOMNode result;
            result = getNamedItem(name);
            return result;
        }

        protected internal IDOMNode setNamedItem([In] IDOMNode newItem)
        {
            IDOMNode result;
            // The given node is unwrapped and added or swapped in by name; the result is whatever
            // XmlNamedNodeMap.SetNamedItem returns for that name, wrapped again.
            result = ClrXmlDom.MakeNode(CLRNamedNodeMap.SetNamedItem(ClrXmlDom.GetCLRNode(newItem)));
            return result;
        }

        IDOMNode IDOMNamedNodeMap.setNamedItem(IDOMNode newItem)
        {
            IDOMNode result;
            result = setNamedItem(newItem);
            return result;
        }

        protected internal IDOMNode removeNamedItem([In] string name)
        {
            IDOMNode result;
            result = ClrXmlDom.MakeNode(CLRNamedNodeMap.RemoveNamedItem(name));
            return result;
        }

        IDOMNode IDOMNamedNodeMap.removeNamedItem(string name)
        {
            IDOMNode result;
            result = removeNamedItem(name);
            return result;
        }

        protected internal IDOMNode getNamedItemNS([In] string namespaceURI, [In] string localName)
        {
            IDOMNode result;
            // The DOM argument order is namespace then local name, while
            // XmlNamedNodeMap.GetNamedItem takes local name first, so the two are swapped here.
            result = ClrXmlDom.MakeNode(CLRNamedNodeMap.GetNamedItem(localName, namespaceURI));
            return result;
        }

        IDOMNode IDOMNamedNodeMap.getNamedItemNS(string namespaceURI, string localName)
        {
            IDOMNode result;
            result = getNamedItemNS(namespaceURI, localName);
            return result;
        }

        protected internal IDOMNode setNamedItemNS([In] IDOMNode arg)
        {
            IDOMNode result;
            // Performs exactly the same call as setNamedItem, so the node's namespace and local
            // name come from the XmlNode itself.
            result = ClrXmlDom.MakeNode(CLRNamedNodeMap.SetNamedItem(ClrXmlDom.GetCLRNode(arg)));
            return result;
        }

        IDOMNode IDOMNamedNodeMap.setNamedItemNS(IDOMNode arg)
        {
            IDOMNode result;
            result = setNamedItemNS(arg);
            return result;
        }

        protected internal IDOMNode removeNamedItemNS([In] string namespaceURI, [In] string localName)
        {
            IDOMNode result;
            // The arguments are swapped into the local-name-then-namespace order that
            // XmlNamedNodeMap.RemoveNamedItem expects, as in getNamedItemNS.
            result = ClrXmlDom.MakeNode(CLRNamedNodeMap.RemoveNamedItem(localName, namespaceURI));
            return result;
        }

        IDOMNode IDOMNamedNodeMap.removeNamedItemNS(string namespaceURI, string localName)
        {
            IDOMNode result;
            result = removeNamedItemNS(namespaceURI, localName);
            return result;
        }

        public TCLRDOMNamedNodeMap(XmlNamedNodeMap ANamedNodeMap)
        {
            FCLRNamedNodeMap = ANamedNodeMap;
        }

        [Browsable(false)]
        public XmlNamedNodeMap CLRNamedNodeMap
        {
            get
            {
                XmlNamedNodeMap result;
                result = FCLRNamedNodeMap;
                return result;
            }
        }
    }
}
