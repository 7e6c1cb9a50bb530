using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommDlg;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Controls;
using Dlgs = Elrevia.Vcl.Units.Dlgs;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Math;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Printers;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.WinUtils;

namespace Elrevia.Vcl.Dialogs
{
	public partial class Unit
	{
		// The Dialogs unit's option tables and its window and printer helpers, which the common
		// dialogs call: moved unchanged out of Unit.cs, whose message dialogs wait for their controls.
		public const byte MaxCustomColors = 16;
		public static bool ForceCurrentDirectory = false;
		internal static uint FindMsg;
		internal static readonly uint[] OpenOptionFlags = new uint[22] { 1, 2, 4, 8, 16, 256, 512, 1024, 2048, 4096, 8192, 16384, 32768, 65536, 131072, 262144, 524288, 1048576, 4194304, 8388608, 33554432, 268435456 };
		internal static readonly uint[] OpenOptionExFlags = new uint[1] { 1 };
		internal static readonly uint[] ColorOptionFlags = new uint[5] { 2, 4, 8, 128, 256 };
		internal static readonly uint[] FontOptionFlags = new uint[16] { 1024, 262144, 256, 16384, 65536, 524288, 2048, 4096, 2097152, 1048576, 2048, 4, 163843, 8192, 131072, 512 };
		internal static readonly uint[] FontDeviceFlags = new uint[3] { 1, 2, 3 };
		internal static readonly TPageType[] PageTypes = new TPageType[2] { TPageType.ptEnvelope, TPageType.ptPaper };
		internal static readonly TPrinterOrientation[] PrinterOrientations = new TPrinterOrientation[2] { TPrinterOrientation.poPortrait, TPrinterOrientation.poLandscape };
		internal static readonly uint[] PrintOptionFlags = new uint[13] { 1, 8, 32768, 65536, 16384, 4, 2048, 1024, 4096, 16, 32, 2, 128 };
		
		/// <summary>
		/// Centers the window across the monitor but places it a third of the way down; the flags
		/// keep its size, its z-order and its activation.
		/// </summary>
		internal static void CenterWindow([HWND] uint Wnd)
		{
			TMonitor monitor;
			TRect rect;
			
			Windows.Unit.GetWindowRect(Wnd, out rect);
			
			// Prefers the monitor of the active form, then that of the main form, and falls back
			// to the first monitor when there is no main form.
			if (Forms.Unit.Application.MainForm != null)
			{
				if (Forms.Unit.Screen.ActiveForm != null)
					monitor = Forms.Unit.Screen.ActiveForm.Monitor;
				else
					monitor = Forms.Unit.Application.MainForm.Monitor;
			}
			else
				monitor = Forms.Unit.Screen.get_Monitors(0);
			
			Windows.Unit.SetWindowPos(Wnd, 0, monitor.Left + (monitor.Width - rect.Right + rect.Left) / 2, monitor.Top + (monitor.Height - rect.Bottom + rect.Top) / 3, 0, 0, 21);
		}
		
