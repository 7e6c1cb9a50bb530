/*
 * Declares two structs: one wraps a single rectangle, and the other groups string, string-list and
 * count fields whose layout the runtime picks.
 */
using System.Runtime.InteropServices;

namespace Elrevia.Vcl {
	#region Structures used for methods of TForm
	[StructLayout(LayoutKind.Auto)]
	struct RectState {
		public TRect LRect;
	};

	[StructLayout(LayoutKind.Auto)]
	struct SearchState {
		public string LAvailable;
		public TStringList LBest;
		public TStringList DoneList;
		public int LBestCount;
		public TStringList LDoing;
		public string LBestAvailable;
	}
	#endregion
}
