namespace Elrevia.Vcl.Mask.UnitX
{
    /// <summary>
    /// The element enum of the Mask unit's set: one ordinal per flag of
    /// Elrevia.Vcl.Mask.TMaskedState, which names it as its set element type.
    /// </summary>
    public enum TMaskedState : byte
    {
        msMasked, msReEnter, msDBSetText
    }
}
