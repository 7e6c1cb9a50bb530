/*
 * Exposes the Windows multimedia library winmm.dll to managed code as one class of constants,
 * packing helpers and platform-invoke declarations. The constants supply the message ids, flag
 * bits, device ids and result codes that the imported functions take and return, so a call site
 * ORs flags together and compares results against the error-family constants. The helpers pack and
 * unpack the one-byte-per-field time values that MCI position queries use. Most device families
 * follow the same order of calls: open a handle, prepare and submit buffers or send commands, wait
 * for the done flag or message, unprepare, then close.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.MMSystem
{
  /// <summary>
  /// Holds only constants and static members and keeps no instance state, so everything is reached
  /// through the type name, the same way Elrevia.Vcl.Windows.Unit is reached for the HiByte, HiWord
  /// and MakeLong calls below.
  /// </summary>
  public class Unit
  {
    /// <summary>
    /// Length, in characters, of the fixed product-name field in the device capability records
    /// filled by the GetDevCaps imports.
    /// </summary>
    public const byte MAXPNAMELEN = 32;
    /// <summary>
    /// Capacity to give the StringBuilder passed to the wave and MIDI GetErrorText imports, with
    /// the same number as their size argument; the size argument must not exceed the builder's
    /// capacity, since it tells native code how much it may write.
    /// </summary>
    public const byte MAXERRORLENGTH = 128;
    /// <summary>
    /// Character length of the driver-name field in the joystick capability record returned by
    /// joyGetDevCaps.
    /// </summary>
    public const UInt16 MAX_JOYSTICKOEMVXDNAME = 260;
    /// <summary>
    /// Manufacturer and product identifiers reported in the capability records; a product id only
    /// has meaning together with the manufacturer id, which is why the value 1 appears both as
    /// MM_MICROSOFT and as MM_MIDI_MAPPER.
    /// </summary>
    public const byte MM_MICROSOFT = 1;
    public const byte MM_MIDI_MAPPER = 1;
    public const byte MM_WAVE_MAPPER = 2;
    public const byte MM_SNDBLST_MIDIOUT = 3;
    public const byte MM_SNDBLST_MIDIIN = 4;
    public const byte MM_SNDBLST_SYNTH = 5;
    public const byte MM_SNDBLST_WAVEOUT = 6;
    public const byte MM_SNDBLST_WAVEIN = 7;
    public const byte MM_ADLIB = 9;
    public const byte MM_MPU401_MIDIOUT = 10;
    public const byte MM_MPU401_MIDIIN = 11;
    public const byte MM_PC_JOYSTICK = 12;
    /// <summary>
    /// Format codes for the type field of mmtime_tag passed to waveOutGetPosition,
    /// waveInGetPosition, midiStreamPosition and timeGetSystemTime. Each is a distinct bit, but a
    /// record holds one format at a time; the caller writes the wanted format before the call and
    /// reads the field back afterwards, because a device that cannot supply that format fills in
    /// another one.
    /// </summary>
    public const byte TIME_MS = 1;
    public const byte TIME_SAMPLES = 2;
    public const byte TIME_BYTES = 4;
    public const byte TIME_SMPTE = 8;
    public const byte TIME_MIDI = 16;
    public const byte TIME_TICKS = 32;
    /// <summary>
    /// Window message numbers posted to a window that registered with joySetCapture. The joystick 2
    /// variant is always one above the joystick 1 variant, so the joystick index is the offset from
    /// the JOY1 message: MM_JOY2BUTTONDOWN 950 minus MM_JOY1BUTTONDOWN 949 gives 1.
    /// </summary>
    public const UInt16 MM_JOY1MOVE = 928;
    public const UInt16 MM_JOY2MOVE = 929;
    public const UInt16 MM_JOY1ZMOVE = 930;
    public const UInt16 MM_JOY2ZMOVE = 931;
    public const UInt16 MM_JOY1BUTTONDOWN = 949;
    public const UInt16 MM_JOY2BUTTONDOWN = 950;
    public const UInt16 MM_JOY1BUTTONUP = 951;
    public const UInt16 MM_JOY2BUTTONUP = 952;
    /// <summary>
    /// Posted to the callback window of an MCI command issued with MCI_NOTIFY, or of a
    /// mciSendString command using notify; the reason arrives as one of the MCI_NOTIFY_SUCCESSFUL,
    /// SUPERSEDED, ABORTED or FAILURE bits defined further down.
    /// </summary>
    public const UInt16 MM_MCINOTIFY = 953;
    /// <summary>
    /// Wave messages come in open, close and done or data triples at consecutive numbers: 955 to
    /// 957 for output, 958 to 960 for input. MM_WOM_DONE is how a window learns that a buffer given
    /// to waveOutWrite has played and may be unprepared; MM_WIM_DATA hands back a filled input
    /// buffer.
    /// </summary>
    public const UInt16 MM_WOM_OPEN = 955;
    public const UInt16 MM_WOM_CLOSE = 956;
    public const UInt16 MM_WOM_DONE = 957;
    public const UInt16 MM_WIM_OPEN = 958;
    public const UInt16 MM_WIM_CLOSE = 959;
    public const UInt16 MM_WIM_DATA = 960;
    /// <summary>
    /// MIDI input messages run from 961 to 966 and MIDI output messages from 967 to 969;
    /// MM_MIM_LONGDATA returns a buffer queued with midiInAddBuffer, and MM_MOM_DONE returns one
    /// sent with midiOutLongMsg or midiStreamOut.
    /// </summary>
    public const UInt16 MM_MIM_OPEN = 961;
    public const UInt16 MM_MIM_CLOSE = 962;
    public const UInt16 MM_MIM_DATA = 963;
    public const UInt16 MM_MIM_LONGDATA = 964;
    public const UInt16 MM_MIM_ERROR = 965;
    public const UInt16 MM_MIM_LONGERROR = 966;
    public const UInt16 MM_MOM_OPEN = 967;
    public const UInt16 MM_MOM_CLOSE = 968;
    public const UInt16 MM_MOM_DONE = 969;
    /// <summary>
    /// Values 976 and 977 are shared with MM_MIXM_LINE_CHANGE and MM_MIXM_CONTROL_CHANGE below, so
    /// a handler receiving them must tell driver and mixer notifications apart by which open or
    /// registration delivered them.
    /// </summary>
    public const UInt16 MM_DRVM_OPEN = 976;
    public const UInt16 MM_DRVM_CLOSE = 977;
    public const UInt16 MM_DRVM_DATA = 978;
    public const UInt16 MM_DRVM_ERROR = 979;
    public const UInt16 MM_STREAM_OPEN = 980;
    public const UInt16 MM_STREAM_CLOSE = 981;
    public const UInt16 MM_STREAM_DONE = 982;
    public const UInt16 MM_STREAM_ERROR = 983;
    /// <summary>
    /// These three sit at 970 to 972, between the MIDI output block and the driver block, so a
    /// range test such as 961 &lt;= msg &lt;= 969 for MIDI misses MM_MOM_POSITIONCB (970) and
    /// MM_MIM_MOREDATA (972).
    /// </summary>
    public const UInt16 MM_MOM_POSITIONCB = 970;
    public const UInt16 MM_MCISIGNAL = 971;
    public const UInt16 MM_MIM_MOREDATA = 972;
    public const UInt16 MM_MIXM_LINE_CHANGE = 976;
    public const UInt16 MM_MIXM_CONTROL_CHANGE = 977;
    /// <summary>
    /// Starting points of each family's result codes: general 0, wave 32, MIDI 64, timer 96,
    /// joystick 160, MCI 256, mixer 1024. A specific code is its base plus an offset, for example
    /// WAVERR_BADFORMAT = 32 + 0 and JOYERR_PARMS = 160 + 5 = 165, which lets a returned code be
    /// mapped back to its family by range.
    /// </summary>
    public const byte MMSYSERR_BASE = 0;
    public const byte WAVERR_BASE = 32;
    public const byte MIDIERR_BASE = 64;
    public const byte TIMERR_BASE = 96;
    public const byte JOYERR_BASE = 160;
    public const UInt16 MCIERR_BASE = 256;
    public const UInt16 MIXERR_BASE = 1024;
    /// <summary>
    /// Offsets from which MCI string-table values start: general device types and modes from 512
    /// (MCI_DEVTYPE_VCR = 513, MCI_MODE_NOT_READY = 524), videodisc from 1024, CD audio from 1088,
    /// wave from 1152 and sequencer from 1216. MCI_CDA_TRACK_AUDIO, MCI_WAVE_PCM and
    /// MCI_SEQ_DIV_PPQN sit exactly at their family's offset.
    /// </summary>
    public const UInt16 MCI_STRING_OFFSET = 512;
    public const UInt16 MCI_VD_OFFSET = 1024;
    public const UInt16 MCI_CD_OFFSET = 1088;
    public const UInt16 MCI_WAVE_OFFSET = 1152;
    public const UInt16 MCI_SEQ_OFFSET = 1216;
    /// <summary>
    /// Zero is success for the general family and likewise for TIMERR_NOERROR and JOYERR_NOERROR,
    /// so a nonzero return from an import that returns a result code is a failure to look up, not a
    /// count.
    /// </summary>
    public const byte MMSYSERR_NOERROR = 0;
    public const byte MMSYSERR_ERROR = 1;
    public const byte MMSYSERR_BADDEVICEID = 2;
    public const byte MMSYSERR_NOTENABLED = 3;
    public const byte MMSYSERR_ALLOCATED = 4;
    public const byte MMSYSERR_INVALHANDLE = 5;
    public const byte MMSYSERR_NODRIVER = 6;
    public const byte MMSYSERR_NOMEM = 7;
    public const byte MMSYSERR_NOTSUPPORTED = 8;
    public const byte MMSYSERR_BADERRNUM = 9;
    public const byte MMSYSERR_INVALFLAG = 10;
    public const byte MMSYSERR_INVALPARAM = 11;
    public const byte MMSYSERR_HANDLEBUSY = 12;
    public const byte MMSYSERR_INVALIDALIAS = 13;
    public const byte MMSYSERR_BADDB = 14;
    public const byte MMSYSERR_KEYNOTFOUND = 15;
    public const byte MMSYSERR_READERROR = 16;
    public const byte MMSYSERR_WRITEERROR = 17;
    public const byte MMSYSERR_DELETEERROR = 18;
    public const byte MMSYSERR_VALNOTFOUND = 19;
    public const byte MMSYSERR_NODRIVERCB = 20;
    /// <summary>
    /// Equal to the highest general code above, MMSYSERR_NODRIVERCB (20), so a general error
    /// satisfies MMSYSERR_BASE &lt;= code &lt;= MMSYSERR_LASTERROR.
    /// </summary>
    public const byte MMSYSERR_LASTERROR = 20;
    /// <summary>
    /// Message numbers handed to SendDriverMessage and DefDriverProc. Values 1 to 11 follow a
    /// driver through load, enable, open, close, disable and free plus configuration and install
    /// steps; DRV_POWER at 15 stands apart from that run.
    /// </summary>
    public const byte DRV_LOAD = 1;
    public const byte DRV_ENABLE = 2;
    public const byte DRV_OPEN = 3;
    public const byte DRV_CLOSE = 4;
    public const byte DRV_DISABLE = 5;
    public const byte DRV_FREE = 6;
    public const byte DRV_CONFIGURE = 7;
    public const byte DRV_QUERYCONFIGURE = 8;
    public const byte DRV_INSTALL = 9;
    public const byte DRV_REMOVE = 10;
    public const byte DRV_EXITSESSION = 11;
    public const byte DRV_POWER = 15;
    /// <summary>
    /// Driver-defined messages start at DRV_USER (16384). The band from DRV_RESERVED (2048) holds
    /// the MCI commands, which is why DRV_MCI_FIRST shares the value 2048 and DRV_MCI_LAST closes
    /// the band at 6143.
    /// </summary>
    public const UInt16 DRV_RESERVED = 2048;
    public const UInt16 DRV_USER = 16384;
    /// <summary>
    /// Results of a configure request, duplicated under the DRV_ prefix with the same values 0, 1
    /// and 2, so a name from either group compares equal to its partner.
    /// </summary>
    public const byte DRVCNF_CANCEL = 0;
    public const byte DRVCNF_OK = 1;
    public const byte DRVCNF_RESTART = 2;
    public const byte DRV_CANCEL = 0;
    public const byte DRV_OK = 1;
    public const byte DRV_RESTART = 2;
    public const UInt16 DRV_MCI_FIRST = 2048;
    public const UInt16 DRV_MCI_LAST = 6143;
    /// <summary>
    /// Mask 0x70000 over the callback-kind field in the open flags of waveOutOpen, waveInOpen,
    /// midiOutOpen, midiInOpen, midiStreamOpen and mixerOpen. The kinds are values within that
    /// field, not separate bits: CALLBACK_FUNCTION (0x30000) contains the bits of both
    /// CALLBACK_WINDOW (0x10000) and CALLBACK_TASK (0x20000), so test with (flags &amp;
    /// CALLBACK_TYPEMASK) == CALLBACK_FUNCTION rather than with a single AND.
    /// </summary>
    public const UInt32 CALLBACK_TYPEMASK = 458752;
    /// <summary>
    /// With 0 no notification is sent and the caller has to poll header flags such as WHDR_DONE
    /// instead. CALLBACK_THREAD has the same value as CALLBACK_TASK, so the two cannot be told
    /// apart once set.
    /// </summary>
    public const byte CALLBACK_NULL = 0;
    public const UInt32 CALLBACK_WINDOW = 65536;
    public const UInt32 CALLBACK_TASK = 131072;
    public const UInt32 CALLBACK_FUNCTION = 196608;
    public const UInt32 CALLBACK_THREAD = 131072;
    public const UInt32 CALLBACK_EVENT = 327680;
    /// <summary>
    /// Flags for sndPlaySound and PlaySound, combined with OR. SND_SYNC is zero, so leaving out
    /// SND_ASYNC means the call returns only after the sound ends; for example SND_ASYNC |
    /// SND_NODEFAULT | SND_FILENAME is 1 + 2 + 131072 = 131075.
    /// </summary>
    public const byte SND_SYNC = 0;
    public const byte SND_ASYNC = 1;
    public const byte SND_NODEFAULT = 2;
    public const byte SND_MEMORY = 4;
    public const byte SND_LOOP = 8;
    public const byte SND_NOSTOP = 16;
    public const UInt16 SND_NOWAIT = 8192;
    /// <summary>
    /// SND_ALIAS, SND_FILENAME and SND_RESOURCE say how the sound argument is read. SND_ALIAS_ID
    /// (1114112) contains the SND_ALIAS bit 65536 plus 1048576, and SND_RESOURCE (262148) contains
    /// the SND_MEMORY bit 4, so a plain AND test for SND_ALIAS or SND_MEMORY also matches these.
    /// </summary>
    public const UInt32 SND_ALIAS = 65536;
    public const UInt32 SND_ALIAS_ID = 1114112;
    public const UInt32 SND_FILENAME = 131072;
    public const UInt32 SND_RESOURCE = 262148;
    public const byte SND_PURGE = 64;
    public const byte SND_APPLICATION = 128;
    /// <summary>
    /// Predefined system-sound ids meant as the sound argument together with SND_ALIAS_ID; they are
    /// 16-bit numbers rather than names.
    /// </summary>
    public const byte SND_ALIAS_START = 0;
    public const UInt16 SND_ALIAS_SYSTEMASTERISK = 10835;
    public const UInt16 SND_ALIAS_SYSTEMQUESTION = 16211;
    public const UInt16 SND_ALIAS_SYSTEMHAND = 18515;
    public const UInt16 SND_ALIAS_SYSTEMEXIT = 17747;
    public const UInt16 SND_ALIAS_SYSTEMSTART = 21331;
    public const UInt16 SND_ALIAS_SYSTEMWELCOME = 22355;
    public const UInt16 SND_ALIAS_SYSTEMEXCLAMATION = 8531;
    public const UInt16 SND_ALIAS_SYSTEMDEFAULT = 17491;
    /// <summary>
    /// Wave-specific results from WAVERR_BASE (32) up to WAVERR_LASTERROR (35). WAVERR_STILLPLAYING
    /// is what waveOutUnprepareHeader, waveInUnprepareHeader, waveOutClose or waveInClose return
    /// while buffers are still queued, and WAVERR_UNPREPARED what waveOutWrite or waveInAddBuffer
    /// return for a header that was never prepared.
    /// </summary>
    public const byte WAVERR_BADFORMAT = 32;
    public const byte WAVERR_STILLPLAYING = 33;
    public const byte WAVERR_UNPREPARED = 34;
    public const byte WAVERR_SYNC = 35;
    public const byte WAVERR_LASTERROR = 35;
    /// <summary>
    /// Same numbers as MM_WOM_OPEN through MM_WIM_DATA; these are the names used in a
    /// CALLBACK_FUNCTION handler and the MM_ ones in a window procedure, and either set matches the
    /// same incoming value.
    /// </summary>
    public const UInt16 WOM_OPEN = 955;
    public const UInt16 WOM_CLOSE = 956;
    public const UInt16 WOM_DONE = 957;
    public const UInt16 WIM_OPEN = 958;
    public const UInt16 WIM_CLOSE = 959;
    public const UInt16 WIM_DATA = 960;
    /// <summary>
    /// UInt32.MaxValue, the all-ones id that reads as -1 as an Int32. Passed as the device id to
    /// waveOutOpen or waveInOpen it lets the system pick a device that accepts the format instead
    /// of naming one of the indices 0 to the device count minus 1.
    /// </summary>
    public const UInt32 WAVE_MAPPER = 4294967295;
    /// <summary>
    /// Open flags ORed with the CALLBACK_ kind. With WAVE_FORMAT_QUERY the call only checks whether
    /// the format is accepted and opens nothing, which is what the waveOutOpen and waveInOpen
    /// overloads taking IntPtr for the handle are for: IntPtr.Zero can be passed because no handle
    /// is produced.
    /// </summary>
    public const byte WAVE_FORMAT_QUERY = 1;
    public const byte WAVE_ALLOWSYNC = 2;
    public const byte WAVE_MAPPED = 4;
    /// <summary>
    /// Bits of a wave header's flags field. The system sets WHDR_PREPARED on prepare, WHDR_INQUEUE
    /// while the header is queued and WHDR_DONE when it comes back; a caller without a callback can
    /// poll for WHDR_DONE and must not unprepare or refill the buffer before it is set.
    /// WHDR_BEGINLOOP and WHDR_ENDLOOP are set by the caller on the first and last buffer of a
    /// loop.
    /// </summary>
    public const byte WHDR_DONE = 1;
    public const byte WHDR_PREPARED = 2;
    public const byte WHDR_BEGINLOOP = 4;
    public const byte WHDR_ENDLOOP = 8;
    public const byte WHDR_INQUEUE = 16;
    /// <summary>
    /// Support bits in the output capability record. waveOutSetPitch, waveOutSetPlaybackRate and
    /// separate left and right volume only take effect on a device reporting WAVECAPS_PITCH,
    /// WAVECAPS_PLAYBACKRATE or WAVECAPS_LRVOLUME respectively.
    /// </summary>
    public const byte WAVECAPS_PITCH = 1;
    public const byte WAVECAPS_PLAYBACKRATE = 2;
    public const byte WAVECAPS_VOLUME = 4;
    public const byte WAVECAPS_LRVOLUME = 8;
    public const byte WAVECAPS_SYNC = 16;
    public const byte WAVECAPS_SAMPLEACCURATE = 32;
    public const byte WAVECAPS_DIRECTSOUND = 64;
    /// <summary>
    /// Bits of the formats field in the wave capability records, one per listed combination; each
    /// value from 1 to 2048 is a separate bit, so a device may report several and the caller tests
    /// the one it needs with AND. WAVE_INVALIDFORMAT, zero, means no listed format is supported.
    /// </summary>
    public const byte WAVE_INVALIDFORMAT = 0;
    public const byte WAVE_FORMAT_1M08 = 1;
    public const byte WAVE_FORMAT_1S08 = 2;
    public const byte WAVE_FORMAT_1M16 = 4;
    public const byte WAVE_FORMAT_1S16 = 8;
    public const byte WAVE_FORMAT_2M08 = 16;
    public const byte WAVE_FORMAT_2S08 = 32;
    public const byte WAVE_FORMAT_2M16 = 64;
    public const byte WAVE_FORMAT_2S16 = 128;
    public const UInt16 WAVE_FORMAT_4M08 = 256;
    public const UInt16 WAVE_FORMAT_4S08 = 512;
    public const UInt16 WAVE_FORMAT_4M16 = 1024;
    public const UInt16 WAVE_FORMAT_4S16 = 2048;
    /// <summary>
    /// Format tag for the tWAVEFORMATEX given to waveOutOpen and waveInOpen; it is a tag value, not
    /// a bit, even though it shares the value 1 with WAVE_FORMAT_1M08.
    /// </summary>
    public const byte WAVE_FORMAT_PCM = 1;
    /// <summary>
    /// MIDI-specific results from MIDIERR_BASE (64). MIDIERR_STILLPLAYING comes from unpreparing or
    /// closing while buffers are queued, and MIDIERR_NOTREADY from midiOutShortMsg or
    /// midiOutLongMsg while the device is still busy with an earlier long message.
    /// </summary>
    public const byte MIDIERR_UNPREPARED = 64;
    public const byte MIDIERR_STILLPLAYING = 65;
    public const byte MIDIERR_NOMAP = 66;
    public const byte MIDIERR_NOTREADY = 67;
    public const byte MIDIERR_NODEVICE = 68;
    public const byte MIDIERR_INVALIDSETUP = 69;
    public const byte MIDIERR_BADOPENMODE = 70;
    public const byte MIDIERR_DONT_CONTINUE = 71;
    public const byte MIDIERR_LASTERROR = 69;
    /// <summary>
    /// Element count of the UInt16 arrays given to midiOutCachePatches and midiOutCacheDrumPatches,
    /// one entry per patch or key number 0 to 127; the array must hold at least 128 entries because
    /// only its address reaches native code.
    /// </summary>
    public const byte MIDIPATCHSIZE = 128;
    /// <summary>
    /// Names for a CALLBACK_FUNCTION handler, equal to MM_MIM_OPEN through MM_MOM_POSITIONCB.
    /// </summary>
    public const UInt16 MIM_OPEN = 961;
    public const UInt16 MIM_CLOSE = 962;
    public const UInt16 MIM_DATA = 963;
    public const UInt16 MIM_LONGDATA = 964;
    public const UInt16 MIM_ERROR = 965;
    public const UInt16 MIM_LONGERROR = 966;
    public const UInt16 MOM_OPEN = 967;
    public const UInt16 MOM_CLOSE = 968;
    public const UInt16 MOM_DONE = 969;
    public const UInt16 MIM_MOREDATA = 972;
    public const UInt16 MOM_POSITIONCB = 970;
    /// <summary>
    /// Both spellings hold UInt32.MaxValue and select the MIDI mapper as the device id in
    /// midiOutOpen or as the value behind puDeviceID in midiStreamOpen.
    /// </summary>
    public const UInt32 MIDIMAPPER = 4294967295;
    public const UInt32 MIDI_MAPPER = 4294967295;
    /// <summary>
    /// Extra open flag for midiInOpen, ORed with the CALLBACK_ kind; with it the device also
    /// reports MIM_MOREDATA when input arrives faster than the callback handles it.
    /// </summary>
    public const byte MIDI_IO_STATUS = 32;
    /// <summary>
    /// Choices for the uFlags of midiOutCachePatches and midiOutCacheDrumPatches; they are the
    /// values 1 to 4, not bits, so exactly one is passed.
    /// </summary>
    public const byte MIDI_CACHE_ALL = 1;
    public const byte MIDI_CACHE_BESTFIT = 2;
    public const byte MIDI_CACHE_QUERY = 3;
    public const byte MIDI_UNCACHE = 4;
    /// <summary>
    /// Technology values in the MIDI output capability record, one per device, compared with ==
    /// rather than masked.
    /// </summary>
    public const byte MOD_MIDIPORT = 1;
    public const byte MOD_SYNTH = 2;
    public const byte MOD_SQSYNTH = 3;
    public const byte MOD_FMSYNTH = 4;
    public const byte MOD_MAPPER = 5;
    /// <summary>
    /// Support bits of the same record; MIDICAPS_LRVOLUME means midiOutSetVolume honours separate
    /// left and right halves, and MIDICAPS_STREAM marks a device that takes midiStream output
    /// directly.
    /// </summary>
    public const byte MIDICAPS_VOLUME = 1;
    public const byte MIDICAPS_LRVOLUME = 2;
    public const byte MIDICAPS_CACHE = 4;
    public const byte MIDICAPS_STREAM = 8;
    /// <summary>
    /// midihdr_tag flag bits with the same roles as WHDR_DONE, WHDR_PREPARED and WHDR_INQUEUE but
    /// partly different numbers: MHDR_INQUEUE is 4 while WHDR_INQUEUE is 16, so the wave and MIDI
    /// constants cannot be swapped. MHDR_ISSTRM marks a header submitted through midiStreamOut.
    /// </summary>
    public const byte MHDR_DONE = 1;
    public const byte MHDR_PREPARED = 2;
    public const byte MHDR_INQUEUE = 4;
    public const byte MHDR_ISSTRM = 8;
    public const byte MEVT_F_SHORT = 0;
    public const byte MEVT_F_LONG = 0;
    /// <summary>
    /// MEVT_F_CALLBACK (0x40000000) is ORed into a stream event's type-and-parameter word to
    /// request MOM_POSITIONCB when that event plays. The event type codes from MEVT_SHORTMSG to
    /// MEVT_VERSION go in the top byte of the same word, so MEVT_TEMPO becomes 1 &lt;&lt; 24 =
    /// 16777216.
    /// </summary>
    public const UInt32 MEVT_F_CALLBACK = 1073741824;
    public const byte MEVT_SHORTMSG = 0;
    public const byte MEVT_TEMPO = 1;
    public const byte MEVT_NOP = 2;
    public const byte MEVT_LONGMSG = 128;
    public const byte MEVT_COMMENT = 130;
    public const byte MEVT_VERSION = 132;
    /// <summary>
    /// Negative so it cannot equal any valid count or index; read as a 32-bit unsigned value it is
    /// 4294967294.
    /// </summary>
    public const SByte MIDISTRM_ERROR = -2;
    /// <summary>
    /// midiStreamProperty's dwProperty is MIDIPROP_SET (0) or MIDIPROP_GET (0x40000000) ORed with
    /// MIDIPROP_TIMEDIV or MIDIPROP_TEMPO. Reading the tempo is MIDIPROP_GET | MIDIPROP_TEMPO =
    /// 1073741826, while setting it is just 2 because MIDIPROP_SET adds nothing. The overload whose
    /// record matches the property has to be used.
    /// </summary>
    public const byte MIDIPROP_SET = 0;
    public const UInt32 MIDIPROP_GET = 1073741824;
    public const byte MIDIPROP_TIMEDIV = 1;
    public const byte MIDIPROP_TEMPO = 2;
    /// <summary>
    /// All-ones id like WAVE_MAPPER. The technology values AUXCAPS_CDAUDIO and AUXCAPS_AUXIN and
    /// the support bits AUXCAPS_VOLUME and AUXCAPS_LRVOLUME both use 1 and 2 but belong to
    /// different fields of the capability record.
    /// </summary>
    public const UInt32 AUX_MAPPER = 4294967295;
    public const byte AUXCAPS_CDAUDIO = 1;
    public const byte AUXCAPS_AUXIN = 2;
    public const byte AUXCAPS_VOLUME = 1;
    public const byte AUXCAPS_LRVOLUME = 2;
    public const string mmsyst = "winmm.dll";
    /// <summary>
    /// Fixed character counts of the short and long name fields in the mixer line and control
    /// records.
    /// </summary>
    public const byte MIXER_SHORT_NAME_CHARS = 16;
    public const byte MIXER_LONG_NAME_CHARS = 64;
    /// <summary>
    /// Mixer results from MIXERR_BASE (1024) to MIXERR_LASTERROR (1026): an unknown line, an
    /// unknown control, or a value out of range.
    /// </summary>
    public const UInt16 MIXERR_INVALLINE = 1024;
    public const UInt16 MIXERR_INVALCONTROL = 1025;
    public const UInt16 MIXERR_INVALVALUE = 1026;
    public const UInt16 MIXERR_LASTERROR = 1026;
    public const byte MIXER_OBJECTF_HANDLE = 0;
    public const byte MIXER_OBJECTF_MIXER = 0;
    public const byte MIXER_OBJECTF_HMIXER = 0;
    /// <summary>
    /// Kinds of object that the hmxobj argument names in mixerOpen, mixerGetID, mixerGetLineInfo,
    /// mixerGetLineControls and mixerGetControlDetails. They are numbers in the top four bits, 1 to
    /// 5 times 0x10000000, not separate bits: MIXER_OBJECTF_MIDIOUT 0x30000000 equals WAVEOUT |
    /// WAVEIN, so the whole field is compared rather than a single bit tested.
    /// </summary>
    public const UInt32 MIXER_OBJECTF_WAVEOUT = 268435456;
    public const byte MIXER_OBJECTF_HWAVEOUT = 0;
    public const UInt32 MIXER_OBJECTF_WAVEIN = 536870912;
    public const byte MIXER_OBJECTF_HWAVEIN = 0;
    public const UInt32 MIXER_OBJECTF_MIDIOUT = 805306368;
    public const byte MIXER_OBJECTF_HMIDIOUT = 0;
    public const UInt32 MIXER_OBJECTF_MIDIIN = 1073741824;
    public const byte MIXER_OBJECTF_HMIDIIN = 0;
    public const UInt32 MIXER_OBJECTF_AUX = 1342177280;
    /// <summary>
    /// Status bits in a mixer line's flags: ACTIVE (1) while the line carries data, DISCONNECTED
    /// (32768) when it is not connected.
    /// </summary>
    public const byte MIXERLINE_LINEF_ACTIVE = 1;
    public const UInt16 MIXERLINE_LINEF_DISCONNECTED = 32768;
    public const byte MIXERLINE_LINEF_SOURCE = 0;
    /// <summary>
    /// Destination component types occupy 0 to 8 and source types 4096 to 4106, each bounded by its
    /// FIRST and LAST constant, so a type t is a source exactly when
    /// MIXERLINE_COMPONENTTYPE_SRC_FIRST &lt;= t &lt;= MIXERLINE_COMPONENTTYPE_SRC_LAST. DST_FIRST
    /// and DST_UNDEFINED share 0 as SRC_FIRST and SRC_UNDEFINED share 4096.
    /// </summary>
    public const byte MIXERLINE_COMPONENTTYPE_DST_FIRST = 0;
    public const byte MIXERLINE_COMPONENTTYPE_DST_UNDEFINED = 0;
    public const byte MIXERLINE_COMPONENTTYPE_DST_DIGITAL = 1;
    public const byte MIXERLINE_COMPONENTTYPE_DST_LINE = 2;
    public const byte MIXERLINE_COMPONENTTYPE_DST_MONITOR = 3;
    public const byte MIXERLINE_COMPONENTTYPE_DST_SPEAKERS = 4;
    public const byte MIXERLINE_COMPONENTTYPE_DST_HEADPHONES = 5;
    public const byte MIXERLINE_COMPONENTTYPE_DST_TELEPHONE = 6;
    public const byte MIXERLINE_COMPONENTTYPE_DST_WAVEIN = 7;
    public const byte MIXERLINE_COMPONENTTYPE_DST_VOICEIN = 8;
    public const byte MIXERLINE_COMPONENTTYPE_DST_LAST = 8;
    public const UInt16 MIXERLINE_COMPONENTTYPE_SRC_FIRST = 4096;
    public const UInt16 MIXERLINE_COMPONENTTYPE_SRC_UNDEFINED = 4096;
    public const UInt16 MIXERLINE_COMPONENTTYPE_SRC_DIGITAL = 4097;
    public const UInt16 MIXERLINE_COMPONENTTYPE_SRC_LINE = 4098;
    public const UInt16 MIXERLINE_COMPONENTTYPE_SRC_MICROPHONE = 4099;
    public const UInt16 MIXERLINE_COMPONENTTYPE_SRC_SYNTHESIZER = 4100;
    public const UInt16 MIXERLINE_COMPONENTTYPE_SRC_COMPACTDISC = 4101;
    public const UInt16 MIXERLINE_COMPONENTTYPE_SRC_TELEPHONE = 4102;
    public const UInt16 MIXERLINE_COMPONENTTYPE_SRC_PCSPEAKER = 4103;
    public const UInt16 MIXERLINE_COMPONENTTYPE_SRC_WAVEOUT = 4104;
    public const UInt16 MIXERLINE_COMPONENTTYPE_SRC_AUXILIARY = 4105;
    public const UInt16 MIXERLINE_COMPONENTTYPE_SRC_ANALOG = 4106;
    public const UInt16 MIXERLINE_COMPONENTTYPE_SRC_LAST = 4106;
    /// <summary>
    /// Target kinds link a mixer line to a wave, MIDI or auxiliary device; with
    /// MIXER_GETLINEINFOF_TARGETTYPE they find the line that belongs to a given device.
    /// </summary>
    public const byte MIXERLINE_TARGETTYPE_UNDEFINED = 0;
    public const byte MIXERLINE_TARGETTYPE_WAVEOUT = 1;
    public const byte MIXERLINE_TARGETTYPE_WAVEIN = 2;
    public const byte MIXERLINE_TARGETTYPE_MIDIOUT = 3;
    public const byte MIXERLINE_TARGETTYPE_MIDIIN = 4;
    public const byte MIXERLINE_TARGETTYPE_AUX = 5;
    /// <summary>
    /// Query kinds for mixerGetLineInfo's fdwInfo, held in the low four bits that
    /// MIXER_GETLINEINFOF_QUERYMASK (15) selects, while the top bits carry a MIXER_OBJECTF_ kind.
    /// COMPONENTTYPE with MIXER_OBJECTF_WAVEOUT is 3 | 268435456 = 268435459, and 268435459 &amp;
    /// 15 gives back 3. Each kind reads a different input field of tagMIXERLINE.
    /// </summary>
    public const byte MIXER_GETLINEINFOF_DESTINATION = 0;
    public const byte MIXER_GETLINEINFOF_SOURCE = 1;
    public const byte MIXER_GETLINEINFOF_LINEID = 2;
    public const byte MIXER_GETLINEINFOF_COMPONENTTYPE = 3;
    public const byte MIXER_GETLINEINFOF_TARGETTYPE = 4;
    public const byte MIXER_GETLINEINFOF_QUERYMASK = 15;
    /// <summary>
    /// UNIFORM means one value applies to every channel of the control; MULTIPLE means the control
    /// has several items, as a multiplexer or mixer list does.
    /// </summary>
    public const byte MIXERCONTROL_CONTROLF_UNIFORM = 1;
    public const byte MIXERCONTROL_CONTROLF_MULTIPLE = 2;
    public const byte MIXERCONTROL_CONTROLF_DISABLED = 0;
    public const byte MIXERCONTROL_CT_CLASS_MASK = 0;
    public const byte MIXERCONTROL_CT_CLASS_CUSTOM = 0;
    /// <summary>
    /// A control type is built from four fields ORed together: class in the top four bits (METER
    /// 0x10000000 up to LIST 0x70000000), subclass under MIXERCONTROL_CT_SUBCLASS_MASK
    /// (0x0F000000), units under MIXERCONTROL_CT_UNITS_MASK (0x00FF0000) and an index in the low
    /// word. The class values are numbers, not bits: LIST contains the bits of METER, SWITCH and
    /// NUMBER.
    /// </summary>
    public const UInt32 MIXERCONTROL_CT_CLASS_METER = 268435456;
    public const UInt32 MIXERCONTROL_CT_CLASS_SWITCH = 536870912;
    public const UInt32 MIXERCONTROL_CT_CLASS_NUMBER = 805306368;
    public const UInt32 MIXERCONTROL_CT_CLASS_SLIDER = 1073741824;
    public const UInt32 MIXERCONTROL_CT_CLASS_FADER = 1342177280;
    public const UInt32 MIXERCONTROL_CT_CLASS_TIME = 1610612736;
    public const UInt32 MIXERCONTROL_CT_CLASS_LIST = 1879048192;
    public const UInt32 MIXERCONTROL_CT_SUBCLASS_MASK = 251658240;
    /// <summary>
    /// Subclass values for the switch, meter, time and list classes; each zero-valued subclass
    /// applies whenever no subclass bit is set.
    /// </summary>
    public const byte MIXERCONTROL_CT_SC_SWITCH_BOOLEAN = 0;
    public const UInt32 MIXERCONTROL_CT_SC_SWITCH_BUTTON = 16777216;
    public const byte MIXERCONTROL_CT_SC_METER_POLLED = 0;
    public const byte MIXERCONTROL_CT_SC_TIME_MICROSECS = 0;
    public const UInt32 MIXERCONTROL_CT_SC_TIME_MILLISECS = 16777216;
    public const byte MIXERCONTROL_CT_SC_LIST_SINGLE = 0;
    public const UInt32 MIXERCONTROL_CT_SC_LIST_MULTIPLE = 16777216;
    /// <summary>
    /// type &amp; MIXERCONTROL_CT_UNITS_MASK yields one of the units below; for
    /// MIXERCONTROL_CONTROLTYPE_VOLUME that is 1342373889 &amp; 16711680 = 196608,
    /// MIXERCONTROL_CT_UNITS_UNSIGNED.
    /// </summary>
    public const UInt32 MIXERCONTROL_CT_UNITS_MASK = 16711680;
    public const byte MIXERCONTROL_CT_UNITS_CUSTOM = 0;
    public const UInt32 MIXERCONTROL_CT_UNITS_BOOLEAN = 65536;
    public const UInt32 MIXERCONTROL_CT_UNITS_SIGNED = 131072;
    public const UInt32 MIXERCONTROL_CT_UNITS_UNSIGNED = 196608;
    public const UInt32 MIXERCONTROL_CT_UNITS_DECIBELS = 262144;
    public const UInt32 MIXERCONTROL_CT_UNITS_PERCENT = 327680;
    /// <summary>
    /// Complete control types, each the sum of class, subclass, units and index. VOLUME = FADER
    /// 1342177280 + UNSIGNED 196608 + 1 = 1342373889; MUTE = SWITCH 536870912 + BOOLEAN 65536 + 2 =
    /// 536936450; BUTTON = SWITCH + SC_SWITCH_BUTTON 16777216 + BOOLEAN = 553713664. The low-word
    /// index separates types sharing class and units, such as BOOLEAN, ONOFF, MUTE, MONO, LOUDNESS
    /// and STEREOENH at 0 to 5.
    /// </summary>
    public const byte MIXERCONTROL_CONTROLTYPE_CUSTOM = 0;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_BOOLEANMETER = 268500992;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_SIGNEDMETER = 268566528;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_PEAKMETER = 268566529;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_UNSIGNEDMETER = 268632064;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_BOOLEAN = 536936448;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_ONOFF = 536936449;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_MUTE = 536936450;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_MONO = 536936451;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_LOUDNESS = 536936452;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_STEREOENH = 536936453;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_BUTTON = 553713664;
    /// <summary>
    /// Number-class types differ only in units, for example SIGNED = 805306368 + 131072 =
    /// 805437440. The list and time types below also add a subclass: MULTIPLESELECT = LIST
    /// 1879048192 + SC_LIST_MULTIPLE 16777216 + BOOLEAN 65536 = 1895890944, MILLITIME = TIME
    /// 1610612736 + SC_TIME_MILLISECS 16777216 + UNSIGNED 196608 = 1627586560.
    /// </summary>
    public const UInt32 MIXERCONTROL_CONTROLTYPE_DECIBELS = 805568512;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_SIGNED = 805437440;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_UNSIGNED = 805502976;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_PERCENT = 805634048;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_SLIDER = 1073872896;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_PAN = 1073872897;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_QSOUNDPAN = 1073872898;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_FADER = 1342373888;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_VOLUME = 1342373889;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_BASS = 1342373890;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_TREBLE = 1342373891;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_EQUALIZER = 1342373892;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_SINGLESELECT = 1879113728;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_MUX = 1879113729;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_MULTIPLESELECT = 1895890944;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_MIXER = 1895890945;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_MICROTIME = 1610809344;
    public const UInt32 MIXERCONTROL_CONTROLTYPE_MILLITIME = 1627586560;
    /// <summary>
    /// Query kinds for mixerGetLineControls, again in the low four bits under the mask 15: ALL
    /// returns every control of a line, ONEBYID one control by its id and ONEBYTYPE the control of
    /// a given type such as MIXERCONTROL_CONTROLTYPE_VOLUME.
    /// </summary>
    public const byte MIXER_GETLINECONTROLSF_ALL = 0;
    public const byte MIXER_GETLINECONTROLSF_ONEBYID = 1;
    public const byte MIXER_GETLINECONTROLSF_ONEBYTYPE = 2;
    public const byte MIXER_GETLINECONTROLSF_QUERYMASK = 15;
    /// <summary>
    /// mixerGetControlDetails reads either current values (VALUE) or the item names of a list
    /// control (LISTTEXT); mixerSetControlDetails writes values, or custom data for a custom
    /// control. Both query masks are 15 like the others.
    /// </summary>
    public const byte MIXER_GETCONTROLDETAILSF_VALUE = 0;
    public const byte MIXER_GETCONTROLDETAILSF_LISTTEXT = 1;
    public const byte MIXER_GETCONTROLDETAILSF_QUERYMASK = 15;
    public const byte MIXER_SETCONTROLDETAILSF_VALUE = 0;
    public const byte MIXER_SETCONTROLDETAILSF_CUSTOM = 1;
    public const byte MIXER_SETCONTROLDETAILSF_QUERYMASK = 15;
    /// <summary>
    /// Timer results from TIMERR_BASE (96): TIMERR_NOCANDO is 96 + 1 and TIMERR_STRUCT is 96 + 33 =
    /// 129.
    /// </summary>
    public const byte TIMERR_NOERROR = 0;
    public const byte TIMERR_NOCANDO = 97;
    public const byte TIMERR_STRUCT = 129;
    /// <summary>
    /// uFlags of timeSetEvent combine one event kind with one callback kind: TIME_ONESHOT (0) or
    /// TIME_PERIODIC (1) ORed with TIME_CALLBACK_FUNCTION (0), EVENT_SET (16) or EVENT_PULSE (32).
    /// A repeating timer that sets an event is 1 | 16 = 17, and a one-shot function callback is
    /// plain 0.
    /// </summary>
    public const byte TIME_ONESHOT = 0;
    public const byte TIME_PERIODIC = 1;
    public const byte TIME_CALLBACK_FUNCTION = 0;
    public const byte TIME_CALLBACK_EVENT_SET = 16;
    public const byte TIME_CALLBACK_EVENT_PULSE = 32;
    /// <summary>
    /// Joystick results from JOYERR_BASE (160): PARMS 165, NOCANDO 166, UNPLUGGED 167. joyGetPos
    /// and joyGetPosEx return JOYERR_UNPLUGGED for an id with no device attached, which is how
    /// callers probe ids 0 to joyGetNumDevs() minus 1.
    /// </summary>
    public const byte JOYERR_NOERROR = 0;
    public const byte JOYERR_PARMS = 165;
    public const byte JOYERR_NOCANDO = 166;
    public const byte JOYERR_UNPLUGGED = 167;
    /// <summary>
    /// Button-state bits for joyinfo_tag and the MM_JOY messages: buttons 1 to 4 pressed are 1, 2,
    /// 4 and 8, and JOY_BUTTON1CHG to JOY_BUTTON4CHG (256 to 2048) mark which of them changed.
    /// Button 1 held while button 2 is newly pressed gives 1 | 2 | 512 = 515.
    /// </summary>
    public const byte JOY_BUTTON1 = 1;
    public const byte JOY_BUTTON2 = 2;
    public const byte JOY_BUTTON3 = 4;
    public const byte JOY_BUTTON4 = 8;
    public const UInt16 JOY_BUTTON1CHG = 256;
    public const UInt16 JOY_BUTTON2CHG = 512;
    public const UInt16 JOY_BUTTON3CHG = 1024;
    public const UInt16 JOY_BUTTON4CHG = 2048;
    /// <summary>
    /// Buttons from 5 upward, for the buttons field filled by joyGetPosEx, continue one bit per
    /// button through JOY_BUTTON31 (1073741824). JOY_BUTTON9 to JOY_BUTTON12 reuse the bits of the
    /// CHG values, so a CHG test only means something on joyinfo_tag or MM_JOY messages.
    /// </summary>
    public const byte JOY_BUTTON5 = 16;
    public const byte JOY_BUTTON6 = 32;
    public const byte JOY_BUTTON7 = 64;
    public const byte JOY_BUTTON8 = 128;
    public const UInt16 JOY_BUTTON9 = 256;
    public const UInt16 JOY_BUTTON10 = 512;
    public const UInt16 JOY_BUTTON11 = 1024;
    public const UInt16 JOY_BUTTON12 = 2048;
    public const UInt16 JOY_BUTTON13 = 4096;
    public const UInt16 JOY_BUTTON14 = 8192;
    public const UInt16 JOY_BUTTON15 = 16384;
    public const UInt16 JOY_BUTTON16 = 32768;
    public const UInt32 JOY_BUTTON17 = 65536;
    public const UInt32 JOY_BUTTON18 = 131072;
    public const UInt32 JOY_BUTTON19 = 262144;
    public const UInt32 JOY_BUTTON20 = 524288;
    public const UInt32 JOY_BUTTON21 = 1048576;
    public const UInt32 JOY_BUTTON22 = 2097152;
    public const UInt32 JOY_BUTTON23 = 4194304;
    public const UInt32 JOY_BUTTON24 = 8388608;
    public const UInt32 JOY_BUTTON25 = 16777216;
    public const UInt32 JOY_BUTTON26 = 33554432;
    public const UInt32 JOY_BUTTON27 = 67108864;
    public const UInt32 JOY_BUTTON28 = 134217728;
    public const UInt32 JOY_BUTTON29 = 268435456;
    public const UInt32 JOY_BUTTON30 = 536870912;
    public const UInt32 JOY_BUTTON31 = 1073741824;
    public const byte JOY_BUTTON32 = 0;
    /// <summary>
    /// Point-of-view angles advance by 9000 per quarter turn, from forward 0 through right 9000 and
    /// backward 18000 to left 27000; the centred value is -1, below every direction value, so it
    /// never matches one.
    /// </summary>
    public const SByte JOY_POVCENTERED = -1;
    public const byte JOY_POVFORWARD = 0;
    public const UInt16 JOY_POVRIGHT = 9000;
    public const UInt16 JOY_POVBACKWARD = 18000;
    public const UInt16 JOY_POVLEFT = 27000;
    /// <summary>
    /// dwFlags of joyinfoex_tag, set before joyGetPosEx to choose which fields are filled.
    /// JOY_RETURNALL (255) is the sum of the eight bits RETURNX through RETURNBUTTONS; RAWDATA,
    /// POVCTS, CENTERED and USEDEADZONE lie outside it and must be ORed in separately.
    /// </summary>
    public const byte JOY_RETURNX = 1;
    public const byte JOY_RETURNY = 2;
    public const byte JOY_RETURNZ = 4;
    public const byte JOY_RETURNR = 8;
    public const byte JOY_RETURNU = 16;
    public const byte JOY_RETURNV = 32;
    public const byte JOY_RETURNPOV = 64;
    public const byte JOY_RETURNBUTTONS = 128;
    public const UInt16 JOY_RETURNRAWDATA = 256;
    public const UInt16 JOY_RETURNPOVCTS = 512;
    public const UInt16 JOY_RETURNCENTERED = 1024;
    public const UInt16 JOY_USEDEADZONE = 2048;
    public const byte JOY_RETURNALL = 255;
    /// <summary>
    /// Calibration read flags in the bits from 65536 up, clear of the RETURN bits so both groups
    /// can share the same flags field.
    /// </summary>
    public const UInt32 JOY_CAL_READALWAYS = 65536;
    public const UInt32 JOY_CAL_READXYONLY = 131072;
    public const UInt32 JOY_CAL_READ3 = 262144;
    public const UInt32 JOY_CAL_READ4 = 524288;
    public const UInt32 JOY_CAL_READXONLY = 1048576;
    public const UInt32 JOY_CAL_READYONLY = 2097152;
    public const UInt32 JOY_CAL_READ5 = 4194304;
    public const UInt32 JOY_CAL_READ6 = 8388608;
    public const UInt32 JOY_CAL_READZONLY = 16777216;
    public const UInt32 JOY_CAL_READRONLY = 33554432;
    public const UInt32 JOY_CAL_READUONLY = 67108864;
    public const UInt32 JOY_CAL_READVONLY = 134217728;
    /// <summary>
    /// Ids of the first two joysticks for uJoyID; ids are zero-based, so JOYSTICKID2 is 1.
    /// </summary>
    public const byte JOYSTICKID1 = 0;
    public const byte JOYSTICKID2 = 1;
    /// <summary>
    /// Capability bits of tagJOYCAPS telling which optional axes and which kind of point-of-view
    /// reporting a device has; fields for an axis whose bit is clear carry no meaningful reading.
    /// </summary>
    public const byte JOYCAPS_HASZ = 1;
    public const byte JOYCAPS_HASR = 2;
    public const byte JOYCAPS_HASU = 4;
    public const byte JOYCAPS_HASV = 8;
    public const byte JOYCAPS_HASPOV = 16;
    public const byte JOYCAPS_POV4DIR = 32;
    public const byte JOYCAPS_POVCTS = 64;
    /// <summary>
    /// Shares 256 with MCIERR_BASE, so 257 is MMIOERR_FILENOTFOUND when an mmio call returns it and
    /// MCIERR_INVALID_DEVICE_ID when an MCI call does; a code can only be named once it is known
    /// which API returned it.
    /// </summary>
    public const UInt16 MMIOERR_BASE = 256;
    public const UInt16 MMIOERR_FILENOTFOUND = 257;
    public const UInt16 MMIOERR_OUTOFMEMORY = 258;
    public const UInt16 MMIOERR_CANNOTOPEN = 259;
    public const UInt16 MMIOERR_CANNOTCLOSE = 260;
    public const UInt16 MMIOERR_CANNOTREAD = 261;
    public const UInt16 MMIOERR_CANNOTWRITE = 262;
    public const UInt16 MMIOERR_CANNOTSEEK = 263;
    public const UInt16 MMIOERR_CANNOTEXPAND = 264;
    public const UInt16 MMIOERR_CHUNKNOTFOUND = 265;
    public const UInt16 MMIOERR_UNBUFFERED = 266;
    public const UInt16 MMIOERR_PATHNOTFOUND = 267;
    public const UInt16 MMIOERR_ACCESSDENIED = 268;
    public const UInt16 MMIOERR_SHARINGVIOLATION = 269;
    public const UInt16 MMIOERR_NETWORKERROR = 270;
    public const UInt16 MMIOERR_TOOMANYOPENFILES = 271;
    public const UInt16 MMIOERR_INVALIDFILE = 272;
    public const char CFSEPCHAR = '+'; // Composite File name Separator character
    /// <summary>
    /// Field masks for mmioOpen's flags: MMIO_RWMODE (3) isolates READ 0, WRITE 1 or READWRITE 2,
    /// and MMIO_SHAREMODE (112) isolates COMPAT 0, EXCLUSIVE 16, DENYWRITE 32, DENYREAD 48 or
    /// DENYNONE 64. These are numbers within a field, not bits; for MMIO_READWRITE | MMIO_DENYWRITE
    /// = 34, 34 &amp; 3 = 2 and 34 &amp; 112 = 32.
    /// </summary>
    public const byte MMIO_RWMODE = 3;
    public const byte MMIO_SHAREMODE = 112;
    /// <summary>
    /// Action bits above the mode fields: CREATE makes or truncates the file, PARSE only builds a
    /// full path, DELETE removes the file, EXIST checks for it, ALLOCBUF asks mmio for an I/O
    /// buffer and GETTEMP builds a temporary file name.
    /// </summary>
    public const UInt16 MMIO_CREATE = 4096;
    public const UInt16 MMIO_PARSE = 256;
    public const UInt16 MMIO_DELETE = 512;
    public const UInt16 MMIO_EXIST = 16384;
    public const UInt32 MMIO_ALLOCBUF = 65536;
    public const UInt32 MMIO_GETTEMP = 131072;
    /// <summary>
    /// Set in the info record's flags by a caller that wrote into the buffer directly, so that
    /// mmioSetInfo or mmioAdvance write those bytes back.
    /// </summary>
    public const UInt32 MMIO_DIRTY = 268435456;
    public const byte MMIO_READ = 0;
    public const byte MMIO_WRITE = 1;
    public const byte MMIO_READWRITE = 2;
    public const byte MMIO_COMPAT = 0;
    public const byte MMIO_EXCLUSIVE = 16;
    public const byte MMIO_DENYWRITE = 32;
    public const byte MMIO_DENYREAD = 48;
    public const byte MMIO_DENYNONE = 64;
    /// <summary>
    /// MMIO_FHOPEN, MMIO_EMPTYBUF, MMIO_TOUPPER and MMIO_FINDCHUNK all equal 16, as FINDRIFF equals
    /// CREATERIFF and FINDLIST equals CREATELIST. Each is read only by the call it belongs to
    /// (mmioClose, mmioFlush, mmioStringToFOURCC, mmioDescend, mmioCreateChunk), so the name chosen
    /// should match the call.
    /// </summary>
    public const byte MMIO_FHOPEN = 16;
    public const byte MMIO_EMPTYBUF = 16;
    public const byte MMIO_TOUPPER = 16;
    /// <summary>
    /// dwFlags of mmioInstallIOProc: install, remove or find a custom I/O procedure, optionally for
    /// all tasks (GLOBALPROC) or with Unicode file names (UNICODEPROC).
    /// </summary>
    public const UInt32 MMIO_INSTALLPROC = 65536;
    public const UInt32 MMIO_GLOBALPROC = 268435456;
    public const UInt32 MMIO_REMOVEPROC = 131072;
    public const UInt32 MMIO_UNICODEPROC = 16777216;
    public const UInt32 MMIO_FINDPROC = 262144;
    public const byte MMIO_FINDCHUNK = 16;
    public const byte MMIO_FINDRIFF = 32;
    public const byte MMIO_FINDLIST = 64;
    public const byte MMIO_CREATERIFF = 32;
    public const byte MMIO_CREATELIST = 64;
    /// <summary>
    /// Messages an I/O procedure receives; custom messages sent with mmioSendMessage must be
    /// MMIOM_USER (32768) or above.
    /// </summary>
    public const byte MMIOM_READ = 0;
    public const byte MMIOM_WRITE = 1;
    public const byte MMIOM_SEEK = 2;
    public const byte MMIOM_OPEN = 3;
    public const byte MMIOM_CLOSE = 4;
    public const byte MMIOM_WRITEFLUSH = 5;
    public const byte MMIOM_RENAME = 6;
    public const UInt16 MMIOM_USER = 32768;
    /// <summary>
    /// Four-character chunk codes in packed 32-bit form, compared with the id or type fields of
    /// _MMCKINFO around mmioDescend and mmioCreateChunk; the same kind of code can be built at run
    /// time with mmioStringToFOURCC.
    /// </summary>
    public const UInt32 FOURCC_RIFF = 1179011410;
    public const UInt32 FOURCC_LIST = 1414744396;
    public const UInt32 FOURCC_DOS = 542330692;
    public const UInt32 FOURCC_MEM = 541934925;
    /// <summary>
    /// iOrigin values for mmioSeek: offset from the file start, from the current position, or from
    /// the end.
    /// </summary>
    public const byte SEEK_SET = 0;
    public const byte SEEK_CUR = 1;
    public const byte SEEK_END = 2;
    /// <summary>
    /// Size in bytes of the buffer mmio allocates for MMIO_ALLOCBUF when no other size is given.
    /// </summary>
    public const UInt16 MMIO_DEFAULTBUFFER = 8192;
    /// <summary>
    /// Each MCI error is MCIERR_BASE plus an offset, so the first is 256 + 1 = 257 and
    /// MCIERR_NO_IDENTITY is 256 + 94 = 350. Offsets such as 2, 4 and 27 are skipped, so those
    /// values name no error here; mciGetErrorString turns any of these codes into text.
    /// </summary>
    public const UInt16 MCIERR_INVALID_DEVICE_ID = MCIERR_BASE + 1;
    public const UInt16 MCIERR_UNRECOGNIZED_KEYWORD = MCIERR_BASE + 3;
    public const UInt16 MCIERR_UNRECOGNIZED_COMMAND = MCIERR_BASE + 5;
    public const UInt16 MCIERR_HARDWARE = MCIERR_BASE + 6;
    public const UInt16 MCIERR_INVALID_DEVICE_NAME = MCIERR_BASE + 7;
    public const UInt16 MCIERR_OUT_OF_MEMORY = MCIERR_BASE + 8;
    public const UInt16 MCIERR_DEVICE_OPEN = MCIERR_BASE + 9;
    public const UInt16 MCIERR_CANNOT_LOAD_DRIVER = MCIERR_BASE + 10;
    public const UInt16 MCIERR_MISSING_COMMAND_STRING = MCIERR_BASE + 11;
    public const UInt16 MCIERR_PARAM_OVERFLOW = MCIERR_BASE + 12;
    public const UInt16 MCIERR_MISSING_STRING_ARGUMENT = MCIERR_BASE + 13;
    public const UInt16 MCIERR_BAD_INTEGER = MCIERR_BASE + 14;
    public const UInt16 MCIERR_PARSER_INTERNAL = MCIERR_BASE + 15;
    public const UInt16 MCIERR_DRIVER_INTERNAL = MCIERR_BASE + 16;
    public const UInt16 MCIERR_MISSING_PARAMETER = MCIERR_BASE + 17;
    public const UInt16 MCIERR_UNSUPPORTED_FUNCTION = MCIERR_BASE + 18;
    public const UInt16 MCIERR_FILE_NOT_FOUND = MCIERR_BASE + 19;
    public const UInt16 MCIERR_DEVICE_NOT_READY = MCIERR_BASE + 20;
    public const UInt16 MCIERR_INTERNAL = MCIERR_BASE + 21;
    public const UInt16 MCIERR_DRIVER = MCIERR_BASE + 22;
    public const UInt16 MCIERR_CANNOT_USE_ALL = MCIERR_BASE + 23;
    public const UInt16 MCIERR_MULTIPLE = MCIERR_BASE + 24;
    public const UInt16 MCIERR_EXTENSION_NOT_FOUND = MCIERR_BASE + 25;
    public const UInt16 MCIERR_OUTOFRANGE = MCIERR_BASE + 26;
    public const UInt16 MCIERR_FLAGS_NOT_COMPATIBLE = MCIERR_BASE + 28;
    public const UInt16 MCIERR_FILE_NOT_SAVED = MCIERR_BASE + 30;
    public const UInt16 MCIERR_DEVICE_TYPE_REQUIRED = MCIERR_BASE + 31;
    public const UInt16 MCIERR_DEVICE_LOCKED = MCIERR_BASE + 32;
    public const UInt16 MCIERR_DUPLICATE_ALIAS = MCIERR_BASE + 33;
    public const UInt16 MCIERR_BAD_CONSTANT = MCIERR_BASE + 34;
    public const UInt16 MCIERR_MUST_USE_SHAREABLE = MCIERR_BASE + 35;
    public const UInt16 MCIERR_MISSING_DEVICE_NAME = MCIERR_BASE + 36;
    public const UInt16 MCIERR_BAD_TIME_FORMAT = MCIERR_BASE + 37;
    public const UInt16 MCIERR_NO_CLOSING_QUOTE = MCIERR_BASE + 38;
    public const UInt16 MCIERR_DUPLICATE_FLAGS = MCIERR_BASE + 39;
    public const UInt16 MCIERR_INVALID_FILE = MCIERR_BASE + 40;
    public const UInt16 MCIERR_NULL_PARAMETER_BLOCK = MCIERR_BASE + 41;
    public const UInt16 MCIERR_UNNAMED_RESOURCE = MCIERR_BASE + 42;
    public const UInt16 MCIERR_NEW_REQUIRES_ALIAS = MCIERR_BASE + 43;
    public const UInt16 MCIERR_NOTIFY_ON_AUTO_OPEN = MCIERR_BASE + 44;
    public const UInt16 MCIERR_NO_ELEMENT_ALLOWED = MCIERR_BASE + 45;
    public const UInt16 MCIERR_NONAPPLICABLE_FUNCTION = MCIERR_BASE + 46;
    public const UInt16 MCIERR_ILLEGAL_FOR_AUTO_OPEN = MCIERR_BASE + 47;
    public const UInt16 MCIERR_FILENAME_REQUIRED = MCIERR_BASE + 48;
    public const UInt16 MCIERR_EXTRA_CHARACTERS = MCIERR_BASE + 49;
    public const UInt16 MCIERR_DEVICE_NOT_INSTALLED = MCIERR_BASE + 50;
    public const UInt16 MCIERR_GET_CD = MCIERR_BASE + 51;
    public const UInt16 MCIERR_SET_CD = MCIERR_BASE + 52;
    public const UInt16 MCIERR_SET_DRIVE = MCIERR_BASE + 53;
    public const UInt16 MCIERR_DEVICE_LENGTH = MCIERR_BASE + 54;
    public const UInt16 MCIERR_DEVICE_ORD_LENGTH = MCIERR_BASE + 55;
    public const UInt16 MCIERR_NO_INTEGER = MCIERR_BASE + 56;
    /// <summary>
    /// Device-family errors are grouped by offset: wave from 64 to 73 (320 to 329), sequencer from
    /// 80 to 87 (336 to 343), then window and file errors from 90 to 94.
    /// </summary>
    public const UInt16 MCIERR_WAVE_OUTPUTSINUSE = MCIERR_BASE + 64;
    public const UInt16 MCIERR_WAVE_SETOUTPUTINUSE = MCIERR_BASE + 65;
    public const UInt16 MCIERR_WAVE_INPUTSINUSE = MCIERR_BASE + 66;
    public const UInt16 MCIERR_WAVE_SETINPUTINUSE = MCIERR_BASE + 67;
    public const UInt16 MCIERR_WAVE_OUTPUTUNSPECIFIED = MCIERR_BASE + 68;
    public const UInt16 MCIERR_WAVE_INPUTUNSPECIFIED = MCIERR_BASE + 69;
    public const UInt16 MCIERR_WAVE_OUTPUTSUNSUITABLE = MCIERR_BASE + 70;
    public const UInt16 MCIERR_WAVE_SETOUTPUTUNSUITABLE = MCIERR_BASE + 71;
    public const UInt16 MCIERR_WAVE_INPUTSUNSUITABLE = MCIERR_BASE + 72;
    public const UInt16 MCIERR_WAVE_SETINPUTUNSUITABLE = MCIERR_BASE + 73;
    public const UInt16 MCIERR_SEQ_DIV_INCOMPATIBLE = MCIERR_BASE + 80;
    public const UInt16 MCIERR_SEQ_PORT_INUSE = MCIERR_BASE + 81;
    public const UInt16 MCIERR_SEQ_PORT_NONEXISTENT = MCIERR_BASE + 82;
    public const UInt16 MCIERR_SEQ_PORT_MAPNODEVICE = MCIERR_BASE + 83;
    public const UInt16 MCIERR_SEQ_PORT_MISCERROR = MCIERR_BASE + 84;
    public const UInt16 MCIERR_SEQ_TIMER = MCIERR_BASE + 85;
    public const UInt16 MCIERR_SEQ_PORTUNSPECIFIED = MCIERR_BASE + 86;
    public const UInt16 MCIERR_SEQ_NOMIDIPRESENT = MCIERR_BASE + 87;
    public const UInt16 MCIERR_NO_WINDOW = MCIERR_BASE + 90;
    public const UInt16 MCIERR_CREATEWINDOW = MCIERR_BASE + 91;
    public const UInt16 MCIERR_FILE_READ = MCIERR_BASE + 92;
    public const UInt16 MCIERR_FILE_WRITE = MCIERR_BASE + 93;
    public const UInt16 MCIERR_NO_IDENTITY = MCIERR_BASE + 94;
    /// <summary>
    /// 256 + 256 = 512; codes from an MCI call at or above this value belong to the device's own
    /// driver rather than to the shared list above.
    /// </summary>
    public const UInt16 MCIERR_CUSTOM_DRIVER_BASE = MCIERR_BASE + 256;
    /// <summary>
    /// Command messages for mciSendCommand's uMessage, all inside DRV_MCI_FIRST (2048) to
    /// DRV_MCI_LAST (6143): MCI_OPEN is 2048 + 3 = 2051. Each command reads its own parameter
    /// block, which is why mciSendCommand has overloads for the open, play, seek, status and other
    /// records, and the dwParam1 flags say which fields of that block are filled.
    /// </summary>
    public const UInt16 MCI_OPEN = 2051;
    public const UInt16 MCI_CLOSE = 2052;
    public const UInt16 MCI_ESCAPE = 2053;
    public const UInt16 MCI_PLAY = 2054;
    public const UInt16 MCI_SEEK = 2055;
    public const UInt16 MCI_STOP = 2056;
    public const UInt16 MCI_PAUSE = 2057;
    public const UInt16 MCI_INFO = 2058;
    public const UInt16 MCI_GETDEVCAPS = 2059;
    public const UInt16 MCI_SPIN = 2060;
    public const UInt16 MCI_SET = 2061;
    public const UInt16 MCI_STEP = 2062;
    public const UInt16 MCI_RECORD = 2063;
    public const UInt16 MCI_SYSINFO = 2064;
    public const UInt16 MCI_BREAK = 2065;
    public const UInt16 MCI_SOUND = 2066;
    public const UInt16 MCI_SAVE = 2067;
    public const UInt16 MCI_STATUS = 2068;
    public const UInt16 MCI_CUE = 2096;
    public const UInt16 MCI_REALIZE = 2112;
    public const UInt16 MCI_WINDOW = 2113;
    public const UInt16 MCI_PUT = 2114;
    public const UInt16 MCI_WHERE = 2115;
    public const UInt16 MCI_FREEZE = 2116;
    public const UInt16 MCI_UNFREEZE = 2117;
    public const UInt16 MCI_LOAD = 2128;
    public const UInt16 MCI_CUT = 2129;
    public const UInt16 MCI_COPY = 2130;
    public const UInt16 MCI_PASTE = 2131;
    public const UInt16 MCI_UPDATE = 2132;
    public const UInt16 MCI_RESUME = 2133;
    public const UInt16 MCI_DELETE = 2134;
    /// <summary>
    /// DRV_MCI_FIRST + 0x400 = 2048 + 1024 = 3072, the first number left for device-specific
    /// commands; MCI_LAST (4095) bounds the command range.
    /// </summary>
    public const UInt16 MCI_USER_MESSAGES = DRV_MCI_FIRST + 0x400;
    public const UInt16 MCI_LAST = 4095;
    /// <summary>
    /// All-ones id that addresses every device the application has opened, so MCI_CLOSE sent to it
    /// closes them all.
    /// </summary>
    public const UInt32 MCI_ALL_DEVICE_ID = 4294967295;
    /// <summary>
    /// Device types returned for MCI_GETDEVCAPS_DEVICE_TYPE and accepted with MCI_OPEN_TYPE_ID,
    /// from MCI_STRING_OFFSET + 1 = 513 to 523; MCI_DEVTYPE_FIRST and MCI_DEVTYPE_LAST bound them
    /// and MCI_DEVTYPE_FIRST_USER (1000) starts custom types.
    /// </summary>
    public const UInt16 MCI_DEVTYPE_VCR = 513;
    public const UInt16 MCI_DEVTYPE_VIDEODISC = 514;
    public const UInt16 MCI_DEVTYPE_OVERLAY = 515;
    public const UInt16 MCI_DEVTYPE_CD_AUDIO = 516;
    public const UInt16 MCI_DEVTYPE_DAT = 517;
    public const UInt16 MCI_DEVTYPE_SCANNER = 518;
    public const UInt16 MCI_DEVTYPE_ANIMATION = 519;
    public const UInt16 MCI_DEVTYPE_DIGITAL_VIDEO = 520;
    public const UInt16 MCI_DEVTYPE_OTHER = 521;
    public const UInt16 MCI_DEVTYPE_WAVEFORM_AUDIO = 522;
    public const UInt16 MCI_DEVTYPE_SEQUENCER = 523;
    public const UInt16 MCI_DEVTYPE_FIRST = 513;
    public const UInt16 MCI_DEVTYPE_LAST = 523;
    public const UInt16 MCI_DEVTYPE_FIRST_USER = 1000;
    /// <summary>
    /// Answers to an MCI_STATUS query for MCI_STATUS_MODE, 512 + 12 = 524 to 530; MCI_VD_MODE_PARK
    /// at 1025 is the videodisc-only addition.
    /// </summary>
    public const UInt16 MCI_MODE_NOT_READY = 524;
    public const UInt16 MCI_MODE_STOP = 525;
    public const UInt16 MCI_MODE_PLAY = 526;
    public const UInt16 MCI_MODE_RECORD = 527;
    public const UInt16 MCI_MODE_SEEK = 528;
    public const UInt16 MCI_MODE_PAUSE = 529;
    public const UInt16 MCI_MODE_OPEN = 530;
    /// <summary>
    /// Time formats for MCI_SET with MCI_SET_TIME_FORMAT. Positions in MSF, TMSF and HMS form are
    /// packed one field per byte by mci_Make_MSF, mci_Make_TMSF and mci_Make_HMS below and unpacked
    /// by the matching getters, so the format set on the device decides which helper reads a
    /// returned position.
    /// </summary>
    public const byte MCI_FORMAT_MILLISECONDS = 0;
    public const byte MCI_FORMAT_HMS = 1;
    public const byte MCI_FORMAT_MSF = 2;
    public const byte MCI_FORMAT_FRAMES = 3;
    public const byte MCI_FORMAT_SMPTE_24 = 4;
    public const byte MCI_FORMAT_SMPTE_25 = 5;
    public const byte MCI_FORMAT_SMPTE_30 = 6;
    public const byte MCI_FORMAT_SMPTE_30DROP = 7;
    public const byte MCI_FORMAT_BYTES = 8;
    public const byte MCI_FORMAT_SAMPLES = 9;
    public const byte MCI_FORMAT_TMSF = 10;
    /// <summary>
    /// Reasons carried with MM_MCINOTIFY, one distinct bit each.
    /// </summary>
    public const byte MCI_NOTIFY_SUCCESSFUL = 1;
    public const byte MCI_NOTIFY_SUPERSEDED = 2;
    public const byte MCI_NOTIFY_ABORTED = 4;
    public const byte MCI_NOTIFY_FAILURE = 8;
    /// <summary>
    /// Flags in dwParam1 common to all commands. MCI_NOTIFY posts MM_MCINOTIFY to the block's
    /// callback window when the command ends and MCI_WAIT blocks until it ends; MCI_FROM, MCI_TO
    /// and MCI_TRACK say which position fields of the block are valid. Playing from a start to an
    /// end position while waiting is 4 | 8 | 2 = 14.
    /// </summary>
    public const byte MCI_NOTIFY = 1;
    public const byte MCI_WAIT = 2;
    public const byte MCI_FROM = 4;
    public const byte MCI_TO = 8;
    public const byte MCI_TRACK = 16;
    /// <summary>
    /// MCI_OPEN flags from 256 up. Opening a file with a named device type and waiting is
    /// MCI_OPEN_TYPE | MCI_OPEN_ELEMENT | MCI_WAIT = 8192 + 512 + 2 = 8706; MCI_OPEN_TYPE_ID and
    /// MCI_OPEN_ELEMENT_ID say the type or element field holds a number rather than a string.
    /// </summary>
    public const UInt16 MCI_OPEN_SHAREABLE = 256;
    public const UInt16 MCI_OPEN_ELEMENT = 512;
    public const UInt16 MCI_OPEN_ALIAS = 1024;
    public const UInt16 MCI_OPEN_ELEMENT_ID = 2048;
    public const UInt16 MCI_OPEN_TYPE_ID = 4096;
    public const UInt16 MCI_OPEN_TYPE = 8192;
    /// <summary>
    /// Command-specific flags reuse the same bits from 256 upward: 256 is SEEK_TO_START for
    /// MCI_SEEK, STATUS_ITEM for MCI_STATUS, INFO_PRODUCT for MCI_INFO and so on, so a value only
    /// has meaning together with the command it is sent with.
    /// </summary>
    public const UInt16 MCI_SEEK_TO_START = 256;
    public const UInt16 MCI_SEEK_TO_END = 512;
    public const UInt16 MCI_STATUS_ITEM = 256;
    public const UInt16 MCI_STATUS_START = 512;
    /// <summary>
    /// Item numbers placed in the status block when MCI_STATUS_ITEM is set; they are indices 1 to
    /// 8, not flags, and the device writes the answer into the block's return field, for
    /// MCI_STATUS_MODE one of the MCI_MODE_ values.
    /// </summary>
    public const byte MCI_STATUS_LENGTH = 1;
    public const byte MCI_STATUS_POSITION = 2;
    public const byte MCI_STATUS_NUMBER_OF_TRACKS = 3;
    public const byte MCI_STATUS_MODE = 4;
    public const byte MCI_STATUS_MEDIA_PRESENT = 5;
    public const byte MCI_STATUS_TIME_FORMAT = 6;
    public const byte MCI_STATUS_READY = 7;
    public const byte MCI_STATUS_CURRENT_TRACK = 8;
    /// <summary>
    /// Which string MCI_INFO fetches; one is passed per call.
    /// </summary>
    public const UInt16 MCI_INFO_PRODUCT = 256;
    public const UInt16 MCI_INFO_FILE = 512;
    public const UInt16 MCI_INFO_MEDIA_UPC = 1024;
    public const UInt16 MCI_INFO_MEDIA_IDENTITY = 2048;
    public const UInt16 MCI_INFO_NAME = 4096;
    public const UInt16 MCI_INFO_COPYRIGHT = 8192;
    /// <summary>
    /// MCI_GETDEVCAPS flag; the item numbers 1 to 9 go into tagMCI_GETDEVCAPS_PARMS, whose return
    /// field then holds a true or false answer, or an MCI_DEVTYPE_ value for
    /// MCI_GETDEVCAPS_DEVICE_TYPE.
    /// </summary>
    public const UInt16 MCI_GETDEVCAPS_ITEM = 256;
    public const byte MCI_GETDEVCAPS_CAN_RECORD = 1;
    public const byte MCI_GETDEVCAPS_HAS_AUDIO = 2;
    public const byte MCI_GETDEVCAPS_HAS_VIDEO = 3;
    public const byte MCI_GETDEVCAPS_DEVICE_TYPE = 4;
    public const byte MCI_GETDEVCAPS_USES_FILES = 5;
    public const byte MCI_GETDEVCAPS_COMPOUND_DEVICE = 6;
    public const byte MCI_GETDEVCAPS_CAN_EJECT = 7;
    public const byte MCI_GETDEVCAPS_CAN_PLAY = 8;
    public const byte MCI_GETDEVCAPS_CAN_SAVE = 9;
    /// <summary>
    /// MCI_SYSINFO queries: the number of devices, restricted to open ones with MCI_SYSINFO_OPEN, a
    /// device's name, or its installed name.
    /// </summary>
    public const UInt16 MCI_SYSINFO_QUANTITY = 256;
    public const UInt16 MCI_SYSINFO_OPEN = 512;
    public const UInt16 MCI_SYSINFO_NAME = 1024;
    public const UInt16 MCI_SYSINFO_INSTALLNAME = 2048;
    /// <summary>
    /// MCI_SET flags. MCI_SET_AUDIO picks a channel with the AUDIO_ALL, LEFT or RIGHT value placed
    /// in the block and MCI_SET_ON or MCI_SET_OFF switches it, so muting the left channel is 2048 |
    /// 16384 = 18432 with channel 1.
    /// </summary>
    public const UInt16 MCI_SET_DOOR_OPEN = 256;
    public const UInt16 MCI_SET_DOOR_CLOSED = 512;
    public const UInt16 MCI_SET_TIME_FORMAT = 1024;
    public const UInt16 MCI_SET_AUDIO = 2048;
    public const UInt16 MCI_SET_VIDEO = 4096;
    public const UInt16 MCI_SET_ON = 8192;
    public const UInt16 MCI_SET_OFF = 16384;
    public const byte MCI_SET_AUDIO_ALL = 0;
    public const byte MCI_SET_AUDIO_LEFT = 1;
    public const byte MCI_SET_AUDIO_RIGHT = 2;
    /// <summary>
    /// MCI_BREAK flags: choose the key and window that interrupt a waiting command, or turn that
    /// interruption off.
    /// </summary>
    public const UInt16 MCI_BREAK_KEY = 256;
    public const UInt16 MCI_BREAK_HWND = 512;
    public const UInt16 MCI_BREAK_OFF = 1024;
    /// <summary>
    /// MCI_RECORD either inserts or overwrites; MCI_SOUND_NAME, MCI_SAVE_FILE and MCI_LOAD_FILE
    /// each mark their command's name field as filled.
    /// </summary>
    public const UInt16 MCI_RECORD_INSERT = 256;
    public const UInt16 MCI_RECORD_OVERWRITE = 512;
    public const UInt16 MCI_SOUND_NAME = 256;
    public const UInt16 MCI_SAVE_FILE = 256;
    public const UInt16 MCI_LOAD_FILE = 256;
    /// <summary>
    /// Videodisc values from MCI_VD_OFFSET (1024) for modes and media types, then format and status
    /// items from 16385. Device-specific flags start at 65536 so they never clash with the general
    /// flags below it, yet they repeat between commands: MCI_VD_PLAY_REVERSE and
    /// MCI_VD_SEEK_REVERSE are both 65536.
    /// </summary>
    public const UInt16 MCI_VD_MODE_PARK = 1025;
    public const UInt16 MCI_VD_MEDIA_CLV = 1026;
    public const UInt16 MCI_VD_MEDIA_CAV = 1027;
    public const UInt16 MCI_VD_MEDIA_OTHER = 1028;
    public const UInt16 MCI_VD_FORMAT_TRACK = 16385;
    public const UInt32 MCI_VD_PLAY_REVERSE = 65536;
    public const UInt32 MCI_VD_PLAY_FAST = 131072;
    public const UInt32 MCI_VD_PLAY_SPEED = 262144;
    public const UInt32 MCI_VD_PLAY_SCAN = 524288;
    public const UInt32 MCI_VD_PLAY_SLOW = 1048576;
    public const UInt32 MCI_VD_SEEK_REVERSE = 65536;
    public const UInt16 MCI_VD_STATUS_SPEED = 16386;
    public const UInt16 MCI_VD_STATUS_FORWARD = 16387;
    public const UInt16 MCI_VD_STATUS_MEDIA_TYPE = 16388;
    public const UInt16 MCI_VD_STATUS_SIDE = 16389;
    public const UInt16 MCI_VD_STATUS_DISC_SIZE = 16390;
    public const UInt32 MCI_VD_GETDEVCAPS_CLV = 65536;
    public const UInt32 MCI_VD_GETDEVCAPS_CAV = 131072;
    public const UInt32 MCI_VD_SPIN_UP = 65536;
    public const UInt32 MCI_VD_SPIN_DOWN = 131072;
    public const UInt16 MCI_VD_GETDEVCAPS_CAN_REVERSE = 16386;
    public const UInt16 MCI_VD_GETDEVCAPS_FAST_RATE = 16387;
    public const UInt16 MCI_VD_GETDEVCAPS_SLOW_RATE = 16388;
    public const UInt16 MCI_VD_GETDEVCAPS_NORMAL_RATE = 16389;
    public const UInt32 MCI_VD_STEP_FRAMES = 65536;
    public const UInt32 MCI_VD_STEP_REVERSE = 131072;
    public const UInt16 MCI_VD_ESCAPE_STRING = 256;
    /// <summary>
    /// CD audio status item 16385; its answer is MCI_CDA_TRACK_AUDIO (1088, equal to MCI_CD_OFFSET)
    /// or MCI_CDA_TRACK_OTHER.
    /// </summary>
    public const UInt16 MCI_CDA_STATUS_TYPE_TRACK = 16385;
    public const UInt16 MCI_CDA_TRACK_AUDIO = 1088;
    public const UInt16 MCI_CDA_TRACK_OTHER = 1089;
    /// <summary>
    /// Waveform device values from MCI_WAVE_OFFSET (1152). The SET flags from 65536 up each name
    /// one format field of the set block, so changing rate and sample size is 262144 | 2097152 =
    /// 2359296, and the STATUS items 16385 to 16391 read the same fields back.
    /// </summary>
    public const UInt16 MCI_WAVE_PCM = 1152;
    public const UInt16 MCI_WAVE_MAPPER = 1153;
    public const UInt32 MCI_WAVE_OPEN_BUFFER = 65536;
    public const UInt32 MCI_WAVE_SET_FORMATTAG = 65536;
    public const UInt32 MCI_WAVE_SET_CHANNELS = 131072;
    public const UInt32 MCI_WAVE_SET_SAMPLESPERSEC = 262144;
    public const UInt32 MCI_WAVE_SET_AVGBYTESPERSEC = 524288;
    public const UInt32 MCI_WAVE_SET_BLOCKALIGN = 1048576;
    public const UInt32 MCI_WAVE_SET_BITSPERSAMPLE = 2097152;
    public const UInt32 MCI_WAVE_INPUT = 4194304;
    public const UInt32 MCI_WAVE_OUTPUT = 8388608;
    public const UInt16 MCI_WAVE_STATUS_FORMATTAG = 16385;
    public const UInt16 MCI_WAVE_STATUS_CHANNELS = 16386;
    public const UInt16 MCI_WAVE_STATUS_SAMPLESPERSEC = 16387;
    public const UInt16 MCI_WAVE_STATUS_AVGBYTESPERSEC = 16388;
    public const UInt16 MCI_WAVE_STATUS_BLOCKALIGN = 16389;
    public const UInt16 MCI_WAVE_STATUS_BITSPERSAMPLE = 16390;
    public const UInt16 MCI_WAVE_STATUS_LEVEL = 16391;
    public const UInt32 MCI_WAVE_SET_ANYINPUT = 67108864;
    public const UInt32 MCI_WAVE_SET_ANYOUTPUT = 134217728;
    public const UInt16 MCI_WAVE_GETDEVCAPS_INPUTS = 16385;
    public const UInt16 MCI_WAVE_GETDEVCAPS_OUTPUTS = 16386;
    /// <summary>
    /// Sequencer division types from MCI_SEQ_OFFSET (1216), the answers to MCI_SEQ_STATUS_DIVTYPE.
    /// </summary>
    public const UInt16 MCI_SEQ_DIV_PPQN = 1216;
    public const UInt16 MCI_SEQ_DIV_SMPTE_24 = 1217;
    public const UInt16 MCI_SEQ_DIV_SMPTE_25 = 1218;
    public const UInt16 MCI_SEQ_DIV_SMPTE_30DROP = 1219;
    public const UInt16 MCI_SEQ_DIV_SMPTE_30 = 1220;
    /// <summary>
    /// Sequencer synchronisation and port values; MCI_SEQ_MAPPER (65535) and MCI_SEQ_NONE (65533)
    /// sit at the top of the 16-bit range, clear of ordinary port indices.
    /// </summary>
    public const UInt16 MCI_SEQ_FORMAT_SONGPTR = 16385;
    public const UInt16 MCI_SEQ_FILE = 16386;
    public const UInt16 MCI_SEQ_MIDI = 16387;
    public const UInt16 MCI_SEQ_SMPTE = 16388;
    public const UInt16 MCI_SEQ_NONE = 65533;
    public const UInt16 MCI_SEQ_MAPPER = 65535;
    /// <summary>
    /// Sequencer status items from 16386 and set flags from 65536; MCI_SEQ_SET_OFFSET jumps to
    /// 16777216 instead of continuing at 1048576.
    /// </summary>
    public const UInt16 MCI_SEQ_STATUS_TEMPO = 16386;
    public const UInt16 MCI_SEQ_STATUS_PORT = 16387;
    public const UInt16 MCI_SEQ_STATUS_SLAVE = 16391;
    public const UInt16 MCI_SEQ_STATUS_MASTER = 16392;
    public const UInt16 MCI_SEQ_STATUS_OFFSET = 16393;
    public const UInt16 MCI_SEQ_STATUS_DIVTYPE = 16394;
    public const UInt16 MCI_SEQ_STATUS_NAME = 16395;
    public const UInt16 MCI_SEQ_STATUS_COPYRIGHT = 16396;
    public const UInt32 MCI_SEQ_SET_TEMPO = 65536;
    public const UInt32 MCI_SEQ_SET_PORT = 131072;
    public const UInt32 MCI_SEQ_SET_SLAVE = 262144;
    public const UInt32 MCI_SEQ_SET_MASTER = 524288;
    public const UInt32 MCI_SEQ_SET_OFFSET = 16777216;
    /// <summary>
    /// Animation device flags: OPEN_WS and OPEN_PARENT supply a window style and parent for the
    /// display window, the PLAY and STEP flags choose direction and speed, and the STATUS and
    /// GETDEVCAPS items start at 16385.
    /// </summary>
    public const UInt32 MCI_ANIM_OPEN_WS = 65536;
    public const UInt32 MCI_ANIM_OPEN_PARENT = 131072;
    public const UInt32 MCI_ANIM_OPEN_NOSTATIC = 262144;
    public const UInt32 MCI_ANIM_PLAY_SPEED = 65536;
    public const UInt32 MCI_ANIM_PLAY_REVERSE = 131072;
    public const UInt32 MCI_ANIM_PLAY_FAST = 262144;
    public const UInt32 MCI_ANIM_PLAY_SLOW = 524288;
    public const UInt32 MCI_ANIM_PLAY_SCAN = 1048576;
    public const UInt32 MCI_ANIM_STEP_REVERSE = 65536;
    public const UInt32 MCI_ANIM_STEP_FRAMES = 131072;
    public const UInt16 MCI_ANIM_STATUS_SPEED = 16385;
    public const UInt16 MCI_ANIM_STATUS_FORWARD = 16386;
    public const UInt16 MCI_ANIM_STATUS_HWND = 16387;
    public const UInt16 MCI_ANIM_STATUS_HPAL = 16388;
    public const UInt16 MCI_ANIM_STATUS_STRETCH = 16389;
    public const UInt32 MCI_ANIM_INFO_TEXT = 65536;
    public const UInt16 MCI_ANIM_GETDEVCAPS_CAN_REVERSE = 16385;
    public const UInt16 MCI_ANIM_GETDEVCAPS_FAST_RATE = 16386;
    public const UInt16 MCI_ANIM_GETDEVCAPS_SLOW_RATE = 16387;
    public const UInt16 MCI_ANIM_GETDEVCAPS_NORMAL_RATE = 16388;
    public const UInt16 MCI_ANIM_GETDEVCAPS_PALETTES = 16390;
    public const UInt16 MCI_ANIM_GETDEVCAPS_CAN_STRETCH = 16391;
    public const UInt16 MCI_ANIM_GETDEVCAPS_MAX_WINDOWS = 16392;
    /// <summary>
    /// Realize, window, rectangle, put and where flags for the animation device. MCI_ANIM_RECT
    /// marks the rectangle field of tagMCI_ANIM_RECT_PARMS as filled, and PUT or WHERE with SOURCE
    /// or DESTINATION choose which rectangle; MCI_ANIM_WINDOW_DEFAULT (0) as the window handle
    /// returns display to the default window.
    /// </summary>
    public const UInt32 MCI_ANIM_REALIZE_NORM = 65536;
    public const UInt32 MCI_ANIM_REALIZE_BKGD = 131072;
    public const UInt32 MCI_ANIM_WINDOW_HWND = 65536;
    public const UInt32 MCI_ANIM_WINDOW_STATE = 262144;
    public const UInt32 MCI_ANIM_WINDOW_TEXT = 524288;
    public const UInt32 MCI_ANIM_WINDOW_ENABLE_STRETCH = 1048576;
    public const UInt32 MCI_ANIM_WINDOW_DISABLE_STRETCH = 2097152;
    public const byte MCI_ANIM_WINDOW_DEFAULT = 0;
    public const UInt32 MCI_ANIM_RECT = 65536;
    public const UInt32 MCI_ANIM_PUT_SOURCE = 131072;
    public const UInt32 MCI_ANIM_PUT_DESTINATION = 262144;
    public const UInt32 MCI_ANIM_WHERE_SOURCE = 131072;
    public const UInt32 MCI_ANIM_WHERE_DESTINATION = 262144;
    public const UInt32 MCI_ANIM_UPDATE_HDC = 131072;
    /// <summary>
    /// Overlay flags share the animation device's values for open, window, rect, put and where,
    /// adding FRAME and VIDEO rectangles; status item numbers differ, e.g. MCI_OVLY_STATUS_HWND
    /// 16385 against MCI_ANIM_STATUS_HWND 16387.
    /// </summary>
    public const UInt32 MCI_OVLY_OPEN_WS = 65536;
    public const UInt32 MCI_OVLY_OPEN_PARENT = 131072;
    public const UInt16 MCI_OVLY_STATUS_HWND = 16385;
    public const UInt16 MCI_OVLY_STATUS_STRETCH = 16386;
    public const UInt32 MCI_OVLY_INFO_TEXT = 65536;
    public const UInt16 MCI_OVLY_GETDEVCAPS_CAN_STRETCH = 16385;
    public const UInt16 MCI_OVLY_GETDEVCAPS_CAN_FREEZE = 16386;
    public const UInt16 MCI_OVLY_GETDEVCAPS_MAX_WINDOWS = 16387;
    public const UInt32 MCI_OVLY_WINDOW_HWND = 65536;
    public const UInt32 MCI_OVLY_WINDOW_STATE = 262144;
    public const UInt32 MCI_OVLY_WINDOW_TEXT = 524288;
    public const UInt32 MCI_OVLY_WINDOW_ENABLE_STRETCH = 1048576;
    public const UInt32 MCI_OVLY_WINDOW_DISABLE_STRETCH = 2097152;
    public const byte MCI_OVLY_WINDOW_DEFAULT = 0;
    public const UInt32 MCI_OVLY_RECT = 65536;
    public const UInt32 MCI_OVLY_PUT_SOURCE = 131072;
    public const UInt32 MCI_OVLY_PUT_DESTINATION = 262144;
    public const UInt32 MCI_OVLY_PUT_FRAME = 524288;
    public const UInt32 MCI_OVLY_PUT_VIDEO = 1048576;
    public const UInt32 MCI_OVLY_WHERE_SOURCE = 131072;
    public const UInt32 MCI_OVLY_WHERE_DESTINATION = 262144;
    public const UInt32 MCI_OVLY_WHERE_FRAME = 524288;
    public const UInt32 MCI_OVLY_WHERE_VIDEO = 1048576;
    /// <summary>
    /// GDI escape numbers and SC_SCREENSAVE, a WM_SYSCOMMAND id, kept beside the multimedia values.
    /// </summary>
    public const byte NEWTRANSPARENT = 3;
    public const byte QUERYROPSUPPORT = 40;
    public const byte SELECTDIB = 41;
    public const UInt16 SC_SCREENSAVE = 61760;

    /// <summary>
    /// Reads the minutes of an MSF position, which mci_Make_MSF stores in the lowest byte; casting
    /// through ushort and then byte keeps only bits 0 to 7. For 661763 (3 minutes, 25 seconds, 10
    /// frames) this gives 3.
    /// </summary>
    public static byte mci_MSF_Minute(int msf)
    {
      return (byte)(ushort)msf;
    }

    /// <summary>
    /// Seconds sit in bits 8 to 15, the high byte of the low word that HiByte is handed after the
    /// ushort cast drops the frames byte; 661763 yields 25.
    /// </summary>
    public static byte mci_MSF_Second(int msf)
    {
      return Elrevia.Vcl.Windows.Unit.HiByte((ushort)msf);
    }

    /// <summary>
    /// Frames sit in bits 16 to 23, the low byte of the word that HiWord returns; the byte cast
    /// drops bits 24 to 31, which MSF leaves zero. 661763 yields 10.
    /// </summary>
    public static byte mci_MSF_Frame(int msf)
    {
      return (byte)Elrevia.Vcl.Windows.Unit.HiWord((uint)msf);
    }

    /// <summary>
    /// Packs one byte per field with minutes lowest: 3, 25 and 10 become 3 + 25 * 256 + 10 * 65536
    /// = 661763. Bits 24 to 31 stay zero, and because each argument is a byte no field can exceed
    /// 255.
    /// </summary>
    public static int mci_Make_MSF(byte m, byte s, byte f)
    {
      return (int)m | (int)s << 8 | (int)f << 16;
    }

    /// <summary>
    /// TMSF puts a track byte below the MSF fields, so each getter reads one byte higher than its
    /// MSF counterpart. For 85852418 (track 2, 1 minute, 30 seconds, 5 frames) bits 0 to 7 give the
    /// track 2.
    /// </summary>
    public static byte mci_TMSF_Track(int tmsf)
    {
      return (byte)(ushort)tmsf;
    }

    /// <summary>
    /// Minutes in bits 8 to 15; 85852418 gives 1.
    /// </summary>
    public static byte mci_TMSF_Minute(int tmsf)
    {
      return Elrevia.Vcl.Windows.Unit.HiByte((ushort)tmsf);
    }

    /// <summary>
    /// Seconds in bits 16 to 23, the low byte of the high word; 85852418 gives 30.
    /// </summary>
    public static byte mci_TMSF_Second(int tmsf)
    {
      return (byte)Elrevia.Vcl.Windows.Unit.HiWord((uint)tmsf);
    }

    /// <summary>
    /// Frames in bits 24 to 31, the high byte of the high word; 85852418 gives 5. The uint cast
    /// keeps this right when a frame value of 128 or more has made the packed int negative.
    /// </summary>
    public static byte mci_TMSF_Frame(int tmsf)
    {
      return Elrevia.Vcl.Windows.Unit.HiByte(Elrevia.Vcl.Windows.Unit.HiWord((uint)tmsf));
    }

    /// <summary>
    /// Packs track, minutes, seconds and frames from the low byte upward: 2 + 1 * 256 + 30 * 65536
    /// + 5 * 16777216 = 85852418. A frame byte of 128 or more lands in the sign bit, so the result
    /// is negative but still decodes to the same four bytes.
    /// </summary>
    public static int mci_Make_TMSF(byte t, byte m, byte s, byte f)
    {
      return (int)t | (int)m << 8 | (int)s << 16 | (int)f << 24;
    }

    /// <summary>
    /// HMS uses the MSF layout with hours in place of minutes, hours in bits 0 to 7; for 197121 (1
    /// hour, 2 minutes, 3 seconds) this gives 1.
    /// </summary>
    public static byte mci_HMS_Hour(int hms)
    {
      return (byte)(ushort)hms;
    }

    /// <summary>
    /// Minutes in bits 8 to 15; 197121 gives 2.
    /// </summary>
    public static byte mci_HMS_Minute(int hms)
    {
      return Elrevia.Vcl.Windows.Unit.HiByte((ushort)hms);
    }

    /// <summary>
    /// Seconds in bits 16 to 23; 197121 gives 3.
    /// </summary>
    public static byte mci_HMS_Second(int hms)
    {
      return (byte)Elrevia.Vcl.Windows.Unit.HiWord((uint)hms);
    }

    /// <summary>
    /// Packs hours, minutes and seconds into the three low bytes: 1 + 2 * 256 + 3 * 65536 = 197121,
    /// leaving the top byte zero.
    /// </summary>
    public static int mci_Make_HMS(byte h, byte m, byte s)
    {
      return (int)h | (int)m << 8 | (int)s << 16;
    }

    /// <summary>
    /// CharSet has no effect on imports like this one that pass no strings or character records; it
    /// only matters for the name and text calls below.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mmsystemGetVersion();
    /// <summary>
    /// Count of auxiliary devices; valid ids for auxGetDevCaps, auxGetVolume and auxSetVolume run
    /// from 0 to this count minus 1, with AUX_MAPPER as the extra all-ones id.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 auxGetNumDevs();
    /// <summary>
    /// The unsuffixed entry point with CharSet.Auto lets the runtime bind the A or W export, the W
    /// one on Windows NT-based systems, so tagAUXCAPS has to lay out its name in that same
    /// character width; uSize should be the marshalled size of that record.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "auxGetDevCaps", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 auxGetDevCaps(UInt32 uDeviceID, [Out] out tagAUXCAPS lpCaps, UInt32 uSize);
    /// <summary>
    /// Explicit ANSI and Unicode forms, each paired with the record whose name field has that
    /// character width: tagAUXCAPSA with the A export and tagAUXCAPSW with the W one.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "auxGetDevCapsA", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 auxGetDevCapsA(UInt32 uDeviceID, [Out] out tagAUXCAPSA lpCaps, UInt32 uSize);
    [DllImport("winmm.dll", EntryPoint = "auxGetDevCapsW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern UInt32 auxGetDevCapsW(UInt32 uDeviceID, [Out] out tagAUXCAPSW lpCaps, UInt32 uSize);
    /// <summary>
    /// Volume packs the left channel in the low word and the right in the high word, 0 to 65535
    /// each; a device without AUXCAPS_LRVOLUME uses only the low word. Left at full and right at
    /// half is 65535 + 32767 * 65536 = 2147483647.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 auxGetVolume(UInt32 uDeviceID, [Out] out UInt32 lpdwVolume);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 auxSetVolume(UInt32 uDeviceID, UInt32 dwVolume);
    /// <summary>
    /// Sends a driver-defined message straight to an auxiliary device; the meaning of dw1 and dw2
    /// depends on the message.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 auxOutMessage(UInt32 uDeviceID, UInt32 uMessage, UInt32 dw1, UInt32 dw2);
    /// <summary>
    /// Opens an installable driver by name and section and returns a driver handle, zero on
    /// failure; that handle goes to SendDriverMessage and the module-handle lookups and ends with
    /// CloseDriver, whose two parameters are passed on to the driver's close message.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern Int32 OpenDriver(string szDriverName, string szSectionName, Int32 lParam2);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern Int32 CloseDriver(Int32 hDriver, Int32 lParam1, Int32 lParam2);
    /// <summary>
    /// Returns the module handle of the library that implements an open driver handle.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    [return: HMODULE]
    public static extern Int32 DrvGetModuleHandle(Int32 hDriver);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    [return: HMODULE]
    public static extern Int32 GetDriverModuleHandle(Int32 hDriver);
    /// <summary>
    /// With a string the sound names a file or system alias; the IntPtr overload that follows
    /// exists so IntPtr.Zero, which stops the sound currently playing, or a pointer to a sound
    /// image in memory used with SND_MEMORY, can be passed. CharSet.Auto picks the A or W export as
    /// for the capability calls.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "sndPlaySound", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern LongBool sndPlaySound(string lpszSoundName, UInt32 uFlags);
    [DllImport("winmm.dll", EntryPoint = "sndPlaySound", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern LongBool sndPlaySound(IntPtr lpszSoundName, UInt32 uFlags);
    /// <summary>
    /// Fixed-width forms; the string is marshalled to ANSI or UTF-16 to match the export.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "sndPlaySoundA", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern LongBool sndPlaySoundA(string lpszSoundName, UInt32 uFlags);
    [DllImport("winmm.dll", EntryPoint = "sndPlaySoundW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern LongBool sndPlaySoundW(string lpszSoundName, UInt32 uFlags);
    /// <summary>
    /// hmod is only read with SND_RESOURCE, where it names the module holding the sound resource,
    /// and 0 is passed otherwise. The LongBool result is false when the sound could not be played.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "PlaySound", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern LongBool PlaySound(string pszSound, [HMODULE] Int32 hmod, UInt32 fdwSound);
    [DllImport("winmm.dll", EntryPoint = "PlaySoundA", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern LongBool PlaySoundA(string pszSound, [HMODULE] Int32 hmod, UInt32 fdwSound);
    [DllImport("winmm.dll", EntryPoint = "PlaySoundW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern LongBool PlaySoundW(string pszSound, [HMODULE] Int32 hmod, UInt32 fdwSound);
    /// <summary>
    /// Delivers a message and two parameters to a driver handle from OpenDriver and returns the
    /// driver's answer; DRV_USER and above are free for driver-defined messages.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern Int32 SendDriverMessage(Int32 hDriver, UInt32 message, Int32 lParam1, Int32 lParam2);
    /// <summary>
    /// Number of wave output devices; ids 0 to count minus 1 are valid for waveOutGetDevCaps and
    /// waveOutOpen, and WAVE_MAPPER is accepted besides them.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveOutGetNumDevs();
    /// <summary>
    /// Fills the capability record for a device id with its product name, the WAVE_FORMAT_ format
    /// bits and the WAVECAPS_ support bits.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "waveOutGetDevCapsA", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveOutGetDevCapsA(UInt32 uDeviceID, [Out] out tagWAVEOUTCAPSA lpCaps, UInt32 uSize);
    [DllImport("winmm.dll", EntryPoint = "waveOutGetDevCapsW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern UInt32 waveOutGetDevCapsW(UInt32 uDeviceID, [Out] out tagWAVEOUTCAPSW lpCaps, UInt32 uSize);
    /// <summary>
    /// hwo may be an open handle or a device id; the packed left and right layout is the same as
    /// for auxGetVolume.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveOutGetVolume(Int32 hwo, [Out] out UInt32 lpdwVolume);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveOutSetVolume(Int32 hwo, UInt32 dwVolume);
    /// <summary>
    /// Turns a result code into text in lpText; capacity and uSize should both be MAXERRORLENGTH,
    /// since uSize tells native code how much it may write.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "waveOutGetErrorTextA", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveOutGetErrorTextA(UInt32 mmrError, StringBuilder lpText, UInt32 uSize);
    [DllImport("winmm.dll", EntryPoint = "waveOutGetErrorTextW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern UInt32 waveOutGetErrorTextW(UInt32 mmrError, StringBuilder lpText, UInt32 uSize);
    /// <summary>
    /// Opens a device for the given format. dwFlags carries the CALLBACK_ kind that says how
    /// dwCallback is read, a window handle with CALLBACK_WINDOW or an event handle with
    /// CALLBACK_EVENT. On success lphWaveOut receives the handle every later waveOut call takes; on
    /// failure the result says why, for example WAVERR_BADFORMAT.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveOutOpen([Out] out Int32 lphWaveOut, UInt32 uDeviceID, [In] ref tWAVEFORMATEX lpFormat, UInt32 dwCallback, UInt32 dwInstance, UInt32 dwFlags);
    /// <summary>
    /// Same entry point with the handle argument as a raw pointer, for IntPtr.Zero together with
    /// WAVE_FORMAT_QUERY; the format record must still be fully filled in.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "waveOutOpen", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveOutOpen(IntPtr lphWaveOut, UInt32 uDeviceID, [In] ref tWAVEFORMATEX lpFormat, UInt32 dwCallback, UInt32 dwInstance, UInt32 dwFlags);
    /// <summary>
    /// Fails with WAVERR_STILLPLAYING while buffers are queued, so waveOutReset comes first to
    /// return them and each prepared header is unprepared before closing.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveOutClose(Int32 hWaveOut);
    /// <summary>
    /// Called once on a header whose data pointer and length are set, before waveOutWrite; it sets
    /// WHDR_PREPARED. The data buffer has to stay at the same address from here until
    /// waveOutUnprepareHeader, which a managed array only does while pinned.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveOutPrepareHeader(Int32 hWaveOut, ref wavehdr_tag lpWaveOutHdr, UInt32 uSize);
    /// <summary>
    /// Undoes prepare once WHDR_DONE is set; while the header is still queued it returns
    /// WAVERR_STILLPLAYING and leaves it in place.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveOutUnprepareHeader(Int32 hWaveOut, ref wavehdr_tag lpWaveOutHdr, UInt32 uSize);
    /// <summary>
    /// Queues a prepared header and returns at once; completion is signalled by WHDR_DONE and by
    /// WOM_DONE through the open's callback, and buffers play in the order written.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveOutWrite(Int32 hWaveOut, [In] ref wavehdr_tag lpWaveOutHdr, UInt32 uSize);
    /// <summary>
    /// Pause holds playback, waveOutRestart resumes it, and waveOutReset stops it, sets the
    /// position back to zero and marks every queued header done so each can be unprepared.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveOutPause(Int32 hWaveOut);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveOutRestart(Int32 hWaveOut);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveOutReset(Int32 hWaveOut);
    /// <summary>
    /// Ends a loop marked with WHDR_BEGINLOOP and WHDR_ENDLOOP; playback goes on to the buffer
    /// after the loop once the current pass finishes.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveOutBreakLoop(Int32 hWaveOut);
    /// <summary>
    /// The type field of lpInfo is set to a TIME_ format before the call and read back afterwards,
    /// since the device may answer in another format; uSize is the size of mmtime_tag.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveOutGetPosition(Int32 hWaveOut, ref mmtime_tag lpInfo, UInt32 uSize);
    /// <summary>
    /// Pitch and playback rate are fixed-point multipliers with the whole part in the high word and
    /// the fraction in the low word, so 65536 means unchanged and 98304 means 1.5; they only work
    /// on devices reporting WAVECAPS_PITCH or WAVECAPS_PLAYBACKRATE.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveOutGetPitch(Int32 hWaveOut, [Out] out UInt32 lpdwPitch);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveOutSetPitch(Int32 hWaveOut, UInt32 dwPitch);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveOutGetPlaybackRate(Int32 hWaveOut, [Out] out UInt32 lpdwRate);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveOutSetPlaybackRate(Int32 hWaveOut, UInt32 dwRate);
    /// <summary>
    /// Maps an open handle back to its device id, for example after opening through WAVE_MAPPER.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveOutGetID(Int32 hWaveOut, [Out] out UInt32 lpuDeviceID);
    /// <summary>
    /// Passes a driver-specific message to the device behind a handle.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern Int32 waveOutMessage(Int32 hWaveOut, UInt32 uMessage, UInt32 dw1, UInt32 dw2);
    /// <summary>
    /// Input devices are counted and described separately from output ones; ids 0 to count minus 1
    /// apply to the waveIn calls below.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveInGetNumDevs();
    [DllImport("winmm.dll", EntryPoint = "waveInGetDevCapsA", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveInGetDevCapsA(Int32 hwo, [Out] out tagWAVEINCAPSA lpCaps, UInt32 uSize);
    [DllImport("winmm.dll", EntryPoint = "waveInGetDevCapsW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern UInt32 waveInGetDevCapsW(Int32 hwo, [Out] out tagWAVEINCAPSW lpCaps, UInt32 uSize);
    /// <summary>
    /// Same buffer rule as the output error text: builder capacity and uSize both MAXERRORLENGTH.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "waveInGetErrorTextA", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveInGetErrorTextA(UInt32 mmrError, StringBuilder lpText, UInt32 uSize);
    [DllImport("winmm.dll", EntryPoint = "waveInGetErrorTextW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern UInt32 waveInGetErrorTextW(UInt32 mmrError, StringBuilder lpText, UInt32 uSize);
    /// <summary>
    /// Opens an input device for the given format under the same callback rules as waveOutOpen;
    /// recording does not begin until waveInStart.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveInOpen([Out] out Int32 lphWaveIn, UInt32 uDeviceID, [In] ref tWAVEFORMATEX lpFormatEx, UInt32 dwCallback, UInt32 dwInstance, UInt32 dwFlags);
    /// <summary>
    /// Raw-pointer form for WAVE_FORMAT_QUERY, where IntPtr.Zero replaces the handle.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "waveInOpen", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveInOpen(IntPtr lphWaveIn, UInt32 uDeviceID, [In] ref tWAVEFORMATEX lpFormatEx, UInt32 dwCallback, UInt32 dwInstance, UInt32 dwFlags);
    /// <summary>
    /// Fails with WAVERR_STILLPLAYING while buffers are queued; waveInReset and unpreparing each
    /// header come first.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveInClose(Int32 hWaveIn);
    /// <summary>
    /// Each empty buffer is prepared here and then handed over with waveInAddBuffer; as for output,
    /// its address must not change until waveInUnprepareHeader.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveInPrepareHeader(Int32 hWaveIn, ref wavehdr_tag lpWaveInHdr, UInt32 uSize);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveInUnprepareHeader(Int32 hWaveIn, ref wavehdr_tag lpWaveInHdr, UInt32 uSize);
    /// <summary>
    /// Queues an empty prepared buffer; when filled it comes back with WHDR_DONE set, its
    /// recorded-byte count updated and WIM_DATA sent. Input that arrives while no buffer is queued
    /// is lost.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveInAddBuffer(Int32 hWaveIn, ref wavehdr_tag lpWaveInHdr, UInt32 uSize);
    /// <summary>
    /// Start begins filling queued buffers; waveInStop halts and returns the current, possibly
    /// partial, buffer; waveInReset also returns every queued buffer and sets the position back to
    /// zero.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveInStart(Int32 hWaveIn);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveInStop(Int32 hWaveIn);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveInReset(Int32 hWaveIn);
    /// <summary>
    /// Same TIME_ format negotiation as waveOutGetPosition.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveInGetPosition(Int32 hWaveIn, ref mmtime_tag lpInfo, UInt32 uSize);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveInGetID(Int32 hWaveIn, [Out] out UInt32 lpuDeviceID);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 waveInMessage(Int32 hWaveIn, UInt32 uMessage, UInt32 dw1, UInt32 dw2);
    /// <summary>
    /// Number of MIDI output devices; ids 0 to count minus 1 or MIDI_MAPPER are accepted by
    /// midiOutOpen and midiStreamOpen.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiOutGetNumDevs();
    /// <summary>
    /// Opens a stream on the device whose id is behind puDeviceID; cMidi is the number of ids
    /// there, 1 for a single device. The stream starts paused, so midiStreamRestart must follow
    /// before buffers queued with midiStreamOut play.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiStreamOpen([Out] out Int32 phms, [In] ref UInt32 puDeviceID, UInt32 cMidi, UInt32 dwCallback, UInt32 dwInstance, UInt32 fdwOpen);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiStreamClose(Int32 hms);
    /// <summary>
    /// Reads the stream position into lpmmt, whose size goes in cbmmt.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiStreamPosition(Int32 hms, [Out] out mmtime_tag lpmmt, UInt32 cbmmt);
    /// <summary>
    /// Queues a buffer of stream events that was prepared with midiOutPrepareHeader on the stream
    /// handle; completion sets MHDR_DONE and sends MOM_DONE.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiStreamOut(Int32 hms, [In] ref midihdr_tag pmh, UInt32 cbmh);
    /// <summary>
    /// The two overloads differ only in the record; dwProperty must name the property that matches
    /// it and include MIDIPROP_GET to read, or nothing extra to set.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiStreamProperty(Int32 hms, ref midiproptimediv_tag lppropdata, UInt32 dwProperty);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiStreamProperty(Int32 hms, ref midiproptempo_tag lppropdata, UInt32 dwProperty);
    /// <summary>
    /// Pause keeps the position, midiStreamRestart resumes from it, and midiStreamStop returns
    /// every queued buffer and resets the position.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiStreamPause(Int32 hms);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiStreamRestart(Int32 hms);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiStreamStop(Int32 hms);
    /// <summary>
    /// Routes an input handle's incoming messages to an output handle; pReserved must be
    /// IntPtr.Zero, and midiDisconnect removes the route.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiConnect(Int32 hmi, Int32 hmo, IntPtr pReserved);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiDisconnect(Int32 hmi, Int32 hmo, IntPtr pReserved);
    /// <summary>
    /// Auto, A and W forms as for the other capability calls; the record reports the MOD_
    /// technology and the MIDICAPS_ support bits.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "midiOutGetDevCaps", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 midiOutGetDevCaps(UInt32 uDeviceID, [Out] out tagMIDIOUTCAPS lpCaps, UInt32 uSize);
    [DllImport("winmm.dll", EntryPoint = "midiOutGetDevCapsA", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiOutGetDevCapsA(UInt32 uDeviceID, [Out] out tagMIDIOUTCAPSA lpCaps, UInt32 uSize);
    [DllImport("winmm.dll", EntryPoint = "midiOutGetDevCapsW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern UInt32 midiOutGetDevCapsW(UInt32 uDeviceID, [Out] out tagMIDIOUTCAPSW lpCaps, UInt32 uSize);
    /// <summary>
    /// Packed left and right volume as for auxGetVolume; only the low word counts unless
    /// MIDICAPS_LRVOLUME is reported.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiOutGetVolume(Int32 hmo, [Out] out UInt32 lpdwVolume);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiOutSetVolume(Int32 hmo, UInt32 dwVolume);
    /// <summary>
    /// Error text in pszText, with capacity and uSize both MAXERRORLENGTH.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "midiOutGetErrorText", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 midiOutGetErrorText(UInt32 mmrError, StringBuilder pszText, UInt32 uSize);
    [DllImport("winmm.dll", EntryPoint = "midiOutGetErrorTextA", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiOutGetErrorTextA(UInt32 mmrError, StringBuilder pszText, UInt32 uSize);
    [DllImport("winmm.dll", EntryPoint = "midiOutGetErrorTextW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern UInt32 midiOutGetErrorTextW(UInt32 mmrError, StringBuilder pszText, UInt32 uSize);
    /// <summary>
    /// dwFlags carries the CALLBACK_ kind as in waveOutOpen; the resulting handle is what every
    /// midiOut call below takes.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "midiOutOpen", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiOutOpen([In] ref Int32 lphMidiOut, UInt32 uDeviceID, UInt32 dwCallback, UInt32 dwInstance, UInt32 dwFlags);
    /// <summary>
    /// Fails with MIDIERR_STILLPLAYING while long-message buffers are queued, so midiOutReset comes
    /// first.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiOutClose(Int32 hMidiOut);
    /// <summary>
    /// Long-message and stream buffers are prepared before midiOutLongMsg or midiStreamOut and
    /// unprepared after MHDR_DONE, mirroring the wave header cycle.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiOutPrepareHeader(Int32 hMidiOut, ref midihdr_tag lpMidiOutHdr, UInt32 uSize);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiOutUnprepareHeader(Int32 hMidiOut, ref midihdr_tag lpMidiOutHdr, UInt32 uSize);
    /// <summary>
    /// Sends one short message packed into dwMsg with the status byte lowest and up to two data
    /// bytes above it: note-on 0x90 for key 60 at velocity 100 is 144 + 60 * 256 + 100 * 65536 =
    /// 6569104.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiOutShortMsg(Int32 hMidiOut, UInt32 dwMsg);
    /// <summary>
    /// Sends a prepared buffer, such as a system-exclusive message, and returns before it is sent;
    /// MHDR_DONE and MOM_DONE mark completion.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiOutLongMsg(Int32 hMidiOut, [In] ref midihdr_tag lpMidiOutHdr, UInt32 uSize);
    /// <summary>
    /// Turns off notes on all channels and returns pending long-message buffers marked done.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiOutReset(Int32 hMidiOut);
    /// <summary>
    /// uBank selects the bank for the patch array and uPatch the drum patch for the key array; each
    /// array holds MIDIPATCHSIZE entries, each a bit mask of channels, and uFlags is one
    /// MIDI_CACHE_ value.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiOutCachePatches(Int32 hMidiOut, UInt32 uBank, [In] UInt16[] lpwPatchArray, UInt32 uFlags);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiOutCacheDrumPatches(Int32 hMidiOut, UInt32 uPatch, [In] UInt16[] lpwKeyArray, UInt32 uFlags);
    /// <summary>
    /// Device id behind an open handle, for example one opened through MIDI_MAPPER.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiOutGetID(Int32 hMidiOut, [Out] out UInt32 lpuDeviceID);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiOutMessage(Int32 hMidiOut, UInt32 uMessage, UInt32 dw1, UInt32 dw2);
    /// <summary>
    /// MIDI input device count; ids 0 to count minus 1 apply to midiInGetDevCaps and midiInOpen.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiInGetNumDevs();
    /// <summary>
    /// A and W capability forms; the Auto form is declared further down beside waveInGetDevCaps.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "midiInGetDevCapsA", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiInGetDevCapsA(UInt32 DeviceID, [Out] out tagMIDIINCAPSA lpCaps, UInt32 uSize);
    [DllImport("winmm.dll", EntryPoint = "midiInGetDevCapsW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern UInt32 midiInGetDevCapsW(UInt32 DeviceID, [Out] out tagMIDIINCAPSW lpCaps, UInt32 uSize);
    /// <summary>
    /// Error text forms with the same MAXERRORLENGTH buffer rule as for output.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "midiInGetErrorText", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 midiInGetErrorText(UInt32 mmrError, StringBuilder pszText, UInt32 uSize);
    [DllImport("winmm.dll", EntryPoint = "midiInGetErrorTextA", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiInGetErrorTextA(UInt32 mmrError, StringBuilder pszText, UInt32 uSize);
    [DllImport("winmm.dll", EntryPoint = "midiInGetErrorTextW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern UInt32 midiInGetErrorTextW(UInt32 mmrError, StringBuilder pszText, UInt32 uSize);
    /// <summary>
    /// Opens an input device with a CALLBACK_ kind, optionally ORed with MIDI_IO_STATUS; nothing is
    /// received until midiInStart.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiInOpen([Out] out Int32 lphMidiIn, UInt32 uDeviceID, UInt32 dwCallback, UInt32 dwInstance, UInt32 dwFlags);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiInClose(Int32 hMidiIn);
    /// <summary>
    /// Buffers for system-exclusive input are prepared here, queued with midiInAddBuffer, and come
    /// back through MIM_LONGDATA with MHDR_DONE set.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiInPrepareHeader(Int32 hMidiIn, ref midihdr_tag lpMidiInHdr, UInt32 uSize);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiInUnprepareHeader(Int32 hMidiIn, ref midihdr_tag lpMidiInHdr, UInt32 uSize);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiInAddBuffer(Int32 hMidiIn, [In] ref midihdr_tag lpMidiInHdr, UInt32 uSize);
    /// <summary>
    /// Start begins input and resets the time stamp to zero; midiInStop halts it; midiInReset also
    /// returns every queued buffer.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiInStart(Int32 hMidiIn);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiInStop(Int32 hMidiIn);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiInReset(Int32 hMidiIn);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiInGetID(Int32 hMidiIn, [Out] out UInt32 lpuDeviceID);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 midiInMessage(Int32 hMidiIn, UInt32 uMessage, UInt32 dw1, UInt32 dw2);
    /// <summary>
    /// Fills lpTime with the system time in milliseconds.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 timeGetSystemTime([Out] out mmtime_tag lpTime, UInt16 uSize);
    /// <summary>
    /// Starts a one-shot or periodic timer of uDelay milliseconds at resolution uResolution and
    /// returns its id, 0 on failure. lpFunction is marshalled to a native function pointer, so the
    /// managed delegate must stay referenced until timeKillEvent for that id has returned, or the
    /// garbage collector may free it while the timer can still call it; dwUser is passed back to
    /// each call.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 timeSetEvent(UInt32 uDelay, UInt32 uResolution, TFNTimeCallBack lpFunction, UInt32 dwUser, UInt32 uFlags);
    /// <summary>
    /// Cancels a timer by the id from timeSetEvent; a periodic timer keeps firing until this is
    /// called.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 timeKillEvent(UInt32 uTimerID);
    /// <summary>
    /// Reports the smallest and largest period in milliseconds that timeBeginPeriod accepts.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 timeGetDevCaps([Out] out timecaps_tag lpTimeCaps, UInt32 uSize);
    /// <summary>
    /// Requests a finer timer resolution in milliseconds; every call has to be matched by
    /// timeEndPeriod with the same value, or the raised resolution stays in force.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 timeBeginPeriod(UInt32 uPeriod);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 timeEndPeriod(UInt32 uPeriod);
    /// <summary>
    /// Milliseconds since system start as UInt32, wrapping to 0 after 4294967296 ms, about 49.7
    /// days. Elapsed time is taken with unchecked unsigned subtraction: from 4294967000 to 200 it
    /// is 200 - 4294967000 wrapped, which is 496 ms.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 timeGetTime();
    /// <summary>
    /// Fills tagJOYCAPS with axis ranges, button count and JOYCAPS_ bits; Auto, A and W forms as
    /// for the other capability calls.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "joyGetDevCaps", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 joyGetDevCaps(UInt32 uJoyID, [Out] out tagJOYCAPS lpCaps, UInt32 uSize);
    [DllImport("winmm.dll", EntryPoint = "joyGetDevCapsA", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 joyGetDevCapsA(UInt32 uJoyID, [Out] out tagJOYCAPSA lpCaps, UInt32 uSize);
    [DllImport("winmm.dll", EntryPoint = "joyGetDevCapsW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern UInt32 joyGetDevCapsW(UInt32 uJoyID, [Out] out tagJOYCAPSW lpCaps, UInt32 uSize);
    /// <summary>
    /// Number of joysticks the driver supports, not the number plugged in; each id is probed with
    /// joyGetPos or joyGetPosEx and skipped when it returns JOYERR_UNPLUGGED.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 joyGetNumDevs();
    /// <summary>
    /// Reads the position and the four-button state into joyinfo_tag.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 joyGetPos(UInt32 uJoyID, [Out] out joyinfo_tag lpInfo);
    /// <summary>
    /// lpInfo goes by reference because its size field and JOY_RETURN flags must be set before the
    /// call; the driver then fills only the fields those flags request.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 joyGetPosEx(UInt32 uJoyID, ref joyinfoex_tag lpInfo);
    /// <summary>
    /// The threshold is the distance a stick must move before a captured window gets a move
    /// message; joySetThreshold changes it.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 joyGetThreshold(UInt32 uJoyID, [Out] out UInt32 lpuThreshold);
    /// <summary>
    /// Ends the capture started by joySetCapture for that id.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 joyReleaseCapture(UInt32 uJoyID);
    /// <summary>
    /// Sends MM_JOY1 or MM_JOY2 messages to the window in Handle, polling every uPeriod
    /// milliseconds; with bChanged true, move messages are sent only when the position changes by
    /// more than the threshold.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 joySetCapture([HWND] UInt32 Handle, UInt32 uJoyID, UInt32 uPeriod, LongBool bChanged);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 joySetThreshold(UInt32 uJoyID, UInt32 uThreshold);
    /// <summary>
    /// Mixer device count; ids 0 to count minus 1 go to mixerGetDevCaps and mixerOpen.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mixerGetNumDevs();
    /// <summary>
    /// Auto, A and W capability forms for mixers, paired with the record of matching character
    /// width.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mixerGetDevCaps", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 mixerGetDevCaps(UInt32 uMxId, [Out] out tagMIXERCAPS pmxcaps, UInt32 cbmxcaps);
    [DllImport("winmm.dll", EntryPoint = "mixerGetDevCapsA", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mixerGetDevCapsA(UInt32 uMxId, [Out] out tagMIXERCAPSA pmxcaps, UInt32 cbmxcaps);
    [DllImport("winmm.dll", EntryPoint = "mixerGetDevCapsW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern UInt32 mixerGetDevCapsW(UInt32 uMxId, [Out] out tagMIXERCAPSW pmxcaps, UInt32 cbmxcaps);
    /// <summary>
    /// Opens a mixer by id, or through a wave, MIDI or auxiliary id when fdwOpen carries a
    /// MIXER_OBJECTF_ kind; a CALLBACK_WINDOW in fdwOpen receives MM_MIXM_LINE_CHANGE and
    /// MM_MIXM_CONTROL_CHANGE.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mixerOpen([Out] out Int32 phmx, UInt32 uMxId, UInt32 dwCallback, UInt32 dwInstance, UInt32 fdwOpen);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mixerClose(Int32 hmx);
    /// <summary>
    /// Finds the mixer id for an object; the MIXER_OBJECTF_ kind in fdwId says what hmxobj is.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mixerGetID(Int32 hmxobj, [Out] out UInt32 puMxId, UInt32 fdwId);
    /// <summary>
    /// tagMIXERLINE goes by reference because its size field and the input field chosen by fdwInfo,
    /// a destination index, source index, line id, component type or target, are read before it is
    /// filled. Destinations are enumerated first, and each destination's connection count bounds
    /// its source indices.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mixerGetLineInfo", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 mixerGetLineInfo(Int32 hmxobj, ref tagMIXERLINE pmxl, UInt32 fdwInfo);
    [DllImport("winmm.dll", EntryPoint = "mixerGetLineInfoA", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mixerGetLineInfoA(Int32 hmxobj, ref tagMIXERLINEA pmxl, UInt32 fdwInfo);
    [DllImport("winmm.dll", EntryPoint = "mixerGetLineInfoW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern UInt32 mixerGetLineInfoW(Int32 hmxobj, ref tagMIXERLINEW pmxl, UInt32 fdwInfo);
    /// <summary>
    /// tagMIXERLINECONTROLS goes by reference with the line id, control count and a pointer to an
    /// array of control records set; with MIXER_GETLINECONTROLSF_ALL that array must hold as many
    /// records as the line reports controls.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mixerGetLineControls", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 mixerGetLineControls(Int32 hmxobj, ref tagMIXERLINECONTROLS pmxlc, UInt32 fdwControls);
    [DllImport("winmm.dll", EntryPoint = "mixerGetLineControlsA", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mixerGetLineControlsA(Int32 hmxobj, ref tagMIXERLINECONTROLSA pmxlc, UInt32 fdwControls);
    [DllImport("winmm.dll", EntryPoint = "mixerGetLineControlsW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern UInt32 mixerGetLineControlsW(Int32 hmxobj, ref tagMIXERLINECONTROLSW pmxlc, UInt32 fdwControls);
    /// <summary>
    /// Reads one control's values into the buffer described by tMIXERCONTROLDETAILS, channel count
    /// times item count entries of the size it names. The Auto, A and W forms share one record
    /// because only list text depends on character width.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mixerGetControlDetails", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 mixerGetControlDetails(Int32 hmxobj, ref tMIXERCONTROLDETAILS pmxcd, UInt32 fdwDetails);
    [DllImport("winmm.dll", EntryPoint = "mixerGetControlDetailsA", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mixerGetControlDetailsA(Int32 hmxobj, ref tMIXERCONTROLDETAILS pmxcd, UInt32 fdwDetails);
    [DllImport("winmm.dll", EntryPoint = "mixerGetControlDetailsW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern UInt32 mixerGetControlDetailsW(Int32 hmxobj, ref tMIXERCONTROLDETAILS pmxcd, UInt32 fdwDetails);
    /// <summary>
    /// Writes values from the same kind of record; for a uniform control one channel's value is
    /// written and applies to all.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mixerSetControlDetails", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mixerSetControlDetails(Int32 hmxobj, ref tMIXERCONTROLDETAILS pmxcd, UInt32 fdwDetails);
    /// <summary>
    /// Sends a driver-defined message to a mixer handle.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mixerMessage", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mixerMessage(Int32 hmx, UInt32 uMsg, UInt32 dwParam1, UInt32 dwParam2);
    /// <summary>
    /// Text for an MCI error code, true on success; the builder's capacity must be at least uLength
    /// characters.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mciGetErrorString", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern LongBool mciGetErrorString(UInt32 mcierr, StringBuilder pszText, UInt32 uLength);
    [DllImport("winmm.dll", EntryPoint = "mciGetErrorStringA", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern LongBool mciGetErrorStringA(UInt32 mcierr, StringBuilder pszText, UInt32 uLength);
    [DllImport("winmm.dll", EntryPoint = "mciGetErrorStringW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern LongBool mciGetErrorStringW(UInt32 mcierr, StringBuilder pszText, UInt32 uLength);
    /// <summary>
    /// Explicit A and W command entry points taking the parameter block as a raw pointer, for
    /// blocks built in unmanaged memory; string fields inside such a block have to use the
    /// character width of the entry chosen.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mciSendCommandA(UInt32 mciId, UInt32 uMessage, UInt32 dwParam1, IntPtr dwParam2);
    [DllImport("winmm.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern UInt32 mciSendCommandW(UInt32 mciId, UInt32 uMessage, UInt32 dwParam1, IntPtr dwParam2);
    /// <summary>
    /// Runs a text command against a named device; lpstrReturnString receives any answer and
    /// uReturnLength must not exceed its capacity. hWndCallback receives MM_MCINOTIFY when the
    /// command asks for notify, and the result is 0 or an MCIERR_ code for mciGetErrorString.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mciSendString", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 mciSendString(string lpstrCommand, StringBuilder lpstrReturnString, UInt32 uReturnLength, [HWND] UInt32 hWndCallback);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mciSendStringA(string lpstrCommand, StringBuilder lpstrReturnString, UInt32 uReturnLength, [HWND] UInt32 hWndCallback);
    [DllImport("winmm.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern UInt32 mciSendStringW(string lpstrCommand, StringBuilder lpstrReturnString, UInt32 uReturnLength, [HWND] UInt32 hWndCallback);
    /// <summary>
    /// Looks up the device id for a name or alias used at open time; 0 means none is open under
    /// that name.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mciGetDeviceIDA(string pszDevice);
    [DllImport("winmm.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern UInt32 mciGetDeviceIDW(string pszDevice);
    [DllImport("winmm.dll", EntryPoint = "mciGetDeviceID", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 mciGetDeviceID(string pszDevice);
    /// <summary>
    /// Looks up the device id for an element id of a given device type, as used with
    /// MCI_OPEN_ELEMENT_ID.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mciGetDeviceIDFromElementIDA", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mciGetDeviceIDFromElementIDA(UInt32 dwElementID, string lpstrType);
    [DllImport("winmm.dll", EntryPoint = "mciGetDeviceIDFromElementIDW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern UInt32 mciGetDeviceIDFromElementIDW(UInt32 dwElementID, string lpstrType);
    [DllImport("winmm.dll", EntryPoint = "mciGetDeviceIDFromElementID", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 mciGetDeviceIDFromElementID(UInt32 dwElementID, string lpstrType);
    /// <summary>
    /// Returns the task that opened a device id.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    [return: HTASK]
    public static extern UInt32 mciGetCreatorTask(UInt32 mciId);
    /// <summary>
    /// Reads the yield procedure and its data for a device; the returned delegate wraps a native
    /// pointer.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern TFNYieldProc mciGetYieldProc(UInt32 mciId, ref UInt32 lpdwYieldData);
    /// <summary>
    /// Installs a procedure called while an MCI_WAIT command runs; as with timeSetEvent, the
    /// managed delegate must stay referenced for as long as it is installed.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern LongBool mciSetYieldProc(UInt32 mciId, TFNYieldProc fpYieldProc, UInt32 dwYieldData);
    /// <summary>
    /// Generic form for any command whose block is already in unmanaged memory, or IntPtr.Zero for
    /// a command that takes none.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mciSendCommand", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 mciSendCommand(UInt32 mciId, UInt32 uMessage, UInt32 dwParam1, IntPtr dwParam2);
    /// <summary>
    /// The typed overloads marshal the parameter block by reference; the block type must match
    /// uMessage, because the device reads fields at that layout and ignores those whose dwParam1
    /// flag is clear.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mciSendCommand", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 mciSendCommand(UInt32 mciId, UInt32 uMessage, UInt32 dwParam1, ref tagMCI_GENERIC_PARMS dwParam2);
    /// <summary>
    /// MCI_OPEN with MCI_OPEN_TYPE, MCI_OPEN_ELEMENT and MCI_WAIT (8706) reads the type and file
    /// name fields and, on success, leaves the new device id in the block for every later command.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mciSendCommand", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 mciSendCommand(UInt32 mciId, UInt32 uMessage, UInt32 dwParam1, ref tagMCI_OPEN_PARMS dwParam2);
    /// <summary>
    /// MCI_PLAY reads the from and to fields only when MCI_FROM or MCI_TO is set, and the callback
    /// field only with MCI_NOTIFY.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mciSendCommand", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 mciSendCommand(UInt32 mciId, UInt32 uMessage, UInt32 dwParam1, ref tagMCI_PLAY_PARMS dwParam2);
    /// <summary>
    /// MCI_RECORD uses the same from and to rule, with MCI_RECORD_INSERT or MCI_RECORD_OVERWRITE
    /// choosing how new data goes in.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mciSendCommand", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 mciSendCommand(UInt32 mciId, UInt32 uMessage, UInt32 dwParam1, ref tagMCI_RECORD_PARMS dwParam2);
    /// <summary>
    /// MCI_SEEK takes either a position with MCI_TO or one of MCI_SEEK_TO_START and
    /// MCI_SEEK_TO_END.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mciSendCommand", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 mciSendCommand(UInt32 mciId, UInt32 uMessage, UInt32 dwParam1, ref tagMCI_SEEK_PARMS dwParam2);
    /// <summary>
    /// MCI_STEP for animation reads the frame count with MCI_ANIM_STEP_FRAMES and goes backward
    /// with MCI_ANIM_STEP_REVERSE.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mciSendCommand", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 mciSendCommand(UInt32 mciId, UInt32 uMessage, UInt32 dwParam1, ref tagMCI_ANIM_STEP_PARMS dwParam2);
    /// <summary>
    /// MCI_SET with MCI_SET_TIME_FORMAT reads an MCI_FORMAT_ value from the block; positions passed
    /// and returned afterwards use that format.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mciSendCommand", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 mciSendCommand(UInt32 mciId, UInt32 uMessage, UInt32 dwParam1, ref tagMCI_SET_PARMS dwParam2);
    /// <summary>
    /// MCI_STATUS with MCI_STATUS_ITEM reads the item number and writes the answer to the block's
    /// return field; for MCI_STATUS_POSITION under MCI_FORMAT_TMSF that answer is decoded with
    /// mci_TMSF_Track and the other TMSF getters.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mciSendCommand", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 mciSendCommand(UInt32 mciId, UInt32 uMessage, UInt32 dwParam1, ref tagMCI_STATUS_PARMS dwParam2);
    /// <summary>
    /// MCI_SAVE with MCI_SAVE_FILE reads the file name field.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mciSendCommand", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 mciSendCommand(UInt32 mciId, UInt32 uMessage, UInt32 dwParam1, ref MCI_SAVE_PARMS dwParam2);
    /// <summary>
    /// MCI_WINDOW reads the window handle, show state or caption fields selected by the
    /// MCI_ANIM_WINDOW_ flags.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mciSendCommand", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 mciSendCommand(UInt32 mciId, UInt32 uMessage, UInt32 dwParam1, ref tagMCI_ANIM_WINDOW_PARMS dwParam2);
    /// <summary>
    /// MCI_PUT and MCI_WHERE use the rectangle record, read for PUT and filled for WHERE, with
    /// MCI_ANIM_RECT and a SOURCE or DESTINATION flag.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mciSendCommand", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 mciSendCommand(UInt32 mciId, UInt32 uMessage, UInt32 dwParam1, ref tagMCI_ANIM_RECT_PARMS dwParam2);
    /// <summary>
    /// MCI_GETDEVCAPS with MCI_GETDEVCAPS_ITEM reads the item and returns its answer in the record.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mciSendCommand", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 mciSendCommand(UInt32 mciId, UInt32 uMessage, UInt32 dwParam1, ref tagMCI_GETDEVCAPS_PARMS dwParam2);
    /// <summary>
    /// Auto-charset forms for MIDI input and wave input capabilities and for wave input and output
    /// error text, completing the A and W pairs declared earlier.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "midiInGetDevCaps", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 midiInGetDevCaps(UInt32 DeviceID, [Out] out tagMIDIINCAPS lpCaps, UInt32 uSize);
    [DllImport("winmm.dll", EntryPoint = "waveInGetDevCaps", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 waveInGetDevCaps(Int32 hwo, [Out] out tagWAVEINCAPS lpCaps, UInt32 uSize);
    [DllImport("winmm.dll", EntryPoint = "waveInGetErrorText", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 waveInGetErrorText(UInt32 mmrError, StringBuilder lpText, UInt32 uSize);
    [DllImport("winmm.dll", EntryPoint = "waveOutGetDevCaps", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 waveOutGetDevCaps(UInt32 uDeviceID, [Out] out tagWAVEOUTCAPS lpCaps, UInt32 uSize);
    [DllImport("winmm.dll", EntryPoint = "waveOutGetErrorText", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 waveOutGetErrorText(UInt32 mmrError, StringBuilder lpText, UInt32 uSize);
    /// <summary>
    /// Runs one text command with no return buffer or callback; the LongBool is true on success.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mciExecute", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern LongBool mciExecute(string pszCommand);
    /// <summary>
    /// With direct buffer access, moves the buffer window to the next block: writes back data
    /// marked MMIO_DIRTY and refills for reading, after which the info record's pointers describe
    /// the new block; uFlags is MMIO_READ or MMIO_WRITE.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mmioAdvance", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mmioAdvance(Int32 hmmio, ref _MMIOINFO lpmmioinfo, UInt32 uFlags);
    /// <summary>
    /// Leaves a chunk entered with mmioDescend or made with mmioCreateChunk and moves to its end;
    /// after writing it also fixes the chunk's size field and padding.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mmioAscend", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mmioAscend(Int32 hmmio, [In] ref _MMCKINFO lpck, UInt32 uFlags);
    /// <summary>
    /// Closes the handle and frees any buffer mmio allocated; MMIO_FHOPEN (16) keeps a file opened
    /// from an existing file handle open.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mmioClose", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mmioClose(Int32 hmmio, UInt32 uFlags);
    /// <summary>
    /// Writes a chunk header at the current position for the id in lpck, or a RIFF or LIST header
    /// with MMIO_CREATERIFF or MMIO_CREATELIST; mmioAscend later closes it and fills in the size.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mmioCreateChunk", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mmioCreateChunk(Int32 hmmio, ref _MMCKINFO lpck, UInt32 uFlags);
    /// <summary>
    /// Searches forward for a chunk matching lpck inside lpckParent (by id with MMIO_FINDCHUNK, by
    /// form type with FINDRIFF or FINDLIST), then positions at its data and fills lpck's size and
    /// offset. A typical read descends into FOURCC_RIFF with no parent, descends into a child with
    /// the RIFF chunk as parent, reads, then ascends.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mmioDescend", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mmioDescend(Int32 hmmio, ref _MMCKINFO lpck, ref _MMCKINFO lpckParent, UInt32 uFlags);
    /// <summary>
    /// Same call with the parent as a raw pointer, so IntPtr.Zero can stand for no parent at the
    /// top level of the file.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mmioDescend", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mmioDescend(Int32 hmmio, ref _MMCKINFO lpck, IntPtr lpckParent, UInt32 uFlags);
    /// <summary>
    /// Writes the I/O buffer to disk; with MMIO_EMPTYBUF it also empties the buffer.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mmioFlush", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mmioFlush(Int32 hmmio, UInt32 uFlags);
    /// <summary>
    /// Copies the handle's state, including buffer pointers, into the info record for direct buffer
    /// access; mmioSetInfo must hand the updated record back before another mmio call on the
    /// handle.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mmioGetInfo", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mmioGetInfo(Int32 hmmio, ref _MMIOINFO lpmmioinfo, UInt32 uFlags);
    /// <summary>
    /// Installs, removes or finds an I/O procedure for a four-character code according to
    /// MMIO_INSTALLPROC, MMIO_REMOVEPROC or MMIO_FINDPROC; the delegate passed must stay referenced
    /// until it is removed. The return is the procedure, or a null delegate when none was found.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mmioInstallIOProc", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern TFNMMIOProc mmioInstallIOProc(UInt32 fccIOProc, TFNMMIOProc pIOProc, UInt32 dwFlags);
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern TFNMMIOProc mmioInstallIOProcA(UInt32 fccIOProc, TFNMMIOProc pIOProc, UInt32 dwFlags);
    [DllImport("winmm.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern TFNMMIOProc mmioInstallIOProcW(UInt32 fccIOProc, TFNMMIOProc pIOProc, UInt32 dwFlags);
    /// <summary>
    /// Opens a file with MMIO_ mode, share and action flags and returns a handle, 0 on failure; the
    /// info record, when given, can supply a buffer or I/O procedure and receives an error code.
    /// The three overloads that follow take the name, the record or both as raw pointers so
    /// IntPtr.Zero can be passed for either.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mmioOpen", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 mmioOpen(string szFileName, [In] ref _MMIOINFO lpmmioinfo, UInt32 dwOpenFlags);
    [DllImport("winmm.dll", EntryPoint = "mmioOpen", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 mmioOpen(IntPtr szFileName, [In] ref _MMIOINFO lpmmioinfo, UInt32 dwOpenFlags);
    [DllImport("winmm.dll", EntryPoint = "mmioOpen", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 mmioOpen(string szFileName, IntPtr lpmmioinfo, UInt32 dwOpenFlags);
    [DllImport("winmm.dll", EntryPoint = "mmioOpen", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 mmioOpen(IntPtr szFileName, IntPtr lpmmioinfo, UInt32 dwOpenFlags);
    /// <summary>
    /// Fixed-width forms of the string-and-record overload.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern Int32 mmioOpenA(string szFileName, [In] ref _MMIOINFO lpmmioinfo, UInt32 dwOpenFlags);
    [DllImport("winmm.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern Int32 mmioOpenW(string szFileName, [In] ref _MMIOINFO lpmmioinfo, UInt32 dwOpenFlags);
    /// <summary>
    /// Reads up to cch bytes into pch and returns the count read, 0 at the end of the file or
    /// chunk, or -1 on error; cch must not exceed pch.Length because only the array's address
    /// reaches native code.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mmioRead", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern Int32 mmioRead(Int32 hmmio, [Out] byte[] pch, Int32 cch);
    /// <summary>
    /// Renames a file through the I/O procedure chosen by lpmmioinfo; dwRenameFlags must be zero.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mmioRenameA(string szFileName, string szNewFileName, [In] ref _MMIOINFO lpmmioinfo, UInt32 dwRenameFlags);
    [DllImport("winmm.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern UInt32 mmioRenameW(string szFileName, string szNewFileName, [In] ref _MMIOINFO lpmmioinfo, UInt32 dwRenameFlags);
    [DllImport("winmm.dll", EntryPoint = "mmioRename", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 mmioRename(string szFileName, string szNewFileName, [In] ref _MMIOINFO lpmmioinfo, UInt32 dwRenameFlags);
    /// <summary>
    /// Moves lOffset bytes from the SEEK_ origin in iOrigin and returns the new position, or -1 on
    /// error; offset 0 with SEEK_CUR reads the current position.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mmioSeek", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern Int32 mmioSeek(Int32 hmmio, Int32 lOffset, Int32 iOrigin);
    /// <summary>
    /// Sends an MMIOM_ message to the handle's I/O procedure, MMIOM_USER or above for custom ones.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mmioSendMessage", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern Int32 mmioSendMessage(Int32 hmmio, UInt32 uMessage, UInt32 lParam1, UInt32 lParam2);
    /// <summary>
    /// Replaces the handle's I/O buffer with cchBuffer bytes from pchBuffer.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mmioSetBuffer", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mmioSetBuffer(Int32 hmmio, byte[] pchBuffer, Int32 cchBuffer, UInt16 uFlags);
    /// <summary>
    /// Raw-pointer form, for a buffer in unmanaged memory or for IntPtr.Zero to let mmio allocate
    /// cchBuffer bytes itself, or with cchBuffer 0 to turn buffering off.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mmioSetBuffer", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mmioSetBuffer(Int32 hmmio, IntPtr pchBuffer, Int32 cchBuffer, UInt16 uFlags);
    /// <summary>
    /// Returns the record from mmioGetInfo after direct buffer access; MMIO_DIRTY is set in it
    /// first if the buffer was written.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mmioSetInfo", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mmioSetInfo(Int32 hmmio, [In] ref _MMIOINFO lpmmioinfo, UInt32 uFlags);
    /// <summary>
    /// Packs up to four characters of sz into a four-character code; MMIO_TOUPPER (16) upper-cases
    /// them first, so text differing only in case gives the same code.
    /// </summary>
    [DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern UInt32 mmioStringToFOURCCA(string sz, UInt32 uFlags);
    [DllImport("winmm.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern UInt32 mmioStringToFOURCCW(string sz, UInt32 uFlags);
    [DllImport("winmm.dll", EntryPoint = "mmioStringToFOURCC", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern UInt32 mmioStringToFOURCC(string sz, UInt32 uFlags);
    /// <summary>
    /// Writes cch bytes from pch and returns the count written or -1; cch must not exceed
    /// pch.Length.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "mmioWrite", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern Int32 mmioWrite(Int32 hmmio, [In] byte[] pch, Int32 cch);
    /// <summary>
    /// Default handling for driver messages a driver does not process itself; its result is
    /// returned as the driver's answer.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "DefDriverProc", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern Int32 DefDriverProc(UInt32 dwDriverIdentifier, Int32 hdrvr, UInt32 uMsg, Int32 lParam1, Int32 lParam2);
    /// <summary>
    /// Builds a 32-bit value from N's low 16 bits and the constant 0x10FF through MakeLong; the
    /// ushort cast drops everything above 16 bits, so 70000 is treated as 4464 and -1 as 65535.
    /// </summary>
    public static int DIBIndex(int N)
    {
      return Elrevia.Vcl.Windows.Unit.MakeLong((ushort)N, 0x10FF);
    }
  }
}
