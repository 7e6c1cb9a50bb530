// The ComCtrls unit's status bar event types, which no file held: written from their callers
// (TCustomStatusBar raises the TCustom* one with itself as sender and asks the panel class of
// TSBCreatePanelClassEvent; TStatusBar hands its handler the TStatusBar through its own type).
namespace Elrevia.Vcl.ComCtrls
{
	using Elrevia.Vcl.Types;

	public delegate void TCustomDrawPanelEvent(TCustomStatusBar StatusBar, TStatusPanel Panel, TRect Rect);
	public delegate void TDrawPanelEvent(TStatusBar StatusBar, TStatusPanel Panel, TRect Rect);
	public delegate void TSBCreatePanelClassEvent(TCustomStatusBar Sender, ref TStatusPanel.nn PanelClass);
}
