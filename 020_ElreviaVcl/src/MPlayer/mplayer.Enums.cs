/*
 * Declares byte-backed enumerations for a media player: playback modes, time formats, button glyph
 * states, device types, notification outcomes, and a flags type for device capabilities. The plain
 * enumerations number their members from zero in declaration order, while the capability set gives
 * each member its own bit.
 */
using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.MPlayer
{
  /*+ Enums ----------------------------------------------------------------*/
  public enum TMPModes : byte { 
    /// <summary>
    /// Being ordinal 0, mpNotReady is the value of any zero-initialised TMPModes field.
    /// </summary>
    mpNotReady, 
    mpStopped, // stopped or paused
    mpPlaying, 
    mpRecording, 
    mpSeeking, 
    mpPaused,
    mpOpen
  }

  public enum TMPTimeFormats : byte {
    tfMilliseconds, 
    tfHMS, 
    tfMSF, 
    tfFrames,
    tfSMPTE24, 
    tfSMPTE25, 
    tfSMPTE30, 
    tfSMPTE30Drop, 
    tfBytes,
    tfSamples, 
    tfTMSF
  }

  public enum TMPGlyph : byte {

    /// <summary>
    /// Image used for enabled graphic.
    /// </summary>
    mgEnabled, 

    /// <summary>
    /// Image used for disabled graphic.
    /// </summary>
    mgDisabled, 

    /// <summary>
    /// Colored image for hot track.
    /// </summary>
    mgColored
  }

  public enum TMPDeviceTypes : byte {
    dtAutoSelect, 
    dtAVIVideo, 
    dtCDAudio, 
    dtDAT, 
    dtDigitalVideo,
    dtMMMovie, 
    dtOther, 
    dtOverlay, 
    dtScanner, 
    dtSequencer, 
    dtVCR,
    dtVideodisc, 
    dtWaveAudio
  }

  public enum TMPNotifyValues : byte { 
    nvSuccessful, 
    nvSuperseded, 
    nvAborted, 
    nvFailure 
  }

  /*- Enums ----------------------------------------------------------------*/

  [Flags, Serializable]
  [TSetElementType(typeof(TMPDevCaps))]
  public enum TMPDevCapsSet : byte {mpCanStep = 1, mpCanEject = 2, 
	                                  /// <summary>
	                                  /// Bits combine, e.g. mpCanPlay | mpCanRecord gives 12.
	                                  /// </summary>
	                                  mpCanPlay = 4, mpCanRecord = 8, 
                                    mpUsesWindow = 16}

} // namespace Elrevia.Vcl.MPlayer
