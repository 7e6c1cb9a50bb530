/*
 * Declares byte-packed value types that mirror the records exchanged with the Windows common
 * controls: tooltips, list views, tree views, up-down and progress controls, and drag lists. They
 * are meant for platform invoke and window messages. Most come in sets that differ only in
 * character set: Auto follows the platform default, A is narrow and W is wide, and field order
 * within a set is identical. Several embed a tagNMHDR header or another record inline, so their
 * layouts depend on those types. Every struct's static constructor forces the class constructor of
 * Unit to run.
 */
using Elrevia.Vcl;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
namespace Elrevia.Vcl.CommCtrl
{
	/// <summary>
	/// Pack = 1 removes all alignment padding, so each field starts right after the previous one,
	/// and the native side must read the record with the same packing or the offsets will disagree.
	/// No constructor fills in cbSize, so the caller sets it before handing the record over.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Auto)]
	public struct tagTOOLINFO
	{
		public uint	cbSize;
		public uint	uFlags;
		public uint	hwnd;
		public uint	uId;
		public TRect	Rect;
		public int	hInst;
		/// <summary>
		/// lpszText is marshalled as a pointer to a platform-default character string, so native
		/// code receives an address in this slot rather than inline characters.
		/// </summary>
		[MarshalAs(UnmanagedType.LPTStr)]
		public string	lpszText;
		public int	lParam;
		
		/// <summary>
		/// RunClassConstructor runs Unit's static initializer if it has not run yet and does
		/// nothing otherwise, so whatever Unit sets up is in place once this type's static
		/// constructor has executed. Every struct in this namespace repeats this same step.
		/// </summary>
		static tagTOOLINFO()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagTOOLINFO */
	
	/// <summary>
	/// ANSI variant; lpszText marshals as single-byte text.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Ansi)]
	public struct tagTOOLINFOA
	{
		public uint	cbSize;
		public uint	uFlags;
		public uint	hwnd;
		public uint	uId;
		public TRect	Rect;
		public int	hInst;
		[MarshalAs(UnmanagedType.LPStr)]
		public string	lpszText;
		public int	lParam;
		
		static tagTOOLINFOA()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagTOOLINFOA */
	
	/// <summary>
	/// Wide-character twin of tagTOOLINFO with the same field order, so the numeric fields sit at
	/// matching offsets in all three tool-info forms.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Unicode)]
	public struct tagTOOLINFOW
	{
		public uint	cbSize;
		public uint	uFlags;
		public uint	hwnd;
		public uint	uId;
		public TRect	Rect;
		public int	hInst;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string	lpszText;
		public int	lParam;
		
		static tagTOOLINFOW()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagTOOLINFOW */
	
	/// <summary>
	/// Embeds a complete tagTOOLINFOA by value after hwnd and pt, so this record's size grows with
	/// that struct and ti starts with no padding before it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Ansi)]
	public struct _TT_HITTESTINFOA
	{
		public uint	hwnd;
		public TPoint	pt;
		public tagTOOLINFOA	ti;
		
		static _TT_HITTESTINFOA()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* _TT_HITTESTINFOA */
	
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Auto)]
	public struct tagNMTTDISPINFO
	{
		public tagNMHDR	hdr;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string	lpszText;
		/// <summary>
		/// ByValTStr with SizeConst=80 lays out an inline buffer of 80 characters whose width
		/// follows the struct's CharSet: 80 bytes in the A form and 160 bytes in the W form.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=80)]
		public string	szText;
		public int	hinst;
		public uint	uFlags;
		public int	lParam;
		
		static tagNMTTDISPINFO()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagNMTTDISPINFO */
	
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Ansi)]
	public struct tagNMTTDISPINFOA
	{
		public tagNMHDR	hdr;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string	lpszText;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=80)]
		public string	szText;
		public int	hinst;
		public uint	uFlags;
		public int	lParam;
		
