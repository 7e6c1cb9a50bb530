/*
 * Creates the shared DDE manager when the class is first used, turns failed DDE calls into
 * exceptions, and puts text on the clipboard in global memory. The static constructor runs its
 * dependencies' initializers, registers Finalization through AddFinalizer, and then calls
 * InitializeDdeMan. Because DDECheck is a static member of this class, ddeMgr is created before
 * DDECheck can read its instance id.
 */
namespace Elrevia.Vcl.Units
{
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	using Elrevia.Vcl;
	using System.Resources;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	public sealed partial class DdeMan
	{
		/// <summary>
		/// Does nothing when Success is true. Otherwise it reads the last error for ddeMgr's
		/// instance and throws a HiddenException whose message is formatted with that code. Codes
		/// 16391 and 16392 pick SDdeMemErr, 16394 picks SDdeConvErr, and every other code,
		/// including 16393, picks SDdeErr.
		/// </summary>
		internal static void DDECheck(bool Success)
		{
			if (!Success)
			{
				int tmpErr = (int)DDEml.DdeGetLastError((uint)ddeMgr.DdeInstId);
				switch (tmpErr - 16391)
				{
					case 0:
					case 1:
					{
						string tmp2 = Elrevia.Delphi.Units.System.LoadResString((typeof(Consts)), "Elrevia.Vcl.Consts:SDdeMemErr");
						object[] tmp1 = {
											(object)tmpErr
										};
						throw new HiddenException(SysUtils.Format(tmp2, tmp1));
					}
					case 3:
					{
						string tmp4 = Elrevia.Delphi.Units.System.LoadResString((typeof(Consts)), "Elrevia.Vcl.Consts:SDdeConvErr");
						object[] tmp3 = {
											(object)tmpErr
										};
						throw new HiddenException(SysUtils.Format(tmp4, tmp3));
					}
					default:
					{
						string tmp6 = Elrevia.Delphi.Units.System.LoadResString((typeof(Consts)), "Elrevia.Vcl.Consts:SDdeErr");
						object[] tmp5 = {
											(object)tmpErr
										};
						throw new HiddenException(SysUtils.Format(tmp6, tmp5));
					}
				}
			}
		}

		internal static void WriteTextToClipboard(string AValue, ushort Format, uint AFlags)
		{
			// The block is sized as the encoded bytes plus a terminator.
			IntPtr Data = Windows.GlobalAlloc(AFlags, (uint)((Elrevia.Delphi.Units.System.BytesOf(AValue)?.Length ?? 0) + 1));
			try
			{
				IntPtr pData = Windows.GlobalLock(Data);
				try
				{
					byte[] M = Elrevia.Delphi.Units.System.BytesOf(AValue);
					int Size = (M != null ? M.Length : 0) + 1;
					// The new array is zero-filled, so copying M into it leaves a 0 as its last
					// byte. Three bytes from BytesOf give a four-byte buffer, and a null result
					// gives one zero byte.
					byte[] Terminated = new byte[Size];
					if (M != null)
					{
						Array.Copy(M, Terminated, M.Length);
					}
					M = Terminated;
					Marshal.Copy(M, 0, pData, M.Length);
					// On this path the block is not freed, because it has been handed to
					// SetClipboardData.
					Windows.SetClipboardData(Format, Data);
				}
				finally
				{
					Windows.GlobalUnlock(Data);
				}
			}
			catch (Exception __spac)
			{
				// A non-CLS exception is unwrapped before it is stored in ExceptObject. The inner
				// finally has already unlocked the block, so it is freed only here, and the
				// original exception is then rethrown.
				object E;
				if (__spac is RuntimeWrappedException)
					E = (object)((RuntimeWrappedException)__spac).WrappedException;
				else
					E = (object)__spac;
				Elrevia.Delphi.Units.System.ExceptObject = E;
				Windows.GlobalFree(Data);
				throw;
			}
		}

		static DdeMan()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DdeMan).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DDEml).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Clipbrd).TypeHandle);
			Elrevia.Delphi.Units.System.AddFinalizer(new _FinalizeHandler(Finalization));
			InitializeDdeMan();
		}


		public static void Finalization()
		{
			// FreeAndNil takes a ref object, so the field goes through a temporary, and whatever
			// FreeAndNil leaves there is cast back into ddeMgr.
			object tmp1 = ddeMgr;
			SysUtils.FreeAndNil(ref tmp1);
			ddeMgr = (TDdeMgr)tmp1;
		}

		public static void InitializeDdeMan()
		{
			// The manager is owned by Forms.Application. Each of the four DDE component classes is
			// then grouped with TControl through GroupDescendentsWith.
			ddeMgr = new TDdeMgr(Forms.Application);
			Classes.GroupDescendentsWith((ClassReference)TDdeClientConv.DdeClientConvMetaclass.Instance, (ClassReference)TControl.ControlMetaclass.Instance);
			Classes.GroupDescendentsWith((ClassReference)TDdeClientItem.DdeClientItemClass.Instance, (ClassReference)TControl.ControlMetaclass.Instance);
			Classes.GroupDescendentsWith((ClassReference)TDdeServerConv.DdeServerConvMetaclass.Instance, (ClassReference)TControl.ControlMetaclass.Instance);
			Classes.GroupDescendentsWith((ClassReference)TDdeServerItem.ServerItemClass.Instance, (ClassReference)TControl.ControlMetaclass.Instance);
		}

		// region For internal use only
		private class DdeEventCache
		{
			private TDataMode TDataMode;
			private TMacroEvent TMacroEvent;
			private TFinalizeHConvNotify TFinalizeHConvNotify;
			private TFinalizeDDENotify TFinalizeDDENotify;
			private TDdeResources TDdeResources;
		}
	}
}
