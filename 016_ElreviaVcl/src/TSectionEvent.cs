/*
 * Declares header section drag and resize delegates, plus a three-step tracking state enum
 * counting from 0.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl
{
    /// <summary>
    /// AllowDrag is ref, so a handler's assignment to it reaches the code that raised the event.
    /// </summary>
    [TUnitName("Elrevia.Vcl.ComCtrls")]
    public delegate void TSectionDragEvent(object Sender, THeaderSection FromSection, THeaderSection ToSection, ref bool AllowDrag);

    [TUnitName("Elrevia.Vcl.ExtCtrls")]
    public delegate void TSectionEvent(object Sender, int ASection, int AWidth);

    [TUnitName("Elrevia.Vcl.ComCtrls")]
    public enum TSectionTrackState : byte
    {
        tsTrackBegin,
        tsTrackMove,
        tsTrackEnd
    }
}
