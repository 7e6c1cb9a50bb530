/*
 * Defines the base for named schema items and for their collections. An item has a settable name
 * and answers IsGlobal and ItemLocalName. A collection looks up a name and returns either the item
 * itself or its integer position.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public interface IXMLSchemaItem : IXMLAnnotatedItem {
        [BrowsableAttribute(false)]
        string Name { get;[param: In]set;}
        bool IsGlobal();
        string ItemLocalName();
    }
    public interface IXMLSchemaItems : IXMLNodeCollection {
        /// <summary>
        /// IndexerName makes this indexer appear as Items to languages that use named indexed
        /// properties.
        /// </summary>
        [BrowsableAttribute(false)][System.Runtime.CompilerServices.IndexerName("Items")]
        new IXMLSchemaItem this[int Index] {get;}
        IXMLSchemaItem FindItem([In] string Name);
        int IndexOfItem([In] string Name);
    }
} // Namespace
