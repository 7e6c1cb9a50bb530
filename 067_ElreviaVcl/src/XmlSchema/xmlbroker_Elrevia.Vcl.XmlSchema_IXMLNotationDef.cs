/*
 * Declares a named, annotatable schema item that carries a public identifier and a system
 * identifier. Both are typed as object and can be read and replaced.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public interface IXMLNotation : IXMLSchemaItem, IXMLAnnotatedItem {
        [BrowsableAttribute(false)]
        object PublicID { [return: Variant()] get;[param: In, Variant()]set;}
        [BrowsableAttribute(false)]
        object SystemID { [return: Variant()] get;[param: In, Variant()]set;}
    }
} // Namespace
