/*
 * Adapts menu objects to design-time menu interfaces: each factory method wraps its argument in a
 * new wrapper object. The static constructor initializes the menu-related types before calling
 * InitMenus, whose body is empty.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Design.Units;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl.Design.Units {
	public sealed class VCLMenus {
		static VCLMenus() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(VCLMenus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignMenus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Menus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
			InitMenus();
		}
		/// <summary>
		/// Every call allocates a fresh wrapper, so two calls for the same menu return different
		/// objects. Reference equality of the results therefore cannot show whether they wrap the
		/// same menu.
		/// </summary>
		public static IMainMenu IMainMenuFor(TMainMenu AMenu) {
			IMainMenu result_IMainMenuFor = new TMainMenuWrapper(AMenu);
			return result_IMainMenuFor;
		}
		public static IPopupMenu IPopupMenuFor(TPopupMenu AMenu) {
			IPopupMenu result_IPopupMenuFor = new TPopupMenuWrapper(AMenu);
			return result_IPopupMenuFor;
		}
		public static IMenuItem IMenuItemFor(TMenuItem AItem) {
			IMenuItem result_IMenuItemFor = new TMenuItemWrapper(AItem);
			return result_IMenuItemFor;
		}
		/// <summary>
		/// Takes the same TMenuItem type as IMenuItemFor but wraps it in TMenuItemsWrapper,
		/// returning IMenuItems instead of IMenuItem.
		/// </summary>
		public static IMenuItems IMenuItemsFor(TMenuItem AItem) {
			IMenuItems result_IMenuItemsFor = new TMenuItemsWrapper(AItem);
			return result_IMenuItemsFor;
		}
		public static void InitMenus() {
		}
	}		
}
