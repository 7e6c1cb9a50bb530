using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.ComCtrls
{
	/// <summary>The fields TCustomStatusBar's members use under their hashed names; no file held them.</summary>
	public partial class TCustomStatusBar
	{
		internal bool e;                          // AutoHint
		internal TStatusPanels bhw;               // Panels
		internal TCanvas bhx;                     // the canvas owner-drawn panels are drawn on
		internal string bhy = string.Empty;       // SimpleText (with its alignment tabs)
		internal bool bhz;                        // SimplePanel
		internal bool bia;                        // SizeGrip
		internal bool bib;                        // the grip fits at the form's corner
		internal bool bic;                        // UseSystemFont
		internal TCustomDrawPanelEvent bid;       // OnDrawPanel
		internal TNotifyEvent bie;                // OnHint
		internal TSBCreatePanelClassEvent bif;    // OnCreatePanelClass
	}
}
