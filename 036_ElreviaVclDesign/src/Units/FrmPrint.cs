/*
 * Declares a shared print form dialog field and a static constructor that forces the class
 * constructors of its dependent units to run before InitializePrint. Nothing here assigns
 * PrintFormDialog, so it stays null until other code sets it.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl.Design.Units {
	public sealed class FrmPrint {
		/// <summary>
		/// A single static instance shared by every user of this class, so readers have to allow
		/// for null.
		/// </summary>
		public static TPrintFormDialog PrintFormDialog;
		static FrmPrint() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FrmPrint).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
			InitializePrint();
		}
		/// <summary>
		/// The body is empty; calling it runs the static constructor first if that has not run yet.
		/// </summary>
		public static void InitializePrint() {}
		private sealed class PrintTypeCache {
			///<summary>
			///Alias for Elrevia.Vcl.Design.Units.FrmPrint.TPrintFormDialog
			///</summary>
			private TPrintFormDialog TPrintFormDialog;
		}
	}
}
