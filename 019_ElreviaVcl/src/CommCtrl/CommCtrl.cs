/*
 * Declares byte-packed, sequential managed copies of common-control notification and request
 * records, plus three TWMNotify subclasses that read a notify message's LParam as one of those
 * records. Each wrapper getter copies the record out of unmanaged memory with
 * Marshal.PtrToStructure, and each setter copies a whole record back with Marshal.StructureToPtr.
 * Getters read the wrapper's LParam, while setters write to OriginalMessage.LParam. Records that
 * differ only by an A or W suffix differ in the CharSet given to StructLayout, and that CharSet
 * sizes their inline string buffers.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Types = Elrevia.Vcl.Types;
using Messages = Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.CommCtrl {
/// <summary>
/// Pack = 1 removes alignment padding, so flags starts two bytes after wVKey rather than on a
/// four-byte boundary. Every record here uses the same packing, and field order fixes the unmanaged
/// offsets.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tagTVKEYDOWN {
  public tagNMHDR hdr;
  public ushort wVKey;
  public uint flags;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tagNMTVCUSTOMDRAW {
  public tagNMCUSTOMDRAWINFO nmcd;
  public uint clrText;
  public uint clrTextBk;
  public int iLevel;
}

/// <summary>
/// pszText is marshaled as a string pointer (LPTStr), so it takes pointer-sized room in the record
/// whatever the CharSet. cchTextMax separately gives the buffer's capacity in characters.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
public struct tagNMTVGETINFOTIP {
  public tagNMHDR hdr;
  [MarshalAs(UnmanagedType.LPTStr)] public string pszText;
  public int cchTextMax;
  public IntPtr hItem;
  public int lParam;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tagNMTVGETINFOTIPA {
  public tagNMHDR hdr;
  [MarshalAs(UnmanagedType.LPTStr)] public string pszText;
  public int cchTextMax;
  public IntPtr hItem;
  public int lParam;
}

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct tagNMTVGETINFOTIPW {
  public tagNMHDR hdr;
  [MarshalAs(UnmanagedType.LPTStr)] public string pszText;
  public int cchTextMax;
  public IntPtr hItem;
  public int lParam;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tagCOMBOBOXEXITEMA {
  public uint mask;
  public int iItem;
  [MarshalAs(UnmanagedType.LPTStr)] public string pszText;
  public int cchTextMax;
  public int iImage;
  public int iSelectedImage;
  public int iOverlay;
  public int iIndent;
  public int lParam;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct NMCOMBOBOXEXA {
  public tagNMHDR hdr;
  public tagCOMBOBOXEXITEMA ceItem;
}

/// <summary>
/// szText is an inline buffer of 260 characters whose byte size follows the CharSet. Under Auto on
/// a Unicode platform it takes 520 bytes. In the default-Ansi A form below it takes 260 bytes, so
/// the two layouts differ in total size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
public struct NMCBEDRAGBEGIN {
  public tagNMHDR hdr;
  public int iItemid;
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)] public string szText;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct NMCBEDRAGBEGINA {
  public tagNMHDR hdr;
  public int iItemid;
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)] public string szText;
}

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
public struct NMCBEENDEDIT {
  public tagNMHDR hdr;
  public LongBool fChanged;
  public int iNewSelection;
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)] public string szText;
  public int iWhy;
}

/// <summary>
/// With no CharSet the layout defaults to Ansi, so szText is 260 bytes and iWhy follows it
/// directly. In the W form below, the same buffer is 520 bytes and iWhy sits 260 bytes further
/// along.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct NMCBEENDEDITA {
  public tagNMHDR hdr;
  public LongBool fChanged;
  public int iNewSelection;
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)] public string szText;
  public int iWhy;
}

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct NMCBEENDEDITW {
  public tagNMHDR hdr;
  public LongBool fChanged;
  public int iNewSelection;
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)] public string szText;
  public int iWhy;
}

/// <summary>
/// pszText is a raw IntPtr here, so nothing is marshaled for it automatically. Whoever fills the
/// record must supply the text memory and give its size in cchTextMax.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tagTCITEMHEADERA {
  public uint mask;
  public uint lpReserved1;
  public uint lpReserved2;
  public IntPtr pszText;
  public int cchTextMax;
  public int iImage;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tagTCITEMA {
  public uint mask;
  public uint dwState;
  public uint dwStateMask;
  public IntPtr pszText;
  public int cchTextMax;
  public int iImage;
  public int lParam;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tagTCHITTESTINFO {
  public Types.TPoint pt;
  public uint flags;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tagTCKEYDOWN {
  public tagNMHDR hdr;
  public ushort wVKey;
  public uint flags;
}

/// <summary>
/// cbSize is meant to hold this record's own byte size. Because of Pack = 1, that size is exactly
/// the sum of the field sizes, as Marshal.SizeOf reports.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct MCHITTESTINFO {
  public uint cbSize;
  public Types.TPoint pt;
  public uint uHit;
  public _SYSTEMTIME st;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tagNMSELCHANGE {
  public tagNMHDR nmhdr;
  public _SYSTEMTIME stSelStart;
  public _SYSTEMTIME stSelEnd;
}

/// <summary>
/// prgDayState is only an unmanaged address of cDayState entries. Those entries must be read or
/// written through Marshal calls on that pointer, since they are not part of this struct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tagNMDAYSTATE {
  public tagNMHDR nmhdr;
  public _SYSTEMTIME stStart;
  public int cDayState;
  public IntPtr prgDayState;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tagNMDATETIMECHANGE {
  public tagNMHDR nmhdr;
  public uint dwFlags;
  public _SYSTEMTIME st;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tagNMDATETIMESTRINGA {
  public tagNMHDR nmhdr;
  public IntPtr pszUserString;
  public _SYSTEMTIME st;
  public uint dwFlags;
}

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
public struct tagNMDATETIMEWMKEYDOWN {
  public tagNMHDR nmhdr;
  public int nVirtKey;
  [MarshalAs(UnmanagedType.LPTStr)] public string pszFormat;
  public _SYSTEMTIME st;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tagNMDATETIMEWMKEYDOWNA {
  public tagNMHDR nmhdr;
  public int nVirtKey;
  [MarshalAs(UnmanagedType.LPTStr)] public string pszFormat;
  public _SYSTEMTIME st;
}

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct tagNMDATETIMEWMKEYDOWNW {
  public tagNMHDR nmhdr;
  public int nVirtKey;
  [MarshalAs(UnmanagedType.LPTStr)] public string pszFormat;
  public _SYSTEMTIME st;
}

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
public struct tagNMDATETIMEFORMAT {
  public tagNMHDR nmhdr;
  [MarshalAs(UnmanagedType.LPTStr)] public string pszFormat;
  public _SYSTEMTIME st;
  [MarshalAs(UnmanagedType.LPTStr)] public string pszDisplay;
  /// <summary>
  /// szDisplay is a 64-character inline buffer: 128 bytes under Unicode, 64 under Ansi. pszDisplay
  /// is a separate pointer field ahead of it.
  /// </summary>
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst=64)] public string szDisplay;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tagNMDATETIMEFORMATA {
  public tagNMHDR nmhdr;
  [MarshalAs(UnmanagedType.LPTStr)] public string pszFormat;
  public _SYSTEMTIME st;
  [MarshalAs(UnmanagedType.LPTStr)] public string pszDisplay;
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst=64)] public string szDisplay;
}

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct tagNMDATETIMEFORMATW {
  public tagNMHDR nmhdr;
  [MarshalAs(UnmanagedType.LPTStr)] public string pszFormat;
  public _SYSTEMTIME st;
  [MarshalAs(UnmanagedType.LPTStr)] public string pszDisplay;
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst=64)] public string szDisplay;
}

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
public struct tagNMDATETIMEFORMATQUERY {
  public tagNMHDR nmhdr;
  [MarshalAs(UnmanagedType.LPTStr)] public string pszFormat;
  public Types.TSize szMax;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tagNMDATETIMEFORMATQUERYA {
  public tagNMHDR nmhdr;
  [MarshalAs(UnmanagedType.LPTStr)] public string pszFormat;
  public Types.TSize szMax;
}

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct tagNMDATETIMEFORMATQUERYW {
  public tagNMHDR nmhdr;
  [MarshalAs(UnmanagedType.LPTStr)] public string pszFormat;
  public Types.TSize szMax;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tagNMIPADDRESS {
  public tagNMHDR hdr;
  public int iField;
  public int iValue;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct NMPGSCROLL {
    public tagNMHDR hdr;
    public ushort fwKeys;
    public Types.TRect rcParent;
    public int iDir;
    public int iXpos;
    public int iYpos;
    public int iScroll;
  }

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct NMPGCALCSIZE {
  public tagNMHDR hdr;
  public uint dwFlag;
  public int iWidth;
  public int iHeight;
}

/// <summary>
/// hwndTrack is a 32-bit uint rather than an IntPtr, so the handle field is four bytes wide in this
/// layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tagTRACKMOUSEEVENT {
  public uint cbSize;
  public uint dwFlags;
  public uint hwndTrack;
  public uint dwHoverTime;
}

/// <summary>
/// Every read of NMCustomDraw returns a fresh copy of the record. Changing a field of that copy has
/// no effect until the whole record is assigned back through the setter.
/// </summary>
public class TWMNotifyTRB : Messages.TWMNotify {
  protected internal tagNMCUSTOMDRAWINFO GetNMCustomDraw() { return (tagNMCUSTOMDRAWINFO)Marshal.PtrToStructure((IntPtr)this.LParam, typeof(tagNMCUSTOMDRAWINFO)); }

  /// <summary>
  /// fDeleteOld is false, so the target bytes are overwritten without first freeing any
  /// substructures they pointed to.
  /// </summary>
  protected internal void SetNMCustomDraw(tagNMCUSTOMDRAWINFO Value) { Marshal.StructureToPtr(Value, (IntPtr)this.OriginalMessage.LParam, false); }

  [Browsable(false)]
  public tagNMCUSTOMDRAWINFO NMCustomDraw {
    get { return GetNMCustomDraw(); }
    set { SetNMCustomDraw(value); }
  }

  public TWMNotifyTRB() : base() {}
  public TWMNotifyTRB(Messages.TMessage Message) : base(Message) {}
}

/// <summary>
/// NmDayState and NMSelChange both decode the same LParam address. Only the property that matches
/// the record the sender actually placed there gives meaningful data.
/// </summary>
public class TWMNotifyMC : Messages.TWMNotify {
  protected internal tagNMDAYSTATE GetNmDayState() { return (tagNMDAYSTATE)Marshal.PtrToStructure((IntPtr)this.LParam, typeof(tagNMDAYSTATE)); }
  protected internal void SetNmDayState(tagNMDAYSTATE Value) { Marshal.StructureToPtr(Value, (IntPtr)this.OriginalMessage.LParam, false); }

  protected internal tagNMSELCHANGE GetNMSelChange() { return (tagNMSELCHANGE)Marshal.PtrToStructure((IntPtr)this.LParam, typeof(tagNMSELCHANGE)); }
  protected internal void SetNMSelChange(tagNMSELCHANGE Value) { Marshal.StructureToPtr(Value, (IntPtr)this.OriginalMessage.LParam, false); }

  [Browsable(false)]
  public tagNMDAYSTATE NmDayState {
    get { return GetNmDayState(); }
    set { SetNmDayState(value); }
  }

  [Browsable(false)]
  public tagNMSELCHANGE NMSelChange {
    get { return GetNMSelChange(); }
    set { SetNMSelChange(value); }
  }

  public TWMNotifyMC() : base() {}
  public TWMNotifyMC(Messages.TMessage Message) : base(Message) {}
}

public class TWMNotifyHC : Messages.TWMNotify {
  protected internal tagNMHEADER GetHDNotify() { return (tagNMHEADER)Marshal.PtrToStructure((IntPtr)this.LParam, typeof(tagNMHEADER)); }

  /// <summary>
  /// fDeleteOld is true, so StructureToPtr first frees substructures referenced by the existing
  /// unmanaged record before writing Value. The target must therefore already hold a valid
  /// tagNMHEADER.
  /// </summary>
  protected internal void SetHDNotify(tagNMHEADER Value) { Marshal.StructureToPtr((object)Value, (IntPtr)this.OriginalMessage.LParam, true); }

  [Browsable(false)]
  public tagNMHEADER HDNotify {
    get { return GetHDNotify(); }
    set { SetHDNotify(value); }
  }

  public TWMNotifyHC() : base() {}
  public TWMNotifyHC(Messages.TMessage Message) : base(Message) {}
}
}
