/*
 * Describes the root of a schema and gathers each kind of top-level collection: annotations,
 * attributes, attribute groups, built-in, simple and complex types, elements, element groups,
 * notations, imports and includes. It links back to its document through SchemaDoc.
 * TargetNamespace and TargetNSPrefix have no setters here, so through this interface they change
 * only via SetTargetNamespace, which takes both values together.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public interface IXMLSchemaDef : IXMLNode {
        [BrowsableAttribute(false)]
        IXMLAnnotationItems Annotations { get;}
        [BrowsableAttribute(false)]
        IXMLAttributeDefs AttributeDefs { get;}
        /// <summary>
        /// Attribute and element form defaults are separate settings, and each holds one of the two
        /// TFormChoice values.
        /// </summary>
        [BrowsableAttribute(false)]
        TFormChoice AttributeFormDefault { get;[param: In]set;}
        [BrowsableAttribute(false)]
        IXMLAttributeGroups AttributeGroups { get;}
        /// <summary>
        /// BuiltInTypes and SimpleTypes share the IXMLSimpleTypeDefs type, so only the property you
        /// read tells the two sets apart.
        /// </summary>
        [BrowsableAttribute(false)]
        IXMLSimpleTypeDefs BuiltInTypes { get;}
        [BrowsableAttribute(false)]
        IXMLComplexTypeDefs ComplexTypes { get;}
        /// <summary>
        /// DocElementDef is a single settable element definition, held apart from the ElementDefs
        /// collection.
        /// </summary>
        [BrowsableAttribute(false)]
        IXMLElementDef DocElementDef { get;[param: In]set;}
        [BrowsableAttribute(false)]
        IXMLElementDefs ElementDefs { get;}
        [BrowsableAttribute(false)]
        TFormChoice ElementFormDefault { get;[param: In]set;}
        [BrowsableAttribute(false)]
        IXMLElementGroups ElementGroups { get;}
        [BrowsableAttribute(false)]
        IXMLNotationDefs NotationDefs { get;}
        [BrowsableAttribute(false)]
        IXMLSchemaDoc SchemaDoc { get;}
        [BrowsableAttribute(false)]
        IXMLSchemaImports SchemaImports { get;}
        [BrowsableAttribute(false)]
        IXMLSchemaIncludes SchemaIncludes { get;}
        [BrowsableAttribute(false)]
        IXMLSimpleTypeDefs SimpleTypes { get;}
        [BrowsableAttribute(false)]
        bool StrictFormat { get;[param: In]set;}
        [BrowsableAttribute(false)]
        object TargetNamespace { [return: OleVariant()] get;}
        [BrowsableAttribute(false)]
        string TargetNSPrefix { get;}
        [BrowsableAttribute(false)]
        string Version { get;[param: In]set;}
        string PrefixedTypeName([In] string TypeName);
        void SetTargetNamespace([In] string NamespaceURI, [In] string NSPrefix);
    }
} // Namespace
