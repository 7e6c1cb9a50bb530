namespace ZaldeTix.Units
{
    /// <summary>
    /// Empty class; it declares no members, so nothing here depends on it.
    /// </summary>
    public sealed class DialectConfigurationSection
    {
    }
}
