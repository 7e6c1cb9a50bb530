/*
 * String tables for media player buttons and devices, filled once by the static constructor: three
 * button-state codes, nine button-type names and thirteen device names, the first of which is
 * empty. BtnTypeName has one entry for each TButtonSet flag, in the same order.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units
{
    public sealed class MPlayer
    {
        internal static readonly string[] BtnStateName;
        internal static readonly string[] BtnTypeName;
        internal static readonly string[] DeviceName;

        static MPlayer()
        {
            BtnStateName = new string[]{"EN", "DI", "CL"};
            BtnTypeName = new string[]{"MPPLAY", "MPPAUSE", "MPSTOP", "MPNEXT", "MPPREV", "MPSTEP", "MPBACK", "MPRECORD", "MPEJECT"};
            DeviceName = new string[]{"", "AVIVideo", "CDAudio", "DAT", "DigitalVideo", "MMMovie", "Other", "Overlay", "Scanner", "Sequencer", "VCR", "Videodisc", "WaveAudio"};
            InitializeUnit();
        }

        public static void InitializeUnit()
        {
        }
    }
}

namespace Elrevia.Vcl
{
    /// <summary>
    /// The handler receives DoDefault by reference, so it can change the value the caller sees.
    /// </summary>
    [TUnitName("Elrevia.Vcl.MPlayer")]
    public delegate void EMPNotify(object Sender, TMPBtnType Button, ref bool DoDefault);

    [TUnitName("Elrevia.Vcl.MPlayer")]
    public delegate void EMPPostNotify(object Sender, TMPBtnType Button);

    /// <summary>
    /// One bit per button, in BtnTypeName order. btEject is bit 8 (256), so the set needs a ushort
    /// rather than a byte.
    /// </summary>
    [Serializable]
    [Flags]
    [TUnitName("Elrevia.Vcl.MPlayer")]
    [TSetElementType(typeof(TMPBtnType))]
    public enum TButtonSet : ushort
    {
        btPlay = 1,
        btPause = 2,
        btStop = 4,
        btNext = 8,
        btPrev = 16,
        btStep = 32,
        btBack = 64,
        btRecord = 128,
        btEject = 256,
    }
}
