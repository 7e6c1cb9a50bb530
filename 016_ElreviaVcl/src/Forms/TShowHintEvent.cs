using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.Forms {
	/// <summary>
	/// The hint text, whether it shows and where are passed by reference so a handler can change
	/// them before the hint window shows.
	/// </summary>
	public delegate void TShowHintEvent(ref string HintStr, ref bool CanShow, ref THintInfo HintInfo);
}
