/*
 * Byte-backed; sdmNone is 0 and therefore the default, and sdmUnion is 3.
 */
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public enum TSimpleDerivationMethod : byte {
        sdmNone, sdmRestriction, sdmList, sdmUnion
    }
} // Namespace
