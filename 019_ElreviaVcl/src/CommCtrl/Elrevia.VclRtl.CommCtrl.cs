/*
 * Declares managed structures laid out byte for byte like the Windows common-control records for
 * property sheets, headers, toolbars, rebars and control notifications, so they can cross the
 * interop boundary through the marshaler. Every structure uses Pack=1, so fields sit back to back
 * with no padding, and offsets follow directly from field order and sizes. Notification records
 * begin with a tagNMHDR, or with another record that does, so a pointer received with a
 * notification can be read first as the header and then as the full record. Several records come
 * in plain, A and W forms whose field lists match and which differ only in the CharSet given to
 * StructLayout.
 */
using Elrevia.Vcl.Windows;
using Elrevia.Delphi;
using System;

namespace Elrevia.Vcl.CommCtrl
{

	/// <summary>
	/// Explicit offsets let pairs of fields share one slot, modelling native unions: hIcon and
	/// pszIcon at 16, nStartPage and pStartPage at 28, ppsp and phpage at 32, and the watermark and
	/// header pairs at 40 and 48. Writing one member of a pair overwrites the other, so set only
	/// the member the flags select. Pointer fields are spaced 4 bytes apart, so the layout holds
	/// where IntPtr is 4 bytes; the last slot at 48 plus 4 bytes gives the fixed Size of 52.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Pack=1, Size=52, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
	public struct _PROPSHEETHEADERW
	{
		/// <summary>
		/// Byte size of the header as the native side expects it, 52 for this layout; set it before
		/// passing the structure.
		/// </summary>
		[System.Runtime.InteropServices.FieldOffset(0)]
		public int dwSize;
		[System.Runtime.InteropServices.FieldOffset(4)]
		public int dwFlags;
		[System.Runtime.InteropServices.FieldOffset(8)]
		public uint hwndParent;
		[System.Runtime.InteropServices.FieldOffset(12)]
		public int hInstance;
		[System.Runtime.InteropServices.FieldOffset(16)]
		public int hIcon;
		[System.Runtime.InteropServices.FieldOffset(16)]
		public System.IntPtr pszIcon;
		[System.Runtime.InteropServices.FieldOffset(20)]
		public System.IntPtr pszCaption;
		[System.Runtime.InteropServices.FieldOffset(24)]
		public int nPages;
		[System.Runtime.InteropServices.FieldOffset(28)]
		public int nStartPage;
		[System.Runtime.InteropServices.FieldOffset(28)]
		public System.IntPtr pStartPage;
		[System.Runtime.InteropServices.FieldOffset(32)]
		public System.IntPtr ppsp;
		[System.Runtime.InteropServices.FieldOffset(32)]
		public System.IntPtr phpage;
		[System.Runtime.InteropServices.FieldOffset(36)]
		public PFNPROPSHEETCALLBACK pfnCallback;
		[System.Runtime.InteropServices.FieldOffset(40)]
		public uint hbmWatermark;
		[System.Runtime.InteropServices.FieldOffset(40)]
		public System.IntPtr pszbmWatermark;
		[System.Runtime.InteropServices.FieldOffset(44)]
		public uint hplWatermark;
		[System.Runtime.InteropServices.FieldOffset(48)]
		public uint hbmHeader;
		[System.Runtime.InteropServices.FieldOffset(48)]
		public System.IntPtr pszbmHeader;
}

	/// <summary>
	/// Set dwSize to 8, the byte size of these two packed uint fields, and dwICC to the flags for
	/// the control classes to register.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct tagINITCOMMONCONTROLSEX
	{
		public uint dwSize;
		public uint dwICC;
}

	/// <summary>
	/// dwSize here is 12, the size of three packed uint fields.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct tagCOLORSCHEME
	{
		public uint dwSize;
		public uint clrBtnHighlight;
		public uint clrBtnShadow;
}

	/// <summary>
	/// hdr comes first so this record can be read from the same pointer as the notification header;
	/// pt and dwHitInfo describe where the mouse event fell.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct tagNMMOUSE
	{
		public tagNMHDR hdr;
		public uint dwItemSpec;
		public uint dwItemData;
		public Elrevia.Vcl.Types.TPoint pt;
		public uint dwHitInfo;
}

