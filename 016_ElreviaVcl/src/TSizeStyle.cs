/*
 * Declares three small byte enums for size style, sizing orientation and sort type, each numbered
 * from 0.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.ExtCtrls")]
    public enum TSizeStyle : byte
    {
        ssAbsolute,
        ssPercent,
        ssAuto
    }

    [TUnitName("Elrevia.Vcl.ToolWin")]
    public enum TSizingOrientation : byte
    {
        soNone,
        soHorizontal,
        soVertical
    }

    [TUnitName("Elrevia.Vcl.ComCtrls")]
    public enum TSortType : byte
    {
        /// <summary>
        /// stNone is 0, so a TSortType field left at its default reads as stNone.
        /// </summary>
        stNone,
        stData,
        stText,
        stBoth
    }
}
