/*
 * Declares COM-identified interface contracts for an XML DOM layer, an XML document wrapper and an
 * XML schema model. The DOM interfaces cover building, persisting and transforming documents; the
 * document wrapper reaches the DOM through its DOMDocument property, and IXMLDocumentAccess
 * exposes the DOM's persistence contract. The schema interfaces form a tree: complex types hold
 * compositors, element and attribute definitions and groups, and the collections offer indexed
 * access, Add and Insert, with Find by name on several of them. Several schema items take the
 * annotation contract, and several expose a Ref property for an item that points at another
 * definition instead of declaring its own content.
 */
namespace Elrevia.Vcl {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;

    /// <summary>
    /// The Guid is the interface identity that COM casts look up, so changing it breaks binary
    /// compatibility with code built against the old value.
    /// </summary>
    [Guid("2BF4C0E0-096E-11D4-83DA-00C04F60B2DD")]
    [TUnitName("Elrevia.Vcl.XmlDom")]
    public interface IDOMImplementation {
        /// <summary>
        /// Returns WordBool, like the other DOM-level members here, rather than a C# bool; both
        /// strings are marked input only.
        /// </summary>
        WordBool hasFeature([In] string feature, [In] string version);
        IDOMDocumentType createDocumentType([In] string qualifiedName, [In] string publicId, [In] string systemId);
        /// <summary>
        /// Only the two strings carry [In]; the doctype may come from createDocumentType above.
        /// </summary>
        IDOMDocument createDocument([In] string namespaceURI, [In] string qualifiedName, IDOMDocumentType doctype);
    }

    [Guid("B06BFFDD-337B-48DA-980B-6F7AA8ADE85C")]
    [TUnitName("Elrevia.Vcl.XmlDom")]
    public interface IDOMNodeEx : IDOMNode {
        /// <summary>
        /// Returns nothing: the result of applying the stylesheet node is written into the output
        /// document the caller supplies.
        /// </summary>
        void transformNode([In] IDOMNode stylesheet, [In] IDOMDocument output);
    }

    [Guid("2BF4C0F1-096E-11D4-83DA-00C04F60B2DD")]
    [TUnitName("Elrevia.Vcl.XmlDom")]
    public interface IDOMPersist {
        int asyncLoadState();
        /// <summary>
        /// Takes an OleVariant source instead of a typed one, so one member can accept different
        /// kinds of source; the stream and string loaders below cover the typed cases.
        /// </summary>
        WordBool load([OleVariant] object source);
        WordBool loadFromStream([In] TStream stream);
        WordBool loadxml([In] string Value);
        void save([OleVariant] object destination);
        void saveToStream([In] TStream stream);
        /// <summary>
        /// Registers the handler together with the sender object it will be paired with, rather
        /// than through an event.
        /// </summary>
        void set_OnAsyncLoad([In] object Sender, TAsyncEventHandler EventHandler);
        /// <summary>
        /// Overloads the TStream loader by parameter type, so an implementer must supply both
        /// stream kinds for load and for save.
        /// </summary>
        WordBool loadFromStream([In] System.IO.Stream stream);
        void saveToStream([In] System.IO.Stream stream);
    }

    [Guid("2BF4C0E7-096E-11D4-83DA-00C04F60B2DD")]
    [TUnitName("Elrevia.Vcl.XmlDom")]
    public interface IDOMText : IDOMCharacterData, IDOMNode {
        /// <summary>
        /// The offset counts characters within the character data inherited from IDOMCharacterData.
        /// </summary>
        IDOMText splitText(int offset);
    }

    [Guid("7EDFC120-4C43-11D4-83DA-00C04F60B2DD")]
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public interface IXMLAnnotatedItem : IXMLSchemaNode {
        /// <summary>
        /// Browsable(false) hides these properties from design-time property browsers; the same
        /// attribute is used on the properties throughout the schema and document interfaces.
        /// </summary>
        [Browsable(false)]
        IXMLAppInfoCollection AppInfo { get; }
        [Browsable(false)]
        IXMLDocumentationCollection Documentation { get; }
        bool HasAnnotation();
        /// <summary>
        /// The attribute records true as the default, so a caller that honours it removes the
        /// annotation only when it has no content.
        /// </summary>
        void RemoveAnnotation([DefaultParameterValue(true)] bool OnlyIfEmpty);
    }

    [TUnitName("Elrevia.Vcl.XmlSchema")]
    [Guid("F3A9316D-4AF3-4CD7-8C5B-DBFEF236A8DA")]
    public interface IXMLAnnotation : IXMLSchemaNode {
        [Browsable(false)]
        IXMLAppInfoCollection AppInfo { get; }
        [Browsable(false)]
        IXMLDocumentationCollection Documentation { get; }
        bool HasAppInfo();
        bool HasDocumentation();
    }

