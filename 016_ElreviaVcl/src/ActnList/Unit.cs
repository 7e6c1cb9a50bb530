/*
 * Routes registering, unregistering, listing and creating actions through four replaceable
 * procedure hooks, so callers of this unit do not depend on which code supplies the work. The
 * static constructor clears the hooks and then initializes the units this one depends on. Each
 * public method then checks its hook. A hook that is set receives the arguments unchanged. A hook
 * that is unset makes the call throw an exception whose message is a resource string looked up by
 * key.
 */
namespace Elrevia.Vcl.ActnList {
	public partial class Unit {

		/// <summary>
		/// The hooks are cleared before the dependent units initialize, so a hook assigned during
		/// one of those class constructors is not overwritten afterwards. RunClassConstructor runs
		/// each listed type's static constructor at most once, so a unit that is already
		/// initialized is skipped.
		/// </summary>
		static Unit() {

			RegisterActionsProc = null;
			UnRegisterActionsProc = null;
			EnumRegisteredActionsProc = null;
			CreateActionProc = null;
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Contnrs.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
			dfu();
		}

		/// <summary>
		/// The category name, class array and resource reference go straight to the registration
		/// hook. This method checks none of them, so an empty or null array reaches the hook as
		/// given.
		/// </summary>
		public static void RegisterActions([System.Runtime.InteropServices.In] string CategoryName, [System.Runtime.InteropServices.In] Elrevia.Vcl.Classes.TBasicAction.MetaTBasicAction[] AClasses, [Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Vcl.Classes.TComponentClass))] Elrevia.Delphi.ClassReference Resource) {
			if (RegisterActionsProc != null) {
				RegisterActionsProc(CategoryName, AClasses, Resource);
			} else {
				throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SInvalidActionRegistration"));
			}
		}


		/// <summary>
		/// Because of params, callers can list action classes directly: UnRegisterActions(a, b)
		/// reaches the hook as a two-element array.
		/// </summary>
		public static void UnRegisterActions([System.Runtime.InteropServices.In] params Elrevia.Vcl.Classes.TBasicAction.MetaTBasicAction[] AClasses) {
			if (UnRegisterActionsProc != null) {
				UnRegisterActionsProc(AClasses);
			} else {
				throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SInvalidActionUnregistration"));
			}
		}


		/// <summary>
		/// Proc and Info are passed to the enumeration hook unchanged. How often Proc is called,
		/// and what Info carries, is decided by that hook.
		/// </summary>
		public static void EnumRegisteredActions(TEnumActionProc Proc, object Info) {
			if (EnumRegisteredActionsProc != null) {
				EnumRegisteredActionsProc(Proc, Info);
			} else {
				throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SInvalidActionEnumeration"));
			}
		}


		/// <summary>
		/// Returns whatever the creation hook builds for this owner and action class. With no hook
		/// set, no action is created and the exception is thrown instead.
		/// </summary>
		public static Elrevia.Vcl.Classes.TBasicAction CreateAction(System.ComponentModel.Component AOwner, [Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Vcl.Classes.TBasicActionClass))] Elrevia.Vcl.Classes.TBasicAction.MetaTBasicAction ActionClass) {
			if (CreateActionProc != null) {
				return CreateActionProc(AOwner, ActionClass);
			} else {
				throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SInvalidActionCreation"));
			}
		}


		/// <summary>
		/// The method is empty and runs as the last step of the static constructor. Calling it from
		/// outside only forces this unit to initialize.
		/// </summary>
		public static void dfu() {
		}
	}
}
