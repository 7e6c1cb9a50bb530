namespace Elrevia.Vcl.Forms
{
    public partial class Unit
    {
        /// <summary>The system metric of a bar's arrow button, by TScrollBarKind: a horizontal
        /// bar's button width (SM_CXHSCROLL), a vertical bar's button height (SM_CYVSCROLL).</summary>
        internal static readonly int[] ScrollBarButtonMetrics = new int[] { 21, 20 };

        /// <summary>The system metric of a bar's thickness, by TScrollBarKind: a horizontal bar's
        /// height (SM_CYHSCROLL), a vertical bar's width (SM_CXVSCROLL).</summary>
        internal static readonly int[] ScrollBarSizeMetrics = new int[] { 3, 2 };
    }
}
