/*
 * Wraps the Windows msctls_hotkey32 control as a VCL windowed control. The key (bou), modifiers
 * (bos), InvalidKeys value (bot), AutoSize flag (bor) and one change handler (bov) are kept in
 * fields. Setters store a changed value and pass the full state to the window through Unit.a, and
 * CreateWnd repeats that once the window exists. Reading HotKey asks the window and decodes the
 * answer through HotKeyToShortCut, which also refreshes bou and bos.
 */
namespace Elrevia.Vcl.ComCtrls
{
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl.ComCtrls;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Controls;
	using Elrevia.Vcl.Graphics;
	using Elrevia.Vcl.Menus;
	using Elrevia.Vcl.Messages;
	using Elrevia.Vcl.Windows;
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	public partial class TCustomHotKey : Elrevia.Vcl.Controls.TWinControl
	{
		/// <summary>
		/// System metrics are read before the control's font is selected, and the old font is
		/// restored before the DC is released. New-style padding is 8 border heights (3D) or 6
		/// (flat). Otherwise padding is a quarter of the smaller font height plus 4 border heights.
		/// Example with border 1: a font of 16 in 3D gives 16 + 8 = 24; old style with system 16
		/// and font 13 gives 13 + 3 + 4 = 20.
		/// </summary>
		internal void AdjustHeight()
		{
            uint dc = Elrevia.Vcl.Windows.Unit.GetDC(0);
            int extra = default(int);
            uint saveFont = default(uint);
            tagTEXTMETRIC systemMetrics = default(tagTEXTMETRIC);
            Elrevia.Vcl.Windows.Unit.GetTextMetrics(dc, out systemMetrics);
            saveFont = Elrevia.Vcl.Windows.Unit.SelectObject(dc, (uint)(this.Font.Handle));
            tagTEXTMETRIC metrics = default(tagTEXTMETRIC);
            Elrevia.Vcl.Windows.Unit.GetTextMetrics(dc, out metrics);
            Elrevia.Vcl.Windows.Unit.SelectObject(dc, saveFont);
            Elrevia.Vcl.Windows.Unit.ReleaseDC(0U, dc);
            if (Elrevia.Vcl.Controls.Unit.NewStyleControls)
            {
                if (this.Ctl3D)
                {
                    extra = 8;
                }
                else
                {
                    extra = 6;
                }
                extra *= Elrevia.Vcl.Windows.Unit.GetSystemMetrics(Elrevia.Vcl.Windows.Unit.SM_CYBORDER);
            }
            else
            {
                extra = systemMetrics.tmHeight;
                if (extra > metrics.tmHeight)
                {
                    extra = metrics.tmHeight;
                }
                extra = extra / 4 + (Elrevia.Vcl.Windows.Unit.GetSystemMetrics(Elrevia.Vcl.Windows.Unit.SM_CYBORDER) << 2);
            }
            this.Height = metrics.tmHeight + extra;
		}

		internal void SetInvalidKeys(THKInvalidKeys value)
		{
            // An unchanged value sends nothing. A change first sends the new value with the
            // current modifiers. It then resends the key word, with bou in the low byte and bos in
            // the high byte.
            if(value != bot)
            {
                bot = value;
                Unit.a((uint)(this.Handle), (uint)(1027U), ((int)(byte)(value)), (int)(Elrevia.Vcl.Windows.Unit.MakeLong((ushort)((ushort)(byte)(bos)), (ushort)((ushort)0))));
                Unit.a((uint)(this.Handle), (uint)(1025U), ((int)(Elrevia.Vcl.Windows.Unit.MakeWord((byte)((byte)(bou)), (byte)((byte)(bos))))), (int)(0));
            }
		}

		internal void SetModifiers(THKModifiers value)
		{
            // Makes the same two calls in the same order as SetInvalidKeys, but packs the new
            // modifiers beside the stored bot.
            if(value != bos)
            {
                bos = value;
                Unit.a((uint)(this.Handle), (uint)(1027U), ((int)(byte)(bot)), (int)(Elrevia.Vcl.Windows.Unit.MakeLong((ushort)((ushort)(byte)(value)), (ushort)((ushort)0))));
                Unit.a((uint)(this.Handle), (uint)(1025U), ((int)(Elrevia.Vcl.Windows.Unit.MakeWord((byte)((byte)(bou)), (byte)((byte)(bos))))), (int)(0));
            }
		}

		internal void UpdateHeight()
		{
			// Turning AutoSize off only clears csFixedHeight and keeps the current height.
			if (this.AutoSize)
			{
				this.ControlStyle = this.ControlStyle | Elrevia.Vcl.Controls.TControlStyle.csFixedHeight;
				this.AdjustHeight();
			}
			else
			{
				this.ControlStyle = this.ControlStyle & ~Elrevia.Vcl.Controls.TControlStyle.csFixedHeight;
			}
		}

		internal TShortCut GetHotKey()
		{
            // The value is read from the window, not from the fields, and decoding overwrites bou
            // and bos with it.
            int hotKeyValue = Unit.a((uint)(this.Handle), (uint)(1026U), ((int)(0)), (int)(0));
            return this.HotKeyToShortCut(hotKeyValue);
		}

		internal void SetHotKey(TShortCut value)
		{
			this.b(value);
            Unit.a((uint)(this.Handle), (uint)(1025U), ((int)(Elrevia.Vcl.Windows.Unit.MakeWord((byte)((byte)(bou)), (byte)((byte)(bos))))), ((int)(0)));
		}

		internal TShortCut HotKeyToShortCut(int hotKeyValue)
		{
            // The high byte becomes the THKModifiers set and the low byte the key code.
            bos = (THKModifiers)((byte)Elrevia.Delphi.Units.System.ConvertSet((ulong)Elrevia.Vcl.Windows.Unit.HiByte((ushort)(hotKeyValue)), 1, 0, 2, 0));
			bou = (byte)(hotKeyValue);
            TShortCut shortCut = ((TShortCut)(bou));
			// Shift adds 8192, Ctrl 16384 and Alt 32768. For example, 65 with Shift and Ctrl gives
			// 24641, and the largest sum, 255 + 57344, still fits a ushort.
			if ((int)(bos & THKModifiers.hkShift) != 0)
			{
				shortCut = (TShortCut)((ushort)((ushort)shortCut + 8192));
			}
			if ((int)(bos & THKModifiers.hkCtrl) != 0)
			{
				shortCut = (TShortCut)((ushort)((ushort)shortCut + 16384));
			}
			if ((int)(bos & THKModifiers.hkAlt) != 0)
			{
				shortCut = (TShortCut)((ushort)((ushort)shortCut + 32768));
			}
			return shortCut;
		}

		protected internal override unsafe void CreateParams(ref Elrevia.Vcl.Controls.TCreateParams Params)
		{
			Unit.InitCommonControl(64);
			base.CreateParams(ref Params);
			this.CreateSubClass(ref Params, "msctls_hotkey32");
			// Params.WindowClass is pinned so its style can be edited through a pointer. Clearing
			// CS_VREDRAW and CS_HREDRAW stops a resize from repainting the whole window.
			fixed (TWndClassInfo *windowClass = &Params.WindowClass)
			{
				windowClass->style &= ~(uint)(Elrevia.Vcl.Windows.Unit.CS_VREDRAW | Elrevia.Vcl.Windows.Unit.CS_HREDRAW);
			};
		}

        protected internal override void CreateWnd()
        {
            // This needs the handle made by base.CreateWnd, and it delivers values that were
            // assigned before the window existed.
            base.CreateWnd();
            Unit.a((uint)(this.Handle), (uint)(1027U), ((int)(byte)(bot)), (int)(Elrevia.Vcl.Windows.Unit.MakeLong((ushort)((ushort)(byte)(bos)), (ushort)((ushort)0))));
            Unit.a((uint)(this.Handle), (uint)(1025U), ((int)(Elrevia.Vcl.Windows.Unit.MakeWord((byte)((byte)(bou)), (byte)((byte)(bos))))), ((int)(0)));
        }

		[MessageMethod(48401)]
		public virtual void CNCommand(ref Elrevia.Vcl.Messages.TWMCommand Message)
		{
			// DefaultHandler takes an object by ref, so the message is boxed and cast back. Notify
			// code 768 then calls bov, if one is set.
			object message = Message;
			this.DefaultHandler(ref message);
			Message = message as Elrevia.Vcl.Messages.TWMCommand;
			if (Message.NotifyCode == 768)
			{
				if (bov != null)
				{
					bov(this);
				}
			}
		}

		protected internal override void SetAutoSize(bool Value)
		{
			if (bor != Value)
			{
				bor = Value;
				this.UpdateHeight();
			}
		}

		protected internal bool AutoSize
		{
			get
			{
				return bor;
			}
			set
			{
				this.SetAutoSize(value);
			}
		}

		protected internal THKInvalidKeys InvalidKeys
		{
			get
			{
				return bot;
			}
			set
			{
				this.SetInvalidKeys(value);
			}
		}

		protected internal THKModifiers Modifiers
		{
			get
			{
				return bos;
			}
			set
			{
				this.SetModifiers(value);
			}
		}

		protected internal TShortCut HotKey
		{
			get
			{
				return this.GetHotKey();
			}
			set
			{
				this.SetHotKey(value);
			}
		}

		protected internal new bool TabStop
		{
			get
			{
				return base.TabStop;
			}
			set
			{
				base.TabStop = value;
			}
		}

        [Browsable(false)]
        protected internal event Elrevia.Vcl.Classes.TNotifyEvent OnChange
        {
			// Only one handler is held: add replaces bov, and remove clears it only for the same
			// delegate. Both accessors lock on the instance.
			[MethodImpl(MethodImplOptions.Synchronized)] add
			{
				this.set_OnChange(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)] remove
			{
				if ((object)this.get_OnChange() == (object)value)
				{
					this.set_OnChange(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnChange()
		{
			return this.bov;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnChange(TNotifyEvent Value)
		{
			this.bov = Value;
		}

		public TCustomHotKey(Component AOwner) : base(AOwner)
		{
			// Defaults go straight to the fields, so construction never passes this.Handle to
			// Unit.a. AdjustHeight then replaces the 25 with a height derived from the font.
			this.Width = 121;
			this.Height = 25;
			this.TabStop = true;
			this.ParentColor = false;
			this.bor = true;
			this.bot = THKInvalidKeys.hcNone|THKInvalidKeys.hcShift;
			this.bos = THKModifiers.hkAlt;
			this.bou = 65;
			this.AdjustHeight();
		}

		[CLSCompliant(false), ComVisible(false)]
		public class op : Elrevia.Vcl.Controls.TWinControl.ga
		{
			/// <summary>
			/// Creates a TCustomHotKey for the owner, and THotKey.oq overrides this to create a
			/// THotKey.
			/// </summary>
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TCustomHotKey(AOwner);
			}

			public op()
			{
				FInstanceTypeHandle = typeof(TCustomHotKey).TypeHandle;
				FClassParent = Elrevia.Vcl.Controls.TWinControl.ga.cla;
			}

			/// <summary>
			/// ctk is the static instance that THotKey.oq uses as its parent.
			/// </summary>
			public static readonly TCustomHotKey.op ctk = new TCustomHotKey.op();
		}
	}
}
