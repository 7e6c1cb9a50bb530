/*
 * Defines per-button state for a media player control, an exception type with the standard three
 * constructors, and a media device holding a 16-bit device id. A TMPButton needs __Initialize__
 * before its Bitmaps array is used, because a default struct holds a null array.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using WinTypes = System.Int32;
using WinBool = System.Boolean;
using WinDouble = System.Double;
using AnsiChar = System.Byte;
using AnsiString = System.String;
using WideChar = System.Int16;
using WideString = System.String;
using Variant = System.Object;
using PointerInt = System.Int32;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Forms;

namespace Elrevia.Vcl.MPlayer
{
	[StructLayout(LayoutKind.Auto)]
	public struct TMPButton
	{
		public bool Visible;
		public bool Enabled;
		public bool Colored;
		public bool Auto;
		public Elrevia.Vcl.Graphics.TBitmap[] Bitmaps;
		
		public void __Initialize__()
		{
			// Three slots, each null until a bitmap is assigned.
			Bitmaps = new Elrevia.Vcl.Graphics.TBitmap[3];
		}
		
		public void CopyBitmaps()
		{
			// Copying the struct shares one array; Clone gives this copy its own array, but the
			// bitmap objects stay shared.
			Bitmaps = (Elrevia.Vcl.Graphics.TBitmap[])Bitmaps.Clone();
		}
	}
	public partial class EMCIDeviceError : System.Exception
	{
		public EMCIDeviceError() : base()
		{
		}
		
		public EMCIDeviceError(System.String message) : base(message)
		{
		}
		
		public EMCIDeviceError(System.String message, System.Exception innerException) : base(message, innerException)
		{
		}
		
	}
	public partial class TMediaDevice
	{
		internal ushort FDeviceId;
	}
}
