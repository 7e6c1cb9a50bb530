/*
 * Declares shared enums and delegate types, each tagged with its unit name through
 * TUnitNameAttribute. Most option kinds come as a pair: a plain enum numbering the choices from 0,
 * and a [Flags] set enum marked with TSetElementTypeAttribute whose members are the matching
 * powers of two, so a set member equals 1 shifted left by the element's ordinal. Both kinds use
 * byte storage, which limits a set to eight elements.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Windows;


namespace Elrevia.Vcl {

/// <summary>
/// Bit set whose element type is TFileAttr. Each value is one bit, so ftNormal at 64 is bit 6, and
/// ftReadOnly | ftHidden gives 3.
/// </summary>
[System.Serializable]
[Elrevia.Delphi.TSetElementTypeAttribute(typeof(TFileAttr))]
[System.Flags]
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.FileCtrl")]
public enum TFileType : byte {
  ftReadOnly = 1,
  ftHidden = 2,
  ftSystem = 4,
  ftVolumeID = 8,
  ftDirectory = 16,
  ftArchive = 32,
  ftNormal = 64,
}

/// <summary>
/// Callback shape that carries a DDE instance id.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.DdeMan")]
public delegate void TFinalizeDDENotify(int InstID);

/// <summary>
/// Callback shape that carries a conversation handle.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.DdeMan")]
public delegate void TFinalizeHConvNotify([THandle]System.IntPtr Handle);

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ColorGrd")]
public enum TGridOrdering : byte {
  go16x1 = 0,
  go8x2 = 1,
  go4x4 = 2,
  go2x8 = 3,
  go1x16 = 4,
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.MPlayer")]
public enum TMPBtnType : byte {
  btPlay = 0,
  btPause = 1,
  btStop = 2,
  btNext = 3,
  btPrev = 4,
  btStep = 5,
  btBack = 6,
  btRecord = 7,
  btEject = 8,
}

/// <summary>
/// Ordinal capability list. TMPDevCapsSet holds the same names as bits, so mpCanRecord is 3 here
/// and 8 (1 &lt;&lt; 3) in the set.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.MPlayer")]
public enum TMPDevCaps : byte {
  mpCanStep = 0,
  mpCanEject = 1,
  mpCanPlay = 2,
  mpCanRecord = 3,
  mpUsesWindow = 4,
}

/// <summary>
/// Flags counterpart of TMPDevCaps. A device that can both play and record is mpCanPlay |
/// mpCanRecord = 4 + 8 = 12.
/// </summary>
[System.Serializable]
[Elrevia.Delphi.TSetElementTypeAttribute(typeof(TMPDevCaps))]
[System.Flags]
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.MPlayer")]
public enum TMPDevCapsSet : byte {
  mpCanStep = 1,
  mpCanEject = 2,
  mpCanPlay = 4,
  mpCanRecord = 8,
  mpUsesWindow = 16,
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.MPlayer")]
public enum TMPDeviceTypes : byte {
  dtAutoSelect = 0,
  dtAVIVideo = 1,
  dtCDAudio = 2,
  dtDAT = 3,
  dtDigitalVideo = 4,
  dtMMMovie = 5,
  dtOther = 6,
  dtOverlay = 7,
  dtScanner = 8,
  dtSequencer = 9,
  dtVCR = 10,
  dtVideodisc = 11,
  dtWaveAudio = 12,
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.MPlayer")]
public enum TMPGlyph : byte {
  mgEnabled = 0,
  mgDisabled = 1,
  mgColored = 2,
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.MPlayer")]
public enum TMPModes : byte {
  mpNotReady = 0,
  mpStopped = 1,
  mpPlaying = 2,
  mpRecording = 3,
  mpSeeking = 4,
  mpPaused = 5,
  mpOpen = 6,
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.MPlayer")]
public enum TMPNotifyValues : byte {
  nvSuccessful = 0,
  nvSuperseded = 1,
  nvAborted = 2,
  nvFailure = 3,
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.MPlayer")]
public enum TMPTimeFormats : byte {
  tfMilliseconds = 0,
  tfHMS = 1,
  tfMSF = 2,
  tfFrames = 3,
  tfSMPTE24 = 4,
  tfSMPTE25 = 5,
  tfSMPTE30 = 6,
  tfSMPTE30Drop = 7,
  tfBytes = 8,
  tfSamples = 9,
  tfTMSF = 10,
}

/// <summary>
/// Handlers receive the sender and the message lines as a TStrings list.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.DdeMan")]
public delegate void TMacroEvent(object Sender, TStrings Msg);

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Outline")]
public enum TOutlineBitmap : byte {
  obPlus = 0,
  obMinus = 1,
  obOpen = 2,
  obClose = 3,
  obLeaf = 4,
}

/// <summary>
/// Set form of TOutlineBitmap: obLeaf is ordinal 4 there and bit value 16 here.
/// </summary>
[System.Serializable]
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Outline")]
[System.Flags]
[Elrevia.Delphi.TSetElementTypeAttribute(typeof(TOutlineBitmap))]
public enum TOutlineBitmaps : byte {
  obPlus = 1,
  obMinus = 2,
  obOpen = 4,
  obClose = 8,
  obLeaf = 16,
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Outline")]
public enum TOutlineNodeCompare : byte {
  ocLess = 0,
  ocSame = 1,
  ocGreater = 2,
  ocInvalid = 3,
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Outline")]
public enum TOutlineOption : byte {
  ooDrawTreeRoot = 0,
  ooDrawFocusRect = 1,
  ooStretchBitmaps = 2,
}

/// <summary>
/// Set form of TOutlineOption; all three options together give 7.
/// </summary>
[System.Serializable]
[System.Flags]
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Outline")]
[Elrevia.Delphi.TSetElementTypeAttribute(typeof(TOutlineOption))]
public enum TOutlineOptions : byte {
  ooDrawTreeRoot = 1,
  ooDrawFocusRect = 2,
  ooStretchBitmaps = 4,
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Outline")]
public enum TOutlineStyle : byte {
  osText = 0,
  osPlusMinusText = 1,
  osPictureText = 2,
  osPlusMinusPictureText = 3,
  osTreeText = 4,
  osTreePictureText = 5,
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Outline")]
public enum TOutlineType : byte {
  otStandard = 0,
  otOwnerDraw = 1,
}

/// <summary>
/// AllowChange is passed by reference, so whatever a handler assigns to it is what the caller sees
/// when the call returns.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.TabNotBk")]
public delegate void TPageChangeEvent(object Sender, int NewTab, ref bool AllowChange);

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.FileCtrl")]
public enum TSelectDirExtOpt : byte {
  sdNewFolder = 0,
  sdShowEdit = 1,
  sdShowShares = 2,
  sdNewUI = 3,
  sdShowFiles = 4,
  sdValidateDir = 5,
}

/// <summary>
/// Set form of TSelectDirExtOpt. With six elements the highest bit used is 32, which leaves two of
/// the byte's eight bits free.
/// </summary>
[System.Serializable]
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.FileCtrl")]
[System.Flags]
[Elrevia.Delphi.TSetElementTypeAttribute(typeof(TSelectDirExtOpt))]
public enum TSelectDirExtOpts : byte {
  sdNewFolder = 1,
  sdShowEdit = 2,
  sdShowShares = 4,
  sdNewUI = 8,
  sdShowFiles = 16,
  sdValidateDir = 32,
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.FileCtrl")]
public enum TSelectDirOpt : byte {
  sdAllowCreate = 0,
  sdPerformCreate = 1,
  sdPrompt = 2,
}

/// <summary>
/// Set form of TSelectDirOpt; for example, sdAllowCreate | sdPrompt = 1 + 4 = 5.
/// </summary>
[System.Serializable]
[System.Flags]
[Elrevia.Delphi.TSetElementTypeAttribute(typeof(TSelectDirOpt))]
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.FileCtrl")]
public enum TSelectDirOpts : byte {
  sdAllowCreate = 1,
  sdPerformCreate = 2,
  sdPrompt = 4,
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.FileCtrl")]
public enum TTextCase : byte {
  tcLowerCase = 0,
  tcUpperCase = 1,
}

/// <summary>
/// Delegate shape that takes a window handle and an int and returns an int.
/// </summary>
internal delegate int TWNetConnectDialog([THandle]System.IntPtr WndParent, int IType);

}
