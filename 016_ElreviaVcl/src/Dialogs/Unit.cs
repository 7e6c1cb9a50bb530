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
		public const byte MaxCustomColors = 16;
		public const TMsgDlgButtons mbYesNo = TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo;
		public const TMsgDlgButtons mbYesNoCancel = TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo | TMsgDlgButtons.mbCancel;
		public const TMsgDlgButtons mbYesAllNoAllCancel = TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo | TMsgDlgButtons.mbCancel | TMsgDlgButtons.mbNoToAll | TMsgDlgButtons.mbYesToAll;
		public const TMsgDlgButtons mbOKCancel = TMsgDlgButtons.mbOK | TMsgDlgButtons.mbCancel;
		public const TMsgDlgButtons mbAbortRetryIgnore = TMsgDlgButtons.mbAbort | TMsgDlgButtons.mbRetry | TMsgDlgButtons.mbIgnore;
		public const TMsgDlgButtons mbAbortIgnore = TMsgDlgButtons.mbAbort | TMsgDlgButtons.mbIgnore;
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
		internal static string[] MsgCaptions = new string[5] { LoadConst("SMsgDlgWarning"), LoadConst("SMsgDlgError"), LoadConst("SMsgDlgInformation"), LoadConst("SMsgDlgConfirm"), "" };
		internal static int[] IconIDs = new int[5] { 32515, 32513, 32516, 32514, -1 };
		internal static string[] ButtonNames = new string[11] { "Yes", "No", "OK", "Cancel", "Abort", "Retry", "Ignore", "All", "NoToAll", "YesToAll", "Help" };
		internal static string[] ButtonCaptions = new string[11] { LoadConst("SMsgDlgYes"), LoadConst("SMsgDlgNo"), LoadConst("SMsgDlgOK"), LoadConst("SMsgDlgCancel"), LoadConst("SMsgDlgAbort"), LoadConst("SMsgDlgRetry"), LoadConst("SMsgDlgIgnore"), LoadConst("SMsgDlgAll"), LoadConst("SMsgDlgNoToAll"), LoadConst("SMsgDlgYesToAll"), LoadConst("SMsgDlgHelp") };
		internal static int[] ModalResults = new int[11] { 6, 7, 1, 2, 3, 4, 5, 8, 9, 10, 0 };
		internal static int[] ButtonWidths = new int[11];
		
		private static string LoadConst(string name)
		{
			return global::Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Consts.Unit), "Elrevia.Vcl.Consts:" + name);
		}
		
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
				
				global::Elrevia.Delphi.Units.System.__ncafe2d68e7e29d260da0ace1(ref driver, length - 1, '\0');
				length = ((device?.Length ?? 0) + 1);
				
				if (device == null)
					device = string.Empty;
				
				if (length <= device.Length)
					device = device.Substring(0, length);
				else
					device = device.PadRight(length);
				
				global::Elrevia.Delphi.Units.System.__ncafe2d68e7e29d260da0ace1(ref device, length - 1, '\0');
				length = ((port?.Length ?? 0) + 1);
				
				if (port == null)
					port = string.Empty;
				
				if (length <= port.Length)
					port = port.Substring(0, length);
				else
					port = port.PadRight(length);
				
				global::Elrevia.Delphi.Units.System.__ncafe2d68e7e29d260da0ace1(ref port, length - 1, '\0');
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
		
		/// <summary>
		/// Average width is measured over the 52 letters A to Z and a to z, so a string 520 pixels
		/// wide gives 10 per character; the height is that of the line.
		/// </summary>
		internal static TPoint GetAveCharSize(TCanvas Canvas)
		{
			int index;
			TPoint result;
			TSize size;
			string buffer = new string(' ', 52);
			
			index = 0;
			
			do
			{
				global::Elrevia.Delphi.Units.System.__ncafe2d68e7e29d260da0ace1(ref buffer, index + 1 - 1, (char)(index + 65));
				index = index + 1;
			} while (index != 26);
			
			index = 0;
			
			do
			{
				global::Elrevia.Delphi.Units.System.__ncafe2d68e7e29d260da0ace1(ref buffer, ((index + 27)) - 1, (char)(index + 97));
				index = index + 1;
			} while (index != 26);
			
			Windows.Unit.GetTextExtentPoint(Canvas.Handle, buffer, 52, out size);
			result.X = size.cx / 52;
			result.Y = size.cy;
			return result;
		}
		public static TForm CreateMessageDialog([In] string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons)
		{
			int vertMargin;
			TMsgDlgBtn btn;
			TForm form;
			TButton button;
			TLabel label;
			TPoint dialogUnits;
			int horzMargin;
			int horzSpacing;
			int vertSpacing;
			int buttonWidth;
			int buttonHeight;
			int buttonSpacing;
			int buttonCount;
			int buttonGroupWidth;
			int iconTextWidth;
			int iconTextHeight;
			int buttonLeft;
			int labelLeft;
			TMsgDlgBtn defaultButton;
			TMsgDlgBtn cancelButton;
			int iconID;
			TRect textRect;
			form = new TMessageForm(Forms.Unit.Application, 0, default(vi));
			form.BiDiMode = Forms.Unit.Application.BiDiMode;
			form.BorderStyle = TFormBorderStyle.bsDialog;
			form.Canvas.Font = form.Font;
			form.KeyPreview = true;
			form.Position = TPosition.poDesigned;
			form.set_OnKeyDown(new TKeyEvent((form as TMessageForm).CustomKeyDown));
			dialogUnits = GetAveCharSize(form.Canvas);
			// Dialog units: a horizontal unit is a quarter of the average character width and a
			// vertical one an eighth of its height, so 8 horizontal units equal two average
			// characters.
			horzMargin = Windows.Unit.MulDiv(8, dialogUnits.X, 4);
			vertMargin = Windows.Unit.MulDiv(8, dialogUnits.Y, 8);
			horzSpacing = Windows.Unit.MulDiv(10, dialogUnits.X, 4);
			vertSpacing = Windows.Unit.MulDiv(10, dialogUnits.Y, 8);
			buttonWidth = Windows.Unit.MulDiv(50, dialogUnits.X, 4);
			btn = TMsgDlgBtn.mbYes;
			
			do
			{
				if (((byte)btn < 16) && ((ushort) Buttons & 1 << (byte)btn) != 0)
				{
					// Caption widths are measured once and kept in the shared array, so later
					// dialogs reuse the first measure even if their font differs.
					if (ButtonWidths[(int)btn] == 0)
					{
						textRect = Types.Unit.EmptyRect;
						Windows.Unit.DrawText(form.Canvas.Handle, ButtonCaptions[(int)btn], -1, ref textRect, (uint)(1056 | form.DrawTextBiDiModeFlagsReadingOnly()));
						ButtonWidths[(int)btn] = textRect.Right - textRect.Left + 8;
					}

					// All buttons share the widest width, which is never less than 50 dialog
					// units.
					if (ButtonWidths[(int)btn] > buttonWidth)
						buttonWidth = ButtonWidths[(int)btn];
				}
				
				btn++;
			} while (btn <= TMsgDlgBtn.mbHelp);
			
			buttonHeight = Windows.Unit.MulDiv(14, dialogUnits.Y, 8);
			buttonSpacing = Windows.Unit.MulDiv(4, dialogUnits.X, 4);
			// The message is wrapped to at most half the screen width; this call only measures and
			// sets the rectangle that the label later takes.
			Windows.Unit.SetRect(out textRect, 0, 0, Forms.Unit.Screen.Width / 2, 0);
			Windows.Unit.DrawText(form.Canvas.Handle, Msg, ((Msg?.Length ?? 0) + 1), ref textRect, (uint)(1104 | form.DrawTextBiDiModeFlagsReadingOnly()));
			iconID = IconIDs[(int)DlgType];
			iconTextWidth = textRect.Right;
			iconTextHeight = textRect.Bottom;
			
			// Custom dialogs show no icon, so no room is kept for the 32-pixel icon or for the gap
			// next to it.
			if (DlgType != TMsgDlgType.mtCustom)
			{
				iconTextWidth += 32 + horzSpacing;
				
				if (iconTextHeight < 32)
					iconTextHeight = 32;
			}
			
			buttonCount = 0;
			btn = TMsgDlgBtn.mbYes;
			
			do
			{
				if (((byte)btn < 16) && ((ushort) Buttons & 1 << (byte)btn) != 0)
					buttonCount += 1;
				
				btn++;
			} while (btn <= TMsgDlgBtn.mbHelp);
			
			buttonGroupWidth = 0;

			// With no buttons the group is zero wide, which keeps the spacing from going negative.
			if (buttonCount != 0)
				buttonGroupWidth = buttonWidth * buttonCount + buttonSpacing * (buttonCount - 1);
			
			form.ClientWidth = Math.Unit.Max(iconTextWidth, buttonGroupWidth) + (horzMargin << 1);
			form.ClientHeight = iconTextHeight + buttonHeight + vertSpacing + (vertMargin << 1);
			form.Left = Forms.Unit.Screen.Width / 2 - form.Width / 2;
			form.Top = Forms.Unit.Screen.Height / 2 - form.Height / 2;
			
			if (DlgType != TMsgDlgType.mtCustom)
				form.Caption = MsgCaptions[(int)DlgType];
			else
				form.Caption = Forms.Unit.Application.Title;
			
			if (DlgType != TMsgDlgType.mtCustom)
			{
				TImage image = new TImage(form);
				image.Name = "Image";
				image.Parent = form;
				image.Picture.Icon.Handle = Windows.Unit.LoadIcon(0, iconID);
				image.SetBounds(horzMargin, vertMargin, 32, 32);
			}
			
			(form as TMessageForm).TextLabel = new TLabel(form);
			label = (form as TMessageForm).TextLabel;
			label.Name = "Message";
			label.Parent = form;
			label.WordWrap = true;
			label.Caption = Msg;
			label.BoundsRect = textRect;
			label.BiDiMode = form.BiDiMode;
			// Without an icon this is just the margin; with one, the label starts past the icon
			// and its gap.
			labelLeft = iconTextWidth - textRect.Right + horzMargin;
			// For right-to-left reading the label is mirrored to the other side of the client
			// area.
			if (label.UseRightToLeftAlignment())
				labelLeft = form.ClientWidth - labelLeft - label.Width;
			
			label.SetBounds(labelLeft, vertMargin, textRect.Right, textRect.Bottom);
			
			// The default button is OK, else Yes, else Retry, even when Retry is not among the
			// buttons, in which case no button is default.
			if ((uint)(Buttons & TMsgDlgButtons.mbOK) > 0U)
				defaultButton = TMsgDlgBtn.mbOK;
			else if ((uint)(Buttons & TMsgDlgButtons.mbYes) > 0U)
				defaultButton = TMsgDlgBtn.mbYes;
			else
				defaultButton = TMsgDlgBtn.mbRetry;
			
			// Escape maps to Cancel, else No, else OK; again nothing is chosen if that button is
			// absent.
			if ((uint)(Buttons & TMsgDlgButtons.mbCancel) > 0U)
				cancelButton = TMsgDlgBtn.mbCancel;
			else if ((uint)(Buttons & TMsgDlgButtons.mbNo) > 0U)
				cancelButton = TMsgDlgBtn.mbNo;
			else
				cancelButton = TMsgDlgBtn.mbOK;
			
			// Buttons are laid out in enum order, left to right, centered as one group under the
			// text.
			buttonLeft = (form.ClientWidth - buttonGroupWidth) / 2;
			btn = TMsgDlgBtn.mbYes;
			
			do
			{
				if (((byte)btn < 0x10) && ((ushort) Buttons & 1 << (byte)btn) != 0)
				{
					button = new TButton(form);
					button.Name = ButtonNames[(int)btn];
					button.Parent = form;
					button.Caption = ButtonCaptions[(int)btn];
					button.ModalResult = (TModalResult)ModalResults[(int)btn];
					
					if (btn == defaultButton)
						button.Default = true;
					
					if (btn == cancelButton)
						button.Cancel = true;
					
					button.SetBounds(buttonLeft, iconTextHeight + vertMargin + vertSpacing, buttonWidth, buttonHeight);
					buttonLeft += buttonWidth + buttonSpacing;
					
					// Help has a modal result of 0, so clicking it runs the handler instead of
					// closing the dialog.
					if (btn == TMsgDlgBtn.mbHelp)
						button.set_OnClick(new TNotifyEvent((form as TMessageForm).CustomButtonClick));
				}
				btn++;
			} while (btn <= TMsgDlgBtn.mbHelp);
			
			return form;
		}
		public static int MessageDlg([In] string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx)
		{
			return MessageDlgPosHelp(Msg, DlgType, Buttons, HelpCtx, -1, -1, "");
		}
		public static int MessageDlgPos([In] string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx, int X, int Y)
		{
			return MessageDlgPosHelp(Msg, DlgType, Buttons, HelpCtx, X, Y, "");
		}
		/// <summary>
		/// A negative X or Y keeps the computed spot for that axis; only when both are negative is
		/// the form centered by the screen.
		/// </summary>
		public static int MessageDlgPosHelp([In] string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx, int X, int Y, [In] string HelpFileName)
		{
			int result;
			TForm m;
			m = CreateMessageDialog(Msg, DlgType, Buttons);
			
			try
			{
				m.HelpContext = (THelpContext)HelpCtx;
				m.HelpFile = HelpFileName;
				
				if (X >= 0)
					m.Left = X;
				
				if (Y >= 0)
					m.Top = Y;
				
				if (Y < 0 && X < 0)
					m.Position = TPosition.poScreenCenter;

				result = m.ShowModal();
			}
			finally
			{
				// The form is freed even if showing it throws, so the caller never owns it.
				m.Free();
			}
			
			return result;
		}
		
		public static void ShowMessage([In] string Msg)
		{
			ShowMessagePos(Msg, -1, -1);
		}
		
		public static void ShowMessageFmt([In] string Msg, params object[] Params)
		{
			ShowMessage(Elrevia.Vcl.Units.SysUtils.Format(Msg, Params));
		}
		
		public static void ShowMessagePos([In] string Msg, int X, int Y)
		{
			MessageDlgPos(Msg, TMsgDlgType.mtCustom, TMsgDlgButtons.mbOK, 0, X, Y);
		}
		/// <summary>
		/// Value changes only when the user confirms with OK; on Cancel or close it keeps what was
		/// passed in and false is returned.
		/// </summary>
		public static bool InputQuery([In] string ACaption, [In] string APrompt, ref string Value)
		{
			TForm form;
			TEdit edit;
			TLabel label;
			TButton button;
			TPoint clientPoint;
			bool result;
			result = false;
			form = new TForm(Forms.Unit.Application);

			try
			{
				form.Canvas.Font = form.Font;
				clientPoint = GetAveCharSize(form.Canvas);
				form.BorderStyle = TFormBorderStyle.bsDialog;
				form.Caption = ACaption;
				form.ClientWidth = Windows.Unit.MulDiv(180, clientPoint.X, 4);
				form.Position = TPosition.poScreenCenter;
				label = new TLabel(form);
				label.Parent = form;
				label.Caption = APrompt;
				label.Left = Windows.Unit.MulDiv(8, clientPoint.X, 4);
				label.Top = Windows.Unit.MulDiv(8, clientPoint.Y, 8);
				label.Constraints.MaxWidth = (TConstraintSize)(uint) Windows.Unit.MulDiv(164, clientPoint.X, 4);
				label.WordWrap = true;
				edit = new TEdit(form);
				edit.Parent = form;
				edit.Left = label.Left;
				edit.Top = label.Top + label.Height + 5;
				edit.Width = Windows.Unit.MulDiv(164, clientPoint.X, 4);
				// Input is cut to 255 characters.
				edit.MaxLength = 255;
				edit.Text = Value;
				edit.SelectAll();
				int buttonTop = edit.Top + edit.Height + 15;
				int buttonWidth = Windows.Unit.MulDiv(50, clientPoint.X, 4);
				int buttonHeight = Windows.Unit.MulDiv(14, clientPoint.Y, 8);
				TButton okButton = new TButton(form);
				okButton.Parent = form;
				okButton.Caption = LoadConst("SMsgDlgOK");
				okButton.ModalResult = TModalResult.mrOk;
				okButton.Default = true;
				okButton.SetBounds(Windows.Unit.MulDiv(38, clientPoint.X, 4), buttonTop, buttonWidth, buttonHeight);
				button = new TButton(form);
				button.Parent = form;
				button.Caption = LoadConst("SMsgDlgCancel");
				button.ModalResult = TModalResult.mrCancel;
				button.Cancel = true;
				button.SetBounds(Windows.Unit.MulDiv(92, clientPoint.X, 4), edit.Top + edit.Height + 15, buttonWidth, buttonHeight);
				// The form height follows the buttons, which follow the edit, whose top follows
				// the label's wrapped height, so these lines must run in this order.
				form.ClientHeight = button.Top + button.Height + 13;
				
				if (form.ShowModal() == (int)TModalResult.mrOk)
				{
					Value = edit.Text;
					result = true;
				}
			}
			finally
			{
				form.Free();
			}
			
			return result;
		}
		
		/// <summary>
		/// Returns the default unchanged when the prompt is cancelled.
		/// </summary>
		public static string InputBox([In] string ACaption, [In] string APrompt, [In] string ADefault)
		{
			string result;
			result = ADefault;
			InputQuery(ACaption, APrompt, ref result);
			return result;
		}
		/// <summary>
		/// The save form also asks before overwriting; an empty filter falls back to the default
		/// filter text, and the file name is changed only when the dialog returns true.
		/// </summary>
		public static bool PromptForFileName(ref string AFileName, [In] [DefaultParameterValue("")] string AFilter, [In] [DefaultParameterValue("")] string ADefaultExt, [In] [DefaultParameterValue("")] string ATitle, [In] [DefaultParameterValue("")] string AInitialDir, [DefaultParameterValue(false)] bool SaveDialog)
		{
			bool result;
			TOpenDialog dialog;

			if (SaveDialog)
			{
				dialog = new TSaveDialog(null);
				dialog.Options = dialog.Options | TOpenOptions.ofOverwritePrompt;
			}
			else
				dialog = new TOpenDialog(null);

			try
			{
				dialog.Title = ATitle;
				dialog.DefaultExt = ADefaultExt;
				
				if (global::Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(AFilter, "") == 0)
					dialog.Filter = LoadConst("SDefaultFilter");
				else
					dialog.Filter = AFilter;
				
				dialog.InitialDir = AInitialDir;
				dialog.FileName = AFileName;
				result = dialog.Execute();
				
				if (result)
					AFileName = dialog.FileName;
			}
			finally
			{
				dialog.Free();
			}
			
			return result;
		}
		
		/// <summary>
		/// Both messages are registered by name, so every process gets the same ids the common
		/// dialogs send.
		/// </summary>
		internal static void InitGlobals()
		{
			TCommonDialog.HelpMsg = Windows.Unit.RegisterWindowMessage("commdlg_help");
			FindMsg = Windows.Unit.RegisterWindowMessage("commdlg_FindReplace");
		}
		
		public static void dbe()
		{
			InitGlobals();
			Classes.Unit.StartClassGroup(typeof(TControl));
			Classes.Unit.ActivateClassGroup(typeof(TControl));
			Classes.Unit.GroupDescendentsWith(typeof(TCommonDialog), typeof(TControl));
		}
		/// <summary>
		/// The units this one uses are initialized first, so the captions loaded above and the
		/// message registration find them ready.
		/// </summary>
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinUtils.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CommDlg.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Printers.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StdCtrls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dlgs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Math.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StrUtils.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Consts.Unit).TypeHandle);
			
			// Runs last, once all dependent units are set up, so common dialogs join the TControl
			// class group.
			dbe();
		}
	}
}
