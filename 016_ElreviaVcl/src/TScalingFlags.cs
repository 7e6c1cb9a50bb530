/*
 * Declares two byte-backed enums: an internal two-value size choice, and a public flag set in
 * which each member owns one distinct bit.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl
{
    internal enum TPanelArrowSize : byte
    {
        SPASmall,
        SPALarge
    }

    [TUnitName("Elrevia.Vcl.Controls")]
    [TSetElementType(typeof(TScalingFlag))]
    [Serializable]
    [Flags]
    public enum TScalingFlags : byte
    {
        /// <summary>
        /// Six single bits fill 0x01 to 0x20 of the byte, so any mix fits; for example sfLeft |
        /// sfWidth is 0x1 | 0x4 = 0x5.
        /// </summary>
        sfLeft = 0x1,
        sfTop = 0x2,
        sfWidth = 0x4,
        sfHeight = 0x8,
        sfFont = 0x10,
        sfDesignSize = 0x20
    }
}
