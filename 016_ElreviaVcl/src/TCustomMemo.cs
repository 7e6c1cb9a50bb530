/*
 * A multi-line edit control built on TCustomEdit. Its window style is computed in CreateParams
 * from the word-wrap and scroll-bar fields, and changing either field through its setter recreates
 * the window so the new style takes effect. The text lines live in an owned FLines object that is
 * linked back to the memo, replaced by copying through Lines, and freed in Dispose. KeyPress
 * discards Enter when returns are not wanted. A nested class records TCustomMemo's type handle and
 * parent and creates memos for a given owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Delphi.Windows;
using Elrevia.Delphi.Classes;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Controls;
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.StdCtrls")]
	public class TCustomMemo : TCustomEdit
	{
		private const uint ES_MULTILINE = 0x0004;
		
		[Elrevia.Delphi.MessageMethod(130 )]
		public virtual void WMNCDestroy(ref TWMNoParams Message)
		{
			base.WMNCDestroy(ref Message);
		}
		
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			// Because & binds tighter than |, the style first loses the ec.WordWraps flag chosen
			// by FWordWrap (index 1 when true, 0 when false), then gains ES_MULTILINE and the
			// ec.ScrollBar flag indexed by the FScrollBars ordinal.
			Params.Style = Params.Style & ~ec.WordWraps[ FWordWrap ? 1 : 0] | ES_MULTILINE | ec.ScrollBar[ (int) (byte) FScrollBars];
		}
		
		protected internal override void KeyPress(ref char Key)
		{
			base.KeyPress(ref Key);
			// Runs after the base handler, so a return it leaves in place becomes '\0' when
			// FWantReturns is false, which discards the key.
			if ( Key == '\r' && !FWantReturns ) {
				Key = '\0';
			}
		}
		
		protected internal override void Loaded()
		{
			base.Loaded();
			// Clears Modified after loading, so streamed-in content is not counted as a change.
			Modified = false;
		}
		
		protected internal void SetLines(TStrings Value)
		{
			// Copies Value's contents into the existing FLines instead of replacing the reference,
			// so the memo keeps the list it owns.
			FLines.Assign(Value);
		}
		
		protected internal void SetScrollBars(TScrollStyle Value)
		{
			// Style bits are read only in CreateParams, so a change needs RecreateWnd, and the
			// equality check avoids recreating the window needlessly.
			if ( FScrollBars != Value ) {
				FScrollBars = Value;
				RecreateWnd();
			}
		}
		
		protected internal void SetWordWrap(bool Value)
		{
			if ( Value != FWordWrap ) {
				FWordWrap = Value;
				RecreateWnd();
			}
		}
		
		protected internal TScrollStyle ScrollBars
		{
			get
			{
				TScrollStyle Result = default(TScrollStyle);
				Result = FScrollBars;
				return Result;
			}
			set
			{
				SetScrollBars(value);
			}
		}
		
		protected internal bool WantReturns
		{
			get
			{
				bool Result = false;
				Result = FWantReturns;
				return Result;
			}
			set
			{
				// Stored directly with no window recreation, since KeyPress reads the field on
				// every key.
				FWantReturns = value;
			}
		}
		
		protected internal bool WantTabs
		{
			get
			{
				bool Result = false;
				Result = FWantTabs;
				return Result;
			}
			set
			{
				FWantTabs = value;
			}
		}
		
		protected internal bool WordWrap
		{
			get
			{
				bool Result = false;
				Result = FWordWrap;
				return Result;
			}
			set
			{
				SetWordWrap(value);
			}
		}
		
		public TCustomMemo(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			Width = 185;
			Height = 89;
			AutoSize = false;
			// Word wrap and Enter are on by default.
			FWordWrap = true;
			FWantReturns = true;
			FLines = new ed();
			( FLines as ed).Memo = this;
			ParentBackground = false;
		}
		
		public override void Dispose()
		{
			// The Disposed_ guard ensures FLines is freed only once, even if Dispose is called
			// repeatedly.
			if ( !Disposed_ ) {
				FLines.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public TPoint CaretPos
		{
			get
			{
				TPoint Result = default(TPoint);
				Result = GetCaretPos();
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetCaretPos(value);
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public TStrings Lines
		{
			get
			{
				TStrings Result = null;
				Result = FLines;
				return Result;
			}
			set
			{
				SetLines(value);
			}
		}
		
		static TCustomMemo()
		{
			// Forces the static constructor of Elrevia.Vcl.Units.StdCtrls to run before this class
			// is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof( Elrevia.Vcl.Units.StdCtrls).TypeHandle);
		}
		
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		#pragma warning disable 1591
		public class qu : TCustomEdit.qs
		{
			public qu() : base()
			{
				FInstanceTypeHandle = typeof( TCustomMemo).TypeHandle;
				FClassParent = TCustomEdit.qs.axq;
			}
			#pragma warning restore 1591
			
			static qu()
			{
				// Stores one shared instance in axs, then runs TCustomMemo's static constructor.
				axs = new TCustomMemo.qu();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof( TCustomMemo).TypeHandle);
			}
			
			#region SimpleComponentDescFactory implementation
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object Result;
				Result = new TCustomMemo(AOwner);
				return Result;
			}
			#endregion
		}
	}
}
