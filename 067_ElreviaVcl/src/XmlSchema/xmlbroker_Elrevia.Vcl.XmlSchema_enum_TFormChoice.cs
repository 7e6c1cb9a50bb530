/*
 * Byte-backed form choice; fcQualified is 0, so it is the default value.
 */
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public enum TFormChoice : byte {
        fcQualified, fcUnqualified
    }
} // Namespace
