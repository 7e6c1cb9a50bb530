namespace Elrevia.Vcl.Grids.UnitX
{
    /// <summary>
    /// The element enums of the Grids unit's sets: one ordinal per flag of the set type of the
    /// same name in Elrevia.Vcl.Grids, which names them as its set element type.
    /// </summary>
    public enum TGridDrawState : byte
    {
        gdSelected, gdFocused, gdFixed
    }

    public enum TGridScrollDirection : byte
    {
        sdLeft, sdRight, sdUp, sdDown
    }
}
