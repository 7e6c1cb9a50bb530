/*
 * Wraps the Windows hotkey common control as a windowed control. CreateParams subclasses the
 * native window class, and CreateWnd pushes the cached invalid-key rules and the key/modifier pair
 * into the new window. FHotKey and FModifiers cache the key, and every setter re-sends a packed
 * word to the window: the key in the low byte and the modifiers in the high byte. Reading HotKey
 * asks the window and refreshes both fields. AdjustHeight sizes the control from font metrics,
 * UpdateHeight uses AutoSize to decide whether that height is fixed, and CNCommand passes change
 * notifications to the single OnChange handler.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public partial class TCustomHotKey : TWinControl
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class TCustomHotKeyMetaClass : TWinControl.mg
		{
			public TCustomHotKeyMetaClass()
			{
				FInstanceTypeHandle = typeof (TCustomHotKey).TypeHandle;
				FClassParent = TWinControl.mg.atk;
			}

			/// <summary>
			/// Creates the single metaclass instance kept in bdj and then forces TCustomHotKey's
			/// class constructor, so ComCtrls is initialised before the metaclass is used.
			/// </summary>
			static TCustomHotKeyMetaClass()
			{
				bdj = new TCustomHotKeyMetaClass();
				RuntimeHelpers.RunClassConstructor(typeof (TCustomHotKey).TypeHandle);
			}

			/// <summary>
			/// Builds a TCustomHotKey for the given owner when the control is created through its
			/// metaclass.
			/// </summary>
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TCustomHotKey(AOwner);
			}
		}

		/// <summary>
		/// Height is the font's tmHeight plus a margin. With new-style controls the margin is 8
		/// (Ctl3D) or 6 times GetSystemMetrics(6): metric 1, font height 16 and Ctl3D give 16 + 8 =
		/// 24. Otherwise the smaller of the system and font heights is quartered and four times the
		/// metric is added: heights 16 and 13 with metric 1 give 13/4 + 4 = 7, so 20.
		/// </summary>
		internal new void AdjustHeight()
		{
			IntPtr dc = Windows.GetDC(IntPtr.Zero);
			tagTEXTMETRIC sysMetrics;
			Windows.GetTextMetrics(dc, out sysMetrics);
			IntPtr oldFont = Windows.SelectObject(dc, Font.Handle);
			tagTEXTMETRIC metrics;
			Windows.GetTextMetrics(dc, out metrics);
			Windows.SelectObject(dc, oldFont);
			Windows.ReleaseDC(IntPtr.Zero, dc);
			int extra;
			if (Units.Controls.NewStyleControls)
			{
				if (Ctl3D)
				{
					extra = 8;
				}
				else
				{
					extra = 6;
				}
				extra =  (extra * Windows.GetSystemMetrics(6));
			}
			else
			{
				extra = sysMetrics.tmHeight;
				if (extra > metrics.tmHeight)
				{
					extra = metrics.tmHeight;
				}
				extra =  extra / 4 + (Windows.GetSystemMetrics(6) << 2);
			}
			Height = metrics.tmHeight + extra;
		}

		internal new void SetInvalidKeys(THKInvalidKeys Value)
		{
			if (Value != FInvalidKeys)
			{
				FInvalidKeys = Value;
				// The rules go out together with the current modifiers, and then the packed key
				// word is sent again, so the window holds the key alongside the new rules.
				Windows.SendMessage(Handle, 1027u, (IntPtr)(byte)Value, (IntPtr)((byte)FModifiers | 0));
				Windows.SendMessage(Handle, 1025u, (IntPtr)(ushort)( (byte)FHotKey | (byte)FModifiers << 8), IntPtr.Zero);
			}
		}

		internal new void SetModifiers(THKModifiers Value)
		{
			if (Value != FModifiers)
			{
				FModifiers = Value;
				Windows.SendMessage(Handle, 1027u, (IntPtr)(byte)FInvalidKeys, (IntPtr)((byte)Value | 0));
				Windows.SendMessage(Handle, 1025u, (IntPtr)(ushort)( (byte)FHotKey | (byte)FModifiers << 8), IntPtr.Zero);
			}
		}

		internal new void UpdateHeight()
		{
			if (AutoSize)
			{
				ControlStyle |= TControlStyle.csFixedHeight;
				AdjustHeight();
			}
			else
			{
				ControlStyle &= ~TControlStyle.csFixedHeight;
			}
		}

		internal new TShortCut GetHotKey()
		{
			// Because this queries the window, keys the user has typed are seen. HotKeyToShortCut
			// also overwrites FHotKey and FModifiers with what was read.
			int hotKey =  (int)Windows.SendMessage(Handle, 1026u, IntPtr.Zero, IntPtr.Zero);
			return HotKeyToShortCut(hotKey);
		}

		internal new void SetHotKey(TShortCut Value)
		{
			ShortCutToHotKey(Value);
			Windows.SendMessage(Handle, 1025u, (IntPtr)(ushort)( (byte)FHotKey | (byte)FModifiers << 8), IntPtr.Zero);
		}

		/// <summary>
		/// The low byte is the key, and the high byte is turned into the modifier set by
		/// ConvertSet. Shift, Ctrl and Alt add 8192, 16384 and 32768, so key 65 with Shift and Ctrl
		/// gives 65 + 8192 + 16384 = 24641.
		/// </summary>
		internal new TShortCut HotKeyToShortCut(int Value)
		{
			FModifiers = (THKModifiers)(byte) Elrevia.Delphi.Units.System.ConvertSet((ulong)(byte)((ushort)Value >> 8), 1, 0, 1, 0);
			FHotKey = (byte)Value;
			TShortCut shortCut = (TShortCut)FHotKey;
			if ((FModifiers & THKModifiers.hkShift) != 0)
			{
				shortCut = (TShortCut)( (ushort)shortCut +  (ushort)8192);
			}
			if ((FModifiers & THKModifiers.hkCtrl) != 0)
			{
				shortCut = (TShortCut)( (ushort)shortCut +  (ushort)16384);
			}
			if ((FModifiers & THKModifiers.hkAlt) != 0)
			{
				shortCut = (TShortCut)( (ushort)shortCut +  (ushort)32768);
			}
			return shortCut;
		}

		protected internal override void CreateParams(ref TCreateParams Params)
		{
			ComCtrls.InitCommonControl(64);
			base.CreateParams(ref Params);
			CreateSubClass(ref Params, "msctls_hotkey32");
			// Clears the two lowest bits of the window class style.
			Params.WindowClass.style &= 4294967292u;
		}

		[UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
		protected internal override void CreateWnd()
		{
			base.CreateWnd();
			Windows.SendMessage(Handle, 1027u, (IntPtr)(byte)FInvalidKeys, (IntPtr)((byte)FModifiers | 0));
			Windows.SendMessage(Handle, 1025u, (IntPtr)(ushort)( (byte)FHotKey | (byte)FModifiers << 8), IntPtr.Zero);
		}

		[MessageMethod(48401)]
		public new virtual void CNCommand(ref TWMCommand Message)
		{
			object message = Message;
			DefaultHandler(ref message);
			Message = message as TWMCommand;
			// Default handling runs first. OnChange fires only for notify code 768, and only when
			// a handler is assigned.
			if (Message.NotifyCode == 768 && FOnChange != null)
			{
				FOnChange.Invoke(this);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal new TNotifyEvent get_OnChange()
		{
			return FOnChange;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal new void set_OnChange(TNotifyEvent Value)
		{
			FOnChange = Value;
		}

		[Browsable(false)]
		protected internal new event TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnChange(value); }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (FOnChange == value)
				{
					set_OnChange(null);
				}
			}
		}

		protected internal override void SetAutoSize(bool Value)
		{
			if (FAutoSize != Value)
			{
				FAutoSize = Value;
				UpdateHeight();
			}
		}

		protected internal new bool AutoSize
		{
			get { return FAutoSize;
			}
			set { SetAutoSize(value); }
		}

		protected internal new bool TabStop
		{
			get { return base.TabStop;
			}
			set { base.TabStop = value; }
		}

		protected internal new THKInvalidKeys InvalidKeys
		{
			get { return FInvalidKeys;
			}
			set { SetInvalidKeys(value); }
		}

		protected internal new THKModifiers Modifiers
		{
			get { return FModifiers;
			}
			set { SetModifiers(value); }
		}

		protected internal new TShortCut HotKey
		{
			get { return GetHotKey();
			}
			set { SetHotKey(value); }
		}

		public TCustomHotKey(Component AOwner)
			: base(AOwner)
		{
			Width = 121;
			Height = 25;
			TabStop = true;
			ParentColor = false;
			// FAutoSize is set directly, so UpdateHeight does not run here. The AdjustHeight call
			// at the end replaces the height of 25 with the font-based one.
			FAutoSize = true;
			FInvalidKeys = (THKInvalidKeys.hcNone | THKInvalidKeys.hcShift);
			FModifiers = THKModifiers.hkAlt;
			FHotKey = 65;
			AdjustHeight();
		}

		static TCustomHotKey()
		{
			RuntimeHelpers.RunClassConstructor(typeof (Units.ComCtrls).TypeHandle);
		}
	}
}
