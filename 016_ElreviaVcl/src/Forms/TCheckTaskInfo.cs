using Elrevia.Delphi;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Forms {
	/// <summary>
	/// State of ForegroundTask's walk over this thread's windows: whether the active window is one
	/// of them.
	/// </summary>
	internal class TCheckTaskInfo {
		public uint FocusWnd;
		public bool Found;

		/// <summary>
		/// Stops the enumeration (returns false) at the active window.
		/// </summary>
		public LongBool CheckTaskWindow([HWND] uint Window, int Data) {
			if (Window == FocusWnd) {
				Found = true;
				return (LongBool)0;
			}
			return unchecked((LongBool)(-1));
		}
	}
}
