// The ComCtrls unit's tab draw event, which no file held: written from its callers
// (TCustomTabControl hands OnDrawTab itself, the tab's index, its rectangle and whether it is
// the active tab; TPageControl re-publishes it).
namespace Elrevia.Vcl.ComCtrls
{
	using Elrevia.Vcl.Types;

	public delegate void TDrawTabEvent(TCustomTabControl Control, int TabIndex, TRect Rect, bool Active);
}