		static tagNMTTDISPINFOA()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagNMTTDISPINFOA */
	
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Unicode)]
	public struct tagNMTTDISPINFOW
	{
		public tagNMHDR	hdr;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string	lpszText;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=80)]
		public string	szText;
		public int	hinst;
		public uint	uFlags;
		public int	lParam;
		
		static tagNMTTDISPINFOW()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagNMTTDISPINFOW */
	
	/// <summary>
	/// Holds only numeric fields, so no CharSet is needed and the layout is the same for narrow and
	/// wide callers.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct tagDRAGLISTINFO
	{
		public uint	uNotification;
		public uint	hWnd;
		public TPoint	ptCursor;
		
		static tagDRAGLISTINFO()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagDRAGLISTINFO */
	
	/// <summary>
	/// Two unsigned 32-bit fields packed back to back give an 8-byte record.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct _UDACCEL
	{
		public uint	nSec;
		public uint	nInc;
		
		static _UDACCEL()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* _UDACCEL */
	
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct _NM_UPDOWN
	{
		public tagNMHDR	hdr;
		public int	iPos;
		public int	iDelta;
		
		static _NM_UPDOWN()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* _NM_UPDOWN */
	
	/// <summary>
	/// Two signed 32-bit ints with no padding, 8 bytes in total; nothing here checks that iLow is
	/// not above iHigh.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct PBRANGE
	{
		public int	iLow;
		public int	iHigh;
		
		static PBRANGE()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* PBRANGE */
	
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Ansi)]
	public struct tagLVFINDINFOA
	{
		public uint	flags;
		/// <summary>
		/// psz is a raw pointer that the marshaller passes through unchanged, so the caller must
		/// allocate the narrow string, keep it alive while the record is in use, and free it
		/// afterwards.
		/// </summary>
		public IntPtr	psz	;
		public int	lParam;
		public TPoint	pt;
		public uint	vkDirection;
		
		static tagLVFINDINFOA()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagLVFINDINFOA */
	
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct tagLVHITTESTINFO
	{
		public TPoint	pt;
		public uint	flags;
		public int	iItem;
		public int	iSubItem;
		
		static tagLVHITTESTINFO()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagLVHITTESTINFO */
	
	/// <summary>
	/// cchImageMax is a separate count field; nothing here ties it to the length of pszImage, so
	/// callers must keep the two consistent.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Auto)]
	public struct tagLVBKIMAGE
	{
		public uint	ulFlags;
		public uint	hbm;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string	pszImage;
		public uint	cchImageMax;
		public int	xOffsetPercent;
		public int	yOffsetPercent;
		
		static tagLVBKIMAGE()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagLVBKIMAGE */
	
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Ansi)]
	public struct tagLVBKIMAGEA
	{
		public uint	ulFlags;
		public uint	hbm;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string	pszImage;
		public uint	cchImageMax;
		public int	xOffsetPercent;
		public int	yOffsetPercent;
		
		static tagLVBKIMAGEA()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagLVBKIMAGEA */
	
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Unicode)]
	public struct tagLVBKIMAGEW
	{
		public uint	ulFlags;
		public uint	hbm;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string	pszImage;
		public uint	cchImageMax;
		public int	xOffsetPercent;
		public int	yOffsetPercent;
		
		static tagLVBKIMAGEW()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagLVBKIMAGEW */
	
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct tagNMLISTVIEW
	{
		public tagNMHDR	hdr;
		public int	iItem;
		public int	iSubItem;
		public uint	uNewState;
		public uint	uOldState;
		public uint	uChanged;
		public TPoint	ptAction;
		public int	lParam;
		
		static tagNMLISTVIEW()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagNMLISTVIEW */
	
	/// <summary>
	/// Starts with exactly the same fields as tagNMLISTVIEW in the same order and adds uKeyFlags at
	/// the end, so the shared leading fields can be read through either layout.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct tagNMITEMACTIVATE
	{
		public tagNMHDR	hdr;
		public int	iItem;
		public int	iSubItem;
		public uint	uNewState;
		public uint	uOldState;
		public uint	uChanged;
		public TPoint	ptAction;
		public int	lParam;
		public uint	uKeyFlags;
		
		static tagNMITEMACTIVATE()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagNMITEMACTIVATE */
	
	/// <summary>
	/// Begins with a full tagNMCUSTOMDRAWINFO by value, so the shared custom-draw part sits at
	/// offset 0 and the list-view colours and sub-item follow it directly.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct tagNMLVCUSTOMDRAW
	{
		public tagNMCUSTOMDRAWINFO	nmcd;
		public uint	clrText;
		public uint	clrTextBk;
		public int	iSubItem;
		
		static tagNMLVCUSTOMDRAW()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagNMLVCUSTOMDRAW */
	
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct tagNMLVCACHEHINT
	{
		public tagNMHDR	hdr;
		public int	iFrom;
		public int	iTo;
		
		static tagNMLVCACHEHINT()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagNMLVCACHEHINT */
	
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct tagNMLVFINDITEMA
	{
		public tagNMHDR	hdr;
		public int	iStart;
		public tagLVFINDINFO	lvfi;
		
		static tagNMLVFINDITEMA()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagNMLVFINDITEMA */
	
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct tagNMLVODSTATECHANGE
	{
		public tagNMHDR	hdr;
		public int	iFrom;
		public int	iTo;
		public uint	uNewState;
		public uint	uOldState;
		
		static tagNMLVODSTATECHANGE()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagNMLVODSTATECHANGE */
	
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct tagLVDISPINFOA
	{
		public tagNMHDR	hdr;
		public tagLVITEMA	item;
		
		static tagLVDISPINFOA()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagLVDISPINFOA */
	
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct tagLVKEYDOWN
	{
		public tagNMHDR	hdr;
		/// <summary>
		/// Under Pack = 1, flags begins immediately after the two bytes of wVKey, with no gap to
		/// align it to four bytes.
		/// </summary>
		public ushort	wVKey;
		public uint	flags;
		
		static tagLVKEYDOWN()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagLVKEYDOWN */
	
	/// <summary>
	/// cchTextMax is stored independently of pszText; the marshaller does not derive it from the
	/// string's length.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Auto)]
	public struct tagNMLVGETINFOTIP
	{
		public tagNMHDR	hdr;
		public uint	dwFlags;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string	pszText;
		public int	cchTextMax;
		public int	iItem;
		public int	iSubItem;
		public int	lParam;
		
		static tagNMLVGETINFOTIP()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagNMLVGETINFOTIP */
	
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Ansi)]
	public struct tagNMLVGETINFOTIPA
	{
		public tagNMHDR	hdr;
		public uint	dwFlags;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string	pszText;
		public int	cchTextMax;
		public int	iItem;
		public int	iSubItem;
		public int	lParam;
		
		static tagNMLVGETINFOTIPA()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagNMLVGETINFOTIPA */
	
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Unicode)]
	public struct tagNMLVGETINFOTIPW
	{
		public tagNMHDR	hdr;
		public uint	dwFlags;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string	pszText;
		public int	cchTextMax;
		public int	iItem;
		public int	iSubItem;
		public int	lParam;
		
		static tagNMLVGETINFOTIPW()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagNMLVGETINFOTIPW */
	
	/// <summary>
	/// Explicit layout overlays item and itemex at offset 8, so they share storage and writing one
	/// overwrites the other; read back only the one last written. Size=52 fixes the record at 52
	/// bytes, which leaves bytes 8 to 51, or 44 bytes, for the overlaid item. The fixed offsets 0
	/// and 4 place hInsertAfter directly after a four-byte hParent.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Pack = 1, CharSet=CharSet.Auto, Size=52)]
	public struct tagTVINSERTSTRUCT
	{
		[FieldOffset(0)]
		public IntPtr	hParent	;
		[FieldOffset(4)]
		public IntPtr	hInsertAfter;
		[FieldOffset(8)]
		public tagTVITEM	item	;
		[FieldOffset(8)]
		public tagTVITEMEX	itemex	;
		
		static tagTVINSERTSTRUCT()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagTVINSERTSTRUCT */
	
	/// <summary>
	/// Same overlay and 52-byte size as tagTVINSERTSTRUCT, with the narrow item types sharing
	/// offset 8.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Pack = 1, CharSet=CharSet.Ansi, Size=52)]
	public struct tagTVINSERTSTRUCTA
	{
		[FieldOffset(0)]
		public IntPtr	hParent	;
		[FieldOffset(4)]
		public IntPtr	hInsertAfter;
		[FieldOffset(8)]
		public tagTVITEMA	item	;
		[FieldOffset(8)]
		public tagTVITEMEXA	itemex	;
		
		static tagTVINSERTSTRUCTA()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagTVINSERTSTRUCTA */
	
	/// <summary>
	/// Same overlay and 52-byte size again, with the wide item types sharing offset 8.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Pack = 1, CharSet=CharSet.Unicode, Size=52)]
	public struct tagTVINSERTSTRUCTW
	{
		[FieldOffset(0)]
		public IntPtr	hParent	;
		[FieldOffset(4)]
		public IntPtr	hInsertAfter;
		[FieldOffset(8)]
		public tagTVITEMW	item	;
		[FieldOffset(8)]
		public tagTVITEMEXW	itemex	;
		
		static tagTVINSERTSTRUCTW()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagTVINSERTSTRUCTW */
	
	/// <summary>
	/// hItem is an IntPtr, so its width follows the process bitness while pt and flags keep fixed
	/// sizes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct tagTVHITTESTINFO
	{
		public TPoint	pt;
		public uint	flags;
		public IntPtr	hItem;
		
		static tagTVHITTESTINFO()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagTVHITTESTINFO */
	
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct tagTVSORTCB
	{
		public IntPtr	hParent	;
		public PFNTVCOMPARE	lpfnCompare;
		public int	lParam;
		
		static tagTVSORTCB()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagTVSORTCB */
	
	/// <summary>
	/// Carries two complete tagTVITEM records inline, the old and the new, so with Pack = 1 ptDrag
	/// starts right after the last byte of itemNew.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Auto)]
	public struct tagNMTREEVIEW
	{
		public tagNMHDR	hdr;
		public uint	action;
		public tagTVITEM	itemOld	;
		public tagTVITEM	itemNew	;
		public TPoint	ptDrag;
		
		static tagNMTREEVIEW()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagNMTREEVIEW */
	
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Ansi)]
	public struct tagNMTREEVIEWA
	{
		public tagNMHDR	hdr;
		public uint	action;
		public tagTVITEMA	itemOld	;
		public tagTVITEMA	itemNew	;
		public TPoint	ptDrag;
		
		static tagNMTREEVIEWA()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagNMTREEVIEWA */
	
	/// <summary>
	/// Declares no CharSet, so character handling for the embedded item is left to tagTVITEMA's own
	/// declaration.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct tagTVDISPINFOA
	{
		public tagNMHDR	hdr;
		public tagTVITEMA	item	;
		
		static tagTVDISPINFOA()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	} /* tagTVDISPINFOA */
	
} /* Elrevia.Vcl.CommCtrl */
