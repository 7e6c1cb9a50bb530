using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Grids
{
    /// <summary>The frame TInplaceEdit.KeyDown shares with its nested helpers: the key's shift state.</summary>
    internal struct dr
    {
        public TShiftState Shift;
    }
}
