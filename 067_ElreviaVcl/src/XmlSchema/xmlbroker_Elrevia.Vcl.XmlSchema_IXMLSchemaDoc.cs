/*
 * Extends the document interface with the schema definition it holds and a read-only WasImported
 * flag.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public interface IXMLSchemaDoc : IXMLDocument {
        [BrowsableAttribute(false)]
        IXMLSchemaDef SchemaDef { get;}
        [BrowsableAttribute(false)]
        bool WasImported { get;}
    }
} // Namespace
