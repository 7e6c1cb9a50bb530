/*
 * Typed collection of element definitions with three Add overloads, lookup by name through Find,
 * and insertion at a given position.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public interface IXMLElementDefs : IXMLSchemaItems {
        [BrowsableAttribute(false)][System.Runtime.CompilerServices.IndexerName("Items")]
        IXMLElementDef this[int Index] {get;}
        /// <summary>
        /// This one-string overload takes a reference name, while the two-string overload takes a
        /// name and a data type name.
        /// </summary>
        IXMLElementDef Add([In] string RefName);
        IXMLElementDef Add([In] string Name, [In] string DataType);
        /// <summary>
        /// Leaving out BaseTypeName passes an empty string.
        /// </summary>
        IXMLElementDef Add([In] string Name, bool ComplexLocalType, [System.Runtime.InteropServices.DefaultParameterValue("")] string BaseTypeName);
        IXMLElementDef Find([In] string Name);
        IXMLElementDef Insert(int Index);
    }
} // Namespace
