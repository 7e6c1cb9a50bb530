using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Dialogs
{
	/// <summary>
	/// The common dialog's state that its members use and no file declared: the dialog window
	/// and the window procedure it replaced, the events, the template, and the unit's shared
	/// object instance, hook, help message and default parent (Unit_*). The descendants'
	/// files name some of them by hashed names, pointed at these.
	/// </summary>
	public abstract partial class TCommonDialog
	{
		internal uint FHandle;
		internal int FPrevWndProc;
		internal bool FCtl3D;
		internal THelpContext FHelpContext;
		internal TNotifyEvent FOnClose;
		internal TNotifyEvent FOnShow;
		internal string FTemplate;
		internal int FTemplateModule;
		protected internal bool Disposed_;

		internal static TFNWndProc Unit_WndProcPtr;
		internal static Elrevia.Vcl.CommDlg.TFNCommDlgHook Unit_CommDlgHookProc;
		internal static uint Unit_HelpMsg;
		internal static Elrevia.Vcl.Controls.TWinControl Unit_DefaultParent;

		partial class iw
		{
			/// <summary>The class reference of TCommonDialog.</summary>
			public static iw cnt;
		}
	}
}
