/*
 * Describes one element definition: its attribute definitions, its child elements, settable
 * minimum and maximum occurrence values, and a settable reference to another element definition.
 * IsRepeating gives a yes-or-no answer.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public interface IXMLElementDef : IXMLTypedSchemaItem {
        [BrowsableAttribute(false)]
        IXMLAttributeDefList AttributeDefs { get;}
        [BrowsableAttribute(false)]
        IXMLElementDefList ChildElements { get;}
        [BrowsableAttribute(false)]
        object MaxOccurs { [return: Variant()] get;[param: In, Variant()]set;}
        [BrowsableAttribute(false)]
        object MinOccurs { [return: Variant()] get;[param: In, Variant()]set;}
        [BrowsableAttribute(false)]
        IXMLElementDef Ref { get;[param: In]set;}
        bool IsRepeating();
    }
} // Namespace