	/// <summary>
	/// piid and pObject are raw pointers, so the interface id and the object they point to are read
	/// or filled by the caller, not by the marshaler.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct tagNMOBJECTNOTIFY
	{
		public tagNMHDR hdr;
		public int iItem;
		public System.IntPtr piid;
		public System.IntPtr pObject;
		public int hResult;
		public uint dwFlags;
}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct tagNMKEY
	{
		public tagNMHDR hdr;
		public uint nVKey;
		public uint uFlags;
}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct tagNMCHAR
	{
		public tagNMHDR hdr;
		public uint ch;
		public uint dwItemPrev;
		public uint dwItemNext;
}

	/// <summary>
	/// Shared custom-draw record: tagNMTTCUSTOMDRAW and _NMTBCUSTOMDRAW embed it as their first
	/// field, so one pointer can be read as this base or as the larger record. dwDrawStage tells
	/// which drawing stage the notification is for.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct tagNMCUSTOMDRAWINFO
	{
		public tagNMHDR hdr;
		public uint dwDrawStage;
		public uint hdc;
		public Elrevia.Vcl.Types.TRect rc;
		public uint dwItemSpec;
		public uint uItemState;
		public int lItemlParam;
}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct tagNMTTCUSTOMDRAW
	{
		public tagNMCUSTOMDRAWINFO nmcd;
		public uint uDrawFlags;
}

	/// <summary>
	/// Unused1 and Unused2 keep rcImage at offset 16 under Pack=1: hbmImage, hbmMask and the two
	/// unused ints take 4 bytes each.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct _IMAGEINFO
	{
		public uint hbmImage;
		public uint hbmMask;
		public int Unused1;
		public int Unused2;
		public Elrevia.Vcl.Types.TRect rcImage;
}

	/// <summary>
	/// pszText is an IntPtr, so CharSet does not affect it: the caller supplies the buffer and
	/// gives its capacity in cchTextMax. Mask states which fields are valid.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
	public struct _HD_ITEM
	{
		public uint Mask;
		public int cxy;
		public System.IntPtr pszText;
		public uint hbm;
		public int cchTextMax;
		public int fmt;
		public int lParam;
		public int iImage;
		public int iOrder;
}

	/// <summary>
	/// Same fields as _HD_ITEM without a CharSet; because text is held as an IntPtr, the two lay
	/// out identically.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct _HD_ITEMA
	{
		public uint Mask;
		public int cxy;
		public System.IntPtr pszText;
		public uint hbm;
		public int cchTextMax;
		public int fmt;
		public int lParam;
		public int iImage;
		public int iOrder;
}

	/// <summary>
	/// Both fields point to memory the caller owns, a rectangle and a window-position record; the
	/// structure itself carries no data.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct _HD_LAYOUT
	{
		public IntPtr Rect;
		public IntPtr WindowPos;
}

	/// <summary>
	/// Point is the input; Flags and Item come back from the hit test.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct _HD_HITTESTINFO
	{
		public Elrevia.Vcl.Types.TPoint Point;
		public uint Flags;
		public int Item;
}

	/// <summary>
	/// PItem is a raw pointer to the header item record, to be read with the item layout that
	/// matches the notification's character form.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct tagNMHEADERA
	{
		public Elrevia.Vcl.Windows.tagNMHDR Hdr;
		public int Item;
		public int Button;
		public IntPtr PItem;
}

	/// <summary>
	/// The string field makes this record non-blittable, so it must go through the marshaler, for
	/// example Marshal.PtrToStructure on the notification pointer, which copies the text into a new
	/// managed string. Changes to that string do not reach native memory unless the record is
	/// marshaled back.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
	public struct tagNMHDDISPINFO
	{
		public Elrevia.Vcl.Windows.tagNMHDR hdr;
		public int iItem;
		public uint mask;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pszText;
		public int cchTextMax;
		public int iImage;
		public int lParam;
}

	/// <summary>
	/// Field list matches tagNMHDDISPINFO; only the StructLayout CharSet differs.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct tagNMHDDISPINFOA
	{
		public Elrevia.Vcl.Windows.tagNMHDR hdr;
		public int iItem;
		public uint mask;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pszText;
		public int cchTextMax;
		public int iImage;
		public int lParam;
}

