/*
 * Mirrors the import collection for includes: the same narrowed indexer, an Add that needs only a
 * schema location, and a positional Insert, each returning IXMLSchemaInclude.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public interface IXMLSchemaIncludes : IXMLSchemaDocRefs {
        [BrowsableAttribute(false)][System.Runtime.CompilerServices.IndexerName("Items")]
        new IXMLSchemaInclude this[int Index] {get;}
        IXMLSchemaInclude Add([In] string SchemaLocation);
        IXMLSchemaInclude Insert(int Index);
    }
} // Namespace
