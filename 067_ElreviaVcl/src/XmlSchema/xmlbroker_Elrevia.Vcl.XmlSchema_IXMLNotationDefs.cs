/*
 * Typed collection of notations. Add needs only a name, with both identifiers defaulting to empty
 * strings, and Insert places a new notation at a given position.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public interface IXMLNotationDefs : IXMLSchemaItems {
        [BrowsableAttribute(false)][System.Runtime.CompilerServices.IndexerName("Items")]
        IXMLNotation this[int Index] {get;}
        IXMLNotation Add([In] string Name, [In, System.Runtime.InteropServices.DefaultParameterValue("")] string APublicID, [In, System.Runtime.InteropServices.DefaultParameterValue("")] string ASystemID);
        IXMLNotation Insert(int Index);
    }
} // Namespace
