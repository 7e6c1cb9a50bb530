/*
 * Byte-backed compositor kinds, with values ctAll 0, ctChoice 1 and ctSequence 2.
 */
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public enum TCompositorType : byte {
        ctAll, ctChoice, ctSequence
    }
} // Namespace
