namespace Elrevia.Vcl.Forms
{
    /// <summary>The scrolling control's state, under the names its members use.</summary>
    public partial class TScrollingWinControl
    {
        /// <summary>The horizontal and vertical bar.</summary>
        internal TControlScrollBar ahz;
        internal TControlScrollBar aia;
        /// <summary>AutoScroll: the ranges follow the children.</summary>
        internal bool aib;
        /// <summary>DisableAutoRange's count; the ranges are recalculated only at 0.</summary>
        internal int aic;
        /// <summary>Set while the bars are updated (UpdateScrollBars does not re-enter).</summary>
        internal bool aid;

        public partial class gp
        {
            /// <summary>The class reference's one instance, set by its static constructor.</summary>
            public static gp clp;
        }
    }
}
