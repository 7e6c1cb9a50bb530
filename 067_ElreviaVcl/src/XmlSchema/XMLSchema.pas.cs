/*
 * Exposes a list of schema document references, and a list of include references derived from it,
 * as XML node collections built over a DOM node. Most members are protected internal methods that
 * hide the same-named base method with new and forward to it. Each is paired with an explicit
 * interface member that calls it, so an interface call runs the interface member, then this
 * class's method, then the base class. Typed lookups convert an int position into a variant key
 * for List and cast the entry with as. The include list adds a way to create entries: it asks
 * AddItem for a new entry and, in Add, writes the entry's schema location.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.XmlDoc;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl.XmlSchema;
namespace Elrevia.Vcl.XmlSchema
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Variants;
	using Elrevia.Vcl.XmlDoc;
	using Elrevia.Vcl.XmlIntf;


	/// <summary>
	/// Collection whose entries are read back as IXMLSchemaDocRef. The interfaces listed here are
	/// the ones the explicit members below map, each to the hiding method of the same name.
	/// </summary>
	public class TXMLSchemaDocRefs : TXMLNodeCollection, IXMLSchemaDocRefs, IXMLNode, IXMLNodeCollection
	{
		/// <summary>
		/// Forces the class constructor of Unit to run before any member of this type executes, so
		/// Unit's static initialization has already happened.
		/// </summary>
		static TXMLSchemaDocRefs()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.XmlSchema.Unit).TypeHandle);
		}
		/// <summary>
		/// Wraps an existing DOM node under a parent node and an owner document. All three are
		/// handed straight to the base constructor with no checks here.
		/// </summary>
		public TXMLSchemaDocRefs([In] Elrevia.Vcl.XmlDom.IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] Elrevia.Vcl.XmlDoc.TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
		{
		}
		/// <summary>
		/// Builds the collection on top of a host node. ConstructorTag defaults to dh.ctNode and is
		/// passed through untouched.
		/// </summary>
		public TXMLSchemaDocRefs(TXMLNode HostNode, [In, DefaultParameterValue(Elrevia.Vcl.XmlDoc.dh.ctNode)] Elrevia.Vcl.XmlDoc.dh ConstructorTag) : base(HostNode, ConstructorTag)
		{
		}
		/// <summary>
		/// Converts Index into a variant key with OleVariantHelper.op_Implicit and reads List with
		/// it. The as cast turns an entry that does not implement IXMLSchemaDocRef into null, and
		/// casting null back succeeds, so such an entry yields null rather than an
		/// InvalidCastException. What an out-of-range Index does is left to List. The method is
		/// virtual, but the derived class hides it with new instead of overriding it.
		/// </summary>
		protected internal virtual IXMLSchemaDocRef GetSchemaDocRef(int Index)
		{
			Elrevia.Vcl.XmlSchema.IXMLSchemaDocRef result = (Elrevia.Vcl.XmlSchema.IXMLSchemaDocRef)(List[Elrevia.Vcl.Variants.OleVariantHelper.op_Implicit(Index)] as Elrevia.Vcl.XmlSchema.IXMLSchemaDocRef);
			return result;
		}
		/// <summary>
		/// Interface entry point for IXMLSchemaDocRefs. It calls the virtual method, so an override
		/// in a subclass would be picked up here.
		/// </summary>
		IXMLSchemaDocRef IXMLSchemaDocRefs.GetSchemaDocRef(int Index)
		{
			return this.GetSchemaDocRef(Index);
		}
		/// <summary>
		/// Hides the base GetCount with new and forwards to it unchanged. The explicit
		/// IXMLNodeCollection member below routes through this method, which gives one place to
		/// change what interface callers see. The same pairing repeats for every IXMLNode and
		/// IXMLNodeCollection member that follows.
		/// </summary>
		protected internal new int GetCount()
		{
			return base.GetCount();
		}
		int IXMLNodeCollection.GetCount()
		{
			return this.GetCount();
		}
		/// <summary>
		/// Returns IXMLNode without the as cast that GetSchemaDocRef applies, so no entry is turned
		/// into null by type at this layer.
		/// </summary>
		protected internal new IXMLNode GetNode(int Index)
		{
			return base.GetNode(Index);
		}
		IXMLNode IXMLNodeCollection.GetNode(int Index)
		{
			return this.GetNode(Index);
		}
		/// <summary>
		/// Clear, Delete and Remove change the collection only through the base class. This class
		/// declares no fields of its own, so nothing else here needs to be kept in step.
		/// </summary>
		protected internal new void Clear()
		{
			base.Clear();
		}
		void IXMLNodeCollection.Clear()
		{
			this.Clear();
		}
		protected internal new void Delete(int Index)
		{
			base.Delete(Index);
		}
		void IXMLNodeCollection.Delete(int Index)
		{
			this.Delete(Index);
		}
		/// <summary>
		/// The int the base returns is handed back to the caller with no interpretation here.
		/// </summary>
		protected internal new int Remove([In] IXMLNode AItem)
		{
			return base.Remove(AItem);
		}
		int IXMLNodeCollection.Remove(IXMLNode AItem)
		{
			return this.Remove(AItem);
		}
		/// <summary>
		/// The object from the base is returned as is, with no conversion at this layer.
		/// </summary>
		[return: OleVariant]
		protected internal new object GetAttribute([In] string AttrName)
		{
			return base.GetAttribute(AttrName);
		}
		object IXMLNode.GetAttribute(string AttrName)
		{
			return this.GetAttribute(AttrName);
		}
		protected internal new IXMLNodeList GetAttributeNodes()
		{
			return base.GetAttributeNodes();
		}
		IXMLNodeList IXMLNode.GetAttributeNodes()
		{
			return this.GetAttributeNodes();
		}
		protected internal new IXMLNodeList GetChildNodes()
		{
			return base.GetChildNodes();
		}
		IXMLNodeList IXMLNode.GetChildNodes()
		{
			return this.GetChildNodes();
		}
		/// <summary>
		/// IndexOrName arrives as an object marked OleVariant and goes to the base without being
		/// examined or converted here.
		/// </summary>
		[return: OleVariant]
		protected internal new object GetChildValue([In, OleVariant] object IndexOrName)
		{
			return base.GetChildValue(IndexOrName);
		}
		object IXMLNode.GetChildValue(object IndexOrName)
		{
			return this.GetChildValue(IndexOrName);
		}
		protected internal new IXMLNodeCollection GetCollection()
		{
			return base.GetCollection();
		}
		IXMLNodeCollection IXMLNode.GetCollection()
		{
			return this.GetCollection();
		}
		protected internal new Elrevia.Vcl.XmlDom.IDOMNode GetDOMNode()
		{
			return base.GetDOMNode();
		}
		Elrevia.Vcl.XmlDom.IDOMNode IXMLNode.GetDOMNode()
		{
			return this.GetDOMNode();
		}
		protected internal new bool GetHasChildNodes()
		{
			return base.GetHasChildNodes();
		}
		bool IXMLNode.GetHasChildNodes()
		{
			return this.GetHasChildNodes();
		}
		protected internal new bool GetIsTextElement()
		{
			return base.GetIsTextElement();
		}
		bool IXMLNode.GetIsTextElement()
		{
			return this.GetIsTextElement();
		}
		protected internal new string GetLocalName()
		{
			return base.GetLocalName();
		}
		string IXMLNode.GetLocalName()
		{
			return this.GetLocalName();
		}
		protected internal new string GetNamespaceURI()
		{
			return base.GetNamespaceURI();
		}
		string IXMLNode.GetNamespaceURI()
		{
			return this.GetNamespaceURI();
		}
		protected internal new string GetNodeName()
		{
			return base.GetNodeName();
		}
		string IXMLNode.GetNodeName()
		{
			return this.GetNodeName();
		}
		protected internal new TNodeType GetNodeType()
		{
			return base.GetNodeType();
		}
		TNodeType IXMLNode.GetNodeType()
		{
			return this.GetNodeType();
		}
		[return: OleVariant]
		protected internal new object GetNodeValue()
		{
			return base.GetNodeValue();
		}
		object IXMLNode.GetNodeValue()
		{
			return this.GetNodeValue();
		}
		protected internal new IXMLDocument GetOwnerDocument()
		{
			return base.GetOwnerDocument();
		}
		IXMLDocument IXMLNode.GetOwnerDocument()
		{
			return this.GetOwnerDocument();
		}
		protected internal new IXMLNode GetParentNode()
		{
			return base.GetParentNode();
		}
		IXMLNode IXMLNode.GetParentNode()
		{
			return this.GetParentNode();
		}
		protected internal new string GetPrefix()
		{
			return base.GetPrefix();
		}
		string IXMLNode.GetPrefix()
		{
			return this.GetPrefix();
		}
		protected internal new bool GetReadOnly()
		{
			return base.GetReadOnly();
		}
		bool IXMLNode.GetReadOnly()
		{
			return this.GetReadOnly();
		}
		protected internal new string GetText()
		{
			return base.GetText();
		}
		string IXMLNode.GetText()
		{
			return this.GetText();
		}
		protected internal new string GetXML()
		{
			return base.GetXML();
		}
		string IXMLNode.GetXML()
		{
			return this.GetXML();
		}
		/// <summary>
		/// Setters forward the raw value. This layer adds no validation, trimming or read-only
		/// check.
		/// </summary>
		protected internal new void SetAttribute([In] string AttrName, [In, OleVariant] object Value)
		{
			base.SetAttribute(AttrName, Value);
		}
		void IXMLNode.SetAttribute(string AttrName, object Value)
		{
			this.SetAttribute(AttrName, Value);
		}
		protected internal new void SetChildValue([In, OleVariant] object IndexOrName, [In, OleVariant] object Value)
		{
			base.SetChildValue(IndexOrName, Value);
		}
		void IXMLNode.SetChildValue(object IndexOrName, object Value)
		{
			this.SetChildValue(IndexOrName, Value);
		}
		protected internal new void SetNodeValue([In, OleVariant] object Value)
		{
			base.SetNodeValue(Value);
		}
		void IXMLNode.SetNodeValue(object Value)
		{
			this.SetNodeValue(Value);
		}
		protected internal new void SetReadOnly([In] bool Value)
		{
			base.SetReadOnly(Value);
		}
		void IXMLNode.SetReadOnly(bool Value)
		{
			this.SetReadOnly(Value);
		}
		protected internal new void SetText([In] string Value)
		{
			base.SetText(Value);
		}
		void IXMLNode.SetText(string Value)
		{
			this.SetText(Value);
		}
		/// <summary>
		/// Index defaults to -1, the same value Add in the include list passes to AddItem. It is
		/// forwarded untouched.
		/// </summary>
		protected internal new IXMLNode AddChild([In] string TagName, [DefaultParameterValue(-1)] int Index)
		{
			return base.AddChild(TagName, Index);
		}
		IXMLNode IXMLNode.AddChild(string TagName, int Index)
		{
			return this.AddChild(TagName, Index);
		}
		/// <summary>
		/// Namespace-aware overload. GenPrefix defaults to false and Index to -1, and all four
		/// arguments go to the base in the same order.
		/// </summary>
		protected internal new IXMLNode AddChild([In] string TagName, [In] string NamespaceURI, [DefaultParameterValue(false)] bool GenPrefix, [DefaultParameterValue(-1)] int Index)
		{
			return base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
		}
		IXMLNode IXMLNode.AddChild(string TagName, string NamespaceURI, bool GenPrefix, int Index)
		{
			return this.AddChild(TagName, NamespaceURI, GenPrefix, Index);
		}
		protected internal new IXMLNode CloneNode(bool Deep)
		{
			return base.CloneNode(Deep);
		}
		IXMLNode IXMLNode.CloneNode(bool Deep)
		{
			return this.CloneNode(Deep);
		}
		protected internal new void DeclareNamespace([In] string Prefix, [In] string URI)
		{
			base.DeclareNamespace(Prefix, URI);
		}
		void IXMLNode.DeclareNamespace(string Prefix, string URI)
		{
			this.DeclareNamespace(Prefix, URI);
		}
		protected internal new string FindNamespaceURI([In] string TagOrPrefix)
		{
			return base.FindNamespaceURI(TagOrPrefix);
		}
		string IXMLNode.FindNamespaceURI(string TagOrPrefix)
		{
			return this.FindNamespaceURI(TagOrPrefix);
		}
		protected internal new IXMLNode FindNamespaceDecl([In] string NamespaceURI)
		{
			return base.FindNamespaceDecl(NamespaceURI);
		}
		IXMLNode IXMLNode.FindNamespaceDecl(string NamespaceURI)
		{
			return this.FindNamespaceDecl(NamespaceURI);
		}
		[return: OleVariant]
		protected internal new object GetAttributeNS([In] string AttrName, [In] string NamespaceURI)
		{
			return base.GetAttributeNS(AttrName, NamespaceURI);
		}
		object IXMLNode.GetAttributeNS(string AttrName, string NamespaceURI)
		{
			return this.GetAttributeNS(AttrName, NamespaceURI);
		}
		protected internal new bool HasAttribute([In] string Name)
		{
			return base.HasAttribute(Name);
		}
		bool IXMLNode.HasAttribute(string Name)
		{
			return this.HasAttribute(Name);
		}
		protected internal new bool HasAttribute([In] string Name, [In] string NamespaceURI)
		{
			return base.HasAttribute(Name, NamespaceURI);
		}
		bool IXMLNode.HasAttribute(string Name, string NamespaceURI)
		{
			return this.HasAttribute(Name, NamespaceURI);
		}
		protected internal new IXMLNode NextSibling()
		{
			return base.NextSibling();
		}
		IXMLNode IXMLNode.NextSibling()
		{
			return this.NextSibling();
		}
		protected internal new void Normalize()
		{
			base.Normalize();
		}
		void IXMLNode.Normalize()
		{
			this.Normalize();
		}
		protected internal new IXMLNode PreviousSibling()
		{
			return base.PreviousSibling();
		}
		IXMLNode IXMLNode.PreviousSibling()
		{
			return this.PreviousSibling();
		}
		protected internal new void Resync()
		{
			base.Resync();
		}
		void IXMLNode.Resync()
		{
			this.Resync();
		}
		protected internal new void SetAttributeNS([In] string AttrName, [In] string NamespaceURI, [In, OleVariant] object Value)
		{
			base.SetAttributeNS(AttrName, NamespaceURI, Value);
		}
		void IXMLNode.SetAttributeNS(string AttrName, string NamespaceURI, object Value)
		{
			this.SetAttributeNS(AttrName, NamespaceURI, Value);
		}
		/// <summary>
		/// This overload fills output through ref and has no explicit interface member in this
		/// class. Only the IXMLDocument overload below is mapped to IXMLNode here.
		/// </summary>
		protected internal new void TransformNode([In] IXMLNode stylesheet, ref string output)
		{
			base.TransformNode(stylesheet, ref output);
		}
		protected internal new void TransformNode([In] IXMLNode stylesheet, [In] IXMLDocument output)
		{
			base.TransformNode(stylesheet, output);
		}
		void IXMLNode.TransformNode(IXMLNode stylesheet, IXMLDocument output)
		{
			this.TransformNode(stylesheet, output);
		}
	}
	/// <summary>
	/// Reference list whose entries are read and created as IXMLSchemaInclude. It lists
	/// IXMLNodeCollection, IXMLNode and IXMLSchemaDocRefs again, which makes C# re-map those
	/// interfaces to the explicit members declared in this class instead of the inherited ones.
	/// Those members call this class's new methods, which call TXMLSchemaDocRefs, which in turn
	/// calls TXMLNodeCollection.
	/// </summary>
	public class TXMLSchemaIncludes : TXMLSchemaDocRefs, IXMLSchemaIncludes, IXMLNodeCollection, IXMLNode, IXMLSchemaDocRefs
	{
		/// <summary>
		/// Same Unit class-constructor trigger as in TXMLSchemaDocRefs. Calling it again has no
		/// further effect, since a class constructor runs at most once.
		/// </summary>
		static TXMLSchemaIncludes()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.XmlSchema.Unit).TypeHandle);
		}
		public TXMLSchemaIncludes([In] Elrevia.Vcl.XmlDom.IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] Elrevia.Vcl.XmlDoc.TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
		{
		}
		/// <summary>
		/// Host-node constructor. Both arguments pass through two base levels unchanged.
		/// </summary>
		public TXMLSchemaIncludes(TXMLNode HostNode, [In, DefaultParameterValue(Elrevia.Vcl.XmlDoc.dh.ctNode)] Elrevia.Vcl.XmlDoc.dh ConstructorTag) : base(HostNode, ConstructorTag)
		{
		}
		/// <summary>
		/// Creates an include through AddItem and then assigns SchemaLocation, so the entry
		/// returned here already carries the location.
		/// </summary>
		protected internal IXMLSchemaInclude Add([In] string SchemaLocation)
		{
			// Passes -1 as the position, the same value AddChild uses by default. The new item
			// must implement IXMLSchemaInclude; otherwise as yields null, and the assignment on
			// the next line throws NullReferenceException after AddItem has already run.
			Elrevia.Vcl.XmlSchema.IXMLSchemaInclude result = (Elrevia.Vcl.XmlSchema.IXMLSchemaInclude)(AddItem(-1) as Elrevia.Vcl.XmlSchema.IXMLSchemaInclude);
			// This step must come after the item exists, because the setter belongs to the
			// returned include. A null or empty SchemaLocation is passed to the setter as given,
			// with no check here.
			result.SchemaLocation = SchemaLocation;
			return result;
		}
		IXMLSchemaInclude IXMLSchemaIncludes.Add(string SchemaLocation)
		{
			return this.Add(SchemaLocation);
		}
		/// <summary>
		/// Works like Add but takes a caller-chosen Index and sets no location, so the caller must
		/// assign SchemaLocation afterwards if it is needed.
		/// </summary>
		protected internal IXMLSchemaInclude Insert(int Index)
		{
			Elrevia.Vcl.XmlSchema.IXMLSchemaInclude result = (Elrevia.Vcl.XmlSchema.IXMLSchemaInclude)(AddItem(Index) as Elrevia.Vcl.XmlSchema.IXMLSchemaInclude);
			return result;
		}
		IXMLSchemaInclude IXMLSchemaIncludes.Insert(int Index)
		{
			return this.Insert(Index);
		}
		/// <summary>
		/// Same lookup as GetSchemaDocRef, but the cast is to IXMLSchemaInclude, so an entry that
		/// is not an include comes back as null rather than throwing. Example: GetItem(0) converts
		/// 0 into a variant key and returns the entry List gives for that key if it implements
		/// IXMLSchemaInclude.
		/// </summary>
		protected internal virtual IXMLSchemaInclude GetItem(int Index)
		{
			Elrevia.Vcl.XmlSchema.IXMLSchemaInclude result = (Elrevia.Vcl.XmlSchema.IXMLSchemaInclude)(List[Elrevia.Vcl.Variants.OleVariantHelper.op_Implicit(Index)] as Elrevia.Vcl.XmlSchema.IXMLSchemaInclude);
			return result;
		}
		IXMLSchemaInclude IXMLSchemaIncludes.GetItem(int Index)
		{
			return this.GetItem(Index);
		}
		/// <summary>
		/// Hides the base lookup with new rather than overriding it, so a call made through a
		/// TXMLSchemaDocRefs reference still binds to the virtual base method. Both paths end in
		/// the same List lookup.
		/// </summary>
		protected internal new IXMLSchemaDocRef GetSchemaDocRef(int Index)
		{
			return base.GetSchemaDocRef(Index);
		}
		/// <summary>
		/// Re-mapped IXMLSchemaDocRefs entry point. Interface calls on an include list land here,
		/// then in the hiding method above, then in the base.
		/// </summary>
		IXMLSchemaDocRef IXMLSchemaDocRefs.GetSchemaDocRef(int Index)
		{
			return this.GetSchemaDocRef(Index);
		}
		[return: OleVariant]
		protected internal new object GetAttribute([In] string AttrName)
		{
			return base.GetAttribute(AttrName);
		}
		object IXMLNode.GetAttribute(string AttrName)
		{
			return this.GetAttribute(AttrName);
		}
		protected internal new IXMLNodeList GetAttributeNodes()
		{
			return base.GetAttributeNodes();
		}
		IXMLNodeList IXMLNode.GetAttributeNodes()
		{
			return this.GetAttributeNodes();
		}
		protected internal new IXMLNodeList GetChildNodes()
		{
			return base.GetChildNodes();
		}
		IXMLNodeList IXMLNode.GetChildNodes()
		{
			return this.GetChildNodes();
		}
		[return: OleVariant]
		protected internal new object GetChildValue([In, OleVariant] object IndexOrName)
		{
			return base.GetChildValue(IndexOrName);
		}
		object IXMLNode.GetChildValue(object IndexOrName)
		{
			return this.GetChildValue(IndexOrName);
		}
		protected internal new IXMLNodeCollection GetCollection()
		{
			return base.GetCollection();
		}
		IXMLNodeCollection IXMLNode.GetCollection()
		{
			return this.GetCollection();
		}
		protected internal new Elrevia.Vcl.XmlDom.IDOMNode GetDOMNode()
		{
			return base.GetDOMNode();
		}
		Elrevia.Vcl.XmlDom.IDOMNode IXMLNode.GetDOMNode()
		{
			return this.GetDOMNode();
		}
		protected internal new bool GetHasChildNodes()
		{
			return base.GetHasChildNodes();
		}
		bool IXMLNode.GetHasChildNodes()
		{
			return this.GetHasChildNodes();
		}
		protected internal new bool GetIsTextElement()
		{
			return base.GetIsTextElement();
		}
		bool IXMLNode.GetIsTextElement()
		{
			return this.GetIsTextElement();
		}
		protected internal new string GetLocalName()
		{
			return base.GetLocalName();
		}
		string IXMLNode.GetLocalName()
		{
			return this.GetLocalName();
		}
		protected internal new string GetNamespaceURI()
		{
			return base.GetNamespaceURI();
		}
		string IXMLNode.GetNamespaceURI()
		{
			return this.GetNamespaceURI();
		}
		protected internal new string GetNodeName()
		{
			return base.GetNodeName();
		}
		string IXMLNode.GetNodeName()
		{
			return this.GetNodeName();
		}
		protected internal new TNodeType GetNodeType()
		{
			return base.GetNodeType();
		}
		TNodeType IXMLNode.GetNodeType()
		{
			return this.GetNodeType();
		}
		[return: OleVariant]
		protected internal new object GetNodeValue()
		{
			return base.GetNodeValue();
		}
		object IXMLNode.GetNodeValue()
		{
			return this.GetNodeValue();
		}
		protected internal new IXMLDocument GetOwnerDocument()
		{
			return base.GetOwnerDocument();
		}
		IXMLDocument IXMLNode.GetOwnerDocument()
		{
			return this.GetOwnerDocument();
		}
		protected internal new IXMLNode GetParentNode()
		{
			return base.GetParentNode();
		}
		IXMLNode IXMLNode.GetParentNode()
		{
			return this.GetParentNode();
		}
		protected internal new string GetPrefix()
		{
			return base.GetPrefix();
		}
		string IXMLNode.GetPrefix()
		{
			return this.GetPrefix();
		}
		protected internal new bool GetReadOnly()
		{
			return base.GetReadOnly();
		}
		bool IXMLNode.GetReadOnly()
		{
			return this.GetReadOnly();
		}
		protected internal new string GetText()
		{
			return base.GetText();
		}
		string IXMLNode.GetText()
		{
			return this.GetText();
		}
		protected internal new string GetXML()
		{
			return base.GetXML();
		}
		string IXMLNode.GetXML()
		{
			return this.GetXML();
		}
		protected internal new void SetAttribute([In] string AttrName, [In, OleVariant] object Value)
		{
			base.SetAttribute(AttrName, Value);
		}
		void IXMLNode.SetAttribute(string AttrName, object Value)
		{
			this.SetAttribute(AttrName, Value);
		}
		protected internal new void SetChildValue([In, OleVariant] object IndexOrName, [In, OleVariant] object Value)
		{
			base.SetChildValue(IndexOrName, Value);
		}
		void IXMLNode.SetChildValue(object IndexOrName, object Value)
		{
			this.SetChildValue(IndexOrName, Value);
		}
		protected internal new void SetNodeValue([In, OleVariant] object Value)
		{
			base.SetNodeValue(Value);
		}
		void IXMLNode.SetNodeValue(object Value)
		{
			this.SetNodeValue(Value);
		}
		protected internal new void SetReadOnly([In] bool Value)
		{
			base.SetReadOnly(Value);
		}
		void IXMLNode.SetReadOnly(bool Value)
		{
			this.SetReadOnly(Value);
		}
		protected internal new void SetText([In] string Value)
		{
			base.SetText(Value);
		}
		void IXMLNode.SetText(string Value)
		{
			this.SetText(Value);
		}
		/// <summary>
		/// Unlike the base version, Index here also carries [In]. The default stays -1, and the
		/// call still goes straight to the base.
		/// </summary>
		protected internal new IXMLNode AddChild([In] string TagName, [In, DefaultParameterValue(-1)] int Index)
		{
			return base.AddChild(TagName, Index);
		}
		IXMLNode IXMLNode.AddChild(string TagName, int Index)
		{
			return this.AddChild(TagName, Index);
		}
		protected internal new IXMLNode AddChild([In] string TagName, [In] string NamespaceURI, [In, DefaultParameterValue(false)] bool GenPrefix, [In, DefaultParameterValue(-1)] int Index)
		{
			return base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
		}
		IXMLNode IXMLNode.AddChild(string TagName, string NamespaceURI, bool GenPrefix, int Index)
		{
			return this.AddChild(TagName, NamespaceURI, GenPrefix, Index);
		}
		protected internal new IXMLNode CloneNode(bool Deep)
		{
			return base.CloneNode(Deep);
		}
		IXMLNode IXMLNode.CloneNode(bool Deep)
		{
			return this.CloneNode(Deep);
		}
		protected internal new void DeclareNamespace([In] string Prefix, [In] string URI)
		{
			base.DeclareNamespace(Prefix, URI);
		}
		void IXMLNode.DeclareNamespace(string Prefix, string URI)
		{
			this.DeclareNamespace(Prefix, URI);
		}
		protected internal new string FindNamespaceURI([In] string TagOrPrefix)
		{
			return base.FindNamespaceURI(TagOrPrefix);
		}
		string IXMLNode.FindNamespaceURI(string TagOrPrefix)
		{
			return this.FindNamespaceURI(TagOrPrefix);
		}
		protected internal new IXMLNode FindNamespaceDecl([In] string NamespaceURI)
		{
			return base.FindNamespaceDecl(NamespaceURI);
		}
		IXMLNode IXMLNode.FindNamespaceDecl(string NamespaceURI)
		{
			return this.FindNamespaceDecl(NamespaceURI);
		}
		[return: OleVariant]
		protected internal new object GetAttributeNS([In] string AttrName, [In] string NamespaceURI)
		{
			return base.GetAttributeNS(AttrName, NamespaceURI);
		}
		object IXMLNode.GetAttributeNS(string AttrName, string NamespaceURI)
		{
			return this.GetAttributeNS(AttrName, NamespaceURI);
		}
		protected internal new bool HasAttribute([In] string Name)
		{
			return base.HasAttribute(Name);
		}
		bool IXMLNode.HasAttribute(string Name)
		{
			return this.HasAttribute(Name);
		}
		protected internal new bool HasAttribute([In] string Name, [In] string NamespaceURI)
		{
			return base.HasAttribute(Name, NamespaceURI);
		}
		bool IXMLNode.HasAttribute(string Name, string NamespaceURI)
		{
			return this.HasAttribute(Name, NamespaceURI);
		}
		protected internal new IXMLNode NextSibling()
		{
			return base.NextSibling();
		}
		IXMLNode IXMLNode.NextSibling()
		{
			return this.NextSibling();
		}
		protected internal new void Normalize()
		{
			base.Normalize();
		}
		void IXMLNode.Normalize()
		{
			this.Normalize();
		}
		protected internal new IXMLNode PreviousSibling()
		{
			return base.PreviousSibling();
		}
		IXMLNode IXMLNode.PreviousSibling()
		{
			return this.PreviousSibling();
		}
		protected internal new void Resync()
		{
			base.Resync();
		}
		void IXMLNode.Resync()
		{
			this.Resync();
		}
		protected internal new void SetAttributeNS([In] string AttrName, [In] string NamespaceURI, [In, OleVariant] object Value)
		{
			base.SetAttributeNS(AttrName, NamespaceURI, Value);
		}
		void IXMLNode.SetAttributeNS(string AttrName, string NamespaceURI, object Value)
		{
			this.SetAttributeNS(AttrName, NamespaceURI, Value);
		}
		/// <summary>
		/// As in the base class, this ref-string overload gets no explicit interface member, so
		/// callers reach it only through the class type.
		/// </summary>
		protected internal new void TransformNode([In] IXMLNode stylesheet, ref string output)
		{
			base.TransformNode(stylesheet, ref output);
		}
		protected internal new void TransformNode([In] IXMLNode stylesheet, [In] IXMLDocument output)
		{
			base.TransformNode(stylesheet, output);
		}
		void IXMLNode.TransformNode(IXMLNode stylesheet, IXMLDocument output)
		{
			this.TransformNode(stylesheet, output);
		}
		/// <summary>
		/// The collection members come last in this class but follow the same pattern: hide with
		/// new, forward to TXMLSchemaDocRefs, and re-map the IXMLNodeCollection member to this
		/// method.
		/// </summary>
		protected internal new int GetCount()
		{
			return base.GetCount();
		}
		int IXMLNodeCollection.GetCount()
		{
			return this.GetCount();
		}
		protected internal new IXMLNode GetNode(int Index)
		{
			return base.GetNode(Index);
		}
		IXMLNode IXMLNodeCollection.GetNode(int Index)
		{
			return this.GetNode(Index);
		}
		/// <summary>
		/// Forwards through TXMLSchemaDocRefs.Clear to the base collection. This class keeps no
		/// fields, so there is nothing else to reset.
		/// </summary>
		protected internal new void Clear()
		{
			base.Clear();
		}
		void IXMLNodeCollection.Clear()
		{
			this.Clear();
		}
		/// <summary>
		/// Index goes through both base levels unchanged. This layer performs no range check before
		/// the base runs.
		/// </summary>
		protected internal new void Delete(int Index)
		{
			base.Delete(Index);
		}
		void IXMLNodeCollection.Delete(int Index)
		{
			this.Delete(Index);
		}
		/// <summary>
		/// Returns the base's int unchanged, with no interpretation here.
		/// </summary>
		protected internal new int Remove([In] IXMLNode AItem)
		{
			return base.Remove(AItem);
		}
		int IXMLNodeCollection.Remove(IXMLNode AItem)
		{
			return this.Remove(AItem);
		}
	}
}
