using Elrevia.Delphi;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.DDEml;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Messages;
namespace Elrevia.Vcl.DdeMan
{
	public partial class Unit
	{
		static Unit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.DDEml.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
			
			// Finalization is registered before Initialization runs, so the shared ddeMgr is freed
			// when the runtime shuts down.
			Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
			
			Initialization();
		}
		
		// procedure DdeCheck(Success: Boolean);
		internal static void DdeCheck(bool Success)
		{
			unchecked
			{
				if (!Success)
				{
					// Error codes 16391 to 16392 get the memory message and 16394 the conversation
					// message; any other code falls through to the generic text, and each message
					// includes the code.
					int Error = (int)Elrevia.Vcl.DDEml.Unit.DdeGetLastError((uint)ddeMgr.DdeInstId);
					string Msg;
					if((Error >= 16391) && (Error <= 16392))
					{
						Msg = Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SDdeMemErr")
								, new Object[]{Error});
					}
					else
					{
						if(Error == 16394)
						{
							Msg = Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SDdeConvErr")
									, new Object[]{Error});
						}
						else
						{
							Msg = Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SDdeErr")
									, new Object[]{Error});
						}
					}
					throw new EDdeError(Msg);
				}
			}
		} // DdeCheck
		
		///
		///<summary>
		//// <summary>
		/// This routine tries to fill three string variables with the data stored in the clipboard as a Paste Link.
		/// </summary>
		/// <param name='Service'>
		/// On return, it is the server application's name.
		/// </param>
		/// <param name='Topic'>
		/// On return, it is the document/file name.
		/// </param>
		/// <param name='Item'>
		/// On return, it is the item/selection within the document.
		/// </param>
		/// <remarks>
		/// This routine ignores any data in the clipboard that is not a valid Paste Link.
		/// It will return:
		/// - True if the clipboard contained a valid Paste Link
		/// - False if the clipboard didn't have a valid Paste Link
		/// </remarks>
		///
		///</summary>
		public static bool GetPasteLinkInfo(ref string Service, ref string Topic, ref string Item)
		{
			byte OneByte;
			IntPtr H;
			int I;
			System.Text.StringBuilder Str;
			int NewHnd;
			bool Result;
			
			Str = new System.Text.StringBuilder();
			Result = false;
			Elrevia.Vcl.Windows.Unit.OpenClipboard(0);
			try
			{
				NewHnd = Elrevia.Vcl.Windows.Unit.GetClipboardData((uint)ddeMgr.LinkClipFmt);
				if(NewHnd != 0)
				{
					H = Elrevia.Vcl.Windows.Unit.GlobalLock(NewHnd);
					try
					{
						I = 0;
						do
						{
							OneByte = Marshal.ReadByte(H, I);
							if(OneByte != 0)
							{
								// Each byte becomes one char directly, so only single-byte text
								// comes through unchanged.
								Str.Append((char)OneByte);
							}
							++I;
						}
						while(OneByte != 0);
						Service = Str.ToString();
						// The builder is emptied between fields so each field starts from nothing.
						Str.Remove(0, Str.Length);
						
						do
						{
							OneByte = Marshal.ReadByte(H, I);
							if(OneByte != 0)
							{
								Str.Append((char)OneByte);
							}
							++I;
						}
						while(OneByte != 0);
						Topic = Str.ToString();
						Str.Remove(0, Str.Length);
						
						do
						{
							OneByte = Marshal.ReadByte(H, I);
							if(OneByte != 0)
							{
								Str.Append((char)OneByte);
							}
							++I;
						}
						while(OneByte != 0);
						Item = Str.ToString();
					}
					finally
					{
						// Unlocked in its own finally so a failed read still releases the lock
						// before the clipboard is closed.
						Elrevia.Vcl.Windows.Unit.GlobalUnlock(NewHnd);
					}
					// Set only after all three fields are read; if the clipboard holds no link
					// format, the ref arguments keep their incoming values and false is returned.
					Result = true;
				}
			}
			finally
			{
				// The clipboard is closed in every case, because while it stays open other
				// applications cannot use it.
				Elrevia.Vcl.Windows.Unit.CloseClipboard();
			}
			return Result;
		} // GetPasteLinkInfo
		
		// procedure AllocStr(const S: string; Format: Word; Flags: UINT);
		internal static void AllocStr(string S, ushort Format, uint Flags)
		{
			int Mem;
			IntPtr H;
			unchecked
			{
				// Sized as the encoded byte length plus one for the zero terminator; for a null
				// string this is 1 byte, enough for just the terminator.
				Mem = Elrevia.Vcl.Windows.Unit.GlobalAlloc(Flags, (uint)(((Elrevia.Delphi.Units.System.BytesOf(S))?.Length ?? 0) + 1));
				try
				{
					H = Elrevia.Vcl.Windows.Unit.GlobalLock(Mem);
					try
					{
						byte[] Bytes = Elrevia.Delphi.Units.System.BytesOf(S);
						// The copy buffer is one byte longer than the encoded bytes, leaving a
						// trailing zero that ends the text in the global block.
						byte[] Buffer = new byte[((Bytes != null) ? Bytes.Length : 0) + 1];
						if (Bytes != null)
						{
							System.Array.Copy(Bytes, Buffer, Bytes.Length);
						}
						Marshal.Copy(Buffer, 0, H, Buffer.Length);
						// After a successful SetClipboardData the clipboard owns the block, so it
						// is freed only on the exception path below.
						Elrevia.Vcl.Windows.Unit.SetClipboardData((uint)Format, Mem);
					}
					finally
					{
						Elrevia.Vcl.Windows.Unit.GlobalUnlock(Mem);
					}
				}
				catch(Exception __exception)
				{
					RuntimeWrappedException Wrapped = __exception as RuntimeWrappedException;
					Object E = (Wrapped != null) ? Wrapped.WrappedException : __exception;
					// The caught exception is recorded in the runtime's current-exception slot
					// before rethrow, so the outer handlers see it.
					Elrevia.Delphi.Units.System.CurrentException = E;
					// Freed here because a block that never reached the clipboard still belongs to
					// this code.
					Elrevia.Vcl.Windows.Unit.GlobalFree(Mem);
					throw ;
				}
			}
		} // AllocStr
		
		public static void Finalization()
		{
			Object Obj = (Object)ddeMgr;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Obj);
			// FreeAndNil works on an object reference, so the cleared result is copied back to
			// leave ddeMgr null.
			ddeMgr = Obj as TDdeMgr;
		}
		
		public static void Initialization()
		{
			// One shared manager is created when the unit loads; DdeCheck and GetPasteLinkInfo
			// read its instance id and link format.
			ddeMgr = new TDdeMgr(Elrevia.Vcl.Forms.Unit.Application);
			
			Elrevia.Vcl.Classes.Unit.GroupDescendentsWith(TDdeClientConv.ClassInfoWrapper.Instance
			, Elrevia.Vcl.Controls.TControl.gb.clb);
			
			Elrevia.Vcl.Classes.Unit.GroupDescendentsWith(TDdeClientItem.MetaInstance
			, Elrevia.Vcl.Controls.TControl.gb.clb);
			
			Elrevia.Vcl.Classes.Unit.GroupDescendentsWith(TDdeServerConv.DdeServerConvClass.cq
			, Elrevia.Vcl.Controls.TControl.gb.clb);
			
			Elrevia.Vcl.Classes.Unit.GroupDescendentsWith(TDdeServerItem.TDdeServerItemClassType.Instance
			, Elrevia.Vcl.Controls.TControl.gb.clb);
		} // Initialization
		
	} // Unit
}
