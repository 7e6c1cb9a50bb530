namespace ZaldeTix
{
    /// <summary>
    /// The method-kind flags the metadata units' class methods are marked with in [TMethod]; the
    /// other units write the same class-method flag as the number 4. No file held the enum.
    /// </summary>
    public enum TMethodAttributes : uint
    {
        MaConstructor = 4,
    }
}
