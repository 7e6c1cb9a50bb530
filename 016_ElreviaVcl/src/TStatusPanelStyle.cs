/*
 * Declares a status panel style, a service stop delegate, a link click delegate with its link
 * kind, and a byte-backed flag set for toolbar custom drawing.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.ComCtrls")]
    public enum TStatusPanelStyle : byte
    {
        psText,
        psOwnerDraw
    }

    [TUnitName("Elrevia.Vcl.SvcMgr")]
    public delegate void TStopEvent(TService Sender, ref bool Stopped);

    /// <summary>
    /// LinkType takes one of the two TSysLinkType values declared below, sltURL or sltID.
    /// </summary>
    [TUnitName("Elrevia.Vcl.ExtCtrls")]
    public delegate void TSysLinkEvent(object Sender, string Link, TSysLinkType LinkType);

    [TUnitName("Elrevia.Vcl.ExtCtrls")]
    public enum TSysLinkType : byte
    {
        sltURL,
        sltID
    }

    [TUnitName("Elrevia.Vcl.ComCtrls")]
    [TSetElementType(typeof(TTBCustomDrawFlag))]
    [System.Serializable]
    [System.Flags]
    public enum TTBCustomDrawFlags : byte
    {
        /// <summary>
        /// Five single bits fill bits 0 to 4 of the byte, so all of them together make 0x1F.
        /// </summary>
        tbNoEdges = 0x1,
        tbHiliteHotTrack = 0x2,
        tbNoOffset = 0x4,
        tbNoMark = 0x8,
        tbNoEtchedEffect = 0x10
    }
}
