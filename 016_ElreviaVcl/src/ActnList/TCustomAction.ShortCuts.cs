namespace Elrevia.Vcl.ActnList
{
    using Elrevia.Vcl.Classes;

    public partial class TCustomAction
    {
        internal TShortCutList FSecondaryShortCuts;

        /// <summary>The further short-cuts of the action, as text; made on first use.</summary>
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
                if (FSecondaryShortCuts == null)
                    FSecondaryShortCuts = new TShortCutList();
                FSecondaryShortCuts.Assign(value);
            }
        }
    }

    public partial class TShortCutList
    {
        /// <summary>The short-cut that Add stored beside the text at Index.</summary>
        internal TShortCut GetShortCut(int Index)
        {
            return (TShortCut)get_Objects(Index);
        }

        /// <summary>The index of the first entry holding ShortCut, or -1.</summary>
        public int IndexOfShortCut(TShortCut ShortCut)
        {
            for (int I = 0; I < Count; I++)
                if (GetShortCut(I) == ShortCut)
                    return I;
            return -1;
        }
    }
}