		internal static unsafe void GetPrinterHandles(ref int DeviceMode, ref int DeviceNames)
		{
			int length;
			string device = null, driver = null, port = null;
			_devicemode devMode;
			IntPtr devModeHandle = IntPtr.Zero;
			ushort byteOffset, charOffset;
			tagDEVNAMES names = new tagDEVNAMES();
			byte[] bytes;
			int dataSize;
			Printers.Unit.Printer().GetPrinter(ref device, ref driver, ref port, ref devModeHandle);
			IntPtr buffer;
			byte[] data;
			
			// When the printer gives back no DEVMODE, neither handle is written and the caller's
			// values stay as they were.
			if (devModeHandle != IntPtr.Zero)
			{
				// The copy is a fixed-size DEVMODE plus 64 characters of room; only the fixed
				// structure is copied into it, so any driver-specific data past it does not travel
				// with the copy.
				DeviceMode = Windows.Unit.GlobalAlloc(66, (uint)(sizeof(_devicemode) + 64 * Marshal.SystemDefaultCharSize));
				buffer = Windows.Unit.GlobalLock(DeviceMode);
				
				try
				{
					devMode = (_devicemode)Marshal.PtrToStructure(devModeHandle, typeof(_devicemode));
					Marshal.StructureToPtr(devMode, buffer, false);
				}
				finally
				{
					Windows.Unit.GlobalUnlock(DeviceMode);
				}
				
				// Each name is padded to its length plus one and that last slot is overwritten
				// with a null, so the bytes copied below carry their own terminator.
				length = ((driver?.Length ?? 0) + 1);
				
				if (driver == null)
					driver = string.Empty;
				
				if (length <= driver.Length)
					driver = driver.Substring(0, length);
				else
					driver = driver.PadRight(length);
				
				global::Elrevia.Delphi.Units.System.SetStringChar(ref driver, length - 1, '\0');
				length = ((device?.Length ?? 0) + 1);
				
				if (device == null)
					device = string.Empty;
				
				if (length <= device.Length)
					device = device.Substring(0, length);
				else
					device = device.PadRight(length);
				
				global::Elrevia.Delphi.Units.System.SetStringChar(ref device, length - 1, '\0');
				length = ((port?.Length ?? 0) + 1);
				
				if (port == null)
					port = string.Empty;
				
				if (length <= port.Length)
					port = port.Substring(0, length);
				else
					port = port.PadRight(length);
				
				global::Elrevia.Delphi.Units.System.SetStringChar(ref port, length - 1, '\0');
				// Each of the three strings already ends in the terminating null set above, so
				// this sum is the whole string area that follows the header.
				dataSize = ((((device?.Length ?? 0) + (driver?.Length ?? 0) + (port?.Length ?? 0)) * Marshal.SystemDefaultCharSize));
				data = new byte[dataSize];
				byteOffset = 0;
				// DEVNAMES offsets count characters, not bytes, from the start of the block, so
				// the first string starts right after the header at header size divided by the
				// character size.
				charOffset = (ushort)(Marshal.SizeOf(typeof(tagDEVNAMES)) / Marshal.SystemDefaultCharSize);
				names.wDriverOffset = charOffset;
				bytes = global::Elrevia.Delphi.Units.System.PlatformBytesOf(driver);
				length = bytes != null ? bytes.Length : 0;
				Array.Copy(bytes, 0, data, byteOffset, length);
				byteOffset = (ushort)((int)byteOffset + (ushort)(length));
				charOffset = (ushort)((int)charOffset + (ushort)(length / Marshal.SystemDefaultCharSize));
				names.wDeviceOffset = charOffset;
				bytes = global::Elrevia.Delphi.Units.System.PlatformBytesOf(device);
				length = bytes != null ? bytes.Length : 0;
				Array.Copy(bytes, 0, data, byteOffset, length);
				byteOffset = (ushort)((int)byteOffset + (ushort)(length));
				charOffset = (ushort)((int)charOffset + (ushort)(length / Marshal.SystemDefaultCharSize));
				names.wOutputOffset = charOffset;
				bytes = global::Elrevia.Delphi.Units.System.PlatformBytesOf(port);
				Array.Copy(bytes, 0, data, byteOffset, bytes != null ? bytes.Length : 0);
				DeviceNames = Windows.Unit.GlobalAlloc(66, (uint)(dataSize + Marshal.SizeOf(typeof(tagDEVNAMES))));
				buffer = Windows.Unit.GlobalLock(DeviceNames);
				
				try
				{
					Marshal.StructureToPtr(names, buffer, false);
					// The string data sits right after the header, matching the offsets worked out
					// above.
					buffer = (IntPtr)(((int)buffer) + Marshal.SizeOf(typeof(tagDEVNAMES)));
					Marshal.Copy(data, 0, buffer, dataSize);
				}
				finally
				{
					Windows.Unit.GlobalUnlock(DeviceNames);
				}
			}
		}
		
