/*
 * Implements the multi-line edit control over the single-line edit base. Style bits for word wrap,
 * alignment and scroll bars are chosen in CreateParams, so their setters store the value and
 * recreate the window only on change. Caret position is translated between a character offset and
 * a line and column pair through the window handle. WantTabs and WantReturns decide, through the
 * dialog code and KeyPress, whether Tab and Enter stay in the control.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.WinUtils;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.StdCtrls
{
	using TAlignment = Elrevia.Vcl.Classes.TAlignment;

	public partial class TCustomMemo : TCustomEdit
	{
		[Elrevia.Delphi.MessageMethod(135)]
		public virtual void WMGetDlgCode(ref TWMNoParams Message)
		{
			// The message is boxed for DefaultHandler and cast back; then bit 2 follows WantTabs
			// and bit 4 is cleared when WantReturns is false.
			object message = Message;
			this.DefaultHandler(ref message);
			Message = message as TWMNoParams;
			if (WantTabs)
				Message.Result = Message.Result | 2;
			else
				Message.Result = Message.Result & ~2;
			if (!WantReturns)
				Message.Result = Message.Result & ~4;
		}
		[Elrevia.Delphi.MessageMethod(130)]
		public virtual void WMNCDestroy(ref TWMNoParams Message) => base.WMNCDestroy(ref Message);
		protected internal virtual TPoint GetCaretPos()
		{
			TPoint result = new TPoint();
			// X first holds the high word of the returned value: 0x00190014 gives 0x0019 = 25. Y
			// is the value returned for that offset, and X then subtracts the value returned for
			// -1; with 20 returned, X becomes 5.
			result.X = Unit.a(this.Handle, 176U, 0, 0) >> 16 & 65535;
			result.Y = Unit.a(this.Handle, 201U, result.X, 0);
			result.X = result.X - Unit.a(this.Handle, 187U, -1, 0);
			return result;
		}
		protected internal virtual void SetCaretPos([In] TPoint Value)
		{
			int charPos = Unit.a(this.Handle, 187U, (int)Value.Y, 0) + Value.X;
			// Both arguments are charPos, so the caret is placed with nothing selected.
			Unit.a(this.Handle, 177U, charPos, charPos);
		}
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			// WordWrap picks the Unit.h entry to clear, bit 4 is always added, Unit.ded is indexed
			// by right-to-left use and the Alignment ordinal, and Unit.g by the ScrollBars
			// ordinal.
			Params.Style = Params.Style & ~Unit.h[System.Math.Sign(this.bnz ? 1 : 0)] | 4U | Unit.ded[System.Math.Sign(this.UseRightToLeftAlignment() ? 1 : 0), (int)(byte)this.bnx] | Unit.g[(int)(byte)this.bny];
		}
		protected internal override void CreateWindowHandle([In] TCreateParams Params)
		{
			// When this holds, the window is created without style bit 2048, and only if creation
			// succeeded is the handle sent 207 with 1.
			if (Elrevia.Vcl.Units.SysUtils.SysLocale.FarEast && Elrevia.Vcl.Units.SysUtils.Win32Platform != 2
				&& (Params.Style & 2048U) != 0)
			{ // Workaround : Dynamic Horizontal scrollbar did not work on Windows98. Therefore..
				WindowHandle = Elrevia.Vcl.Windows.Unit.CreateWindowEx(Params.ExStyle, Params.WinClassName,
							"", Params.Style & ~2048U, Params.X, Params.Y,
							Params.Width, Params.Height, Params.WndParent, 0,
							Elrevia.Vcl.WinUtils.Unit.HInstance(), Params.Param);
				if (WindowHandle != 0)
					Unit.a(WindowHandle, 207U, 1, 0);
			}
			else
				WindowHandle = Elrevia.Vcl.Windows.Unit.CreateWindowEx(Params.ExStyle, Params.WinClassName,
							"", Params.Style, Params.X, Params.Y,
							Params.Width, Params.Height, Params.WndParent, 0,
							Elrevia.Vcl.WinUtils.Unit.HInstance(), Params.Param);
			// The caption is sent to the handle from whichever branch ran.
			Elrevia.Vcl.Messages.Unit.SendTextMessage(WindowHandle, 12U, 0, Params.Caption);
		}
		protected internal override void KeyPress(ref char Key)
		{
			base.KeyPress(ref Key);
			// The base KeyPress sees the key first; a carriage return then becomes '\0' so Enter
			// is dropped when WantReturns is false.
			if (WantReturns == false && Key == '\r')
				Key = '\0';
		}
		protected internal override void Loaded()
		{
			base.Loaded();
			// Modified is cleared after loading, so text set while loading does not count as a
			// change.
			this.Modified = false;
		}
		protected internal void SetAlignment(TAlignment Value)
		{
			// Alignment, ScrollBars and WordWrap are style bits, so each setter recreates the
			// window only when the value differs.
			if (bnx != Value)
			{
				bnx = Value;
				this.RecreateWnd();
			}
		}
		protected internal void SetLines(TStrings Value) => a.Assign(Value);
		protected internal void SetScrollBars(TScrollStyle Value)
		{
			if (bny != Value)
			{
				bny = Value;
				this.RecreateWnd();
			}
		}
		protected internal void SetWordWrap(bool Value)
		{
			if (Value != bnz)
			{
				bnz = Value;
				this.RecreateWnd();
			}
		}
		protected internal TAlignment Alignment
		{
			get => bnx;
			set => SetAlignment(value);
		}
		protected internal TScrollStyle ScrollBars
		{
			get => bny;
			set => SetScrollBars(value);
		}
		protected internal bool WantReturns
		{
			get => b;
			set => b = value;
		}
		protected internal bool WantTabs
		{
			get => c;
			set => c = value;
		}
		protected internal bool WordWrap
		{
			get => bnz;
			set => SetWordWrap(value);
		}
		public TCustomMemo(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			this.Width = 185;
			this.Height = 89;
			this.AutoSize = false;
			// WordWrap and WantReturns start true through their fields, so no RecreateWnd runs
			// during construction; the TMemoStrings object is given this control.
			this.bnz = true;
			this.b = true;
			a = new TMemoStrings();
			(a as TMemoStrings).a = this;
			this.ParentBackground = false;
		}
		public override void Dispose()
		{
			// The guard makes a repeated Dispose do nothing; the strings object behind Lines is
			// freed before base.Dispose.
			if (!Disposed_)
			{
				a.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		public override TAlignment GetControlsAlignment() => bnx;
		[System.ComponentModel.BrowsableAttribute(false)]
		public TPoint CaretPos
		{
			get => GetCaretPos();
			[param: In]
			set => SetCaretPos(value);
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public TStrings Lines
		{
			get => a;
			set => SetLines(value);
		}
		static TCustomMemo()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class oh : TCustomEdit.ks
		{
			public oh()
			{
				FInstanceTypeHandle = typeof(TCustomMemo).TypeHandle;
				FClassParent = TCustomEdit.ks.cpp;
			}
			static oh()
			{
				// The single oh instance is stored in ctd, which TCustomRichEdit.og uses as its
				// parent.
				ctd = new TCustomMemo.oh();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomMemo).TypeHandle);
			}
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) => new TCustomMemo(AOwner);
		}
	}
}
