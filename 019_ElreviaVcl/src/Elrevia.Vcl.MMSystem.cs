/*
 * Declares value types whose fields mirror native records: joystick positions and buttons, a
 * buffered file-I/O state block, a chunk header, and parameter blocks for device commands. Each
 * uses sequential layout, so the interop marshaller lays fields out in declaration order, padded
 * to their natural alignment. Moving, inserting or retyping a field therefore shifts the offsets
 * of all later fields. Apart from _MMIOINFO, whose two methods manage its inline array, the types
 * carry only data. Several families repeat one field sequence under Auto, Ansi and Unicode
 * character-set variants.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl
{
namespace MMSystem
{

[StructLayout(LayoutKind.Sequential)]
public partial struct joyinfo_tag {
  /// <summary>
  /// Four uint fields give a 16-byte record with no padding, the same size in 32-bit and 64-bit
  /// processes.
  /// </summary>
  public uint wXpos;
  public uint wYpos;
  public uint wZpos;
  public uint wButtons;
}

[StructLayout(LayoutKind.Sequential)]
public partial struct joyinfoex_tag {
  /// <summary>
  /// Thirteen uint fields make a 52-byte record whose size does not depend on process bitness.
  /// </summary>
  public uint dwSize;
  public uint dwFlags;
  public uint wXpos;
  public uint wYpos;
  public uint wZpos;
  public uint dwRpos;
  public uint dwUpos;
  public uint dwVpos;
  public uint wButtons;
  public uint dwButtonNumber;
  public uint dwPOV;
  public uint dwReserved1;
  public uint dwReserved2;
}

[StructLayout(LayoutKind.Sequential)]
public partial struct _MMIOINFO {
  /// <summary>
  /// IntPtr fields make this layout depend on bitness. A 32-bit process gets 72 bytes. A 64-bit
  /// process gets 96 bytes, with 4 bytes of padding after cchBuffer so that pchBuffer lands at
  /// offset 32.
  /// </summary>
  public uint dwFlags;
  public uint fccIOProc;
  public IntPtr pIOProc;
  public uint wErrorRet;
  public uint hTask;
  public int cchBuffer;
  public IntPtr pchBuffer;
  public IntPtr pchNext;
  public IntPtr pchEndRead;
  public IntPtr pchEndWrite;
  public int lBufOffset;
  public int lDiskOffset;
  /// <summary>
  /// ByValArray embeds exactly three uints (12 bytes) inline rather than a pointer. The managed
  /// field is still a reference, and it is null in a default struct until __Initialize__ runs.
  /// </summary>
  [MarshalAs(UnmanagedType.ByValArray, SizeConst=3)]
  public uint[] adwInfo;
  public uint dwReserved1;
  public uint dwReserved2;
  public int hmmio;
  /// <summary>
  /// Allocates a zero-filled array whose length matches SizeConst. Calling it again drops the old
  /// array and any values it held.
  /// </summary>
  public void __Initialize__() {
    adwInfo = new uint[3];
  }
  /// <summary>
  /// Copying this struct copies only the array reference, so two copies share one array. Clone
  /// gives this copy its own array with the same three values, so later writes stay separate.
  /// adwInfo must already be non-null, as after __Initialize__, or the call throws
  /// NullReferenceException.
  /// </summary>
  public void wa() {
    adwInfo = (uint[])adwInfo.Clone();
  }
}

[StructLayout(LayoutKind.Sequential)]
public partial struct _MMCKINFO {
  public uint ckid;
  public uint cksize;
  public uint fccType;
  public uint dwDataOffset;
  public uint dwFlags;
}

[StructLayout(LayoutKind.Sequential)]
public partial struct tagMCI_GENERIC_PARMS {
  public uint dwCallback;
}

[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
public partial struct tagMCI_OPEN_PARMS {
  /// <summary>
  /// Two uints and three string pointers give 20 bytes in a 32-bit process and 32 in a 64-bit one.
  /// The leading uints fill the first 8 bytes, so no padding is needed.
  /// </summary>
  public uint dwCallback;
  public uint wDeviceID;
  /// <summary>
  /// LPTStr makes each string field a pointer to a native copy that the marshaller creates when the
  /// struct is passed. A null string becomes a null pointer.
  /// </summary>
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrDeviceType;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrElementName;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrAlias;
}

[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
public partial struct tagMCI_OPEN_PARMSA {
  /// <summary>
  /// Field order and types match tagMCI_OPEN_PARMS, so the marshalled sizes of the three open
  /// variants agree.
  /// </summary>
  public uint dwCallback;
  public uint wDeviceID;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrDeviceType;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrElementName;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrAlias;
}

[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
public partial struct tagMCI_OPEN_PARMSW {
  public uint dwCallback;
  public uint wDeviceID;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrDeviceType;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrElementName;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrAlias;
}

[StructLayout(LayoutKind.Sequential)]
public partial struct tagMCI_PLAY_PARMS {
  public uint dwCallback;
  public uint dwFrom;
  public uint dwTo;
}

[StructLayout(LayoutKind.Sequential)]
public partial struct tagMCI_SEEK_PARMS {
  public uint dwCallback;
  public uint dwTo;
}

[StructLayout(LayoutKind.Sequential)]
public partial struct tagMCI_RECORD_PARMS {
  public uint dwCallback;
  public uint dwFrom;
  public uint dwTo;
}

[StructLayout(LayoutKind.Sequential)]
public partial struct tagMCI_ANIM_STEP_PARMS {
  public uint dwCallback;
  public uint dwFrames;
}

[StructLayout(LayoutKind.Sequential)]
public partial struct tagMCI_ANIM_WINDOW_PARMSA {
  public uint dwCallback;
  /// <summary>
  /// Wnd is a uint, so its size stays fixed. The record is 16 bytes in a 32-bit process and 24 in a
  /// 64-bit one, where 4 bytes of padding precede lpstrText.
  /// </summary>
  public uint Wnd;
  public uint nCmdShow;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrText;
}

[StructLayout(LayoutKind.Sequential)]
public partial struct tagMCI_ANIM_RECT_PARMS {
  public uint dwCallback;
  public TRect rc;
}

[StructLayout(LayoutKind.Sequential)]
public partial struct tagMCI_SET_PARMS {
  public uint dwCallback;
  public uint dwTimeFormat;
  public uint dwAudio;
}

[StructLayout(LayoutKind.Sequential)]
public partial struct tagMCI_STATUS_PARMS {
  /// <summary>
  /// Four uints give 16 bytes. Because the layout is sequential, swapping dwReturn and dwItem would
  /// also swap their offsets.
  /// </summary>
  public uint dwCallback;
  public uint dwReturn;
  public uint dwItem;
  public uint dwTrack;
}

[StructLayout(LayoutKind.Sequential)]
public partial struct MCI_SAVE_PARMSA {
  public uint dwCallback;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpfilename;
}

[StructLayout(LayoutKind.Sequential)]
public partial struct tagMCI_GETDEVCAPS_PARMS {
  public uint dwCallback;
  public uint dwReturn;
  public uint dwItem;
}

[StructLayout(LayoutKind.Sequential)]
public partial struct tagMCI_INFO_PARMSA {
  public uint dwCallback;
  /// <summary>
  /// This is an IntPtr rather than a string, so the marshaller neither allocates nor reads it. The
  /// caller must supply native memory and read any text back from it, for example with
  /// Marshal.PtrToStringAnsi. The record is 12 bytes in a 32-bit process and 24 in a 64-bit one.
  /// </summary>
  public IntPtr lpstrReturn;
  public uint dwRetSize;
}

[StructLayout(LayoutKind.Sequential)]
public partial struct tagMCI_SYSINFO_PARMSA {
  public uint dwCallback;
  /// <summary>
  /// Same pointer handling as tagMCI_INFO_PARMSA. A 64-bit process gives 32 bytes: padding after
  /// dwCallback aligns the pointer at 8, and 4 trailing bytes round 28 up to a multiple of 8. A
  /// 32-bit process gives 20 bytes.
  /// </summary>
  public IntPtr lpstrReturn;
  public uint dwRetSize;
  public uint dwNumber;
  public uint wDeviceType;
}

[StructLayout(LayoutKind.Sequential)]
public partial struct tagMCI_BREAK_PARMS {
  public uint dwCallback;
  public int nVirtKey;
  public uint hWndBreak;
}

[StructLayout(LayoutKind.Sequential)]
public partial struct TMCI_Sound_Parms {
  /// <summary>
  /// This is a signed int, but it occupies the same 4 bytes as the uint callbacks in the other
  /// records, so the layout lines up.
  /// </summary>
  public int dwCallback;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrSoundName;
}

[StructLayout(LayoutKind.Sequential)]
public partial struct tagMCI_LOAD_PARMSA {
  public uint dwCallback;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpfilename;
}

[StructLayout(LayoutKind.Sequential)]
public partial struct tagMCI_VD_PLAY_PARMS {
  public uint dwCallback;
  public uint dwFrom;
  public uint dwTo;
  public uint dwSpeed;
}

[StructLayout(LayoutKind.Sequential)]
public partial struct tagMCI_VD_STEP_PARMS {
  public uint dwCallback;
  public uint dwFrames;
}

[StructLayout(LayoutKind.Sequential)]
public partial struct tagMCI_VD_ESCAPE_PARMSA {
  public uint dwCallback;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrCommand;
}

[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
public partial struct tagMCI_WAVE_OPEN_PARMS {
  public uint dwCallback;
  public uint wDeviceID;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrDeviceType;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrElementName;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrAlias;
  /// <summary>
  /// dwBufferSeconds follows the three string pointers, at offset 20 in a 32-bit process and 32 in
  /// a 64-bit one. Total sizes are 24 and 40, the latter padded to a multiple of 8.
  /// </summary>
  public uint dwBufferSeconds;
}

[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
public partial struct tagMCI_WAVE_OPEN_PARMSA {
  public uint dwCallback;
  public uint wDeviceID;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrDeviceType;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrElementName;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrAlias;
  public uint dwBufferSeconds;
}

[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
public partial struct tagMCI_WAVE_OPEN_PARMSW {
  public uint dwCallback;
  public uint wDeviceID;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrDeviceType;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrElementName;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrAlias;
  public uint dwBufferSeconds;
}

[StructLayout(LayoutKind.Sequential)]
public partial struct tagMCI_WAVE_DELETE_PARMS {
  public uint dwCallback;
  public uint dwFrom;
  public uint dwTo;
}

[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
public partial struct tagMCI_ANIM_OPEN_PARMS {
  public uint dwCallback;
  public uint wDeviceID;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrDeviceType;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrElementName;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrAlias;
  /// <summary>
  /// Two trailing uints after the string pointers give 28 bytes in a 32-bit process and 40 in a
  /// 64-bit one, with no trailing padding.
  /// </summary>
  public uint dwStyle;
  public uint hWndParent;
}

[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
public partial struct tagMCI_ANIM_OPEN_PARMSA {
  public uint dwCallback;
  public uint wDeviceID;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrDeviceType;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrElementName;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrAlias;
  public uint dwStyle;
  public uint hWndParent;
}

[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
public partial struct tagMCI_ANIM_OPEN_PARMSW {
  public uint dwCallback;
  public uint wDeviceID;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrDeviceType;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrElementName;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrAlias;
  public uint dwStyle;
  public uint hWndParent;
}

[StructLayout(LayoutKind.Sequential)]
public partial struct tagMCI_ANIM_PLAY_PARMS {
  public uint dwCallback;
  public uint dwFrom;
  public uint dwTo;
  public uint dwSpeed;
}

[StructLayout(LayoutKind.Sequential)]
public partial struct tagMCI_ANIM_UPDATE_PARMS {
  public uint dwCallback;
  /// <summary>
  /// hDC follows rc, so its offset depends on the marshalled size of TRect.
  /// </summary>
  public TRect rc;
  public uint hDC;
}

[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
public partial struct tagMCI_OVLY_OPEN_PARMS {
  /// <summary>
  /// Same field sequence and sizes as tagMCI_ANIM_OPEN_PARMS.
  /// </summary>
  public uint dwCallback;
  public uint wDeviceID;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrDeviceType;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrElementName;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrAlias;
  public uint dwStyle;
  public uint hWndParent;
}

[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
public partial struct tagMCI_OVLY_OPEN_PARMSA {
  public uint dwCallback;
  public uint wDeviceID;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrDeviceType;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrElementName;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrAlias;
  public uint dwStyle;
  public uint hWndParent;
}

[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
public partial struct tagMCI_OVLY_OPEN_PARMSW {
  /// <summary>
  /// All three overlay variants share one field sequence, so a change to one layout must be
  /// repeated in the other two to keep them matching.
  /// </summary>
  public uint dwCallback;
  public uint wDeviceID;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrDeviceType;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrElementName;
  [MarshalAs(UnmanagedType.LPTStr)]
  public string lpstrAlias;
  public uint dwStyle;
  public uint hWndParent;
}


} // MMSystem
} // Elrevia.Vcl
