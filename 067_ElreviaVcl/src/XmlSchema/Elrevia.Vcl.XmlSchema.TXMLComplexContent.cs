/*
 * Models the complex-content part of an XML schema type. It works out which compositor holds the
 * element definitions and records the matching content model. The compositor is found lazily on
 * first use: legacy-format schemas get a sequence compositor, other schemas use a compositor
 * child, then a group-reference child, and otherwise a detached empty compositor. The result is
 * cached in FCompositorNode and FContentModel until SetContentModel replaces it. AfterConstruction
 * registers the child element kinds and builds the attribute collections. Most remaining members
 * forward to the base node, with explicit interface members calling those forwarders.
 */
#pragma warning disable 109

namespace Elrevia.Vcl.XmlSchema
{
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.XmlDom;
using Elrevia.Vcl.XmlDoc;

public class TXMLComplexContent : TXMLSchemaNode, IXMLComplexContent, IXMLNode, IXMLSchemaNode
{
	/// <summary>
	/// Collection over this node's "attribute" children, created in AfterConstruction; it stays
	/// null until that method has run.
	/// </summary>
	internal IXMLAttributeDefs FAttributeDefs;

	/// <summary>
	/// Collection over this node's "attributeGroup" children, created in AfterConstruction
	/// alongside FAttributeDefs.
	/// </summary>
	internal IXMLAttributeGroups FAttributeGroups;

	/// <summary>
	/// Cached compositor; null means not yet resolved, and SetContentModel clears it before
	/// replacing it.
	/// </summary>
	internal IXMLElementCompositor FCompositorNode;

	/// <summary>
	/// Valid only once FCompositorNode has been resolved, which is why GetContentModel resolves
	/// first.
	/// </summary>
	internal TContentModel FContentModel;

	/// <summary>
	/// Set only when the content is a group reference; SetContentModel uses it to know which child
	/// to remove.
	/// </summary>
	internal IXMLElementGroup FGroupRef;

	[Browsable(false)]
	public IXMLElementCompositor CompositorNode
	{
		get
		{
			return GetCompositorNode();
		}
	}

	/// <summary>
	/// Resolves the compositor once and caches it, so later changes to the child list made outside
	/// SetContentModel are not picked up until the cache is cleared.
	/// </summary>
	protected internal IXMLElementCompositor GetCompositorNode()
	{
		if (FCompositorNode == null)
		{
			if (SchemaObject().IsLegacyFormat)
			{
				// Legacy-format schemas skip the child search and are treated as a sequence, with
				// a compositor built on this node as host.
				FContentModel = TContentModel.cmSequence;
				FCompositorNode = new TXMLElementCompositor(this, default(dh)) as IXMLElementCompositor;
			}
			else
			{
				// Looks for a child that implements the compositor interface rather than matching
				// a tag name.
				FCompositorNode = ChildNodes.FindNode(typeof(IXMLElementCompositor)) as IXMLElementCompositor;
				if (FCompositorNode != null)
				{
					// The content model comes from table r.a, indexed by the integer value of the
					// found compositor's type.
					FContentModel = r.a[(int)FCompositorNode.CompositorType];
				}
				else
				{
					// With no compositor child, a group-reference child is tried next.
					FGroupRef = ChildNodes.FindNode(typeof(IXMLElementGroup)) as IXMLElementGroup;
					if (FGroupRef != null)
					{
						// The referenced group's compositor is reused, so element definitions are
						// read through the group.
						FCompositorNode = FGroupRef.CompositorNode;
						FContentModel = TContentModel.cmGroupRef;
					}
					else
					{
						// With neither child, the content is empty, but a compositor is still
						// built over this node's own DOM node with no parent. Callers of
						// CompositorNode therefore get a compositor object even in the empty case.
						FContentModel = TContentModel.cmEmpty;
						FCompositorNode = new TXMLElementCompositor(DOMNode, null, OwnerDocument) as IXMLElementCompositor;
					}
				}
			}
		}
		return FCompositorNode;
	}

