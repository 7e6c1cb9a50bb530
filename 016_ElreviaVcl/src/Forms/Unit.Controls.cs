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
		/// <summary>
		/// Keys uses the mouse-message key flags: 1 left, 2 right, 4 shift, 8 ctrl, 16 middle. Alt
		/// is not in those flags, so it is read live from VK 18.
		/// </summary>
		public static TShiftState KeysToShiftState(ushort Keys) {
			TShiftState __result = default(TShiftState);
			if ((Keys & 4) != 0) __result = __result | TShiftState.ssShift;
			if ((Keys & 8) != 0) __result = __result | TShiftState.ssCtrl;
			if ((Keys & 1) != 0) __result = __result | TShiftState.ssLeft;
			if ((Keys & 2) != 0) __result = __result | TShiftState.ssRight;
			if ((Keys & 16) != 0) __result = __result | TShiftState.ssMiddle;
			if (Elrevia.Vcl.Windows.Unit.GetKeyState(18) < 0) __result = __result | TShiftState.ssAlt;
			return __result;
		}
		/// <summary>
		/// Expects a 256-byte GetKeyboardState array indexed by virtual key. The high bit (0x80)
		/// marks a key as down. A shorter array throws.
		/// </summary>
		public static TShiftState KeyboardStateToShiftState([In()]byte[] KeyboardState) {
			TShiftState __result = default(TShiftState);
			if ((KeyboardState[16] & 0x80) != 0) __result = __result | TShiftState.ssShift;
			if ((KeyboardState[17] & 0x80) != 0) __result = __result | TShiftState.ssCtrl;
			if ((KeyboardState[18] & 0x80) != 0) __result = __result | TShiftState.ssAlt;
			if ((KeyboardState[1] & 0x80) != 0) __result = __result | TShiftState.ssLeft;
			if ((KeyboardState[2] & 0x80) != 0) __result = __result | TShiftState.ssRight;
			if ((KeyboardState[4] & 0x80) != 0) __result = __result | TShiftState.ssMiddle;
			return __result;
		}
		public static TShiftState KeyboardStateToShiftState() {
			byte[] keyboardState = new byte[256];
			Elrevia.Vcl.Windows.Unit.GetKeyboardState(keyboardState);
			return KeyboardStateToShiftState(keyboardState);
		}
	}
}