    [TUnitName("Elrevia.Vcl.XmlSchema")]
    [Guid("C6414FE7-A7AD-495B-9302-2E65537FE0A1")]
    public interface IXMLAnnotationItems : IXMLNodeCollection {
        IXMLAnnotation Add();
        /// <summary>
        /// Exposes items through a GetItem method, unlike the other collections here, which declare
        /// an indexer.
        /// </summary>
        IXMLAnnotation GetItem(int Index);
        IXMLAnnotation Insert(int Index);
    }

    [Guid("FE7435C8-806F-441F-9195-A23F777D1954")]
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public interface IXMLAppInfo : IXMLSchemaNode {
        [Browsable(false)]
        [Variant]
        object Source { [return: Variant] get; [param: In] [param: Variant] set; }
    }

    [TUnitName("Elrevia.Vcl.XmlSchema")]
    [Guid("6C5C9808-FE59-4A7E-A38A-A17F710C0BE7")]
    public interface IXMLAppInfoCollection : IXMLNodeCollection {
        IXMLAppInfo Add();
        /// <summary>
        /// IndexerName makes the indexer appear under the name Items instead of the default Item to
        /// other languages and to reflection.
        /// </summary>
        [IndexerName("Items")]
        [Browsable(false)]
        IXMLAppInfo this[int Index] { get; }
        IXMLAppInfo Insert(int Index);
    }

    [TUnitName("Elrevia.Vcl.XmlSchema")]
    [Guid("7EDFC125-4C43-11D4-83DA-00C04F60B2DD")]
    public interface IXMLAttributeDef : IXMLTypedSchemaItem, IXMLAnnotatedItem, IXMLSchemaRefItem {
        [Browsable(false)]
        IXMLAttributeDef Ref { get; [param: In] set; }
        [Variant]
        [Browsable(false)]
        object Use { [return: Variant] get; [param: In] [param: Variant] set; }
        [Variant]
        [Browsable(false)]
        object Default { [return: Variant] get; [param: In] [param: Variant] set; }
        [Browsable(false)]
        [Variant]
        object Fixed { [return: Variant] get; [param: In] [param: Variant] set; }
    }

    [TUnitName("Elrevia.Vcl.XmlSchema")]
    [Guid("6C15F622-846C-11D4-8E37-00C0F056BC66")]
    public interface IXMLAttributeDefList : IInterfaceList {
        [IndexerName("AttributeDefs")]
        [Browsable(false)]
        IXMLAttributeDef this[[In] int Index] { get;  }
    }

    [Guid("7EDFC131-4C43-11D4-83DA-00C04F60B2DD")]
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public interface IXMLAttributeDefs : IXMLSchemaItems {
        [IndexerName("Items")]
        [Browsable(false)]
        IXMLAttributeDef this[int Index] { get; }
        /// <summary>
        /// The Add overloads are chosen by argument shape: one string adds a reference to an
        /// existing attribute by name, two strings add a named attribute of a data type, and a name
        /// with a bool decides whether a local simple type is built on BaseTypeName.
        /// </summary>
        IXMLAttributeDef Add([In] string RefName);
        IXMLAttributeDef Add([In] string Name, [In] string DataType);
        IXMLAttributeDef Add([In] string Name, bool LocalSimpleType, [DefaultParameterValue(@"")] string BaseTypeName);
        /// <summary>
        /// Looks up an existing definition by name instead of creating one.
        /// </summary>
        IXMLAttributeDef Find([In] string Name);
        /// <summary>
        /// Creates the new item at the given position rather than at the end, as Add does.
        /// </summary>
        IXMLAttributeDef Insert(int Index);
    }

    [Guid("8E5DB500-63C5-11D4-83DA-00C04F60B2DD")]
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public interface IXMLAttributeGroup : IXMLSchemaRefItem, IXMLAnnotatedItem {
        [Browsable(false)]
        IXMLAttributeDefs AttributeDefs { get;  }
        [Browsable(false)]
        IXMLAttributeGroups AttributeGroups { get;  }
        [Browsable(false)]
        IXMLAttributeGroup Ref { get; [param: In] set; }
    }

    [TUnitName("Elrevia.Vcl.XmlSchema")]
    [Guid("8E5DB501-63C5-11D4-83DA-00C04F60B2DD")]
    public interface IXMLAttributeGroups : IXMLSchemaItems {
        [IndexerName("Items")]
        [Browsable(false)]
        IXMLAttributeGroup this[int Index] { get; }
        IXMLAttributeGroup Add();
        IXMLAttributeGroup Find([In] string Name);
        IXMLAttributeGroup Insert(int Index);
    }

