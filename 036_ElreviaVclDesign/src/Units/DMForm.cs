/*
 * Runs the class constructors of the units this one depends on before its own initialization, and
 * exposes a static hook that creates the design form for data modules. The hook starts out null.
 * In VclFormContainer, IDERegister assigns DataModuleCreateDesignerForm to it, so anything that
 * reads it before that registration gets null. The sControlInDataModule constant holds a lookup
 * key rather than the text that is shown.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl.Design.Units {
	/// <summary>
	///A window to design a data module in.
	///</summary>
	public sealed class DMForm {
		///<summary>
		///Connect to this pointer to customize the creation of a native design form for data modules.
		///</summary>
		public static DesignFormCreator CreateDesignerFormProc;
		/// <summary>
		/// This is the key of a localized string, not the string itself; the text is loaded by key
		/// at run time, the same way VclFormContainer passes its own keys to System.LoadResString.
		/// </summary>
		[TResourceKeyString]public const string sControlInDataModule = "Elrevia.Vcl.Design.DMForm:sControlInDataModule";
		static DMForm() {
			// Passing its own type does not run this constructor again, because a type initializer
			// runs at most once.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DMForm).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignIntf).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignEditors).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComponentDesigner).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(VCLEditors).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Types).TypeHandle);
			InitializeModule();
		}
		/// <summary>
		/// The body is empty. Any outside call to it first triggers the static constructor above if
		/// that has not run yet, and the constructor calls this method once more.
		/// </summary>
		public static void InitializeModule() {}
		private sealed class DataModuleTypeCache {
			///<summary>
			///Alias for Elrevia.Vcl.Design.DMForm.TDataModuleForm
			///</summary>
			private TDataModuleForm TDataModuleForm;
			///<summary>
			///Alias for Elrevia.Vcl.Design.DMForm.TDataModuleCustomModule
			///</summary>
			private TDataModuleCustomModule TDataModuleCustomModule;
		}
	}
}
