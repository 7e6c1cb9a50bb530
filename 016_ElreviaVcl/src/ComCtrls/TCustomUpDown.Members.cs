using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.ComCtrls
{
    /// <summary>
    /// The fields TCustomUpDown's members read and write; no file held them. The range, position
    /// and increment live here while no window exists (CreateWnd pushes them into a new one).
    /// </summary>
    public partial class TCustomUpDown
    {
        internal short FPosition;
        internal short FMin;
        internal short FMax;
        internal int FIncrement;
        internal TUDAlignButton FAlignButton;
        internal TUDOrientation FOrientation;
        internal bool FArrowKeys;
        internal bool FThousands;
        internal bool FWrap;
        internal TWinControl FAssociate;
        // The proposed value and its step, kept for CanChange.
        internal short FNewValue;
        internal short FDelta;
        internal TUDChangingEvent FOnChanging;
        internal TUDChangingEventEx FOnChangingEx;
        // The up-down's click names the button pressed; it hides the control's plain OnClick.
        internal new TUDClickEvent FOnClick;
    }
}