    [TUnitName("Elrevia.Vcl.XmlSchema")]
    [Guid("3DD57E4A-43AC-4C12-B878-B10C7BFE19D4")]
    public interface IXMLBaseTypeIndicator : IXMLSchemaNode {
        [Variant]
        [Browsable(false)]
        object Mixed { [return: Variant] get; [param: In] [param: Variant] set; }
    }

    [TUnitName("Elrevia.Vcl.XmlSchema")]
    [Guid("33A54303-05F7-4BF3-B2BB-61F9CD3C1CBB")]
    public interface IXMLComplexContent : IXMLSchemaNode {
        IXMLAttributeDefs GetAttributeDefs();
        IXMLAttributeGroups GetAttributeGroups();
        IXMLElementCompositor GetCompositorNode();
        IXMLElementCompositors GetCompositors();
        TContentModel GetContentModel();
        IXMLElementDefs GetElementDefs();
        IXMLElementGroups GetElementGroups();
        IXMLElementGroup GetGroupRef();
        void SetContentModel([In] TContentModel Value);
    }

    [TUnitName("Elrevia.Vcl.XmlSchema")]
    [Guid("7EDFC123-4C43-11D4-83DA-00C04F60B2DD")]
    public interface IXMLComplexTypeDef : IXMLTypeDef, IXMLAnnotatedItem {
        [Browsable(false)]
        bool AbstractType { get; [param: In] set; }
        /// <summary>
        /// AttributeDefList is a read-only list view, while AttributeDefs is the editable
        /// collection with Add, Insert and Find; ElementDefList and ElementDefs follow the same
        /// split.
        /// </summary>
        [Browsable(false)]
        IXMLAttributeDefList AttributeDefList { get;  }
        [Browsable(false)]
        IXMLAttributeDefs AttributeDefs { get;  }
        [Browsable(false)]
        IXMLAttributeGroups AttributeGroups { get;  }
        [Browsable(false)]
        IXMLBaseTypeIndicator BaseTypeIndicator { get;  }
        /// <summary>
        /// CompositorNode is a single compositor, while ElementCompositors is the collection of
        /// them.
        /// </summary>
        [Browsable(false)]
        IXMLElementCompositor CompositorNode { get;  }
        [Browsable(false)]
        IXMLElementCompositors ElementCompositors { get;  }
        [Browsable(false)]
        TContentModel ContentModel { get; [param: In] set; }
        [Browsable(false)]
        TDerivationMethod DerivationMethod { get; [param: In] set; }
        [Browsable(false)]
        IXMLElementDefList ElementDefList { get;  }
        [Browsable(false)]
        IXMLElementDefs ElementDefs { get;  }
        [Browsable(false)]
        IXMLElementGroups ElementGroups { get;  }
        [Browsable(false)]
        IXMLElementGroup GroupRef { get;  }
    }

    [TUnitName("Elrevia.Vcl.XmlSchema")]
    [Guid("7EDFC128-4C43-11D4-83DA-00C04F60B2DD")]
    public interface IXMLComplexTypeDefs : IXMLSchemaItems {
        [IndexerName("Items")]
        [Browsable(false)]
        IXMLComplexTypeDef this[int Index] { get; }
        /// <summary>
        /// With only a name given, the content model defaults to cmSequence.
        /// </summary>
        IXMLComplexTypeDef Add([In] string Name, [DefaultParameterValue(TContentModel.cmSequence)] TContentModel ContentModel);
        /// <summary>
        /// Supplying a base type name selects the derived form, with dmComplexExtension and
        /// cmSequence recorded as the defaults.
        /// </summary>
        IXMLComplexTypeDef Add([In] string Name, [In] string BaseTypeName, [DefaultParameterValue(TDerivationMethod.dmComplexExtension)] TDerivationMethod DerivationMethod, [DefaultParameterValue(TContentModel.cmSequence)] TContentModel ContentModel);
        IXMLComplexTypeDef Find([In] string Name);
        IXMLComplexTypeDef Insert(int Index);
    }

