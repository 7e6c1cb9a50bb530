/*
 * Declares one struct that pairs a shortcut value with a ShortCutItem field, laid out by the
 * runtime.
 */
using System.Runtime.InteropServices;

namespace Elrevia.Vcl {
	#region Structures used for methods of TMenuItem
	[StructLayout(LayoutKind.Auto)]
	struct ShortCutBinding {
		public cd ShortCutItem;
		public TShortCut ShortCut;
	}
	#endregion
}