	IXMLElementCompositor IXMLComplexContent.GetCompositorNode()
	{
		return GetCompositorNode();
	}

	protected internal IXMLAttributeDefs GetAttributeDefs()
	{
		return FAttributeDefs;
	}

	IXMLAttributeDefs IXMLComplexContent.GetAttributeDefs()
	{
		return GetAttributeDefs();
	}

	protected internal IXMLAttributeGroups GetAttributeGroups()
	{
		return FAttributeGroups;
	}

	IXMLAttributeGroups IXMLComplexContent.GetAttributeGroups()
	{
		return GetAttributeGroups();
	}

	/// <summary>
	/// Reads through the CompositorNode property, so the first call here triggers resolution;
	/// GetElementDefs and GetElementGroups below do the same.
	/// </summary>
	protected internal IXMLElementCompositors GetCompositors()
	{
		return CompositorNode.Compositors;
	}

	IXMLElementCompositors IXMLComplexContent.GetCompositors()
	{
		return GetCompositors();
	}

	protected internal TContentModel GetContentModel()
	{
		// Called only for its side effect of setting FContentModel.
		if (FCompositorNode == null)
		{
			GetCompositorNode();
		}
		return FContentModel;
	}

	TContentModel IXMLComplexContent.GetContentModel()
	{
		return GetContentModel();
	}

	protected internal IXMLElementDefs GetElementDefs()
	{
		return CompositorNode.ElementDefs;
	}

	IXMLElementDefs IXMLComplexContent.GetElementDefs()
	{
		return GetElementDefs();
	}

	protected internal IXMLElementGroups GetElementGroups()
	{
		return CompositorNode.ElementGroups;
	}

	IXMLElementGroups IXMLComplexContent.GetElementGroups()
	{
		return GetElementGroups();
	}

	protected internal IXMLElementGroup GetGroupRef()
	{
		return FGroupRef;
	}

	IXMLElementGroup IXMLComplexContent.GetGroupRef()
	{
		return GetGroupRef();
	}

	/// <summary>
	/// Replaces the current content with a new compositor of the given model. For example, going
	/// from cmSequence to cmChoice removes the sequence compositor and appends a new child whose
	/// tag is s.a at the cmChoice position.
	/// </summary>
	protected internal void SetContentModel([In] TContentModel Value)
	{
		// Calling GetContentModel here also resolves the compositor, so the removal step below
		// sees the current one. Setting the same model does nothing.
		if (Value != GetContentModel())
		{
			if (CompositorNode != null)
			{
				// A group reference is removed from this node's children, leaving the referenced
				// group as it is. Otherwise only a compositor attached to a parent's child list is
				// removed; one without a parent node is just dropped from the cache.
				if (FGroupRef != null)
				{
					ChildNodes.Remove(FGroupRef);
					FGroupRef = null;
				}
				else if (CompositorNode.ParentNode != null)
				{
					CompositorNode.ParentNode.ChildNodes.Remove(CompositorNode);
				}
				// The cache is cleared even when no child was removed, so a detached empty
				// compositor is discarded.
				FCompositorNode = null;
			}
			// For cmEmpty no child is added and FCompositorNode stays null. The next
			// GetCompositorNode call then searches again and, with no compositor or group child
			// left, rebuilds a detached compositor and sets cmEmpty again.
			if (Value != TContentModel.cmEmpty)
			{
				// The new compositor is appended at index -1 in this node's namespace, without a
				// generated prefix, and becomes the cached compositor.
				FCompositorNode = AddChild(s.a[(int)Value], GetNamespaceURI(), false, -1) as IXMLElementCompositor;
			}
			FContentModel = Value;
		}
	}

	void IXMLComplexContent.SetContentModel(TContentModel Value)
	{
		SetContentModel(Value);
	}

