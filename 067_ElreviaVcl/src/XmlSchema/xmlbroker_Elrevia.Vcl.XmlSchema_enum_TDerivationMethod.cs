/*
 * Byte-backed derivation kinds: dmNone is 0, then complex extension and restriction, then the
 * simple ones up to 4.
 */
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public enum TDerivationMethod : byte {
        dmNone, dmComplexExtension, dmComplexRestriction, dmSimpleExtension, 
        dmSimpleRestriction
    }
} // Namespace
