/*
 * Exposes a group's single compositor node together with collections of compositors, element
 * definitions and nested element groups. Because groups can hold groups, the structure can
 * recurse.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public interface IXMLElementGroup : IXMLSchemaRefItem {
        [BrowsableAttribute(false)]
        IXMLElementCompositor CompositorNode { get;}
        [BrowsableAttribute(false)]
        IXMLElementCompositors ElementCompositors { get;}
        [BrowsableAttribute(false)]
        IXMLElementDefs ElementDefs { get;}
        [BrowsableAttribute(false)]
        IXMLElementGroups ElementGroups { get;}
        /// <summary>
        /// Ref is typed as another element group and can be replaced.
        /// </summary>
        [BrowsableAttribute(false)]
        IXMLElementGroup Ref { get;[param: In]set;}
    }
} // Namespace
