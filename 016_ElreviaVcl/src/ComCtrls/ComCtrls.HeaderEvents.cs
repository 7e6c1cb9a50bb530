// The ComCtrls unit's header control event types, which no file held: written from their callers
// (TCustomHeaderControl raises the TCustom* ones with itself as sender; THeaderControl hands its
// handlers the THeaderControl through its own types).
namespace Elrevia.Vcl.ComCtrls
{
	using Elrevia.Vcl.Types;

	public delegate void TCustomDrawSectionEvent(TCustomHeaderControl HeaderControl, THeaderSection Section, TRect Rect, bool Pressed);
	public delegate void TCustomSectionNotifyEvent(TCustomHeaderControl HeaderControl, THeaderSection Section);
	public delegate void TCustomSectionTrackEvent(TCustomHeaderControl HeaderControl, THeaderSection Section, int Width, TSectionTrackState State);
	public delegate void TCustomHCCreateSectionClassEvent(TCustomHeaderControl Sender, ref THeaderSection.nr SectionClass);
	public delegate void TDrawSectionEvent(THeaderControl HeaderControl, THeaderSection Section, TRect Rect, bool Pressed);
	public delegate void TSectionNotifyEvent(THeaderControl HeaderControl, THeaderSection Section);
	public delegate void TSectionTrackEvent(THeaderControl HeaderControl, THeaderSection Section, int Width, TSectionTrackState State);
}
