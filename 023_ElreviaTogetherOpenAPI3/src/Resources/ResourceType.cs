namespace Elrevia.Together.OpenAPI3.Resources
{
    /// <summary>
    /// Kind of a registered resource in a ResourceKey.
    /// </summary>
    public enum ResourceType
    {
        Image,
        String,
        DisplayNameSingular
    }
}
