/*
 * Exposes System.Xml nodes, node lists and attribute maps through the IDOM interfaces, and keeps a
 * registry of DOM vendors plus a DOM exception type. Each wrapper holds one System.Xml object and
 * forwards every call to it. Incoming IDOMNode arguments are unwrapped with Unit.FromIDOMNode and
 * returned System.Xml nodes are wrapped again with Unit.AsDOMNode, so callers only ever hold
 * interfaces. A node wrapper creates its child-list, attribute-map and owner-document wrappers on
 * first use and then reuses them. Boolean results cross the interface as WordBool, with -1 for
 * true and 0 for false.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.IO;
using Elrevia.Delphi;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.XmlDom;

namespace Elrevia.Vcl.ClrXmlDom
{
    /// <summary>
    /// Adapter from one System.Xml.XmlNode to IDOMNode and its extensions; the protected internal
    /// methods do the work and the explicit interface members only delegate to them.
    /// </summary>
    public class TCLRDOMNode : TCLRDOMInterface, XmlNodeRef, IDOMNode, IDOMNodeEx, IDOMNodeSelect
    {
        /// <summary>
        /// The wrapped node, assigned once by the constructor and read back through CLRNode by
        /// every method.
        /// </summary>
        internal System.Xml.XmlNode FNode;
        /// <summary>
        /// Child-list wrapper, created by the first get_childNodes call and returned unchanged
        /// afterwards.
        /// </summary>
        internal IDOMNodeList FChildNodes;
        /// <summary>
        /// Attribute-map wrapper, created by get_attributes only when the wrapped node has an
        /// attribute collection.
        /// </summary>
        internal IDOMNamedNodeMap FAttributes;
        /// <summary>
        /// Owner-document wrapper, created by the first get_ownerDocument call.
        /// </summary>
        internal IDOMDocument FOwnerDocument;
        /// <summary>
        /// Gives the raw System.Xml node to code that needs to reach past the IDOM interfaces.
        /// </summary>
        protected internal System.Xml.XmlNode GetXMLDOMNode()
        {
            return CLRNode;
        }

        /// <summary>
        /// XmlNodeRef is the route Unit.FromIDOMNode-style code can use to get the System.Xml node
        /// back out of an IDOMNode.
        /// </summary>
        System.Xml.XmlNode XmlNodeRef.GetXMLDOMNode()
        {
            return this.GetXMLDOMNode();
        }

        protected internal string get_nodeName()
        {
            return CLRNode.Name;
        }

        protected internal string get_nodeValue()
        {
            return CLRNode.Value;
        }

        protected internal void set_nodeValue(string value)
        {
            CLRNode.Value = value;
        }

        /// <summary>
        /// XmlNodeType values are cast straight to the number, so element gives 1, attribute 2,
        /// text 3 and document 9, matching the DOM node type codes.
        /// </summary>
        protected internal ushort get_nodeType()
        {
            return (ushort)((int)(CLRNode.NodeType));
        }

        /// <summary>
        /// Each call wraps the current parent again, so moving the node is reflected at once.
        /// </summary>
        protected internal IDOMNode get_parentNode()
        {
            return Elrevia.Vcl.ClrXmlDom.Unit.AsDOMNode(CLRNode.ParentNode);
        }

        protected internal IDOMNodeList get_childNodes()
        {
            // XmlNode.ChildNodes is a live list, so wrapping it once is enough: later inserts and
            // removals show through the same cached wrapper.
            if (FChildNodes == null)
                FChildNodes = Elrevia.Vcl.ClrXmlDom.Unit.AsNodeList(CLRNode.ChildNodes);
            return FChildNodes;
        }

        protected internal IDOMNode get_firstChild()
        {
            return Elrevia.Vcl.ClrXmlDom.Unit.AsDOMNode(CLRNode.FirstChild);
        }

        protected internal IDOMNode get_lastChild()
        {
            return Elrevia.Vcl.ClrXmlDom.Unit.AsDOMNode(CLRNode.LastChild);
        }

        protected internal IDOMNode get_previousSibling()
        {
            return Elrevia.Vcl.ClrXmlDom.Unit.AsDOMNode(CLRNode.PreviousSibling);
        }

        protected internal IDOMNode get_nextSibling()
        {
            return Elrevia.Vcl.ClrXmlDom.Unit.AsDOMNode(CLRNode.NextSibling);
        }

        protected internal IDOMNamedNodeMap get_attributes()
        {
            // Nodes such as text or comments have no attribute collection; then nothing is cached
            // and null is returned, and the check is repeated on the next call.
            if ((FAttributes == null) && (CLRNode.Attributes != null))
                FAttributes = Elrevia.Vcl.ClrXmlDom.Unit.AsNamedNodeMap(CLRNode.Attributes);
            return FAttributes;
        }

        protected internal IDOMDocument get_ownerDocument()
        {
            // The wrapper is made only once, so repeated calls hand back the same IDOMDocument
            // instance.
            if (FOwnerDocument == null)
                FOwnerDocument = new TCLRDOMDocument(CLRNode.OwnerDocument) as IDOMDocument;
            return FOwnerDocument;
        }

        protected internal string get_namespaceURI()
        {
            return CLRNode.NamespaceURI;
        }

        protected internal string get_prefix()
        {
            return CLRNode.Prefix;
        }

        protected internal string get_localName()
        {
            return CLRNode.LocalName;
        }

        /// <summary>
        /// Both arguments are unwrapped to System.Xml nodes before XmlNode.InsertBefore places
        /// newChild ahead of refChild, and the inserted node comes back wrapped.
        /// </summary>
        protected internal IDOMNode insertBefore([In] IDOMNode newChild, [In] IDOMNode refChild)
        {
            return Elrevia.Vcl.ClrXmlDom.Unit.AsDOMNode(CLRNode.InsertBefore(Elrevia.Vcl.ClrXmlDom.Unit.FromIDOMNode(newChild), Elrevia.Vcl.ClrXmlDom.Unit.FromIDOMNode(refChild)));
        }

        /// <summary>
        /// Explicit interface members like this one exist only to route interface calls to the
        /// protected internal method of the same name.
        /// </summary>
        IDOMNode IDOMNode.insertBefore(IDOMNode newChild, IDOMNode refChild)
        {
            return this.insertBefore(newChild, refChild);
        }

        /// <summary>
        /// XmlNode.ReplaceChild swaps the nodes and returns the node that was taken out, which is
        /// wrapped for the caller.
        /// </summary>
        protected internal IDOMNode replaceChild([In] IDOMNode newChild, [In] IDOMNode oldChild)
        {
            return Elrevia.Vcl.ClrXmlDom.Unit.AsDOMNode(CLRNode.ReplaceChild(Elrevia.Vcl.ClrXmlDom.Unit.FromIDOMNode(newChild), Elrevia.Vcl.ClrXmlDom.Unit.FromIDOMNode(oldChild)));
        }

        IDOMNode IDOMNode.replaceChild(IDOMNode newChild, IDOMNode oldChild)
        {
            return this.replaceChild(newChild, oldChild);
        }

        /// <summary>
        /// The detached node is returned wrapped, so the caller can still insert it elsewhere.
        /// </summary>
        protected internal IDOMNode removeChild([In] IDOMNode childNode)
        {
            return Elrevia.Vcl.ClrXmlDom.Unit.AsDOMNode(CLRNode.RemoveChild(Elrevia.Vcl.ClrXmlDom.Unit.FromIDOMNode(childNode)));
        }

        IDOMNode IDOMNode.removeChild(IDOMNode childNode)
        {
            return this.removeChild(childNode);
        }

        protected internal IDOMNode appendChild([In] IDOMNode newChild)
        {
            // Unwraps the argument once so the same System.Xml node can be compared with what
            // AppendChild returns.
            System.Xml.XmlNode n = Elrevia.Vcl.ClrXmlDom.Unit.FromIDOMNode(newChild);
            System.Xml.XmlNode c = CLRNode.AppendChild(n);
            // When System.Xml hands back the very node that was passed in, the caller's own
            // wrapper is returned instead of a new one, so the caller keeps the same interface
            // instance; any other result is wrapped afresh.
            if (object.Equals(c, n))
                return newChild;
            else
                return Elrevia.Vcl.ClrXmlDom.Unit.AsDOMNode(c);
        }

        IDOMNode IDOMNode.appendChild(IDOMNode newChild)
        {
            return this.appendChild(newChild);
        }

        protected internal Elrevia.Delphi.WordBool hasChildNodes()
        {
            // Converts the .NET bool to WordBool: -1 when the node has children, 0 otherwise.
            return (Elrevia.Delphi.WordBool)(CLRNode.HasChildNodes ? -1 : 0);
        }

        Elrevia.Delphi.WordBool IDOMNode.hasChildNodes()
        {
            return this.hasChildNodes();
        }

        protected internal IDOMNode cloneNode(Elrevia.Delphi.WordBool deep)
        {
            // Any nonzero WordBool counts as true, so both -1 and 1 request a deep copy that
            // includes all descendants; 0 copies only the node itself.
            return Elrevia.Vcl.ClrXmlDom.Unit.AsDOMNode(CLRNode.CloneNode(((uint)((int)deep) != 0)));
        }

        IDOMNode IDOMNode.cloneNode(Elrevia.Delphi.WordBool deep)
        {
            return this.cloneNode(deep);
        }

        protected internal void normalize()
        {
            // XmlNode.Normalize merges adjacent text nodes in this subtree, so child lists and
            // wrappers taken before the call may point at nodes that are no longer attached.
            CLRNode.Normalize();
        }

        void IDOMNode.normalize()
        {
            this.normalize();
        }

        protected internal Elrevia.Delphi.WordBool supports([In] string feature, [In] string version)
        {
            // Passes feature and version straight to XmlNode.Supports and turns the answer into -1
            // or 0.
            return (Elrevia.Delphi.WordBool)(CLRNode.Supports(feature, version) ? -1 : 0);
        }

        Elrevia.Delphi.WordBool IDOMNode.supports(string feature, string version)
        {
            return this.supports(feature, version);
        }

        protected internal string get_text()
        {
            // InnerText joins the text of the node and all its descendants, so for an element this
            // is the concatenated text content and not the value of one child.
            return CLRNode.InnerText;
        }

        protected internal string get_xml()
        {
            // OuterXml serialises the node together with its own markup, not just its children.
            return CLRNode.OuterXml;
        }

        /// <summary>
        /// Runs the stylesheet over this node and returns the result text through output; the
        /// previous content of output is replaced.
        /// </summary>
        protected internal void transformNode([In] IDOMNode stylesheet, ref string output)
        {
            System.Xml.Xsl.XslTransform t = new System.Xml.Xsl.XslTransform();
            // XmlNode implements IXPathNavigable, so the unwrapped stylesheet node can be loaded
            // directly without serialising it first.
            t.Load(Elrevia.Vcl.ClrXmlDom.Unit.FromIDOMNode(stylesheet) as System.Xml.XPath.IXPathNavigable);
            System.IO.TextWriter o = new System.IO.StringWriter();
            // No XSLT argument list is passed, so the stylesheet gets no external parameters or
            // extension objects.
            t.Transform(CLRNode as System.Xml.XPath.IXPathNavigable, null, o);
            output = o.ToString();
        }

        /// <summary>
        /// Same transformation as the string overload, but the result is parsed into the given
        /// document; output must implement IDOMPersist for the load to happen.
        /// </summary>
        protected internal void transformNode([In] IDOMNode stylesheet, [In] IDOMDocument output)
        {
            System.Xml.Xsl.XslTransform t = new System.Xml.Xsl.XslTransform();
            t.Load(Elrevia.Vcl.ClrXmlDom.Unit.FromIDOMNode(stylesheet) as System.Xml.XPath.IXPathNavigable);
            System.IO.MemoryStream o = new System.IO.MemoryStream();
            t.Transform(CLRNode as System.Xml.XPath.IXPathNavigable, null, o);
            // The stream is positioned at its end after writing; rewinding to 0 lets
            // loadFromStream read the result from its start instead of finding nothing.
            o.Position = 0;
            (output as IDOMPersist).loadFromStream(o);
        }

        void IDOMNodeEx.transformNode(IDOMNode stylesheet, IDOMDocument output)
        {
            this.transformNode(stylesheet, output);
        }

        protected internal IDOMNode selectNode([In] string nodePath)
        {
            // SelectSingleNode gives the first match of the XPath expression or null, and null is
            // passed back unwrapped so callers can test for no match.
            System.Xml.XmlNode r = CLRNode.SelectSingleNode(nodePath);
            if (r != null)
                return Elrevia.Vcl.ClrXmlDom.Unit.AsDOMNode(r);
            else
                return null;
        }

        IDOMNode IDOMNodeSelect.selectNode(string nodePath)
        {
            return this.selectNode(nodePath);
        }

        protected internal IDOMNodeList selectNodes([In] string nodePath)
        {
            // Matches are evaluated against this node as the context node; a non-null result is
            // wrapped as an IDOMNodeList.
            System.Xml.XmlNodeList r = CLRNode.SelectNodes(nodePath);
            if (r != null)
                return Elrevia.Vcl.ClrXmlDom.Unit.AsNodeList(r);
            else
                return null;
        }

        IDOMNodeList IDOMNodeSelect.selectNodes(string nodePath)
        {
            return this.selectNodes(nodePath);
        }

        protected internal void set_text([In] string Value)
        {
            // Setting InnerText replaces all children of the node with a single text node holding
            // Value.
            CLRNode.InnerText = Value;
        }

        /// <summary>
        /// The node must not be null; every other method reads it through CLRNode without checking.
        /// </summary>
        public TCLRDOMNode(System.Xml.XmlNode ANode)
        {
            // A null node triggers an assertion failure instead of storing null.
            if (ANode == null)
                Elrevia.Delphi.Units.System.Assert("Assertion failure", @"C:\Builds\TP\clr\xml\Elrevia.Vcl.ClrXmlDom.pas", 456);
            this.FNode = ANode;
        }

        /// <summary>
        /// Hidden from the designer's property grid by Browsable(false), as it is a raw System.Xml
        /// object.
        /// </summary>
        [BrowsableAttribute(false)]
        public System.Xml.XmlNode CLRNode
        {
            get
            {
                return FNode;
            }
        }
    }

    /// <summary>
    /// Base class for the wrappers in this namespace; it supplies object-style helpers, each
    /// forwarding to TObjectHelper with this instance or, in the static ones, with the type given
    /// as Self.
    /// </summary>
    public class TCLRDOMInterface
    {
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// The static helpers take the class as a System.Type and convert it to a ClassReference
        /// before calling TObjectHelper.
        /// </summary>
        public static string ClassName(System.Type Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)(Self));
        }

        public static bool ClassNameIs(System.Type Self, [In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)(Self), Name);
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
        public static Elrevia.Delphi.ClassReference ClassParent(System.Type Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)(Self));
        }

        public static System.Type ClassInfo(System.Type Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)(Self));
        }

        public static bool InheritsFrom(System.Type Self, Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)(Self), AClass);
        }

        public static System.Reflection.MemberInfo MethodAddress(System.Type Self, [In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)(Self), AName);
        }

        public static string MethodName(System.Type Self, System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)(Self), ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Message is passed by reference, so TObjectHelper.Dispatch can change it for the caller.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
    }
}

namespace Elrevia.Vcl.XmlDom
{
    /// <summary>
    /// Registry of DOM vendors kept in an array in registration order, with each Description
    /// allowed only once.
    /// </summary>
    public class TDOMVendorList
    {
        /// <summary>
        /// Stays null until the first Add; Count treats null as zero vendors.
        /// </summary>
        internal TDOMVendor[] FVendors;
        /// <summary>
        /// Indexes the array directly, so with no vendors registered or with an index outside
        /// 0..Count-1 the lookup fails instead of returning null.
        /// </summary>
        protected internal TDOMVendor GetVendors(int Index)
        {
            return FVendors[Index];
        }

        public void Add([In] TDOMVendor Vendor)
        {
            int n;
            object[] s;
            // Registering a second vendor with an equal Description throws an exception whose
            // message is the SDuplicateRegistration resource formatted with that description.
            if (Find(Vendor.Description()) != null)
                throw Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.XmlConst.Unit), @"Elrevia.Vcl.XmlConst:SDuplicateRegistration"), s = new object[] {Vendor.Description()});
            // Grows the array by exactly one: with two vendors a new array of length 3 is made,
            // entries 0 and 1 are copied, and the new vendor goes into index 2.
            n = Count();
            TDOMVendor[] k = new TDOMVendor[n + 1];
            if (FVendors != null)
                System.Array.Copy(FVendors, 0, k, 0, n);
            FVendors = k;
            (FVendors[n]) = Vendor;
        }

        public int Count()
        {
            TDOMVendor[] i = FVendors;
            // Reports zero for the initial null array instead of failing.
            return ((i != null) ? i.Length : 0);
        }

        /// <summary>
        /// Linear search in registration order; the first vendor whose Description gives 0 from
        /// CompareStr against VendorDesc is returned, or null when none matches or the list is
        /// empty.
        /// </summary>
        public TDOMVendor Find([In] string VendorDesc)
        {
            int n;
            TDOMVendor r = null;
            int s = 0;
            n = s;
            // Skips the loop when the list is empty, because the do-while would otherwise read
            // index 0 before testing the bound.
            if (Count() - 1 >= n)
            {
                do
                {
                    if (Elrevia.Delphi.Units.System.CompareStr(VendorDesc, FVendors[n].Description()) == 0)
                    {
                        r = FVendors[n];
                        break;
                    }
                    n++;
                }
                while (!(n == Count()));
            }
            return r;
        }

        /// <summary>
        /// Removes the first entry equal to Vendor by object.Equals and keeps the order of the
        /// rest; a vendor not in the list leaves it unchanged.
        /// </summary>
        public void Remove([In] TDOMVendor Vendor)
        {
            int n, p;
            // o starts at Count, which means not found unless the search below sets it to a real
            // index.
            int o = Count();
            int q = 0;
            p = q;
            if (Count() - 1 >= p)
            {
                do
                {
                    if (object.Equals(Vendor, FVendors[p]))
                    {
                        o = p;
                        break;
                    }
                    p++;
                }
                while (!(p == Count()));
            }
            // Shifts later entries down by one and cuts the last slot: removing B from [A, B, C]
            // gives o = 1, shifting yields [A, C, C], and copying the first two gives [A, C].
            if (o < Count())
            {
                for (n = o + 1; n < Count(); n++)
                    (FVendors[n - 1]) = FVendors[n];
                // Removing the only vendor leaves an empty array of length 0 rather than null;
                // Count still reports 0.
                TDOMVendor[] t = new TDOMVendor[Count() - 1];
                System.Array.Copy(FVendors, 0, t, 0, Count() - 1);
                FVendors = t;
            }
        }

        /// <summary>
        /// IndexerName makes the indexer appear to other .NET languages as a property called
        /// Vendors.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("Vendors")]
        [BrowsableAttribute(false)]
        public TDOMVendor this[int Index]
        {
            get
            {
                return GetVendors(Index);
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        public static string ClassName(System.Type Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)(Self));
        }

        public static bool ClassNameIs(System.Type Self, [In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)(Self), Name);
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
        public static Elrevia.Delphi.ClassReference ClassParent(System.Type Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)(Self));
        }

        public static System.Type ClassInfo(System.Type Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)(Self));
        }

        public static bool InheritsFrom(System.Type Self, Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)(Self), AClass);
        }

        public static System.Reflection.MemberInfo MethodAddress(System.Type Self, [In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)(Self), AName);
        }

        public static string MethodName(System.Type Self, System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)(Self), ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
    }

    /// <summary>
    /// Base for a DOM provider that can be registered in TDOMVendorList.
    /// </summary>
    public abstract class TDOMVendor
    {
        /// <summary>
        /// The registry uses this text as the vendor's unique key, both for the duplicate check in
        /// Add and for lookups in Find.
        /// </summary>
        public abstract string Description();

        /// <summary>
        /// Supplies the IDOMImplementation through which this vendor's documents are obtained.
        /// </summary>
        public abstract IDOMImplementation DOMImplementation();

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        public static string ClassName(System.Type Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)(Self));
        }

        public static bool ClassNameIs(System.Type Self, [In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)(Self), Name);
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
        public static Elrevia.Delphi.ClassReference ClassParent(System.Type Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)(Self));
        }

        public static System.Type ClassInfo(System.Type Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)(Self));
        }

        public static bool InheritsFrom(System.Type Self, Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)(Self), AClass);
        }

        public static System.Reflection.MemberInfo MethodAddress(System.Type Self, [In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)(Self), AName);
        }

        public static string MethodName(System.Type Self, System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)(Self), ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
    }
}

namespace Elrevia.Vcl.ClrXmlDom
{
    /// <summary>
    /// Adapter from System.Xml.XmlNodeList to IDOMNodeList; it wraps each node only when it is
    /// asked for.
    /// </summary>
    public class TCLRDOMNodeList : TCLRDOMInterface, IDOMNodeList
    {
        internal System.Xml.XmlNodeList FNodeList;
        protected internal IDOMNode get_item(int index)
        {
            // XmlNodeList.Item yields null for an index outside 0..Count-1, and that null is
            // passed on to AsDOMNode.
            return Elrevia.Vcl.ClrXmlDom.Unit.AsDOMNode(CLRNodeList.Item(index));
        }

        protected internal int get_length()
        {
            // The length is read from the underlying list each call, so a live list reports its
            // current size.
            return CLRNodeList.Count;
        }

        /// <summary>
        /// The list is stored as given; no copy is taken and no null check is made.
        /// </summary>
        public TCLRDOMNodeList(System.Xml.XmlNodeList ANodeList)
        {
            FNodeList = ANodeList;
        }

        [BrowsableAttribute(false)]
        public System.Xml.XmlNodeList CLRNodeList
        {
            get
            {
                return FNodeList;
            }
        }
    }

    /// <summary>
    /// Adapter from System.Xml.XmlNamedNodeMap, such as an element's attribute collection, to
    /// IDOMNamedNodeMap.
    /// </summary>
    public class TCLRDOMNamedNodeMap : TCLRDOMInterface, IDOMNamedNodeMap
    {
        internal System.Xml.XmlNamedNodeMap FNamedNodeMap;
        protected internal IDOMNode get_item(int index)
        {
            return Elrevia.Vcl.ClrXmlDom.Unit.AsDOMNode(CLRNamedNodeMap.Item(index));
        }

        protected internal int get_length()
        {
            return CLRNamedNodeMap.Count;
        }

        protected internal IDOMNode getNamedItem([In] string name)
        {
            // GetNamedItem matches by qualified name and gives null when no item has that name.
            return Elrevia.Vcl.ClrXmlDom.Unit.AsDOMNode(CLRNamedNodeMap.GetNamedItem(name));
        }

        IDOMNode IDOMNamedNodeMap.getNamedItem(string name)
        {
            return this.getNamedItem(name);
        }

        protected internal IDOMNode setNamedItem([In] IDOMNode newItem)
        {
            // The map's SetNamedItem returns the node that newItem replaced, or null if nothing
            // was replaced, and that result is wrapped.
            return Elrevia.Vcl.ClrXmlDom.Unit.AsDOMNode(CLRNamedNodeMap.SetNamedItem(Elrevia.Vcl.ClrXmlDom.Unit.FromIDOMNode(newItem)));
        }

        IDOMNode IDOMNamedNodeMap.setNamedItem(IDOMNode newItem)
        {
            return this.setNamedItem(newItem);
        }

        protected internal IDOMNode removeNamedItem([In] string name)
        {
            // Returns the removed item wrapped; a name that is not present gives null from the
            // map.
            return Elrevia.Vcl.ClrXmlDom.Unit.AsDOMNode(CLRNamedNodeMap.RemoveNamedItem(name));
        }

        IDOMNode IDOMNamedNodeMap.removeNamedItem(string name)
        {
            return this.removeNamedItem(name);
        }

        protected internal IDOMNode getNamedItemNS([In] string namespaceURI, [In] string localName)
        {
            // The arguments are swapped because the DOM order is namespace first while
            // XmlNamedNodeMap.GetNamedItem takes localName first and namespaceURI second.
            return Elrevia.Vcl.ClrXmlDom.Unit.AsDOMNode(CLRNamedNodeMap.GetNamedItem(localName, namespaceURI));
        }

        IDOMNode IDOMNamedNodeMap.getNamedItemNS(string namespaceURI, string localName)
        {
            return this.getNamedItemNS(namespaceURI, localName);
        }

        protected internal IDOMNode setNamedItemNS([In] IDOMNode arg)
        {
            // Uses the same SetNamedItem call as setNamedItem; the key comes from the node passed
            // in, not from separate name arguments.
            return Elrevia.Vcl.ClrXmlDom.Unit.AsDOMNode(CLRNamedNodeMap.SetNamedItem(Elrevia.Vcl.ClrXmlDom.Unit.FromIDOMNode(arg)));
        }

        IDOMNode IDOMNamedNodeMap.setNamedItemNS(IDOMNode arg)
        {
            return this.setNamedItemNS(arg);
        }

        protected internal IDOMNode removeNamedItemNS([In] string namespaceURI, [In] string localName)
        {
            // Same argument swap as getNamedItemNS, to fit RemoveNamedItem(localName,
            // namespaceURI).
            return Elrevia.Vcl.ClrXmlDom.Unit.AsDOMNode(CLRNamedNodeMap.RemoveNamedItem(localName, namespaceURI));
        }

        IDOMNode IDOMNamedNodeMap.removeNamedItemNS(string namespaceURI, string localName)
        {
            return this.removeNamedItemNS(namespaceURI, localName);
        }

        /// <summary>
        /// The map is stored as given, without a copy or a null check.
        /// </summary>
        public TCLRDOMNamedNodeMap(System.Xml.XmlNamedNodeMap ANamedNodeMap)
        {
            FNamedNodeMap = ANamedNodeMap;
        }

        [BrowsableAttribute(false)]
        public System.Xml.XmlNamedNodeMap CLRNamedNodeMap
        {
            get
            {
                return FNamedNodeMap;
            }
        }
    }
}

namespace Elrevia.Vcl.XmlDom
{
    /// <summary>
    /// Exception for DOM errors, carrying a numeric DOM error code next to the usual message.
    /// </summary>
    public class DOMException : System.Exception
    {
        /// <summary>
        /// Public and never set by the constructors shown, so it keeps 0 unless code assigns it
        /// after creation.
        /// </summary>
        public ushort code;
        /// <summary>
        /// The static Create helpers build an exception of the class given as Self through
        /// ExceptionHelper and return it without throwing; the caller must throw it.
        /// </summary>
        public static System.Exception CreateFmt(System.Type Self, [In] string Msg, [In] params object[] Args)
        {
            return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmt((Elrevia.Delphi.ClassReference)(Self), Msg, Args);
        }

        public static System.Exception CreateHelp(System.Type Self, [In] string Msg, int AHelpContext)
        {
            return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateHelp((Elrevia.Delphi.ClassReference)(Self), Msg, AHelpContext);
        }

        public static System.Exception CreateFmtHelp(System.Type Self, [In] string Msg, [In] object[] Args, int AHelpContext)
        {
            return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmtHelp((Elrevia.Delphi.ClassReference)(Self), Msg, Args, AHelpContext);
        }

        /// <summary>
        /// Delegates to ExceptionHelper.HResult with this exception.
        /// </summary>
        public int HResult()
        {
            return Elrevia.Vcl.SysUtils.ExceptionHelper.HResult(this);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        public static string ClassName(System.Type Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)(Self));
        }

        public static bool ClassNameIs(System.Type Self, [In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)(Self), Name);
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
        public static Elrevia.Delphi.ClassReference ClassParent(System.Type Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)(Self));
        }

        public static System.Type ClassInfo(System.Type Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)(Self));
        }

        public static bool InheritsFrom(System.Type Self, Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)(Self), AClass);
        }

        public static System.Reflection.MemberInfo MethodAddress(System.Type Self, [In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)(Self), AName);
        }

        public static string MethodName(System.Type Self, System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)(Self), ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// The three constructors map directly to the System.Exception constructors with no
        /// message, a message, or a message and an inner exception.
        /// </summary>
        public DOMException()
        {
        }

        public DOMException(string message) : base(message)
        {
        }

        public DOMException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
