using System; using System.Reflection; using System.Runtime.InteropServices; using System.Runtime.CompilerServices;
using Elrevia.Vcl; using Elrevia.Delphi; 
using Elrevia.Vcl.XmlIntf; using Elrevia.Vcl.Variants; using Elrevia.Vcl.XmlDoc; using Elrevia.Vcl.XmlDom; 
using Elrevia.Vcl.XmlUtil; 
namespace Elrevia.Vcl.XmlSchema {
  // Type TXMLNotationDefs
  
  public class TXMLNotationDefs : TXMLSchemaItems, IXMLNotationDefs, IXMLNodeCollection, IXMLNode, IXMLSchemaItems {
    
    static TXMLNotationDefs()
    {
      // Forces the type initializer of Unit to run before this class is first used, so whatever it
      // sets up is ready for every member below. RunClassConstructor does nothing when that
      // initializer has already run.
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
    
    protected internal virtual IXMLNotation GetItem(int Index)
    {
      IXMLNotation result;
      
      // The as cast returns null instead of throwing when the stored item is not an IXMLNotation,
      // so callers must be ready for a null result. Any range check on Index is left to List.
      result = (List[Index] as IXMLNotation);
      return result;
    }
    // function GetItem(Index: Integer): IXMLNotation;
    
    IXMLNotation IXMLNotationDefs.GetItem(int Index)
    {
      IXMLNotation result;
      
      // GetItem is virtual, so a call made through IXMLNotationDefs reaches an override in a
      // derived class, not only this implementation.
      result = this.GetItem(Index);
      return result;
    }
    // function GetItem(Index: Integer): IXMLNotation;
    
    protected internal IXMLNotation Insert(int Index)
    {
      IXMLNotation result;
      
      // The index goes to AddItem unchanged. Insert sets no name or identifiers, so the caller
      // fills in the returned notation. The result is null if the new item is not an IXMLNotation.
      result = (AddItem(Index) as IXMLNotation);
      return result;
    }
    // function Insert(Index: Integer): IXMLNotation;
    
    IXMLNotation IXMLNotationDefs.Insert(int Index)
    {
      IXMLNotation result;
      
      // Unlike GetItem and Add, Insert is not virtual, so a derived class cannot change what this
      // interface call does by overriding it.
      result = this.Insert(Index);
      return result;
    }
    // function Insert(Index: Integer): IXMLNotation;
    
    public TXMLNotationDefs([In]IDOMNode ADOMNode, [In]TXMLNode AParentNode, [In]TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) {}
    // constructor Create(const ADOMNode: IDOMNode; AParentNode: TXMLNode; OwnerDoc: TXMLDocument);
    
    public TXMLNotationDefs(TXMLNode HostNode, [In, Optional, DefaultParameterValue(TDacTypes.None)]TDacTypes DataBindingType) : base(HostNode, DataBindingType) {}
    // constructor Create(HostNode: TXMLNode; DataBindingType: TDacTypes = TDacTypes.None);
    
    protected internal IXMLSchemaItem GetSchemaItem(int Index)
    {
      // The members from here on share one pattern. A protected internal method hides the base
      // member of the same signature and calls it. An explicit interface member then forwards to
      // that method, so calls made through IXMLNode, IXMLNodeCollection and IXMLSchemaItems land
      // in this class.
      IXMLSchemaItem result;
      
      result = base.GetSchemaItem(Index);
      return result;
    }
    // function GetSchemaItem(Index: Integer): IXMLSchemaItem;
    
    IXMLSchemaItem IXMLSchemaItems.GetSchemaItem(int Index)
    {
      IXMLSchemaItem result;
      
      // The explicit forwarders call through this, not base, so they reach the hiding method in
      // this class. That method is not virtual, so a derived class that redefines it with new does
      // not change what the interface call reaches.
      result = this.GetSchemaItem(Index);
      return result;
    }
    // function GetSchemaItem(Index: Integer): IXMLSchemaItem;
    
    protected internal IXMLSchemaItem FindItem([In]String Name)
    {
      IXMLSchemaItem result;
      
      result = base.FindItem(Name);
      return result;
    }
    // function FindItem(const Name: String): IXMLSchemaItem;
    
    IXMLSchemaItem IXMLSchemaItems.FindItem(String Name)
    {
      IXMLSchemaItem result;
      
      result = this.FindItem(Name);
      return result;
    }
    // function FindItem(const Name: String): IXMLSchemaItem;
    
    protected internal int IndexOfItem([In]String Name)
    {
      int result;
      
      result = base.IndexOfItem(Name);
      return result;
    }
    // function IndexOfItem(const Name: String): Integer;
    
    int IXMLSchemaItems.IndexOfItem(String Name)
    {
      int result;
      
      result = this.IndexOfItem(Name);
      return result;
    }
    // function IndexOfItem(const Name: String): Integer;
    
    [return: OleVariant]
    protected internal Object GetAttribute([In]String AttrName)
    {
      Object result = default(Object);
      
      result = base.GetAttribute(AttrName);
      return result;
    }
    // function GetAttribute(const AttrName: String): OleVariant;
    
    Object IXMLNode.GetAttribute(String AttrName)
    {
      Object result = default(Object);
      
      result = this.GetAttribute(AttrName);
      return result;
    }
    // function GetAttribute(const AttrName: String): OleVariant;
    
    protected internal IXMLNodeList GetAttributeNodes()
    {
      IXMLNodeList result;
      
      result = base.GetAttributeNodes();
      return result;
    }
    // function GetAttributeNodes: IXMLNodeList;
    
    IXMLNodeList IXMLNode.GetAttributeNodes()
    {
      IXMLNodeList result;
      
      result = this.GetAttributeNodes();
      return result;
    }
    // function GetAttributeNodes: IXMLNodeList;
    
    protected internal IXMLNodeList GetChildNodes()
    {
      IXMLNodeList result;
      
      result = base.GetChildNodes();
      return result;
    }
    // function GetChildNodes: IXMLNodeList;
    
    IXMLNodeList IXMLNode.GetChildNodes()
    {
      IXMLNodeList result;
      
      result = this.GetChildNodes();
      return result;
    }
    // function GetChildNodes: IXMLNodeList;
    
    [return: OleVariant]
    protected internal Object GetChildValue([In, OleVariant]Object IndexOrName)
    {
      Object result = default(Object);
      
      result = base.GetChildValue(IndexOrName);
      return result;
    }
    // function GetChildValue(const IndexOrName: OleVariant): OleVariant;
    
    Object IXMLNode.GetChildValue(Object IndexOrName)
    {
      Object result = default(Object);
      
      result = this.GetChildValue(IndexOrName);
      return result;
    }
    // function GetChildValue(const IndexOrName: OleVariant): OleVariant;
    
    protected internal IXMLNodeCollection GetCollection()
    {
      IXMLNodeCollection result;
      
      result = base.GetCollection();
      return result;
    }
    // function GetCollection: IXMLNodeCollection;
    
    IXMLNodeCollection IXMLNode.GetCollection()
    {
      IXMLNodeCollection result;
      
      result = this.GetCollection();
      return result;
    }
    // function GetCollection: IXMLNodeCollection;
    
    protected internal IDOMNode GetDOMNode()
    {
      IDOMNode result;
      
      result = base.GetDOMNode();
      return result;
    }
    // function GetDOMNode: IDOMNode;
    
    IDOMNode IXMLNode.GetDOMNode()
    {
      IDOMNode result;
      
      result = this.GetDOMNode();
      return result;
    }
    // function GetDOMNode: IDOMNode;
    
    protected internal bool GetHasChildNodes()
    {
      bool result;
      
      result = base.GetHasChildNodes();
      return result;
    }
    // function GetHasChildNodes: Boolean;
    
    bool IXMLNode.GetHasChildNodes()
    {
      bool result;
      
      result = this.GetHasChildNodes();
      return result;
    }
    // function GetHasChildNodes: Boolean;
    
    protected internal bool GetIsTextElement()
    {
      bool result;
      
      result = base.GetIsTextElement();
      return result;
    }
    // function GetIsTextElement: Boolean;
    
    bool IXMLNode.GetIsTextElement()
    {
      bool result;
      
      result = this.GetIsTextElement();
      return result;
    }
    // function GetIsTextElement: Boolean;
    
    protected internal String GetLocalName()
    {
      String result;
      
      result = base.GetLocalName();
      return result;
    }
    // function GetLocalName: String;
    
    String IXMLNode.GetLocalName()
    {
      String result;
      
      result = this.GetLocalName();
      return result;
    }
    // function GetLocalName: String;
    
    protected internal String GetNamespaceURI()
    {
      String result;
      
      result = base.GetNamespaceURI();
      return result;
    }
    // function GetNamespaceURI: String;
    
    String IXMLNode.GetNamespaceURI()
    {
      String result;
      
      result = this.GetNamespaceURI();
      return result;
    }
    // function GetNamespaceURI: String;
    
    protected internal String GetNodeName()
    {
      String result;
      
      result = base.GetNodeName();
      return result;
    }
    // function GetNodeName: String;
    
    String IXMLNode.GetNodeName()
    {
      String result;
      
      result = this.GetNodeName();
      return result;
    }
    // function GetNodeName: String;
    
    protected internal TNodeType GetNodeType()
    {
      TNodeType result = default(TNodeType);
      
      result = base.GetNodeType();
      return result;
    }
    // function GetNodeType: TNodeType;
    
    TNodeType IXMLNode.GetNodeType()
    {
      TNodeType result = default(TNodeType);
      
      result = this.GetNodeType();
      return result;
    }
    // function GetNodeType: TNodeType;
    
    [return: OleVariant]
    protected internal Object GetNodeValue()
    {
      Object result = default(Object);
      
      result = base.GetNodeValue();
      return result;
    }
    // function GetNodeValue: OleVariant;
    
    Object IXMLNode.GetNodeValue()
    {
      Object result = default(Object);
      
      result = this.GetNodeValue();
      return result;
    }
    // function GetNodeValue: OleVariant;
    
    protected internal IXMLDocument GetOwnerDocument()
    {
      IXMLDocument result;
      
      result = base.GetOwnerDocument();
      return result;
    }
    // function GetOwnerDocument: IXMLDocument;
    
    IXMLDocument IXMLNode.GetOwnerDocument()
    {
      IXMLDocument result;
      
      result = this.GetOwnerDocument();
      return result;
    }
    // function GetOwnerDocument: IXMLDocument;
    
    protected internal IXMLNode GetParentNode()
    {
      IXMLNode result;
      
      result = base.GetParentNode();
      return result;
    }
    // function GetParentNode: IXMLNode;
    
    IXMLNode IXMLNode.GetParentNode()
    {
      IXMLNode result;
      
      result = this.GetParentNode();
      return result;
    }
    // function GetParentNode: IXMLNode;
    
    protected internal String GetPrefix()
    {
      String result;
      
      result = base.GetPrefix();
      return result;
    }
    // function GetPrefix: String;
    
    String IXMLNode.GetPrefix()
    {
      String result;
      
      result = this.GetPrefix();
      return result;
    }
    // function GetPrefix: String;
    
    protected internal bool GetReadOnly()
    {
      bool result;
      
      result = base.GetReadOnly();
      return result;
    }
    // function GetReadOnly: Boolean;
    
    bool IXMLNode.GetReadOnly()
    {
      bool result;
      
      result = this.GetReadOnly();
      return result;
    }
    // function GetReadOnly: Boolean;
    
    protected internal String GetText()
    {
      String result;
      
      result = base.GetText();
      return result;
    }
    // function GetText: String;
    
    String IXMLNode.GetText()
    {
      String result;
      
      result = this.GetText();
      return result;
    }
    // function GetText: String;
    
    protected internal String GetXML()
    {
      String result;
      
      result = base.GetXML();
      return result;
    }
    // function GetXML: String;
    
    String IXMLNode.GetXML()
    {
      String result;
      
      result = this.GetXML();
      return result;
    }
    // function GetXML: String;
    
    protected internal void SetAttribute([In]String AttrName, [In, OleVariant]Object Value)
    {
      // The setters forward to base with no checks of their own, so the handling of null, empty
      // and read-only cases is whatever the base does.
      base.SetAttribute(AttrName, Value);
    }
    // procedure SetAttribute(const AttrName: String; const Value: OleVariant);
    
    void IXMLNode.SetAttribute(String AttrName, Object Value)
    {
      this.SetAttribute(AttrName, Value);
    }
    // procedure SetAttribute(const AttrName: String; const Value: OleVariant);
    
    protected internal void SetChildValue([In, OleVariant]Object IndexOrName, [In, OleVariant]Object Value)
    {
      base.SetChildValue(IndexOrName, Value);
    }
    // procedure SetChildValue(const IndexOrName: OleVariant; const Value: OleVariant);
    
    void IXMLNode.SetChildValue(Object IndexOrName, Object Value)
    {
      this.SetChildValue(IndexOrName, Value);
    }
    // procedure SetChildValue(const IndexOrName: OleVariant; const Value: OleVariant);
    
    protected internal void SetNodeValue([In, OleVariant]Object Value)
    {
      base.SetNodeValue(Value);
    }
    // procedure SetNodeValue(const Value: OleVariant);
    
    void IXMLNode.SetNodeValue(Object Value)
    {
      this.SetNodeValue(Value);
    }
    // procedure SetNodeValue(const Value: OleVariant);
    
    protected internal void SetReadOnly([In]bool Value)
    {
      base.SetReadOnly(Value);
    }
    // procedure SetReadOnly(const Value: Boolean);
    
    void IXMLNode.SetReadOnly(bool Value)
    {
      this.SetReadOnly(Value);
    }
    // procedure SetReadOnly(const Value: Boolean);
    
    protected internal void SetText([In]String Value)
    {
      base.SetText(Value);
    }
    // procedure SetText(const Value: String);
    
    void IXMLNode.SetText(String Value)
    {
      this.SetText(Value);
    }
    // procedure SetText(const Value: String);
    
    protected internal IXMLNode AddChild([In]String TagName, [Optional, DefaultParameterValue(-1)]int Index)
    {
      IXMLNode result;
      
      // Index defaults to -1, the same value Add gives AddItem, and it is passed to base
      // unchanged.
      result = base.AddChild(TagName, Index);
      return result;
    }
    // function AddChild(const TagName: String; Index: Integer = -1): IXMLNode;
    
    IXMLNode IXMLNode.AddChild(String TagName, int Index)
    {
      IXMLNode result;
      
      result = this.AddChild(TagName, Index);
      return result;
    }
    // function AddChild(const TagName: String; Index: Integer = -1): IXMLNode;
    
    protected internal IXMLNode AddChild([In]String TagName, [In]String NamespaceURI, [Optional, DefaultParameterValue(false)]bool GenPrefix, [Optional, DefaultParameterValue(-1)]int Index)
    {
      IXMLNode result;
      
      result = base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
      return result;
    }
    // function AddChild(const TagName, NamespaceURI: String; GenPrefix: Boolean = False; Index: Integer = -1): IXMLNode;
    
    IXMLNode IXMLNode.AddChild(String TagName, String NamespaceURI, bool GenPrefix, int Index)
    {
      IXMLNode result;
      
      result = this.AddChild(TagName, NamespaceURI, GenPrefix, Index);
      return result;
    }
    // function AddChild(const TagName, NamespaceURI: String; GenPrefix: Boolean = False; Index: Integer = -1): IXMLNode;
    
    protected internal IXMLNode CloneNode(bool Deep)
    {
      IXMLNode result;
      
      result = base.CloneNode(Deep);
      return result;
    }
    // function CloneNode(Deep: Boolean): IXMLNode;
    
    IXMLNode IXMLNode.CloneNode(bool Deep)
    {
      IXMLNode result;
      
      result = this.CloneNode(Deep);
      return result;
    }
    // function CloneNode(Deep: Boolean): IXMLNode;
    
    protected internal void DeclareNamespace([In]String Prefix, [In]String URI)
    {
      base.DeclareNamespace(Prefix, URI);
    }
    // procedure DeclareNamespace(const Prefix, URI: String);
    
    void IXMLNode.DeclareNamespace(String Prefix, String URI)
    {
      this.DeclareNamespace(Prefix, URI);
    }
    // procedure DeclareNamespace(const Prefix, URI: String);
    
    protected internal String FindNamespaceURI([In]String TagOrPrefix)
    {
      String result;
      
      result = base.FindNamespaceURI(TagOrPrefix);
      return result;
    }
    // function FindNamespaceURI(const TagOrPrefix: String): String;
    
    String IXMLNode.FindNamespaceURI(String TagOrPrefix)
    {
      String result;
      
      result = this.FindNamespaceURI(TagOrPrefix);
      return result;
    }
    // function FindNamespaceURI(const TagOrPrefix: String): String;
    
    protected internal IXMLNode FindNamespaceDecl([In]String NamespaceURI)
    {
      IXMLNode result;
      
      result = base.FindNamespaceDecl(NamespaceURI);
      return result;
    }
    // function FindNamespaceDecl(const NamespaceURI: String): IXMLNode;
    
    IXMLNode IXMLNode.FindNamespaceDecl(String NamespaceURI)
    {
      IXMLNode result;
      
      result = this.FindNamespaceDecl(NamespaceURI);
      return result;
    }
    // function FindNamespaceDecl(const NamespaceURI: String): IXMLNode;
    
    [return: OleVariant]
    protected internal Object GetAttributeNS([In]String AttrName, [In]String NamespaceURI)
    {
      Object result = default(Object);
      
      result = base.GetAttributeNS(AttrName, NamespaceURI);
      return result;
    }
    // function GetAttributeNS(const AttrName, NamespaceURI: String): OleVariant;
    
    Object IXMLNode.GetAttributeNS(String AttrName, String NamespaceURI)
    {
      Object result = default(Object);
      
      result = this.GetAttributeNS(AttrName, NamespaceURI);
      return result;
    }
    // function GetAttributeNS(const AttrName, NamespaceURI: String): OleVariant;
    
    protected internal bool HasAttribute([In]String Name)
    {
      bool result;
      
      result = base.HasAttribute(Name);
      return result;
    }
    // function HasAttribute(const Name: String): Boolean;
    
    bool IXMLNode.HasAttribute(String Name)
    {
      bool result;
      
      result = this.HasAttribute(Name);
      return result;
    }
    // function HasAttribute(const Name: String): Boolean;
    
    protected internal bool HasAttribute([In]String Name, [In]String NamespaceURI)
    {
      bool result;
      
      result = base.HasAttribute(Name, NamespaceURI);
      return result;
    }
    // function HasAttribute(const Name, NamespaceURI: String): Boolean;
    
    bool IXMLNode.HasAttribute(String Name, String NamespaceURI)
    {
      bool result;
      
      result = this.HasAttribute(Name, NamespaceURI);
      return result;
    }
    // function HasAttribute(const Name, NamespaceURI: String): Boolean;
    
    protected internal IXMLNode NextSibling()
    {
      IXMLNode result;
      
      result = base.NextSibling();
      return result;
    }
    // function NextSibling: IXMLNode;
    
    IXMLNode IXMLNode.NextSibling()
    {
      IXMLNode result;
      
      result = this.NextSibling();
      return result;
    }
    // function NextSibling: IXMLNode;
    
    protected internal void Normalize()
    {
      base.Normalize();
    }
    // procedure Normalize;
    
    void IXMLNode.Normalize()
    {
      this.Normalize();
    }
    // procedure Normalize;
    
    protected internal IXMLNode PreviousSibling()
    {
      IXMLNode result;
      
      result = base.PreviousSibling();
      return result;
    }
    // function PreviousSibling: IXMLNode;
    
    IXMLNode IXMLNode.PreviousSibling()
    {
      IXMLNode result;
      
      result = this.PreviousSibling();
      return result;
    }
    // function PreviousSibling: IXMLNode;
    
    protected internal void Resync()
    {
      base.Resync();
    }
    // procedure Resync;
    
    void IXMLNode.Resync()
    {
      this.Resync();
    }
    // procedure Resync;
    
    protected internal void SetAttributeNS([In]String AttrName, [In]String NamespaceURI, [In, OleVariant]Object Value)
    {
      base.SetAttributeNS(AttrName, NamespaceURI, Value);
    }
    // procedure SetAttributeNS(const AttrName, NamespaceURI: String; const Value: OleVariant);
    
    void IXMLNode.SetAttributeNS(String AttrName, String NamespaceURI, Object Value)
    {
      this.SetAttributeNS(AttrName, NamespaceURI, Value);
    }
    // procedure SetAttributeNS(const AttrName, NamespaceURI: String; const Value: OleVariant);
    
    protected internal void TransformNode([In]IXMLNode stylesheet, ref String output)
    {
      // The result is written back through ref, so the caller's string variable may be replaced.
      base.TransformNode(stylesheet, ref output);
    }
    // procedure TransformNode(const stylesheet: IXMLNode; var output: WideString); overload;
    
    protected internal void TransformNode([In]IXMLNode stylesheet, [In]IXMLDocument output)
    {
      // This overload puts the result into a caller-supplied document instead of a string. It is
      // the only TransformNode overload mapped to IXMLNode in this class.
      base.TransformNode(stylesheet, output);
    }
    // procedure TransformNode(const stylesheet: IXMLNode; const output: IXMLDocument); overload;
    
    void IXMLNode.TransformNode(IXMLNode stylesheet, IXMLDocument output)
    {
      this.TransformNode(stylesheet, output);
    }
    // procedure TransformNode(const stylesheet: IXMLNode; const output: IXMLDocument); overload;
    
    protected internal int GetCount()
    {
      int result;
      
      result = base.GetCount();
      return result;
    }
    // function GetCount: Integer;
    
    int IXMLNodeCollection.GetCount()
    {
      int result;
      
      result = this.GetCount();
      return result;
    }
    // function GetCount: Integer;
    
    protected internal IXMLNode GetNode(int Index)
    {
      IXMLNode result;
      
      result = base.GetNode(Index);
      return result;
    }
    // function GetNode(Index: Integer): IXMLNode;
    
    IXMLNode IXMLNodeCollection.GetNode(int Index)
    {
      IXMLNode result;
      
      result = this.GetNode(Index);
      return result;
    }
    // function GetNode(Index: Integer): IXMLNode;
    
    protected internal void Clear()
    {
      base.Clear();
    }
    // procedure Clear;
    
    void IXMLNodeCollection.Clear()
    {
      this.Clear();
    }
    // procedure Clear;
    
    protected internal void Delete(int Index)
    {
      base.Delete(Index);
    }
    // procedure Delete(Index: Integer);
    
    void IXMLNodeCollection.Delete(int Index)
    {
      this.Delete(Index);
    }
    // procedure Delete(Index: Integer);
    
    protected internal int Remove([In]IXMLNode AItem)
    {
      int result;
      
      result = base.Remove(AItem);
      return result;
    }
    // function Remove(const AItem: IXMLNode): Integer;
    
    int IXMLNodeCollection.Remove(IXMLNode AItem)
    {
      int result;
      
      result = this.Remove(AItem);
      return result;
    }
    // function Remove(const AItem: IXMLNode): Integer;
    //--------------------------------------------------------------------------------------------------
    // IXMLNotationDefs
    //--------------------------------------------------------------------------------------------------
    
    protected internal virtual IXMLNotation Add([In]String Name, [In, Optional, DefaultParameterValue("")]String APublicID, [In, Optional, DefaultParameterValue("")]String ASystemID)
    {
      IXMLNotation result;
      
      // Add passes -1 where Insert passes the caller's index. Both create the new notation through
      // AddItem, so only the index differs.
      result = (AddItem(-1) as IXMLNotation);
      // AddItem must return an object that implements IXMLNotation. Otherwise the as cast above
      // gives null, and this assignment throws NullReferenceException before any identifier is
      // set. Name is always assigned, even when it is empty.
      result.Name = Name;
      // Public and system identifiers are exclusive here. When a public ID is given, any system ID
      // passed with it is dropped. Add("n1", "p", "s") sets only PublicID to "p". Add("n1", "",
      // "s") sets only SystemID to "s". Add("n1") sets only Name.
      if (APublicID != "")
      {
        result.PublicID = APublicID;
      }
      else if (ASystemID != "")
      {
        result.SystemID = ASystemID;
      }
      return result;
    }
    // function Add(const Name: String; const APublicID: String = ''; const ASystemID: String = ''): IXMLNotation;
    
    IXMLNotation IXMLNotationDefs.Add(String Name, String APublicID, String ASystemID)
    {
      IXMLNotation result;
      
      // Add is virtual and is reached here through this. An override in a derived class therefore
      // replaces the identifier rules above for interface callers too.
      result = this.Add(Name, APublicID, ASystemID);
      return result;
    }
    // function Add(const Name: String; const APublicID: String = ''; const ASystemID: String = ''): IXMLNotation;
    
  }
}
