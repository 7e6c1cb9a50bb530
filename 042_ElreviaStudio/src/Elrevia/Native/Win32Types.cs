/*
 * Declares the structures and flag enums that match the Win32 structures of the same names, so the
 * studio can pass them to native Windows calls. Sequential layout keeps the fields in declared
 * order, which is what lets the marshaller match the native layout, so reordering or retyping a
 * field breaks those calls. RECT converts implicitly to and from System.Drawing.Rectangle. _Rect
 * is a managed class that holds its box by position and extent instead.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Elrevia.Native
{
	[StructLayout(LayoutKind.Sequential)]
	public struct POINT
	{
		public int x;
		public int y;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct SIZE
	{
		public int cx;
		public int cy;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct RECT
	{
		/// <summary>
		/// RECT stores edges, not size: _right and _bottom are coordinates, and Width and Height
		/// are derived from them.
		/// </summary>
		public int _left;
		public int _top;
		public int _right;
		public int _bottom;

		public int Left { get { return _left; } set { _left = value; } }
		public int Top { get { return _top; } set { _top = value; } }
		public int Right { get { return _right; } set { _right = value; } }
		public int Bottom { get { return _bottom; } set { _bottom = value; } }
		/// <summary>
		/// For example, _left 10 and _right 40 give Width 30. A _right smaller than _left gives a
		/// negative width.
		/// </summary>
		public int Width { get { return _right - _left; } }
		public int Height { get { return _bottom - _top; } }

		/// <summary>
		/// Both RECT and Rectangle.FromLTRB work from edges, so this conversion keeps all four
		/// coordinates.
		/// </summary>
		public static implicit operator Rectangle(RECT rect)
		{
			return Rectangle.FromLTRB(rect._left, rect._top, rect._right, rect._bottom);
		}

		/// <summary>
		/// Rectangle.Right and Bottom are X + Width and Y + Height, so converting a Rectangle to
		/// RECT and back gives the same rectangle.
		/// </summary>
		public static implicit operator RECT(Rectangle rect)
		{
			RECT result = new RECT();
			result._left = rect.Left;
			result._top = rect.Top;
			result._right = rect.Right;
			result._bottom = rect.Bottom;
			return result;
		}
	}

	/// <summary>
	/// A rectangle kept by position and extent, as the menu designer lays out its items; an item
	/// holds one and has it assigned in place.
	/// </summary>
	public class _Rect
	{
		/// <summary>
		/// Unlike RECT, these fields hold position and extent, so the right edge is Left + Width.
		/// </summary>
		public int Left;
		public int Top;
		public int Width;
		public int Height;

		/// <summary>
		/// The test is half-open. With Left 10 and Width 5, x values 10 through 14 are inside and
		/// 15 is outside. A zero or negative Width or Height contains no point.
		/// </summary>
		public bool Contains(POINT point)
		{
			return point.x >= Left && point.x < Left + Width && point.y >= Top && point.y < Top + Height;
		}

		/// <summary>
		/// Copies the values into this instance instead of replacing it, so every holder of this
		/// reference sees the new box. A null source throws NullReferenceException.
		/// </summary>
		public void Assign(_Rect source)
		{
			Left = source.Left;
			Top = source.Top;
			Width = source.Width;
			Height = source.Height;
		}
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct NCCALCSIZE_PARAMS
	{
		public RECT rgrc0;
		public RECT rgrc1;
		public RECT rgrc2;
		/// <summary>
		/// IntPtr follows the process's pointer size, so the struct's size differs between 32-bit
		/// and 64-bit processes.
		/// </summary>
		public IntPtr lppos;
	}

	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
	public struct LVITEMW
	{
		public int mask;
		public int iItem;
		public int iSubItem;
		public int state;
		public int stateMask;
		/// <summary>
		/// The text is a raw pointer; the caller supplies the buffer and gives its length in
		/// characters through cchTextMax.
		/// </summary>
		public IntPtr pszText;
		public int cchTextMax;
		public int iImage;
		public IntPtr lParam;
		public int iIndent;
	}

	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
	public struct LVCOLUMNW
	{
		public int mask;
		public int fmt;
		public int cx;
		public IntPtr pszText;
		public int cchTextMax;
		public int iSubItem;
	}

	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
	public struct TEXTMETRIC
	{
		public int tmHeight;
		public int tmAscent;
		public int tmDescent;
		public int tmInternalLeading;
		public int tmExternalLeading;
		public int tmAveCharWidth;
		public int tmMaxCharWidth;
		public int tmWeight;
		public int tmOverhang;
		public int tmDigitizedAspectX;
		public int tmDigitizedAspectY;
		/// <summary>
		/// CharSet.Unicode marshals these char fields as two bytes each, which matches the
		/// wide-character form of the structure.
		/// </summary>
		public char tmFirstChar;
		public char tmLastChar;
		public char tmDefaultChar;
		public char tmBreakChar;
		public byte tmItalic;
		public byte tmUnderlined;
		public byte tmStruckOut;
		public byte tmPitchAndFamily;
		public byte tmCharSet;
	}

	[Flags]
	public enum TME
	{
		HOVER = 0x00000001,
		LEAVE = 0x00000002,
		NONCLIENT = 0x00000010,
		/// <summary>
		/// 0x80000000 is larger than int.MaxValue, so it needs the unchecked cast; CANCEL is
		/// therefore int.MinValue, a negative value.
		/// </summary>
		CANCEL = unchecked((int)0x80000000)
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct TRACKMOUSEEVENT
	{
		/// <summary>
		/// Win32 requires cbSize to be set to the structure's size,
		/// Marshal.SizeOf(typeof(TRACKMOUSEEVENT)), before the call.
		/// </summary>
		public int cbSize;
		public TME dwFlags;
		public IntPtr hwndTrack;
		public int dwHoverTime;
	}

	[Flags]
	public enum DCX
	{
		WINDOW = 0x00000001,
		CACHE = 0x00000002,
		CLIPSIBLINGS = 0x00000010,
		INTERSECTRGN = 0x00000080
	}

	/// <summary>
	/// Plain values, not flags, so they are never combined.
	/// </summary>
	public enum SW
	{
		HIDE = 0,
		SHOWNORMAL = 1,
		SHOWNOACTIVATE = 4,
		SHOW = 5
	}

	[Flags]
	public enum RDW
	{
		INVALIDATE = 0x0001,
		ERASE = 0x0004,
		ALLCHILDREN = 0x0080,
		UPDATENOW = 0x0100,
		FRAME = 0x0400
	}

	public enum RegKind
	{
		RegKind_Default = 0,
		RegKind_Register = 1,
		RegKind_None = 2
	}
}
