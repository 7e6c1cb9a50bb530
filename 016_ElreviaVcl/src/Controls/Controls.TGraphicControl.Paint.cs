/*
 * Holds the canvas this control draws on and an empty virtual Paint that descendants override to
 * draw.
 */
namespace Elrevia.Vcl.Controls
{
    public partial class TGraphicControl : TControl
    {
        private Elrevia.Vcl.Graphics.TCanvas FCanvas;

        protected internal virtual void Paint()
        {
        }
        protected internal Elrevia.Vcl.Graphics.TCanvas Canvas
        {
            get { return FCanvas; }
        }
    }
}
