using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;

namespace Elrevia.Vcl.StdCtrls
{
    /// <summary>The scroll bar's state under the names its members use (no file declared them).</summary>
    public partial class TScrollBar
    {
        internal TScrollBarKind bsu;
        /// <summary>Position, Min, Max and PageSize.</summary>
        internal int bsv;
        internal int bsw;
        internal int bsx;
        internal int bsy;
        /// <summary>SmallChange and LargeChange.</summary>
        internal TScrollBarInc bsz;
        internal TScrollBarInc bta;
        /// <summary>OnChange and OnScroll.</summary>
        internal TNotifyEvent btb;
        internal TScrollEvent btc;
        /// <summary>1, or -1 for a horizontal bar laid out right to left: the sign of a line or page step.</summary>
        internal int e;

        public partial class pn
        {
            /// <summary>The class reference's one instance, made by its static constructor.</summary>
            public static pn cuh;
        }
    }
}
