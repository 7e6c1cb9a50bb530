/*
 * Adds a settable reference name to a named schema item, plus GlobalCollection, which returns a
 * whole collection of schema items.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public interface IXMLSchemaRefItem : IXMLSchemaItem {
        [BrowsableAttribute(false)]
        string RefName { get;[param: In]set;}
        IXMLSchemaItems GlobalCollection();
    }
} // Namespace
