namespace Elrevia.Together.OpenAPI3.Resources
{
    /// <summary>
    /// Size of an image resource in a ResourceKey; Undefined for string resources.
    /// </summary>
    public enum BitmapType
    {
        Undefined,
        ResourceIcon16
    }
}
