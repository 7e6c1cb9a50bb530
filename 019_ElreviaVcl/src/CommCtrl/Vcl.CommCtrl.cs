/*
 * Declares managed copies of the Win32 property-sheet page and header structures so they can be
 * handed to native code with an exact byte layout. Each struct places every field at an explicit
 * offset with a fixed total size: 48 bytes for pages and 52 for headers. Fields that share an
 * offset overlay the same bytes, so writing one member of a pair overwrites the other. The Auto,
 * Ansi and Unicode variants use the same offsets; every string is held as an IntPtr, so the
 * CharSet setting does not change how these fields are laid out.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace Elrevia.Vcl.CommCtrl {
	/// <summary>
	/// The declared Size fixes the struct at 48 bytes; dwSize is an ordinary field that the caller
	/// fills, and nothing here sets it.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 48, CharSet = CharSet.Auto)]
	public struct _PROPSHEETPAGE {
		[FieldOffset(0)]
		public int dwSize;
		[FieldOffset(4)]
		public int dwFlags;
		[FieldOffset(8)]
		public int hInstance;
		[FieldOffset(12)]
		public IntPtr pszTemplate;
		/// <summary>
		/// pResource overlays pszTemplate at offset 12, so only one of them holds a value, and
		/// whichever was written last is what native code reads.
		/// </summary>
		[FieldOffset(12)]
		public IntPtr pResource;
		[FieldOffset(16)]
		public int hIcon;
		/// <summary>
		/// pszIcon shares offset 16 with the integer hIcon, so the icon is given either as a handle
		/// or as a pointer, never both.
		/// </summary>
		[FieldOffset(16)]
		public IntPtr pszIcon;
		[FieldOffset(20)]
		public IntPtr pszTitle;
		[FieldOffset(24)]
		public IntPtr pfnDlgProc;
		[FieldOffset(28)]
		public int lParam;
		[FieldOffset(32)]
		public Elrevia.Vcl.CommCtrl.LPFNPSPCALLBACK pfnCallback;
		[FieldOffset(36)]
		public IntPtr pcRefParent;
		[FieldOffset(40)]
		public IntPtr pszHeaderTitle;
		[FieldOffset(44)]
		public IntPtr pszHeaderSubTitle;
		/// <summary>
		/// The first initialisation of this type also runs Unit's class constructor, so that unit's
		/// static setup comes first.
		/// </summary>
		static _PROPSHEETPAGE() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	}

	/// <summary>
	/// Same offsets and 48-byte size as _PROPSHEETPAGE; only the CharSet attribute differs.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 48, CharSet = CharSet.Ansi)]
	public struct _PROPSHEETPAGEA {
		[FieldOffset(0)]
		public int dwSize;
		[FieldOffset(4)]
		public int dwFlags;
		[FieldOffset(8)]
		public int hInstance;
		[FieldOffset(12)]
		public IntPtr pszTemplate;
		[FieldOffset(12)]
		public IntPtr pResource;
		[FieldOffset(16)]
		public int hIcon;
		[FieldOffset(16)]
		public IntPtr pszIcon;
		[FieldOffset(20)]
		public IntPtr pszTitle;
		[FieldOffset(24)]
		public IntPtr pfnDlgProc;
		[FieldOffset(28)]
		public int lParam;
		[FieldOffset(32)]
		public Elrevia.Vcl.CommCtrl.LPFNPSPCALLBACK pfnCallback;
		[FieldOffset(36)]
		public IntPtr pcRefParent;
		[FieldOffset(40)]
		public IntPtr pszHeaderTitle;
		[FieldOffset(44)]
		public IntPtr pszHeaderSubTitle;
		static _PROPSHEETPAGEA() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	}

	/// <summary>
	/// Same offsets and 48-byte size as _PROPSHEETPAGE, declared with the Unicode character set.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 48, CharSet = CharSet.Unicode)]
	public struct _PROPSHEETPAGEW {
		[FieldOffset(0)]
		public int dwSize;
		[FieldOffset(4)]
		public int dwFlags;
		[FieldOffset(8)]
		public int hInstance;
		[FieldOffset(12)]
		public IntPtr pszTemplate;
		[FieldOffset(12)]
		public IntPtr pResource;
		[FieldOffset(16)]
		public int hIcon;
		[FieldOffset(16)]
		public IntPtr pszIcon;
		[FieldOffset(20)]
		public IntPtr pszTitle;
		[FieldOffset(24)]
		public IntPtr pfnDlgProc;
		[FieldOffset(28)]
		public int lParam;
		[FieldOffset(32)]
		public Elrevia.Vcl.CommCtrl.LPFNPSPCALLBACK pfnCallback;
		[FieldOffset(36)]
		public IntPtr pcRefParent;
		[FieldOffset(40)]
		public IntPtr pszHeaderTitle;
		[FieldOffset(44)]
		public IntPtr pszHeaderSubTitle;
		static _PROPSHEETPAGEW() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	}

	/// <summary>
	/// Header for a whole sheet, 52 bytes, with overlaid pairs at offsets 16, 28, 32, 40 and 48.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 52, CharSet = CharSet.Auto)]
	public struct _PROPSHEETHEADER {
		[FieldOffset(0)]
		public int dwSize;
		[FieldOffset(4)]
		public int dwFlags;
		[FieldOffset(8)]
		public uint hwndParent;
		[FieldOffset(12)]
		public int hInstance;
		[FieldOffset(16)]
		public int hIcon;
		[FieldOffset(16)]
		public IntPtr pszIcon;
		[FieldOffset(20)]
		public IntPtr pszCaption;
		[FieldOffset(24)]
		public int nPages;
		[FieldOffset(28)]
		public int nStartPage;
		/// <summary>
		/// The start page is given either as an index in nStartPage or as a pointer in pStartPage,
		/// since both live at offset 28.
		/// </summary>
		[FieldOffset(28)]
		public IntPtr pStartPage;
		[FieldOffset(32)]
		public IntPtr ppsp;
		/// <summary>
		/// ppsp and phpage share offset 32, so the page array goes in as one pointer, and what it
		/// points to is decided by whoever fills the struct.
		/// </summary>
		[FieldOffset(32)]
		public IntPtr phpage;
		[FieldOffset(36)]
		public Elrevia.Vcl.CommCtrl.PFNPROPSHEETCALLBACK pfnCallback;
		[FieldOffset(40)]
		public uint hbmWatermark;
		/// <summary>
		/// The watermark, and the header bitmap at offset 48, are each a handle or a pointer that
		/// overlay one another.
		/// </summary>
		[FieldOffset(40)]
		public IntPtr pszbmWatermark;
		[FieldOffset(44)]
		public uint hplWatermark;
		[FieldOffset(48)]
		public uint hbmHeader;
		[FieldOffset(48)]
		public IntPtr pszbmHeader;
		static _PROPSHEETHEADER() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	}

	/// <summary>
	/// Ansi counterpart with the same offsets and 52-byte size as _PROPSHEETHEADER.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 52, CharSet = CharSet.Ansi)]
	public struct _PROPSHEETHEADERA {
		[FieldOffset(0)]
		public int dwSize;
		[FieldOffset(4)]
		public int dwFlags;
		[FieldOffset(8)]
		public uint hwndParent;
		[FieldOffset(12)]
		public int hInstance;
		[FieldOffset(16)]
		public int hIcon;
		[FieldOffset(16)]
		public IntPtr pszIcon;
		[FieldOffset(20)]
		public IntPtr pszCaption;
		[FieldOffset(24)]
		public int nPages;
		[FieldOffset(28)]
		public int nStartPage;
		[FieldOffset(28)]
		public IntPtr pStartPage;
		[FieldOffset(32)]
		public IntPtr ppsp;
		[FieldOffset(32)]
		public IntPtr phpage;
		[FieldOffset(36)]
		public Elrevia.Vcl.CommCtrl.PFNPROPSHEETCALLBACK pfnCallback;
		[FieldOffset(40)]
		public uint hbmWatermark;
		[FieldOffset(40)]
		public IntPtr pszbmWatermark;
		[FieldOffset(44)]
		public uint hplWatermark;
		[FieldOffset(48)]
		public uint hbmHeader;
		[FieldOffset(48)]
		public IntPtr pszbmHeader;
		static _PROPSHEETHEADERA() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	}
}
