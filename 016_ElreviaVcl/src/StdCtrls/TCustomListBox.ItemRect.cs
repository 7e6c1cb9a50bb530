using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.StdCtrls
{
    /// <summary>
    /// Where an item lies and which item lies at a point, as the check list box (020) asks: no
    /// file held them; written from their callers.
    /// </summary>
    public partial class TCustomListBox
    {
        /// <summary>
        /// The item's rectangle in the client area (LB_GETITEMRECT); for the index just past the
        /// last item, the place a new one would take below it.
        /// </summary>
        public TRect ItemRect(int Index)
        {
            int Count = Items.Count;
            object R = new TRect();
            if (Index < Count || Count == 0)
                Perform(408 /*LB_GETITEMRECT*/, Index, ref R);
            else if (Index == Count)
            {
                Perform(408, Count - 1, ref R);
                TRect Last = (TRect)R;
                int Height = Last.Bottom - Last.Top;
                Last.Top += Height;
                Last.Bottom += Height;
                return Last;
            }
            return (TRect)R;
        }

        /// <summary>
        /// The item under a client point (LB_ITEMFROMPOINT, taken only when the point is in that
        /// item's rectangle). On no item: -1 when Existing, else the count (the place after the last).
        /// </summary>
        public int ItemAtPos(TPoint Pos, bool Existing)
        {
            int R = Unit.a(Handle, 425 /*LB_ITEMFROMPOINT*/, 0, (Pos.Y << 16) | (Pos.X & 0xFFFF));
            int Index = R & 0xFFFF;
            if ((R >> 16) == 0 && Index < Items.Count && Elrevia.Vcl.Types.Unit.PtInRect(ItemRect(Index), Pos))
                return Index;
            return Existing ? -1 : Items.Count;
        }
    }
}
