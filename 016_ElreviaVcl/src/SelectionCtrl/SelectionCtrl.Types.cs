using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.SelectionCtrl
{
    /// <summary>Draws a page's button (TSelectionControl.OnDrawButton) in place of the default look.</summary>
    public delegate void TSelectionButtonDrawEvent(object Sender, TCanvas Canvas, TSelectionPage Page, TRect Rect, TSelectionDrawState State);

    public partial class Unit
    {
        /// <summary>One flag of TSelectionDrawState (its set element type).</summary>
        public enum TSelectionDrawState
        {
            sdsSelected, sdsHot, sdsDown, sdsDisabled, sdsDragged, sdsInsertAbove, sdsInsertBelow
        }
    }
}
