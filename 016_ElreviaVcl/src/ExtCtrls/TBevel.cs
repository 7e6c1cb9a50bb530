using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.ExtCtrls
{
    /// <summary>
    /// A bevelled box, frame or line (written from its callers: 018's customize dialog separates
    /// its option groups with two): its shape drawn lowered or raised in the shadow and highlight
    /// colours.
    /// </summary>
    public partial class TBevel : TGraphicControl
    {
        internal TBevelShape FShape = TBevelShape.bsBox;
        internal TBevelStyle FStyle = TBevelStyle.bsLowered;

        public TBevel(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            ControlStyle = ControlStyle | TControlStyle.csReplicatable;
            Width = 50;
            Height = 50;
        }

        public TBevelShape Shape { get { return FShape; } set { if (FShape != value) { FShape = value; Invalidate(); } } }
        public TBevelStyle Style { get { return FStyle; } set { if (FStyle != value) { FStyle = value; Invalidate(); } } }

        /// <summary>The lowered bevel's upper-left edges are the shadow, the lower-right the highlight; raised the other way.</summary>
        protected internal override void Paint()
        {
            TColor Upper = FStyle == TBevelStyle.bsLowered ? TColor.clBtnShadow : TColor.clBtnHighlight;
            TColor Lower = FStyle == TBevelStyle.bsLowered ? TColor.clBtnHighlight : TColor.clBtnShadow;
            int W = Width - 1, H = Height - 1;
            switch (FShape) {
                case TBevelShape.bsBox: Box(0, 0, W, H, Upper, Lower); break;
                case TBevelShape.bsFrame: Box(0, 0, W - 1, H - 1, Upper, Upper); Box(1, 1, W, H, Lower, Lower); break;
                case TBevelShape.bsTopLine: Line(0, 0, W, 0, Upper); Line(0, 1, W, 1, Lower); break;
                case TBevelShape.bsBottomLine: Line(0, H - 1, W, H - 1, Upper); Line(0, H, W, H, Lower); break;
                case TBevelShape.bsLeftLine: Line(0, 0, 0, H, Upper); Line(1, 0, 1, H, Lower); break;
                case TBevelShape.bsRightLine: Line(W - 1, 0, W - 1, H, Upper); Line(W, 0, W, H, Lower); break;
            }
        }

        void Line(int X1, int Y1, int X2, int Y2, TColor Color)
        {
            Canvas.Pen.Color = Color;
            Canvas.MoveTo(X1, Y1);
            Canvas.LineTo(X2, Y2);
        }

        void Box(int Left, int Top, int Right, int Bottom, TColor TopLeft, TColor BottomRight)
        {
            Line(Left, Bottom, Left, Top, TopLeft);
            Line(Left, Top, Right, Top, TopLeft);
            Line(Right, Top, Right, Bottom, BottomRight);
            Line(Right, Bottom, Left, Bottom, BottomRight);
        }
    }
}
