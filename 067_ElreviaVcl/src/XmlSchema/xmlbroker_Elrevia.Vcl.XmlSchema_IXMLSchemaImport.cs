/*
 * Specializes the document reference collection for imports and again redeclares the indexer with
 * new. Add takes only a location string and Insert takes only a position.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public interface IXMLSchemaImports : IXMLSchemaDocRefs {
        [BrowsableAttribute(false)][System.Runtime.CompilerServices.IndexerName("Items")]
        new IXMLSchemaImport this[int Index] {get;}
        IXMLSchemaImport Add([In] string SchemaLocation);
        IXMLSchemaImport Insert(int Index);
    }
} // Namespace
