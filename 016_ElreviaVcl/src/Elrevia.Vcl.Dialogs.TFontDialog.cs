/*
 * Wraps the system font picker as a component. LaunchDialog runs ChooseFont on prepared dialog
 * data, and the dialog's choice is read back into the owned TFont. WndProc watches command
 * messages from two dialog items and sets flags, and UpdateFromLogFont reads the charset flag to
 * decide whether the charset is copied. DoApply pulls a LOGFONT and a color from the open dialog
 * window, updates Font, then calls Apply, which raises the single OnApply handler.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using global::Elrevia.Delphi;
using global::Elrevia.Vcl.Units;
using global::System;
using global::System.Collections;
using global::System.Drawing;
using global::System.Windows.Forms;

namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Dialogs")]
	public class TFontDialog : TCommonDialog
	{
		/// <summary>
		/// Created in the constructor and freed in Dispose. SetFont writes into it through Assign
		/// instead of replacing it, so this reference stays the same for the dialog's whole life.
		/// </summary>
		private TFont FFont;

		private TFontDialogDevice FDevice;

		private int FMinFontSize;

		private int FMaxFontSize;

		private TFontDialogOptions FOptions;

		/// <summary>
		/// Set by WndProc when item 1140 sends a command with notification code 9. Until then,
		/// UpdateFromLogFont leaves Font.Charset untouched.
		/// </summary>
		private bool FFontCharsetModified;

		private bool FFontColorModified;

		/// <summary>
		/// Holds at most one handler, because the OnApply accessors replace or clear it rather than
		/// combining delegates.
		/// </summary>
		private TFDApplyEvent FOnApply;

		/// <summary>
		/// Reads the struct with message 1025 into a boxed tagLOGFONT, because the helper fills an
		/// object passed by ref. The filled box must be unboxed before it is used.
		/// </summary>
		internal void DoApply([THandle] global::System.IntPtr Wnd)
		{
			global::System.IntPtr hWnd = Wnd;
			uint Msg = 1025;
			global::System.IntPtr WParam = new global::System.IntPtr(0);
			tagLOGFONT tagLOGFONT = default(tagLOGFONT);
			object boxedLogFont = tagLOGFONT;
			global::System.IntPtr intPtr = global::Elrevia.Vcl.Units.Messages.SendGetStructMessage(hWnd, Msg, WParam, ref boxedLogFont, false);
			tagLOGFONT = (tagLOGFONT)boxedLogFont;
			this.UpdateFromLogFont(tagLOGFONT);
			// Message 327 to item 1139 returns an index. A result of -1 leaves Font.Color as it
			// is. Any other index is sent in message 336 to the same item, and that result becomes
			// the color.
			int num = global::Elrevia.Vcl.Units.Windows.SendDlgItemMessage(Wnd, 1139, 327U, new global::System.IntPtr(0), new global::System.IntPtr(0));
			if (num != -1)
			{
				this.Font.Color = (TColor)global::Elrevia.Vcl.Units.Windows.SendDlgItemMessage(Wnd, 1139, 336U, new global::System.IntPtr(num), new global::System.IntPtr(0));
			}
			// Errors from the handler go to Application.HandleException, with CurrentException set
			// during that call and cleared afterwards, instead of propagating from DoApply.
			try
			{
				this.Apply(Wnd);
			} catch (global::System.Exception e)
			{
				// The wrapped object, not the wrapper, is what gets stored.
				object exception = e is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException) e).WrappedException : e;
				global::Elrevia.Delphi.Units.System.CurrentException = exception;
				global::Elrevia.Vcl.Units.Forms.Application.HandleException(this);
				global::Elrevia.Delphi.Units.System.CurrentException = null;
			}
		}

		internal void SetFont(TFont Value)
		{
			this.FFont.Assign(Value);
		}

		/// <summary>
		/// Name and Height are always copied. Style is rebuilt from zero, so any earlier style is
		/// dropped unless the LOGFONT sets it.
		/// </summary>
		internal void UpdateFromLogFont([In] tagLOGFONT LogFont)
		{
			this.Font.Name = LogFont.lfFaceName;
			this.Font.Height = LogFont.lfHeight;
			if (this.FFontCharsetModified)
			{
				this.Font.Charset = (TFontCharset)LogFont.lfCharSet;
			}

			TFontStyles tFontStyles = (TFontStyles)0;
			// Only weights above 400 count as bold: 700 gives fsBold, while 400 or 0 gives none.
			if (LogFont.lfWeight > 400)
			{
				tFontStyles |= TFontStyles.fsBold;
			}

			if (LogFont.lfItalic != 0)
			{
				tFontStyles |= TFontStyles.fsItalic;
			}

			if (LogFont.lfUnderline != 0)
			{
				tFontStyles |= TFontStyles.fsUnderline;
			}

			if (LogFont.lfStrikeOut != 0)
			{
				tFontStyles |= TFontStyles.fsStrikeOut;
			}

			this.Font.Style = tFontStyles;
		}

		/// <summary>
		/// Calls the handler with the sender and window handle, and does nothing when no handler is
		/// set.
		/// </summary>
		protected internal virtual void Apply([THandle] global::System.IntPtr Wnd)
		{
			if (this.FOnApply != null)
			{
				TFDApplyEvent tFDApplyEvent = this.FOnApply;
				if (tFDApplyEvent != null)
				{
					tFDApplyEvent(this, Wnd);
				}
			}
		}

		protected internal override void WndProc(ref TMessage Message)
		{
			// Matches message 273 when the high word of WParam is 9 and the low word is item 1139
			// or 1140. Every message still reaches base.WndProc.
			if (Message.Msg == 273 && (Message.WParamHi == 9 && (Message.WParamLo == 1139 || Message.WParamLo == 1140)))
			{
				if (Message.WParamLo == 1139)
				{
					this.FFontColorModified = true;
				}
				else if (Message.WParamLo == 1140)
				{
					this.FFontCharsetModified = true;
				}
			}
			base.WndProc(ref Message);
		}

		protected internal override global::Elrevia.Delphi.LongBool LaunchDialog(
			global::System.IntPtr DialogData
		)
		{
			global::Elrevia.Delphi.LongBool result = global::Elrevia.Vcl.Units.CommDlg.ChooseFont(DialogData);
			return result;
		}

		[Browsable(true)]
		public TFont Font
		{
			get
			{
				TFont result = this.FFont;
				return result;
			}
			set
			{
				this.SetFont(value);
			}
		}
		 
		[DefaultValue((short)0)]
		[Browsable(true)]
		public TFontDialogDevice Device
		{
			get
			{
				TFontDialogDevice result = this.FDevice;
				return result;
			}
			set
			{
				this.FDevice = value;
			}
		}
		 
		[DefaultValue(0)]
		[Browsable(true)]
		public int MinFontSize
		{
			get
			{
				int result = this.FMinFontSize;
				return result;
			}
			set
			{
				this.FMinFontSize = value;
			}
		}
		 
		[DefaultValue(0)]
		[Browsable(true)]
		public int MaxFontSize
		{
			get
			{
				int result = this.FMaxFontSize;
				return result;
			}
			set
			{
				this.FMaxFontSize = value;
			}
		}
		 
		[DefaultValue((short)4)]
		[Browsable(true)]
		public TFontDialogOptions Options
		{
			get
			{
				TFontDialogOptions result = this.FOptions;
				return result;
			}
			set
			{
				this.FOptions = value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TFDApplyEvent get_OnApply()
		{
			TFDApplyEvent result = this.FOnApply;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnApply(TFDApplyEvent Value)
		{
			this.FOnApply = Value;
		}
		 
		/// <summary>
		/// A second add drops the first handler. Remove clears the field only when the given
		/// delegate equals the stored one.
		/// </summary>
		public event TFDApplyEvent OnApply
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnApply(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (this.FOnApply == value)
				{
					this.set_OnApply(null);
				}
			}
		}

		/// <summary>
		/// Forces the Dialogs unit's class constructor to run before this type is used.
		/// </summary>
		static TFontDialog()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Dialogs).TypeHandle);
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class FontDialogFactory : TCommonDialog.CommonDialogFactory
		{
			public FontDialogFactory() : base()
			{
				FInstanceTypeHandle = typeof(TFontDialog).TypeHandle;
				FClassParent = TCommonDialog.CommonDialogFactory.bal;
			}
			
			/// <summary>
			/// Stores one factory instance in ber, then runs TFontDialog's class constructor.
			/// </summary>
			static FontDialogFactory()
			{
				ber = new TFontDialog.FontDialogFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TFontDialog).TypeHandle);		
			}

			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object result = new TFontDialog(AOwner);
				return result;
			}

		} // FontDialogFactory
		
		// Constructors
		
		public TFontDialog(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			// The font exists before anything can read Font, and Options starts as fdEffects.
			this.FFont = new TFont();
			this.FOptions = TFontDialogOptions.fdEffects;
			this.FFontHookDelegate = new TFNCommDlgHook(this.FontDialogHook);
		}

		// Destructors
		
		public override void Dispose()
		{
			// Disposed_ makes later calls do nothing, so the font is freed once, before
			// base.Dispose.
			if (!this.Disposed_)
			{
				this.FFont.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
	} // TFontDialog
} // Elrevia.Vcl
