using Elrevia.Vcl.Printers;

namespace Elrevia.Vcl.Dialogs
{
	/// <summary>The page setup dialog's state, under the names its members use.</summary>
	public partial class TPageSetupDialog
	{
		internal TPageSetupBeforePaintEvent FBeforePaint;
		internal TPaintPageEvent FOnDrawFullPage;
		internal TPaintPageEvent FOnDrawMinMargin;
		internal TPaintPageEvent FOnDrawMargin;
		internal TPaintPageEvent FOnDrawGreekText;
		internal TPaintPageEvent FOnDrawEnvStamp;
		internal TPaintPageEvent FOnDrawRetAddress;
		internal TPageSetupDialogOptions FOptions;
		internal TPageMeasureUnits FUnits;
		/// <summary>Paper size and margins, in the dialog's unit (Units).</summary>
		internal int FPageWidth, FPageHeight;
		internal int FMinMarginLeft, FMinMarginTop, FMinMarginRight, FMinMarginBottom;
		internal int FMarginLeft, FMarginTop, FMarginRight, FMarginBottom;
		/// <summary>The record last handed to the system dialog.</summary>
		internal Elrevia.Vcl.CommDlg.tagPSD FPageSetupDlgRec;
		private Elrevia.Vcl.CommDlg.TFNCommDlgHook pageSetupHook;

		/// <summary>The dialog's setup hook: the common dialogs' DialogHook, made once and kept alive with the dialog.</summary>
		internal Elrevia.Vcl.CommDlg.TFNCommDlgHook FNPageSetupHook
		{
			get { return pageSetupHook ?? (pageSetupHook = new Elrevia.Vcl.CommDlg.TFNCommDlgHook(DialogHook)); }
		}

		/// <summary>The redirector window that owns the dialog: the unit's one, as the other dialogs hold it (freed with them).</summary>
		internal Elrevia.Vcl.Controls.TWinControl FRedirectorWindow
		{
			get { return Unit_DefaultParent; }
			set { Unit_DefaultParent = value; }
		}
	}

	public partial class TPageSetupDialog
	{
		/// <summary>The class reference the page setup action names (TCommonDialogClass).</summary>
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class kg : TCommonDialog.iw
		{
			public static kg cpd;

			public kg()
			{
				FInstanceTypeHandle = typeof(TPageSetupDialog).TypeHandle;
				FClassParent = TCommonDialog.iw.cnt;
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TPageSetupDialog(AOwner);
			}

			static kg()
			{
				cpd = new kg();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPageSetupDialog).TypeHandle);
			}
		}
	}

	public partial class Unit
	{
		/// <summary>The orientation BeforePaint reports: landscape for the page setup message's landscape types.</summary>
		internal static readonly TPrinterOrientation[] PageSetupDialogOrientation = { TPrinterOrientation.poPortrait, TPrinterOrientation.poLandscape };

		/// <summary>The page type BeforePaint reports: paper, or an envelope for the higher types.</summary>
		internal static readonly TPageType[] PageSetupDialogPaperPrintable = { TPageType.ptPaper, TPageType.ptEnvelope };
	}
}
