namespace Elrevia.Vcl.SelectionCtrl
{
    /// <summary>The page's state, under the names its members use.</summary>
    public partial class TSelectionPage
    {
        /// <summary>The selection control the page is in (set and cleared by the control).</summary>
        internal TSelectionControl fSelectionControl;
        /// <summary>The page has a button (PageVisible).</summary>
        internal bool fPageVisible;
        internal int fImageIndex;
        /// <summary>The place the page took in its control's page list when it was inserted.</summary>
        internal int cfv;
    }
}
