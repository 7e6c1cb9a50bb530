// The Tabs unit's edge record and draw event, which no file held: written from their callers
// (TTabSet's edge drawing reads an edge's outer row Y, its step YMod and its inner row YEnd;
// DrawTab hands OnDrawTab the canvas, the tab's rectangle, index and whether it is selected).
namespace Elrevia.Vcl.Tabs
{
	public struct TEdgeRec
	{
		public int Y;
		public int YMod;
		public int YEnd;
	}

	public delegate void TDrawTabEvent(object Sender, Elrevia.Vcl.Graphics.TCanvas TabCanvas, Elrevia.Vcl.Types.TRect R, int Index, bool Selected);
}
