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
    /// vertical one), the rest of the strip is the caption. A pin button (DockCaptionPinButton,
    /// set by a tab dock panel or a tabbed dock tree) is a square of the same size just before it.
    /// </summary>
    public partial class TDockCaptionDrawer
    {
        internal TDockCaptionOrientation FDockCaptionOrientation;

        internal TDockCaptionPinButton FDockCaptionPinButton;

        public TDockCaptionPinButton DockCaptionPinButton
        {
            get { return FDockCaptionPinButton; }
            set { FDockCaptionPinButton = value; }
        }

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

        /// <summary>The pin button's square, next to the close button towards the caption.</summary>
        internal TRect GetPinRect(TRect CaptionRect)
        {
            TRect Result = GetCloseRect(CaptionRect);
            if (FDockCaptionOrientation == TDockCaptionOrientation.dcoHorizontal)
            {
                Result.Right = Result.Left;
                Result.Left = Result.Right - (CaptionRect.Bottom - CaptionRect.Top);
            }
            else
            {
                Result.Top = Result.Bottom;
                Result.Bottom = Result.Top + (CaptionRect.Right - CaptionRect.Left);
            }
            return Result;
        }

        public TDockCaptionHitTest DockCaptionHitTest(TRect CaptionRect, TPoint MousePos)
        {
            if (!Elrevia.Vcl.Types.Unit.PtInRect(CaptionRect, MousePos))
                return TDockCaptionHitTest.dchtNone;
            if (Elrevia.Vcl.Types.Unit.PtInRect(GetCloseRect(CaptionRect), MousePos))
                return TDockCaptionHitTest.dchtClose;
            if (FDockCaptionPinButton != TDockCaptionPinButton.dcpbNone && Elrevia.Vcl.Types.Unit.PtInRect(GetPinRect(CaptionRect), MousePos))
                return TDockCaptionHitTest.dchtPin;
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
            TRect EndRect = FDockCaptionPinButton != TDockCaptionPinButton.dcpbNone ? GetPinRect(CaptionRect) : CloseRect;
            if (Horizontal)
                TextRect.Right = EndRect.Left;
            else
                TextRect.Top = EndRect.Bottom;
            Canvas.Brush.Style = TBrushStyle.bsClear;
            Canvas.Font.Color = State.FontColor;
            // DT_LEFT | DT_VCENTER | DT_SINGLELINE | DT_END_ELLIPSIS
            Elrevia.Vcl.Windows.Unit.DrawText(Canvas.Handle, State.Caption, -1, ref TextRect, 0x8024);
            // DFC_CAPTION, DFCS_CAPTIONCLOSE | DFCS_FLAT
            Elrevia.Vcl.Windows.Unit.DrawFrameControl(Canvas.Handle, ref CloseRect, 1, 0x4000);
            if (FDockCaptionPinButton != TDockCaptionPinButton.dcpbNone)
            {
                // DFC_BUTTON, DFCS_BUTTONPUSH | DFCS_FLAT, pushed (DFCS_PUSHED) while pinned down
                Elrevia.Vcl.Windows.Unit.DrawFrameControl(Canvas.Handle, ref EndRect, 4, 0x4010u | (FDockCaptionPinButton == TDockCaptionPinButton.dcpbDown ? 0x0200u : 0u));
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
