/*
 * Typed collection of element groups. Add takes a single string named NameOrRef, and Find and
 * Insert return the group directly without a cast.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public interface IXMLElementGroups : IXMLSchemaItems {
        [BrowsableAttribute(false)][System.Runtime.CompilerServices.IndexerName("Items")]
        IXMLElementGroup this[int Index] {get;}
        IXMLElementGroup Add([In] string NameOrRef);
        IXMLElementGroup Find([In] string Name);
        IXMLElementGroup Insert(int Index);
    }
} // Namespace
