/*
 * Wraps a Windows rich-edit control on top of the memo base class. CreateParams picks the
 * RICHEDIT20A or RICHEDIT20W window class, and the selection and caret overrides exchange
 * character ranges with the window handle instead of using the memo's own calls. Text survives
 * window re-creation: DestroyWnd writes a flag byte and the Unicode text of Lines into the bno
 * stream, and the next CreateWnd reads it back, frees the stream and clears the field. Print walks
 * the text page by page, feeding each returned character position back in as the next start. Each
 * event keeps one handler in a field read through synchronized accessors.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Printers;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.WinUtils;
using Elrevia.Vcl.RichEdit;

namespace Elrevia.Vcl.ComCtrls
{
	public partial class TCustomRichEdit : TCustomMemo
	{
		[Elrevia.Delphi.MessageMethod(45116)]
		public virtual void CMBiDiModeChanged(ref TMessage Message)
		{
			PARAFORMAT2 paraFormat = default(PARAFORMAT2);
			paraFormat.__Initialize__();
			// HandleNeeded runs before the base handler and the Paragraph calls, so a window
			// handle exists for them.
			this.HandleNeeded();
			base.CMBiDiModeChanged(ref Message);
			this.Paragraph.a(ref paraFormat);
			paraFormat.dwMask = 8U;
			// The alignment written back is the Alignment ordinal plus one: ordinal 0 becomes 1
			// and ordinal 2 becomes 3.
			paraFormat.wAlignment = (ushort)((byte)this.Alignment + 1);
			this.Paragraph.c(ref paraFormat);
		}
		[Elrevia.Delphi.MessageMethod(45069)]
		public virtual void CMColorChanged(ref TMessage Message)
		{
			base.CMColorChanged(ref Message);
			// CreateWnd makes this same call, so a re-created window also gets the current Color
			// converted with ColorToRGB.
			Unit.a(this.Handle, 1091U, 0, Elrevia.Vcl.Graphics.Unit.ColorToRGB(this.Color));
		}
		/// <summary>
		/// Both this handler and WMSetFont copy the control's Font into the default text attributes
		/// (bnj) instead of calling the base handler.
		/// </summary>
		[Elrevia.Delphi.MessageMethod(45070)]
		public virtual void CMFontChanged(ref TMessage Message) => bnj.Assign(this.Font);
		internal bool GetPlainText() => ((TRichEditStrings)this.Lines).PlainText;
		internal bool DoProtectChange(int StartPos, int EndPos)
		{
			// Result starts false, so this returns false unless a handler assigned to
			// OnProtectChange sets the by-ref flag to true.
			bool result = default;
			if (this.get_OnProtectChange() != null) this.get_OnProtectChange().Invoke(this, StartPos, EndPos, ref result);
			return result;
		}
		internal bool DoSaveClipboard(int NumObjects, int NumChars)
		{
			// Unlike DoProtectChange, the default here is true, kept when no OnSaveClipboard
			// handler is assigned.
			bool result = true;
			if (this.get_OnSaveClipboard() != null) this.get_OnSaveClipboard().Invoke(this, NumObjects, NumChars, ref result);
			return result;
		}
		internal void SetHideScrollBars(bool Value)
		{
			// Scroll-bar hiding is part of the window style built in CreateParams, so a change
			// recreates the window; assigning the current value does nothing.
			if (bnh != Value)
			{
				bnh = Value;
				RecreateWnd();
			}
		}
		internal void SetHideSelection(bool Value)
		{
			if (bnq != Value)
			{
				bnq = Value;
				// Unlike scroll-bar hiding, this change is sent to the current handle with 1 or 0
				// taken from the freshly stored value, instead of recreating the window.
				Unit.a(this.Handle, 1087U, this.HideSelection ? 1 : 0, 1);
			}
		}
		internal void SetPlainText(bool Value) => ((TRichEditStrings)this.Lines).PlainText = Value;
		internal void SetLines(TStrings Value) => bnn.Assign(Value);
		internal void SetDefAttributes(TTextAttributes Value) => this.DefAttributes.Assign(Value);
		internal void SetSelAttributes(TTextAttributes Value) => this.SelAttributes.Assign(Value);
		[Elrevia.Delphi.MessageMethod(130)]
		public virtual void WMNCDestroy(ref TWMNoParams Message) => base.WMNCDestroy(ref Message);
		[Elrevia.Delphi.MessageMethod(32)]
		public virtual void WMSetCursor(ref TWMSetCursor Message)
		{
			base.WMSetCursor(ref Message);
			// Acts only when the base handler left Result at 0, and Result becomes 1 whatever
			// follows. The screen cursor position is packed with MakeLong, X in the low word and Y
			// in the high word (X 100, Y 50 gives 50 * 65536 + 100 = 3276900). The value returned
			// by Perform(132) picks the cursor: 1 selects Screen cursor -4, 6 or 7 select -2, and
			// any other value sets no cursor.
			if (Message.Result == 0)
			{
				Message.Result = 1;
				TPoint cursorPos;
				Elrevia.Vcl.Windows.Unit.GetCursorPos(out cursorPos);
				TSmallPoint point = Elrevia.Vcl.Windows.Unit.PointToSmallPoint(cursorPos);
				switch (this.Perform(132U, 0, Elrevia.Vcl.Windows.Unit.MakeLong((ushort)point.X, (ushort)point.Y)))
				{
					case 1:
						Elrevia.Vcl.Windows.Unit.SetCursor(Elrevia.Vcl.Forms.Unit.Screen.get_Cursors(-4));
						break;
					case 6:
					case 7:
						Elrevia.Vcl.Windows.Unit.SetCursor(Elrevia.Vcl.Forms.Unit.Screen.get_Cursors(-2));
						break;
				}
			}
		}
		[Elrevia.Delphi.MessageMethod(15)]
		public virtual void WMPaint(ref TWMPaint Message)
		{
			TRect updateRect;
			// Passing true asks GetUpdateRect to erase the background. If the pending update area
			// touches the 3-pixel strip at the right edge of the client area, the whole strip is
			// invalidated; with ClientRect (0,0,185,89) the strip is (182,0,185,89).
			if (Elrevia.Vcl.Windows.Unit.GetUpdateRect(this.Handle, out updateRect, true))
			{
				TRect r2 = this.ClientRect;
				TRect r1 = Elrevia.Vcl.Types.Unit.Rect(r2.Right - 3, r2.Top, r2.Right, r2.Bottom);
				if (Elrevia.Vcl.Types.Unit.IntersectRect(out updateRect, updateRect, r1)) Elrevia.Vcl.Windows.Unit.InvalidateRect(this.Handle, ref r1, (LongBool)1);
			}
			// Unit.dct is static and so shared by every instance: while one WMPaint is inside the
			// base handler, a nested paint only calls Invalidate. The finally block clears the
			// flag so an exception cannot leave it set.
			if (Unit.dct) this.Invalidate();
			else
			{
				Unit.dct = true;
				try
				{
					base.WMPaint(ref Message);
				}
				finally
				{
					Unit.dct = false;
				}
			}
		}
		[Elrevia.Delphi.MessageMethod(48)]
		public virtual void WMSetFont(ref TWMSetFont Message) => bnj.Assign(this.Font);
		[Elrevia.Delphi.MessageMethod(517)]
		public virtual void WMRButtonUp(ref TWMMouse Message)
		{
			TSmallPoint Pos = new TSmallPoint();
			// Pos is a fresh TSmallPoint, so both coordinates are 0 and MakeLong gives 0; this
			// call runs only when Win32MajorVersion is below 5, before the base handler.
			if (Elrevia.Vcl.Units.SysUtils.Win32MajorVersion < 5) this.Perform(123U, (int)this.Handle, Elrevia.Vcl.Windows.Unit.MakeLong((ushort)Pos.X, (ushort)Pos.Y));
			base.WMRButtonUp(ref Message);
		}
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			// dbp is created once and shared through Unit, but InitializeRichEd20 is called on it
			// every time window parameters are built, before base.CreateParams.
			if (Unit.dbp == null) Unit.dbp = new THandleWrapper();
			Unit.dbp.InitializeRichEd20();
			base.CreateParams(ref Params);
			string windowClass;
			// A one-byte default character size selects the ANSI class name, otherwise the wide
			// one.
			if (System.Runtime.InteropServices.Marshal.SystemDefaultCharSize == 1)
				windowClass = "RICHEDIT20A";
			else
				windowClass = "RICHEDIT20W";
			CreateSubClass(ref Params, windowClass);
			// Math.Sign of 0 or 1 is the same 0 or 1, so each flag indexes a two-entry style
			// table: false reads entry 0, true reads entry 1.
			Params.Style = Params.Style | Unit.s[System.Math.Sign(HideScrollBars ? 1 : 0)] | Unit.t[System.Math.Sign(HideSelection ? 1 : 0)];
			// Clears the two lowest bits (value 3) of the window-class style.
			Params.WindowClass.style = Params.WindowClass.style & ~3U;
		}
		protected internal override void CreateWnd()
		{
			// Modified is read before base.CreateWnd and written back at the end, so the value
			// from before re-creation is kept even though the text is reloaded.
			bool wasModified = this.Modified;
			base.CreateWnd();
			// For a Far East locale whose primary language ID is not 17, the font charset is reset
			// to the default font charset.
			if (Elrevia.Vcl.Units.SysUtils.SysLocale.FarEast && Elrevia.Vcl.Units.SysUtils.SysLocale.PriLangID != 17)
				this.Font.Charset = Elrevia.Vcl.Graphics.Unit.GetDefFontCharSet();
			Unit.a(this.Handle, 1093U, 0, 2883585);
			Unit.a(this.Handle, 1091U, 0, Elrevia.Vcl.Graphics.Unit.ColorToRGB(this.Color));
			// bno is non-null only after DestroyWnd saved the text. The first byte read is the
			// flag DestroyWnd wrote; PlainText is forced on if either that flag or the current
			// setting is true, and the finally block restores the current setting. The stream is
			// freed and cleared only after a successful load, so a later CreateWnd with no
			// DestroyWnd between does not load it again.
			if (bno != null)
			{
				var savedPlainText = this.PlainText;
				byte streamPlainText = 0;
				bno.ReadBuffer(ref streamPlainText, System.Runtime.InteropServices.Marshal.SizeOf(streamPlainText));
				this.PlainText = streamPlainText != 0 || savedPlainText;
				try
				{
					this.Lines.LoadFromStream(bno, System.Text.Encoding.Unicode);
					bno.Free();
					bno = null;
				}
				finally
				{
					this.PlainText = savedPlainText;
				}
			}
			this.Modified = wasModified;
		}
		protected internal override void DestroyWnd()
		{
			bnr = this.Modified;
			bno = new TMemoryStream();
			var savedPlainText = this.PlainText;
			// Bit 16 of ComponentState decides the flag: when set, the text is saved as plain text
			// and the byte is 1; otherwise the current PlainText setting is used and the byte is
			// 0. Exactly one byte is written, matching the one-byte read in CreateWnd.
			var embedPlainText = ((int)Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & 16) != 0;
			this.PlainText = embedPlainText || savedPlainText;
			bno.WriteBuffer(embedPlainText ? 1U : 0U, sizeof(byte));
			try
			{
				this.Lines.SaveToStream(bno, System.Text.Encoding.Unicode);
				// Rewinding to 0 lets CreateWnd read the flag byte first and then the text.
				bno.Position = 0;
			}
			finally
			{
				this.PlainText = savedPlainText;
			}
			// The text is captured before base.DestroyWnd, while the window still exists.
			base.DestroyWnd();
		}
		protected internal virtual void RequestSize([In] TRect Rect)
		{
			if (this.get_OnResizeRequest() != null) this.get_OnResizeRequest().Invoke(this, Rect);
		}
		protected internal virtual void SelectionChange()
		{
			if (this.get_OnSelectionChange() != null) this.get_OnSelectionChange()(this);
		}
		protected internal override void DoSetMaxLength(int Value) => Unit.a(this.Handle, 1077U, 0, Value);
		protected internal override TPoint GetCaretPos()
		{
			TPoint result = new TPoint();
			_charrange range = new _charrange();
			// SendGetStructMessage takes the struct as a ref object, so the range is boxed, filled
			// and unboxed back. The caret offset is the selection end cpMax; Y is the value
			// returned for that offset, and X subtracts the value returned for -1, the same call
			// SetCaretPos makes with Value.Y. Example: offset 25 and a returned 20 give X 5.
			object boxedRange = range;
			Elrevia.Vcl.Messages.Unit.SendGetStructMessage(this.Handle, 1076U, 0, ref boxedRange, false);
			range = (_charrange)boxedRange;
			result.X = range.cpMax;
			result.Y = Unit.a(this.Handle, 1078U, 0, result.X);
			result.X = result.X - Unit.a(this.Handle, 187U, -1, 0);
			return result;
		}
		protected internal override void SetCaretPos([In] TPoint Value)
		{
			_charrange range = new _charrange();
			// Adds X to the value returned for Value.Y, the inverse of GetCaretPos; cpMax equals
			// cpMin, so no text ends up selected.
			range.cpMin = Unit.a(this.Handle, 187U, (int)Value.Y, 0) + Value.X;
			range.cpMax = range.cpMin;
			Elrevia.Vcl.Messages.Unit.SendStructMessage(this.Handle, 1079U, 0, range);
		}
		protected internal override int GetSelLength()
		{
			_charrange range = new _charrange();
			object boxedRange = range;
			Elrevia.Vcl.Messages.Unit.SendGetStructMessage(this.Handle, 1076U, 0, ref boxedRange, false);
			range = (_charrange)boxedRange;
			return range.cpMax - range.cpMin;
		}
		protected internal override int GetSelStart()
		{
			_charrange range = new _charrange();
			object boxedRange = range;
			Elrevia.Vcl.Messages.Unit.SendGetStructMessage(this.Handle, 1076U, 0, ref boxedRange, false);
			range = (_charrange)boxedRange;
			return range.cpMin;
		}
		protected internal override string GetSelText()
		{
			string result = null;
			// The buffer length is the selection length plus one, leaving room for a terminating
			// character; GetSelLength queries the window again for this.
			Elrevia.Vcl.Messages.Unit.SendGetTextMessage(this.Handle, 1086U, 0, ref result, this.GetSelLength() + 1, true);
			return result;
		}
		protected internal override void SetSelLength(int Value)
		{
			_charrange range = new _charrange();
			object boxedRange = range;
			Elrevia.Vcl.Messages.Unit.SendGetStructMessage(this.Handle, 1076U, 0, ref boxedRange, false);
			range = (_charrange)boxedRange;
			// Keeps the selection start and moves only the end: cpMin 10 with Value 5 selects 10
			// to 15.
			range.cpMax = range.cpMin + Value;
			Elrevia.Vcl.Messages.Unit.SendStructMessage(this.Handle, 1079U, 0, range);
			// After the selection changes, EM_SCROLLCARET brings the caret into view.
			Unit.a(this.Handle, 183U, 0, 0);
		}
		protected internal override void SetSelStart(int Value)
		{
			_charrange range = new _charrange();
			// Both ends are set to Value, so any earlier selection length is dropped; set SelStart
			// before SelLength.
			range.cpMin = Value;
			range.cpMax = Value;
			Elrevia.Vcl.Messages.Unit.SendStructMessage(this.Handle, 1079U, 0, range);
		}
		protected internal bool HideScrollBars
		{
			get => bnh;
			set => SetHideScrollBars(value);
		}
		protected internal bool HideSelection
		{
			get => bnq;
			set => SetHideSelection(value);
		}
		protected internal TStrings Lines
		{
			get => bnn;
			set => SetLines(value);
		}
		/// <summary>
		/// Synchronized accessors lock on the instance, so reads and writes of each handler field
		/// are serialized.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TRichEditSaveClipboard get_OnSaveClipboard() => bnv;
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnSaveClipboard(TRichEditSaveClipboard Value) => bnv = Value;
		/// <summary>
		/// Adding a handler replaces the stored one instead of chaining, and removing clears the
		/// field only if the given delegate is the stored one. OnSelectionChange, OnProtectChange
		/// and OnResizeRequest below follow the same pattern.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		protected internal event TRichEditSaveClipboard OnSaveClipboard
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnSaveClipboard(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnSaveClipboard() == value) this.set_OnSaveClipboard(null);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnSelectionChange() => bnp;
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnSelectionChange(TNotifyEvent Value) => bnp = Value;
		[System.ComponentModel.BrowsableAttribute(false)]
		protected internal event TNotifyEvent OnSelectionChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnSelectionChange(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnSelectionChange() == value) this.set_OnSelectionChange(null);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TRichEditProtectChange get_OnProtectChange() => bnu;
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnProtectChange(TRichEditProtectChange Value) => bnu = Value;
		[System.ComponentModel.BrowsableAttribute(false)]
		protected internal event TRichEditProtectChange OnProtectChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnProtectChange(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnProtectChange() == value) this.set_OnProtectChange(null);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TRichEditResizeEvent get_OnResizeRequest() => bnt;
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnResizeRequest(TRichEditResizeEvent Value) => bnt = Value;
		[System.ComponentModel.BrowsableAttribute(false)]
		protected internal event TRichEditResizeEvent OnResizeRequest
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnResizeRequest(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnResizeRequest() == value) this.set_OnResizeRequest(null);
			}
		}
		protected internal bool PlainText
		{
			get => GetPlainText();
			set => SetPlainText(value);
		}
		public TCustomRichEdit(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			this.ControlStyle |= TControlStyle.csNeedsBorderPaint;
			// The attribute objects and the rich-edit strings list are created before any property
			// assignment below, and the strings list receives this control through its bob field.
			bni = new TTextAttributes(this, TAttributeType.atSelected);
			bnj = new TTextAttributes(this, TAttributeType.atDefaultText);
			bnk = new TParaAttributes(this);
			bnn = new TRichEditStrings();
			(this.Lines as TRichEditStrings).bob = this;
			this.TabStop = true;
			this.Width = 185;
			this.Height = 89;
			this.AutoSize = false;
			this.DoubleBuffered = false;
			// bnq is written directly, so the HideSelection setter, which sends to the window
			// handle, is not run here. HideScrollBars goes through its setter, which recreates the
			// window only when true differs from the stored value.
			this.bnq = true;
			this.HideScrollBars = true;
			// A device context for the whole screen (window 0) is used only to read device
			// capability 90 into bnm, then released.
			uint DC = Elrevia.Vcl.Windows.Unit.GetDC(0U);
			this.bnm = Elrevia.Vcl.Windows.Unit.GetDeviceCaps(DC, 90);
			this.DefaultConverter = TConversion.hr.cmr;
			Elrevia.Vcl.Windows.Unit.ReleaseDC(0U, DC);
			this.bnl = this.Alignment;
			this.Perform(45117U, 0, 0);
		}
		public override void Dispose()
		{
			// The Disposed_ guard makes a second call do nothing; the attribute objects, the
			// strings list and the saved text stream are freed before base.Dispose.
			if (!Disposed_)
			{
				bni.Free();
				bnj.Free();
				bnk.Free();
				bnn.Free();
				bno.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		public override void Clear()
		{
			base.Clear();
			// Modified is false after Clear, whatever it was before.
			this.Modified = false;
		}
		public int GetSelTextBuf(ref string Buffer, int BufSize)
		{
			// Returns at most BufSize - 1 characters, reserving one slot. With selected text
			// "Hello", BufSize 4 gives "Hel" and 3, and BufSize 6 gives the whole text and 5.
			// BufSize 0 always returns -1 with an empty Buffer.
			string result = this.GetSelText();
			int resultLen = (result != null ? result.Length : 0);
			if (BufSize <= (result != null ? ((string)result).Length : 0))
				resultLen = BufSize - 1;
			Buffer = resultLen > 0 ? result.Substring(0, resultLen) : "";
			return resultLen;
		}
		public virtual void Print([In] string Caption)
		{
			// Prints the whole text; the printable rectangle comes from PageRect when it isn't
			// empty, otherwise from the printer page, and each formatting call starts where the
			// previous one stopped.
			TPrinter printer = Elrevia.Vcl.Printers.Unit.Printer();
			printer.Title = Caption;
			printer.BeginDoc();
			int txtLenReal, txtLenLimit;
			_formatrange fr = new _formatrange();
			fr.hdc = printer.Handle;
			fr.hdcTarget = fr.hdc;
			ushort ptrSize;
			GETTEXTLENGTHEX GTL = new GETTEXTLENGTHEX();
			IntPtr ptrToBuff;
			int savedMapMode;
			int printerPhysHeight = Elrevia.Vcl.Windows.Unit.GetDeviceCaps(printer.Handle, 88);
			int printerPhysWidth = Elrevia.Vcl.Windows.Unit.GetDeviceCaps(printer.Handle, 90);
			// Each coordinate is multiplied by 1440 and divided by a printer device capability:
			// horizontal values by capability 88, vertical ones by capability 90. A page width of
			// 4800 with 600 from capability 88 gives 4800 * 1440 / 600 = 11520.
			if (Elrevia.Vcl.Types.Unit.IsRectEmpty(this.PageRect))
			{
				fr.rc.Right = printer.PageWidth * 1440 / printerPhysHeight;
				fr.rc.Bottom = printer.PageHeight * 1440 / printerPhysWidth;
			}
			else
			{
				fr.rc.Left = this.PageRect.Left * 1440 / printerPhysHeight;
				fr.rc.Top = this.PageRect.Top * 1440 / printerPhysWidth;
				fr.rc.Right = this.PageRect.Right * 1440 / printerPhysHeight;
				fr.rc.Bottom = this.PageRect.Bottom * 1440 / printerPhysWidth;
			}
			fr.rcPage = fr.rc;
			// OldRC keeps the first rectangle, and the loop copies it back into fr.rc before every
			// call so each page starts from it.
			TRect OldRC = fr.rc;
			txtLenLimit = 0;
			// The length query is copied to unmanaged memory because the call takes a pointer; the
			// codepage follows the system character size, 0 for one-byte characters and 1200
			// otherwise. The memory is freed even if the call throws.
			GTL.flags = 8U;
			if (System.Runtime.InteropServices.Marshal.SystemDefaultCharSize == 1)
				GTL.codepage = 0U;
			else
				GTL.codepage = 1200; // CP_WINUNICODE;
			ptrSize = (ushort)System.Runtime.InteropServices.Marshal.SizeOf(typeof(GETTEXTLENGTHEX));
			ptrToBuff = System.Runtime.InteropServices.Marshal.AllocHGlobal(ptrSize);
			try
			{
				System.Runtime.InteropServices.Marshal.StructureToPtr(GTL, ptrToBuff, false);
				txtLenReal = Unit.a(this.Handle, 1119U, ptrToBuff.ToInt32(), 0);
			}
			finally
			{
				System.Runtime.InteropServices.Marshal.FreeHGlobal(ptrToBuff);
			}
			// cpMax -1 lets each formatting call run to the end of the text. The map mode is set
			// to 1 and the previous mode is restored in the finally block.
			fr.chrg.cpMax = -1;
			savedMapMode = Elrevia.Vcl.Windows.Unit.SetMapMode(fr.hdc, 1);
			// This call with 0 and 0 is made once before the loop and again in the finally block.
			Unit.a(this.Handle, 1081U, 0, 0);
			try
			{
				// Each returned position becomes the next cpMin. With a text length of 5000 and
				// returns of 2100, 4300 and 5000, three pages print and NewPage runs twice; a
				// return of -1 also ends the loop.
				do
				{
					fr.rc = OldRC;
					fr.chrg.cpMin = txtLenLimit;
					txtLenLimit = Elrevia.Vcl.Messages.Unit.SendStructMessage(this.Handle, 1081U, 1, fr);
					if (txtLenLimit < txtLenReal && txtLenLimit != -1)
						printer.NewPage();
				} while (txtLenLimit < txtLenReal && txtLenLimit != -1);
				printer.EndDoc();
			}
			finally
			{
				Unit.a(this.Handle, 1081U, 0, 0);
				Elrevia.Vcl.Windows.Unit.SetMapMode(fr.hdc, savedMapMode);
			}
		}
		public static void RegisterConversionFormat(TCustomRichEdit.og Self, [In] string AExtension, [TAliasType(typeof (TConversionClass))] TConversion.hr AConversionClass) => Unit.a(AExtension, AConversionClass);
		[TAliasType(typeof (TConversionClass))]
		[System.ComponentModel.BrowsableAttribute(false)]
		public TConversion.hr DefaultConverter
		{
			[return: TAliasType(typeof (TConversionClass))]
			get => bns;
			[param: TAliasType(typeof (TConversionClass))]
			set => bns = value;
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public TTextAttributes DefAttributes
		{
			get => bnj;
			set => SetDefAttributes(value);
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public TTextAttributes SelAttributes
		{
			get => bni;
			set => SetSelAttributes(value);
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public TRect PageRect
		{
			get => bnw;
			set => bnw = value;
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public TParaAttributes Paragraph
		{
			get => bnk;
		}
		static TCustomRichEdit()
		{
			// Forces Unit's static constructor to run first, so shared statics such as dct and dbp
			// are initialized before any instance exists.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class og : TCustomMemo.oh
		{
			/// <summary>
			/// og describes TCustomRichEdit as a class object: its instance type is TCustomRichEdit
			/// and its parent is the memo's class object ctd, so these objects follow the
			/// inheritance chain.
			/// </summary>
			public og()
			{
				FInstanceTypeHandle = typeof(TCustomRichEdit).TypeHandle;
				FClassParent = TCustomMemo.oh.ctd;
			}
			static og()
			{
				// The single og instance is stored in ctc, and the static constructor of
				// TCustomRichEdit is then forced to run.
				ctc = new TCustomRichEdit.og();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomRichEdit).TypeHandle);
			}
			/// <summary>
			/// Creating through this class object builds a TCustomRichEdit with the given owner.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) => new TCustomRichEdit(AOwner);
		}
	}
}
