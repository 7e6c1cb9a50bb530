/*
 * Declares three static units, Imm, Mapi and MMSystem, that each pair a private table of type
 * aliases with a static constructor that brings other units up first. In each TypeAliases class, a
 * field's name is an alternative spelling and its declared type is the type that spelling stands
 * for. The alias mapping is therefore recorded purely in declarations and has no runtime
 * behaviour. Each static constructor forces class constructors through
 * RuntimeHelpers.RunClassConstructor in a fixed order and ends with the unit's own Initialize. The
 * three classes share no state beyond the System and Windows units they all force, and every
 * Initialize body is empty, so forcing those units is the only observable effect.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Units
  {
  /// <summary>
  /// Unit holding the alias table for the types listed below and a static constructor that
  /// initializes System, Windows and Types before calling Initialize.
  /// </summary>
  internal sealed class Imm
  {
    /// <summary>
    /// Holds no behaviour: each private field records one alias pair through its name and declared
    /// type, and the class has no members that use them.
    /// </summary>
    private sealed class TypeAliases
    {
      /// <summary>
      /// Most groups follow the pattern started here: the tag-prefixed name, a T-prefixed
      /// Pascal-case name and a bare upper-case name, all declared with one type, so
      /// TCompositionForm and COMPOSITIONFORM both map to tagCOMPOSITIONFORM. A field may share its
      /// type's name because C# resolves the declared type and the member name separately.
      /// </summary>
      private tagCOMPOSITIONFORM tagCOMPOSITIONFORM;
      private tagCOMPOSITIONFORM TCompositionForm;
      private tagCOMPOSITIONFORM COMPOSITIONFORM;
      /// <summary>
      /// Same three-name pattern: TCandidateForm and CANDIDATEFORM are both declared as
      /// tagCANDIDATEFORM.
      /// </summary>
      private tagCANDIDATEFORM tagCANDIDATEFORM;
      private tagCANDIDATEFORM TCandidateForm;
      private tagCANDIDATEFORM CANDIDATEFORM;
      private tagCANDIDATELIST tagCANDIDATELIST;
      private tagCANDIDATELIST TCandidateList;
      private tagCANDIDATELIST CANDIDATELIST;
      /// <summary>
      /// Where a type has A and W variants, the group lists the three tag types first, then the
      /// three T names, then the three upper-case names, nine fields in all. Each alias uses the
      /// variant with the matching suffix, so TRegisterWordA maps to tagREGISTERWORDA, not to
      /// tagREGISTERWORD.
      /// </summary>
      private tagREGISTERWORD tagREGISTERWORD;
      private tagREGISTERWORDA tagREGISTERWORDA;
      private tagREGISTERWORDW tagREGISTERWORDW;
      private tagREGISTERWORD TRegisterWord;
      private tagREGISTERWORDA TRegisterWordA;
      private tagREGISTERWORDW TRegisterWordW;
      private tagREGISTERWORD REGISTERWORD;
      private tagREGISTERWORDA REGISTERWORDA;
      private tagREGISTERWORDW REGISTERWORDW;
      /// <summary>
      /// The style buffer group repeats the nine-field A/W layout of the register-word group, so
      /// TStyleBufW maps to tagSTYLEBUFW.
      /// </summary>
      private tagSTYLEBUF tagSTYLEBUF;
      private tagSTYLEBUFA tagSTYLEBUFA;
      private tagSTYLEBUFW tagSTYLEBUFW;
      private tagSTYLEBUF TStyleBuf;
      private tagSTYLEBUFA TStyleBufA;
      private tagSTYLEBUFW TStyleBufW;
      private tagSTYLEBUF STYLEBUF;
      private tagSTYLEBUFA STYLEBUFA;
      private tagSTYLEBUFW STYLEBUFW;
      /// <summary>
      /// Each of these three names is identical to its declared type, so the entries record the
      /// types under their own names only, with no second spelling.
      /// </summary>
      private RegisterWordEnumProc RegisterWordEnumProc;
      private RegisterWordEnumProcA RegisterWordEnumProcA;
      private RegisterWordEnumProcW RegisterWordEnumProcW;
    }

    /// <summary>
    /// Runs once, before the first access to any static member of Imm, including a call to
    /// Initialize. It forces the listed class constructors in order so the other units are ready
    /// before Initialize runs.
    /// </summary>
    static Imm()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Imm).TypeHandle);
      // Written with the full namespace because a plain System in these lines names the .NET root
      // namespace, as the System.Runtime calls show. RunClassConstructor does not rerun a
      // constructor that has already run.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      // Windows comes after System and before Types, and this is the order in which their
      // constructors fire on first use of Imm.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
      // An outside call to Imm.Initialize first triggers this constructor, which calls Initialize
      // itself. Any code later placed in Initialize would therefore run once here and again for
      // that caller.
      Imm.Initialize();
    }

    /// <summary>
    /// The body is empty. Calling it has no effect except triggering the static constructor on
    /// first use, which initializes the units forced there.
    /// </summary>
    internal static void Initialize()
    {
    }
  }

  
  /// <summary>
  /// Same shape as Imm, but its constructor forces only System and Windows, not Types.
  /// </summary>
  internal sealed class Mapi
  {
    /// <summary>
    /// Each type here appears under exactly two names, its own and a T-prefixed one, with no
    /// upper-case third spelling. For example, TMapiFileDesc maps to MapiFileDesc.
    /// </summary>
    private sealed class TypeAliases
    {
      private MapiFileDesc MapiFileDesc;
      private MapiFileDesc TMapiFileDesc;
      private MapiFileTagExt MapiFileTagExt;
      private MapiFileTagExt TMapiFileTagExt;
      private MapiRecipDesc MapiRecipDesc;
      private MapiRecipDesc TMapiRecipDesc;
      private MapiMessage MapiMessage;
      private MapiMessage TMapiMessage;
    }

    /// <summary>
    /// Unlike Imm and MMSystem, this constructor does not force Types, so code in Initialize cannot
    /// rely on it to have prepared that unit.
    /// </summary>
    static Mapi()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Mapi).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
      // Called last so that System and Windows are initialized first. An external Initialize call
      // runs the body twice in the same way as in Imm.
      Mapi.Initialize();
    }

    /// <summary>
    /// Empty body; a call only serves to trigger the static constructor on first use.
    /// </summary>
    internal static void Initialize()
    {
    }
  }

  
  /// <summary>
  /// The largest of the three alias tables. Its constructor forces System, Windows and Types in the
  /// same order as Imm.
  /// </summary>
  internal sealed class MMSystem
  {
    /// <summary>
    /// Mixes the three-name and nine-name patterns with several irregular entries noted below, so a
    /// group's set of names can't be assumed from its neighbours.
    /// </summary>
    private sealed class TypeAliases
    {
      /// <summary>
      /// mmtime_tag uses a lower-case tag suffix instead of a tag prefix, yet still gets a T name
      /// and an upper-case name.
      /// </summary>
      private mmtime_tag mmtime_tag;
      private mmtime_tag TMMTime;
      private mmtime_tag MMTIME;
      /// <summary>
      /// DRVCONFIGINFOEX has only two entries: its own name and TDrvConfigInfoEx.
      /// </summary>
      private DRVCONFIGINFOEX DRVCONFIGINFOEX;
      private DRVCONFIGINFOEX TDrvConfigInfoEx;
      private tagDRVCONFIGINFO tagDRVCONFIGINFO;
      private tagDRVCONFIGINFO TDrvConfigInfo;
      private tagDRVCONFIGINFO DRVCONFIGINFO;
      /// <summary>
      /// TFNDriverProc is listed under its own name only.
      /// </summary>
      private TFNDriverProc TFNDriverProc;
      private TFNDrvCallBack TFNDrvCallBack;
      /// <summary>
      /// TFNWaveCallBack is declared with type TFNDrvCallBack, so it is a second name for the
      /// driver callback type rather than a separate type.
      /// </summary>
      private TFNDrvCallBack TFNWaveCallBack;
      private wavehdr_tag wavehdr_tag;
      private wavehdr_tag TWaveHdr;
      private wavehdr_tag WAVEHDR;
      private tagWAVEOUTCAPS tagWAVEOUTCAPS;
      private tagWAVEOUTCAPSA tagWAVEOUTCAPSA;
      private tagWAVEOUTCAPSW tagWAVEOUTCAPSW;
      private tagWAVEOUTCAPS TWaveOutCaps;
      private tagWAVEOUTCAPSA TWaveOutCapsA;
      private tagWAVEOUTCAPSW TWaveOutCapsW;
      private tagWAVEOUTCAPS WAVEOUTCAPS;
      private tagWAVEOUTCAPSA WAVEOUTCAPSA;
      private tagWAVEOUTCAPSW WAVEOUTCAPSW;
      private tagWAVEINCAPS tagWAVEINCAPS;
      private tagWAVEINCAPSA tagWAVEINCAPSA;
      private tagWAVEINCAPSW tagWAVEINCAPSW;
      private tagWAVEINCAPS TWaveInCaps;
      private tagWAVEINCAPSA TWaveInCapsA;
      private tagWAVEINCAPSW TWaveInCapsW;
      private tagWAVEINCAPS WAVEINCAPS;
      private tagWAVEINCAPSA WAVEINCAPSA;
      private tagWAVEINCAPSW WAVEINCAPSW;
      private waveformat_tag waveformat_tag;
      private waveformat_tag TWaveFormat;
      private waveformat_tag WAVEFORMAT;
      private pcmwaveformat_tag pcmwaveformat_tag;
      private pcmwaveformat_tag TPCMWaveFormat;
      private pcmwaveformat_tag PCMWAVEFORMAT;
      /// <summary>
      /// tWAVEFORMATEX appears once, under its own name, with no T or upper-case alias.
      /// </summary>
      private tWAVEFORMATEX tWAVEFORMATEX;
      /// <summary>
      /// TFNMidiCallBack also maps to TFNDrvCallBack, like TFNWaveCallBack above, so both callback
      /// names share one type.
      /// </summary>
      private TFNDrvCallBack TFNMidiCallBack;
      /// <summary>
      /// TPatchArray and TKeyArray map to ushort arrays rather than to a named type. Their element
      /// type is recorded as 16-bit unsigned, and no length is recorded.
      /// </summary>
      private ushort[] TPatchArray;
      private ushort[] TKeyArray;
      private tagMIDIOUTCAPS tagMIDIOUTCAPS;
      private tagMIDIOUTCAPSA tagMIDIOUTCAPSA;
      private tagMIDIOUTCAPSW tagMIDIOUTCAPSW;
      private tagMIDIOUTCAPS TMidiOutCaps;
      private tagMIDIOUTCAPSA TMidiOutCapsA;
      private tagMIDIOUTCAPSW TMidiOutCapsW;
      private tagMIDIOUTCAPS MIDIOUTCAPS;
      private tagMIDIOUTCAPSA MIDIOUTCAPSA;
      private tagMIDIOUTCAPSW MIDIOUTCAPSW;
      private tagMIDIINCAPS tagMIDIINCAPS;
      private tagMIDIINCAPSA tagMIDIINCAPSA;
      private tagMIDIINCAPSW tagMIDIINCAPSW;
      private tagMIDIINCAPS TMidiInCaps;
      private tagMIDIINCAPSA TMidiInCapsA;
      private tagMIDIINCAPSW TMidiInCapsW;
      private tagMIDIINCAPS MIDIINCAPS;
      private tagMIDIINCAPSA MIDIINCAPSA;
      private tagMIDIINCAPSW MIDIINCAPSW;
      private midihdr_tag midihdr_tag;
      private midihdr_tag TMidiHdr;
      private midihdr_tag MIDIHDR;
      private midievent_tag midievent_tag;
      private midievent_tag TMidiEvent;
      private midievent_tag MIDIEVENT;
      private midistrmbuffver_tag midistrmbuffver_tag;
      private midistrmbuffver_tag TMidiStrmBuffVer;
      private midistrmbuffver_tag MIDISTRMBUFFVER;
      private midiproptimediv_tag midiproptimediv_tag;
      private midiproptimediv_tag TMidiPropTimeDiv;
      private midiproptimediv_tag MIDIPROPTIMEDIV;
      private midiproptempo_tag midiproptempo_tag;
      private midiproptempo_tag TMidiPropTempo;
      private midiproptempo_tag MIDIPROPTEMPO;
      private tagAUXCAPS tagAUXCAPS;
      private tagAUXCAPSA tagAUXCAPSA;
      private tagAUXCAPSW tagAUXCAPSW;
      private tagAUXCAPS TAuxCaps;
      private tagAUXCAPSA TAuxCapsA;
      private tagAUXCAPSW TAuxCapsW;
      private tagAUXCAPS AUXCAPS;
      private tagAUXCAPSA AUXCAPSA;
      private tagAUXCAPSW AUXCAPSW;
      private tagMIXERCAPS tagMIXERCAPS;
      private tagMIXERCAPSA tagMIXERCAPSA;
      private tagMIXERCAPSW tagMIXERCAPSW;
      private tagMIXERCAPS TMixerCaps;
      private tagMIXERCAPSA TMixerCapsA;
      private tagMIXERCAPSW TMixerCapsW;
      private tagMIXERCAPS MIXERCAPS;
      private tagMIXERCAPSA MIXERCAPSA;
      private tagMIXERCAPSW MIXERCAPSW;
      /// <summary>
      /// The line-target types come only in their tag forms, with no T or upper-case aliases,
      /// unlike the mixer line group that follows.
      /// </summary>
      private tagMIXERLINE_Target tagMIXERLINE_Target;
      private tagMIXERLINE_TargetA tagMIXERLINE_TargetA;
      private tagMIXERLINE_TargetW tagMIXERLINE_TargetW;
      private tagMIXERLINE tagMIXERLINE;
      private tagMIXERLINEA tagMIXERLINEA;
      private tagMIXERLINEW tagMIXERLINEW;
      private tagMIXERLINE TMixerLine;
      private tagMIXERLINEA TMixerLineA;
      private tagMIXERLINEW TMixerLineW;
      private tagMIXERLINE MIXERLINE;
      private tagMIXERLINEA MIXERLINEA;
      private tagMIXERLINEW MIXERLINEW;
      private tagMIXERCONTROL tagMIXERCONTROL;
      private tagMIXERCONTROLA tagMIXERCONTROLA;
      private tagMIXERCONTROLW tagMIXERCONTROLW;
      private tagMIXERCONTROL TMixerControl;
      private tagMIXERCONTROLA TMixerControlA;
      private tagMIXERCONTROLW TMixerControlW;
      private tagMIXERCONTROL MIXERCONTROL;
      private tagMIXERCONTROLA MIXERCONTROLA;
      private tagMIXERCONTROLW MIXERCONTROLW;
      private tagMIXERLINECONTROLS tagMIXERLINECONTROLS;
      private tagMIXERLINECONTROLSA tagMIXERLINECONTROLSA;
      private tagMIXERLINECONTROLSW tagMIXERLINECONTROLSW;
      private tagMIXERLINECONTROLS TMixerLineControls;
      private tagMIXERLINECONTROLSA TMixerLineControlsA;
      private tagMIXERLINECONTROLSW TMixerLineControlsW;
      private tagMIXERLINECONTROLS MIXERLINECONTROLS;
      private tagMIXERLINECONTROLSA MIXERLINECONTROLSA;
      private tagMIXERLINECONTROLSW MIXERLINECONTROLSW;
      /// <summary>
      /// tMIXERCONTROLDETAILS has only its own name. The boolean, signed and unsigned detail types
      /// below each also get a T-prefixed Pascal-case alias and an upper-case alias.
      /// </summary>
      private tMIXERCONTROLDETAILS tMIXERCONTROLDETAILS;
      private tagMIXERCONTROLDETAILS_LISTTEXT tagMIXERCONTROLDETAILS_LISTTEXT;
      private tagMIXERCONTROLDETAILS_LISTTEXTA tagMIXERCONTROLDETAILS_LISTTEXTA;
      private tagMIXERCONTROLDETAILS_LISTTEXTW tagMIXERCONTROLDETAILS_LISTTEXTW;
      private tagMIXERCONTROLDETAILS_LISTTEXT TMixerControlDetailsListText;
      private tagMIXERCONTROLDETAILS_LISTTEXTA TMixerControlDetailsListTextA;
      private tagMIXERCONTROLDETAILS_LISTTEXTW TMixerControlDetailsListTextW;
      private tagMIXERCONTROLDETAILS_LISTTEXT MIXERCONTROLDETAILS_LISTTEXT;
      private tagMIXERCONTROLDETAILS_LISTTEXTA MIXERCONTROLDETAILS_LISTTEXTA;
      private tagMIXERCONTROLDETAILS_LISTTEXTW MIXERCONTROLDETAILS_LISTTEXTW;
      private tMIXERCONTROLDETAILS_BOOLEAN tMIXERCONTROLDETAILS_BOOLEAN;
      private tMIXERCONTROLDETAILS_BOOLEAN TMixerControlDetailsBoolean;
      private tMIXERCONTROLDETAILS_BOOLEAN MIXERCONTROLDETAILS_BOOLEAN;
      private tMIXERCONTROLDETAILS_SIGNED tMIXERCONTROLDETAILS_SIGNED;
      private tMIXERCONTROLDETAILS_SIGNED TMixerControlDetailsSigned;
      private tMIXERCONTROLDETAILS_SIGNED MIXERCONTROLDETAILS_SIGNED;
      private tMIXERCONTROLDETAILS_UNSIGNED tMIXERCONTROLDETAILS_UNSIGNED;
      private tMIXERCONTROLDETAILS_UNSIGNED TMixerControlDetailsUnsigned;
      private tMIXERCONTROLDETAILS_UNSIGNED MIXERCONTROLDETAILS_UNSIGNED;
      /// <summary>
      /// TFNTimeCallBack is recorded under its own name only.
      /// </summary>
      private TFNTimeCallBack TFNTimeCallBack;
      private timecaps_tag timecaps_tag;
      private timecaps_tag TTimeCaps;
      private timecaps_tag TIMECAPS;
      private tagJOYCAPS tagJOYCAPS;
      private tagJOYCAPSA tagJOYCAPSA;
      private tagJOYCAPSW tagJOYCAPSW;
      private tagJOYCAPS TJoyCaps;
      private tagJOYCAPSA TJoyCapsA;
      private tagJOYCAPSW TJoyCapsW;
      private tagJOYCAPS JOYCAPS;
      private tagJOYCAPSA JOYCAPSA;
      private tagJOYCAPSW JOYCAPSW;
      private joyinfo_tag joyinfo_tag;
      private joyinfo_tag TJoyInfo;
      private joyinfo_tag JOYINFO;
      private joyinfoex_tag joyinfoex_tag;
      private joyinfoex_tag TJoyInfoEx;
      private joyinfoex_tag JOYINFOEX;
      /// <summary>
      /// _MMIOINFO and _MMCKINFO use a leading underscore instead of a tag prefix, and their
      /// aliases follow the usual T and upper-case pattern.
      /// </summary>
      private _MMIOINFO _MMIOINFO;
      private _MMIOINFO TMMIOInfo;
      private _MMIOINFO MMIOINFO;
      /// <summary>
      /// TFNMMIOProc and TFNYieldProc below are each recorded under their own name only.
      /// </summary>
      private TFNMMIOProc TFNMMIOProc;
      private _MMCKINFO _MMCKINFO;
      private _MMCKINFO TMMCKInfo;
      private _MMCKINFO MMCKINFO;
      private TFNYieldProc TFNYieldProc;
      private tagMCI_GENERIC_PARMS tagMCI_GENERIC_PARMS;
      private tagMCI_GENERIC_PARMS TMCI_Generic_Parms;
      private tagMCI_GENERIC_PARMS MCI_GENERIC_PARMS;
      private tagMCI_OPEN_PARMS tagMCI_OPEN_PARMS;
      private tagMCI_OPEN_PARMSA tagMCI_OPEN_PARMSA;
      private tagMCI_OPEN_PARMSW tagMCI_OPEN_PARMSW;
      private tagMCI_OPEN_PARMS TMCI_Open_Parms;
      private tagMCI_OPEN_PARMSA TMCI_Open_ParmsA;
      private tagMCI_OPEN_PARMSW TMCI_Open_ParmsW;
      private tagMCI_OPEN_PARMS MCI_OPEN_PARMS;
      private tagMCI_OPEN_PARMSA MCI_OPEN_PARMSA;
      private tagMCI_OPEN_PARMSW MCI_OPEN_PARMSW;
      private tagMCI_PLAY_PARMS tagMCI_PLAY_PARMS;
      private tagMCI_PLAY_PARMS TMCI_Play_Parms;
      private tagMCI_PLAY_PARMS MCI_PLAY_PARMS;
      private tagMCI_SEEK_PARMS tagMCI_SEEK_PARMS;
      private tagMCI_SEEK_PARMS TMCI_Seek_Parms;
      private tagMCI_SEEK_PARMS MCI_SEEK_PARMS;
      private tagMCI_RECORD_PARMS tagMCI_RECORD_PARMS;
      private tagMCI_RECORD_PARMS TMCI_Record_Parms;
      private tagMCI_RECORD_PARMS MCI_RECORD_PARMS;
      private tagMCI_ANIM_STEP_PARMS tagMCI_ANIM_STEP_PARMS;
      private tagMCI_ANIM_STEP_PARMS TMCI_Anim_Step_Parms;
      private tagMCI_ANIM_STEP_PARMS MCI_ANIM_STEP_PARMS;
      private tagMCI_ANIM_WINDOW_PARMS tagMCI_ANIM_WINDOW_PARMS;
      private tagMCI_ANIM_WINDOW_PARMSA tagMCI_ANIM_WINDOW_PARMSA;
      private tagMCI_ANIM_WINDOW_PARMSW tagMCI_ANIM_WINDOW_PARMSW;
      private tagMCI_ANIM_WINDOW_PARMS TMCI_Anim_Window_Parms;
      private tagMCI_ANIM_WINDOW_PARMSA TMCI_Anim_Window_ParmsA;
      private tagMCI_ANIM_WINDOW_PARMSW TMCI_Anim_Window_ParmsW;
      private tagMCI_ANIM_WINDOW_PARMS MCI_ANIM_WINDOW_PARMS;
      private tagMCI_ANIM_WINDOW_PARMSA MCI_ANIM_WINDOW_PARMSA;
      private tagMCI_ANIM_WINDOW_PARMSW MCI_ANIM_WINDOW_PARMSW;
      private tagMCI_ANIM_RECT_PARMS tagMCI_ANIM_RECT_PARMS;
      private tagMCI_ANIM_RECT_PARMS TMCI_Anim_Rect_Parms;
      private tagMCI_ANIM_RECT_PARMS MCI_ANIM_RECT_PARMS;
      private tagMCI_SET_PARMS tagMCI_SET_PARMS;
      private tagMCI_SET_PARMS TMCI_Set_Parms;
      private tagMCI_SET_PARMS MCI_SET_PARMS;
      private tagMCI_STATUS_PARMS tagMCI_STATUS_PARMS;
      private tagMCI_STATUS_PARMS TMCI_Status_Parms;
      private tagMCI_STATUS_PARMS MCI_STATUS_PARMS;
      /// <summary>
      /// MCI_SAVE_PARMS is itself the base name here, so the group has six fields: the three
      /// unprefixed types and their T aliases. The aliases are written TMCI_SaveParms, without the
      /// underscore before Parms that other groups use.
      /// </summary>
      private MCI_SAVE_PARMS MCI_SAVE_PARMS;
      private MCI_SAVE_PARMSA MCI_SAVE_PARMSA;
      private MCI_SAVE_PARMSW MCI_SAVE_PARMSW;
      private MCI_SAVE_PARMS TMCI_SaveParms;
      private MCI_SAVE_PARMSA TMCI_SaveParmsA;
      private MCI_SAVE_PARMSW TMCI_SaveParmsW;
      private tagMCI_GETDEVCAPS_PARMS tagMCI_GETDEVCAPS_PARMS;
      private tagMCI_GETDEVCAPS_PARMS TMCI_GetDevCaps_Parms;
      private tagMCI_GETDEVCAPS_PARMS MCI_GETDEVCAPS_PARMS;
      private tagMCI_INFO_PARMS tagMCI_INFO_PARMS;
      private tagMCI_INFO_PARMSA tagMCI_INFO_PARMSA;
      private tagMCI_INFO_PARMSW tagMCI_INFO_PARMSW;
      private tagMCI_INFO_PARMS TMCI_Info_Parms;
      private tagMCI_INFO_PARMSA TMCI_Info_ParmsA;
      private tagMCI_INFO_PARMSW TMCI_Info_ParmsW;
      private tagMCI_INFO_PARMS MCI_INFO_PARMS;
      private tagMCI_INFO_PARMSA MCI_INFO_PARMSA;
      private tagMCI_INFO_PARMSW MCI_INFO_PARMSW;
      private tagMCI_SYSINFO_PARMS tagMCI_SYSINFO_PARMS;
      private tagMCI_SYSINFO_PARMSA tagMCI_SYSINFO_PARMSA;
      private tagMCI_SYSINFO_PARMSW tagMCI_SYSINFO_PARMSW;
      private tagMCI_SYSINFO_PARMS TMCI_SysInfo_Parms;
      private tagMCI_SYSINFO_PARMSA TMCI_SysInfo_ParmsA;
      private tagMCI_SYSINFO_PARMSW TMCI_SysInfo_ParmsW;
      private tagMCI_SYSINFO_PARMS MCI_SYSINFO_PARMS;
      private tagMCI_SYSINFO_PARMSA MCI_SYSINFO_PARMSA;
      private tagMCI_SYSINFO_PARMSW MCI_SYSINFO_PARMSW;
      private tagMCI_BREAK_PARMS tagMCI_BREAK_PARMS;
      /// <summary>
      /// TMCI_BReak_Parms is recorded with a capital R exactly as it stands, and it maps to
      /// tagMCI_BREAK_PARMS.
      /// </summary>
      private tagMCI_BREAK_PARMS TMCI_BReak_Parms;
      private tagMCI_BREAK_PARMS MCI_BREAK_PARMS;
      /// <summary>
      /// TMCI_Sound_Parms has no tag type and no upper-case alias; it is listed under its own name
      /// only.
      /// </summary>
      private TMCI_Sound_Parms TMCI_Sound_Parms;
      private tagMCI_LOAD_PARMS tagMCI_LOAD_PARMS;
      private tagMCI_LOAD_PARMSA tagMCI_LOAD_PARMSA;
      private tagMCI_LOAD_PARMSW tagMCI_LOAD_PARMSW;
      private tagMCI_LOAD_PARMS TMCI_Load_Parms;
      private tagMCI_LOAD_PARMSA TMCI_Load_ParmsA;
      private tagMCI_LOAD_PARMSW TMCI_Load_ParmsW;
      private tagMCI_LOAD_PARMS MCI_LOAD_PARMS;
      private tagMCI_LOAD_PARMSA MCI_LOAD_PARMSA;
      private tagMCI_LOAD_PARMSW MCI_LOAD_PARMSW;
      private tagMCI_VD_PLAY_PARMS tagMCI_VD_PLAY_PARMS;
      private tagMCI_VD_PLAY_PARMS TMCI_VD_Play_Parms;
      private tagMCI_VD_PLAY_PARMS MCI_VD_PLAY_PARMS;
      private tagMCI_VD_STEP_PARMS tagMCI_VD_STEP_PARMS;
      private tagMCI_VD_STEP_PARMS TMCI_VD_Step_Parms;
      private tagMCI_VD_STEP_PARMS MCI_VD_STEP_PARMS;
      private tagMCI_VD_ESCAPE_PARMS tagMCI_VD_ESCAPE_PARMS;
      private tagMCI_VD_ESCAPE_PARMSA tagMCI_VD_ESCAPE_PARMSA;
      private tagMCI_VD_ESCAPE_PARMSW tagMCI_VD_ESCAPE_PARMSW;
      private tagMCI_VD_ESCAPE_PARMS TMCI_VD_Escape_Parms;
      private tagMCI_VD_ESCAPE_PARMSA TMCI_VD_Escape_ParmsA;
      private tagMCI_VD_ESCAPE_PARMSW TMCI_VD_Escape_ParmsW;
      private tagMCI_VD_ESCAPE_PARMS MCI_VD_ESCAPE_PARMS;
      private tagMCI_VD_ESCAPE_PARMSA MCI_VD_ESCAPE_PARMSA;
      private tagMCI_VD_ESCAPE_PARMSW MCI_VD_ESCAPE_PARMSW;
      private tagMCI_WAVE_OPEN_PARMS tagMCI_WAVE_OPEN_PARMS;
      private tagMCI_WAVE_OPEN_PARMSA tagMCI_WAVE_OPEN_PARMSA;
      private tagMCI_WAVE_OPEN_PARMSW tagMCI_WAVE_OPEN_PARMSW;
      private tagMCI_WAVE_OPEN_PARMS TMCI_Wave_Open_Parms;
      private tagMCI_WAVE_OPEN_PARMSA TMCI_Wave_Open_ParmsA;
      private tagMCI_WAVE_OPEN_PARMSW TMCI_Wave_Open_ParmsW;
      private tagMCI_WAVE_OPEN_PARMS MCI_WAVE_OPEN_PARMS;
      private tagMCI_WAVE_OPEN_PARMSA MCI_WAVE_OPEN_PARMSA;
      private tagMCI_WAVE_OPEN_PARMSW MCI_WAVE_OPEN_PARMSW;
      private tagMCI_WAVE_DELETE_PARMS tagMCI_WAVE_DELETE_PARMS;
      private tagMCI_WAVE_DELETE_PARMS TMCI_Wave_Delete_Parms;
      private tagMCI_WAVE_DELETE_PARMS MCI_WAVE_DELETE_PARMS;
      private tagMCI_WAVE_SET_PARMS tagMCI_WAVE_SET_PARMS;
      private tagMCI_WAVE_SET_PARMS TMCI_Wave_Set_Parms;
      private tagMCI_WAVE_SET_PARMS MCI_WAVE_SET_PARMS;
      private tagMCI_SEQ_SET_PARMS tagMCI_SEQ_SET_PARMS;
      private tagMCI_SEQ_SET_PARMS TMCI_Seq_Set_Parms;
      private tagMCI_SEQ_SET_PARMS MCI_SEQ_SET_PARMS;
      private tagMCI_ANIM_OPEN_PARMS tagMCI_ANIM_OPEN_PARMS;
      private tagMCI_ANIM_OPEN_PARMSA tagMCI_ANIM_OPEN_PARMSA;
      private tagMCI_ANIM_OPEN_PARMSW tagMCI_ANIM_OPEN_PARMSW;
      private tagMCI_ANIM_OPEN_PARMS TMCI_Anim_Open_Parms;
      private tagMCI_ANIM_OPEN_PARMSA TMCI_Anim_Open_ParmsA;
      private tagMCI_ANIM_OPEN_PARMSW TMCI_Anim_Open_ParmsW;
      private tagMCI_ANIM_OPEN_PARMS MCI_ANIM_OPEN_PARMS;
      private tagMCI_ANIM_OPEN_PARMSA MCI_ANIM_OPEN_PARMSA;
      private tagMCI_ANIM_OPEN_PARMSW MCI_ANIM_OPEN_PARMSW;
      private tagMCI_ANIM_PLAY_PARMS tagMCI_ANIM_PLAY_PARMS;
      private tagMCI_ANIM_PLAY_PARMS TMCI_Anim_Play_Parms;
      private tagMCI_ANIM_PLAY_PARMS MCI_ANIM_PLAY_PARMS;
      private tagMCI_ANIM_UPDATE_PARMS tagMCI_ANIM_UPDATE_PARMS;
      private tagMCI_ANIM_UPDATE_PARMS TMCI_Anim_Update_Parms;
      private tagMCI_ANIM_UPDATE_PARMS MCI_ANIM_UPDATE_PARMS;
      private tagMCI_OVLY_OPEN_PARMS tagMCI_OVLY_OPEN_PARMS;
      private tagMCI_OVLY_OPEN_PARMSA tagMCI_OVLY_OPEN_PARMSA;
      private tagMCI_OVLY_OPEN_PARMSW tagMCI_OVLY_OPEN_PARMSW;
      private tagMCI_OVLY_OPEN_PARMS TMCI_Ovly_Open_Parms;
      private tagMCI_OVLY_OPEN_PARMSA TMCI_Ovly_Open_ParmsA;
      private tagMCI_OVLY_OPEN_PARMSW TMCI_Ovly_Open_ParmsW;
      private tagMCI_OVLY_OPEN_PARMS MCI_OVLY_OPEN_PARMS;
      private tagMCI_OVLY_OPEN_PARMSA MCI_OVLY_OPEN_PARMSA;
      private tagMCI_OVLY_OPEN_PARMSW MCI_OVLY_OPEN_PARMSW;
      private tagMCI_OVLY_WINDOW_PARMS tagMCI_OVLY_WINDOW_PARMS;
      private tagMCI_OVLY_WINDOW_PARMSA tagMCI_OVLY_WINDOW_PARMSA;
      private tagMCI_OVLY_WINDOW_PARMSW tagMCI_OVLY_WINDOW_PARMSW;
      private tagMCI_OVLY_WINDOW_PARMS TMCI_Ovly_Window_Parms;
      private tagMCI_OVLY_WINDOW_PARMSA TMCI_Ovly_Window_ParmsA;
      private tagMCI_OVLY_WINDOW_PARMSW TMCI_Ovly_Window_ParmsW;
      private tagMCI_OVLY_WINDOW_PARMS MCI_OVLY_WINDOW_PARMS;
      private tagMCI_OVLY_WINDOW_PARMSA MCI_OVLY_WINDOW_PARMSA;
      private tagMCI_OVLY_WINDOW_PARMSW MCI_OVLY_WINDOW_PARMSW;
      private tagMCI_OVLY_RECT_PARMS tagMCI_OVLY_RECT_PARMS;
      private tagMCI_OVLY_RECT_PARMS TMCI_Ovly_Rect_Parms;
      private tagMCI_OVLY_RECT_PARMS MCI_OVLY_RECT_PARMS;
      private tagMCI_OVLY_SAVE_PARMS tagMCI_OVLY_SAVE_PARMS;
      private tagMCI_OVLY_SAVE_PARMSA tagMCI_OVLY_SAVE_PARMSA;
      private tagMCI_OVLY_SAVE_PARMSW tagMCI_OVLY_SAVE_PARMSW;
      private tagMCI_OVLY_SAVE_PARMS TMCI_Ovly_Save_Parms;
      private tagMCI_OVLY_SAVE_PARMSA TMCI_Ovly_Save_ParmsA;
      private tagMCI_OVLY_SAVE_PARMSW TMCI_Ovly_Save_ParmsW;
      private tagMCI_OVLY_SAVE_PARMS MCI_OVLY_SAVE_PARMS;
      private tagMCI_OVLY_SAVE_PARMSA MCI_OVLY_SAVE_PARMSA;
      private tagMCI_OVLY_SAVE_PARMSW MCI_OVLY_SAVE_PARMSW;
      /// <summary>
      /// The overlay load group is the last nine-field A/W group in the table.
      /// </summary>
      private tagMCI_OVLY_LOAD_PARMS tagMCI_OVLY_LOAD_PARMS;
      private tagMCI_OVLY_LOAD_PARMSA tagMCI_OVLY_LOAD_PARMSA;
      private tagMCI_OVLY_LOAD_PARMSW tagMCI_OVLY_LOAD_PARMSW;
      private tagMCI_OVLY_LOAD_PARMS TMCI_Ovly_Load_Parms;
      private tagMCI_OVLY_LOAD_PARMSA TMCI_Ovly_Load_ParmsA;
      private tagMCI_OVLY_LOAD_PARMSW TMCI_Ovly_Load_ParmsW;
      private tagMCI_OVLY_LOAD_PARMS MCI_OVLY_LOAD_PARMS;
      private tagMCI_OVLY_LOAD_PARMSA MCI_OVLY_LOAD_PARMSA;
      private tagMCI_OVLY_LOAD_PARMSW MCI_OVLY_LOAD_PARMSW;
    }

    /// <summary>
    /// Same ordering as Imm: MMSystem, System, Windows and Types, then Initialize.
    /// </summary>
    static MMSystem()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MMSystem).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
      // Runs after all three units have been forced. An external Initialize call runs the body
      // twice in the same way as in the other units.
      MMSystem.Initialize();
    }

    /// <summary>
    /// Empty body; a call only serves to trigger the static constructor on first use.
    /// </summary>
    internal static void Initialize()
    {
    }
  }
  
  }
