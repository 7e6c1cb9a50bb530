using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Dialogs
{
	// The font and print dialogs' state that their members use under hashed names and no file
	// declared.

	public partial class TFontDialog
	{
		internal TFont atm;                     // Font
		internal TFontDialogDevice atn;         // Device
		internal TFontDialogOptions ato;        // Options
		internal TFDApplyEvent atp;             // OnApply
		internal int atq;                       // MinFontSize
		internal int b;                         // MaxFontSize
		internal bool atr;                      // the script box was changed: take the charset back
		internal bool ats;                      // the colour box was changed: take the colour back
		internal Elrevia.Vcl.CommDlg.TFNCommDlgHook att;  // the dialog's hook (FontDialogHook)

		partial class kd { internal static kd cpa; }
	}

	public partial class TPrinterSetupDialog
	{
		partial class ke { internal static ke cpb; }
	}

	public partial class TPrintDialog
	{
		internal int atu;                       // FromPage
		internal int b;                         // ToPage
		internal int c;                         // MinPage
		internal int d;                         // MaxPage
		internal int e;                         // Copies
		internal bool atv;                      // Collate
		internal TPrintDialogOptions atw;       // Options
		internal bool atx;                      // PrintToFile
		internal TPrintRange aty;               // PrintRange

		partial class kf { internal static kf cpc; }
	}

	/// <summary>The print dialog's flag of each TPrintRange (PD_ALLPAGES, PD_SELECTION, PD_PAGENUMS).</summary>
	internal static class ce
	{
		internal static readonly int[] a = { 0, 1, 2 };
	}
}

namespace Elrevia.Vcl.Dialogs
{
	public partial class Unit
	{
		/// <summary>The find and replace dialogs' flag of each TFindOption (FR_DOWN ... FR_SHOWHELP).</summary>
		internal static readonly uint[] f = { 1, 8, 32768, 65536, 16384, 4, 2048, 1024, 4096, 16, 32, 2, 128 };
	}

	public partial class TFindDialog
	{
		internal TFindOptions aum;              // Options
		internal Elrevia.Vcl.Types.TPoint aun;  // Position while the window is closed
		internal TNotifyEvent auo;              // OnFind
		internal TNotifyEvent aup;              // OnReplace
		internal TFindDlgResources auq;         // the window, its procedure and its record
		internal int aur;                       // the window procedure the dialog had
		internal string aus;                    // FindText
		internal string aut;                    // ReplaceText
		internal Elrevia.Vcl.CommDlg.TFNCommDlgHook auu;  // FindReplaceDialogHook
		internal Elrevia.Vcl.Windows.TFNWndProc auv;      // FindReplaceWndProc

		partial class FindDialogMeta { public static FindDialogMeta cpf; }
	}
}

namespace Elrevia.Vcl.Dialogs
{
	public partial class TReplaceDialog
	{
		partial class ReplaceDialogMeta { public static ReplaceDialogMeta cpg; }
	}
}
