using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The Gauges unit's gauge, which the unit's type list and RegSamples name and no file held;
    /// written from them and the unit's two rules: the progress between MinValue and MaxValue
    /// as a percentage (SolveForY), and that percentage of the gauge's width or height
    /// (SolveForX), drawn as text, a horizontal or vertical bar, a pie or a needle.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Gauges")]
    public class TGauge : TGraphicControl
    {
        internal int FMinValue;
        internal int FMaxValue = 100;
        internal int FCurValue;
        internal TGaugeKind FKind = TGaugeKind.gkHorizontalBar;
        internal bool FShowText = true;
        internal Elrevia.Vcl.Forms.TBorderStyle FBorderStyle = Elrevia.Vcl.Forms.TBorderStyle.bsSingle;
        internal TColor FForeColor = TColor.clBlack;
        internal TColor FBackColor = TColor.clWhite;

        static TGauge()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Gauges).TypeHandle);
        }

        public TGauge(Component AOwner) : base(AOwner)
        {
            Width = 100;
            Height = 100;
        }

        public TGaugeKind Kind { get { return FKind; } set { if (value != FKind) { FKind = value; Invalidate(); } } }
        public bool ShowText { get { return FShowText; } set { if (value != FShowText) { FShowText = value; Invalidate(); } } }
        public Elrevia.Vcl.Forms.TBorderStyle BorderStyle { get { return FBorderStyle; } set { if (value != FBorderStyle) { FBorderStyle = value; Invalidate(); } } }
        public TColor ForeColor { get { return FForeColor; } set { if (value != FForeColor) { FForeColor = value; Invalidate(); } } }
        public TColor BackColor { get { return FBackColor; } set { if (value != FBackColor) { FBackColor = value; Invalidate(); } } }

        /// <summary>MinValue stays at or below MaxValue; the progress is kept inside the range.</summary>
        public int MinValue
        {
            get { return FMinValue; }
            set { FMinValue = System.Math.Min(value, FMaxValue); Progress = FCurValue; Invalidate(); }
        }

        /// <summary>MaxValue stays at or above MinValue; the progress is kept inside the range.</summary>
        public int MaxValue
        {
            get { return FMaxValue; }
            set { FMaxValue = System.Math.Max(value, FMinValue); Progress = FCurValue; Invalidate(); }
        }

        /// <summary>The progress, held between MinValue and MaxValue.</summary>
        public int Progress
        {
            get { return FCurValue; }
            set
            {
                int NewValue = System.Math.Max(FMinValue, System.Math.Min(FMaxValue, value));
                if (NewValue != FCurValue)
                {
                    FCurValue = NewValue;
                    Invalidate();
                }
            }
        }

        /// <summary>How far the progress is from MinValue to MaxValue, in percent (0 for an empty range).</summary>
        [Browsable(false)]
        public int PercentDone
        {
            get { return Elrevia.Vcl.Units.Gauges.SolveForY(FCurValue - FMinValue, FMaxValue - FMinValue); }
        }

        /// <summary>
        /// Paints the background, the progress of its kind in ForeColor, the percentage as text
        /// (centred, unless the gauge is text only and ShowText is off), and a single border.
        /// </summary>
        protected override void Paint()
        {
            TCanvas C = Canvas;
            TRect R = Elrevia.Vcl.Types.Unit.Rect(0, 0, Width, Height);
            int W = R.Right - R.Left, H = R.Bottom - R.Top;
            C.Brush.Color = FBackColor;
            C.FillRect(R);
            C.Brush.Color = FForeColor;
            C.Pen.Color = FForeColor;
            switch (FKind)
            {
                case TGaugeKind.gkHorizontalBar:
                    C.FillRect(Elrevia.Vcl.Types.Unit.Rect(0, 0, Elrevia.Vcl.Units.Gauges.SolveForX(PercentDone, W), H));
                    break;
                case TGaugeKind.gkVerticalBar:
                    C.FillRect(Elrevia.Vcl.Types.Unit.Rect(0, H - Elrevia.Vcl.Units.Gauges.SolveForX(PercentDone, H), W, H));
                    break;
                case TGaugeKind.gkPie:
                case TGaugeKind.gkNeedle:
                    // The angle runs from the left (0 %) over the top to the right (100 %).
                    double Angle = System.Math.PI * (100 - PercentDone) / 100;
                    int CX = W / 2, CY = FKind == TGaugeKind.gkPie ? H / 2 : H;
                    int X = CX + (int)System.Math.Round(W / 2 * System.Math.Cos(Angle)), Y = CY - (int)System.Math.Round(CY * System.Math.Sin(Angle));
                    if (FKind == TGaugeKind.gkPie)
                    {
                        if (PercentDone > 0)
                            C.Pie(0, 0, W, H, X, Y, 0, CY);
                    }
                    else
                    {
                        C.MoveTo(CX, CY);
                        C.LineTo(X, Y);
                    }
                    break;
            }
            if (FShowText)
            {
                string S = PercentDone.ToString() + "%";
                C.Brush.Style = TBrushStyle.bsClear;
                C.Font = Font;
                C.TextOut((W - C.TextWidth(S)) / 2, (H - C.TextHeight(S)) / 2, S);
            }
            if (FBorderStyle == Elrevia.Vcl.Forms.TBorderStyle.bsSingle)
            {
                C.Brush.Style = TBrushStyle.bsClear;
                C.Pen.Color = TColor.clBlack;
                C.Rectangle(R);
            }
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public class GaugeFactory : TGraphicControl.ie
        {
            public static GaugeFactory Instance;

            static GaugeFactory()
            {
                Instance = new GaugeFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TGauge).TypeHandle);
            }

            public GaugeFactory()
            {
                FInstanceTypeHandle = typeof(TGauge).TypeHandle;
                FClassParent = TGraphicControl.ie.cne;
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TGauge(AOwner);
            }
        }
    }
}
