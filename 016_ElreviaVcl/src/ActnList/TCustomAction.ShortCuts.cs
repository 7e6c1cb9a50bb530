using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.ActnList
{
    /// <summary>
    /// The action's secondary short-cuts (made when first asked for) and the OnHint accessors
    /// that the descendants' re-published properties call.
    /// </summary>
    public partial class TCustomAction
    {
        internal TShortCutList FSecondaryShortCuts;

        public TShortCutList SecondaryShortCuts
        {
            get
            {
                if (FSecondaryShortCuts == null)
                    FSecondaryShortCuts = new TShortCutList();
                return FSecondaryShortCuts;
            }
            set
            {
                if (value == null) { FSecondaryShortCuts = null; return; }
                SecondaryShortCuts.Assign(value);
            }
        }

        /// <summary>The list is stored only when it holds a short-cut.</summary>
        public bool stored_SecondaryShortCuts()
        {
            return FSecondaryShortCuts != null && FSecondaryShortCuts.Count > 0;
        }

        public THintEvent get_OnHint() { return FOnHint; }

        public void set_OnHint(THintEvent Value) { FOnHint = Value; }
    }

    public partial class TShortCutList
    {
        /// <summary>The short-cut that Add parsed from the text at Index.</summary>
        public TShortCut GetShortCut(int Index)
        {
            return (TShortCut)get_Objects(Index);
        }

        /// <summary>The index of a short-cut in the list, else -1.</summary>
        public int IndexOfShortCut(TShortCut ShortCut)
        {
            for (int I = 0; I < Count; I++)
                if (GetShortCut(I) == ShortCut) return I;
            return -1;
        }
    }
}
