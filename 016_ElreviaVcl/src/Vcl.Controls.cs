/*
 * Declares one struct that pairs two colors, and leaves its field order to the runtime.
 */
using System.Runtime.InteropServices;

namespace Elrevia.Vcl {
	#region Structures used for methods of TControl
	[StructLayout(LayoutKind.Auto)]
	struct GradientColors {
		public TColor TopColor;
		public TColor BottomColor;
	}
	#endregion
}