	/// <summary>
	/// Unicode form of the same record; the field list is unchanged.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
	public struct tagNMHDDISPINFOW
	{
		public Elrevia.Vcl.Windows.tagNMHDR hdr;
		public int iItem;
		public uint mask;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pszText;
		public int cchTextMax;
		public int iImage;
		public int lParam;
}

	/// <summary>
	/// Under Pack=1 the bReserved word keeps dwData aligned: iBitmap takes bytes 0 to 3, idCommand
	/// 4 to 7, fsState 8, fsStyle 9, bReserved 10 to 11, dwData 12 to 15 and iString 16 to 19,
	/// which gives 20 bytes in all. Without bReserved, dwData and iString would move 2 bytes
	/// earlier.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct _TBBUTTON
	{
		public int iBitmap;
		public int idCommand;
		public System.Byte fsState;
		public System.Byte fsStyle;
		public System.UInt16 bReserved;
		public int dwData;
		public int iString;
}

	/// <summary>
	/// One color substitution: cFrom is the color to replace and cTo the color put in its place.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct _COLORMAP
	{
		public uint cFrom;
		public uint cTo;
}

	/// <summary>
	/// Extends tagNMCUSTOMDRAWINFO with brushes, a pen, colors and text placement; the base must
	/// stay first so the shared pointer can still be read as the base record.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct _NMTBCUSTOMDRAW
	{
		public tagNMCUSTOMDRAWINFO nmcd;
		public uint hbrMonoDither;
		public uint hbrLines;
		public uint hpenLines;
		public uint clrText;
		public uint clrMark;
		public uint clrTextHighlight;
		public uint clrBtnFace;
		public uint clrBtnHighlight;
		public uint clrHighlightHotTrack;
		public Elrevia.Vcl.Types.TRect rcText;
		public int nStringBkMode;
		public int nHLStringBkMode;
}

	/// <summary>
	/// Identifies a bitmap source by instance handle and resource id.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct tagTBADDBITMAP
	{
		public int hInst;
		public uint nID;
}

	/// <summary>
	/// Registry location for saving state: hkr is the key handle held as an int, and pszSubKey and
	/// pszValueName are marshaled as platform strings.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
	public struct tagTBSAVEPARAMS
	{
		public int hkr;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pszSubKey;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pszValueName;
}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct tagTBSAVEPARAMSA
	{
		public int hkr;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pszSubKey;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pszValueName;
}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
	public struct tagTBSAVEPARAMSW
	{
		public int hkr;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pszSubKey;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pszValueName;
}

	/// <summary>
	/// iButton is the button index, and dwFlags places the mark relative to that button.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct TBINSERTMARK
	{
		public int iButton;
		public uint dwFlags;
}

	/// <summary>
	/// Old and new bitmap sources, each given as an instance handle and a resource id, plus the
	/// button count for the replacement.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct TBREPLACEBITMAP
	{
		public int hInstOld;
		public uint nIDOld;
		public int hInstNew;
		public uint nIDNew;
		public int nButtons;
}

	/// <summary>
	/// idOld and idNew are the command ids of the hot item before and after the change; dwFlags
	/// describes the change.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct tagNMTBHOTITEM
	{
		public tagNMHDR hdr;
		public int idOld;
		public int idNew;
		public uint dwFlags;
}

	/// <summary>
	/// Text the handler writes into pszText reaches native memory only if the record is marshaled
	/// back; cchTextMax bounds the native buffer in characters.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
	public struct tagNMTBGETINFOTIP
	{
		public tagNMHDR hdr;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pszText;
		public int cchTextMax;
		public int iItem;
		public int lParam;
}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct tagNMTBGETINFOTIPA
	{
		public tagNMHDR hdr;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pszText;
		public int cchTextMax;
		public int iItem;
		public int lParam;
}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
	public struct tagNMTBGETINFOTIPW
	{
		public tagNMHDR hdr;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pszText;
		public int cchTextMax;
		public int iItem;
		public int lParam;
}

	/// <summary>
	/// dwMask states which of iImage and pszText the notification asks for, and cchText gives the
	/// text capacity.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
	public struct NMTBDISPINFO
	{
		public tagNMHDR hdr;
		public uint dwMask;
		public int idCommand;
		public uint lParam;
		public int iImage;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pszText;
		public int cchText;
}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct NMTBDISPINFOA
	{
		public tagNMHDR hdr;
		public uint dwMask;
		public int idCommand;
		public uint lParam;
		public int iImage;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pszText;
		public int cchText;
}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
	public struct NMTBDISPINFOW
	{
		public tagNMHDR hdr;
		public uint dwMask;
		public int idCommand;
		public uint lParam;
		public int iImage;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pszText;
		public int cchText;
}

