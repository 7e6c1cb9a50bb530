/*
 * Declares the managed layouts of the multimedia records that pass to and from winmm calls: time
 * values and timer ranges, wave and MIDI buffer headers, the wave format, device capability
 * records, mixer line and control queries, and two MCI parameter blocks. Every record uses Pack =
 * 1, so the marshaller adds no padding and each field sits right after the one before it. Most
 * capability and mixer records exist three times: a plain form using CharSet.Auto, an A form with
 * one-byte characters and a W form with two-byte ones. The three forms are identical except for
 * how many bytes their inline strings take. The records hold data only, and callers fill or read
 * them around native calls.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.MMSystem
{
    // The MMSystem unit's records that the import declarations name and that no other file of
    // the unit holds, laid out as the Win32 headers declare them (mmsystem.h packs them to 1).

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public class HTASKAttribute : Attribute
    {
    }

    /// <summary>
    /// A union: wType at offset 0 selects the format, and every other member starts at offset 4, so
    /// writing one member overwrites the others. The byte group from hour to pad runs from offset 4
    /// to 11, which makes the record 12 bytes. A reader checks wType before trusting any member.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct mmtime_tag
    {
        [FieldOffset(0)] public uint wType;
        [FieldOffset(4)] public uint ms;
        [FieldOffset(4)] public uint sample;
        [FieldOffset(4)] public uint cb;
        [FieldOffset(4)] public uint ticks;
        /// <summary>
        /// hour, min, sec and frame overlay the four bytes of ms, so in little-endian order an ms
        /// of 0x04030201 reads back as hour 1, min 2, sec 3 and frame 4.
        /// </summary>
        [FieldOffset(4)] public byte hour;
        [FieldOffset(5)] public byte min;
        [FieldOffset(6)] public byte sec;
        [FieldOffset(7)] public byte frame;
        /// <summary>
        /// fps and dummy sit past the four-byte members, at offsets 8 and 9, so only the
        /// hour-to-pad group reaches them.
        /// </summary>
        [FieldOffset(8)] public byte fps;
        [FieldOffset(9)] public byte dummy;
        [FieldOffset(10)] public ushort pad;
        [FieldOffset(4)] public uint songptrpos;
    }

    /// <summary>
    /// Two uints back to back, 8 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct timecaps_tag
    {
        public uint wPeriodMin;
        public uint wPeriodMax;
    }

    /// <summary>
    /// The IntPtr fields follow the process bitness, and Pack = 1 leaves no gaps, so the record is
    /// 32 bytes in a 32-bit process and 48 in a 64-bit one. lpData points at memory that has to
    /// stay at one address while the header is in use.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct wavehdr_tag
    {
        public IntPtr lpData;
        /// <summary>
        /// dwBufferLength is the size in bytes of the block at lpData, and dwBytesRecorded is how
        /// much of it the native side filled.
        /// </summary>
        public uint dwBufferLength;
        public uint dwBytesRecorded;
        public IntPtr dwUser;
        public uint dwFlags;
        public uint dwLoops;
        public IntPtr lpNext;
        public IntPtr reserved;
    }

    /// <summary>
    /// dwReserved is marshalled inline as eight pointer-sized slots, not as a pointer. The record
    /// is therefore 64 bytes in a 32-bit process (eight 4-byte fields plus 32) and 112 in a 64-bit
    /// one.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct midihdr_tag
    {
        public IntPtr lpData;
        public uint dwBufferLength;
        public uint dwBytesRecorded;
        public IntPtr dwUser;
        public uint dwFlags;
        public IntPtr lpNext;
        public IntPtr reserved;
        public uint dwOffset;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public IntPtr[] dwReserved;
    }

    /// <summary>
    /// With Pack = 1 the record is 18 bytes, where natural alignment would round it up to 20.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tWAVEFORMATEX
    {
        public ushort wFormatTag;
        public ushort nChannels;
        public uint nSamplesPerSec;
        /// <summary>
        /// For PCM, nBlockAlign is nChannels * wBitsPerSample / 8 and nAvgBytesPerSec is
        /// nSamplesPerSec * nBlockAlign, so 2 channels of 16 bits at 44100 give 4 and 176400.
        /// </summary>
        public uint nAvgBytesPerSec;
        public ushort nBlockAlign;
        public ushort wBitsPerSample;
        /// <summary>
        /// cbSize counts the extra format bytes that follow this record in memory; those bytes are
        /// not part of this managed struct.
        /// </summary>
        public ushort cbSize;
    }

    /// <summary>
    /// cbStruct carries the record's own size, 8 bytes, and is filled in before the record is
    /// passed.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct midiproptimediv_tag
    {
        public uint cbStruct;
        public uint dwTimeDiv;
    }

    /// <summary>
    /// Same shape as midiproptimediv_tag: cbStruct (8) followed by one value.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct midiproptempo_tag
    {
        public uint cbStruct;
        public uint dwTempo;
    }

    /// <summary>
    /// CharSet.Auto marshals as Unicode on current Windows, so the plain caps records match their W
    /// forms. ByValTStr with SizeConst = 32 stores szPname inline as 32 characters, which takes 32
    /// bytes in the A form and 64 in the W form.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagWAVEOUTCAPS
    {
        public ushort wMid;
        public ushort wPid;
        public uint vDriverVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
        public uint dwFormats;
        public ushort wChannels;
        public ushort wReserved1;
        public uint dwSupport;
    }

    /// <summary>
    /// 52 bytes: 20 bytes of numbers plus the 32-byte name.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct tagWAVEOUTCAPSA
    {
        public ushort wMid;
        public ushort wPid;
        public uint vDriverVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
        public uint dwFormats;
        public ushort wChannels;
        public ushort wReserved1;
        public uint dwSupport;
    }

    /// <summary>
    /// 84 bytes: the same 20 bytes of numbers plus a 64-byte name.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagWAVEOUTCAPSW
    {
        public ushort wMid;
        public ushort wPid;
        public uint vDriverVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
        public uint dwFormats;
        public ushort wChannels;
        public ushort wReserved1;
        public uint dwSupport;
    }

    /// <summary>
    /// Like the wave-out record without dwSupport: 16 bytes of numbers plus the name, so 48 bytes
    /// for A and 80 for W.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagWAVEINCAPS
    {
        public ushort wMid;
        public ushort wPid;
        public uint vDriverVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
        public uint dwFormats;
        public ushort wChannels;
        public ushort wReserved1;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct tagWAVEINCAPSA
    {
        public ushort wMid;
        public ushort wPid;
        public uint vDriverVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
        public uint dwFormats;
        public ushort wChannels;
        public ushort wReserved1;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagWAVEINCAPSW
    {
        public ushort wMid;
        public ushort wPid;
        public uint vDriverVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
        public uint dwFormats;
        public ushort wChannels;
        public ushort wReserved1;
    }

    /// <summary>
    /// wTechnology through wChannelMask are four ushorts between the name and dwSupport, giving 52
    /// bytes for A and 84 for W.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagMIDIOUTCAPS
    {
        public ushort wMid;
        public ushort wPid;
        public uint vDriverVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
        public ushort wTechnology;
        public ushort wVoices;
        public ushort wNotes;
        public ushort wChannelMask;
        public uint dwSupport;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct tagMIDIOUTCAPSA
    {
        public ushort wMid;
        public ushort wPid;
        public uint vDriverVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
        public ushort wTechnology;
        public ushort wVoices;
        public ushort wNotes;
        public ushort wChannelMask;
        public uint dwSupport;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagMIDIOUTCAPSW
    {
        public ushort wMid;
        public ushort wPid;
        public uint vDriverVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
        public ushort wTechnology;
        public ushort wVoices;
        public ushort wNotes;
        public ushort wChannelMask;
        public uint dwSupport;
    }

    /// <summary>
    /// Only dwSupport follows the name, giving 44 bytes for A and 76 for W.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagMIDIINCAPS
    {
        public ushort wMid;
        public ushort wPid;
        public uint vDriverVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
        public uint dwSupport;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct tagMIDIINCAPSA
    {
        public ushort wMid;
        public ushort wPid;
        public uint vDriverVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
        public uint dwSupport;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagMIDIINCAPSW
    {
        public ushort wMid;
        public ushort wPid;
        public uint vDriverVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
        public uint dwSupport;
    }

    /// <summary>
    /// Two ushorts and dwSupport follow the name: 48 bytes for A, 80 for W.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagAUXCAPS
    {
        public ushort wMid;
        public ushort wPid;
        public uint vDriverVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
        public ushort wTechnology;
        public ushort wReserved1;
        public uint dwSupport;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct tagAUXCAPSA
    {
        public ushort wMid;
        public ushort wPid;
        public uint vDriverVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
        public ushort wTechnology;
        public ushort wReserved1;
        public uint dwSupport;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagAUXCAPSW
    {
        public ushort wMid;
        public ushort wPid;
        public uint vDriverVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
        public ushort wTechnology;
        public ushort wReserved1;
        public uint dwSupport;
    }

    /// <summary>
    /// cDestinations is the number of destination lines the mixer reports, which bounds the
    /// dwDestination values used in tagMIXERLINE queries; 48 bytes for A, 80 for W.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagMIXERCAPS
    {
        public ushort wMid;
        public ushort wPid;
        public uint vDriverVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
        public uint fdwSupport;
        public uint cDestinations;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct tagMIXERCAPSA
    {
        public ushort wMid;
        public ushort wPid;
        public uint vDriverVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
        public uint fdwSupport;
        public uint cDestinations;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagMIXERCAPSW
    {
        public ushort wMid;
        public ushort wPid;
        public uint vDriverVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
        public uint fdwSupport;
        public uint cDestinations;
    }

    /// <summary>
    /// Unlike the other caps records there is no vDriverVersion, and the name follows wPid
    /// directly. The 19 uint fields take 76 bytes and the three inline strings hold 32, 32 and 260
    /// characters, so the A form is 404 bytes and the W form 728.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagJOYCAPS
    {
        public ushort wMid;
        public ushort wPid;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
        public uint wXmin;
        public uint wXmax;
        public uint wYmin;
        public uint wYmax;
        public uint wZmin;
        public uint wZmax;
        public uint wNumButtons;
        public uint wPeriodMin;
        public uint wPeriodMax;
        public uint wRmin;
        public uint wRmax;
        public uint wUmin;
        public uint wUmax;
        public uint wVmin;
        public uint wVmax;
        public uint wCaps;
        public uint wMaxAxes;
        public uint wNumAxes;
        public uint wMaxButtons;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szRegKey;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szOEMVxD;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct tagJOYCAPSA
    {
        public ushort wMid;
        public ushort wPid;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
        public uint wXmin;
        public uint wXmax;
        public uint wYmin;
        public uint wYmax;
        public uint wZmin;
        public uint wZmax;
        public uint wNumButtons;
        public uint wPeriodMin;
        public uint wPeriodMax;
        public uint wRmin;
        public uint wRmax;
        public uint wUmin;
        public uint wUmax;
        public uint wVmin;
        public uint wVmax;
        public uint wCaps;
        public uint wMaxAxes;
        public uint wNumAxes;
        public uint wMaxButtons;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szRegKey;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szOEMVxD;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagJOYCAPSW
    {
        public ushort wMid;
        public ushort wPid;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
        public uint wXmin;
        public uint wXmax;
        public uint wYmin;
        public uint wYmax;
        public uint wZmin;
        public uint wZmax;
        public uint wNumButtons;
        public uint wPeriodMin;
        public uint wPeriodMax;
        public uint wRmin;
        public uint wRmax;
        public uint wUmin;
        public uint wUmax;
        public uint wVmin;
        public uint wVmax;
        public uint wCaps;
        public uint wMaxAxes;
        public uint wNumAxes;
        public uint wMaxButtons;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szRegKey;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szOEMVxD;
    }

    /// <summary>
    /// dwUser is pointer-sized, so the size depends on bitness. In a 32-bit process the A form is
    /// 168 bytes and the W form 280, and cbStruct holds the size of the form passed.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagMIXERLINE
    {
        public uint cbStruct;
        public uint dwDestination;
        public uint dwSource;
        public uint dwLineID;
        public uint fdwLine;
        public IntPtr dwUser;
        public uint dwComponentType;
        public uint cChannels;
        public uint cConnections;
        public uint cControls;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string szShortName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szName;
        // Target
        public uint dwType;
        public uint dwDeviceID;
        public ushort wMid;
        public ushort wPid;
        public uint vDriverVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct tagMIXERLINEA
    {
        public uint cbStruct;
        public uint dwDestination;
        public uint dwSource;
        public uint dwLineID;
        public uint fdwLine;
        public IntPtr dwUser;
        public uint dwComponentType;
        public uint cChannels;
        public uint cConnections;
        public uint cControls;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string szShortName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szName;
        // Target
        public uint dwType;
        public uint dwDeviceID;
        public ushort wMid;
        public ushort wPid;
        public uint vDriverVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
    }

    /// <summary>
    /// The three inline strings take 224 bytes here, against 112 in the A form.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagMIXERLINEW
    {
        public uint cbStruct;
        public uint dwDestination;
        public uint dwSource;
        public uint dwLineID;
        public uint fdwLine;
        public IntPtr dwUser;
        public uint dwComponentType;
        public uint cChannels;
        public uint cConnections;
        public uint cControls;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string szShortName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szName;
        // Target
        public uint dwType;
        public uint dwDeviceID;
        public ushort wMid;
        public ushort wPid;
        public uint vDriverVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
    }

    /// <summary>
    /// pamxctrl points at cControls control records of cbmxctrl bytes each. The native side writes
    /// into that block, so the caller allocates at least cControls * cbmxctrl bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagMIXERLINECONTROLS
    {
        public uint cbStruct;
        public uint dwLineID;
        // dwControlType shares this field
        public uint dwControlID;
        public uint cControls;
        public uint cbmxctrl;
        public IntPtr pamxctrl;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct tagMIXERLINECONTROLSA
    {
        public uint cbStruct;
        public uint dwLineID;
        // dwControlType shares this field
        public uint dwControlID;
        public uint cControls;
        public uint cbmxctrl;
        public IntPtr pamxctrl;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagMIXERLINECONTROLSW
    {
        public uint cbStruct;
        public uint dwLineID;
        // dwControlType shares this field
        public uint dwControlID;
        public uint cControls;
        public uint cbmxctrl;
        public IntPtr pamxctrl;
    }

    /// <summary>
    /// No CharSet is needed because the record holds no strings. paDetails points at detail records
    /// of cbDetails bytes each: one per channel, times cMultipleItems for controls with several
    /// items.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tMIXERCONTROLDETAILS
    {
        public uint cbStruct;
        public uint dwControlID;
        public uint cChannels;
        // cMultipleItems shares this field
        [HWND] public uint hwndOwner;
        public uint cbDetails;
        public IntPtr paDetails;
    }

    /// <summary>
    /// lpstrText is marshalled as a pointer to a native copy of the string made for the call, not
    /// inline like the ByValTStr fields. Wnd carries the window handle as a uint marked [HWND].
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagMCI_ANIM_WINDOW_PARMS
    {
        public IntPtr dwCallback;
        [HWND] public uint Wnd;
        public uint nCmdShow;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpstrText;
    }

    /// <summary>
    /// lpfilename travels the same way, as a pointer to a copy of the string in the platform's
    /// default character set.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct MCI_SAVE_PARMS
    {
        public IntPtr dwCallback;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpfilename;
    }
}
