/*
 * Declares a tree-view extended item state enum with its matching flag set, and three tab event
 * delegates that report back through ref parameters.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.ComCtrls")]
    public enum TTVItemStateEx : byte
    {
        tviDisabled,
        tviFlat
    }

    [TUnitName("Elrevia.Vcl.ComCtrls")]
    [TSetElementType(typeof(TTVItemStateEx))]
    [System.Serializable]
    [System.Flags]
    public enum TTVItemStateExSet : byte
    {
        /// <summary>
        /// Each flag is 1 shifted by the TTVItemStateEx ordinal: tviDisabled, ordinal 0, gives 0x1,
        /// and tviFlat, ordinal 1, gives 0x2.
        /// </summary>
        tviDisabled = 0x1,
        tviFlat = 0x2
    }

    [TUnitName("Elrevia.Vcl.Tabs")]
    public delegate void TTabChangeEvent(object Sender, int NewTab, ref bool AllowChange);

    [TUnitName("Elrevia.Vcl.ComCtrls")]
    public delegate void TTabChangingEvent(object Sender, ref bool AllowChange);

    /// <summary>
    /// ImageIndex is ref, so the index a handler picks for tab TabIndex is what the caller reads
    /// back.
    /// </summary>
    [TUnitName("Elrevia.Vcl.ComCtrls")]
    public delegate void TTabGetImageEvent(object Sender, int TabIndex, ref int ImageIndex);
}
