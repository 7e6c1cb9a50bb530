/*
 * Gives a schema node a read-only link to the schema definition it belongs to.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public interface IXMLSchemaNode : IXMLNode {
        [BrowsableAttribute(false)]
        IXMLSchemaDef SchemaDef { get;}
    }
} // Namespace
