using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.ExtCtrls
{
    /// <summary>Asked whether a band may be dragged off the bar.</summary>
    public delegate void TBandDragEvent(object Sender, TControl Control, ref bool Drag);
    /// <summary>Asked for a band's insets, preferred size and number of rows.</summary>
    public delegate void TBandInfoEvent(object Sender, TControl Control, ref TRect Insets, ref int PreferredSize, ref int RowCount);
    /// <summary>Told of a band's new place, which it may change.</summary>
    public delegate void TBandMoveEvent(object Sender, TControl Control, ref TRect ARect);
    /// <summary>Asked to paint a band; may change what the bar draws of it.</summary>
    public delegate void TBandPaintEvent(object Sender, TControl Control, TCanvas Canvas, ref TRect ARect, ref TBandPaintOptions Options);
    /// <summary>Asked whether a band may start moving.</summary>
    public delegate void TBeginBandMoveEvent(object Sender, TControl Control, ref bool AllowMove);
    /// <summary>Told that a band's move ended.</summary>
    public delegate void TEndBandMoveEvent(object Sender, TControl Control);
}

namespace Elrevia.Vcl.ExtCtrls
{
    /// <summary>The control bar's state under the names its members use (no file declared them).</summary>
    public partial class TCustomControlBar
    {
        /// <summary>AutoDrag and AutoDock.</summary>
        internal bool ayd;
        internal bool aye;
        /// <summary>The band last placed, the band being dragged and the drag's offset from its place.</summary>
        internal TControl ayf;
        internal TControl ayg;
        internal TPoint ayh;
        /// <summary>True while the bar paints.</summary>
        internal bool ayi;
        /// <summary>The dock positions (TDockPos), one per band and row.</summary>
        internal Elrevia.Vcl.Classes.TList ayj;
        /// <summary>The background picture and the row size.</summary>
        internal TPicture ayk;
        internal TRowSize ayl;
        /// <summary>OnBandDrag, OnBandInfo, OnBandMove, OnBandPaint, OnBeginBandMove, OnEndBandMove, OnPaint.</summary>
        internal TBandDragEvent aym;
        internal TBandInfoEvent ayn;
        internal TBandMoveEvent ayo;
        internal TBandPaintEvent ayp;
        internal TBeginBandMoveEvent ayq;
        internal TEndBandMoveEvent ayr;
        internal Elrevia.Vcl.Classes.TNotifyEvent ays;
        /// <summary>Set while the bar lays out its bands, when no control may dock.</summary>
        internal bool e;
        /// <summary>RowSnap.</summary>
        internal bool f;

        /// <summary>The dock position (a band's row) under the point, null for none.</summary>
        internal object a(int X, int Y)
        {
            for (int I = 0; I < ayj.Count; I++)
            {
                TDockPos Pos = (TDockPos)ayj[I];
                if (Pos.Visible && X >= Pos.Pos.X && X < Pos.Pos.X + Pos.Width && Y >= Pos.Pos.Y && Y < Pos.Pos.Y + Pos.Height)
                    return Pos;
            }
            return null;
        }

        public partial class ll
        {
            /// <summary>The class reference's one instance, made by its static constructor.</summary>
            public static ll cqi;
        }

        /// <summary>What InsertDockPos works out for one band before it is placed.</summary>
        internal struct cn
        {
            public TControl AControl;
            public TDockPos Parent;
            public TRect Insets;
            public TRect NewControlRect;
            public int PreferredSize;
            public int RowCount;
            public int InsPos;
            public int PrevIndex;
            public bool ChangedPriorBreak;
            public bool DockBreak;
            public bool NewLine;
            public bool IsVisible;
        }

        /// <summary>The topmost dock position whose place changed and must be laid out again.</summary>
        internal struct co
        {
            public TDockPos Redo;
        }

        /// <summary>Where a band's grabber is drawn.</summary>
        internal struct cp
        {
            public TCanvas Canvas;
            public TRect R;
        }
    }
}

namespace Elrevia.Vcl.ExtCtrls
{
    /// <summary>The band a control bar's dock position stands for (no file declared it).</summary>
    public partial class TDockPos
    {
        public TControl Control;
    }

    public partial class TControlBar
    {
        public partial class lm
        {
            /// <summary>The class reference's one instance, made by its static constructor.</summary>
            public static lm cqj;
        }
    }
}
