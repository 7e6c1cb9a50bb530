using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
namespace Elrevia.Vcl.Forms {
	public partial class Unit {
		/// <summary>
		/// With TopForm true, climbs to the outermost parent and returns it only if it is a form.
		/// With TopForm false, stops at the first form. Returns null if none is found.
		/// </summary>
		public static Vcl.Forms.TCustomForm GetParentForm(TControl Control, [DefaultParameterValue(true)]bool TopForm) {
			while ((TopForm || !(Control is TCustomForm)) && Control.Parent != null) Control = ((Vcl.Controls.TControl)Control.Parent);
			if (Control is TCustomForm) return ((Vcl.Forms.TCustomForm)Control); else return ((Vcl.Forms.TCustomForm)null);
		}
		public static TShiftState KeyDataToShiftState(int KeyData) {
			TShiftState __result = default(TShiftState);
			if (Elrevia.Vcl.Windows.Unit.GetKeyState(16) < 0) __result = __result | TShiftState.ssShift;
			if (Elrevia.Vcl.Windows.Unit.GetKeyState(17) < 0) __result = __result | TShiftState.ssCtrl;
			// Bit 29 of the key-message lParam is the context code, which is set when Alt is held.
			// Shift (16) and Ctrl (17) are read live.
			if ((KeyData & 536870912) != 0) __result = __result | TShiftState.ssAlt;
			return __result;
		}
	}
}