		/// <summary>
		/// Takes ownership of both global handles: they are always freed in the finally, even when
		/// reading them fails, so the caller must not use or free them afterwards.
		/// </summary>
		internal static void SetPrinterHandles(int DeviceMode, int DeviceNames)
		{
			int address;
			string device, driver, port;
			IntPtr namesBuffer;
			IntPtr devMode;
			IntPtr buffer;
			tagDEVNAMES names;
			_devicemode devModeData;
			
			try
			{
				devMode = Marshal.AllocHGlobal((int)(Windows.Unit.GlobalSize(DeviceMode)));
				
				try
				{
					buffer = Windows.Unit.GlobalLock(DeviceMode);
					
					try
					{
						devModeData = (_devicemode)Marshal.PtrToStructure(buffer, typeof(_devicemode));
						Marshal.StructureToPtr(devModeData, devMode, false);
					}
					finally
					{
						Windows.Unit.GlobalUnlock(DeviceMode);
					}
				}
				catch
				{
					Marshal.FreeHGlobal(devMode);
					devMode = IntPtr.Zero;
				}
				
				namesBuffer = Windows.Unit.GlobalLock(DeviceNames);
				
				try
				{
					names = (tagDEVNAMES)Marshal.PtrToStructure(namesBuffer, typeof(tagDEVNAMES));
					// Offsets are in characters; for a header of 8 bytes and two-byte characters
					// an offset of 4 points 8 bytes past the block start.
					address = names.wDriverOffset * Marshal.SystemDefaultCharSize + (int)namesBuffer;
					buffer = new IntPtr(address);
					driver = Marshal.PtrToStringAuto(buffer);
					address = names.wDeviceOffset * Marshal.SystemDefaultCharSize + (int)namesBuffer;
					buffer = new IntPtr(address);
					device = Marshal.PtrToStringAuto(buffer);
					address = names.wOutputOffset * Marshal.SystemDefaultCharSize + (int)namesBuffer;
					buffer = new IntPtr(address);
					port = Marshal.PtrToStringAuto(buffer);
				}
				finally
				{
					Windows.Unit.GlobalUnlock(DeviceNames);
				}
				
				Printers.Unit.Printer().SetPrinter(device, driver, port, devMode);
			}
			finally
			{
				Windows.Unit.GlobalFree(DeviceNames);
				Windows.Unit.GlobalFree(DeviceMode);
			}
		}
		
		/// <summary>
		/// Returns a new movable, zeroed global block holding a copy of the DEVMODE, or 0 when the
		/// handle is 0; the caller owns the returned block.
		/// </summary>
		internal static int CopyDevMode(int Handle)
		{
			int result;
			_devicemode devMode;
			IntPtr source = default(IntPtr);
			
			if (Handle != 0)
			{
				result = Windows.Unit.GlobalAlloc(66, Windows.Unit.GlobalSize(Handle));
				
				if (result != 0)
					source = Windows.Unit.GlobalLock(Handle);
				
				try
				{
					IntPtr dest = Windows.Unit.GlobalLock(result);
					
					try
					{
						devMode = (_devicemode)Marshal.PtrToStructure(source, typeof(_devicemode));
						Marshal.StructureToPtr(devMode, dest, false);
					}
					finally
					{
						Windows.Unit.GlobalUnlock(result);
					}
				}
				finally
				{
					Windows.Unit.GlobalUnlock(Handle);
				}
			}
			else
				result = 0;
			return result;
		}
		
		/// <summary>
		/// Enumeration callback: returning zero stops the enumeration at the first window that
		/// belongs to a form, after writing its handle to the address in Data; any other window
		/// lets it go on.
		/// </summary>
		internal static LongBool FindFormWindow([HWND] uint Window, int Data)
		{
			LongBool result;
			TWinControl control;
			control = Controls.Unit.FindControl(Window);
			LongBool goOn = unchecked((LongBool)(-1));
			
			if (control != null && control is TForm)
			{
				Marshal.WriteInt32((IntPtr)Data, (int)Window);
				goOn = unchecked((LongBool)(0));
			}
			result = goOn;
			return result;
		}
		
		/// <summary>
		/// Makes sure the bytes written end in a null character, adding one only when the string
		/// does not already end in one.
		/// </summary>
		internal static void WriteString(IntPtr Buffer, string Value)
		{
			if (Value == null || Value.Length == 0 || (Value.Length != 0 && Value[Value.Length - 1] != 0))
				Value += "\x0";
			
			byte[] bytes = global::Elrevia.Delphi.Units.System.PlatformBytesOf(Value);
			Marshal.Copy(bytes, 0, Buffer, bytes != null ? bytes.Length : 0);
		}
		
	}
}