    [TUnitName("Elrevia.Vcl.XmlIntf")]
    [Guid("395950C3-7E5D-11D4-83DA-00C04F60B2DD")]
    public interface IXMLDocument {
        /// <summary>
        /// Active is settable, unlike Modified, AsyncLoadState and SchemaRef, which callers can
        /// only read.
        /// </summary>
        [Browsable(false)]
        bool Active { get; [param: In] set; }
        [Browsable(false)]
        int AsyncLoadState { get;  }
        [Browsable(false)]
        IXMLNodeList ChildNodes { get;  }
        [Browsable(false)]
        IXMLNode DocumentElement { get; [param: In] set; }
        [Browsable(false)]
        IXMLNode Node { get;  }
        [Browsable(false)]
        IDOMDocument DOMDocument { get; [param: In] set; }
        [Browsable(false)]
        string Encoding { get; [param: In] set; }
        [Browsable(false)]
        string FileName { get; [param: In] set; }
        [Browsable(false)]
        bool Modified { get;  }
        [Browsable(false)]
        string NodeIndentStr { get; [param: In] set; }
        [Browsable(false)]
        TXMLDocOptions Options { get; [param: In] set; }
        [Browsable(false)]
        TParseOptions ParseOptions { get; [param: In] set; }
        [Browsable(false)]
        string SchemaRef { get;  }
        [Browsable(false)]
        string StandAlone { get; [param: In] set; }
        [Browsable(false)]
        string Version { get; [param: In] set; }
        /// <summary>
        /// XML exposes the document text as a TStrings and can also be assigned.
        /// </summary>
        [Browsable(false)]
        TStrings XML { get; [param: In] set; }
        IXMLNode AddChild([In] string TagName);
        IXMLNode AddChild([In] string TagName, [In] string NamespaceURI);
        IXMLNode CreateElement([In] string TagOrData, [In] string NamespaceURI);
        /// <summary>
        /// NodeType defaults to ntElement and AddlData to an empty string, so with only the first
        /// argument the call names an element.
        /// </summary>
        IXMLNode CreateNode([In] string NameOrData, [DefaultParameterValue(TNodeType.ntElement)] TNodeType NodeType, [In] [DefaultParameterValue(@"")] string AddlData);
        string GeneratePrefix([In] IXMLNode Node);
        bool IsEmptyDoc();
        void LoadFromFile([In] string AFileName);
        /// <summary>
        /// xetUnknown is the recorded default, so the stream's encoding is not declared by the
        /// caller unless passed.
        /// </summary>
        void LoadFromStream([In] TStream Stream, [DefaultParameterValue(TXMLEncodingType.xetUnknown)] TXMLEncodingType EncodingType);
        /// <summary>
        /// Overloaded for AnsiString and string so callers load from either text type without
        /// converting first.
        /// </summary>
        void LoadFromXML([In] AnsiString XML);
        void LoadFromXML([In] string XML);
        void Refresh();
        void Resync();
        void SaveToFile([In] string AFileName);
        void SaveToStream([In] TStream Stream);
        /// <summary>
        /// Returns through a ref parameter, writing the saved text into the caller's own variable;
        /// the overloads differ only by string type.
        /// </summary>
        void SaveToXML(ref AnsiString XML);
        void SaveToXML(ref string XML);
        void SetOnAsyncLoad([In] TAsyncEventHandler Value);
    }

    [Guid("933FDA52-B0D0-440C-B3E9-C37FFB4B906B")]
    [TUnitName("Elrevia.Vcl.XmlDoc")]
    public interface IXMLDocumentAccess {
        [Browsable(false)]
        IDOMPersist DOMPersist { get;  }
    }

    [Guid("A1562492-BC31-4727-A690-17631848C2AF")]
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public interface IXMLDocumentation : IXMLSchemaNode {
        [Browsable(false)]
        [Variant]
        object Source { [return: Variant] get; [param: In] [param: Variant] set; }
    }

    [TUnitName("Elrevia.Vcl.XmlSchema")]
    [Guid("F7820DA4-7C00-40D0-9F2C-AF726D8D4353")]
    public interface IXMLDocumentationCollection : IXMLNodeCollection {
        IXMLDocumentation Add();
        [IndexerName("Items")]
        [Browsable(false)]
        IXMLDocumentation this[int Index] { get; }
        IXMLDocumentation Insert(int Index);
    }

    [TUnitName("Elrevia.Vcl.XmlSchema")]
    [Guid("0B007C80-648B-11D4-83DA-00C04F60B2DD")]
    public interface IXMLElementCompositor : IXMLAnnotatedItem {
        [Browsable(false)]
        IXMLElementCompositors Compositors { get;  }
        /// <summary>
        /// CompositorType has no setter; the kind is fixed when the compositor is created through
        /// IXMLElementCompositors.Add.
        /// </summary>
        [Browsable(false)]
        TCompositorType CompositorType { get;  }
        [Browsable(false)]
        IXMLElementDefs ElementDefs { get;  }
        [Browsable(false)]
        IXMLElementGroups ElementGroups { get;  }
        /// <summary>
        /// MaxOccurs and MinOccurs are variants, so an absent bound can be distinguished from a
        /// numeric one.
        /// </summary>
        [Variant]
        [Browsable(false)]
        object MaxOccurs { [return: Variant] get; [param: In] [param: Variant] set; }
        [Variant]
        [Browsable(false)]
        object MinOccurs { [return: Variant] get; [param: In] [param: Variant] set; }
    }

