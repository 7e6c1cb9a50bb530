/*
 * Declares an annotated reference to another schema document, with a settable location string and
 * a read-only schema definition. Its collection narrows the indexer to such references and names
 * it SchemaDocRef.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public interface IXMLSchemaDocRef : IXMLAnnotatedItem {
        [BrowsableAttribute(false)]
        string SchemaLocation { get;[param: In]set;}
        [BrowsableAttribute(false)]
        IXMLSchemaDef SchemaRef { get;}
    }
    public interface IXMLSchemaDocRefs : IXMLNodeCollection {
        [BrowsableAttribute(false)][System.Runtime.CompilerServices.IndexerName("SchemaDocRef")]
        new IXMLSchemaDocRef this[int Index] {get;}
    }
} // Namespace
