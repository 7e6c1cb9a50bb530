using Elrevia.Delphi;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.CaptionedDockTree
{
    /// <summary>The caption and colours a docked pane's caption is drawn with (its form's).</summary>
    public struct TParentFormState
    {
        public string Caption;
        public bool Focused;
        public TColor StartColor;
        public TColor EndColor;
        public TColor FontColor;
    }

    /// <summary>
    /// Draws a docked pane's caption strip and tells what a point on it hits. The constructor was
    /// moved out of the flat copy (CaptionedDockTree.cs); the drawing and the hit test, which no
    /// file held, are written from the captioned dock tree's calls: the close button is a square
    /// as deep as the strip at its far end (the right end of a horizontal strip, the top of a
    /// vertical one), the rest of the strip is the caption. This drawer shows no pin button.
    /// </summary>
    public partial class TDockCaptionDrawer
    {
        internal TDockCaptionOrientation FDockCaptionOrientation;

        public TDockCaptionDrawer(TDockCaptionOrientation DockCaptionOrientation)
        {
            FDockCaptionOrientation = DockCaptionOrientation;
        }

        /// <summary>The close button's square in a caption strip.</summary>
        internal TRect GetCloseRect(TRect CaptionRect)
        {
            TRect Result = CaptionRect;
            if (FDockCaptionOrientation == TDockCaptionOrientation.dcoHorizontal)
                Result.Left = Result.Right - (CaptionRect.Bottom - CaptionRect.Top);
            else
                Result.Bottom = Result.Top + (CaptionRect.Right - CaptionRect.Left);
            return Result;
        }

        public TDockCaptionHitTest DockCaptionHitTest(TRect CaptionRect, TPoint MousePos)
        {
            if (!Elrevia.Vcl.Types.Unit.PtInRect(CaptionRect, MousePos))
                return TDockCaptionHitTest.dchtNone;
            if (Elrevia.Vcl.Types.Unit.PtInRect(GetCloseRect(CaptionRect), MousePos))
                return TDockCaptionHitTest.dchtClose;
            return TDockCaptionHitTest.dchtCaption;
        }

        /// <summary>The strip in the form's colours, its caption, and the close button.</summary>
        public void DrawDockCaption(TCanvas Canvas, TRect CaptionRect, TParentFormState State)
        {
            bool Horizontal = FDockCaptionOrientation == TDockCaptionOrientation.dcoHorizontal;
            Elrevia.Vcl.GraphUtil.Unit.GradientFillCanvas(Canvas, State.StartColor, State.EndColor, CaptionRect,
                Horizontal ? Elrevia.Vcl.GraphUtil.TGradientDirection.gdHorizontal : Elrevia.Vcl.GraphUtil.TGradientDirection.gdVertical);
            TRect CloseRect = GetCloseRect(CaptionRect);
            TRect TextRect = CaptionRect;
            if (Horizontal)
                TextRect.Right = CloseRect.Left;
            else
                TextRect.Top = CloseRect.Bottom;
            Canvas.Brush.Style = TBrushStyle.bsClear;
            Canvas.Font.Color = State.FontColor;
            // DT_LEFT | DT_VCENTER | DT_SINGLELINE | DT_END_ELLIPSIS
            Elrevia.Vcl.Windows.Unit.DrawText(Canvas.Handle, State.Caption, -1, ref TextRect, 0x8024);
            // DFC_CAPTION, DFCS_CAPTIONCLOSE | DFCS_FLAT
            Elrevia.Vcl.Windows.Unit.DrawFrameControl(Canvas.Handle, ref CloseRect, 1, 0x4000);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
