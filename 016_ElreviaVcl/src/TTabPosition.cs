/*
 * Declares tab position, tab set style, tab style and task dialog common button enums, all
 * byte-backed and numbered from 0.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.ComCtrls")]
    public enum TTabPosition : byte
    {
        tpTop,
        tpBottom,
        tpLeft,
        tpRight
    }

    [TUnitName("Elrevia.Vcl.Tabs")]
    public enum TTabSetTabStyle : byte
    {
        tsStandard,
        tsOwnerDraw,
        tsSoftTabs,
        tsModernTabs,
        tsModernPopout
    }

    [TUnitName("Elrevia.Vcl.ComCtrls")]
    public enum TTabStyle : byte
    {
        tsTabs,
        tsButtons,
        tsFlatButtons
    }

    /// <summary>
    /// The ordinals 0 to 5 set the bit positions written in TTaskDialogCommonButtons, so reordering
    /// these members would no longer match those values.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Dialogs")]
    public enum TTaskDialogCommonButton : byte
    {
        tcbOk,
        tcbYes,
        tcbNo,
        tcbCancel,
        tcbRetry,
        tcbClose
    }
}
