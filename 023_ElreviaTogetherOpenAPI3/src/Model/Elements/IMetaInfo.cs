/*
 * Collects the metaclass vocabulary of the model and the interfaces that answer questions about
 * it. MetaType and MetaFamily hold string constants for concrete metaclasses and their families,
 * often in parallel design and source-code forms. MetaInfo reports, for one metaclass, its
 * registration class, family, type and category, which child nodes it may contain and which links
 * it can start or take part in. IMetaInfoProvider maps a metaclass string to its MetaInfo, and
 * IModelAccessor pairs a Model instance with that provider.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Elements
{
    /// <summary>
    /// Source-code kinds use the mt: or mt:sc: prefix and their design counterparts use mt:design:;
    /// for example, mt:sc:GeneralizationLink pairs with mt:design:GeneralizationLink.
    /// </summary>
    public struct MetaType
    {
		public const string PROJECT = "mt:Project";
		public const string DESIGN_CLASS = "mt:design:Class";
		public const string DESIGN_INTERFACE = "mt:design:Interface";
		public const string DESIGN_OPERATION = "mt:design:Operation";
		public const string DESIGN_ATTRIBUTE = "mt:design:Attribute";
		public const string DESIGN_NAMESPACE = "mt:design:Namespace";
		public const string DESIGN_ASSOCIATION_CLASS= "mt:design:AssociationClass";
		public const string DESIGN_ASSOCIATION_CLASS_LINK_ASPECT = "mt:design:AssociationClassLinkAspect";
		public const string DESIGN_LINK_GENERALIZATION = "mt:design:GeneralizationLink";
		public const string SC_LINK_GENERALIZATION = "mt:sc:GeneralizationLink";
		public const string DESIGN_LINK_IMPLEMENTATION = "mt:design:ImplementationLink";
		public const string SC_LINK_IMPLEMENTATION = "mt:sc:ImplementationLink";
		public const string DESIGN_LINK_ASSOCIATION = "mt:design:AssociationLink";
		public const string SC_LINK_ASSOCIATION = "mt:sc:AssociationLink";
        public const string DESIGN_LINK_ASSOCIATION_CLASS_CONNECTOR_ASPECT = "mt:design:AssociationClassConnectorAspect";
        public const string SC_LINK_ASSOCIATION_CLASS_CONNECTOR_ASPECT = "mt:sc:AssociationClassConnectorAspect";
		public const string DESIGN_LINK_ASSOCIATION_END = "mt:design:association_end";
		public const string SC_LINK_ASSOCIATION_END = "mt:sc:association_end";
		/// <summary>
		/// Class diagram metaclasses come in source-code and design forms, and each form has its
		/// own default-diagram metaclass.
		/// </summary>
		public const string DIAGRAM_SC_CLASS = "mt:ClassDiagram";
		public const string DIAGRAM_SC_CLASS_DEFAULT = "mt:DefaultClassDiagram";
        public const string DIAGRAM_DESIGN_CLASS = "mt:DesignClassDiagram";
        public const string DIAGRAM_DESIGN_CLASSDEFAULT = "mt:DefaultDesignClassDiagram";

        public const string SC_NAMESPACE = "mt:Namespace";
        public const string SC_CLASS = "mt:Class";
        public const string SC_INTERFACE = "mt:Interface";
        public const string SC_DELEGATE = "mt:Delegate";
        public const string SC_STRUCT = "mt:Struct";
        public const string SC_ENUM = "mt:Enum";
        public const string SC_UNION = "mt:Union";
        public const string SC_TYPEDEF = "mt:Typedef";

        public const string SC_OPERATION = "mt:Operation";
        public const string SC_OPERATOR = "mt:Operator";
        public const string SC_CONSTRUCTOR = "mt:Constructor";
        public const string SC_DESTRUCTOR = "mt:Destructor";
        public const string SC_ATTRIBUTE = "mt:Attribute";

        public const string SC_PROPERTY = "mt:Property";
        public const string SC_ENUM_VALUE = "mt:EnumValue";
        public const string SC_INDEXER = "mt:Indexer";
        public const string SC_EVENT = "mt:Event";
		public const string SC_MODULE = "mt:Module";
		public const string SC_ACCESSOR = "mt:Accessor";

		public const string DIAGRAM_INTERACTION = "mt:DiagramInteraction";
	}

	/// <summary>
	/// Names of the two view types that apply to interaction diagrams.
	/// </summary>
	public struct InteractionViewType
	{
		public const string SEQUENCE = "Sequence";
		public const string COLLABORATION = "Collaboration";
	}

    /// <summary>
    /// Family strings carry the mf: prefix. Classifiers, operations, attributes and namespaces have
    /// separate source-code and design families, while each link family has a single string.
    /// </summary>
    public struct MetaFamily
    {
        public const string PROJECT = "mf:Project";
        public const string SC_CLASSIFIER= "mf:Classifier";
        public const string DESIGN_CLASSIFIER = "mf:design:Classifier";
        public const string SC_OPERATION = "mf:SourceCodeOperation";
        public const string DESIGN_OPERATION = "mf::design:Operation";
        public const string SC_ATTRIBUTE = "mf:Attribute";
        public const string DESIGN_ATTRIBUTE = "mf:design:Attribute";
        public const string SC_NAMESPACE = "mf:Namespace";
        public const string DESIGN_NAMESPACE = "mf:design:Namespace";
        public const string DEFAULT_DIAGRAM = "mf:defaultDiagram";
        public const string LINK_GENERALIZATION = "mf:GeneralizationLink";
        public const string LINK_IMPLEMENTATION = "mf:ImplementationLink";
        public const string LINK_ASSOCIATION = "mf:AssociationLink";
        public const string LINK_ASSOCIATION_CLASS_CONNECTOR_ASPECT = "mf:AssociationClassConnectorAspect";
        public const string LINK_ASSOCIATION_END = "mf:AssociationLinkEnd";
    }

    /// <summary>
    /// Metadata for one metaclass. Checks such as canHaveChildNode and canBeLinkSource pair with
    /// the ChildNodes and OutgoingLinks arrays, and most link questions are asked by registration
    /// class.
    /// </summary>
    public interface MetaInfo
    {
        String TheMetaclass
        {get;}

        String TheRegistrationClass
        {get;}

        String TheMetaFamily
        {get;}

        String TheMetaType
        {get;}

        bool IsInternal
        {get;}

        String TheMetaCategory
        {get;}

        //registration classes of elements which can
        //be children of elements of this registration class
        String[] ChildNodes
        {get;}

        bool canHaveChildNode(String registartionClass);

        String[] OutgoingLinks
        {get;}

        bool canBeLinkSource(String linkRegistrationClass);

        /// <summary>
        /// Unlike the other link checks, which take a link registration class, this one takes a
        /// link metaclass and a destination registration class.
        /// </summary>
        bool canBeLinked(String linkMetaclass, String destRegistrationClass);

        String[] getLinkDestinations(String linkRegistrationClass);

        /// <summary>
        /// SelfLinks lists link registration classes, and canBeSelfLinked tests a single one.
        /// </summary>
        String[] SelfLinks
        {get;}

        bool canBeSelfLinked(String linkRegistrationClass);

    }

    public interface IMetaInfoProvider
    {
        MetaInfo getMetaInfo(String metaclass);
    }

    /// <summary>
    /// Entry point that pairs the current Model instance with the IMetaInfoProvider for its
    /// metaclasses.
    /// </summary>
    public interface IModelAccessor
    {
        Model Instance
        {get;}

        IMetaInfoProvider MetaInfoProvider
        {get;}
    }


    /// <summary>
    /// Every call takes a process id string, and Release also takes the element concerned.
    /// </summary>
    public interface IModelResourceOptimizer
    {
        void Start(String processId);

        void Finish(String processId);

        void Release(String processId, Element element);
    }
}
