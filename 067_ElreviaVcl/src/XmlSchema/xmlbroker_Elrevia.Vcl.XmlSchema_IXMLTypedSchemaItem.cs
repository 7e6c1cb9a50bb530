/*
 * Gives a referenceable schema item a data type that can be set either as a type definition object
 * or as a type name string.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public interface IXMLTypedSchemaItem : IXMLSchemaRefItem {
        [BrowsableAttribute(false)]
        IXMLTypeDef DataType { get;[param: In]set;}
        [BrowsableAttribute(false)]
        string DataTypeName { get;[param: In]set;}
    }
} // Namespace
