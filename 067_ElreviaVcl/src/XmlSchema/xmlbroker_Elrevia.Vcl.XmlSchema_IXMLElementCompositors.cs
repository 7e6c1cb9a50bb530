/*
 * Declares a typed collection of element compositors on top of the generic schema item collection.
 * It adds lookup by position and Add and Insert calls that return the new compositor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public interface IXMLElementCompositors : IXMLSchemaItems {
        [BrowsableAttribute(false)][System.Runtime.CompilerServices.IndexerName("Items")]
        IXMLElementCompositor this[int Index] {get;}
        /// <summary>
        /// Called without an argument, the compositor type defaults to ctSequence, the last member
        /// of the enum.
        /// </summary>
        IXMLElementCompositor Add([System.Runtime.InteropServices.DefaultParameterValue(TCompositorType.ctSequence)] TCompositorType CompositorType);
        IXMLElementCompositor Insert(int Index);
    }
} // Namespace
