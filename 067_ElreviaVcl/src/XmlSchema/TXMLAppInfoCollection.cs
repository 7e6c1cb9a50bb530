/*
 * Presents an XML node collection as two typed collections, one of appinfo items and one of
 * documentation items, each built on TXMLNodeCollection. Each class casts the untyped nodes that
 * its base stores or creates to its own item interface. The app-info collection also has a lookup
 * that returns the first item of a requested runtime type, or appends a new appinfo element of a
 * given node class when none matches. Every other member forwards to the base implementation and
 * is paired with an explicit interface implementation, so interface calls go through the class's
 * own method. Both static constructors run the Unit type's class constructor before the class is
 * used.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.XmlDoc;
using Elrevia.Vcl.XmlDom;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.XmlSchema;

namespace Elrevia.Vcl.XmlSchema
{
    /// <summary>
    /// Typed collection of app-info nodes: stored items are read back as IXMLAppInfo, and
    /// GetAppInfo adds a search by runtime type with optional creation.
    /// </summary>
    public class TXMLAppInfoCollection : TXMLNodeCollection, IXMLAppInfoCollection
    {
        /// <summary>
        /// Runs the Unit type's static constructor first, so anything it initialises is ready
        /// before this class is touched; RunClassConstructor does nothing if that constructor has
        /// already run.
        /// </summary>
        static TXMLAppInfoCollection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        /// <summary>
        /// Wraps an existing DOM node; the node, parent and owner document are passed unchanged to
        /// the base constructor.
        /// </summary>
        public          TXMLAppInfoCollection([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc) :
            base(ADOMNode, AParentNode, OwnerDoc)
        {
            
        }
        /// <summary>
        /// Builds the collection on a host node; HostTag defaults to default(dh), and both
        /// arguments go unchanged to the base constructor.
        /// </summary>
        public          TXMLAppInfoCollection(TXMLNode HostNode, [In] [DefaultParameterValue(default(dh))] dh HostTag) :
            base(HostNode, HostTag)
        {
            
        }
        /// <summary>
        /// Returns the first item whose runtime type is AppInfoType, searching in index order; if
        /// none matches it appends a new appinfo child of AppInfoClassType, or returns null when
        /// that class type is null.
        /// </summary>
        protected internal IXMLAppInfo  GetAppInfo([In] Type AppInfoType, [In] [DefaultParameterValue(null)] [Elrevia.Delphi.TAliasType(typeof(TXMLNodeClass))] TXMLNode.az AppInfoClassType)
{
    // The loop keeps an inclusive upper bound in last; for Count = 3, first = 0 and last = 2.
    int first = 0;
    int last = Count - 1;
    int index = first;
    // Skips the search when the collection is empty: Count = 0 gives last = -1, which is below
    // index 0, so the do-while body never runs on a missing item.
    if (last >= index)
    {
        // Turns the inclusive bound into an exclusive stop value; with Count = 3, last becomes 3
        // and the loop visits indexes 0, 1 and 2, stopping when index reaches 3.
        last = last + 1;
        do
        {
            // Goes through the virtual GetItem, so an override in a subclass also changes what
            // this search sees.
            IXMLNode node = GetItem(index);
            // IsInstanceOfType also matches subclasses of AppInfoType and classes that implement
            // it when it is an interface, and it is false for a null node.
            if (AppInfoType.IsInstanceOfType((object)node))
                return (IXMLAppInfo)((object)node);
            index = index + 1;
        } while (!(index == last));
    };
    // Only reached when no item matched; a non-null class type creates a new element, so repeat
    // calls with the same type return that same element instead of adding more.
    if (AppInfoClassType != null)
        return (IXMLAppInfo)((object)AddChild(Elrevia.Vcl.XmlDom.Unit.MakeNodeName(GetPrefix(), "appinfo"), GetNamespaceURI(), AppInfoClassType, -1));
    else
        return null;
}
        /// <summary>
        /// Explicit implementation so interface callers reach the class's own GetAppInfo, including
        /// any override of GetItem it calls.
        /// </summary>
        IXMLAppInfo IXMLAppInfoCollection.GetAppInfo(Type AppInfoType, TXMLNode.az AppInfoClassType)
{
    return GetAppInfo(AppInfoType, AppInfoClassType);
}
        /// <summary>
        /// Creates an item through AddItem with index -1, the same value Insert would receive, and
        /// casts the result to IXMLAppInfo; the cast throws if the created node does not implement
        /// that interface.
        /// </summary>
        protected internal IXMLAppInfo  Add() =>
            (IXMLAppInfo)((object)AddItem(-1));
        /// <summary>
        /// Interface entry for Add, forwarding to the class method above.
        /// </summary>
        IXMLAppInfo IXMLAppInfoCollection.Add()
{
    return Add();
}
        /// <summary>
        /// Virtual so subclasses can change how an index maps to an item; GetAppInfo depends on it.
        /// </summary>
        protected internal virtual IXMLAppInfo  GetItem(int Index)
{
        IXMLAppInfo result;
        // The int index becomes an OleVariant key for the List indexer; the cast throws
        // InvalidCastException if the stored node is not an IXMLAppInfo.
        result = (IXMLAppInfo)((object)List[OleVariantHelper.op_Implicit(Index)]);
    return result;
}
        /// <summary>
        /// Interface entry for GetItem; it calls the virtual method, so overrides apply to
        /// interface callers too.
        /// </summary>
        IXMLAppInfo IXMLAppInfoCollection.GetItem(int Index)
{
    return GetItem(Index);
}
        /// <summary>
        /// Same as Add but passes the caller's index to AddItem, so the new item is placed where
        /// the base decides for that index.
        /// </summary>
        protected internal IXMLAppInfo  Insert(int Index) =>
            (IXMLAppInfo)((object)AddItem(Index));
        IXMLAppInfo IXMLAppInfoCollection.Insert(int Index)
{
    return Insert(Index);
}
        /// <summary>
        /// Re-exposes the base count; GetAppInfo uses Count to bound its search.
        /// </summary>
        protected internal  int GetCount() =>
            base.GetCount();
        /// <summary>
        /// Maps the node-collection interface's GetCount onto this class's method.
        /// </summary>
        int IXMLNodeCollection.GetCount()
{
    return GetCount();
}
        protected internal  IXMLNode GetNode(int Index) =>
            base.GetNode(Index);
        IXMLNode IXMLNodeCollection.GetNode(int Index)
{
    return GetNode(Index);
}
        /// <summary>
        /// Clear, Delete and Remove forward to the base and change which items GetAppInfo can find
        /// afterwards.
        /// </summary>
        protected internal  void Clear()
{
    base.Clear();
}
        void IXMLNodeCollection.Clear()
{
    Clear();
}
        protected internal  void Delete(int Index)
{
    base.Delete(Index);
}
        void IXMLNodeCollection.Delete(int Index)
{
    Delete(Index);
}
        /// <summary>
        /// Returns whatever int the base Remove returns for the given item.
        /// </summary>
        protected internal  int Remove([In] IXMLNode AItem) =>
            base.Remove(AItem);
        int IXMLNodeCollection.Remove(IXMLNode AItem)
{
    return Remove(AItem);
}
        /// <summary>
        /// Attribute values come back as OLE variants, marked by the return attribute on both this
        /// method and its interface twin.
        /// </summary>
        [return: OleVariant]
        protected internal  object GetAttribute([In] string AttrName) =>
            base.GetAttribute(AttrName);
        [return: OleVariant]
        object IXMLNode.GetAttribute(string AttrName)
{
    return GetAttribute(AttrName);
}
        protected internal  IXMLNodeList GetAttributeNodes() =>
            base.GetAttributeNodes();
        IXMLNodeList IXMLNode.GetAttributeNodes()
{
    return GetAttributeNodes();
}
        protected internal  IXMLNodeList GetChildNodes() =>
            base.GetChildNodes();
        IXMLNodeList IXMLNode.GetChildNodes()
{
    return GetChildNodes();
}
        /// <summary>
        /// IndexOrName is a variant, so callers may pass either a position or a name; the base
        /// decides which.
        /// </summary>
        [return: OleVariant]
        protected internal  object GetChildValue([In] [OleVariant] object IndexOrName) =>
            base.GetChildValue(IndexOrName);
        [return: OleVariant]
        object IXMLNode.GetChildValue(object IndexOrName)
{
    return GetChildValue(IndexOrName);
}
        protected internal  IXMLNodeCollection GetCollection() =>
            base.GetCollection();
        IXMLNodeCollection IXMLNode.GetCollection()
{
    return GetCollection();
}
        /// <summary>
        /// Gives access to the wrapped DOM node that the first constructor passed to the base.
        /// </summary>
        protected internal  IDOMNode GetDOMNode() =>
            base.GetDOMNode();
        IDOMNode IXMLNode.GetDOMNode()
{
    return GetDOMNode();
}
        protected internal  bool GetHasChildNodes() =>
            base.GetHasChildNodes();
        bool IXMLNode.GetHasChildNodes()
{
    return GetHasChildNodes();
}
        protected internal  bool GetIsTextElement() =>
            base.GetIsTextElement();
        bool IXMLNode.GetIsTextElement()
{
    return GetIsTextElement();
}
        protected internal  string GetLocalName() =>
            base.GetLocalName();
        string IXMLNode.GetLocalName()
{
    return GetLocalName();
}
        /// <summary>
        /// Also supplies the namespace that GetAppInfo gives to newly created appinfo elements.
        /// </summary>
        protected internal  string GetNamespaceURI() =>
            base.GetNamespaceURI();
        string IXMLNode.GetNamespaceURI()
{
    return GetNamespaceURI();
}
        protected internal  string GetNodeName() =>
            base.GetNodeName();
        string IXMLNode.GetNodeName()
{
    return GetNodeName();
}
        protected internal  TNodeType GetNodeType() =>
            base.GetNodeType();
        TNodeType IXMLNode.GetNodeType()
{
    return GetNodeType();
}
        [return: OleVariant]
        protected internal  object GetNodeValue() =>
            base.GetNodeValue();
        [return: OleVariant]
        object IXMLNode.GetNodeValue()
{
    return GetNodeValue();
}
        protected internal  IXMLDocument GetOwnerDocument() =>
            base.GetOwnerDocument();
        IXMLDocument IXMLNode.GetOwnerDocument()
{
    return GetOwnerDocument();
}
        protected internal  IXMLNode GetParentNode() =>
            base.GetParentNode();
        IXMLNode IXMLNode.GetParentNode()
{
    return GetParentNode();
}
        /// <summary>
        /// Also supplies the prefix that GetAppInfo joins to "appinfo" when it creates an element.
        /// </summary>
        protected internal  string GetPrefix() =>
            base.GetPrefix();
        string IXMLNode.GetPrefix()
{
    return GetPrefix();
}
        protected internal  bool GetReadOnly() =>
            base.GetReadOnly();
        bool IXMLNode.GetReadOnly()
{
    return GetReadOnly();
}
        protected internal  string GetText() =>
            base.GetText();
        string IXMLNode.GetText()
{
    return GetText();
}
        protected internal  string GetXML() =>
            base.GetXML();
        string IXMLNode.GetXML()
{
    return GetXML();
}
        /// <summary>
        /// The setters from here down forward to the base with their arguments unchanged; value
        /// arguments are variants.
        /// </summary>
        protected internal  void SetAttribute([In] string AttrName, [In] [OleVariantAttribute] object Value)
{
    base.SetAttribute(AttrName, Value);
}
        void IXMLNode.SetAttribute(string AttrName, object Value)
{
    SetAttribute(AttrName, Value);
}
        protected internal  void SetChildValue([In] [OleVariantAttribute] object IndexOrName, [In] [OleVariantAttribute] object Value)
{
    base.SetChildValue(IndexOrName, Value);
}
        void IXMLNode.SetChildValue(object IndexOrName, object Value)
{
    SetChildValue(IndexOrName, Value);
}
        protected internal  void SetNodeValue([In] [OleVariantAttribute] object Value)
{
    base.SetNodeValue(Value);
}
        void IXMLNode.SetNodeValue(object Value)
{
    SetNodeValue(Value);
}
        protected internal  void SetReadOnly([In] bool Value)
{
    base.SetReadOnly(Value);
}
        void IXMLNode.SetReadOnly(bool Value)
{
    SetReadOnly(Value);
}
        protected internal  void SetText([In] string Value)
{
    base.SetText(Value);
}
        void IXMLNode.SetText(string Value)
{
    SetText(Value);
}
        /// <summary>
        /// Index defaults to -1 here and in the namespace overload below.
        /// </summary>
        protected internal  IXMLNode AddChild([In] string TagName, [In] [DefaultParameterValueAttribute(-1)] int Index) =>
            base.AddChild(TagName, Index);
        IXMLNode IXMLNode.AddChild(string TagName, int Index)
{
    return AddChild(TagName, Index);
}
        /// <summary>
        /// GenPrefix defaults to false; every argument goes unchanged to the base.
        /// </summary>
        protected internal  IXMLNode AddChild([In] string TagName, [In] string NamespaceURI, [In] [DefaultParameterValueAttribute(false)] bool GenPrefix, [In] [DefaultParameterValueAttribute(-1)] int Index) =>
            base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
        IXMLNode IXMLNode.AddChild(string TagName, string NamespaceURI, bool GenPrefix, int Index)
{
    return AddChild(TagName, NamespaceURI, GenPrefix, Index);
}
        protected internal  IXMLNode CloneNode([In] bool Deep) =>
            base.CloneNode(Deep);
        IXMLNode IXMLNode.CloneNode(bool Deep)
{
    return CloneNode(Deep);
}
        protected internal  void DeclareNamespace([In] string Prefix, [In] string URI)
{
    base.DeclareNamespace(Prefix, URI);
}
        void IXMLNode.DeclareNamespace(string Prefix, string URI)
{
    DeclareNamespace(Prefix, URI);
}
        protected internal  string FindNamespaceURI([In] string TagOrPrefix) =>
            base.FindNamespaceURI(TagOrPrefix);
        string IXMLNode.FindNamespaceURI(string TagOrPrefix)
{
    return FindNamespaceURI(TagOrPrefix);
}
        /// <summary>
        /// Declared before its interface twin, which comes after GetAttributeNS; the order of
        /// declarations has no effect on behaviour.
        /// </summary>
        protected internal  IXMLNode FindNamespaceDecl([In] string NamespaceURI) =>
            base.FindNamespaceDecl(NamespaceURI);
        [return: OleVariant]
        protected internal  object GetAttributeNS([In] string AttrName, [In] string NamespaceURI) =>
            base.GetAttributeNS(AttrName, NamespaceURI);
        IXMLNode IXMLNode.FindNamespaceDecl(string NamespaceURI)
{
    return FindNamespaceDecl(NamespaceURI);
}
        [return: OleVariant]
        object IXMLNode.GetAttributeNS(string AttrName, string NamespaceURI)
{
    return GetAttributeNS(AttrName, NamespaceURI);
}
        protected internal  bool HasAttribute([In] string Name) =>
            base.HasAttribute(Name);
        bool IXMLNode.HasAttribute(string Name)
{
    return HasAttribute(Name);
}
        /// <summary>
        /// Namespace-qualified overload of HasAttribute; both overloads have their own explicit
        /// interface entries.
        /// </summary>
        protected internal  bool HasAttribute([In] string Name, [In] string NamespaceURI) =>
            base.HasAttribute(Name, NamespaceURI);
        bool IXMLNode.HasAttribute(string Name, string NamespaceURI)
{
    return HasAttribute(Name, NamespaceURI);
}
        protected internal  IXMLNode NextSibling() =>
            base.NextSibling();
        IXMLNode IXMLNode.NextSibling()
{
    return NextSibling();
}
        protected internal  void Normalize()
{
    base.Normalize();
}
        void IXMLNode.Normalize()
{
    Normalize();
}
        protected internal  IXMLNode PreviousSibling() =>
            base.PreviousSibling();
        IXMLNode IXMLNode.PreviousSibling()
{
    return PreviousSibling();
}
        protected internal  void Resync()
{
    base.Resync();
}
        void IXMLNode.Resync()
{
    Resync();
}
        protected internal  void SetAttributeNS([In] string AttrName, [In] string NamespaceURI, [In] [OleVariantAttribute] object Value)
{
    base.SetAttributeNS(AttrName, NamespaceURI, Value);
}
        void IXMLNode.SetAttributeNS(string AttrName, string NamespaceURI, object Value)
{
    SetAttributeNS(AttrName, NamespaceURI, Value);
}
        /// <summary>
        /// This string-output overload has no explicit interface entry here, so it can only be
        /// called on the class itself.
        /// </summary>
        protected internal  void TransformNode([In] IXMLNode stylesheet, ref string output)
{
    base.TransformNode(stylesheet, ref output);
}
        /// <summary>
        /// Only this document-output overload is mapped to IXMLNode.TransformNode below.
        /// </summary>
        protected internal  void TransformNode([In] IXMLNode stylesheet, [In] IXMLDocument output)
{
    base.TransformNode(stylesheet, output);
}
        void IXMLNode.TransformNode(IXMLNode stylesheet, IXMLDocument output)
{
    TransformNode(stylesheet, output);
}
    }
    /// <summary>
    /// Typed collection of documentation nodes: the same pattern as the app-info collection, with
    /// items read back as IXMLDocumentation and no lookup by type.
    /// </summary>
    public class
            TXMLDocumentationCollection : TXMLNodeCollection, IXMLDocumentationCollection
    {
        /// <summary>
        /// Runs the Unit type's static constructor before this class is first used, the same as the
        /// app-info collection does.
        /// </summary>
        static TXMLDocumentationCollection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        /// <summary>
        /// Wraps an existing DOM node; all three arguments go unchanged to the base constructor.
        /// </summary>
        public          TXMLDocumentationCollection([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc) :
            base(ADOMNode, AParentNode, OwnerDoc)
        {
            
        }
        /// <summary>
        /// Host-node constructor; HostTag defaults to default(dh).
        /// </summary>
        public          TXMLDocumentationCollection(TXMLNode HostNode, [In] [DefaultParameterValue(default(dh))] dh HostTag) :
            base(HostNode, HostTag)
        {
            
        }
        /// <summary>
        /// Appends through AddItem with index -1 and casts the new node to IXMLDocumentation, which
        /// throws if the created node does not implement it.
        /// </summary>
        protected internal IXMLDocumentation    Add() =>
            (IXMLDocumentation)((object)AddItem(-1));
        IXMLDocumentation IXMLDocumentationCollection.Add()
{
    return Add();
}
        /// <summary>
        /// Virtual item accessor; overriding it also changes what the explicit interface GetItem
        /// returns.
        /// </summary>
        protected internal virtual IXMLDocumentation    GetItem(int Index)
{
        IXMLDocumentation result;
        // Converts the int index to an OleVariant key for the List indexer; a stored node that is
        // not an IXMLDocumentation makes the cast throw.
        result = (IXMLDocumentation)((object)List[OleVariantHelper.op_Implicit(Index)]);
    return result;
}
        IXMLDocumentation IXMLDocumentationCollection.GetItem(int Index)
{
    return GetItem(Index);
}
        /// <summary>
        /// Places a new item at the given index through AddItem, with the same cast rule as Add.
        /// </summary>
        protected internal IXMLDocumentation    Insert(int Index) =>
            (IXMLDocumentation)((object)AddItem(Index));
        IXMLDocumentation IXMLDocumentationCollection.Insert(int Index)
{
    return Insert(Index);
}
        /// <summary>
        /// Count, node access, Clear, Delete and Remove below forward to the base, each with an
        /// explicit interface entry.
        /// </summary>
        protected internal  int GetCount() =>
            base.GetCount();
        int IXMLNodeCollection.GetCount()
{
    return GetCount();
}
        protected internal  IXMLNode GetNode(int Index) =>
            base.GetNode(Index);
        IXMLNode IXMLNodeCollection.GetNode(int Index)
{
    return GetNode(Index);
}
        protected internal  void Clear()
{
    base.Clear();
}
        void IXMLNodeCollection.Clear()
{
    Clear();
}
        protected internal  void Delete(int Index)
{
    base.Delete(Index);
}
        void IXMLNodeCollection.Delete(int Index)
{
    Delete(Index);
}
        /// <summary>
        /// Passes back the base Remove result unchanged.
        /// </summary>
        protected internal  int Remove([In] IXMLNode AItem) =>
            base.Remove(AItem);
        int IXMLNodeCollection.Remove(IXMLNode AItem)
{
    return Remove(AItem);
}
        /// <summary>
        /// Variant-returning attribute read, marked with OleVariant on both this method and its
        /// interface twin.
        /// </summary>
        [return: OleVariant]
        protected internal  object GetAttribute([In] string AttrName) =>
            base.GetAttribute(AttrName);
        [return: OleVariant]
        object IXMLNode.GetAttribute(string AttrName)
{
    return GetAttribute(AttrName);
}
        protected internal  IXMLNodeList GetAttributeNodes() =>
            base.GetAttributeNodes();
        IXMLNodeList IXMLNode.GetAttributeNodes()
{
    return GetAttributeNodes();
}
        protected internal  IXMLNodeList GetChildNodes() =>
            base.GetChildNodes();
        IXMLNodeList IXMLNode.GetChildNodes()
{
    return GetChildNodes();
}
        /// <summary>
        /// IndexOrName may be a position or a name; the base resolves which.
        /// </summary>
        [return: OleVariant]
        protected internal  object GetChildValue([In] [OleVariant] object IndexOrName) =>
            base.GetChildValue(IndexOrName);
        [return: OleVariant]
        object IXMLNode.GetChildValue(object IndexOrName)
{
    return GetChildValue(IndexOrName);
}
        protected internal  IXMLNodeCollection GetCollection() =>
            base.GetCollection();
        IXMLNodeCollection IXMLNode.GetCollection()
{
    return GetCollection();
}
        protected internal  IDOMNode GetDOMNode() =>
            base.GetDOMNode();
        IDOMNode IXMLNode.GetDOMNode()
{
    return GetDOMNode();
}
        protected internal  bool GetHasChildNodes() =>
            base.GetHasChildNodes();
        bool IXMLNode.GetHasChildNodes()
{
    return GetHasChildNodes();
}
        protected internal  bool GetIsTextElement() =>
            base.GetIsTextElement();
        bool IXMLNode.GetIsTextElement()
{
    return GetIsTextElement();
}
        protected internal  string GetLocalName() =>
            base.GetLocalName();
        string IXMLNode.GetLocalName()
{
    return GetLocalName();
}
        protected internal  string GetNamespaceURI() =>
            base.GetNamespaceURI();
        string IXMLNode.GetNamespaceURI()
{
    return GetNamespaceURI();
}
        protected internal  string GetNodeName() =>
            base.GetNodeName();
        string IXMLNode.GetNodeName()
{
    return GetNodeName();
}
        protected internal  TNodeType GetNodeType() =>
            base.GetNodeType();
        TNodeType IXMLNode.GetNodeType()
{
    return GetNodeType();
}
        [return: OleVariant]
        protected internal  object GetNodeValue() =>
            base.GetNodeValue();
        [return: OleVariant]
        object IXMLNode.GetNodeValue()
{
    return GetNodeValue();
}
        protected internal  IXMLDocument GetOwnerDocument() =>
            base.GetOwnerDocument();
        IXMLDocument IXMLNode.GetOwnerDocument()
{
    return GetOwnerDocument();
}
        protected internal  IXMLNode GetParentNode() =>
            base.GetParentNode();
        IXMLNode IXMLNode.GetParentNode()
{
    return GetParentNode();
}
        protected internal  string GetPrefix() =>
            base.GetPrefix();
        string IXMLNode.GetPrefix()
{
    return GetPrefix();
}
        protected internal  bool GetReadOnly() =>
            base.GetReadOnly();
        bool IXMLNode.GetReadOnly()
{
    return GetReadOnly();
}
        protected internal  string GetText() =>
            base.GetText();
        string IXMLNode.GetText()
{
    return GetText();
}
        protected internal  string GetXML() =>
            base.GetXML();
        string IXMLNode.GetXML()
{
    return GetXML();
}
        /// <summary>
        /// The setters from here down pass their arguments unchanged to the base.
        /// </summary>
        protected internal  void SetAttribute([In] string AttrName, [In] [OleVariantAttribute] object Value)
{
    base.SetAttribute(AttrName, Value);
}
        void IXMLNode.SetAttribute(string AttrName, object Value)
{
    SetAttribute(AttrName, Value);
}
        protected internal  void SetChildValue([In] [OleVariantAttribute] object IndexOrName, [In] [OleVariantAttribute] object Value)
{
    base.SetChildValue(IndexOrName, Value);
}
        void IXMLNode.SetChildValue(object IndexOrName, object Value)
{
    SetChildValue(IndexOrName, Value);
}
        protected internal  void SetNodeValue([In] [OleVariantAttribute] object Value)
{
    base.SetNodeValue(Value);
}
        void IXMLNode.SetNodeValue(object Value)
{
    SetNodeValue(Value);
}
        protected internal  void SetReadOnly([In] bool Value)
{
    base.SetReadOnly(Value);
}
        void IXMLNode.SetReadOnly(bool Value)
{
    SetReadOnly(Value);
}
        protected internal  void SetText([In] string Value)
{
    base.SetText(Value);
}
        void IXMLNode.SetText(string Value)
{
    SetText(Value);
}
        /// <summary>
        /// The AddChild overloads keep the base defaults: index -1, and GenPrefix false in the
        /// namespace form.
        /// </summary>
        protected internal  IXMLNode AddChild([In] string TagName, [In] [DefaultParameterValueAttribute(-1)] int Index) =>
            base.AddChild(TagName, Index);
        IXMLNode IXMLNode.AddChild(string TagName, int Index)
{
    return AddChild(TagName, Index);
}
        protected internal  IXMLNode AddChild([In] string TagName, [In] string NamespaceURI, [In] [DefaultParameterValueAttribute(false)] bool GenPrefix, [In] [DefaultParameterValueAttribute(-1)] int Index) =>
            base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
        IXMLNode IXMLNode.AddChild(string TagName, string NamespaceURI, bool GenPrefix, int Index)
{
    return AddChild(TagName, NamespaceURI, GenPrefix, Index);
}
        protected internal  IXMLNode CloneNode([In] bool Deep) =>
            base.CloneNode(Deep);
        IXMLNode IXMLNode.CloneNode(bool Deep)
{
    return CloneNode(Deep);
}
        protected internal  void DeclareNamespace([In] string Prefix, [In] string URI)
{
    base.DeclareNamespace(Prefix, URI);
}
        void IXMLNode.DeclareNamespace(string Prefix, string URI)
{
    DeclareNamespace(Prefix, URI);
}
        protected internal  string FindNamespaceURI([In] string TagOrPrefix) =>
            base.FindNamespaceURI(TagOrPrefix);
        string IXMLNode.FindNamespaceURI(string TagOrPrefix)
{
    return FindNamespaceURI(TagOrPrefix);
}
        /// <summary>
        /// Declared ahead of GetAttributeNS and its own interface twin; declaration order does not
        /// affect behaviour.
        /// </summary>
        protected internal  IXMLNode FindNamespaceDecl([In] string NamespaceURI) =>
            base.FindNamespaceDecl(NamespaceURI);
        [return: OleVariant]
        protected internal  object GetAttributeNS([In] string AttrName, [In] string NamespaceURI) =>
            base.GetAttributeNS(AttrName, NamespaceURI);
        IXMLNode IXMLNode.FindNamespaceDecl(string NamespaceURI)
{
    return FindNamespaceDecl(NamespaceURI);
}
        [return: OleVariant]
        object IXMLNode.GetAttributeNS(string AttrName, string NamespaceURI)
{
    return GetAttributeNS(AttrName, NamespaceURI);
}
        protected internal  bool HasAttribute([In] string Name) =>
            base.HasAttribute(Name);
        bool IXMLNode.HasAttribute(string Name)
{
    return HasAttribute(Name);
}
        protected internal  bool HasAttribute([In] string Name, [In] string NamespaceURI) =>
            base.HasAttribute(Name, NamespaceURI);
        bool IXMLNode.HasAttribute(string Name, string NamespaceURI)
{
    return HasAttribute(Name, NamespaceURI);
}
        protected internal  IXMLNode NextSibling() =>
            base.NextSibling();
        IXMLNode IXMLNode.NextSibling()
{
    return NextSibling();
}
        protected internal  void Normalize()
{
    base.Normalize();
}
        void IXMLNode.Normalize()
{
    Normalize();
}
        protected internal  IXMLNode PreviousSibling() =>
            base.PreviousSibling();
        IXMLNode IXMLNode.PreviousSibling()
{
    return PreviousSibling();
}
        protected internal  void Resync()
{
    base.Resync();
}
        void IXMLNode.Resync()
{
    Resync();
}
        protected internal  void SetAttributeNS([In] string AttrName, [In] string NamespaceURI, [In] [OleVariantAttribute] object Value)
{
    base.SetAttributeNS(AttrName, NamespaceURI, Value);
}
        void IXMLNode.SetAttributeNS(string AttrName, string NamespaceURI, object Value)
{
    SetAttributeNS(AttrName, NamespaceURI, Value);
}
        /// <summary>
        /// Reachable only through the class: no interface entry maps to this string-output
        /// overload.
        /// </summary>
        protected internal  void TransformNode([In] IXMLNode stylesheet, ref string output)
{
    base.TransformNode(stylesheet, ref output);
}
        /// <summary>
        /// The document-output overload, which the IXMLNode.TransformNode entry below calls.
        /// </summary>
        protected internal  void TransformNode([In] IXMLNode stylesheet, [In] IXMLDocument output)
{
    base.TransformNode(stylesheet, output);
}
        void IXMLNode.TransformNode(IXMLNode stylesheet, IXMLDocument output)
{
    TransformNode(stylesheet, output);
}
    }
}
