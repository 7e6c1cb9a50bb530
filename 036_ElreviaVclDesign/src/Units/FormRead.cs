/*
 * Shows a modal dialog when reading a form fails and returns the user's choice as a modal result.
 * FormReadError creates a TReadErrorDlg owned by the application, puts the error message into its
 * first label, shows it modally and frees it before returning. The static constructor first forces
 * the class constructors of the units it depends on to run.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using System.Runtime.InteropServices;
namespace Elrevia.Vcl.Design.Units {
	public sealed class FormRead {
		public const byte mrIgnoreAll = 42;
		static FormRead() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FormRead).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
			InitializeFormRead();
		}
		///<summary>
		///A Read form error has occured, this routine gives this code an easy though limited way of asking the user what to do.
		///</summary>
		public static TModalResult FormReadError([In]string Message) {
			TModalResult RetVal;
			// Forms.Application is passed as the owner of the dialog; the finally block below
			// still frees the dialog explicitly.
			TReadErrorDlg Dlg = new TReadErrorDlg(Forms.Application);
			try {
				// The label's existing caption is the format template, so the message appears only
				// where that caption has a placeholder for it.
				Dlg.Label1.Caption = SysUtils.Format(Dlg.Label1.Caption, new object[]{Message});
				RetVal = (TModalResult)Dlg.ShowModal();
			}
			finally {
				// Freeing in finally destroys the dialog even when formatting or ShowModal throws;
				// in that case the exception propagates and no result is returned.
				Dlg.Free();
			}
			return RetVal;
		}
		public static void InitializeFormRead() {}
		private sealed class ReadTypeCache {
			///<summary>
			///Alias for Elrevia.Vcl.Design.Units.FormRead.TReadErrorDlg
			///</summary>
			private TReadErrorDlg TReadErrorDlg;
		}
	}
}
