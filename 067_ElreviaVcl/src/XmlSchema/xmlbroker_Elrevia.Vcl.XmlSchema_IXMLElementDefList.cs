/*
 * Narrows a general interface list to element definitions, so a read by position yields
 * IXMLElementDef. The indexer is exposed to other .NET languages under the name ElementDefs.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public interface IXMLElementDefList : IInterfaceList {
        [BrowsableAttribute(false)][System.Runtime.CompilerServices.IndexerName("ElementDefs")]
        IXMLElementDef this[[In] int Index] {get;}
    }
} // Namespace