    [TUnitName("Elrevia.Vcl.XmlSchema")]
    [Guid("0B007C81-648B-11D4-83DA-00C04F60B2DD")]
    public interface IXMLElementCompositors : IXMLSchemaItems {
        [IndexerName("Items")]
        [Browsable(false)]
        IXMLElementCompositor this[int Index] { get; }
        /// <summary>
        /// CompositorType defaults to ctSequence when the caller does not supply it.
        /// </summary>
        IXMLElementCompositor Add([DefaultParameterValue(TCompositorType.ctSequence)] TCompositorType CompositorType);
        IXMLElementCompositor Insert(int Index);
    }

    [Guid("7EDFC124-4C43-11D4-83DA-00C04F60B2DD")]
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public interface IXMLElementDef : IXMLTypedSchemaItem, IXMLAnnotatedItem, IXMLSchemaRefItem {
        /// <summary>
        /// AttributeDefs and ChildElements are read-only list types, so an element's attributes and
        /// children are read here but added through the collection interfaces.
        /// </summary>
        [Browsable(false)]
        IXMLAttributeDefList AttributeDefs { get;  }
        [Browsable(false)]
        IXMLElementDefList ChildElements { get;  }
        [Variant]
        [Browsable(false)]
        object MaxOccurs { [return: Variant] get; [param: In] [param: Variant] set; }
        [Variant]
        [Browsable(false)]
        object MinOccurs { [return: Variant] get; [param: In] [param: Variant] set; }
        /// <summary>
        /// Ref lets an element definition point at another element definition by reference.
        /// </summary>
        [Browsable(false)]
        IXMLElementDef Ref { get; [param: In] set; }
        /// <summary>
        /// Reports whether the element can occur more than once, from the element's definition.
        /// </summary>
        bool IsRepeating();
    }

    [Guid("BA009DE0-8372-11D4-8E37-00C0F056BC66")]
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public interface IXMLElementDefList : IInterfaceList {
        [IndexerName("ElementDefs")]
        [Browsable(false)]
        IXMLElementDef this[[In] int Index] { get;  }
    }

    [TUnitName("Elrevia.Vcl.XmlSchema")]
    [Guid("7EDFC130-4C43-11D4-83DA-00C04F60B2DD")]
    public interface IXMLElementDefs : IXMLSchemaItems {
        [IndexerName("Items")]
        [Browsable(false)]
        IXMLElementDef this[int Index] { get; }
        /// <summary>
        /// The same three Add shapes as attribute definitions: a reference name, a name with a data
        /// type, or a name with a flag choosing a complex local type on BaseTypeName.
        /// </summary>
        IXMLElementDef Add([In] string RefName);
        IXMLElementDef Add([In] string Name, [In] string DataType);
        IXMLElementDef Add([In] string Name, bool ComplexLocalType, [DefaultParameterValue(@"")] string BaseTypeName);
        IXMLElementDef Find([In] string Name);
        IXMLElementDef Insert(int Index);
    }

    [TUnitName("Elrevia.Vcl.XmlSchema")]
    [Guid("53F27080-4DAF-11D4-83DA-00C04F60B2DD")]
    public interface IXMLElementGroup : IXMLSchemaRefItem, IXMLAnnotatedItem {
        [Browsable(false)]
        IXMLElementCompositor CompositorNode { get;  }
        [Browsable(false)]
        IXMLElementCompositors ElementCompositors { get;  }
        [Browsable(false)]
        IXMLElementDefs ElementDefs { get;  }
        [Browsable(false)]
        IXMLElementGroups ElementGroups { get;  }
        [Browsable(false)]
        IXMLElementGroup Ref { get; [param: In] set; }
    }

    [Guid("7EDFC129-4C43-11D4-83DA-00C04F60B2DD")]
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public interface IXMLElementGroups : IXMLSchemaItems {
        [IndexerName("Items")]
        [Browsable(false)]
        IXMLElementGroup this[int Index] { get; }
        /// <summary>
        /// A single string serves as either the new group's name or the name it refers to.
        /// </summary>
        IXMLElementGroup Add([In] string NameOrRef);
        IXMLElementGroup Find([In] string Name);
        IXMLElementGroup Insert(int Index);
    }
}
