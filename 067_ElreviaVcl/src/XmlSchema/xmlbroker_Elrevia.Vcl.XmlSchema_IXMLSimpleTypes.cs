/*
 * Models simple type definitions and three content forms: a restriction with a base name, a list
 * with an item type and a nested definition, and a union with member types and nested definitions.
 * A definition exposes its derivation method read-only along with its content and restriction
 * nodes. The collection creates definitions by name with an optional base type, finds them by
 * name, or inserts them by position.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public interface IXMLSimpleTypeDef : IXMLTypeDef {
        [BrowsableAttribute(false)]
        string Final { get;[param: In]set;}
        [BrowsableAttribute(false)]
        IXMLSimpleContent ContentNode { get;}
        [BrowsableAttribute(false)]
        TSimpleDerivationMethod DerivationMethod { get;}
        [BrowsableAttribute(false)]
        IXMLSimpleTypeRestriction RestrictionNode { get;}
        bool IsBuiltInType();
    }
    public interface IXMLSimpleTypeDefs : IXMLSchemaItems {
        [BrowsableAttribute(false)][System.Runtime.CompilerServices.IndexerName("Items")]
        new IXMLSimpleTypeDef this[int Index] {get;}
        /// <summary>
        /// Leaving out BaseTypeName passes an empty string.
        /// </summary>
        IXMLSimpleTypeDef Add([In] string Name, [System.Runtime.InteropServices.DefaultParameterValue("")] string BaseTypeName);
        IXMLSimpleTypeDef Find([In] string Name);
        IXMLSimpleTypeDef Insert(int Index);
    }
    public interface IXMLSimpleTypeList : IXMLSimpleContent {
        [BrowsableAttribute(false)]
        string ItemType { get;[param: In]set;}
        [BrowsableAttribute(false)]
        IXMLSimpleTypeDef SimpleTypeNode { get; }
    }
    public interface IXMLSimpleTypeRestriction : IXMLSimpleContent {
        [BrowsableAttribute(false)]
        string BaseName { get;[param: In]set;}
    }
    /// <summary>
    /// A union carries its member types both as one string and as a collection of simple type
    /// definitions.
    /// </summary>
    public interface IXMLSimpleTypeUnion : IXMLSimpleContent {
        [BrowsableAttribute(false)]
        string MemberTypes { get;[param: In]set;}
        [BrowsableAttribute(false)]
        IXMLSimpleTypeDefs SimpleTypes { get; }
    }
} // Namespace
