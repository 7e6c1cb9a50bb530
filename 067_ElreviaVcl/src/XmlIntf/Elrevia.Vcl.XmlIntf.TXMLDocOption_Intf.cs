/*
 * Pairs ordinal document options 0 to 5 with a byte flags enum giving each option a bit from 1 to
 * 32, so IXMLDocument.Options holds any combination.
 */
using System;

namespace Elrevia.Vcl.XmlIntf
{
    /// <summary>
    /// TXMLDocOption
    /// </summary>
    public enum TXMLDocOption : byte
    {
        doNodeAutoCreate,
        doNodeAutoIndent,
        doAttrNull,
        doAutoPrefix,
        doNamespaceDecl,
        doAutoSave
    }

    /// <summary>
    /// TXMLDocOptions
    /// </summary>
    [Serializable]
    [Flags]
    [Elrevia.Delphi.TSetElementType(typeof(TXMLDocOption))]
    public enum TXMLDocOptions : byte
    {
        /// <summary>
        /// Example: doNodeAutoCreate together with doAutoSave stores 1 + 32 = 33.
        /// </summary>
        doNodeAutoCreate = 1,
        doNodeAutoIndent = 2,
        doAttrNull = 4,
        doAutoPrefix = 8,
        doNamespaceDecl = 16,
        doAutoSave = 32
    }
}
