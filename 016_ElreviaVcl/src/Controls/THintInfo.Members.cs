using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
	// The hint's fields that a control's CMHintShow reads and sets (the list view's info tips),
	// which no file held.
	public partial struct THintInfo
	{
		/// <summary>The mouse in the control's client area, and the rectangle the hint stays for.</summary>
		public TPoint CursorPos;
		public TRect CursorRect;
		/// <summary>The text, where it shows (screen) and how wide it may be.</summary>
		public string HintStr;
		public TPoint HintPos;
		public int HintMaxWidth;
	}
}
