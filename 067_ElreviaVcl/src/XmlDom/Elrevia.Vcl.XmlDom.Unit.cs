using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.XmlDom
{
    /// <summary>
    /// Routines of the XmlDom unit that the vendors and the schema model share.
    /// </summary>
    [TUnitName("Elrevia.Vcl.XmlDom")]
    public class Unit
    {
        /// <summary>
        /// Raises the DOMException that tells a caller the vendor lacks a property or method.
        /// </summary>
        public static void DOMVendorNotSupported(string PropOrMethod, string VendorName)
        {
            throw new DOMException(string.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.XmlConst.Unit), Elrevia.Vcl.XmlConst.Unit.SDOMNotSupported), PropOrMethod, VendorName));
        }

        /// <summary>
        /// "xs:element" gives "xs"; a name without a colon gives "".
        /// </summary>
        public static string ExtractPrefix(string AName)
        {
            int P = AName.IndexOf(':');
            return P < 0 ? "" : AName.Substring(0, P);
        }

        /// <summary>
        /// "xs:element" gives "element"; a name without a colon is returned whole.
        /// </summary>
        public static string ExtractLocalName(string AName)
        {
            return AName.Substring(AName.IndexOf(':') + 1);
        }

        /// <summary>
        /// Joins a prefix and a local name; an empty prefix gives the local name alone.
        /// </summary>
        public static string MakeNodeName(string Prefix, string LocalName)
        {
            return string.IsNullOrEmpty(Prefix) ? LocalName : Prefix + ":" + LocalName;
        }
    }
}
