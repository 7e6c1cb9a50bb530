namespace Elrevia.Vcl.Design.DesignerTypes
{
    /// <summary>
    /// The element type of the designer state set (TDesignerState), which no file held: one
    /// member per bit of the set, in bit order.
    /// </summary>
    public enum kl : byte
    {
        dsVisible,
        dsIconic,
        dsZoomed
    }
}
