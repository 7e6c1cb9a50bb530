/*
 * Declares the managed layouts of shell records for folder browsing, context-menu invocation, item
 * ID lists, view settings, desk bands, search entries and desktop components. These records use
 * default packing, so unlike the ShellAPI ones their fields align to their natural size. Records
 * such as _tagCOMPPOS and _tagCOMPSTATEINFO nest by value inside _tagCOMPONENT. Interface-typed
 * fields marshal as COM interface pointers, and handles stay plain uints.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.ShlObj
{
	// The ShlObj unit's records that its interfaces and imports name and that no other file of the
	// unit holds, laid out as shlobj.h and shobjidl.h declare them. Window and other handles are
	// uints, as in the interfaces; pointers the shell owns are IntPtr.

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _browseinfo
	{
		[HWND] public uint hwndOwner;
		public IntPtr pidlRoot;
		/// <summary>
		/// pszDisplayName is an IntPtr, so the caller supplies and owns a buffer that the call can
		/// write into. lpszTitle, being a string, is only copied in.
		/// </summary>
		public IntPtr pszDisplayName;
		public string lpszTitle;
		public uint ulFlags;
		/// <summary>
		/// lpfn marshals as a native function pointer for the BFFCALLBACK delegate. The delegate
		/// object has to stay referenced for as long as native code may call it, or the garbage
		/// collector can reclaim it.
		/// </summary>
		public BFFCALLBACK lpfn;
		public int lParam;
		public int iImage;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct _browseinfoA
	{
		[HWND] public uint hwndOwner;
		public IntPtr pidlRoot;
		public IntPtr pszDisplayName;
		public string lpszTitle;
		public uint ulFlags;
		public BFFCALLBACK lpfn;
		public int lParam;
		public int iImage;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct _browseinfoW
	{
		[HWND] public uint hwndOwner;
		public IntPtr pidlRoot;
		public IntPtr pszDisplayName;
		public string lpszTitle;
		public uint ulFlags;
		public BFFCALLBACK lpfn;
		public int lParam;
		public int iImage;
	}

	/// <summary>
	/// lpVerb is a verb string or a command offset made with MAKEINTRESOURCE, hence IntPtr.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct _CMINVOKECOMMANDINFO
	{
		/// <summary>
		/// Only an ANSI form is declared, so lpParameters and lpDirectory always marshal as
		/// single-byte strings.
		/// </summary>
		public uint cbSize;
		public uint fMask;
		[HWND] public uint hwnd;
		public IntPtr lpVerb;
		public string lpParameters;
		public string lpDirectory;
		public int nShow;
		public uint dwHotKey;
		[THandle] public uint hIcon;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct _SHITEMID
	{
		/// <summary>
		/// abID declares a single byte, so marshalling this struct copies only the first ID byte.
		/// Walking a list means reading native memory and advancing cb bytes per item. For example,
		/// an item with cb = 20 carries 18 ID bytes after the two-byte cb, and the next item starts
		/// 20 bytes on.
		/// </summary>
		public ushort cb;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
		public byte[] abID;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct _ITEMIDLIST
	{
		public _SHITEMID mkid;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct _SHELLDETAILS
	{
		public int fmt;
		public int cxChar;
		public _STRRET str;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct SHCOLUMNID
	{
		public Guid fmtid;
		public uint pid;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct FOLDERSETTINGS
	{
		public uint ViewMode;
		public uint fFlags;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct FVSHOWINFO
	{
		/// <summary>
		/// punkRel marshals as an IUnknown pointer. strNewFile is an inline 260-character Unicode
		/// buffer.
		/// </summary>
		public uint cbSize;
		[HWND] public uint hwndOwner;
		public int iShow;
		public uint dwFlags;
		public TRect rect;
		[MarshalAs(UnmanagedType.IUnknown)]
		public object punkRel;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string strNewFile;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct _SV2CVW2_PARAMS
	{
		public uint cbSize;
		/// <summary>
		/// psvPrev and psbOwner marshal as COM interface pointers. pfs, prcView and pvid stay raw
		/// pointers that the caller keeps valid for the call.
		/// </summary>
		public IShellView psvPrev;
		public IntPtr pfs;
		public IShellBrowser psbOwner;
		public IntPtr prcView;
		public IntPtr pvid;
		[HWND] public uint hwndView;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct DESKBANDINFO
	{
		public uint dwMask;
		/// <summary>
		/// The four TPoint sizes lie inline, one after another. wszTitle is an inline 256-character
		/// Unicode buffer.
		/// </summary>
		public TPoint ptMinSize;
		public TPoint ptMaxSize;
		public TPoint ptIntegral;
		public TPoint ptActual;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public string wszTitle;
		public uint dwModeFlags;
		public uint crBkgnd;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct tagExtraSearch
	{
		public Guid guidSearch;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
		public string wszFriendlyName;
		/// <summary>
		/// The URL buffer is inline at two bytes per character, so it takes 4168 bytes of the
		/// record whatever the URL's length.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2084)]
		public string wszUrl;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct _tagWALLPAPEROPT
	{
		/// <summary>
		/// As with the other dwSize fields below, this is set to the record's own size so the
		/// callee can tell the layout.
		/// </summary>
		public uint dwSize;
		public uint dwStyle;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct _tagCOMPONENTSOPT
	{
		public uint dwSize;
		public int fEnableComponents;
		public int fActiveDesktop;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct _tagCOMPPOS
	{
		public uint dwSize;
		public int iLeft;
		public int iTop;
		public uint dwWidth;
		public uint dwHeight;
		public int izIndex;
		/// <summary>
		/// These flags are 32-bit ints holding nonzero for true, matching a four-byte BOOL rather
		/// than a one-byte .NET bool.
		/// </summary>
		public int fCanResize;
		public int fCanResizeX;
		public int fCanResizeY;
		public int iPreferredLeftPercent;
		public int iPreferredTopPercent;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct _tagCOMPSTATEINFO
	{
		public uint dwSize;
		public int iLeft;
		public int iTop;
		public uint dwWidth;
		public uint dwHeight;
		public uint dwItemState;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct _tagCOMPONENT
	{
		public uint dwSize;
		public uint dwID;
		public int iComponentType;
		public int fChecked;
		public int fDirty;
		public int fNoScroll;
		/// <summary>
		/// cpPos and the two state records are embedded by value, so their fields lie inline in
		/// this record rather than behind pointers.
		/// </summary>
		public _tagCOMPPOS cpPos;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string wszFriendlyName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2084)]
		public string wszSource;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2084)]
		public string wszSubscribedURL;
		public uint dwCurItemState;
		public _tagCOMPSTATEINFO csiOriginal;
		public _tagCOMPSTATEINFO csiRestored;
	}

	/// <summary>
	/// The header's one-bit flags (fShowAllObjects, fShowExtensions ... fRestFlags) share one
	/// 32-bit unit; Data holds them in that order from the lowest bit.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct SHELLFLAGSTATE
	{
		/// <summary>
		/// A flag is read by masking Data. The first flag is Data &amp; 1, the second is Data &amp;
		/// 2, the third is Data &amp; 4, and so on.
		/// </summary>
		public uint Data;
	}
}