	/// <summary>
	/// Forces the class constructor of Unit to run before this type is first used.
	/// </summary>
	static TXMLComplexContent()
	{
		RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	/// <summary>
	/// Wraps an existing DOM node under a parent node and owner document; all setup is left to the
	/// base constructor.
	/// </summary>
	public TXMLComplexContent([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
		: base(ADOMNode, AParentNode, OwnerDoc)
	{
	}

	/// <summary>
	/// Builds the node on a host node; the same constructor form is used for the legacy compositor
	/// above.
	/// </summary>
	public TXMLComplexContent(TXMLNode HostNode, [In][DefaultParameterValue(default(dh))] dh c)
		: base(HostNode, c)
	{
	}

	/// <summary>
	/// From here on, each protected internal member forwards to the base class. The explicit
	/// interface member after it calls that forwarder, so interface calls reach the base behaviour.
	/// </summary>
	protected internal IXMLSchemaDef GetSchemaDef()
	{
		return base.GetSchemaDef();
	}

	IXMLSchemaDef IXMLSchemaNode.GetSchemaDef()
	{
		return GetSchemaDef();
	}

	[return: OleVariant]
	protected internal object GetAttribute([In] string AttrName)
	{
		return base.GetAttribute(AttrName);
	}

	object IXMLNode.GetAttribute(string AttrName)
	{
		return GetAttribute(AttrName);
	}

	protected internal IXMLNodeList GetAttributeNodes()
	{
		return base.GetAttributeNodes();
	}

	IXMLNodeList IXMLNode.GetAttributeNodes()
	{
		return GetAttributeNodes();
	}

	protected internal IXMLNodeList GetChildNodes()
	{
		return base.GetChildNodes();
	}

	IXMLNodeList IXMLNode.GetChildNodes()
	{
		return GetChildNodes();
	}

	[return: OleVariant]
	protected internal object GetChildValue([In][OleVariant] object IndexOrName)
	{
		return base.GetChildValue(IndexOrName);
	}

	object IXMLNode.GetChildValue(object IndexOrName)
	{
		return GetChildValue(IndexOrName);
	}

	protected internal IXMLNodeCollection GetCollection()
	{
		return base.GetCollection();
	}

	IXMLNodeCollection IXMLNode.GetCollection()
	{
		return GetCollection();
	}

	protected internal IDOMNode GetDOMNode()
	{
		return base.GetDOMNode();
	}

	IDOMNode IXMLNode.GetDOMNode()
	{
		return GetDOMNode();
	}

	protected internal bool GetHasChildNodes()
	{
		return base.GetHasChildNodes();
	}

	bool IXMLNode.GetHasChildNodes()
	{
		return GetHasChildNodes();
	}

	protected internal bool GetIsTextElement()
	{
		return base.GetIsTextElement();
	}

	bool IXMLNode.GetIsTextElement()
	{
		return GetIsTextElement();
	}

	protected internal string GetLocalName()
	{
		return base.GetLocalName();
	}

	string IXMLNode.GetLocalName()
	{
		return GetLocalName();
	}

	protected internal string GetNamespaceURI()
	{
		return base.GetNamespaceURI();
	}

	string IXMLNode.GetNamespaceURI()
	{
		return GetNamespaceURI();
	}

	protected internal string GetNodeName()
	{
		return base.GetNodeName();
	}

	string IXMLNode.GetNodeName()
	{
		return GetNodeName();
	}

	protected internal TNodeType GetNodeType()
	{
		return base.GetNodeType();
	}

	TNodeType IXMLNode.GetNodeType()
	{
		return GetNodeType();
	}

	[return: OleVariant]
	protected internal object GetNodeValue()
	{
		return base.GetNodeValue();
	}

	object IXMLNode.GetNodeValue()
	{
		return GetNodeValue();
	}

	protected internal IXMLDocument GetOwnerDocument()
	{
		return base.GetOwnerDocument();
	}

	IXMLDocument IXMLNode.GetOwnerDocument()
	{
		return GetOwnerDocument();
	}

	protected internal IXMLNode GetParentNode()
	{
		return base.GetParentNode();
	}

	IXMLNode IXMLNode.GetParentNode()
	{
		return GetParentNode();
	}

	protected internal string GetPrefix()
	{
		return base.GetPrefix();
	}

	string IXMLNode.GetPrefix()
	{
		return GetPrefix();
	}

	protected internal bool GetReadOnly()
	{
		return base.GetReadOnly();
	}

	bool IXMLNode.GetReadOnly()
	{
		return GetReadOnly();
	}

	protected internal string GetText()
	{
		return base.GetText();
	}

	string IXMLNode.GetText()
	{
		return GetText();
	}

	protected internal string GetXML()
	{
		return base.GetXML();
	}

	string IXMLNode.GetXML()
	{
		return GetXML();
	}

	protected internal void SetAttribute([In] string AttrName, [In][OleVariant] object Value)
	{
		base.SetAttribute(AttrName, Value);
	}

	void IXMLNode.SetAttribute(string AttrName, object Value)
	{
		SetAttribute(AttrName, Value);
	}

	protected internal void SetChildValue([In][OleVariant] object IndexOrName, [In][OleVariant] object Value)
	{
		base.SetChildValue(IndexOrName, Value);
	}

	void IXMLNode.SetChildValue(object IndexOrName, object Value)
	{
		SetChildValue(IndexOrName, Value);
	}

	protected internal void SetNodeValue([In][OleVariant] object Value)
	{
		base.SetNodeValue(Value);
	}

	void IXMLNode.SetNodeValue(object Value)
	{
		SetNodeValue(Value);
	}

	protected internal void SetReadOnly([In] bool Value)
	{
		base.SetReadOnly(Value);
	}

	void IXMLNode.SetReadOnly(bool Value)
	{
		SetReadOnly(Value);
	}

	protected internal void SetText([In] string Value)
	{
		base.SetText(Value);
	}

	void IXMLNode.SetText(string Value)
	{
		SetText(Value);
	}

	protected internal IXMLNode AddChild([In] string TagName, [DefaultParameterValue(-1)] int Index)
	{
		return base.AddChild(TagName, Index);
	}

	IXMLNode IXMLNode.AddChild(string TagName, int Index)
	{
		return AddChild(TagName, Index);
	}

	/// <summary>
	/// SetContentModel creates new compositor children through this overload.
	/// </summary>
	protected internal IXMLNode AddChild([In] string TagName, [In] string NamespaceURI, [DefaultParameterValue(false)] bool GenPrefix, [DefaultParameterValue(-1)] int Index)
	{
		return base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
	}

	IXMLNode IXMLNode.AddChild(string TagName, string NamespaceURI, bool GenPrefix, int Index)
	{
		return AddChild(TagName, NamespaceURI, GenPrefix, Index);
	}

	protected internal IXMLNode CloneNode(bool Deep)
	{
		return base.CloneNode(Deep);
	}

	IXMLNode IXMLNode.CloneNode(bool Deep)
	{
		return CloneNode(Deep);
	}

	protected internal void DeclareNamespace([In] string Prefix, [In] string URI)
	{
		base.DeclareNamespace(Prefix, URI);
	}

	void IXMLNode.DeclareNamespace(string Prefix, string URI)
	{
		DeclareNamespace(Prefix, URI);
	}

	protected internal string FindNamespaceURI([In] string TagOrPrefix)
	{
		return base.FindNamespaceURI(TagOrPrefix);
	}

	string IXMLNode.FindNamespaceURI(string TagOrPrefix)
	{
		return FindNamespaceURI(TagOrPrefix);
	}

	protected internal IXMLNode FindNamespaceDecl([In] string NamespaceURI)
	{
		return base.FindNamespaceDecl(NamespaceURI);
	}

	IXMLNode IXMLNode.FindNamespaceDecl(string NamespaceURI)
	{
		return FindNamespaceDecl(NamespaceURI);
	}

	[return: OleVariant]
	protected internal object GetAttributeNS([In] string AttrName, [In] string NamespaceURI)
	{
		return base.GetAttributeNS(AttrName, NamespaceURI);
	}

	object IXMLNode.GetAttributeNS(string AttrName, string NamespaceURI)
	{
		return GetAttributeNS(AttrName, NamespaceURI);
	}

	protected internal bool HasAttribute([In] string Name)
	{
		return base.HasAttribute(Name);
	}

	bool IXMLNode.HasAttribute(string Name)
	{
		return HasAttribute(Name);
	}

	protected internal bool HasAttribute([In] string Name, [In] string NamespaceURI)
	{
		return base.HasAttribute(Name, NamespaceURI);
	}

	bool IXMLNode.HasAttribute(string Name, string NamespaceURI)
	{
		return HasAttribute(Name, NamespaceURI);
	}

	protected internal IXMLNode NextSibling()
	{
		return base.NextSibling();
	}

	IXMLNode IXMLNode.NextSibling()
	{
		return NextSibling();
	}

	protected internal void Normalize()
	{
		base.Normalize();
	}

	void IXMLNode.Normalize()
	{
		Normalize();
	}

	protected internal IXMLNode PreviousSibling()
	{
		return base.PreviousSibling();
	}

	IXMLNode IXMLNode.PreviousSibling()
	{
		return PreviousSibling();
	}

	protected internal void Resync()
	{
		base.Resync();
	}

	void IXMLNode.Resync()
	{
		Resync();
	}

	protected internal void SetAttributeNS([In] string AttrName, [In] string NamespaceURI, [In][OleVariant] object Value)
	{
		base.SetAttributeNS(AttrName, NamespaceURI, Value);
	}

	void IXMLNode.SetAttributeNS(string AttrName, string NamespaceURI, object Value)
	{
		SetAttributeNS(AttrName, NamespaceURI, Value);
	}

	/// <summary>
	/// This ref-string overload has no explicit interface counterpart in this class; only the
	/// document-output overload below is mapped to IXMLNode.
	/// </summary>
	protected internal void TransformNode([In] IXMLNode stylesheet, ref string output)
	{
		base.TransformNode(stylesheet, ref output);
	}

	protected internal void TransformNode([In] IXMLNode stylesheet, [In] IXMLDocument output)
	{
		base.TransformNode(stylesheet, output);
	}

	void IXMLNode.TransformNode(IXMLNode stylesheet, IXMLDocument output)
	{
		TransformNode(stylesheet, output);
	}

	public override void AfterConstruction()
	{
		// fieldNames and childRecs are parallel arrays: each position pairs a child tag with the
		// record used to create that child. The entries "all", "choice" and "sequence" share one
		// compositor record, so these tags produce compositor nodes that GetCompositorNode finds
		// by interface.
		string[] fieldNames = new string[6] { "group", "all", "choice", "sequence", "attribute", "attributeGroup" };
		TXMLNode.az[] childRecs = new TXMLNode.az[6]
		{
			TXMLElementGroup.bx.iu,
			TXMLElementCompositor.bw.it,
			TXMLElementCompositor.bw.it,
			TXMLElementCompositor.bw.it,
			TXMLAttributeDef.cc.iy,
			TXMLAttributeGroup.cd.iz
		};
		// Child kinds are registered before the collections are created, and both collections
		// select children by the tag names registered here.
		RegisterChildNodes(fieldNames, childRecs);
		FAttributeDefs = CreateCollection(TXMLAttributeDefs.ce.ja, typeof(IXMLAttributeDef), "attribute", "") as IXMLAttributeDefs;
		FAttributeGroups = CreateCollection(TXMLAttributeGroups.cf.jb, typeof(IXMLAttributeGroup), "attributeGroup", "") as IXMLAttributeGroups;
		// The base AfterConstruction runs last, after this class's registrations and collections
		// are in place.
		base.AfterConstruction();
	}
}

}
