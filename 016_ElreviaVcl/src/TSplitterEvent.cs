/*
 * Declares splitter resize, drag start and service start delegates, plus start type, static border
 * and status panel bevel enums.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Both parameters are ref: a handler may adjust NewSize and set Accept, and the invoking code
    /// reads both back after the call.
    /// </summary>
    [TUnitName("Elrevia.Vcl.ExtCtrls")]
    public delegate void TSplitterCanResizeEvent(object Sender, ref int NewSize, ref bool Accept);

    /// <summary>
    /// DragObject is ref, so a drag object a handler assigns is what the caller sees afterwards.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Controls")]
    public delegate void TStartDragEvent(object Sender, ref TDragObject DragObject);

    /// <summary>
    /// Started is ref and returns the handler's outcome to the caller.
    /// </summary>
    [TUnitName("Elrevia.Vcl.SvcMgr")]
    public delegate void TStartEvent(TService Sender, ref bool Started);

    [TUnitName("Elrevia.Vcl.SvcMgr")]
    public enum TStartType : byte
    {
        stBoot,
        stSystem,
        stAuto,
        stManual,
        stDisabled
    }

    [TUnitName("Elrevia.Vcl.StdCtrls")]
    public enum TStaticBorderStyle : byte
    {
        sbsNone,
        sbsSingle,
        sbsSunken
    }

    [TUnitName("Elrevia.Vcl.ComCtrls")]
    public enum TStatusPanelBevel : byte
    {
        pbNone,
        pbLowered,
        pbRaised
    }
}