	/// <summary>
	/// Embeds a full _TBBUTTON by value, so its 20 bytes follow iItem directly. pszText stays a raw
	/// pointer, with cchText as its length.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct tagNMTOOLBARA
	{
		public tagNMHDR hdr;
		public int iItem;
		public _TBBUTTON tbButton;
		public int cchText;
		public System.IntPtr pszText;
}

	/// <summary>
	/// cbSize here is 12, three 4-byte fields; fMask marks whether himl is valid.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct tagREBARINFO
	{
		public uint cbSize;
		public uint fMask;
		public int himl;
}

	/// <summary>
	/// cbSize must match the 20 four-byte fields, which is 80 bytes where the string pointer is 4
	/// bytes. fMask names which fields the control reads or fills, so fields it leaves out may hold
	/// anything.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
	public struct tagREBARBANDINFO
	{
		public uint cbSize;
		public uint fMask;
		public uint fStyle;
		public uint clrFore;
		public uint clrBack;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string lpText;
		public uint cch;
		public int iImage;
		public uint hwndChild;
		public uint cxMinChild;
		public uint cyMinChild;
		public uint cx;
		public uint hbmBack;
		public int wID;
		public uint cyChild;
		public uint cyMaxChild;
		public uint cyIntegral;
		public uint cxIdeal;
		public int lParam;
		public uint cxHeader;
}

	/// <summary>
	/// Field list matches tagREBARBANDINFO; only the StructLayout CharSet differs.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct tagREBARBANDINFOA
	{
		public uint cbSize;
		public uint fMask;
		public uint fStyle;
		public uint clrFore;
		public uint clrBack;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string lpText;
		public uint cch;
		public int iImage;
		public uint hwndChild;
		public uint cxMinChild;
		public uint cyMinChild;
		public uint cx;
		public uint hbmBack;
		public int wID;
		public uint cyChild;
		public uint cyMaxChild;
		public uint cyIntegral;
		public uint cxIdeal;
		public int lParam;
		public uint cxHeader;
}

	/// <summary>
	/// Unicode form of the band record, with the same fields and the same cbSize rule.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
	public struct tagREBARBANDINFOW
	{
		public uint cbSize;
		public uint fMask;
		public uint fStyle;
		public uint clrFore;
		public uint clrBack;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string lpText;
		public uint cch;
		public int iImage;
		public uint hwndChild;
		public uint cxMinChild;
		public uint cyMinChild;
		public uint cx;
		public uint hbmBack;
		public int wID;
		public uint cyChild;
		public uint cyMaxChild;
		public uint cyIntegral;
		public uint cxIdeal;
		public int lParam;
		public uint cxHeader;
}

	/// <summary>
	/// rcChild and rcBand are the child and band rectangles for band uBand; wID identifies the
	/// band.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct tagNMREBARCHILDSIZE
	{
		public tagNMHDR hdr;
		public uint uBand;
		public uint wID;
		public Elrevia.Vcl.Types.TRect rcChild;
		public Elrevia.Vcl.Types.TRect rcBand;
}

	/// <summary>
	/// dwMask states which of uBand, fStyle, wID and lParam carry values.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct tagNMREBAR
	{
		public tagNMHDR hdr;
		public uint dwMask;
		public uint uBand;
		public uint fStyle;
		public uint wID;
		public int lParam;
}

	/// <summary>
	/// rcTarget is the requested size and rcActual the size reached; fChanged reports whether the
	/// layout changed.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct tagNMRBAUTOSIZE
	{
		public tagNMHDR hdr;
		public LongBool fChanged;
		public Elrevia.Vcl.Types.TRect rcTarget;
		public Elrevia.Vcl.Types.TRect rcActual;
}

	/// <summary>
	/// pt is the input point; flags and iBand report where it fell.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct _RB_HITTESTINFO
	{
		public Elrevia.Vcl.Types.TPoint pt;
		public uint flags;
		public int iBand;
}
}
