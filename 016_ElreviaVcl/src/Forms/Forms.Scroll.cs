namespace Elrevia.Vcl.Forms
{
    /// <summary>The farthest child edge on one axis and the width or height of the controls
    /// aligned to its far side (TControlScrollBar's range from the children).</summary>
    internal struct TRange
    {
        internal int NewRange;
        internal int AlignMargin;
    }

    /// <summary>What TControlScrollBar.ScrollAdjust assumes of the other bar.</summary>
    internal struct TScrollAdjust
    {
        internal bool AssumeSB;
        internal bool ControlSB;
        internal int BorderAdjust;
    }
}
