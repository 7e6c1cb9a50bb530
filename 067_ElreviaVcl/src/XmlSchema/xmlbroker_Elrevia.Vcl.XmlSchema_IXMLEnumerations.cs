/*
 * Pairs an enumeration node holding one value typed as object with a collection. The collection
 * redeclares Add, the indexer and Insert with new, so they return IXMLEnumeration rather than the
 * base node type.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public interface IXMLEnumeration : IXMLSchemaNode {
        [BrowsableAttribute(false)]
        object Value {
            [return: Variant()] get; [param: In, Variant()]set;}
    }
    public interface IXMLEnumerationCollection : IXMLNodeCollection {
        /// <summary>
        /// Add takes the value as a string even though Value itself is typed as object.
        /// </summary>
        new IXMLEnumeration Add([In] string Value);
        [BrowsableAttribute(false)][System.Runtime.CompilerServices.IndexerName("Items")]
        new IXMLEnumeration this[int Index] {get;}
        new IXMLEnumeration Insert(int Index);
    }
} // Namespace
