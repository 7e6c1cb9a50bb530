/*
 * Byte-backed content models numbered 0 to 4, with cmEmpty last at 4.
 */
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public enum TContentModel : byte {
        cmALL, cmChoice, cmSequence, cmGroupRef, 
        cmEmpty
    }
} // Namespace
